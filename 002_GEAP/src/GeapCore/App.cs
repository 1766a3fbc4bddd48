/*
 * Three choices for renaming a group on solve; the default value is DoNothing.
 */
namespace GEAP.IO
{
    public enum RenameGroupOnSolve
    {
        DoNothing,
        TargetToSelf,
        SelfToTarget
    }
}
