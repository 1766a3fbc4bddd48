/*
 * Holds the per-file state for running a type check's blocks against one input file. The
 * constructor copies the type check's global variables into private dictionaries and then copies
 * its block collection bound to this instance, so each file's run reads and writes its own
 * variables. GetAppropriateVarList is how copied variable blocks find the dictionary for their
 * type. StartTest attaches a cancellation source, runs the blocks and returns the outcome, while
 * setters for progress and download state raise events for listeners.
 */
using GeapCommon.Extensions;
using GeapSDK.Runtime;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Base.IO;
using GEAP.StaticMethods.Locals;
using GEAP.Enums;

namespace GEAP.TypeChecker
{
  public class CheckedFile : InputFile, IDownloadProgressNotifier, ICancellableNotifier
  {
    /// <summary>
    /// Each event starts with an empty handler, so raising it needs no null check.
    /// </summary>
    public event EventHandler<double> DownloadProgressChanged = (sender, args) => { };
    public event EventHandler<bool> DownloadStatusChanged = (sender, args) => { };
    public event EventHandler<string> ProgressMessageChanged = (sender, args) => { };
    public event EventHandler<double> ProgressPercentageChanged = (sender, args) => { };

    public TypeCheck.CheckBlockCollection Blocks { get; }

    public CancellationToken CancelToken { get; protected set; }

    /// <summary>
    /// Write-only: assigning raises DownloadProgressChanged and nothing is stored.
    /// </summary>
    public double DownloadProgress
    {
      set => DownloadProgressChanged(this, value);
    }

    public bool DownloadStatus
    {
      set => DownloadStatusChanged(this, value);
    }

    public Dictionary<Enums.GeoType, bool> HasToCheckTypes { get; }

    public DialogResult LastDialogResult { get; set; }
    public RegexVar LastTestedRegex { get; set; }
    public int LoopDegree { get; set; }
    public Form Owner { get; set; }
    public List<string> ProbeIdListGeneric { get; set; }
    public List<string> ProbeIdListOthers { get; set; }

    public string ProgressMessage
    {
      set
      {
        _progressMessage = value;
        ProgressMessageChanged(this, value);
      }
    }

    public double ProgressPercentage
    {
      get => _progressPercentage;
      set
      {
        _progressPercentage = value;
        ProgressPercentageChanged(this, value);
      }
    }

    public Stopwatch TimerWatch { get; }

    private readonly Dictionary<string, bool> _globalBools;

    private readonly Dictionary<string, int> _globalInts;

    private readonly Dictionary<string, ICollection<float>> _globalListsNumerics;

    private readonly Dictionary<string, ICollection<string>> _globalListsText;

    private readonly Dictionary<string, float> _globalNumerics;

    private readonly Dictionary<string, RegexVar> _globalRegexes;

    private readonly Dictionary<string, string> _globalStrings;

    private CancellationTokenSource _cancelSource;
    private double _progressPercentage;
    private string _progressMessage = "";

    public CheckedFile(TypeCheck typeCheck, string filePath, FileCheckPars checkPars) : base(filePath, typeCheck, checkPars)
    {
      TimerWatch = new Stopwatch();

      ProbeIdListGeneric = new List<string>();
      ProbeIdListOthers = new List<string>();

      CancelToken = new CancellationToken();

      // Null strings start out as empty strings in this file's copy.
      _globalStrings = typeCheck.GlobalStrings.ToDictionary(kpv => kpv.Key, kpv => kpv.Value ?? "");
      _globalBools = typeCheck.GlobalBools.ToDictionary(kpv => kpv.Key, kpv => kpv.Value);
      _globalInts = typeCheck.GlobalInts.ToDictionary(kpv => kpv.Key, kpv => kpv.Value);
      _globalNumerics = typeCheck.GlobalNumerics.ToDictionary(kpv => kpv.Key, kpv => kpv.Value);
      // Each regex is rebuilt from its pattern and options, so this file gets its own RegexVar and
      // last-match state; a null source regex gives pattern "" with RegexOptions.None.
      _globalRegexes = typeCheck.GlobalRegexes.ToDictionary(kpv => kpv.Key,
        kpv => new RegexVar(new Regex(kpv.Value.Pattern, kpv.Value.Value?.Options ?? RegexOptions.None)));
      // ConvertAll with the identity builds a new list, so changes made during this file's run
      // leave the type check's lists untouched.
      _globalListsText = typeCheck.GlobalListsText.ToDictionary(kpv => kpv.Key,
        kpv => (ICollection<string>)kpv.Value.ConvertAll(elem => elem));

      _globalListsNumerics = typeCheck.GlobalListsNumeric.ToDictionary(kpv => kpv.Key,
        kpv => (ICollection<float>)kpv.Value.ConvertAll(elem => elem));

      HasToCheckTypes = new Dictionary<Enums.GeoType, bool>();

      // A one-space regex means LastTestedRegex is not null before any block sets it.
      LastTestedRegex = new RegexVar(new Regex(" "));

      // Must come after the dictionaries are filled, since LocalVariableBlock.CopyFor binds to
      // them through GetAppropriateVarList.
      Blocks = typeCheck.Blocks.CopyFor(this);
    }

