using System;
using System.Collections.Generic;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Provides arguments for the preview event: a moment when target and source files are known and the dependency can be analyses to possibly modified states.
    /// </summary>
    public class PreviewSolvingArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PreviewSolvingArgs"/> class.
        /// </summary>
        /// <param name="dependency">The dependency that is being previewed.</param>
        /// <param name="sourceFile">The source file of the dependency.</param>
        /// <param name="targetFiles">All search target files for the given dependency.</param>
        public PreviewSolvingArgs(FileDependency dependency, InputFile sourceFile, IEnumerable<InputFile> targetFiles)
        {
            // The target sequence is stored as given. If it is a lazy query, every reader
            // enumerates it again. CheckParameters reads through SourceFile, so the source file
            // must not be null when parameters are used. Setting Handled marks the dependency as
            // solved at the preview stage.
            Dependency = dependency;
            SourceFile = sourceFile;
            TargetFiles = targetFiles;
        }

        /// <summary>
        /// Gets the parameters used for a check
        /// </summary>
        public FileCheckPars CheckParameters => SourceFile.CheckParameters;

        /// <summary>
        /// Gets a list for all files available for checking the dependency.
        /// </summary>
        public IEnumerable<InputFile> TargetFiles { get; }

        /// <summary>
        /// Gets the source file for the current <see cref="IFileDependency"/>.
        /// </summary>
        public InputFile SourceFile { get; }

        /// <summary>
        /// Gets the dependency being checked.
        /// </summary>
        public FileDependency Dependency { get; }

        /// <summary>
        /// Gets or sets a value indicating whether a custom behavior was assigned and the dependency is considered solved at this point.
        /// </summary>
        public bool Handled { get; set; }
    }
}
