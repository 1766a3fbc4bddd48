using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    /// <summary>
    /// An ordered sequence of instruction blocks: the main program of a type checker, or the blocks run inside a test or a loop.<para/>
    /// Each block added is linked to this collection (<see cref="CheckerBlock.ParentCollection"/>).
    /// </summary>
    [CollectionDataContract(Name = "CheckerBlocks", ItemName = "Block", Namespace = "http://geap/typechecker/v01")]
    public class CheckerBlockCollection : Collection<CheckerBlock>
    {
        /// <summary>
        /// The block that holds this collection (a test or a loop); null for the main collection.
        /// </summary>
        public CheckerBlock Parent { get; internal set; }

        protected override void InsertItem(int index, CheckerBlock item)
        {
            item.ParentCollection = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, CheckerBlock item)
        {
            this[index].ParentCollection = null;
            item.ParentCollection = this;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentCollection = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var block in this)
                block.ParentCollection = null;

            base.ClearItems();
        }
    }
}
