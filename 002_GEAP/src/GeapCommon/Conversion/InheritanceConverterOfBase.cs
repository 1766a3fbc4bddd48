namespace GeapCommon.Conversion
{
    /// <summary>
    /// A type converter for <see cref="System.Type"/> properties whose values are the concrete types that derive from
    /// <typeparamref name="TBase"/>, in the loaded assemblies.
    /// </summary>
    public class InheritanceConverter<TBase> : InheritanceConverter<TBase, object>
    {
    }
}
