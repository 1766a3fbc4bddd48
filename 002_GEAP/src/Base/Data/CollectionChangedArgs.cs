
/*
 * Event argument types for collection changes. The base type carries the change flags. The item
 * variant adds the affected item and its index, and the replacement variant also keeps the
 * previous item.
 */
namespace GEAP.Classes.Base.Data
{
    public class CollectionChangedArgs
    {
        public CollectionChangedArgs(CollectionChangedFlags changedFlags)
        {
            ChangedFlags = changedFlags;
        }

        public CollectionChangedFlags ChangedFlags { get; }
    }

    public class CollectionItemChangedArgs<T> : CollectionChangedArgs
    {
        public CollectionItemChangedArgs(T item, int index, CollectionChangedFlags changedFlags) : base(changedFlags)
        {
            Item = item;
            Index = index;
        }

        public T Item { get; }

        public int Index { get; }
    }

    public class CollectionItemReplacedArgs<T> : CollectionItemChangedArgs<T>
    {
        /// <summary>
        /// The Replace flag is always ORed into the caller's flags, so a replacement is marked as
        /// one even when the caller passes none.
        /// </summary>
        public CollectionItemReplacedArgs(T oldItem, T newItem, int index, CollectionChangedFlags changedFlags) : base(newItem, index, changedFlags | CollectionChangedFlags.Replace)
        {
            OldItem = oldItem;
        }

        public T OldItem { get; }
    }
}
