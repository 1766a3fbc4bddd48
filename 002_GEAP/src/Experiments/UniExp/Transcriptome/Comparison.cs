using GEAP.Comparisons;
using System;

namespace GEAP.Transcriptome
{
    /// <summary>
    /// Classe que representa uma comparação para realizar no backend (R).
    /// </summary>
    [Serializable()]
    internal class Comparison
    {
        /// <summary>
        /// Nome do objeto de matriz.
        /// </summary>
        protected string _matrixRObj;

        /// <summary>
        /// Nome do objeto de matriz.
        /// </summary>
        internal string MatrixObjectName { get { return _matrixRObj; } }

        /// <summary>
        /// Inicializa uma nova comparação dentro do objeto R.
        /// </summary>
        /// <param name="matrixRObj">Objeto da matriz.</param>
        public Comparison(string name, string matrixRObj)
        {
            _matrixRObj = matrixRObj;
            Name = name;
            ID = createID(name);
            // ID must be assigned before the groups, because both group IDs are built from it: an
            // ID of cmp1 gives the groups cmp1Exp and cmp1Ctrl.
            ExperimentGroup = new SampleGroup(this.ID + "Exp", name + " (E)");
            ControlGroup = new SampleGroup(this.ID + "Ctrl", name + " (C)");
        }

        /// <summary>
        /// Inicializa uma nova comparação (clonando uma existente).
        /// </summary>
        public Comparison(string name, string matrixRObj, SampleGroup experimentGroup, SampleGroup controlGroup)
        {
            _matrixRObj = matrixRObj;
            Name = name;
            // The given groups are kept by reference, not copied, so sample changes in either
            // group show in both comparisons.
            ExperimentGroup = experimentGroup;
            ControlGroup = controlGroup;
            // The ID is always recomputed from the name and is never taken from the source
            // comparison.
            ID = createID(name);
        }

        /// <summary>
        /// Cria uma identificação para o objeto no R.
        /// </summary>
        /// <param name="name">Nome da comparação.</param>
        /// <returns>String como identificação.</returns>
        private string createID(string name)
        {
            // The ID depends only on the name, so comparisons with equal names get whatever equal
            // or distinct IDs CreateComparisonID yields for them.
            return ComparisonMethods.CreateComparisonID(name);
        }

        /// <summary>
        /// Nome da comparação.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Identificação da comparação no espaço de nomes R. (Não há como mudar).
        /// </summary>
        public string ID { get; }

        /// <summary>
        /// Grupo de amostras de teste.
        /// </summary>
        internal SampleGroup ExperimentGroup { get; }

        /// <summary>
        /// Grupo de amostras de controle.
        /// </summary>
        internal SampleGroup ControlGroup { get; }
    }
}
