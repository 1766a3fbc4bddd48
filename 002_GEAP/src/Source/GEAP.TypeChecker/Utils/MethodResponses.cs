namespace GEAP.TypeChecker {
    /// <summary>
    /// Enumerates the return values of evaluation method of 
    /// <see cref="MethodTypeChecker"/> objects.
    /// </summary>
    public enum MethodResponse {
        /// <summary>
        /// Continues the normal execution flow.
        /// </summary>
        OK,
        /// <summary>
        /// Interpreted by loops such as foreach.
        /// </summary>
        ContinueLoop,
        /// <summary>
        /// Indicates the end of a foreach loop.
        /// </summary>
        ExitLoop,
        /// <summary>
        /// Cancels the remaining execution.
        /// </summary>
        Cancel,
        /// <summary>
        /// Subsequent <see cref="IfClauseTest"/> evaluate as <c>true</c>.
        /// </summary>
        True,
        /// <summary>
        /// Subsequent <see cref="IfClauseTest"/>
        /// evaluate as <see langword="false" />
        /// </summary>
        False
    }
}
