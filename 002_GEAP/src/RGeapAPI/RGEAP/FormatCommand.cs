using System.Linq;
using REnvironment.Objects;

namespace RGeapAPI.RGEAP
{
    /// <summary>
    /// R code of calls to the functions of the rgeap package.
    /// </summary>
    public static class FormatCommand
    {
        public static string MergeESets(string eset, string otherEset)
            => $"rgeap::MergeESets({eset}, {otherEset})";

        /// <summary>
        /// Differential expression of the experiment columns against the control columns of
        /// <paramref name="eset"/>; <paramref name="namedArgs"/> are added as <c>name = value</c>.
        /// </summary>
        public static string DiffExprCompare(string eset, string[] experiment, string[] control, string ebayesMethod,
            params (string name, object value)[] namedArgs)
        {
            var args = new[]
                {
                    eset,
                    "c(" + string.Join(", ", experiment.Select(e => StringVector.FormatCharacterVector(e))) + ")",
                    "c(" + string.Join(", ", control.Select(c => StringVector.FormatCharacterVector(c))) + ")",
                    StringVector.FormatCharacterVector(ebayesMethod),
                }
                .Concat(namedArgs.Select(a => $"{a.name} = {RArg.FormatValue(a.value)}"));
            return $"rgeap::DiffExprCompare({string.Join(", ", args)})";
        }
    }
}
