/*
 * Chooses whether a probe dependency matches on probe name or on probe array ID.
 */
namespace GEAP.Classes.Base.IO.DependencySystem
{
    public enum ProbeDependencyType
    {
        ProbeName,

        ProbeArrayID,
    }
}
