using System;
using System.Collections.Generic;
using System.Linq;

namespace RGeapAPI.CodeGeneration
{
    /// <summary>
    /// Collects the lines of the R calls tracked by a console (see <see cref="RGeapAPIConsole.TrackCall"/>) and the
    /// packages they need, and writes them as an R script.
    /// </summary>
    public class RCodeBuilder : IDisposable
    {
        private readonly RGeapAPIConsole _api;

        public RCodeBuilder(RGeapAPIConsole api)
        {
            _api = api;
            _api.CallTracked += callTracked;
        }

        public event RCodeLineAppendEventHandler CodeLineAppending;

        public bool AppendEventsAssigned => CodeLineAppending != null;

        public IList<RCodeLine> CodeLines { get; } = new List<RCodeLine>();

        /// <summary>
        /// Whether tracked calls are collected.
        /// </summary>
        public virtual bool Enabled { get; set; } = true;

        /// <summary>
        /// Whether the packages loaded as required (<see cref="RGeapAPIConsole.RequiredPackageLoaded"/>) are added
        /// to <see cref="RequiredPackages"/>; derived builders act on it.
        /// </summary>
        public virtual bool ListenLoadingRequiredPackages { get; set; }

        /// <summary>
        /// Packages the script loads first.
        /// </summary>
        public ICollection<string> RequiredPackages { get; } = new List<string>();

        /// <summary>
        /// Appends a line, after the append handlers (which may cancel it).
        /// </summary>
        public void AppendCodeLine(RCodeLine codeLine)
        {
            append(new RCodeLineAppendEventArgs(codeLine, null, Enumerable.Empty<string>()));
        }

        /// <summary>
        /// Replaces the lines matching <paramref name="predicate"/> by <paramref name="codeLines"/>, placed where the
        /// first of them was (or at the end when none matched or <paramref name="alwaysAtEnd"/> is set).
        /// </summary>
        public void AddOrUpdateWhere(IEnumerable<RCodeLine> codeLines, Func<RCodeLine, bool> predicate, bool alwaysAtEnd = false)
        {
            var newLines = codeLines.ToList();
            var at = -1;
            for (int i = 0; i < CodeLines.Count; i++)
                if (predicate(CodeLines[i]))
                {
                    if (at < 0)
                        at = i;
                    CodeLines.RemoveAt(i--);
                }
            if (at < 0 || alwaysAtEnd)
                at = CodeLines.Count;
            foreach (var line in newLines)
                CodeLines.Insert(at++, line);
        }

        /// <summary>
        /// Tags <paramref name="codeLines"/> and puts them in place of the lines having that tag.
        /// </summary>
        public void AddOrUpdateByTag(IEnumerable<RCodeLine> codeLines, string tag, bool alwaysAtEnd)
        {
            var lines = codeLines.ToList();
            lines.ForEach(l => l.Tag = tag);
            AddOrUpdateWhere(lines, l => l.Tag == tag, alwaysAtEnd);
        }

        public void RemoveLinesWhere(Func<RCodeLine, bool> predicate)
        {
            for (int i = CodeLines.Count - 1; i >= 0; i--)
                if (predicate(CodeLines[i]))
                    CodeLines.RemoveAt(i);
        }

        /// <summary>
        /// The R script: the package loads, then the lines.
        /// </summary>
        public string GetFormattedText()
        {
            var text = new List<string>();
            text.AddRange(RequiredPackages.Distinct().Select(p => $"library({p})"));
            if (text.Count > 0)
                text.Add("");
            foreach (var line in CodeLines)
            {
                text.AddRange(Enumerable.Repeat("", line.BlankLinesBefore));
                text.Add(line.Format());
            }
            return string.Join("\n", text).Replace("\r\n", "\n").Replace("\n", System.Environment.NewLine);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void OnCodeLineAppending(RCodeLineAppendEventArgs e)
        {
            CodeLineAppending?.Invoke(this, e);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                _api.CallTracked -= callTracked;
        }

        private void callTracked(RCodeLine codeLine, string callingMethodName, IEnumerable<string> requiredPackages)
        {
            if (Enabled)
                append(new RCodeLineAppendEventArgs(codeLine, callingMethodName, requiredPackages));
        }

        private void append(RCodeLineAppendEventArgs e)
        {
            OnCodeLineAppending(e);
            if (e.CancelAppend)
                return;
            if (e.Tag != null)
                e.CodeLine.Tag = e.Tag;
            for (int i = 0; i < e.Comments.Count; i++)
                CodeLines.Add(new RCommentLine(e.Comments[i]) { Tag = e.CodeLine.Tag, BlankLinesBefore = i == 0 ? 1 : 0 });
            CodeLines.Add(e.CodeLine);
            foreach (var package in e.RequiredPackages)
                if (!RequiredPackages.Contains(package))
                    RequiredPackages.Add(package);
        }
    }
}
