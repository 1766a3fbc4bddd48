/*
 * Immutable record of a package moving from an old version to a new one.
 */
namespace GEAP.Classes.Helpers
{
  internal class PackageUpdateInfo
  {
    public PackageUpdateInfo(string packageName, string oldVersion, string newVersion)
    {
      PackageName = packageName;
      OldVersion = oldVersion; 
      NewVersion = newVersion;
    }

    public string PackageName { get; }
    public string OldVersion { get; }
    public string NewVersion { get; }

    public override string ToString()
    {
      // Renders as the name and the version change, e.g. "pkg (1.0 → 1.1)".
      return $"{PackageName} ({OldVersion} → {NewVersion})";
    }
  }
}
