using System;
using System.IO;
using System.Linq;
using GEAP.Classes.Base.IO;
using GEAP.Enums;
using GEAP.TypeChecker;
using GeapCommon.Data;
using TypeCheckerCore;
using TypeCheckerCore.Managers;
using Xunit;

namespace GEAP.Tests
{
	public class TypeCheckerTests
	{
		// The check is written to a .gtcheck file, read back as FileTypeManager loads the User folder's type checks, and
		// run on each file as FileTypeManager runs a type check under test (FileCheckPars with TestingTypeCheck).
		[Fact]
		public void ATypeCheckReadBackFromItsFileAcceptsAMatchingFileAndRejectsAnother()
		{
			var manager = new BlocksManager();
			var data = new TypeCheckerData { Name = "Series matrix", ID = "series_matrix", FileExtension = "TXT" };
			data.GlobalStrings.Add(new GlobalVar<string> { Key = "line", Value = "" });

			// for each line: if the line starts with "!Series_title" (matching case), validate the file and stop
			var loop = (LoopBlock)manager.GetCheckerBlocksByType<LoopBlock>().Single(b => b.ID == "readlines");
			setVariable(loop.Data[0], "line");

			var test = (TestBlock)manager.GetCheckerBlocksByType<TestBlock>().Single(b => b.ID == "istrue");
			var condition = (BoolBlock)test.Data[0];
			var contains = manager.GetBlocksByType<BoolBlock, VariableBlock>().Single(b => b.ID == "textcontains");
			condition.ReturnValueType = VariableBlock.ValueType.Reference;
			condition.ID = condition.SelectedKey = contains.ID;
			condition.ClearContent();
			condition.AddContent(contains.Contents);
			setVariable(condition.Data[0], "line");
			((EnumBlock)condition.Data[1]).SelectedIndex = 1;
			((TextBlock)condition.Data[2]).ReturnValueType = VariableBlock.ValueType.Value;
			((TextBlock)condition.Data[2]).Value = "!Series_title";
			((EnumBlock)condition.Data[3]).SelectedIndex = 1;

			var validate = manager.GetCheckerBlocksByType<ActionBlock>().Single(b => b.ID == "validatefile");
			var exit = manager.GetCheckerBlocksByType<ActionBlock>().Single(b => b.ID == "exitcycle");

			data.CheckerBlocks.Add(loop);
			loop.DoBlocks.Add(test);
			test.ThenBlocks.Add(validate);
			test.ThenBlocks.Add(exit);

			var dir = Path.Combine(Path.GetTempPath(), "geap-tc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				var checkPath = Path.Combine(dir, "series_matrix.gtcheck");
				File.WriteAllBytes(checkPath, data.Compile());
				var check = TypeCheck.CreateFromFile(checkPath);
				Assert.Equal("series_matrix", check.ID);

				var matching = Path.Combine(dir, "matching.txt");
				File.WriteAllLines(matching, new[] { "!Series_geo_accession\t\"GSE1\"", "!Series_title\t\"A study\"" });
				var other = Path.Combine(dir, "other.txt");
				File.WriteAllLines(other, new[] { "!series_title\t\"wrong case\"", "ID_REF\tGSM1" });

				Assert.Equal(ValidationStatus.Validated, run(check, matching));
				Assert.Equal(ValidationStatus.None, run(check, other)); // FileTypeManager takes a file when CheckStatus != 0
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		private static ValidationStatus run(TypeCheck check, string path)
		{
			var pars = new FileCheckPars(null, null, false) { TestMode = true, TypeCheckerOnly = true, TestingTypeCheck = check };
			var file = pars.TestingTypeCheck.CreateInputFile(path, pars);
			file.Validate();
			return file.CheckStatus;
		}

		private static void setVariable(VariableBlock block, string name)
		{
			block.ReturnValueType = VariableBlock.ValueType.Variable;
			block.SelectedKey = name;
		}
	}
}
