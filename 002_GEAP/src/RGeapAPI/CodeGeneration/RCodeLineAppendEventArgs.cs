using System;
using System.Collections.Generic;

namespace RGeapAPI.CodeGeneration
{
    public delegate void RCodeLineAppendEventHandler(object sender, RCodeLineAppendEventArgs e);

    /// <summary>
    /// A code line about to be appended to an <see cref="RCodeBuilder"/>; handlers may cancel it, tag it,
    /// comment it and change the packages it needs.
    /// </summary>
    public class RCodeLineAppendEventArgs : EventArgs
    {
        private readonly List<string> _comments = new List<string>();

        internal RCodeLineAppendEventArgs(RCodeLine codeLine, string callingMethodName, IEnumerable<string> requiredPackages)
        {
            CodeLine = codeLine;
            CallingMethodName = callingMethodName;
            RequiredPackages = new List<string>(requiredPackages);
        }

        public bool CancelAppend { get; set; }

        /// <summary>
        /// Name of the method that made the R call (null for a line appended directly).
        /// </summary>
        public string CallingMethodName { get; }

        public RCodeLine CodeLine { get; }

        /// <summary>
        /// Tag given to the line and its comments.
        /// </summary>
        public string Tag { get; set; }

        public ICollection<string> RequiredPackages { get; }

        internal IReadOnlyList<string> Comments => _comments;

        /// <summary>
        /// Adds a comment written before the line.
        /// </summary>
        public void AddComments(string comment)
        {
            _comments.Add(comment);
        }
    }
}
