namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Definição de ação nos nomes de grupos das duas amostras sendo solvidas. Que por sua vez indica que só pode ocorrer a solução,
    /// caso a lib (de preferência) da dependencia aponte ou inverta a interpretação de nomes de self com taget.
    /// </summary>
    public enum RenameGroupOnSolve
    {
        /// <summary>
        /// Não altera nomes de grupos de amostras.
        /// </summary>
        DoNothing,

        /// <summary>
        /// Altara o nome do grupo self para o alvo da solução.
        /// </summary>
        TargetToSelf,

        /// <summary>
        /// Altera o targe para o nome de self.
        /// </summary>
        SelfToTarget,
    }
}
