using System;

namespace GeapCommon.FlowModel
{
    /// <summary>
    /// A flag that lets code pass (true) until it is used: while a <see cref="Use"/> block runs it is false, so that
    /// handlers can ignore the events their own changes raise. A default (unset) token lets pass.
    /// </summary>
    public struct PassToken
    {
        private UseCount _uses;

        /// <summary>
        /// Makes the token false until the returned token is disposed.
        /// </summary>
        public OnExitToken Use()
        {
            var uses = _uses ?? (_uses = new UseCount());
            uses.Count++;
            return OnExitToken.Create(() => uses.Count--);
        }

        public static implicit operator bool(PassToken token) => token._uses == null || token._uses.Count == 0;

        private sealed class UseCount
        {
            public int Count;
        }
    }

    public static class TokenMethods
    {
        /// <summary>
        /// Uses the token held in the given variable (see <see cref="PassToken.Use"/>).
        /// </summary>
        public static OnExitToken Use(ref PassToken token) => token.Use();
    }
}
