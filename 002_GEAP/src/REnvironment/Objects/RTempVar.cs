using System;
using System.Threading;

namespace REnvironment.Objects
{
    /// <summary>
    /// A temporary R variable with a unique name, removed from R when disposed. It converts to its name.
    /// </summary>
    public sealed class RTempVar : IDisposable
    {
        private static int _counter;

        private RConsole _console;

        public RTempVar(RConsole console, string prefix)
        {
            _console = console;
            Name = $"{prefix}.{Interlocked.Increment(ref _counter)}";
        }

        public string Name { get; }

        public static implicit operator string(RTempVar tempVar) => tempVar?.Name;

        public override string ToString() => Name;

        public void Dispose()
        {
            _console?.RemoveVariables(Name);
            _console = null;
        }
    }
}
