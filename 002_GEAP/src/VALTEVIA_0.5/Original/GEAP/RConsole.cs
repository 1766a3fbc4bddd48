using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GEAP;
using MessageBoxExLib;
using TrAnSys.Extensions.Text;

namespace GEAP
{
    public class RConsole
    {
        public const string ERRORTAG = "!!!ERROR!!!";

        public const string NULLRETURN = "null";

        private const string ENDTAG = "***~~~***";

        private const string ISENGLISHVAR = "isEnglish";

        private const string PERCENTTAG = "%%%";

        private const string STATUSTAG = "@@@";

        private bool _exiting;

        private string _functionsDirectory;

        private string _inputText;

        private string _lastErrorOutput = string.Empty;

        private bool _outputChanged;

        private string _outputText;

        private IProgress<string> _progressStatusToken;

        private IProgress<double> _progressValueToken;

        private List<string> _responseLines;

        private bool _waitingCommand;

        private bool _waitingOutput;

        private bool _waitingResponseLines;

        private bool _waitingScript;

        private HashSet<string> argumentsList;

        private ManualResetEvent eventBranch;

        private Process rConsole;

        private StreamWriter streamConsole;

        private Regex _pathPattern;

        private Regex _backSlashPattern;

        public RConsole()
        {
            _outputChanged = false;
            _exiting = false;
            _outputText = string.Empty;
            _functionsDirectory = Directories.AdjustPath(Path.GetFullPath(Directories.FunctionsDir), true);
            _pathPattern = new Regex(@"(?<root>[A-Z]\:)(?<local>(?:[\\]+?[^\\\""\'\r\n\t]+)+)",
                RegexOptions.Compiled);
            _backSlashPattern = new Regex(@"\\+", RegexOptions.Compiled);
            argumentsList = new HashSet<string>();
            startRSession();
        }

        public event EndScriptHandler EndScript;

        public event ErrorHandler ErrorResult;

        public event PercentageChangedHandler PercentageChanged = c => { };

        public event ReceiveDataHandler ReceiveData;

        public event StatusChangedHandler StatusChanged = c => { };

        public bool DefaultErrorWindowEnabled { get; set; } = true;

        public bool ErrorTriggered { get; private set; }

        public string FunctionsDirectory
        {
            get { return _functionsDirectory; }
        }

        public string InputText
        {
            set { _inputText = value; }
        }

        public bool OutputChanged
        {
            get { return _outputChanged; }
        }

        public string OutputText
        {
            get
            {
                _outputChanged = false;
                return _outputText;
            }
        }

        public void CleanArguments()
        {
            foreach (var id in argumentsList)
                SendCommand($"if(exists(\"{id}\")) remove(\"{id}\")");
            argumentsList.Clear();
        }

        public void CleanArguments(params string[] arguments)
        {
            foreach (var id in arguments)
            {
                if (argumentsList.Contains(id))
                    argumentsList.Remove(id);
                SendCommand($"if(exists(\"{id}\")) remove(\"{id}\")");
            }
        }

        public void CleanEndScriptEvent()
        {
            foreach (var d in EndScript.GetInvocationList())
                EndScript -= (EndScriptHandler) d;
            EndScript += () => { };
        }

        public void CleanErrorResultEvent()
        {
            _lastErrorOutput = string.Empty;
            foreach (var d in ErrorResult.GetInvocationList())
                ErrorResult -= (ErrorHandler) d;
            ErrorResult += defaultErrorMessage;
            ErrorTriggered = false;
        }

        public void CleanPercentageChangedEvent()
        {
            foreach (var d in PercentageChanged.GetInvocationList())
                PercentageChanged -= (PercentageChangedHandler) d;
            PercentageChanged += c => { };
        }

        public void CleanReceiveDataEvent()
        {
            foreach (var d in ReceiveData.GetInvocationList())
                ReceiveData -= (ReceiveDataHandler) d;
            ReceiveData += cleanOutputText;
            ReceiveData += scriptPercentageAndStatus;
            ReceiveData += scriptEndTag;
        }

