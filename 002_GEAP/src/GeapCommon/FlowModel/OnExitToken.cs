using System;

namespace GeapCommon.FlowModel
{
    /// <summary>
    /// Runs an action once, when disposed (at the end of a <c>using</c> block).
    /// </summary>
    public class OnExitToken : IDisposable
    {
        private Action _onExit;

        protected OnExitToken(Action onExit)
        {
            _onExit = onExit;
        }

        public static OnExitToken Create(Action onExit) => new OnExitToken(onExit);

        /// <summary>
        /// A token that carries <paramref name="parameter"/> and runs <paramref name="onExit"/> when disposed.
        /// </summary>
        public static OnExitToken<T> CreateParameter<T>(T parameter, Action onExit) => new OnExitToken<T>(parameter, onExit);

        /// <summary>
        /// A token that carries <paramref name="parameter"/> and passes it to <paramref name="onExit"/> when disposed.
        /// </summary>
        public static OnExitToken<T> CreateParameter<T>(T parameter, Action<T> onExit) => new OnExitToken<T>(parameter, () => onExit(parameter));

        public void Dispose()
        {
            var onExit = _onExit;
            _onExit = null;
            onExit?.Invoke();
        }
    }

    /// <summary>
    /// An <see cref="OnExitToken"/> that carries a value, and converts to it.
    /// </summary>
    public class OnExitToken<T> : OnExitToken
    {
        internal OnExitToken(T parameter, Action onExit) : base(onExit)
        {
            Parameter = parameter;
        }

        public T Parameter { get; }

        public static implicit operator T(OnExitToken<T> token) => token.Parameter;
    }
}
