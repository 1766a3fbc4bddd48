/*
 * Holds list elements alongside their names and writes them to R like the data frame does. Each
 * element goes into a temporary variable, then one structure(list(...), names = ...) assignment
 * builds the list. The temporaries are removed in finally.
 */
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R list with named elements.
    /// </summary>
    public class RList : RObject
    {
        /// <summary>
        /// Position i pairs with Names[i].
        /// </summary>
        private readonly RObject[] _elements;

        internal RList(string[] names, RObject[] elements)
        {
            Names = names;
            _elements = elements;
        }

        public IReadOnlyList<string> Names { get; }

        /// <summary>
        /// The first element named <paramref name="name"/>.
        /// </summary>
        public RObject this[string name]
        {
            get
            {
                // A linear scan returns the first match, so when names repeat, the later elements
                // with that name cannot be reached by name.
                for (int i = 0; i < Names.Count; i++)
                    if (Names[i] == name)
                        return _elements[i];
                throw new KeyNotFoundException($"The R list has no element named '{name}'.");
            }
        }

        protected override void SetRObject(string name, RConsole console)
        {
            var temps = _elements.Select(e => new RTempVar(console, ".rc.elem")).ToList();
            try
            {
                for (int i = 0; i < _elements.Length; i++)
                {
                    // A null element becomes R NULL in its temporary variable, so the list keeps
                    // its length and its positions.
                    if (_elements[i] != null)
                        console.SetRObject(_elements[i], temps[i]);
                    else
                        console.AssignVariable(temps[i], "NULL");
                }
                // character(0) is used when there are no names, because an empty c() would be NULL
                // in R.
                var names = Names.Count == 0 ? "character(0)" : StringVector.FormatCharacterVector(Names.ToArray());
                console.AssignVariable(name, $"structure(list({string.Join(", ", temps)}), names = {names})");
            }
            finally
            {
                temps.ForEach(t => t.Dispose());
            }
        }
    }
}
