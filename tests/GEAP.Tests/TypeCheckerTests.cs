using System;
using System.IO;
using System.Linq;
using GEAP.Classes.Base.IO;
using GEAP.Enums;
using GEAP.StaticMethods.Locals;
using GEAP.TypeChecker;
using GeapCommon.Data;
using GeapCommon.Extensions;
using TypeCheckerCore;
using TypeCheckerCore.Managers;
using Xunit;

namespace GEAP.Tests
{
	/// <summary>
	/// No StartedGeap fixture: the checks are built and run without a started GEAP.
	/// </summary>
	public class TypeCheckerTests
	{
		private static readonly string _data = Path.Combine(StartedGeap.RepoDir, "tests/GEAP.Tests/data/typecheck");

		// The check is written to a .gtcheck file, read back as FileTypeManager loads the User folder's type checks, and
		// run on each file as FileTypeManager runs a type check under test (FileCheckPars with TestingTypeCheck).
		[Fact]
		public void ATypeCheckReadBackFromItsFileAcceptsAMatchingFileAndRejectsAnother()
		{
			// BlocksManager supplies the block templates that are picked by ID below.
			var manager = new BlocksManager();
			var data = new TypeCheckerData { Name = "Series matrix", ID = "series_matrix", FileExtension = "TXT" };
			// The global variable the loop writes each line into and the condition reads.
			data.GlobalStrings.Add(new GlobalVar<string> { Key = "line", Value = "" });

			// for each line: if the line starts with "!Series_title" (matching case), validate the file and stop
			var loop = (LoopBlock)manager.GetCheckerBlocksByType<LoopBlock>().Single(b => b.ID == "readlines");
			setVariable(loop.Data[0], "line");

			var test = (TestBlock)manager.GetCheckerBlocksByType<TestBlock>().Single(b => b.ID == "istrue");
			var condition = (BoolBlock)test.Data[0];
			var contains = manager.GetBlocksByType<BoolBlock, VariableBlock>().Single(b => b.ID == "textcontains");
			// The test's condition is turned into textcontains: its ID, key and content are
			// replaced, so Data indexes the textcontains slots from here on.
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
			// The test runs once per line; validate and then exit run only when it holds.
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
				// Differs from the matching file only by the case of "series", which the condition
				// is set to respect.
				File.WriteAllLines(other, new[] { "!series_title\t\"wrong case\"", "ID_REF\tGSM1" });

				Assert.Equal(ValidationStatus.Validated, run(check, matching));
				Assert.Equal(ValidationStatus.None, run(check, other)); // FileTypeManager takes a file when CheckStatus != 0

				// The blocks after an exit in the loop's body do not run: validate each line before the title line.
				test.ThenBlocks.Remove(validate);
				// Appended after the test, so validate runs only for lines on which the test did
				// not exit.
				loop.DoBlocks.Add(validate);
				// Recompiled and read back again, since the earlier check was made from the old
				// file.
				File.WriteAllBytes(checkPath, data.Compile());
				var titleFirst = Path.Combine(dir, "title_first.txt");
				File.WriteAllLines(titleFirst, new[] { "!Series_title\t\"A study\"" });
				Assert.Equal(ValidationStatus.None, run(TypeCheck.CreateFromFile(checkPath), titleFirst));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		// Utilities' file checker: a type defined in the editor (data/typecheck/simple_expression.xml, saved by it) and
		// compiled into User/typecheck as the editor's "Compile" does is recognised by the program's file types once
		// they are updated, as the file checker's "Update" and the compile do.
		[Fact]
		public void TheFileCheckerRecognisesAFileOfATypeCompiledIntoTheUserFolderAfterUpdatingTheFileTypes()
		{
			var data = TypeCheckerData.FromFile(Path.Combine(_data, "simple_expression.xml"));
			var sample = Path.Combine(_data, "study1.sxp");
			var dataDir = Path.Combine(Path.GetTempPath(), "geap-tc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dataDir);
			// FileTypeManager reads user checks from this folder; only the compiled file is
			// deleted afterwards.
			Directory.CreateDirectory(Directories.UserTypeCheckerDir);
			var checkPath = Directories.UserTypeCheckerDir + "/" + data.ID + ".gtcheck";
			try
			{
				// An empty data folder, so before the compile the sample matches no type.
				var manager = new FileTypeManager(dataDir, null);
				Assert.Null(manager.GetFileCheckTypeBasedOnInput(sample));

				File.WriteAllBytes(checkPath, data.Compile());
				// Without UpdateFileTypes the manager keeps the set it loaded at construction.
				manager.UpdateFileTypes();

				var check = Assert.IsType<TypeCheck>(manager.GetFileCheckTypeBasedOnInput(sample));
				Assert.Equal("simple_expression", check.ID);
				Assert.Equal(ValidationStatus.Validated, TypeCheck.EncapsulateCheckedFile(sample, check).CheckStatus);
			}
			finally
			{
				File.Delete(checkPath);
				Directory.Delete(dataDir, true);
			}
		}

		// The compile's ID clash: the file types keep one type check per ID, so a second compile of a type whose ID is
		// already loaded only counts once the ID is renamed as the compile offers, and the renamed ID is in the file.
		[Fact]
		public void ATypeCompiledUnderALoadedIdCountsOnlyOnceItsIdIsRenamed()
		{
			var data = TypeCheckerData.FromFile(Path.Combine(_data, "simple_expression.xml"));
			var dir = Path.Combine(Path.GetTempPath(), "geap-tc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				File.WriteAllBytes(Path.Combine(dir, data.ID + ".gtcheck"), data.Compile());
				// Same ID under another file name; the assertion below shows only one is kept.
				File.WriteAllBytes(Path.Combine(dir, "copy.gtcheck"), data.Compile());
				var manager = new FileTypeManager(dir, null);
				Assert.Equal(new[] { "simple_expression" }, manager.TypeChecks.Keys.Where(k => k.StartsWith("simple_expression")));

				// Gives "simple_expression 2", the next name not already among the loaded keys.
				data.ID = data.ID.RenameNextIfExists(manager.TypeChecks.Keys, 2);
				File.WriteAllBytes(Path.Combine(dir, data.ID + ".gtcheck"), data.Compile());
				manager.UpdateFileTypes();
				Assert.Equal(new[] { "simple_expression", "simple_expression 2" }, manager.TypeChecks.Keys.Where(k => k.StartsWith("simple_expression")).OrderBy(k => k));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}


		private static ValidationStatus run(TypeCheck check, string path)
		{
			// TestingTypeCheck makes the input file run this check instead of the manager's loaded
			// ones.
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
