/*
 * Decides whether a target file matches a source file by the probe identifiers both share.
 * OnSolving reads each file's probe set by a field type, where the source side may use its own
 * type, rejects empty sets, then caps the required match count by both set sizes before testing
 * the overlap.
 */
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System;
using System.Collections.Generic;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    public class ProbesDependency : FileDependency
    {
        public ProbesDependency(bool required, FileCheck.InfoType type)
            : base(required, type)
        {

        }

        /// <summary>
        /// Wanted number of shared probes; OnSolving lowers it to the smaller set's size, so small
        /// files can still match.
        /// </summary>
        public int MinimumMatch { get; set; } = 100;

        public override IEnumerable<IWebDependency> GetWebDependencies()
        {
            foreach (var dep in base.GetWebDependencies())
                yield return dep;
            // Appends the optional web solver after the base web dependencies, so a download
            // source set here is offered too.
            if (WebSolver != null)
                yield return WebSolver;
        }

        public override string DisplayName => String.Format("Matching Probes ({0})", ProbeFieldType);

        public WebDependencySolver WebSolver { private get; set; }

        public ProbeDependencyType ProbeFieldType { get; set; }

        private ProbeDependencyType? _srcProbeFieldType;

        /// <summary>
        /// Falls back to ProbeFieldType until set, so both files are read by the same field unless
        /// told otherwise.
        /// </summary>
        public ProbeDependencyType SourceProbeFieldType
        {
            get => _srcProbeFieldType ?? ProbeFieldType;
            set => _srcProbeFieldType = value;
        }

        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            var srcList = getProbeList(sourceFile, SourceProbeFieldType);
            if (srcList.IsNullOrEmpty())
                return false;

            var tgtList = getProbeList(targetFile, ProbeFieldType);
            if (tgtList.IsNullOrEmpty())
                return false;

            // Example: MinimumMatch 100, target set of 40 probes, source set of 500 gives
            // checkCount 40.
            int checkCount = MinimumMatch
                .ClampMax(tgtList.Count)
                .ClampMax(srcList.Count);

            return srcList.TestIntersectCount(tgtList, checkCount);
        }

        private static HashSet<string> getProbeList(InputFile file, ProbeDependencyType probeType)
        {
            switch (probeType)
            {
                case ProbeDependencyType.ProbeName: return file.ProbeIdListNames;
                case ProbeDependencyType.ProbeArrayID: return file.ProbeIdListIds;
                // Any other type yields null, which OnSolving treats as no match.
                default: return null;
            }
        }

        protected override bool DependencyEquals(FileDependency other)
        {
            var otherCasted = (ProbesDependency)other;
            return base.DependencyEquals(other) &&
                   ProbeFieldType == otherCasted.ProbeFieldType &&
                   SourceProbeFieldType == otherCasted.SourceProbeFieldType &&
                   MinimumMatch == otherCasted.MinimumMatch;
        }

    }

}
