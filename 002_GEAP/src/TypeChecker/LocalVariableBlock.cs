using System.Collections.Generic;

namespace GEAP.TypeChecker
{
  /// <summary>
  /// This block method will perform a call to a method within the CheckedFile object
  /// declaring which list type it wants to obtain.
  /// </summary>
  public class LocalVariableBlock<T> : IVariableBlock<T>
  {
    /// <summary>
    /// This is null until bound, and GetValue or SetValue then throw.
    /// </summary>
    private Dictionary<string, T> _relatedData;

    public string Key { get; private set; }

    public Dictionary<string, T> RelatedData
    {
      set
      {
        _relatedData = value;
      }
    }

    // The variables are bound when the block is copied for a checked file (CopyFor)
    public LocalVariableBlock( string key ) : this( key, null ) { }

    public LocalVariableBlock( string key, Dictionary<string, T> relatedData )
    {
      Key = key;
      _relatedData = relatedData;
    }

    /// <summary>
    /// Throws KeyNotFoundException when Key is missing from the bound dictionary.
    /// </summary>
    public T GetValue()
    {
      return _relatedData[Key];
    }

    public void SetValue( T newValue )
    {
      _relatedData[Key] = newValue;
    }

    /// <summary>
    /// Binds to the checked file's own dictionary, so SetValue changes only that file's copy.
    /// </summary>
    public IVariableBlock CopyFor( CheckedFile checkedFile )
    {
      return new LocalVariableBlock<T>( Key, checkedFile.GetAppropriateVarList<T>() );
    }

    public static implicit operator T( LocalVariableBlock<T> thisObject )
    {
      return thisObject.GetValue();
    }
  }
}
