using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using REnvironment.Delegates;
using REnvironment.Objects;

namespace REnvironment
{
    /// <summary>
    /// An R process driven over its standard input and output (<c>R --vanilla --slave</c>; <c>Rterm.exe</c> on
    /// Windows). Every command is evaluated inside <c>tryCatch</c> and followed by an end tag on stdout and on
    /// stderr, so an R error never ends the process and each call gets exactly its own output. Calls from any
    /// thread are serialised.
    /// </summary>
    public class RConsole : IDisposable
    {
        public const string ERRORTAG = "!!!ERROR!!!";

        public const string NULLRETURN = "null";

        private const string ENDTAG = "***~~~***";

        private const string ISENGLISHVAR = "isEnglish";

        private const string PERCENTTAG = "%%%";

        private const string STATUSTAG = "@@@";

        // Helpers defined once in an attached environment ("tools:rconsole"), so that rm(list = ls()) in the
        // user's workspace does not remove them. Commands are evaluated in `current` (the global environment,
        // or the environment locked by LockEnv).
        private const string BOOTSTRAP = @"local({
    ENDTAG <- '***~~~***'
    ERRORTAG <- '!!!ERROR!!!'
    envs <- new.env()
    current <- globalenv()
    ran <- FALSE
    printResult <- function(x) {
        if (is.null(x) || length(x) == 0) return(writeLines('null'))
        if (is.matrix(x)) x <- as.data.frame(x, stringsAsFactors = FALSE)
        if (is.data.frame(x)) return(writeLines(do.call(paste, c(unname(lapply(x, as.character)), sep = '\t'))))
        writeLines(paste(as.character(unlist(x)), collapse = '\t'))
    }
    .rc.run <- function(code, mode) {
        tryCatch({
            r <- list(value = NULL)
            for (e in parse(text = code)) {
                r <- withVisible(eval(e, envir = current))
                if (mode == 'lines' && r$visible) print(r$value)
            }
            switch(mode,
                print = printResult(r$value),
                single = if (length(r$value) > 0) {
                    v <- as.character(r$value)[1]
                    if (!is.na(v)) writeLines(v)
                })
        }, error = function(e) cat('\n', ERRORTAG, gsub('[\r\n]+', ' ', conditionMessage(e)), '\n', sep = ''))
        ran <<- TRUE
        invisible()
    }
    .rc.end <- function() {
        if (!ran) cat('\n', ERRORTAG, '\n', sep = '')
        ran <<- FALSE
        cat(ENDTAG, '\n', sep = '')
        flush(stdout())
        cat(ENDTAG, '\n', sep = '', file = stderr())
        flush(stderr())
    }
    .rc.setenv <- function(id) {
        current <<- if (is.null(id)) globalenv() else {
            if (!exists(id, envir = envs, inherits = FALSE)) assign(id, new.env(parent = globalenv()), envir = envs)
            get(id, envir = envs, inherits = FALSE)
        }
        invisible()
    }
    .rc.dropenv <- function(id) {
        if (exists(id, envir = envs, inherits = FALSE)) {
            if (identical(current, get(id, envir = envs, inherits = FALSE))) current <<- globalenv()
            rm(list = id, envir = envs)
        }
        invisible()
    }
    .rc.scan <- function(file, what) scan(file, what = what, quiet = TRUE, na.strings = 'NA')
    .rc.source <- function(file) eval(parse(file, encoding = 'UTF-8', keep.source = FALSE)[[1]], baseenv())
    esc <- function(s) {
        s <- gsub('[\001-\010\013\014\016-\037]', '', enc2utf8(s), perl = TRUE)
        s <- gsub('&', '&amp;', s, fixed = TRUE)
        s <- gsub('<', '&lt;', s, fixed = TRUE)
        s <- gsub('>', '&gt;', s, fixed = TRUE)
        s <- gsub('\r', '&#13;', s, fixed = TRUE)
        gsub('""', '&quot;', s, fixed = TRUE)
    }
    strs <- function(tag, s) paste0('<', tag, '>',
        paste0(ifelse(is.na(s), '<na/>', paste0('<v>', esc(s), '</v>')), collapse = ''), '</', tag, '>')
    node <- function(x, tag, name) {
        head <- paste0('<', tag, if (!is.null(name)) paste0(' name=""', esc(name), '""'),
            ' type=""', typeof(x), '"" class=""', esc(class(x)[1]), '""')
        body <- NULL
        if (is.data.frame(x)) {
            body <- c(strs('rownames', rownames(x)),
                unlist(Map(function(col, nm) node(col, 'elem', nm), x, names(x)), use.names = FALSE))
        } else if (is.list(x)) {
            nms <- names(x)
            if (is.null(nms)) nms <- rep('', length(x))
            body <- unlist(Map(function(el, nm) node(el, 'elem', nm), x, nms), use.names = FALSE)
        } else if (is.atomic(x)) {
            d <- dim(x)
            if (length(d) == 2) {
                head <- paste0(head, ' dim=""', d[1], ' ', d[2], '""')
                body <- c(if (!is.null(rownames(x))) strs('rownames', rownames(x)),
                    if (!is.null(colnames(x))) strs('colnames', colnames(x)))
            }
            if (is.factor(x)) body <- c(body, strs('levels', levels(x)))
            v <- unclass(x)
            attributes(v) <- NULL
            body <- c(body, if (is.character(v)) strs('values', v) else paste0('<values>',
                paste(if (is.double(v)) sprintf('%.17g', v) else as.character(v), collapse = ' '), '</values>'))
        }
        c(paste0(head, '>'), body, paste0('</', tag, '>'))
    }
    .rc.writexml <- function(x, name, file) {
        con <- file(file, open = 'w', encoding = 'UTF-8')
        on.exit(close(con))
        writeLines(node(x, 'robject', name), con)
    }
}, envir = attach(NULL, name = 'tools:rconsole'))";

        private readonly object _sync = new object();

        private readonly List<string> _errorLines = new List<string>();

        private readonly ManualResetEvent _errorEnd = new ManualResetEvent(false);

        private readonly RObjectParser _parser = new RObjectParser();

        private string _lockedEnv;

        private Process rConsole;

        private StreamWriter streamConsole;

        private Regex _pathPattern;

        private Regex _backSlashPattern;

        public RConsole()
        {
            _pathPattern = new Regex(@"(?<root>[A-Z]\:)(?<local>(?:[\\]+?[^\\\""\'\r\n\t]+)+)",
                RegexOptions.Compiled);
            _backSlashPattern = new Regex(@"\\+", RegexOptions.Compiled);
        }

        /// <summary>
        /// The folder R starts in (its working directory); set it before <see cref="Start"/>.
        /// </summary>
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Starts the R process found at <paramref name="rExePath"/> (<c>{RDir}bin/R</c>, or <c>Rterm.exe</c> on
        /// Windows) and defines the console's helpers in it.
        /// </summary>
        public void Start(string rExePath)
        {
            lock (_sync)
            {
                if (rConsole != null)
                    throw new InvalidOperationException("R has already been started.");
                if (!File.Exists(rExePath))
                    throw new FileNotFoundException("R was not found.", rExePath);

                var utf8 = new UTF8Encoding(false);
                var psi = new ProcessStartInfo(rExePath, "--vanilla --slave")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = utf8,
                    StandardErrorEncoding = utf8,
                };
                if (!string.IsNullOrEmpty(WorkingDirectory))
                    psi.WorkingDirectory = WorkingDirectory;
                // Commands and transferred text travel in UTF-8.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    psi.EnvironmentVariables["LC_CTYPE"] = "C.UTF-8";

                rConsole = new Process { StartInfo = psi };
                rConsole.ErrorDataReceived += rConsole_ErrorDataReceived;
                rConsole.Start();
                rConsole.BeginErrorReadLine();
                streamConsole = new StreamWriter(rConsole.StandardInput.BaseStream, utf8) { AutoFlush = true, NewLine = "\n" };

                // Non-interactive R quits at the first uncaught error; this keeps it alive.
                streamConsole.WriteLine("options(error = function() NULL)");
                streamConsole.WriteLine(BOOTSTRAP.Replace("\r\n", "\n"));
                streamConsole.WriteLine("cat(exists('.rc.end'), '\\n', sep = '')");
                if (rConsole.StandardOutput.ReadLine() != "TRUE")
                {
                    Dispose();
                    throw new RException("R did not start as expected.");
                }
            }
        }

        /// <summary>
        /// Registers the parser of the R objects of type <paramref name="rTypeTag"/> (R's <c>typeof</c>, e.g.
        /// <c>list</c>) and class <paramref name="rClassName"/> read by <see cref="GetRObject{T}"/>.
        /// </summary>
        public void AddRObjectParseHandler(string rTypeTag, string rClassName, RObjectParseHandler handler)
        {
            _parser.AddHandler(rTypeTag, rClassName, handler);
        }

        /// <summary>
        /// Runs <c>name &lt;- rExpression</c>; throws <see cref="RException"/> on an R error.
        /// </summary>
        public void AssignVariable(string name, string rExpression)
        {
            runChecked($"{name} <- {rExpression}", null);
        }

        /// <summary>
        /// Output lines of a command as R prints them, followed by its messages and warnings; throws
        /// <see cref="RException"/> on an R error.
        /// </summary>
        public IEnumerable<string> GetCommandOutputLines(string command)
        {
            var response = exchange(command, "lines", null);
            if (response.Error != null)
                throw new RException(response.Error);
            return response.Output.Concat(response.Messages).ToList();
        }

        /// <summary>
        /// Printed result of a command (values joined by tabs, a table one row per line), or <see cref="NULLRETURN"/>
        /// when it fails or has no value.
        /// </summary>
        public string GetConsoleCommandOutput(string Command)
        {
            var response = exchange(Command, "print", null);
            if (response.Error != null)
                return NULLRETURN;
            return string.Join(Environment.NewLine, response.Output);
        }

        public T[] GetConsoleCommandOutput<T>(string Command, bool RemoveEmptyEntries = true)
        {
            var outputs = GetConsoleCommandOutput(Command).Split(new[] { "\t" },
                RemoveEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
            if (outputs.Length == 1 && outputs[0].Equals(NULLRETURN)) return new T[0];
            return outputs.Select(op => (T)Convert.ChangeType(op, typeof(T), CultureInfo.InvariantCulture)).ToArray();
        }

        public T GetConsoleCommandOutput<T>(string Command)
        {
            var output = GetConsoleCommandOutput(Command);
            if (output.Equals(NULLRETURN) || string.IsNullOrEmpty(output))
                return default(T);
            return (T)Convert.ChangeType(output, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the R variable <paramref name="name"/> into C#; null when it does not exist or is of a kind
        /// that has no C# counterpart.
        /// </summary>
        public T GetRObject<T>(string name) where T : RObject
        {
            var file = Path.GetTempFileName();
            try
            {
                runChecked($"if (exists('{name}')) .rc.writexml(get('{name}'), '{name}', '{toRPath(file)}')", null);
                if (new FileInfo(file).Length == 0)
                    return null;
                var root = XElement.Load(file, LoadOptions.PreserveWhitespace);
                return _parser.Parse(root)?.Coerce<T>();
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// First value of a command's result converted to <typeparamref name="T"/>, or the default when it has
        /// none; throws <see cref="RException"/> on an R error.
        /// </summary>
        public T GetSingleValue<T>(string command)
        {
            var response = exchange(command, "single", null);
            if (response.Error != null)
                throw new RException(response.Error);
            if (response.Output.Count == 0)
                return default(T);
            return (T)Convert.ChangeType(string.Join("\n", response.Output), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Evaluates the following commands in the R environment <paramref name="envId"/> (created when
        /// missing) instead of the global one. Disposing the result removes that environment.
        /// </summary>
        public IDisposable LockEnv(string envId)
        {
            lock (_sync)
            {
                runChecked($".rc.setenv('{envId}')", null);
                _lockedEnv = envId;
            }
            return new OnDispose(() =>
            {
                lock (_sync)
                {
                    if (_lockedEnv == envId)
                        _lockedEnv = null;
                    TryRunCommand($".rc.dropenv('{envId}')");
                }
            });
        }

        /// <summary>
        /// Returns to the global environment; the locked environment and its variables are kept when
        /// <paramref name="keepEnvironment"/> is true and removed otherwise.
        /// </summary>
        public void UnlockEnv(bool keepEnvironment)
        {
            lock (_sync)
            {
                if (_lockedEnv == null)
                    return;
                runChecked(keepEnvironment ? ".rc.setenv(NULL)" : $".rc.dropenv('{_lockedEnv}')", null);
                _lockedEnv = null;
            }
        }

        public void LongRunCommands(params string[] commands)
        {
            LongRunCommands(null, commands);
        }

        /// <summary>
        /// Runs the commands in turn, reporting R's progress (<c>%%%</c>) and status (<c>@@@</c>) lines to
        /// <paramref name="processArgs"/>; throws <see cref="RException"/> at the first R error and
        /// <see cref="OperationCanceledException"/> when the token was cancelled.
        /// </summary>
        public void LongRunCommands(RProcessToken processArgs, params string[] commands)
        {
            foreach (var comm in commands)
                if (!string.IsNullOrWhiteSpace(comm))
                {
                    if (processArgs != null && processArgs.Cancelled)
                        throw new OperationCanceledException(processArgs.CancelToken);
                    runChecked(comm, processArgs);
                }
        }

        /// <summary>
        /// Runs a command; false when R raised an error.
        /// </summary>
        public bool RunCommand(string Command)
        {
            return exchange(Command, "run", null).Error == null;
        }

        /// <summary>
        /// Runs a command, ignoring what R prints; with <paramref name="showOutput"/> its value is sent to R's
        /// message stream.
        /// </summary>
        public void SendCommand(string command, bool showOutput = true)
        {
            exchange(showOutput ? "message(" + command + ")" : command, "run", null);
        }

        public bool TryCommand(string Command, out string errorMessage)
        {
            var response = exchange(Command, "run", null);
            errorMessage = response.Error ?? string.Empty;
            return response.Error == null;
        }

        /// <summary>
        /// Runs a command; false when it fails for any reason (R error, R not running). Never throws.
        /// </summary>
        public bool TryRunCommand(string command)
        {
            try
            {
                return RunCommand(command);
            }
            catch (RException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets R's message language (two-letter code) and the <c>isEnglish</c> flag of the R scripts.
        /// </summary>
        public void UpdateLanguage(string twoLetterLanguage)
        {
            var isEnglish = string.Equals(twoLetterLanguage, "en", StringComparison.OrdinalIgnoreCase);
            runChecked($"assign('{ISENGLISHVAR}', {(isEnglish ? "TRUE" : "FALSE")}, envir = globalenv()); " +
                       $"Sys.setenv(LANGUAGE = '{twoLetterLanguage}')", null);
        }

        /// <summary>
        /// Removes the R variables <paramref name="names"/> when the result is disposed.
        /// </summary>
        public IDisposable UseTempVars(params string[] names)
        {
            return new OnDispose(() => RemoveVariables(names));
        }

        /// <summary>
        /// Sends <paramref name="obj"/> to R as the variable <paramref name="name"/>.
        /// </summary>
        public void SetRObject(RObject obj, string name)
        {
            lock (_sync)
                obj.SendTo(name, this);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            lock (_sync)
            {
                if (rConsole == null)
                    return;
                try
                {
                    if (!rConsole.HasExited)
                    {
                        streamConsole.WriteLine("quit(save = 'no')");
                        if (!rConsole.WaitForExit(5000))
                            rConsole.Kill();
                    }
                }
                catch (IOException)
                {
                    // R already closed its input.
                }
                rConsole.Dispose();
                rConsole = null;
            }
        }

        internal void RemoveVariables(params string[] names)
        {
            if (names.Length > 0)
                TryRunCommand($"rm(list = intersect({StringVector.FormatCharacterVector(names)}, ls(all.names = TRUE)))");
        }

        private void runChecked(string command, RProcessToken token)
        {
            var response = exchange(command, "run", token);
            if (response.Error != null)
                throw new RException(response.Error);
        }

        private Response exchange(string command, string mode, RProcessToken token)
        {
            lock (_sync)
            {
                if (rConsole == null || rConsole.HasExited)
                    throw new RException("R is not running.");

                lock (_errorLines)
                    _errorLines.Clear();
                _errorEnd.Reset();
                try
                {
                    streamConsole.WriteLine($".rc.run(\"{buildEval(command)}\", \"{mode}\")");
                    streamConsole.WriteLine(".rc.end()");
                }
                catch (IOException)
                {
                    throw new RException("R is not running.");
                }

                var response = new Response();
                while (true)
                {
                    var line = rConsole.StandardOutput.ReadLine();
                    if (line == null)
                        throw new RException("R stopped unexpectedly.");
                    var end = line.EndsWith(ENDTAG, StringComparison.Ordinal);
                    if (end)
                        line = line.Substring(0, line.Length - ENDTAG.Length);
                    var errAt = line.IndexOf(ERRORTAG, StringComparison.Ordinal);
                    if (errAt >= 0)
                    {
                        response.Error = line.Substring(errAt + ERRORTAG.Length);
                        line = line.Substring(0, errAt);
                    }
                    if (line.StartsWith(PERCENTTAG, StringComparison.Ordinal))
                        token?.Report(double.Parse(line.Substring(PERCENTTAG.Length), CultureInfo.InvariantCulture));
                    else if (line.StartsWith(STATUSTAG, StringComparison.Ordinal))
                        token?.Report(line.Substring(STATUSTAG.Length));
                    else if (line.Length > 0 || !(end || errAt >= 0))
                        response.Output.Add(line);
                    if (end)
                        break;
                }

                while (!_errorEnd.WaitOne(100))
                    if (rConsole.HasExited)
                        break;
                lock (_errorLines)
                    response.Messages = _errorLines.ToArray();
                // An error outside the tryCatch (R could not even run the wrapper) is only told on stderr.
                if (response.Error == string.Empty)
                    response.Error = string.Join("\n", response.Messages);
                return response;
            }
        }

        private string buildEval(string expr)
        {
            expr = _pathPattern.Replace(expr, pathEvaluator);
            expr = expr.Replace("\\", "\\\\");
            expr = expr.Replace("\"", "\\\"");
            expr = expr.Replace("\n", "\\n").Replace("\r", "\\r");
            return expr;
        }

        private string pathEvaluator(Match m)
        {
            return $"{m.Groups["root"].Value}{_backSlashPattern.Replace(m.Groups["local"].Value, "/")}";
        }

        private static string toRPath(string path) => path.Replace('\\', '/');

        private void rConsole_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                _errorEnd.Set();
                return;
            }
            var line = e.Data;
            var end = line.EndsWith(ENDTAG, StringComparison.Ordinal);
            if (end)
                line = line.Substring(0, line.Length - ENDTAG.Length);
            if (line.Length > 0)
                lock (_errorLines)
                    _errorLines.Add(line);
            if (end)
                _errorEnd.Set();
        }

        private sealed class Response
        {
            public List<string> Output { get; } = new List<string>();

            public string[] Messages { get; set; }

            public string Error { get; set; }
        }

        private sealed class OnDispose : IDisposable
        {
            private Action _action;

            public OnDispose(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                _action?.Invoke();
                _action = null;
            }
        }
    }
}
