/*
 * Declares variable blocks that can be copied for another CheckedFile and expose a typed value.
 */
namespace GEAP.TypeChecker {
    public interface IVariableBlock {
        IVariableBlock CopyFor(CheckedFile checkedFile);
    }

    public interface IVariableBlock<T> : IVariableBlock {
        T GetValue();
    }
}
