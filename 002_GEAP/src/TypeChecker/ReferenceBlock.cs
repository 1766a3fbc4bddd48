/*
 * Variable block whose value is computed on every read by calling a stored function with a checked
 * file and argument blocks; copying rebinds the file and each argument to a new checked file.
 */
using System;
using System.Linq;

namespace GEAP.TypeChecker
{
  /// <summary>
  /// This block method is designed to wrap around a CheckedFile method.
  /// </summary>
  public class ReferenceBlock<T> : IVariableBlock<T>
  {
    private Func<CheckedFile, IVariableBlock[], T> _getMethod;

    private CheckedFile _checkedFile;
    private IVariableBlock[] _args;

    public ReferenceBlock(Func<CheckedFile, IVariableBlock[], T> getMethod, CheckedFile checkedFile, IVariableBlock[] args)
    {
      _getMethod = getMethod;
      _checkedFile = checkedFile;
      _args = args;
    }

    public T GetValue()
    {
      return _getMethod(_checkedFile, _args);
    }

    public IVariableBlock CopyFor(CheckedFile checkedFile)
    {
      // Arguments are copied recursively so nested variable blocks bind to the new file's
      // variables instead of the old one's.
      return new ReferenceBlock<T>(_getMethod, checkedFile, _args.Select(arg => arg.CopyFor(checkedFile)).ToArray());
    }

    public static implicit operator T(ReferenceBlock<T> thisObject)
    {
      return thisObject.GetValue();
    }
  }
}
