/*
 * Variable block holding a fixed value; copying for a checked file makes a new block around the
 * same value, shared when T is a reference type.
 */
namespace GEAP.TypeChecker
{
  /// <summary>
  /// This block method holds a constant value.
  /// </summary>
  public class ValueBlock<T> : IVariableBlock<T>
  {
    private T _value;

    public ValueBlock(T val)
    {
      _value = val;
    }

    public IVariableBlock CopyFor( CheckedFile checkedFile )
    {
      return new ValueBlock<T>(_value);
    }

    public T GetValue()
    {
      return _value;
    }

    public static implicit operator T(ValueBlock<T> thisObject)
    {
      return thisObject.GetValue();
    }
  }
}
