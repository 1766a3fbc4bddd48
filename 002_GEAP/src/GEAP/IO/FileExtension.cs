/*
 * Describes a selectable file type by display name, normalised suffix and priority. The Create
 * factories yield lazy sequences, so each enumeration builds new instances. Equality rests on a
 * hash code cached per suffix in a static dictionary, so extensions with the same suffix compare
 * equal regardless of name or priority. Ordering puts higher priorities first, and empty name and
 * suffix produce a DirectoryExtension.
 */
using GEAP.FileChecking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.IO
{
    public class FileExtension : IEquatable<FileExtension>, IComparer<FileExtension>, IComparable<FileExtension>
    {
        /* variables */
        private string _name;
        private string _suffix;
        private int _priority;
        private int _hashCode;

        private static Dictionary<string, int> _suffixes { get; } = new Dictionary<string, int>();

        public FileExtension(string name, string suffix, int priority = 1)
        {
            _name = name;
            // ".TXT" and "txt" both become "txt".
            _suffix = suffix.TrimStart('.').ToLowerInvariant();
            _priority = priority;

            // The first instance for a suffix computes and caches its hash, and later instances
            // reuse it.
            if (_suffixes.ContainsKey(_suffix))
            {
                _hashCode = _suffixes[_suffix];
            }
            else
            {
                _hashCode = _suffix.GetHashCode();
                _suffixes[_suffix] = _hashCode;
            }
        }

        #region Static Constructor

        public static IEnumerable<FileExtension> Create(params (string name, string suffix, int priority)[] extensions)
        {
            // Routing each tuple through the single Create keeps the empty name and suffix case,
            // which yields a DirectoryExtension.
            foreach ((string name, string suffix, int priority) in extensions)
            {
                yield return Create(name, suffix, priority).First();
            }
        }

        public static IEnumerable<FileExtension> Create(string name, string suffix, int priority = 1)
        {
            // Both must be empty; one empty field still yields a plain FileExtension.
            if (String.IsNullOrEmpty(name) && String.IsNullOrEmpty(suffix))
            {
                yield return new DirectoryExtension(priority);
            }
            else
            {
                yield return new FileExtension(name, suffix, priority);
            }
        }

        public static IEnumerable<FileExtension> CreateDir(int priority = 1)
        {
            return Create(String.Empty, String.Empty, priority);
        }

        #endregion

        #region Properties
        public string Name { get => _name; }

        public string Suffix { get => _suffix; }

        public int Priority { get => _priority; }

        #endregion

        #region Comparative Methods

        public int Compare(FileExtension x, FileExtension y)
        {
            // Subtracting x from y sorts descending: with priorities 80 and 10, Compare returns
            // -70, so 80 comes first.
            return y._priority - x._priority;
        }

        public int CompareTo(FileExtension other)
        {
            return other._priority - _priority;
        }

        public override bool Equals(object obj)
        {
            // A non-FileExtension falls back to reference equality.
            return (obj is FileExtension fe) ? _hashCode == fe._hashCode : base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public bool Equals(FileExtension other)
        {
            return _hashCode == other._hashCode;
        }

        public static bool operator ==(FileExtension one, string other)
        {
            // Ignores case and leading dots, so an extension "txt" equals ".TXT".
            return one.Suffix.Equals(other.TrimStart('.'), StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(FileExtension one, string other)
        {
            return !one.Suffix.Equals(other.TrimStart('.'), StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator ==(FileExtension one, FileExtension other)
        {
            return one.Equals(other);
        }

        public static bool operator !=(FileExtension one, FileExtension other)
        {
            return !one.Equals(other);
        }

        public static implicit operator string(FileExtension fe)
        {
            // Lets an extension be passed wherever a suffix string is expected.
            return fe._suffix;
        }

        #endregion
    }

    public class DirectoryExtension : FileExtension
    {
        /// <summary>
        /// Every directory has an empty suffix, so all directories share one hash and compare
        /// equal.
        /// </summary>
        public DirectoryExtension(int priority = 1) : base("Directory", String.Empty, priority) {}
    }
}
