/*
 * Carries the settings and progress wiring for checking input files against an analysis session;
 * the constructors take the three load methods from the session when one is given. Callers bracket
 * each file with CheckStart and CheckEnd: CheckStart attaches the file's download and work
 * progress events to ProgressNotifier and raises Checking, and CheckEnd detaches them and raises
 * Checked. Dependency solving is bracketed the same way by BeginSolvingDependencies and
 * EndSolvingDependencies. DownloadDependencyFile fetches a dependency into the temporary download
 * folder and checks the notifier's cancel token before and after.
 */
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Classes.Base.Transcriptome;
using GEAP.StaticMethods.Extensions;
using GeapSDK.Runtime;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GEAP.Enums;
using GEAP.Forms.TypedForm;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals;
using GEAP.TypeChecker;
using GeapCommon.FlowModel;
using static GeapSDK.Language.LanguageManaging;

namespace GEAP.Classes.Base.IO
{

  public class FileCheckPars
  {
    /// <summary>
    /// Filled on the first GetInstalledPackages call and kept for the life of this instance, so
    /// packages installed after that are not seen.
    /// </summary>
    private HashSet<string> _installedPackages;

    /// <summary>
    /// Uses the main window's current session and turns dependency solving on.
    /// </summary>
    public FileCheckPars(Form owner) : this(owner, MainWindow.CurrentSession)
    {

    }
    public FileCheckPars(Form owner, AnalysisSession session) : this(owner, session, true)
    {

    }
    public FileCheckPars(Form owner, AnalysisSession session, bool solveDependencies)
    {
      this.Owner = owner;
      this.Session = session;
      this.MustSolveDependencies = solveDependencies;
      // With no session the three load methods keep their default values until they are set
      // through their properties.
      if(session == null) return;
      this.GetAnnotationMethod = session.AnnotLoadMethod;
      this.GetMainArrayMethod = session.ArrayLoadMethod;
      this.GetPlatformMethod = session.PlatformLoadMethod;
    }

    /// <summary>
    /// Each event starts with an empty handler, so raising it needs no null check.
    /// </summary>
    public event FileCheckingHandler Checked = (b) => { };
    public event FileCheckingHandler Checking = (b) => { };
    public event System.EventHandler<FileCheckPars> SolvedDependencies = (b, c) => { };
    public event System.EventHandler<FileCheckPars> SolvingDependencies = (b, c) => { };

    public bool MustSolveDependencies { get; }
    public LoadMethod GetAnnotationMethod { get; set; }
    public LoadMethod GetMainArrayMethod { get; set; }
    public LoadMethod GetPlatformMethod { get; set; }
    public Form Owner { get; }
    public IProgressNotifier ProgressNotifier { get; set; }
    public AnalysisSession Session { get; set; }
    public TypeCheck TestingTypeCheck { get; set; }
    public bool TypeCheckerOnly { get; set; }
    public bool TestMode { get; set; }


    public void CheckEnd(InputFile inputFile, double progRatio)
    {
      // Removes the handlers that CheckStart added, so CheckStart and CheckEnd belong together for
      // each file to stop it reporting into this notifier.
      if(inputFile is CheckedFile itCheck)
      {
        itCheck.DownloadProgressChanged -= progressEventNotifyDown;
        itCheck.DownloadStatusChanged -= progressEventNotifyDlStatus;
        itCheck.ProgressPercentageChanged -= progressEventNotifyWork;
        itCheck.ProgressMessageChanged -= progressEventNotifyMsg;
      }
      this.Checked(new FileCheckingArgs(inputFile, progRatio));
    }
    public string TempDirectory => this.Session?.ToInputDir("") ?? Directories.TempDir;
    public IReadOnlyCollection<string> GetInstalledPackages()
    {
      // The set compares names ignoring case, so 'limma' and 'LIMMA' count as the same package.
      return this._installedPackages ?? (this._installedPackages = new HashSet<string>(RCommands.GetAllInstalledPackages(), System.StringComparer.OrdinalIgnoreCase));
    }
    public bool IsPackageInstalled(string packageName)
    {
      return GetInstalledPackages().Contains(packageName);
    }
    public void CheckStart(InputFile inputFile, double progRatio)
    {
      // Handlers are attached only when a notifier exists; without one the file's progress is not
      // reported.
      if(inputFile is CheckedFile itCheck && this.ProgressNotifier != null)
      {
        itCheck.DownloadProgressChanged += progressEventNotifyDown;
        itCheck.DownloadStatusChanged += progressEventNotifyDlStatus;
        itCheck.ProgressPercentageChanged += progressEventNotifyWork;
        itCheck.ProgressMessageChanged += progressEventNotifyMsg;
      }
      this.Checking(new FileCheckingArgs(inputFile, progRatio));
    }
    public void DownloadDependencyFile(string Link, IEnumerable<IWebDependency> webDeps, out string OutputPath)
    {
      this.ProgressNotifier?.CancelToken.ThrowIfCancellationRequested();
      string filename;
      long fileSize;
      // The first web dependency solver supplies the name and size; without one, both are asked of
      // the link itself.
      if(webDeps.OfType<WebDependencySolver>().FirstOrDefault() is WebDependencySolver webDep)
      {
        fileSize = webDep.GetFileSize();
        filename = webDep.GetFileName();
      }
      else Biobase.GeoWeb.GetDownloadFileInfo(Link, out filename, out fileSize);
      string tmpDir = Directories.ToTempDir("download");
      if(!System.IO.Directory.Exists(tmpDir)) System.IO.Directory.CreateDirectory(tmpDir);
      // Only the last path segment is kept, so 'dir/sub/data.gz' becomes 'data.gz' and the file is
      // written directly into the download folder.
      if(!string.IsNullOrEmpty(filename)) filename = System.IO.Path.GetFileName(filename.Replace('/', System.IO.Path.DirectorySeparatorChar));
      // A missing name, or one that is only '.' or '..', falls back to 'generic.txt'.
      if(string.IsNullOrEmpty(filename) || filename == "." || filename == "..") filename = "generic.txt";
      string downloadedFile = OutputPath = System.IO.Path.Combine(tmpDir, filename);
      if(this.ProgressNotifier is IDownloadProgressNotifier dn) dn.DownloadStatus = true;
      Link.DownloadFileSync(downloadedFile, this.ProgressNotifier as IDownloadProgressNotifier, fileSize);
      // Checked again after the transfer so a cancel made during the download is raised before the
      // caller uses OutputPath.
      this.ProgressNotifier?.CancelToken.ThrowIfCancellationRequested();
    }
    internal void EndSolvingDependencies(FileTypeManager manager)
    {
      this.SolvedDependencies(manager, this);
    }

    internal void BeginSolvingDependencies(FileTypeManager manager)
    {
      this.SolvingDependencies(manager, this);
    }
    private void progressEventCancel(object sender, double perc)
    {
      this.ProgressNotifier?.Cancel();
    }
    private void progressEventNotifyDlStatus(object sender, bool status)
    {
      if(this.ProgressNotifier is IDownloadProgressNotifier dn) dn.DownloadStatus = status;
    }
    private void progressEventNotifyDown(object sender, double perc)
    {
      if(this.ProgressNotifier is IDownloadProgressNotifier dn) dn.ReportDownloadProgress(perc);
    }
    private void progressEventNotifyMsg(object sender, string msg)
    {
      this.ProgressNotifier?.ReportWorkProgress(msg);
    }
    private void progressEventNotifyWork(object sender, double perc)
    {
      this.ProgressNotifier?.ReportWorkProgress(perc);
    }
  }
}
