// The tests build comparisons with the internal Comparison, ComparisonResult and SampleGroup, as the pages do.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GEAP.Tests")]
