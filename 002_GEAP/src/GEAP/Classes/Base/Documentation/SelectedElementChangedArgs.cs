using System;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Either element can be null, e.g. when nothing was selected before or the selection was
    /// cleared. Check HasCurrent and HasPrevious before use.
    /// </summary>
    public class SelectedElementChangedArgs : EventArgs
    {
        public SelectedElementChangedArgs(DocElement current, DocElement previous)
        {
            Current = current;
            Previous = previous;
        }

        /// <summary>
        ///     Current DocElement that is Selected on DocControl.
        /// </summary>
        public DocElement Current { get; }

        /// <summary>
        ///     previous DocElement that is Selected on DocControl.
        /// </summary>
        public DocElement Previous { get; }

        /// <summary>
        ///     Whether if this.Current is not null.
        /// </summary>
        public bool HasCurrent => Current != null;

        /// <summary>
        ///     Whether if this.Previous is not null.
        /// </summary>
        public bool HasPrevious => Previous != null;
    }
}
