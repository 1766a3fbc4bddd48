/*
 * Defines a field-only attribute that holds a list of package names, exactly as given to its
 * constructor.
 */
namespace GEAP.RMachinery
{
    using System;
    using System.Collections.Generic;
    using GEAP.Classes.Base.CodeGeneration;

    [AttributeUsage(AttributeTargets.Field)]
    internal class RequiredRPackagesAttribute : Attribute
    {
        public RequiredRPackagesAttribute(params string[] packages)
        {
            // Calling with no arguments gives an empty array, not null; the caller's array is
            // stored without copying.
            this.Packages = packages;
        }
        public IReadOnlyList<string> Packages { get; }
    }
}