    public void DoCancellation()
    {
      // Cancels only while a run has set a source that is not yet cancelled; with no source, ??
      // true makes this do nothing.
      if (!(_cancelSource?.IsCancellationRequested ?? true))
      {
        _cancelSource.Cancel();
      }
    }

    public void FinalizeDownload()
    {
      DownloadStatus = false;
    }

    /// <summary>
    /// The as casts return a dictionary only when its value type equals T exactly, e.g. T =
    /// ICollection&lt;string&gt; works but List&lt;string&gt; gets null; any unmatched T also gets
    /// null.
    /// </summary>
    public Dictionary<string, T> GetAppropriateVarList<T>()
    {
      Type t = typeof(T);
      if (t == typeof(string))
      {
        return _globalStrings as Dictionary<string, T>;
      }

      if (t == typeof(bool))
      {
        return _globalBools as Dictionary<string, T>;
      }

      if (t == typeof(int))
      {
        return _globalInts as Dictionary<string, T>;
      }

      if (t == typeof(float))
      {
        return _globalNumerics as Dictionary<string, T>;
      }

      if (t == typeof(RegexVar))
      {
        return _globalRegexes as Dictionary<string, T>;
      }

      if (typeof(ICollection<string>).IsAssignableFrom(t))
      {
        return _globalListsText as Dictionary<string, T>;
      }

      if (typeof(ICollection<float>).IsAssignableFrom(t))
      {
        return _globalListsNumerics as Dictionary<string, T>;
      }

      return null;
    }

    public void Rename(string newName)
    {
      // Sets the base class's path field from the new name after Directories.AdjustPath.
      _filePath = Directories.AdjustPath(newName, false);
    }

    public void ReportDownloadProgress(double progress)
    {
      DownloadProgress = progress;
    }

    public void SetValidated(bool validated)
    {
      Validated = validated;
    }

    /// <summary>
    /// The token is set before the blocks run so blocks reading CancelToken see this source; the
    /// source is cleared afterwards so DoCancellation does nothing between runs.
    /// </summary>
    internal ValidationStatus StartTest(CancellationTokenSource cancelTokenSrc)
    {
      _cancelSource = cancelTokenSrc;
      CancelToken = _cancelSource.Token;

      Blocks.RunBlocks();

      _cancelSource = null;
      // A validated file reports Validated whatever _checkStatus holds; otherwise the status left
      // by the run is returned.
      return _validated ? ValidationStatus.Validated : _checkStatus;
    }

    private static Match defaultMatch()
    {
      // Serves as the starting last match, so GetLastMatchValue returns " " instead of failing
      // before Matches finds anything.
      return Regex.Match(" ", @"\ ");
    }

    /// <summary>
    /// Pairs a regex with the last match it found, so blocks can read the value or a named group of
    /// the most recent successful Matches call.
    /// </summary>
    public class RegexVar
    {
      private Match _lastMatch;

      public RegexVar(Regex regex)
      {
        Value = regex;
        _lastMatch = defaultMatch();
      }

      public string Pattern => Value?.ToString() ?? "";

      public Regex Value { get; }

      public string GetLastMatchGroup(string group)
      {
        // An unknown group name gives an empty string, because the group indexer returns an
        // unsuccessful group.
        return _lastMatch.Groups[group].Value;
      }

      public string GetLastMatchValue()
      {
        return _lastMatch.Value;
      }

      public MatchCollection Matches(string input)
      {
        MatchCollection mc = Value.Matches(input);
        // A call with no matches keeps the previous last match; with several, the last in the
        // input is kept, e.g. \d+ on "1 22" stores "22".
        if (mc.Count > 0)
        {
          _lastMatch = mc.Cast<Match>().Last();
        }

        return mc;
      }
    }
  }
}
