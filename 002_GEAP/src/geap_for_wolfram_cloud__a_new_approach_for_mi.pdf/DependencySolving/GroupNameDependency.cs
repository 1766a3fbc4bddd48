using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.StaticMethods.Locals.FileChecking;
using System;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Represents a simple check for an <see cref="InputFile"/> with a specific. group name.
    /// </summary>
    public class GroupNameDependency : FileDependency
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupNameDependency"/> class.
        /// </summary>
        /// <param name="groupName">The target <see cref="InputFile.GroupName"/>.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        /// <param name="type">The data type of the target file for this dependeny.</param>
        public GroupNameDependency(string groupName, bool required, FileCheck.InfoType type)
            : base(required, type)
        {
            GroupName = groupName;
        }

        /// <summary>
        /// Gets the group name that is being checked for.
        /// </summary>
        public string GroupName { get; }

        /// <summary>
        /// Comparison ignores case. A null target group name never matches.
        /// </summary>
        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            return GroupName.Equals(targetFile.GroupName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Equality uses the same case-insensitive rule as solving, so equal dependencies accept
        /// the same files.
        /// </summary>
        protected override bool DependencyEquals(FileDependency other)
        {
            return base.DependencyEquals(other) &&
                GroupName.Equals(((GroupNameDependency)other).GroupName, StringComparison.OrdinalIgnoreCase);
        }

        public override string DisplayName => "Group Name (" + GroupName + ")";
    }
}
