/*
 * Defines the file suffixes that input types recognize, together with the parameter bag used while
 * loading input into R. FileExtension normalizes a suffix to lowercase without leading dots and
 * bases equality and hashing on it; DirectoryExtension is the variant with an empty suffix, which
 * Create makes when both name and suffix are empty. FileLoadPars holds string parameters for R,
 * treatment options and meta info for a session, and builds or extends the session's ExpressionSet
 * in R, treating that ESet as present only after this instance has loaded one.
 * CodeBuilderInputFiles annotates generated code lines with the input files named by their quoted
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GeapSDK.Language;
using GEAP.Classes.Base.Transcriptome;
using GEAP.RMachinery;
using GeapCommon.Extensions;
using GeapCommon.FlowModel;
using static GeapSDK.Language.LanguageManaging;

namespace GEAP.Classes.Base.IO
{
  /// <summary>
  /// Stands for a directory rather than a file: its name is 'Directory' and its suffix is empty, so
  /// its DisplayName is empty too.
  /// </summary>
  public class DirectoryExtension : FileExtension
  {
    public DirectoryExtension(int priority = 1) : base("Directory", string.Empty, priority)
    {
      
    }

    public static explicit operator DirectoryExtension(int priority) => new DirectoryExtension(priority);
  }
  public class FileExtension : IEquatable<FileExtension>, IComparable<FileExtension>, IEquatable<string>
  {
    /// <summary>
    /// Name given to extensions built by the explicit conversion from a string.
    /// </summary>
    const string GENERICEXT = "f";
    public FileExtension(string name, string suffix, int priority = 1)
    {
      this.Name = name;
      // Suffixes are stored lowercase without leading dots, so '.TXT' and 'txt' both give the
      // suffix 'txt'.
      this.Suffix = suffix.TrimStart('.').ToLowerInvariant();
      this.DisplayName = this.Suffix.ToUpperInvariant();
      this.Priority = priority;
      // The hash code is looked up per suffix in the shared table, so every extension with the
      // same suffix gets the same number.
      if(!AllSuffixes.TryGetValue(this.Suffix, out var hashCode))
        AllSuffixes[this.Suffix] = hashCode = this.Suffix.GetHashCode();
      this._hashCode = hashCode;
    }

    /// <summary>
    /// Shared by all instances and written from the constructor; the first instance built for a
    /// suffix stores its hash.
    /// </summary>
    private static Dictionary<string, int> AllSuffixes { get; } = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    public string Name { get; }
    public int Priority { get; }
    public string Suffix { get; }
    /// <summary>
    /// Starts as the uppercased suffix and can be replaced through Instance.ResetAndGetDisplayName.
    /// </summary>
    public LanguageText DisplayName { get; private set; }

    /// <summary>
    /// Returns a lazy sequence: each tuple becomes one extension only when the result is
    /// enumerated, and enumerating it twice builds new objects.
    /// </summary>
    public static IEnumerable<FileExtension> Create(params (string name, string suffix, int priority)[] extensions)
    {
      foreach(var (name, suffix, priority) in extensions)
        yield return Create(name, suffix, priority).First();
    }
    public static IEnumerable<FileExtension> Create(string name, string suffix, int priority = 1)
    {
      // A DirectoryExtension is made only when both name and suffix are empty; an empty suffix
      // with a name still gives a plain FileExtension.
      if(string.IsNullOrEmpty(name) && string.IsNullOrEmpty(suffix))
        yield return new DirectoryExtension(priority);
      else
        yield return new FileExtension(name, suffix, priority);
    }
    public static IEnumerable<FileExtension> CreateDir(int priority = 1) => Create(string.Empty, string.Empty, priority);
    public static implicit operator string(FileExtension fe) => fe.Suffix;
    /// <summary>
    /// The string is compared after dropping its leading dots and ignoring case; a null extension
    /// makes == false and != true, even against a null string.
    /// </summary>
    public static bool operator !=(FileExtension one, string other) => one?.Suffix.Equals(other?.TrimStart('.'), StringComparison.OrdinalIgnoreCase) != true;
    public static bool operator !=(FileExtension one, FileExtension other) => one?.Equals(other) != true;
    public static bool operator ==(FileExtension one, string other) => one?.Suffix.Equals(other?.TrimStart('.'), StringComparison.OrdinalIgnoreCase) == true;
    /// <summary>
    /// As with the string overloads, a null left operand gives false for == and true for !=, so two
    /// null extensions do not compare equal.
    /// </summary>
    public static bool operator ==(FileExtension one, FileExtension other) => one?.Equals(other) == true;

    /// <summary>
    /// Orders by descending priority: with this at 1 and other at 3 the result is 2, so this sorts
    /// after other. A null other returns this priority, which places this after null when its
    /// priority is positive.
    /// </summary>
    public int CompareTo(FileExtension other) => other != null ? other.Priority - this.Priority : this.Priority;

    /// <summary>
    /// Unlike ==, this overload keeps a leading dot, so '.txt' is not equal to the suffix 'txt'.
    /// </summary>
    public bool Equals(string other) => StringComparer.OrdinalIgnoreCase.Equals(this.Suffix, other);
    public override bool Equals(object obj)
    {
      switch(obj)
      {
        case FileExtension fe: return this.Equals(fe);
        case string s: return this.Equals(s);
        // Any other type falls back to reference identity, which matches only this same object.
        default: return ReferenceEquals(this, obj);
      }
    }
    /// <summary>
    /// Equality rests on the cached suffix hash, so two extensions with the same suffix but
    /// different names or priorities are equal.
    /// </summary>
    public bool Equals(FileExtension other) => this._hashCode == other?._hashCode;
    public override int GetHashCode() => this._hashCode;
    /// <summary>
    /// '.csv' becomes an extension named by GENERICEXT with suffix 'csv' and priority 1.
    /// </summary>
    public static explicit operator FileExtension(string extension) => new FileExtension(GENERICEXT, extension);
    private readonly int _hashCode;

    /// <summary>
    /// Lets an extension be written as a suffix string or a tuple wherever an Instance is expected;
    /// each conversion from a string or tuple wraps a newly built FileExtension.
    /// </summary>
    internal class Instance
    {
      private Instance(FileExtension ext)
      {
        this.Extension = ext;
      }

      public FileExtension Extension { get; }
      /// <summary>
      /// Changes DisplayName on the wrapped extension itself, so every holder of that extension
      /// sees the new text.
      /// </summary>
      public FileExtension ResetAndGetDisplayName(LanguageText text)
      {
        this.Extension.DisplayName = text;
        return this.Extension;
      }
      public static implicit operator Instance(FileExtension ext) => new Instance(ext);
      public static implicit operator Instance(string ext) => new Instance(new FileExtension(ext, ext, 1));
      public static implicit operator Instance((string, string) entry) => new Instance(new FileExtension(entry.Item1, entry.Item2, 1));
      /// <summary>
      /// A (string, int) tuple uses the string as both name and suffix and the number as the
      /// priority.
      /// </summary>
      public static implicit operator Instance((string, int) entry) => new Instance(new FileExtension(entry.Item1, entry.Item1, entry.Item2));
      public static implicit operator Instance((string, string, int) entry) => new Instance(new FileExtension(entry.Item1, entry.Item2, entry.Item3));
    }
  }

  /// <summary>
  /// Key/value store of string parameters that TransferParsToR writes into R as vectors, plus the
  /// session state needed to build the session's ExpressionSet.
  /// </summary>
  public class FileLoadPars : Base.Data.HashTree<string, string>
  {
    public System.Windows.Forms.DialogResult LoadStatus { get; set; } = System.Windows.Forms.DialogResult.OK;
    private FileLoadProgressHandler _progressHandler;
    private double _progValue;
    private bool _esetLoaded;
    private string _message = string.Empty;

    public FileLoadPars(AnalysisSession session, Controls.Improved.PageControl pageControl)
    {
      // A null session is replaced by a new one, so Session and GeoData are set for every
      // instance.
      this.Session = session ?? new AnalysisSession(true);
      this.PageControl = pageControl;
      this.GeoData = this.Session.Data;
      this.MetaInfo = new Base.Data.EnumDictionary();
    }

    public string AnnotRName => this.Session.R_AnnotDataObj_Name;
    internal Base.CodeGeneration.GeapCodeBuilder CodeBuilder => this.Session.CodeBuilder;
    public Base.Data.DB.Library CurrentLibrary => this.PageControl?.CurrentLibrary;
    public string ESetRName => this.Session.R_ESet_Name;
    public Base.Data.ExperimentData GeoData { get; }
    public Base.Data.EnumDictionary MetaInfo { get; }
    public string PlatfRName => this.Session.R_PlatformMatrix_Name;
    public Forms.Dialog.LoadingWindow.ProcessArgs ProcessArgs { get; set; }
    public FileLoadProgressHandler ProgressHandler { set => this._progressHandler = value; }
    public string RawRName => this.Session.R_RawObject_Name;
    public IReadOnlyCollection<InputFile> SelectedInputFiles => this.Session.LoadedInputFiles;

    public string SeriesRMatrixName => this.Session.R_SeriesMatrix_Name;
    public AnalysisSession Session { get; }
    public Base.Data.OrderedDictionary<string, string> TreatmentOptions => this.GeoData.TreatmentInfo;
    protected Controls.Improved.PageControl PageControl { get; }
    public void AppendPlatformData(string platfRObjName, string idCol="")
    {
      // Throws RException if platfRObjName is not in R. Merges into the ESet when this instance
      // has already loaded one and it still exists, otherwise builds the ESet from the platform
      // object; either way AssignPlatformData then receives the platform matrix name and the ESet
      // name.
      if(this.checkRObjAndESetExists(platfRObjName))
        RCommands.ESetMergePlatform(this.ESetRName, platfRObjName, idCol);
      else RCommands.ESetCreateFromPlatform(this.ESetRName, platfRObjName, idCol);
      RCommands.AssignPlatformData(this.PlatfRName, this.ESetRName);
    }
    public void AppendSeriesData(string rObjName, bool asAttributes = false)
    {
      // Checked before the self-append test, so a missing object throws even when its name is the
      // ESet name.
      bool exists = this.checkRObjAndESetExists(rObjName);
      // Appending the ESet to itself does nothing.
      if(rObjName.Equals(this.ESetRName)) return;
      bool isEset;
      string mode;
      // The class lookups run with the builder's auto-append state locked to false, as the other R
      // existence checks in this class do.
      using(this.CodeBuilder.LockAutoAppendState(false))
      {
        mode = RCommands.GetObjClass(rObjName);
        // Only a new ESet is taken over whole; when one already exists, an ExpressionSet object
        // goes through the merge below instead.
        isEset = !exists && (rObjName.Equals("ExpressionSet") || RCommands.ObjectInheritsClass(rObjName, "ExpressionSet"));
      }

      if(isEset)
      {
        RCommands.AssignVariable(this.ESetRName, rObjName);
        this._esetLoaded = true;
        return;
      }

      // Vectors end as one-column matrices: for an integer vector x without asAttributes, mode(x)
      // is set to 'numeric' and x becomes matrix(x, ncol=1L, dimnames=list(names(x), 'x')). With
      // asAttributes, numeric and integer vectors pass through the factor case and are made
      // character first.
      switch(mode)
      {
        case "numeric":
          if(asAttributes) goto case "factor";
          goto case "character";
        case "integer":
          if(asAttributes) goto case "factor";
          RCommands.AssignVariable($"mode({rObjName})", "'numeric'");
          goto case "character";
        case "factor":
          RCommands.AssignVariable(rObjName, $"setNames(as.character({rObjName}), names({rObjName}))");
          goto case "character";
        case "character":
          RCommands.AssignVariable(rObjName, $"matrix({rObjName}, ncol=1L, dimnames=list(names({rObjName}), '{rObjName}'))");
          break;
        // A matrix is left as it is unless asAttributes is set, in which case it is turned into a
        // character matrix in the same way as a data frame.
        case "matrix":
          if(asAttributes)
          {
            goto case "data.frame";
          }
          break;
        case "data.frame":
          if(asAttributes) //Vetor de atributos dos genes x experimentos
          {
            RCommands.AssignVariable(rObjName, $"as.matrix({rObjName})");
            RCommands.AssignVariable($"mode({rObjName})", "'character'");
          }
          break;
      }

      if(exists)
      {
        try
        {
          // If R rejects the merge and only the new object holds matrix data, the ESet is rebuilt
          // from the new object alone; in every other failing case the error is passed on.
          RCommands.MergeExpressionSets(this.ESetRName, this.ESetRName, rObjName);
        }
        catch(REnvironment.RException)
        {
          bool spObj, spEset;
          spObj = RCommands.ESetHasMatrixData(rObjName);
          spEset = RCommands.ESetHasMatrixData(this.ESetRName);
          if(spObj && !spEset) RCommands.DataFrameToESet(this.ESetRName, rObjName);
          else throw;
        }
      }
      else RCommands.DataFrameToESet(this.ESetRName, rObjName);
      this._esetLoaded = true;
    }
    public void CleanRPars()
    {
      // Removes every stored parameter from R and then clears it here, so a later TransferParsToR
      // has nothing to send.
      if(this.Data.Any())
      {
        RCommands.RemoveRVars(this.Data.Keys.ToArray());
        this.Data.Clear();
      }
    }
    public T GetEnumParameter<T>() where T : struct, Enum => this.MetaInfo.Get<T>();
    public string GetEnumParameterValue<T>() where T : struct, Enum => this.MetaInfo.GetStringValue<T>(string.Empty);
    public IEnumerable<InputFile> GetSelectedFilesDependingOn(InputFile inputFile) => this.GetSelectedFilesDependingOn<InputFile>(inputFile);

    public IEnumerable<T> GetSelectedFilesDependingOn<T>(InputFile inputFile) where T : InputFile
    {
      // Yields the other selected files whose solved dependencies link to this file, whether those
      // dependencies are required or not.
      foreach(var selectedFile in this.SelectedInputFiles.Exclude(inputFile).OfType<T>().Where(file => file.SolvedDependencies.Any(dep => dep.HasLinkedFile && dep.LinkedFile == inputFile)))
        yield return selectedFile;
    }
    public string GetTreatmentOption(string key, string @default = "")
    {
      if(!this.TreatmentOptions.TryGetValue(key, out var value))
        return @default;
      return value;
    }
    /// <summary>
    /// True when any other selected file has a required, linked dependency pointing at this file.
    /// </summary>
    public bool IsLoadRequired(InputFile inputFile) => this.SelectedInputFiles.Exclude(inputFile).SelectMany(f => f.SolvedDependencies.Where(dep => dep.Required && dep.HasLinkedFile).Select(dep => dep.LinkedFile)).Contains(inputFile);
    public bool LoadLibraryIfNotExists() => this.PageControl?.LoadLibraryIfNotExists(false) ?? false;
    public void MergeESets(string currESet, string rObjToMerge)
    {
      // Throws RException if rObjToMerge is missing. Merges when the ESet was loaded by this
      // instance and still exists; otherwise rObjToMerge is copied under currESet unless the two
      // names are the same.
      if(this.checkRObjAndESetExists(rObjToMerge, currESet))
        RCommands.MergeExpressionSets(currESet, currESet, rObjToMerge);
      else if(!currESet.Equals(rObjToMerge))
        RCommands.AssignVariable(currESet, rObjToMerge);
    }
    public void SetCancel() => this.ProcessArgs?.Cancel();
    public void SetEnumParameter<T>(T value) where T : struct, Enum => this.MetaInfo.Set(value);
    public void SetRawMetaInfo<T>(T value) where T : struct, Enum
    {
      this.MetaInfo.Set(value);
      if(this.Session != null) this.Session.RawMetaInfo.Set(value);
    }
    /// <summary>
    /// The key is the enum's type name, so a value of an enum called Scale is stored under 'Scale'.
    /// </summary>
    public void SetTreatmentOption<T>(T value, bool asRParameter = true) where T : struct, Enum => this.SetTreatmentOption(value.GetType().Name, value, asRParameter);

    public void SetTreatmentOption<T>(string key, T value, bool asRParameter = true) where T : struct, Enum
    {
      this.SetEnumParameter(value);
      // Takes the text MetaInfo gives for the value and falls back to the value's name; the R
      // parameter gets it lowercased, while the treatment option keeps its case.
      string strVl = this.MetaInfo.GetStringValue<T>(value.ToString());
      this.TreatmentOptions[key] = strVl;
      if(asRParameter) this[key] = new[] { strVl.ToLowerInvariant() };
    }
    public void SetTreatmentOption(string key, string value, bool asRParameter = true)
    {
      this.TreatmentOptions[key] = value;
      // Unlike the enum overload, the R parameter keeps the value's case.
      if(asRParameter) this[key] = new[] { value };
    }
    public void ThrowIfCancel() => this.ProcessArgs?.CancelToken.ThrowIfCancellationRequested();
    public void TransferParsToR() => this.TransferParsToR(true);
    /// <summary>
    /// Each key becomes an R variable holding its values as one vector, as strings when asString is
    /// true.
    /// </summary>
    public void TransferParsToR(bool asString)
    {
      foreach(var itPar in this.Data)
        RCommands.RConsole.AssignVariable(itPar.Key, RCommands.AsRVector(itPar.Value, asString));
    }
    public void UpdateProgress(double progValue, string message)
    {
      this._progValue = progValue;
      this._message = message;
      this.ProcessArgs?.ReportWorkProgress(progValue, message);
    }
    public void UpdateProgress(double progValue)
    {
      this._progValue = progValue;
      this.ProcessArgs?.ReportWorkProgress(progValue);
    }
    public void UpdateProgress(string message)
    {
      this._message = message;
      this.ProcessArgs?.Report(message);
    }
    internal void AssociateProcessNode(Forms.Dialog.LoadingWindow.ProcessArgs processNd) => this.ProcessArgs = processNd;
    internal void CodeBuildMethodForFileNames(InputFile file, string methodName) => this.CodeBuildMethodForFileNames(new[] { file }, methodName);
    internal void CodeBuildMethodForFileNames(IEnumerable<InputFile> files, string methodName)
    {
      // Keyed by base file name ignoring case; when names repeat, the last file wins.
      var fileDict = new Dictionary<string, InputFile>(StringComparer.OrdinalIgnoreCase);
      foreach(var file in files)
        fileDict[file.BaseFileName] = file;
      // The lookup throws KeyNotFoundException for a name not in fileDict, which
      // FireOnCallingMethodName catches to skip that name.
      this.CodeBuilder.FireOnCallingMethodName(methodName, f => fileDict[f]);
    }
    /// <summary>
    /// When no ESet is loaded yet, the caller writes straight into the ESet name and nothing
    /// happens on exit. Otherwise the caller writes into tmpName, and on exit that object, if it
    /// was created, is merged into the ESet with the auto-append state set to appendMerge.
    /// </summary>
    internal OnExitToken<string> PrepareESetMerge(string tmpName = "eset", bool appendMerge = true)
    {
      bool rVarExists;
      using(this.CodeBuilder.LockAutoAppendState(false))
        rVarExists = this._esetLoaded && RCommands.RVarExists(this.ESetRName);
      if(!rVarExists)
        return OnExitToken.CreateParameter(this.ESetRName, () => { });
      return OnExitToken.CreateParameter(tmpName, () =>
      {
        using(this.CodeBuilder.LockAutoAppendState(false))
          if(!RCommands.RVarExists(tmpName)) return;
        using(this.CodeBuilder.LockAutoAppendState(appendMerge))
          this.MergeESets(this.ESetRName, tmpName);
      });
    }
    private bool checkRObjAndESetExists(string rObjName) => this.checkRObjAndESetExists(rObjName, this.ESetRName);
    /// <summary>
    /// Throws RException with an English and Portuguese message when rObjName is missing; the ESet
    /// counts as present only after this instance has loaded one and it still exists in R.
    /// </summary>
    private bool checkRObjAndESetExists(string rObjName, string esetVarName)
    {
      using(this.CodeBuilder.LockAutoAppendState(false))
        if(!RCommands.RVarExists(rObjName))
          throw new REnvironment.RException(Eng($"Variável '{rObjName}' não encontrada", $"Variable '{rObjName}' not found"));
        else return this._esetLoaded && RCommands.RVarExists(esetVarName);
    }
  }
  /// <summary>
  /// Code-builder calls that name input files: kept beside <see cref="FileLoadPars"/>, its only user, so the code
  /// builder itself does not depend on the input files.
  /// </summary>
  internal static class CodeBuilderInputFiles
  {
    /// <summary>
    /// Fires on the method's next line, commenting it with the input files whose names its quoted paths end with
    /// (<paramref name="inputFileByName"/> gives the file of a known file name and throws for any other).
    /// </summary>
    internal static bool FireOnCallingMethodName(this Base.CodeGeneration.GeapCodeBuilder builder, string methodName, Func<string, InputFile> inputFileByName)
    {
      return builder.FireOnCallingMethodName(methodName, (sender, e) =>
      {
        // Every double-quoted substring of the formatted line is taken as a possible path.
        foreach(System.Text.RegularExpressions.Match quoted in System.Text.RegularExpressions.Regex.Matches(e.CodeLine.Format(), "\"([^\"]*)\""))
        {
          // Backslashes become slashes and a trailing slash is dropped before the last segment is
          // taken, so 'C:\in\a.txt' gives 'a.txt'.
          string name = System.IO.Path.GetFileName(quoted.Groups[1].Value.Replace('\\', '/').TrimEnd('/'));
          InputFile file;
          try
          {
            file = inputFileByName(name);
          }
          catch(KeyNotFoundException)
          {
            // A quoted string that names no known file is skipped.
            continue;
          }
          // When the file has no SourceCheck the parentheses stay empty.
          e.AddComments(file.DisplayName + " (" + file.SourceCheck?.Name + ")");
        }
      });
    }
  }
}
