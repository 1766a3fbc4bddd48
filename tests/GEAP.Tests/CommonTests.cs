/*
 * Checks the string encryption helpers, the ordering extensions that sort by predicates and by
 * listed parameter values, and the numbering RenameNextIfExists gives to names already taken.
 */
using System;
using System.Linq;
using GeapCommon.Extensions;
using GeapCommon.Text;
using Xunit;

namespace GEAP.Tests
{
	public class CommonTests
	{
		private enum Info { Series, Sample, Platform, Annotation }

		/// <summary>
		/// This imitates the fields of an input file or dependency that the ordering tests sort on.
		/// </summary>
		private sealed class Dep
		{
			public string Name;
			public bool Required, Linked;
			public Info Type;
			public Dep(string name, bool required, bool linked, Info type) { Name = name; Required = required; Linked = linked; Type = type; }
		}

		[Fact]
		public void DefaultEncryptRoundTripsATypeCheckerText()
		{
			const string xml = "<TypeCheckerData xmlns=\"http://schemas.datacontract.org/2004/07/TypeCheckerCore\">"
			                   + "<ID>affy_cel</ID><Name>Arquivo CEL — Affymetrix®</Name></TypeCheckerData>";
			string cipher = StringCrypt.DefaultEncrypt(xml);
			Assert.DoesNotContain("affy_cel", cipher);
			Assert.Equal(xml, StringCrypt.DefaultDecrypt(cipher));
		}

		[Fact]
		public void DecryptsTheMainMenuText()
		{
			// The text and passphrase MainMenuPage decrypts at every start.
			const string s = "gHXwxaKfcxyGFpyk0Ob9xv7QgkHawhP2/YfaheEADqLaXPBxs9i11ZCR33dsPkZaJSZN3LyGwS4Wnw3CJbzbap1jGI0PgQA3i69rjuf+fL4moqAPUZfxDHSuRMB38YbM";
			Assert.Equal("Copyright ® Nunes I.J.G", StringCrypt.Decrypt(s, "9tuk81dtuklrer"));
		}

		[Fact]
		public void OrdersByPredicatesThenByParameters()
		{
			// As AnalysisSession orders input files: required dependencies, then dependencies, then by info type.
			var files = new[]
			{
				new Dep("sample", false, false, Info.Sample), new Dep("series", false, false, Info.Series),
				new Dep("platform", false, true, Info.Platform), new Dep("annot", true, true, Info.Annotation),
				new Dep("annot2", false, false, Info.Annotation),
			};
			// True predicates sort first. "annot" is Required, and "platform" is only Linked. The
			// rest fall to the parameter order: annot2 (Annotation), then series, then sample.
			var ordered = files.OrderByPredicates(f => f.Required, f => f.Linked)
			                   .ThenByParameters(f => f.Type, Info.Annotation, Info.Platform, Info.Series, Info.Sample);
			Assert.Equal(new[] { "annot", "platform", "annot2", "series", "sample" }, ordered.Select(f => f.Name));
		}

		[Fact]
		public void ThenByPredicatesBreaksTiesInOrder()
		{
			// As DependencyCollection picks its top dependency; unlisted parameters go last.
			var deps = new[]
			{
				new Dep("a", true, false, Info.Series), new Dep("b", true, true, Info.Series),
				new Dep("c", true, true, Info.Platform), new Dep("d", false, true, Info.Platform),
			};
			// a, b and c are Required, so d goes last. Among them, only c is Platform, a listed
			// value, so it comes first. a and b are both Series, which is unlisted, so Linked
			// breaks the tie and b comes before a.
			var top = deps.OrderByPredicates(d => d.Required)
			              .ThenByParameters(d => d.Type, Info.Platform, Info.Annotation)
			              .ThenByPredicates(d => d.Linked);
			Assert.Equal(new[] { "c", "b", "a", "d" }, top.Select(d => d.Name));
		}

		[Fact]
		public void RenameNextIfExistsNumbersTakenNames()
		{
			var sessions = new[] { "Session", "Session2" };
			Assert.Equal("Analysis", "Analysis".RenameNextIfExists(sessions, StringComparison.Ordinal, 2, false, ""));
			// "Session" and "Session2" are both taken, so numbering goes on to "Session3". The
			// untaken "Analysis" above is returned unchanged.
			Assert.Equal("Session3", Collections.RenameNextIfExists("Session", sessions, StringComparison.Ordinal, 2, false, ""));

			// Group names count on their own number (ComparisonMultiple, ComparisonTemporal).
			Assert.Equal("Group 03", "Group 01".RenameNextIfExists(new[] { "group 01", "Group 02" }, 2));
			Assert.Equal("Cond01", Collections.RenameNextIfExists("Cond01", new[] { "Other" }, 2));

			// File names get a new number and keep theirs (Directories).
			Assert.Equal("GSM1234_1", "GSM1234".RenameNextIfExists(new[] { "gsm1234" }));
		}
	}
}
