/*
 * Extends the R code builder so that appending is gated: a line is kept only while auto-append
 * mode is on, or when its calling method name has a registered one-shot handler. It also tracks
 * required R packages, starting with rgeap, and adds packages the console reports as loaded while
 * listening is active. Tag helpers let groups of lines be replaced or removed together. The lock
 * methods return exit tokens that reset the mode when disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using RGeapAPI;
using REnvironment;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Options;
using GEAP.Classes.Options.RCodeGeneration;
using GEAP.Classes.Options.RCodeGeneration.RCodeCommands;
using GEAP.Classes.Options.RService;
using GEAP.Properties;
using GEAP.RMachinery;
using GeapUI.DesignersUI;
using GeapUI.TextBoxes;
using RGeapAPI.CodeGeneration;

namespace GEAP.Classes.Base.CodeGeneration
{
    internal class GeapCodeBuilder : RCodeBuilder
    {
        /// <summary>
        /// One-shot handlers keyed by calling method name with ordinal comparison; each is removed
        /// when it fires.
        /// </summary>
        private readonly Dictionary<string, RCodeLineAppendEventHandler> _fireHandlers;

        /// <summary>
        /// Remembers which packages went through AddRequiredPackage so each is added to
        /// RequiredPackages only once.
        /// </summary>
        private readonly HashSet<string> _reqPkgs;

        public override bool Enabled
        {
            // Counts as enabled only if a line could be kept: auto-append mode, a pending handler,
            // or assigned append events.
            get => base.Enabled && (AutoAppendMode || _fireHandlers.Count > 0 || AppendEventsAssigned);
            set => base.Enabled = value;
        }

        public GeapCodeBuilder(RGeapConsole api) : base(api)
        {
            LocalAPI = api;

            _fireHandlers = new Dictionary<string, RCodeLineAppendEventHandler>(StringComparer.Ordinal);

            RequiredPackages.Add("rgeap");
            _reqPkgs = new HashSet<string>(StringComparer.Ordinal);

            LocalAPI.RequiredPackageLoaded += packageListen;
        }

        public override bool ListenLoadingRequiredPackages
        {
            get => base.ListenLoadingRequiredPackages && (AutoAppendMode || _fireHandlers.Count > 0);
            set => base.ListenLoadingRequiredPackages = value;
        }

        public GeapCommon.FlowModel.OnExitToken LockAutoAppendState(bool autoAppendEnabled)
        {
            // The previous mode is restored on exit, so nested locks unwind back to the outer
            // state.
            var prevState = AutoAppendMode;
            AutoAppendMode = autoAppendEnabled;
            return GeapCommon.FlowModel.OnExitToken.Create(delegate
            {
                AutoAppendMode = prevState;
            });
        }

        public GeapCommon.FlowModel.OnExitToken LockAutoAppend()
        {
            AutoAppendMode = true;
            // Unlike LockAutoAppendState, leaving always sets the mode to false, even if it was on
            // before.
            return GeapCommon.FlowModel.OnExitToken.Create(() => AutoAppendMode = false);
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Only explicit disposal unsubscribes from the console's package event.
            if (!disposing)
                return;
            LocalAPI.RequiredPackageLoaded -= packageListen;
        }

        internal new void AddOrUpdateWhere(IEnumerable<RCodeLine> codeLines,
            Func<RCodeLine, bool> predicate,
            bool alwaysAtEnd = false)
        {
            base.AddOrUpdateWhere(codeLines, predicate, alwaysAtEnd);
        }

        internal void AddOrUpdateByTag(IEnumerable<RCodeLine> codeLines,
            string searchTag,
            bool alwaysAtEnd = false)
        {
            List<RCodeLine> tagged = new List<RCodeLine>();
            // Nulls and repeated instances are skipped, and each line is stamped with the tag
            // before the base class matches on it.
            foreach (var cl in codeLines.Where(cl => cl != null).Distinct())
            {
                cl.Tag = searchTag;
                tagged.Add(cl);
            }
            base.AddOrUpdateByTag(tagged, searchTag, alwaysAtEnd);
        }

        private void packageListen(RPackageLoadedArgs e)
        {
            if (!ListenLoadingRequiredPackages)
                return;
            AddRequiredPackage(e.PackageName);
        }

        internal bool AddRequiredPackages(IEnumerable<string> pkgNames)
        {
            // Returns true whenever the sequence has any name, even if every name was already
            // known.
            var success = false;
            foreach (var name in pkgNames)
            {
                AddRequiredPackage(name);
                success = true;
            }
            return success;
        }

        internal bool AddRequiredPackage(string pkgName)
        {
            var added = _reqPkgs.Add(pkgName);
            if (added)
            {
                RequiredPackages.Add(pkgName);
            }
            return added;
        }

        internal RGeapConsole LocalAPI { get; }

        public bool FireOnCallingMethodName(string methodName, RCodeLineAppendEventHandler handler = null)
        {
            // A null handler becomes an empty one, so registration only lets the matching line
            // through.
            if (handler == null)
                handler = dummyCall;
            if (string.IsNullOrEmpty(methodName))
                return false;
            // Registering the same name again replaces the earlier handler.
            _fireHandlers[methodName] = handler;
            return true;
        }

        public void FlushHandlers() => _fireHandlers.Clear();

        public bool AutoAppendMode { get; set; }

        internal void RemoveAllByTag(string searchTag)
        {
            base.RemoveLinesWhere(cl => !string.IsNullOrEmpty(cl.Tag) && cl.Tag.Equals(searchTag, StringComparison.Ordinal));
        }

        internal void AppendCodeLine(RCodeLine codeLine, bool force = true)
        {
            if(codeLine == null)
                throw new ArgumentNullException(nameof(codeLine));
            if (force)
            {
                // Forcing turns auto-append on for this one call so OnCodeLineAppending won't
                // cancel the line, then restores the prior mode.
                using (LockAutoAppendState(true))
                {
                    base.AppendCodeLine(codeLine);
                }
            }
            else
            {
                base.AppendCodeLine(codeLine);
            }
        }

        protected override void OnCodeLineAppending(RCodeLineAppendEventArgs e)
        {
            // Appending is cancelled unless auto-append mode is on; a matching handler below
            // overrides that for its line.
            e.CancelAppend = !AutoAppendMode;
            base.OnCodeLineAppending(e);

            if (_fireHandlers.Count == 0)
                return;

            var callingName = e.CallingMethodName;
            if (string.IsNullOrEmpty(callingName) || !_fireHandlers.TryGetValue(callingName, out RCodeLineAppendEventHandler handler))
                return;

            e.CancelAppend = false;
            // The handler is removed before it is invoked, so it fires once, and a re-registration
            // made inside the handler is kept.
            _fireHandlers.Remove(callingName);
            handler(this, e);
        }

        public void FireOnCallingDelegate<T>(T method, RCodeLineAppendEventHandler handler) where T : Delegate
        {
            // Matches on the method name alone, so a same-named method elsewhere also triggers the
            // handler.
            FireOnCallingMethodName(method.Method.Name, handler);
        }

        private static void dummyCall(object sender, RCodeLineAppendEventArgs e)
        {
        }
    }
}