        public void CleanStatusChangedEvent()
        {
            foreach (var d in StatusChanged.GetInvocationList())
                StatusChanged -= (StatusChangedHandler) d;
            StatusChanged += c => { };
        }

        public void CloseConsole()
        {
            _exiting = true;
            streamConsole.WriteLine("quit()");
        }

        public void ExecuteFunctionScript(string rscript)
        {
            SetConsoleVariable("loadingScript", _functionsDirectory + rscript);
            _waitingScript = true;
            eventBranch.Reset();
            streamConsole.WriteLine($"source('{_functionsDirectory}controlPanel.R', encoding='UTF-8-BOM')");
            eventBranch.WaitOne();
            _waitingScript = false;
        }

        public void ExecuteFunctionScript(string rscript, params string[] rscriptargs)
        {
            SetConsoleVariable("loadingScript", rscript);
            if (rscriptargs != null && rscriptargs.Length != 0) SetConsoleVariable("inputArgs", rscriptargs);
            _waitingScript = true;
            eventBranch.Reset();
            streamConsole.WriteLine($"source('{_functionsDirectory}controlPanel.R', encoding='UTF-8-BOM')");
            eventBranch.WaitOne();
            _waitingScript = false;
        }

        public void ExecuteFunctionScript(params RMethods[] rMethods)
        {
            foreach (var method in rMethods)
                ExecuteFunctionScript(method.ToString().SemiCamelCase() + ".R");
        }

        public string GetConsoleCommandOutput(string Command)
        {
            _waitingOutput = true;
            eventBranch.Reset();
            var comm = "tryCatch(expr = { printResult(" + buildEval(Command) +
                       ") }, error = function(x) writeLines('" + NULLRETURN + "'), finally = writeLines('" + ENDTAG +
                       "'))";
            SendCommand(comm);
            _outputText = "";
            eventBranch.WaitOne();
            _lastErrorOutput = string.Empty;
            _waitingOutput = false;
            return _outputText;
        }

        public bool GetConsoleCommandOutput(string Command, out string outText)
        {
            _waitingOutput = true;
            eventBranch.Reset();
            var comm = "tryCatch(expr = { printResult(" + buildEval(Command) +
                       ") }, error = function(e) writeLines(paste0('S+" + ERRORTAG +
                       "', as.character(e))), finally = writeLines('" + ENDTAG + "'))";
            SendCommand(comm);
            _outputText = "";
            eventBranch.WaitOne();
            _waitingOutput = false;
            if (_outputText.StartsWith("S+" + ERRORTAG))
            {
                outText = _outputText.Substring(("S+" + ERRORTAG).Length);
                return false;
            }
            outText = _outputText;
            return true;
        }

