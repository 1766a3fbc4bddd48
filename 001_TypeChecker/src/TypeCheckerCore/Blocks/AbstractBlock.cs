using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    /// <summary>
    /// Base of every block of a TypeChecker program: an instruction (<see cref="CheckerBlock"/>) or a value (<see cref="VariableBlock"/>).<para/>
    /// Its content is a sequence of texts (<see cref="DescriptionBlock"/>) and values to fill (<see cref="VariableBlock"/>), read in order as a sentence.
    /// </summary>
    [DataContract(Name = "AbsBlock", Namespace = "http://geap/typechecker/v01")]
    public abstract class AbstractBlock
    {
        [DataMember(Name = "Contents")]
        private List<IDescriptionBlock> _contents;

        [IgnoreDataMember]
        private LanguageText _text;

        /// <summary>
        /// The identifier of the block definition (the key of the method that runs it).
        /// </summary>
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public LanguageText Name { get; set; }

        [DataMember]
        public LanguageText Category { get; set; }

        [IgnoreDataMember]
        public virtual LanguageText Text
        {
            get => _text;
            set => _text = value;
        }

        /// <summary>
        /// The name preceded by the category, if any (used to sort and list block definitions).
        /// </summary>
        public string NameWithCategory
            => LanguageManaging.IsNullOrWhiteSpace(Category) ? (string)Name ?? string.Empty : Category + ": " + Name;

        /// <summary>
        /// The texts and values of this block, in order.
        /// </summary>
        public IReadOnlyList<IDescriptionBlock> Contents => _contents;

        /// <summary>
        /// The values of this block, in order.
        /// </summary>
        public IReadOnlyList<VariableBlock> Data => _contents.OfType<VariableBlock>().ToList();

        /// <summary>
        /// The content read as one text, in the current language.
        /// </summary>
        public virtual string Description => string.Concat(_contents.Select(c => c.Description));

        protected AbstractBlock()
        {
            initialize();
        }

        public void AddContent(IDescriptionBlock content)
        {
            _contents.Add(content);
        }

        public void AddContent(IEnumerable<IDescriptionBlock> contents)
        {
            _contents.AddRange(contents.ToList());
        }

        public void ClearContent()
        {
            _contents.Clear();
        }

        /// <summary>
        /// Replaces the values of this block, in order, by copies of the values of <paramref name="source"/>; the texts stay.
        /// </summary>
        public void ReplaceAllData(AbstractBlock source)
        {
            var sourceData = source.Data;
            int next = 0;

            for (int i = 0; i < _contents.Count && next < sourceData.Count; i++)
            {
                if (_contents[i] is VariableBlock)
                    _contents[i] = (IDescriptionBlock)sourceData[next++].GetCopy();
            }
        }

        /// <summary>
        /// Returns a new block of the same type with the same definition and copies of its values.
        /// </summary>
        public AbstractBlock GetCopy()
        {
            var copy = (AbstractBlock)Activator.CreateInstance(GetType());

            copy.ID = ID;
            copy.Name = Name?.Clone();
            copy.Category = Category?.Clone();
            copy.Text = Text?.Clone();

            foreach (var content in _contents)
                copy._contents.Add(content is AbstractBlock block ? (IDescriptionBlock)block.GetCopy() : content);

            OnGotCopy(copy);
            return copy;
        }

        /// <summary>
        /// Called by <see cref="GetCopy"/> once the common data is copied: descendants copy their own data to <paramref name="copy"/>.
        /// </summary>
        protected virtual void OnGotCopy(AbstractBlock copy)
        {
        }

        /// <summary>
        /// Called before the data of a deserialized block is read (no constructor runs then): descendants set their defaults.
        /// </summary>
        protected virtual void OnDeserializing(StreamingContext context)
        {
            initialize();
        }

        [OnDeserializing]
        private void onDeserializing(StreamingContext context)
        {
            OnDeserializing(context);
        }

        private void initialize()
        {
            _contents = new List<IDescriptionBlock>();
            _text = LanguageText.Empty;
            ID = string.Empty;
            Name = LanguageText.Empty;
            Category = LanguageText.Empty;
        }
    }
}
