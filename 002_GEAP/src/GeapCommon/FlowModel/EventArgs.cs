using System;
using System.ComponentModel;

namespace GeapCommon.FlowModel
{
    public delegate void ValidatedEventHandler<T>(object sender, ValidatedEventArgs<T> e);

    /// <summary>
    /// Lets handlers accept or reject a value.
    /// </summary>
    public class ValidatedEventArgs<T> : EventArgs
    {
        public ValidatedEventArgs(T value, bool validated)
        {
            Value = value;
            Validated = validated;
        }

        public T Value { get; }

        public bool Validated { get; set; }
    }

    public delegate void RetrieveValueEventHandler<T>(object sender, RetrieveValueEventArgs<T> e);

    /// <summary>
    /// Lets handlers replace a value, or handle the request themselves.
    /// </summary>
    public class RetrieveValueEventArgs<T> : HandledEventArgs
    {
        public RetrieveValueEventArgs(T value, bool handled) : base(handled)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
