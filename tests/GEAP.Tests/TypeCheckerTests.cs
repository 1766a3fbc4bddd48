using System.Linq;
using System.Text.RegularExpressions;
using GeapCommon.Data;
using TypeCheckerCore;
using TypeCheckerCore.Managers;
using Xunit;

namespace GEAP.Tests
{
	public class TypeCheckerTests
	{
		// Running a check needs GEAP's TypeCheck (TypeCheckKit.cs), which does not compile yet: this test stops at the
		// program GEAP would read back from a compiled .gtcheck file.
		[Fact]
		public void ACompiledTypeCheckReadsBackWithItsBlocksAndValues()
		{
			var manager = new BlocksManager();
			var data = new TypeCheckerData { Name = "Series matrix", ID = "series_matrix", FileExtension = "TXT" };
			data.GlobalStrings.Add(new GlobalVar<string> { Key = "line", Value = "" });
			data.GlobalRegexes.Add(new GlobalVar<Regex> { Key = "title", Value = new Regex("^!Series_title", RegexOptions.IgnoreCase) });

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

			var back = TypeCheckerData.Decompile(data.Compile());

			Assert.Equal("series_matrix", back.ID);
			Assert.Equal("line", back.GlobalStrings.Single().Key);
			Assert.Equal("^!Series_title", back.GlobalRegexes.Single().Value.ToString());
			Assert.Equal(RegexOptions.IgnoreCase, back.GlobalRegexes.Single().Value.Options);

			var backLoop = Assert.IsType<LoopBlock>(back.CheckerBlocks.Single());
			Assert.Equal("readlines", backLoop.ID);
			Assert.Equal(VariableBlock.ValueType.Variable, backLoop.Data.Single().ReturnValueType);
			Assert.Equal("line", backLoop.Data[0].SelectedKey);

			var backTest = Assert.IsType<TestBlock>(backLoop.DoBlocks.Single());
			Assert.Same(backLoop, backTest.Parent);
			Assert.Equal(new[] { "validatefile", "exitcycle" }, backTest.ThenBlocks.Select(b => b.ID));
			Assert.Same(backTest, backTest.ThenBlocks[1].Parent);
			Assert.Empty(backTest.ElseBlocks);

			var backCondition = Assert.IsType<BoolBlock>(backTest.Data.Single());
			Assert.Equal(VariableBlock.ValueType.Reference, backCondition.ReturnValueType);
			Assert.Equal("textcontains", backCondition.SelectedKey);
			Assert.Equal("line", backCondition.Data[0].SelectedKey);
			Assert.Equal(1, ((EnumBlock)backCondition.Data[1]).SelectedIndex);
			Assert.Equal("!Series_title", ((TextBlock)backCondition.Data[2]).Value);
			Assert.Equal(1, ((EnumBlock)backCondition.Data[3]).SelectedIndex);

			var backValidate = backTest.ThenBlocks[0];
			Assert.True(((BoolBlock)backValidate.Data.Single()).Value);
			Assert.Equal(validate.Description, backValidate.Description);
		}

		private static void setVariable(VariableBlock block, string name)
		{
			block.ReturnValueType = VariableBlock.ValueType.Variable;
			block.SelectedKey = name;
		}
	}
}
