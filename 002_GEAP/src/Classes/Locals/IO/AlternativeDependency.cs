/*
 * Lets one file dependency be satisfied either by its own linked file or by the file linked to any
 * of its alternatives. The main entry's group name, required flag and info type become this
 * object's own. The alternatives are kept as separate FileDependency objects. Reads of LinkedFile
 * fall back through them in order, and Solved depends on the file found that way.
 */
using System.Collections.Generic;
using System.Linq;
using GEAP.Classes.Locals.InputFileInfos;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.Classes.Base.IO
{
    public class AlternativeDependency : FileDependency
    {
        private readonly FileDependency[] _alternatives;

        /// <summary>
        /// Only group name, required flag and info type are taken from main; its linked file and
        /// source URL are not carried over.
        /// </summary>
        public AlternativeDependency(FileDependency main, params FileDependency[] alternatives) : base(main.GroupName, main.Required, main.InfoType)
        {
            _alternatives = alternatives;
        }
        public AlternativeDependency((string name, bool required, FileCheck.InfoType type) main,
                                     params (string name, bool required, FileCheck.InfoType type)[] alternatives) : 
            base(main.name, main.required, main.type)
        {
            // Each tuple becomes a new FileDependency, so its group name is upper-cased like the
            // main one.
            _alternatives = alternatives.Select(alt => new FileDependency(alt.name, 
                                                                          alt.required, 
                                                                          alt.type)).ToArray();
        }

        public IEnumerable<FileDependency> AllAlternatives
        {
            get
            {
                // This object is yielded first, then each alternative in array order.
                yield return this;
                for (int i = 0; i < _alternatives.Length; i++) yield return _alternatives[i];
            }
        }
        public override InputFile LinkedFile {
            get
            {
                // A file linked directly here wins; otherwise the first alternative with a linked
                // file is used, and null entries are skipped.
                if (_linkedFile != null) return _linkedFile;
                for (int i = 0; i < _alternatives.Length; i++)
                {
                    if (_alternatives[i]?.LinkedFile != null) return _alternatives[i].LinkedFile;
                }
                return null;
            }
            // Setting assigns only this object's own link, never an alternative's.
            set => base.LinkedFile = value;
        }

        /// <summary>
        /// Only the first linked file found is checked, so a linked but unvalidated earlier file
        /// makes this false even if a later alternative is validated.
        /// </summary>
        public override bool Solved => LinkedFile?.Validated ?? false;
    }
}
