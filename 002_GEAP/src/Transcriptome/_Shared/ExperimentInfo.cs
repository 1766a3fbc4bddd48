using System;
using System.ComponentModel;

namespace GEAP.Transcriptome
{
    /// <summary>
    /// Classe que representa um número de identificação de amostra de um arquivo GEO (R).
    /// </summary>
    [Serializable()]
    public class Sample
    {
        private string _id;
        private string _title;
        private string _series;

        /// <summary>
        /// Nome da amostra, designado por seu objeto no backend.
        /// </summary>
        public string ID { get { return _id; } }

        /// <summary>
        /// Nome da amostra, sem realizar modificações no valor.
        /// </summary>
        public string PureID { get; }

        /// <summary>
        /// Nome de exibição, se definido.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Text that is empty or whitespace counts as unset. After deserialization the
                // non-serialized field is null, so DisplayName falls back to Title, and Title
                // falls back to the ID.
                if (!string.IsNullOrWhiteSpace(_displayName))
                    return _displayName;

                return this.Title;
            }

            // Names longer than 200 characters are cut: 250 characters become the first 200 plus
            // "...", 203 in all. Null is stored as is, so the getter falls back.
            set
            {
                // Limita o comprimento a ser exibido.
                _displayName = value?.Length > 200 ?
                    value.Substring(0, 200) + "..." : value;
            }
        }

        /// <summary>
        /// Título da amostra; se vazio, retorna o ID.
        /// </summary>
        public string Title
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_title))
                    return _title;

                return _id;
            }
        }

        public string Series { get { return _series; } }

        /// <summary>
        /// Nome de exibição, definido a partir de fora.
        /// </summary>
        [NonSerialized()]
        private string _displayName = string.Empty;

        /// <summary>
        /// ID and PureID are stored separately, and nothing here ties one to the other.
        /// </summary>
        public Sample(string id, string pureId, string title, string series)
        {
            _id = id;
            _title = title;
            _series = series;
            this.PureID = pureId;
        }
    }
}
