using GEAP.Classes.Base.Data;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System.Collections.Generic;
using System.Linq;
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Represents a collection that handles an <see cref="IFileDependency"/>. It allows <see cref="AlternativeDependency"/>, however these are handled differently by some methods.
    /// </summary>
    public class DependencyCollection : OrderedSet<FileDependency>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyCollection"/> class.
        /// </summary>
        public DependencyCollection() : this(Enumerable.Empty<FileDependency>()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyCollection"/> class.
        /// </summary>
        /// <param name="collection">Dependencies to be stored.</param>
        public DependencyCollection(IEnumerable<FileDependency> collection)
            : base(collection) { }

        /// <summary>
        /// Adds a range of dependencies.
        /// </summary>
        public void AddRange(IEnumerable<FileDependency> dependencies)
        {
            // Each item goes through Add, so the set's own duplicate handling applies to every
            // element of the range.
            foreach (FileDependency dep in dependencies)
                Add(dep);
        }

        /// <summary>
        /// Adds a range of dependencies.
        /// </summary>
        public void AddRange(params FileDependency[] dependencies) => AddRange((IEnumerable<FileDependency>)dependencies);

        /// <summary>
        /// Adds a dependency with alternatives to this collection.
        /// </summary>
        /// <param name="main">The dependency that takes precedence.</param>
        /// <param name="alternatives">The dependencies that are considered alternatives of <paramref name="main"/>.</param>
        /// <returns>The <see cref="AlternativeDependency"/> that was created or already existed in the collection.</returns>
        public AlternativeDependency AddAlternatives(FileDependency main, params FileDependency[] alternatives)
        {
            AlternativeDependency newAlt = new AlternativeDependency(main, alternatives);
            // When an equal alternative dependency is already stored, that stored instance is
            // returned and the new one is dropped, so callers always work on the instance held by
            // the collection.
            if (Contains((FileDependency)newAlt, out AlternativeDependency existingAlt))
                return existingAlt;

            Add(newAlt);
            return newAlt;
        }

        /// <summary>
        /// Loops through all dependencies, enumerating every <see cref="AlternativeDependency.GetSolvedAlternatives"/>.
        /// </summary>
        public IEnumerable<FileDependency> GetSolvedDependencies()
        {
            // Only solved entries count. An alternative dependency yields its solved alternatives
            // instead of itself, so the result is a flat list.
            IEnumerable<FileDependency> query =
                from alt in this
                where alt.IsSolved
                select alt;
            foreach (FileDependency dep in query)
            {
                if (dep is AlternativeDependency altDep)
                {
                    foreach (FileDependency altSolvedDep in altDep.GetSolvedAlternatives())
                        yield return altSolvedDep;
                    continue;
                }
                yield return dep;
            }
        }

        /// <summary>
        /// Ranks solved entries by these keys in order: required ones first, then by info type
        /// (Platform, Annotation, Series, Sample), then by whether the linked file has full
        /// content, then by whether it has any linked file. Returns null when nothing is solved.
        /// </summary>
        public FileDependency GetTopSolvedDependency()
        {
            return (
                from dep in this
                where dep.IsSolved
                select dep)
                .OrderByPredicates(d => d.Required)
                .ThenByParameters(d => d.InfoType, InfoType.Platform, InfoType.Annotation, InfoType.Series, InfoType.Sample)
                .ThenByPredicates(d => d.HasLinkedFile && d.LinkedFile.HasFullContent,
                                   d => d.HasLinkedFile)
                .FirstOrDefault();
        }
    }
}
