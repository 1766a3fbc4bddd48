using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using REnvironment.Objects;

namespace RGeapAPI.CodeGeneration
{
    /// <summary>
    /// A call with arguments, <c>function(name = value, ...)</c>. An argument whose name is not a valid R name is
    /// written by position; hidden arguments are left out.
    /// </summary>
    public class RCodeArgumentsLine : RCodeLine, ICodeLineArguments
    {
        private static readonly Regex _syntacticName = new Regex(@"^((([A-Za-z]|[.][._A-Za-z])[._A-Za-z0-9]*)|[.])$");

        private readonly string _function;

        private readonly ICallArgument[] _arguments;

        public RCodeArgumentsLine(string function, params ICallArgument[] arguments)
        {
            _function = function;
            _arguments = arguments;
        }

        public IEnumerable<ICallArgument> GetArguments() => _arguments;

        public void SetArgumentVisible(string argName, bool visible)
        {
            foreach (var arg in _arguments.Where(a => a.Name == argName))
                arg.Visible = visible;
        }

        public override string Format() => $"{_function}({string.Join(", ", _arguments.Where(a => a.Visible).Select(formatArgument))})";

        private static string formatArgument(ICallArgument arg)
            => arg.Name != null && _syntacticName.IsMatch(arg.Name) ? $"{arg.Name} = {arg.Format()}" : arg.Format();
    }

    /// <summary>
    /// <c>variable &lt;- function(arguments)</c>, or <c>variable &lt;- value</c> of an <see cref="RCodeArgumentsCall"/>.
    /// </summary>
    public class RCodeArgumentsAssignment : RCodeArgumentsLine
    {
        private readonly string _variable;

        private readonly RCodeArgumentsCall _call;

        public RCodeArgumentsAssignment(string variable, string function, params ICallArgument[] arguments)
            : base(function, arguments)
        {
            _variable = variable;
        }

        public RCodeArgumentsAssignment(string variable, RCodeArgumentsCall call)
            : base(null, call.Argument)
        {
            _variable = variable;
            _call = call;
        }

        public override string Format() => $"{_variable} <- {(_call != null ? _call.Format() : base.Format())}";
    }

    /// <summary>
    /// The value of a single argument used as an expression.
    /// </summary>
    public class RCodeArgumentsCall
    {
        public RCodeArgumentsCall(ICallArgument argument)
        {
            Argument = argument;
        }

        internal ICallArgument Argument { get; }

        public string Format() => Argument.Format();
    }

    /// <summary>
    /// <c>variable &lt;- expression</c>.
    /// </summary>
    public class RCodeDirectAssign : RCodeLine
    {
        private readonly string _variable;

        private readonly string _expression;

        public RCodeDirectAssign(string variable, string expression)
        {
            _variable = variable;
            _expression = expression;
        }

        public override string Format() => $"{_variable} <- {_expression}";
    }

    /// <summary>
    /// R code written as it is.
    /// </summary>
    public class RCodeDirectCall : RCodeLine
    {
        private readonly string _code;

        public RCodeDirectCall(string code)
        {
            _code = code;
        }

        public override string Format() => _code;
    }

    /// <summary>
    /// A comment; each line of the text becomes a <c>#</c> line.
    /// </summary>
    public class RCommentLine : RCodeLine
    {
        private readonly string _text;

        public RCommentLine(string text)
        {
            _text = text;
        }

        public override string Format()
            => string.Join("\n", _text.Replace("\r\n", "\n").Split('\n').Select(l => "# " + l));
    }
}
