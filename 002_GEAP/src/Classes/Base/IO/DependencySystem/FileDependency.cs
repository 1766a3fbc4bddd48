using System;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Equality requires the same runtime type plus DependencyEquals. The hash uses the type only,
    /// so it stays consistent with any narrower override.
    /// </summary>
    public abstract class FileDependency : IEquatable<FileDependency>
    {
        protected abstract bool OnSolving(InputFile sourceFile, InputFile targetFile);

        protected FileDependency(bool required, StaticMethods.Locals.FileChecking.FileCheck.InfoType type)
        {
            Required = required;
            InfoType = type;
        }

        public virtual string DisplayName { get { return GetType().Name; } }

        public StaticMethods.Locals.FileChecking.FileCheck.InfoType InfoType { get; protected set; }

        /// <summary>
        /// Describes the <see cref="InputFile"/> that this dependency is linked to.
        /// </summary>
        public InputFile LinkedFile { get; protected set; }

        public bool HasWebDependencies { get { return GetWebDependencies().Any(); } }
        public virtual IEnumerable<IWebDependency> GetWebDependencies()
        {
            // By default this yields the instance itself, and only when it implements
            // IWebDependency.
            if (this is IWebDependency cst) yield return cst;
        }

        /// <summary>
        /// Binds handler to the <see cref="Solved"/> event. Removes beforehand.
        /// </summary>
        private protected static void BindAlternativeEvent(FileDependency dependency, EventHandler<SolvedEventArgs> handler)
        {
            // Removing first keeps the handler subscribed once, however often this is called.
            dependency.Solved -= handler;
            dependency.Solved += handler;
        }

        public virtual bool Required { get; }

        public bool HasLinkedFile => LinkedFile != null;

        /// <summary>
        /// Linked file is present and <see cref="InputFile.Validated"/>.
        /// </summary>
        public virtual bool IsSolved => HasLinkedFile && LinkedFile.Validated;

        /// <summary>
        /// Determines how <see cref="InputFile.GroupName"/> is adjusted after this dependency
        /// is marked as <see cref="Solved"/>. See <see cref="RenameGroupOnSolve"/> for more notes.
        /// </summary>
        public RenameGroupOnSolve RenameGroupOnSolve { get; set; }

        /// <summary>
        /// Solves this <see cref="FileDependency"/> by using the given
        /// collection of target input <paramref name="inputFiles"/>.
        /// </summary>
        /// <returns><c>true</c> if solving dependency operation was successful, <c>false</c> if not.</returns>
        public bool Solve(InputFile sourceFile, params InputFile[] inputFiles)
        {
            return Solve(sourceFile, (IEnumerable<InputFile>)inputFiles);
        }
        public bool Solve(InputFile sourceFile, IEnumerable<InputFile> inputFiles)
        {
            var @event = new PreviewSolvingArgs(this, sourceFile, inputFiles);
            OnPreviewSolving(@event);

            // Unhandled: candidates supporting InfoType are tried in order, and Any stops at the
            // first that solves. An empty list gives false. Handled: OnSolving and OnSolved are
            // skipped, so no group renaming happens. The result is IsSolved, and Solved is raised
            // with the existing LinkedFile.
            if(!@event.Handled)
            return SelectTargetFiles(inputFiles).Any(file => SolveFromFile(this, sourceFile, file));

            bool @return = IsSolved;
            if (@return) InvokeSolvedEvent(this, sourceFile, LinkedFile);
            return @return;
        }
        protected virtual void OnPreviewSolving(PreviewSolvingArgs args) { }

        protected virtual IEnumerable<InputFile> SelectTargetFiles(IEnumerable<InputFile> targetFiles)
        {
            return targetFiles.Where(f => f.SupportsInfoType(InfoType));
        }

        protected virtual void OnSolved(InputFile sourceFile, InputFile targetFile)
        {
            // LinkedFile is set before renaming and before the event, so Solved handlers already
            // see it.
            LinkedFile = targetFile;

            //Adjust group names
            switch (RenameGroupOnSolve)
            {
                // Any other value leaves both group names unchanged.
                case RenameGroupOnSolve.TargetToSelf:
                    sourceFile.GroupName = targetFile.GroupName;
                    break;
                case RenameGroupOnSolve.SelfToTarget:
                    targetFile.GroupName = sourceFile.GroupName;
                    break;
            }

            //Event Invoking
            InvokeSolvedEvent(this, sourceFile, targetFile);
        }

        private protected void InvokeSolvedEvent(FileDependency sender, InputFile sourceFile, InputFile targetFile)
        {
            Solved?.Invoke(sender, new SolvedEventArgs(sourceFile, targetFile));
        }


        protected event EventHandler<SolvedEventArgs> Solved;

        /// <summary>
        /// Gateway for having <paramref name="sourceFile"/> solve dependency. It tries to solve <paramref name="dependency"/> and if solved,
        /// <see cref="OnSolved(InputFile, InputFile)"/> is called.
        /// </summary>
        /// <returns>True if <paramref name="dependency"/> is solved with <paramref name="targetFile"/>, false if not.</returns>
        protected static bool SolveFromFile(FileDependency dependency, InputFile sourceFile, InputFile targetFile)
        {
            // A failed attempt leaves LinkedFile and the group names untouched.
            if (!dependency.OnSolving(sourceFile, targetFile)) return false;//Try to solve with targetFile

            dependency.OnSolved(sourceFile, targetFile);
            return true;
        }

        protected class SolvedEventArgs : EventArgs
        {
            public SolvedEventArgs(InputFile sourceFile, InputFile targetFile)
            {
                SourceFile = sourceFile;
                TargetFile = targetFile;
            }

            public InputFile SourceFile { get; }

            public InputFile TargetFile { get; }
        }

        #region IEquatable
        public bool Equals(FileDependency other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other == null) return false;
            // Instances of different runtime types are never equal, so DependencyEquals may assume
            // other is the same type.
            if (GetType() != other.GetType()) return false;
            return DependencyEquals(other);

        }
        protected virtual bool DependencyEquals(FileDependency other)
        {
            return InfoType == other.InfoType;
        }

        public override int GetHashCode()
        {
            // The hash is built from the type only, so overriding DependencyEquals needs no
            // GetHashCode override. All instances of a type share one hash bucket.
            return GetType().GetHashCode();
        }
        #endregion
    }
}
