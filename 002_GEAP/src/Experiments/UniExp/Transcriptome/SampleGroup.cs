using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.Transcriptome
{
    /// <summary>
    /// Grupo de amostras.
    /// </summary>
    [Serializable()]
    internal class SampleGroup
    {
        /// <summary>
        /// Id do objeto no backend R.
        /// </summary>
        public string ID { get; }

        /// <summary>
        /// The group starts with no samples, so Count is 0.
        /// </summary>
        public SampleGroup(string id, string name)
        {
            this.Name = name;
            this.ID = id;
            // Samples is get-only, so this BindingList instance is never replaced and existing
            // data bindings keep pointing at it.
            this.Samples = new BindingList<Sample>();
        }

        /// <summary>
        /// Nome do grupo.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Obtém a quantidade de amostras.
        /// </summary>
        public int Count { get { return this.Samples.Count; } }

        /// <summary>
        /// Amostras do grupo.
        /// </summary>
        public BindingList<Sample> Samples { get; }

        /// <summary>
        /// Obtém os IDs em enumerável.
        /// </summary>
        /// <returns>IDs das amostras em um enumerável.</returns>
        public IEnumerable<string> GetSampleIDs() =>
            from s in this.Samples select s.ID;
    }
}