        public T[] GetConsoleCommandOutput<T>(string Command, bool RemoveEmptyEntries = true)
        {
            var outputs = GetConsoleCommandOutput(Command).Split(new[] {"\t"},
                RemoveEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
            if (outputs.Length == 1 && outputs[0].Equals(NULLRETURN)) return new T[0];
            return outputs.Select(op => (T) Convert.ChangeType(op, typeof(T))).ToArray();
        }

        public T GetConsoleCommandOutput<T>(string Command)
        {
            var output = GetConsoleCommandOutput(Command);
            if (output.Equals(NULLRETURN) || string.IsNullOrEmpty(output))
                return default(T);
            return (T) Convert.ChangeType(output, typeof(T));
        }

        public List<string> GetConsoleResponseLines(string Command)
        {
            _waitingOutput = true;
            _waitingResponseLines = true;
            eventBranch.Reset();
            var comm = "tryCatch(expr = { printResult(" + buildEval(Command) + ") }, finally = writeLines('" + ENDTAG +
                       "'))";
            var buffer = new List<string>();
            _responseLines = buffer;
            SendCommand(comm);
            eventBranch.WaitOne();
            _waitingResponseLines = false;
            _waitingOutput = false;
            _responseLines = null;
            return buffer;
        }

        public void LongRunCommands(params string[] commands)
        {
            LongRunCommands(null, commands);
        }

        public void LongRunCommands(LoadingWindow.ProcessArgs processArgs, params string[] commands)
        {
            CleanErrorResultEvent();
            var temArgs = processArgs != null;
            if (temArgs)
            {
                PercentageChanged += perc => processArgs.ReportWorkProgress(perc);
                StatusChanged += msg => processArgs.ReportWorkProgress(msg);
            }
            foreach (var comm in commands)
                if (!string.IsNullOrWhiteSpace(comm))
                {
                    var defErrorOldState = DefaultErrorWindowEnabled;
                    DefaultErrorWindowEnabled = false;
                    ErrorResult += () => eventBranch.Set();
                    _waitingCommand = true;
                    eventBranch.Reset();
                    var temp = "tryCatch(expr = { { " + buildEval(comm) + " } ; writeLines('" + ENDTAG +
                               "') }, error = function(e) { writeLines(paste0('" + ERRORTAG +
                               "', e)) })";
                    SendCommand(temp);
                    eventBranch.WaitOne();
                    _waitingCommand = false;
                    DefaultErrorWindowEnabled = defErrorOldState;
                    if (ErrorTriggered)
                    {
                        var errOut = _lastErrorOutput;
                        CleanErrorResultEvent();
                        throw new RException(errOut);
                    }
                }
            if (temArgs)
            {
                CleanPercentageChangedEvent();
                CleanStatusChangedEvent();
            }
        }

        public bool RunCommand(string Command)
        {
            _waitingCommand = true;
            eventBranch.Reset();
            var temp = $"tryCatch(expr = {{ {{ {buildEval(Command)} }} ; writeLines('{ENDTAG}') }}, error = function(x) writeLines('{ERRORTAG}'))";
            SendCommand(temp);
            eventBranch.WaitOne();
            _waitingCommand = false;
            return _outputText.Equals(ENDTAG, StringComparison.OrdinalIgnoreCase);
        }

        public void RunCommand(string Command, out bool success)
        {
            success = RunCommand(Command);
        }

        public void SendCommand(string command, bool showOutput = true)
        {
            _lastErrorOutput = string.Empty;
            if (showOutput)
                streamConsole.WriteLine("message(" + command + ")");
            else
                streamConsole.WriteLine(command ?? "");
        }

        public void SetConsoleVariable(string id, params string[] value)
        {
            RunCommand(id + " <- " + RCommands.AsRVector(value, true));
            argumentsList.Add(id);
        }

        public void SetConsoleVariable<T>(string id, T value)
        {
            var strAs = "character";
            if (value is int)
                strAs = "integer";
            else if (value is float || value is double || value is long || value is decimal)
                strAs = "numeric";
            else if (value is bool)
                strAs = "logical";
            else
            {
                SetConsoleVariable(id, value.ToString());
                return;
            }
            RunCommand(id + " <- as." + strAs + "(\"" + value + "\")");
            if (!argumentsList.Contains(id))
                argumentsList.Add(id);
        }

        public bool TryCommand(string Command, out string errorMessage)
        {
            _waitingCommand = true;
            eventBranch.Reset();
            var temp = $"tryCatch(expr = {{ {{ {buildEval(Command)} }} ; writeLines('{ENDTAG}') }}, error = function(e) {{ writeLines(paste0('{ERRORTAG}', e)) }})";
            SendCommand(temp);
            eventBranch.WaitOne();
            _waitingCommand = false;
            if (_outputText.StartsWith(ERRORTAG, StringComparison.OrdinalIgnoreCase))
            {
                errorMessage = _outputText.Substring(ERRORTAG.Length);
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        public void UpdateLanguage()
        {
            switch (LanguageManaging.CurrentLanguage)
            {
                case LanguageManaging.SupportedLanguages.English:
                    RunCommand("isEnglish = TRUE");
                    break;

                default:
                    RunCommand("isEnglish = FALSE");
                    break;
            }
        }

        private void assignConstantString(string id, string value)
        {
            streamConsole.WriteLine($"{id} <- \"{Directories.AdjustPath(value, value.EndsWith("/"))}\"");
        }

        private string buildEval(string expr)
        {
            expr = _pathPattern.Replace(expr, pathEvaluator);
            expr = expr.Replace("\\", "\\\\");
            expr = expr.Replace("\"", "\\\"");
            return "eval(parse(text=\"" + expr + "\"), envir = globalenv())";
        }

        private string pathEvaluator(Match m)
        {
            return $"{m.Groups["root"].Value}{_backSlashPattern.Replace(m.Groups["local"].Value, "/")}";
        }

        private void cleanOutputText()
        {
            if (_outputText != null)
                _outputText = _outputText.TrimStart('>', ' ').Trim(' ');
        }

        private void defaultErrorMessage()
        {
            _outputText = _outputText.Substring(ERRORTAG.Length);
            _lastErrorOutput += _outputText;
            if (DefaultErrorWindowEnabled && !_outputText.StartsWith("#"))
                using (var mb = new ErrorMessageBox(_outputText.Replace("||", "\r\n")))
                    mb.ShowDialog();
            ErrorTriggered = true;
        }

        private void rConsole_Exited(object sender, EventArgs e)
        {
            if (!_exiting && MessageBox.Show(
                    LanguageManaging.Eng("O R parou de funcionar e fechou inesperadamente.\nReiniciar programa?",
                        "R unexpectedly stopped or crashed.\nRestart the program?"),
                    LanguageManaging.Eng("R parou", "R stopped"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                startRSession();
            else
                Application.Exit();
        }
        
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        private void rConsole_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            var sendSignal = false;
            if (e.Data != null)
            {
                if (_waitingCommand
                    && (e.Data.EndsWith(ENDTAG, StringComparison.OrdinalIgnoreCase)
                        || e.Data.EndsWith(ERRORTAG, StringComparison.OrdinalIgnoreCase)))
                {
                    _outputText = e.Data.EndsWith(ENDTAG, StringComparison.OrdinalIgnoreCase) ? ENDTAG : ERRORTAG;
                    sendSignal = true;
                }
                else
                {
                    if (_waitingOutput)
                    {
                        if (e.Data.Equals(ENDTAG, StringComparison.OrdinalIgnoreCase))
                            sendSignal = true;
                        else if (_waitingResponseLines)
                        {
                            var buffer = e.Data;
                            if (_responseLines.Count == 0)
                                buffer = e.Data.TrimStart('>',' ');
                            if (buffer.Length > 0)
                                _responseLines.Add(buffer);
                        }
                        else
                        {
                            if (_outputText.Length > 0)
                                _outputText = _outputText + Environment.NewLine + e.Data;
                            else _outputText += e.Data;
                        }
                    }
                    else
                        _outputText = e.Data;
                }

                if (!sendSignal)
                {
                    _outputChanged = true;
                    ReceiveData();
                }
            }
            else
            {
                _outputText = string.Empty;
            }
            if (_waitingScript && !string.IsNullOrEmpty(_outputText)
                && _outputText.StartsWith(ENDTAG))
                sendSignal = true;
            if (sendSignal)
                eventBranch.Set();
            
        }

        private void scriptEndTag()
        {
            if (_outputText != null && _outputText != string.Empty)
            {
                if (_outputText.StartsWith(ENDTAG))
                {
                    if (EndScript != null) EndScript();
                }
                else if (_outputText.StartsWith(ERRORTAG))
                    ErrorResult();
            }
        }

        private void scriptPercentageAndStatus()
        {
            if (!(_waitingCommand || _waitingScript)) return;
            if (!string.IsNullOrEmpty(_outputText))
                if (_outputText.StartsWith(PERCENTTAG) && PercentageChanged != null)
                {
                    PercentageChanged(double.Parse(_outputText.Substring(3)));
                    _outputText = string.Empty;
                }
                else if (_outputText.StartsWith(STATUSTAG) && StatusChanged != null)
                {
                    StatusChanged(_outputText.Substring(3));
                    _outputText = string.Empty;
                }
        }

        private void setStreamBufferSize(Process proc, int newSize)
        {
            var sr = (StreamReader)proc.GetType().GetField("standardOutput", 
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(proc);
            sr.BaseStream.GetType().GetField("_bufferSize", 
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(sr.BaseStream, newSize);
            sr.GetType().GetField("_maxCharsPerBuffer",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(sr, newSize);
            sr.GetType().GetField("byteBuffer",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(sr, new byte[newSize]);
            sr.GetType().GetField("charBuffer",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(sr, new char[newSize]);
        }

        private void startRSession()
        {
            var arch = Environment.Is64BitOperatingSystem ? "x64" : "i386";

            var psi = new ProcessStartInfo();
            eventBranch = new ManualResetEvent(true);
            _waitingOutput = false;
            _waitingScript = false;
            _waitingCommand = false;
            psi.FileName = "cmd.exe";
            if (!Directory.Exists(Directories.RDir))
            {
                var rinst = Directories.GetLocalMachineRegValue(@"SOFTWARE\R-core\R", "InstallPath", "");
                if (!string.IsNullOrEmpty(rinst))
                {
                    Directories.RDir = rinst;
                    if (!Directory.Exists(rinst))
                    {
                        MessageBox.Show(
                            LanguageManaging.Eng("O R não existe, então esse programa não vai funcionar.",
                                "R does not exist in this computer. Therefore, this program will not work."),
                            LanguageManaging.Eng("Não deu", "Fail"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show(
                        LanguageManaging.Eng("O R não existe, então esse programa não vai funcionar.",
                            "R does not exist in this computer. Therefore, this program will not work."),
                        LanguageManaging.Eng("Não deu", "Fail"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
            psi.Arguments =
                $" /C \"{Directories.RDir}bin/{arch}/Rterm.exe\" --no-restore --no-save -q --ess";
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            rConsole = new Process();
            rConsole.StartInfo = psi;
            rConsole.EnableRaisingEvents = true;
            rConsole.Exited += rConsole_Exited;
            rConsole.OutputDataReceived += rConsole_OutputDataReceived;
            rConsole.Start();
            setStreamBufferSize(rConsole, 64 * 1024 + 16 * 1024);
            streamConsole = rConsole.StandardInput;
            rConsole.BeginOutputReadLine();
            ReceiveData += cleanOutputText;
            ReceiveData += scriptPercentageAndStatus;
            ReceiveData += scriptEndTag;
            ErrorResult += defaultErrorMessage;

            _progressValueToken = new Progress<double>(c => { });
            _progressStatusToken = new Progress<string>(c => { });
            EndScript += () => { };
            assignConstantString("tempDir", Directories.TempDir);
            assignConstantString("functionsDir", _functionsDirectory);
            assignConstantString("endScript", ENDTAG);
            assignConstantString("percentTag", PERCENTTAG);
            assignConstantString("statusTag", STATUSTAG);
            assignConstantString("errorTag", ERRORTAG);
            ExecuteFunctionScript("utilityFunctions.R");
            ExecuteFunctionScript("diffExprFunctions.R");
            var hMenu = GetSystemMenu(rConsole.MainWindowHandle, false);
            if (hMenu != IntPtr.Zero)
                DeleteMenu(hMenu, 0xF060, 0);
        }

        public delegate void EndScriptHandler();

        public delegate void ErrorHandler();

        public delegate void PercentageChangedHandler(double Percentage);

        public delegate void ReceiveDataHandler();

        public delegate void StatusChangedHandler(string Status);
    }
}
