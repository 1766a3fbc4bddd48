/*
 * Event arguments that carry a list of string-array rows, presized to a capacity the caller gives.
 */
using System;
using System.Collections.Generic;

namespace GEAP {
    public class BufferQueryArgs : EventArgs {
        public List<string[]> QueryData { get; private set; } = null;

        public BufferQueryArgs(int Capacity) {
            // The list starts empty, and a negative Capacity throws ArgumentOutOfRangeException.
            QueryData = new List<string[]>(Capacity);
        }
    }
}
