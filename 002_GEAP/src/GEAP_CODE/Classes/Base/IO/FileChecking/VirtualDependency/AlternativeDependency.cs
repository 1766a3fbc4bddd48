/*
 * Groups dependencies so that any one member solving solves the group. The constructor combines
 * main with the alternatives into one collection and binds each member's solved event to
 * propagateSolve. When a member solves it becomes SolvedAlternative, its LinkedFile and InfoType
 * are copied here, and this dependency's own solved event fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeapCommon.Extensions;
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    public sealed class AlternativeDependency : FileDependency, SpecialChecks.IMultiInfoMetaData
    {
        public AlternativeDependency(FileDependency main, params FileDependency[] alternatives) :
            base(main.Required, main.InfoType)
        {
            _alternatives = new DependencyCollection(alternatives.IncludeBefore(main));

            //bind new checkedIn event
            foreach (var alt in _alternatives)
                BindAlternativeEvent(alt, propagateSolve);
        }

        private IEnumerable<AlternativeDependency> ChildAlternativeDeps => _alternatives.OfType<AlternativeDependency>();

        public bool DownloadOneAlternativeOnly { get; set; }
        /// <summary>
        /// Required only when every alternative is required.
        /// </summary>
        public override bool Required => _alternatives.All(alt => alt.Required);
        public IEnumerable<FileDependency> Alternatives => _alternatives;
        public IEnumerable<FileDependency> GetSolvedAlternatives() => _alternatives.GetSolvedDependencies();
        /// <summary>
        /// Before any child solves, SolvedAlternative falls back to the first collected
        /// alternative, so IsSolved follows that one.
        /// </summary>
        public override bool IsSolved => SolvedAlternative?.IsSolved ?? false;

        public AlternativeSolveType SolveType { get; set; }

        public IEnumerable<InfoType> GetInfoTypes()
        {
            // Nested alternative dependencies contribute their own info types recursively, plus
            // this dependency's InfoType, without duplicates.
            return _alternatives.Except(ChildAlternativeDeps).Select(alt => alt.InfoType)
                    .Concat(ChildAlternativeDeps.SelectMany(alt => alt.GetInfoTypes()))
                    .IncludeBefore(InfoType)
                    .Distinct();
        }

        public override IEnumerable<IWebDependency> GetWebDependencies()
        {
            // Until solved, web dependencies of every alternative are offered; afterwards only the
            // solving one's.
            if (!IsSolved)
                return Alternatives.SelectMany(alt => alt.GetWebDependencies());

            return SolvedAlternative.GetWebDependencies();
        }

        FileDependency _solvedAlt;
        readonly DependencyCollection _alternatives;

        FileDependency SolvedAlternative
        {
            get =>
               _solvedAlt
                ?? _alternatives.FirstOrDefault();
            set
            {
                _solvedAlt = value;
                if (value is null) return;
                LinkedFile = value.LinkedFile;
                InfoType = value.InfoType;
            }
        }

        protected override bool DependencyEquals(FileDependency other)
        {
            // SequenceEqual compares alternatives in order, so the same alternatives in another
            // order are unequal.
            return base.DependencyEquals(other) &&
                Alternatives.SequenceEqual(((AlternativeDependency)other).Alternatives);
        }

        protected override void OnSolved(InputFile sourceFile, InputFile targetFile)
        {
        }

        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            // Solving happens in the children; this dependency only learns of it through
            // propagateSolve.
            throw new InvalidOperationException("OnSolving should not be called in alternative dependencies");
        }

        private void propagateSolve(object sender, SolvedEventArgs e)
        {
            // Senders that are not a FileDependency are ignored.
            if (!(sender is FileDependency child)) return;
            SolvedAlternative = child;
            InvokeSolvedEvent(child, e.SourceFile, e.TargetFile);
        }
    }
}
