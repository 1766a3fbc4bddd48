/*
 * Boxes a value of type T so that holders of the same instance share and update it, with implicit
 * conversions to and from T. Operators on two boxes return a new box and leave both unchanged,
 * while operators with a plain T write the result back into the left box.
 */
using System.Runtime.CompilerServices;

namespace GEAP.StaticMethods.Extensions
{
    public class Reference<T>
    {
        T value;
        public T Value
        {
            get => value;
            set => this.value = value;
        }

        public Reference(T Value) => value = Value;

        public static implicit operator T(Reference<T> Reference) => Reference.Value;

        public static implicit operator Reference<T>(T Value) => new Reference<T>(Value);

        public static Reference<T> operator +
            (Reference<T> Value1, Reference<T> Value2) => new(sum(Value1.Value, Value2.Value));

        public static Reference<T> operator -
            (Reference<T> Value1, Reference<T> Value2) => new(subtract(Value1.Value, Value2.Value));

        /// <summary>
        /// This operator mutates the box: with r holding 5, r + 3 sets r.Value to 8 and returns 8,
        /// so evaluating the expression has a side effect.
        /// </summary>
        public static T operator +(Reference<T> Ref, T Value) => Ref.Value = sum(Ref.Value, Value);
        public static T operator -(Reference<T> Ref, T Value) => Ref.Value = subtract(Ref.Value, Value);
        public static T operator *(Reference<T> Ref, T Value) => Ref.Value = multiply(Ref.Value, Value);
        public static T operator /(Reference<T> Ref, T Value) => Ref.Value = divide(Ref.Value, Value);
        public static T operator %(Reference<T> Ref, T Value) => Ref.Value = module(Ref.Value, Value);

        /// <summary>
        /// Resolved at run time through dynamic, so a T without the operator throws only when
        /// called.
        /// </summary>
        private static T sum(T value1, T value2) => (dynamic)value1 + (dynamic)value2;
        private static T subtract(T value1, T value2) => (dynamic)value1 - (dynamic)value2;
        private static T multiply(T value1, T value2) => (dynamic)value1 * (dynamic)value2;
        private static T divide(T value1, T value2) => (dynamic)value1 / (dynamic)value2;
        private static T module(T value1, T value2) => (dynamic)value1 % (dynamic)value2;
    }
}
