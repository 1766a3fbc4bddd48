/*
 * Describes what an input file needs from another file. It holds a group name stored uppercase, a
 * required flag, the InfoType sought, a dependency kind and a source URL that can be computed
 * lazily. Once a matching file is linked, Solved reports whether that file validated.
 * AlternativeDependency bundles a main dependency with alternatives. Its link comes from the main
 * one or else from the first linked alternative.
 */
using GEAP.FileChecking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.IO
{
    public class FileDependency
    {
        private string _groupName;
        protected InputFile _linkedFile;

        private string _sourceURL;
        private Func<string> _sourceURLGetMethod;

        private bool _required;
        private DependencyType _dependencyType;
        private FileCheck.InfoType _infoType;

        public FileDependency(string groupName, bool required, FileCheck.InfoType type)
        {
            _groupName = groupName.ToUpperInvariant();
            _required = required;
            _infoType = type;
            _linkedFile = null;
            _sourceURL = String.Empty;
            _sourceURLGetMethod = null;
            // Every dependency starts as GroupName until a caller sets DependencyType.
            _dependencyType = DependencyType.GroupName;
        }

        public long FileSize { get; set; } = -1;

        public string GroupName => _groupName;
        public bool Required => _required;
        public DependencyType DependencyType
        { get => _dependencyType; set => _dependencyType = value; }
        public FileCheck.InfoType InfoType => _infoType;

        public virtual InputFile LinkedFile
        {
            get => _linkedFile;
            set => _linkedFile = value;
        }

        public string SourceURL
        {
            // On read, an empty cached URL triggers the getter, and its result is stored. A null
            // or empty result is stored as "", so the getter runs again on the next read.
            get => !String.IsNullOrEmpty(_sourceURL) ? _sourceURL : (_sourceURL = _sourceURLGetMethod?.Invoke() ?? "");
            set => _sourceURL = value;
        }

        public Func<string> SourceURLGetMethod { set => _sourceURLGetMethod = value; }

        public RenameGroupOnSolve RenameGroupOnSolve { get; set; }

        public virtual bool Solved => LinkedFile?.Validated ?? false;
    }

    public class AlternativeDependency : FileDependency
    {
        private FileDependency[] _alternatives;

        public IEnumerable<FileDependency> AllAlternatives
        {
            get
            {
                // The main dependency comes first, then the alternatives in their given order.
                yield return this;

                for (int a = 0; a < _alternatives.Length; a++)
                {
                    yield return _alternatives[a];
                }
            }
        }

        /* c'tors */

        public AlternativeDependency((string groupName, bool required, FileCheck.InfoType type) main,
                                     params (string groupName, bool required, FileCheck.InfoType type)[] alternatives) :
            base(main.groupName, main.required, main.type)
        {
            _alternatives = alternatives.Select(alt => new FileDependency(alt.groupName, alt.required, alt.type)).ToArray();
        }

        /// <summary>
        /// Only main's group name, required flag and InfoType are copied. Its linked file,
        /// dependency type and URL source are not.
        /// </summary>
        public AlternativeDependency(FileDependency main, params FileDependency[] alternatives) :
            base(main.GroupName, main.Required, main.InfoType)
        {
            _alternatives = alternatives;
        }

        public override InputFile LinkedFile
        {
            get
            {
                if (_linkedFile != null)
                {
                    return _linkedFile;
                }

                // Null alternatives are skipped. The setter stores only the main link, so
                // assigning null falls back to the alternatives.
                for (int a = 0; a < _alternatives.Length; a++)
                {
                    if (_alternatives[a]?.LinkedFile != null)
                    {
                        return _alternatives[a].LinkedFile;
                    }
                }

                return null;
            }
            set => base.LinkedFile = value;
        }

        public override bool Solved => LinkedFile?.Validated ?? false;
    }
}
