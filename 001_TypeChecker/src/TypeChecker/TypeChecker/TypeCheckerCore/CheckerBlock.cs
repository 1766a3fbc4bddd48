using System;
using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    /// <summary>
    /// Represents a visual block for the design of a TypeChecker program input.<para/>
    /// This visual block is a data container of two types of fixed Blocks:<para/>
    /// 1 - DescriptionBlock: representing text that is shown directly to the user.<para/>
    /// 2 - AbstractBlock: representing actions, tests or input collecting that do not involve any visualization to the user.
    /// </summary>
    [DataContract(Name = "InstCheckerBlock", Namespace = "http://geap/typechecker/v01")]
    public abstract class CheckerBlock : AbstractBlock
    {
        /// <summary>
        /// If not null, represents the parent block of this block. Each block may be contained within a CheckerBlockCollection, which has a parent block.<para/>
        /// For blocks of the main collection (the initial one), this value will be null.
        /// </summary>
        public CheckerBlock Parent
        {
            get
            {
                // Null when the block is in no collection, and also for the main collection, which
                // has no parent.
                return ParentCollection?.Parent;
            }
        }

        /// <summary>
        /// The collection in which this object is contained. Each block may be contained within a CheckerBlockCollection, which has a parent block.<para/>
        /// For blocks of the main collection (the initial one), this value will be the same as the initial CheckerBlockCollection.
        /// </summary>
        [DataMember]
        public CheckerBlockCollection ParentCollection
        {
            get;
            set;
        }

        /// <summary>
        /// The Text of this CheckerBlock. Every descendant must overrun this getter to modify it what to display to the Users.
        /// </summary>
        [DataMember]
        public override GeapSDK.Language.LanguageText Text
        {
            get
            {
                return base.Text;
            }
            // The setter also runs while the block is being deserialized. The field initializer
            // for TextChanged does not run then, so the event can be null and the null-conditional
            // invoke is required.
            set
            {
                base.Text = value;
                TextChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Raised when the Text property of this CheckerBlock is modified after creation or after the last TextChanged event call.
        /// </summary>
        [field: IgnoreDataMember]
        public event EventHandler<string> TextChanged = new EventHandler<string>((b, c) => { });

        /// <summary>
        /// Edits this block information to be the same as the provided block, raising TextChanged event in the process.
        /// </summary>
        /// <param name="editedBlock">The block with the information of the editions to be applied.</param>
        public virtual void PerformEdits(CheckerBlock editedBlock)
        {
            // changes attributes of objects of this class…
            ID = editedBlock.ID;
            // Assigning Text here raises TextChanged. The contents are cleared first, so the
            // result matches editedBlock instead of appending to the old contents.
            Name = editedBlock.Name;
            Text = editedBlock.Text;
            Category = editedBlock.Category;

            // …changes contents
            ClearContent();
            AddContent(editedBlock.Contents);
        }

        protected CheckerBlock() { }
    }
}
