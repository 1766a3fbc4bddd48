namespace GeapUI.Charts
{
    /// <summary>
    /// How the labels of an axis are written.
    /// </summary>
    public enum LabelOrientation
    {
        /// <summary>
        /// Horizontal when they fit side by side, vertical otherwise.
        /// </summary>
        Auto,
        Horizontal,
        Vertical
    }
}
