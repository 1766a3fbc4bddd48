using System;

namespace GeapSDK.Data
{
    /// <summary>
    /// A filter that tests elements of type <typeparamref name="T"/>.
    /// </summary>
    public interface IDataFilter<T>
    {
        bool DefaultTest(T value);
    }

    /// <summary>
    /// A column that tests its own elements with a filter of type <typeparamref name="T"/>.
    /// </summary>
    public interface IFilterApplicable<T>
    {
        bool TestElement(IDataFilter<T> filter, int index);
    }

    /// <summary>
    /// A column that tests its elements with filters of other element types, converting them.
    /// </summary>
    public interface IFilterApplicable
    {
        bool CanConvertFrom(Type type);

        bool TestElement<T>(IDataFilter<T> filter, int index, T evaluator);
    }
}
