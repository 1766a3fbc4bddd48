/*
 * Lets a collection be changed with the + and - operators. handler + value builds an operation
 * whose constructor at once adds the value to the wrapped collection, and handler - value removes
 * it. An operation converts back to its handler implicitly, so h += x and h -= x work and assign
 * the same handler back to h. In chained expressions such as h + a - b, the operation's own
 * operators run, reusing one operation object, overwriting its value and type and performing
 * again.
 */
using System;
using System.Collections.Generic;

namespace GEAP.StaticMethods.Helpers
{
    internal abstract partial class AppendHandler<T>
    {
        private readonly ICollection<T> _collection;
        /// <summary>
        /// The constructor is private, so only nested types can derive from this class. Create
        /// hands out the SpecificAppendHandler form that the operators require.
        /// </summary>
        private AppendHandler(ICollection<T> target)
            => _collection = target ?? throw new ArgumentNullException(nameof(target));
        public static AppendHandler<T> Create(ICollection<T> target)
            => new SpecificAppendHandler(target);
        /// <summary>
        /// A handler that is not a SpecificAppendHandler becomes null through the as cast, and the
        /// operation constructor then throws ArgumentNullException.
        /// </summary>
        public static AppendOperation operator +(AppendHandler<T> handler, T value)
            => AppendOperation.Create(handler as SpecificAppendHandler, value, AppendOperationType.Append);
        public static AppendOperation operator -(AppendHandler<T> handler, T value)
            => AppendOperation.Create(handler as SpecificAppendHandler, value, AppendOperationType.Remove);
        public static implicit operator AppendHandler<T>(AppendOperation operation)
            => operation.Handler;
        private class SpecificAppendHandler : AppendHandler<T>, IAppendHandler
        {
            public SpecificAppendHandler(ICollection<T> target) : base(target) { }
        }
        internal abstract class AppendOperation
        {
            protected abstract void Perform();
            public T Value { get; private set; }
            public AppendHandler<T> Handler { get; }
            private AppendOperation(AppendHandler<T> handler, T value, AppendOperationType type)
            {
                Handler = handler ?? throw new ArgumentNullException(nameof(handler));
                Value = value;
                AppendType = type;
            }
            public static AppendOperation operator +(AppendOperation operation, T value)
            {
                // Changes and returns the same operation instead of a new one, so the earlier
                // value is lost after chaining.
                operation.Value = value;
                operation.AppendType = AppendOperationType.Append;
                operation.Perform();
                return operation;
            }
            public static AppendOperation operator -(AppendOperation operation, T value)
            {
                operation.Value = value;
                operation.AppendType = AppendOperationType.Remove;
                operation.Perform();
                return operation;
            }
            public static AppendOperation Create<THandler>(THandler handler, T value, AppendOperationType type)
                where THandler : AppendHandler<T>, IAppendHandler
                => new SpecificAppendOperation(handler, value, type);
            public AppendOperationType AppendType { get; private set; }
            private sealed class SpecificAppendOperation : AppendOperation
            {
                /// <summary>
                /// Because the operation performs in its constructor, just writing handler + value
                /// changes the collection, even when the result is discarded.
                /// </summary>
                public SpecificAppendOperation(AppendHandler<T> handler, T value, AppendOperationType type)
                    : base(handler, value, type) => Perform();
                /// <summary>
                /// The result of Remove is ignored, so removing a value that is not in the
                /// collection does nothing. Whether Add accepts a duplicate depends on the wrapped
                /// collection.
                /// </summary>
                protected override void Perform()
                {
                    switch (AppendType)
                    {
                        case AppendOperationType.Append:
                            Handler._collection.Add(Value);
                            break;
                        case AppendOperationType.Remove:
                            Handler._collection.Remove(Value);
                            break;
                    }
                }
            }
        }
        internal enum AppendOperationType
        {
            Append = 0,
            Remove = 1
        }
    }
}
