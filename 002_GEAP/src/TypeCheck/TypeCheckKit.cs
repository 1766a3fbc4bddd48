/*
 * Runs a user-built file checker: a tree of action, test and loop blocks plus typed global
 * variables decides whether an input file matches a data type, and the load step then processes
 * matching files through R. ElementParse walks the block tree once in the constructor. It binds
 * each block ID to a static method found by reflection and each argument to a value, variable or
 * computed reference block. Each file gets its own copy of the blocks from CopyFor, which sets
 * every block's Parent to that CheckedFile. RunBlocks and RunBlocksAsLoop execute them, and the
 * file's LoopDegree decides whether exit and continue signals end a loop or are ignored.
 */
using GEAP.Classes.Base.CodeGeneration;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Enums;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Locals.Biobase;
using GEAP.StaticMethods.Locals.FileChecking;
using GEAP.TypeChecker.BlockMethods;
using GeapCommon.Extensions;
using GeapSDK.Language;
using REnvironment;
using REnvironment.Objects;
using RGeapAPI.CodeGeneration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TypeCheckerCore;

namespace GEAP.TypeChecker
{
    public class TypeCheck : FileCheck<CheckedFile>
    {
        #region TypeCheckInternals
        /// <summary>
        /// Each method here drives the loop of a LoopBlock. On every pass it sets its output
        /// variables, calls RunBlocksAsLoop on the do-blocks, leaves the loop on ExitLoop and
        /// returns Cancel at once on Cancel. ContinueLoop is not tested, so it only cuts the
        /// current pass short and the next pass starts normally. The "__" prefix is what
        /// compileMethods looks for; the rest of the name is the key a loop element's ID must
        /// match.
        /// </summary>
        private static class LoopMethods
        {
            private static MethodResponse __while(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                // The condition block is evaluated again before every pass, so blocks inside the
                // loop can end it by changing the variable it reads. If it is false on entry, the
                // do-blocks never run.
                while (args[0].VarValue<bool>())
                {
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            private static MethodResponse __dowhile(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                // The condition is read only after a pass, so the do-blocks always run at least
                // once, even when the condition is false from the start.
                do
                {
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;

                } while (args[0].VarValue<bool>());

                return MethodResponse.OK;
            }

            /// <summary>
            /// Reads the checked file in chunks of up to the given number of characters, putting
            /// each chunk into the output variable before a pass. For example, a length of 4 on a
            /// 10-character file gives "abcd", "efgh" and then the shorter "ij". A length of 0
            /// makes the first Read return 0, so the loop never runs.
            /// </summary>
            private static MethodResponse __readchars(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var length = args[0].VarValue<int>();
                var outString = (LocalVariableBlock<string>)args[1];
                var buffer = new char[length];
                // The file is opened read-only with FileShare.Read, so other readers are not
                // blocked while the loop runs. SequentialScan hints that the file is read front to
                // back.
                using (var fileStream = new System.IO.FileStream(checkedFile.FilePath, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read, System.IO.FileShare.Read,0x1000,System.IO.FileOptions.SequentialScan))
                using (var sr = new System.IO.StreamReader(fileStream))
                {
                    int read;
                    // Both tests are needed: EndOfStream ends the loop on an empty file or after
                    // the last chunk, and a zero-length read ends it for a zero-length buffer.
                    while (!sr.EndOfStream && (read = sr.Read(buffer, 0, length)) > 0)
                    {
                        // Only the characters actually read are copied, so a short final read does
                        // not carry over leftover characters from the previous chunk.
                        var chars = new string(buffer, 0, read);
                        outString.SetValue(chars);
                        var response = blocks.RunBlocksAsLoop();
                        if (response == MethodResponse.ExitLoop) break;
                        if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                    }
                }

                return MethodResponse.OK;
            }

            private static MethodResponse __readlines(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var outString = (LocalVariableBlock<string>)args[0];
                // File.ReadLines streams lines lazily, so breaking out of the loop early stops
                // reading the rest of the file.
                var lines = System.IO.File.ReadLines(checkedFile.FilePath);

                foreach (var line in lines)
                {
                    outString.SetValue(line);
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            private static MethodResponse __readlinecount( CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args )
            {
                var lines = args[ 0 ].VarValue<int>() - 1;
                var count = args[ 1 ].VarValue<int>();
                var outString = (LocalVariableBlock<string>)args[2];
                var lineBlock = System.IO.File.ReadLines( checkedFile.FilePath ).Skip( lines );
                var counter = 0;

                foreach( var line in lineBlock )
                {
                    counter++;
                    outString.SetValue( line );
                    var response = blocks.RunBlocksAsLoop();
                    if( response == MethodResponse.Cancel ) return MethodResponse.Cancel;
                    // The count is checked only after a line has been processed, so a count of 0
                    // or less still processes one line. Cancel is tested before ExitLoop here,
                    // unlike the other loops, but either way the loop ends.
                    if( response == MethodResponse.ExitLoop || counter >= count ) break;
                }

                return MethodResponse.OK;
            }

            /// <summary>
            /// Walks tab-separated rows from a 1-based start line, giving each row's cells as a new
            /// list. Mode 0 stops at the first row whose cell count differs from the starting row.
            /// Mode 1 stops at the first blank row. Any other mode reads to the end of the file.
            /// </summary>
            private static MethodResponse __readtable(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                int lines = args[0].VarValue<int>() - 1;
                int mode = args[1].VarValue<int>();
                var outString = (LocalVariableBlock<ICollection<string>>)args[2];

                var lineBlock = System.IO.File.ReadLines(checkedFile.FilePath).Skip( lines );

                // FirstOrDefault enumerates the lazy sequence apart from the foreach below. The
                // starting row is measured here and then also processed as the first row of the
                // loop, so in mode 0 it always passes the width test.
                int countCells = lineBlock.FirstOrDefault().Split('\t').Length;

                foreach (var line in lineBlock)
                {
                    // In mode 1, a row of only spaces or tabs counts as blank and ends the table,
                    // even though splitting it would give cells.
                    if (mode == 1 && string.IsNullOrWhiteSpace(line))
                        break;

                    var cells = line.Split('\t');

                    // Example for mode 0: with a start row of "a\tb\tc" (3 cells), a later row
                    // "x\ty" (2 cells) stops the loop before that row reaches the do-blocks.
                    if (mode == 0 && countCells != cells.Length)
                        break;

                    outString.SetValue(cells.ToList());
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            /// <summary>
            /// Like __readtable, but it drops the cells before a 1-based start column and parses
            /// the rest as numbers. Mode 0 stops when a row's width changes, mode 1 stops at a
            /// blank row, and other modes read to the end.
            /// </summary>
            private static MethodResponse __readnumtable( CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args )
            {
                int lines = args[ 0 ].VarValue<int>() - 1;
                int mode = args[ 1 ].VarValue<int>();
                // A start column of 2 gives Skip(1), so the first tab-separated cell of every row
                // is dropped before parsing.
                int startCol = args[ 2 ].VarValue<int>() - 1;
                var outNumbers = (LocalVariableBlock<ICollection<float>>)args[ 3 ];
                float invalVal = args[ 4 ].VarValue<float>();

                var lineBlock = System.IO.File.ReadLines( checkedFile.FilePath ).Skip( lines );
                // The expected width counts only the columns from startCol on. For a first row of
                // 5 cells and startCol 1 (value 2), columns is 4.
                int columns = lineBlock.FirstOrDefault().Split( '\t' ).Length - startCol;
                bool ignoreInvalids = mode == 0;
                bool treatBlankAsStop = mode == 1;

                // Parsing uses the invariant culture, so "1.5" parses but "1,5" or "NA" does not.
                // Every cell that fails to parse becomes the caller-given invalid value instead of
                // stopping the row.
                float onInvalid( string cell )
                {
                    if( float.TryParse( cell, NumberStyles.Float, CultureInfo.InvariantCulture, out float num ) )
                    {
                        return num;
                    }
                    else
                    {
                        return invalVal;
                    }
                }
                
                foreach( var line in lineBlock )
                {
                    if( treatBlankAsStop && string.IsNullOrWhiteSpace( line ) )
                        break;

                    var numArray = line.Split( '\t' ).Skip( startCol ).Select( onInvalid ).ToArray();

                    // Despite its name, ignoreInvalids holds for mode 0, and it stops the loop at
                    // the first row whose parsed width differs from the expected width. Cells that
                    // fail to parse still count toward the width, because they were replaced
                    // rather than removed.
                    if( ignoreInvalids && columns != numArray.Length )
                        break;

                    // Each row gets a fresh array, so a list stored from a previous pass is not
                    // overwritten.
                    outNumbers.SetValue( numArray );
                    var response = blocks.RunBlocksAsLoop();
                    if( response == MethodResponse.ExitLoop ) break;
                    if( response == MethodResponse.Cancel ) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }   

            /// <summary>
            /// Both bounds are inclusive: a start of 1 and an end of 3 sets the output to 1, 2 and
            /// 3. A start above the end runs nothing. The bounds are read once, so changing their
            /// variables inside the loop does not change the range.
            /// </summary>
            private static MethodResponse __forloopvar(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var start = args[0].VarValue<int>();
                var end = args[1].VarValue<int>();
                var outNumber = (LocalVariableBlock<int>)args[2];

                for (int i = start; i <= end; i++)
                {
                    outNumber.SetValue(i);
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            /// <summary>
            /// Same counting as __forloopvar, but the counter is not exposed, so it simply repeats
            /// the do-blocks end - start + 1 times.
            /// </summary>
            private static MethodResponse __forloop(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var start = args[0].VarValue<int>();
                var end = args[1].VarValue<int>();

                for (int i = start; i <= end; i++)
                {
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            /// <summary>
            /// Iterates a text collection and also exposes a running index that begins at
            /// startIndex. With startIndex 1, items "a" and "b" come out as ("a", 1) and ("b", 2).
            /// </summary>
            private static MethodResponse __forlooparray(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var enumerable = args[0].VarValue<ICollection<string>>();
                var outString = (LocalVariableBlock<string>)args[1];
                var outIndex = (LocalVariableBlock<int>)args[2];
                var startIndex = args[3].VarValue<int>();

                // The list is enumerated directly, so blocks inside the loop that add to or remove
                // from this same List<string> would make List's enumerator throw on the next step.
                foreach (var (item, index) in enumerable.Select((it, i) => (it, i + startIndex)))
                {
                    outString.SetValue(item);
                    outIndex.SetValue(index);
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            private static MethodResponse __forlooplist(CheckBlockCollection blocks, CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var enumerable = args[0].VarValue<ICollection<string>>();
                var outString = (LocalVariableBlock<string>)args[1];

                foreach (var item in enumerable)
                {
                    outString.SetValue(item);
                    var response = blocks.RunBlocksAsLoop();
                    if (response == MethodResponse.ExitLoop) break;
                    if (response == MethodResponse.Cancel) return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }
        }

        /// <summary>
        /// Methods called by ActionBlock. Most change a variable or state on the CheckedFile and
        /// return OK. ContinueLoop, ExitLoop and Cancel are returned only by the flow-control
        /// members and by a cancelled download. Arguments arrive in the order of the element's data
        /// blocks, and output arguments are cast directly to LocalVariableBlock, so a block of
        /// another kind there throws InvalidCastException.
        /// </summary>
        private static class ActionMethods
        {
            /// <summary>
            /// Returns ContinueLoop. RunBlocks passes it up only when LoopDegree is above zero, so
            /// outside any loop it has no effect.
            /// </summary>
            private static MethodResponse __continuecycle(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                return MethodResponse.ContinueLoop;
            }

            /// <summary>
            /// Reads and writes the same local variable, so a value of 5 becomes 4. Incrementing in
            /// __intinc works the same way.
            /// </summary>
            private static MethodResponse __intdec(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var target = (LocalVariableBlock<int>)args[0];
                target.SetValue(target.GetValue() - 1);
                return MethodResponse.OK;
            }

            private static MethodResponse __intinc(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var target = (LocalVariableBlock<int>)args[0];
                target.SetValue(target.GetValue() + 1);
                return MethodResponse.OK;
            }

            /// <summary>
            /// Returns ExitLoop. Inside a loop it propagates up through RunBlocks and
            /// RunBlocksAsLoop until a loop method sees it and breaks.
            /// </summary>
            private static MethodResponse __exitcycle(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                return MethodResponse.ExitLoop;
            }

            private static MethodResponse __timerstart(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                checkedFile.TimerWatch.Start();
                return MethodResponse.OK;
            }

            /// <summary>
            /// Stop followed by Reset clears the elapsed time, so the next timer read gives 0.
            /// __timerpause only stops the timer and keeps the elapsed time, so a later
            /// __timerstart resumes from it.
            /// </summary>
            private static MethodResponse __timerstop(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                checkedFile.TimerWatch.Stop();
                checkedFile.TimerWatch.Reset();
                return MethodResponse.OK;
            }

            private static MethodResponse __timerpause(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                checkedFile.TimerWatch.Stop();
                return MethodResponse.OK;
            }

            /// <summary>
            /// The dictionary indexer overwrites an earlier value stored under the same name
            /// instead of throwing.
            /// </summary>
            private static MethodResponse __attachinfo(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var attName = args[0].VarValue<string>();
                var attValue = args[1].VarValue<string>();
                checkedFile.AttachedInfo[attName] = attValue;
                return MethodResponse.OK;
            }

            /// <summary>
            /// ToList reads the whole file into memory at once, unlike the streaming line loops.
            /// </summary>
            private static MethodResponse __readalllines(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var outString = (LocalVariableBlock<ICollection<string>>)args[0];
                var lines = System.IO.File.ReadLines(checkedFile.FilePath);
                outString.SetValue(lines.ToList());
                return MethodResponse.OK;
            }

            /// <summary>
            /// Count walks the whole file. A trailing newline does not add an empty last line,
            /// because ReadLines does not yield one.
            /// </summary>
            private static MethodResponse __countlines(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var outNumber = (LocalVariableBlock<int>)args[0];
                var lines = System.IO.File.ReadLines(checkedFile.FilePath);
                var count = lines.Count();
                outNumber.SetValue(count);
                return MethodResponse.OK;
            }

            private static MethodResponse __setregexvar(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var regex = ((IVariableBlock<CheckedFile.RegexVar>)args[0]).GetValue();
                var outRegex = (LocalVariableBlock<CheckedFile.RegexVar>)args[1];
                outRegex.SetValue(regex);

                return MethodResponse.OK;
            }
            
            /// <summary>
            /// Indices 0 and 1 copy the list into a new HashSet, which drops duplicates and
            /// detaches it from the source list. Indices 2 and 3 store the same List instance, so
            /// later changes to that list stay visible through the file. Any other index does
            /// nothing.
            /// </summary>
            private static MethodResponse __setprobeidlist(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var outString = ((IVariableBlock<List<string>>)args[0]).GetValue();
                var index = ((IVariableBlock<int>)args[1]).GetValue();
                switch (index)
                {
                    case 0: checkedFile.ProbeIdListNames = new HashSet<string>(outString);  break;
                    case 1: checkedFile.ProbeIdListIds = new HashSet<string>(outString);    break;
                    case 2: checkedFile.ProbeIdListGeneric = outString; break;
                    case 3: checkedFile.ProbeIdListOthers = outString; break;
                    default: break;
                }
                return MethodResponse.OK;
            }

            private static MethodResponse __setboolvar(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var boolValue = args[0].VarValue<bool>();
                var outBool = (LocalVariableBlock<bool>)args[1];
                outBool.SetValue(boolValue);

                return MethodResponse.OK;
            }

            private static MethodResponse __setintvar(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var intValue = args[0].VarValue<int>();
                var outInt = (LocalVariableBlock<int>)args[1];
                outInt.SetValue(intValue);

                return MethodResponse.OK;
            }

            private static MethodResponse __setnumvar(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var numValue = args[0].VarValue<float>();
                var outFloat = (LocalVariableBlock<float>)args[1];
                outFloat.SetValue(numValue);

                return MethodResponse.OK;
            }

            /// <summary>
            /// The integer is cast straight to the enum. A number with no matching member is stored
            /// as-is, without a check.
            /// </summary>
            private static MethodResponse __setsource(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var intValue = args[0].VarValue<int>();
                checkedFile.Source = (FileCheck.DataSource)intValue;
                return MethodResponse.OK;
            }

            private static MethodResponse __settextvar(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var strValue = args[0].VarValue<string>();
                var outString = (LocalVariableBlock<string>)args[1];
                outString.SetValue(strValue);

                return MethodResponse.OK;
            }

            /// <summary>
            /// Icon codes 1 to 4 select Error, Question, Warning and Information; any other code
            /// shows no icon. The box only offers OK, and the result is not kept.
            /// </summary>
            private static MethodResponse __showmessage(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var message = args[0].VarValue<string>();
                var title = args[1].VarValue<string>();
                var type = args[2].VarValue<int>();

                var iconType = MessageBoxIcon.None;
                switch (type)
                {
                    case 1: { iconType = MessageBoxIcon.Error; break; }
                    case 2: { iconType = MessageBoxIcon.Question; break; }
                    case 3: { iconType = MessageBoxIcon.Warning; break; }
                    case 4: { iconType = MessageBoxIcon.Information; break; }
                    default:break;
                };

                Helpers.BackgroundThreadMessageBox(checkedFile.Owner, checkedFile.Owner, message, title,
                    MessageBoxButtons.OK, iconType);

                return MethodResponse.OK;
            }

            /// <summary>
            /// Whatever the input box returns is stored in the output variable as given, so
            /// cancelling the box stores whatever it returns in that case.
            /// </summary>
            private static MethodResponse __getusertext(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var message = args[0].VarValue<string>();
                var title = args[1].VarValue<string>();
                var content = args[2].VarValue<string>();
                var outText = (LocalVariableBlock<string>)args[3];

                var response = Helpers.BackgroundThreadInputBox(checkedFile.Owner, checkedFile.Owner,
                    title, message, content);

                outText.SetValue(response);

                return MethodResponse.OK;
            }

            /// <summary>
            /// Both this and __return end the run with Cancel, which every caller up the chain
            /// passes on. Only this one also calls DoCancellation on the file, so its effects on
            /// the file apply only here.
            /// </summary>
            private static MethodResponse __cancel(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                checkedFile.DoCancellation();
                return MethodResponse.Cancel;
            }

            private static MethodResponse __return(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                return MethodResponse.Cancel;
            }

            /// <summary>
            /// Index 0 and any unknown index select Series; 1 to 4 select Sample, Annotation,
            /// Platform and Extra. The flag for that type is stored in HasToCheckTypes, overwriting
            /// its earlier value.
            /// </summary>
            private static MethodResponse __includeignorechecks(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                bool val = args[0].VarValue<bool>();
                int enumIndex = args[1].VarValue<int>();

                GeoType type = GeoType.Series;
                switch (enumIndex)
                {
                    case 1: type = GeoType.Sample; break;
                    case 2: type = GeoType.Annotation;break;
                    case 3: type = GeoType.Platform; break;
                    case 4: type = GeoType.Extra; break;
                    default:break;
                }

                checkedFile.HasToCheckTypes[type] = val;
                return MethodResponse.OK;
            }

            /// <summary>
            /// Changes the given collection in place. If it is a List&lt;string&gt;, index 1
            /// inserts at the front and any other index appends. Any other collection type just
            /// gets Add, so its own ordering rules apply.
            /// </summary>
            private static MethodResponse __addtolist(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var val = args[0].VarValue<string>();
                var listIndex = args[1].VarValue<int>();
                var lista = args[2].VarValue<ICollection<String>>();

                switch (lista)
                {
                    case List<string> typeAssert:
                        if (listIndex == 1)
                        {
                            typeAssert.Insert(0, val);
                        }
                        else
                        {
                            typeAssert.Add(val);
                        }
                        break;
                    default:
                        lista.Add(val);
                        break;
                }

                return MethodResponse.OK;
            }

            /// <summary>
            /// The three progress methods only set properties on the file. Any display of them is
            /// left to that object.
            /// </summary>
            private static MethodResponse __progressmessage(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var message = args[0].VarValue<string>();
                checkedFile.ProgressMessage = message;
                return MethodResponse.OK;
            }

            private static MethodResponse __progresspercent(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var message = args[0].VarValue<float>();
                checkedFile.ProgressPercentage = message;
                return MethodResponse.OK;
            }

            private static MethodResponse __progressmessageandpercent(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var percentage = args[0].VarValue<float>();
                var message = args[1].VarValue<string>();
                checkedFile.ProgressPercentage = percentage;
                checkedFile.ProgressMessage = message;
                return MethodResponse.OK;
            }

            /// <summary>
            /// The R package load runs synchronously on the calling thread before the next block
            /// starts.
            /// </summary>
            private static MethodResponse __loadlibrary(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var library = args[0].VarValue<string>();
                RCommands.LoadRequiredPackages(library);
                return MethodResponse.OK;
            }

            /// <summary>
            /// Runs the R command and stores its output lines as a new list. __getrscriptvalue
            /// instead takes one value as text, __runrscript runs a command without keeping output,
            /// and __tryrscript goes through TryRunCommand.
            /// </summary>
            private static MethodResponse __getscriptlist(CheckedFile checkedFile, params IVariableBlock[] args)
            {   
                var command = args[0].VarValue<string>();
                var outText = (LocalVariableBlock<ICollection<string>>)args[1];

                var response = RCommands.RConsole.GetCommandOutputLines(command);
                outText.SetValue(response.ToList());

                return MethodResponse.OK;
            }

            private static MethodResponse __getrscriptvalue(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var command = args[0].VarValue<string>();
                var outText = (LocalVariableBlock<string>)args[1];

                var response = RCommands.RConsole.GetSingleValue<string>(command);
                outText.SetValue(response);

                return MethodResponse.OK;
            }

            private static MethodResponse __runrscript(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var command = args[0].VarValue<string>();
                RCommands.RConsole.RunCommand(command); 
                return MethodResponse.OK;
            }

            private static MethodResponse __tryrscript(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var command = args[0].VarValue<string>();
                RCommands.RConsole.TryRunCommand(command);
                return MethodResponse.OK;
            }

            /// <summary>
            /// Sets the file's validated flag; the "filevalidated" bool reference reads it back.
            /// </summary>
            private static MethodResponse __validatefile(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value = args[0].VarValue<bool>();
                checkedFile.SetValidated(value);
                return MethodResponse.OK;
            }

            /// <summary>
            /// Builds dependencies from a type given as a bit position: argument 3 of 2 becomes the
            /// flag value 4 (1 &lt;&lt; 2). A dependency is created for each flag GetFlags yields
            /// that has a case below. Flags without a case are skipped by continue, so nothing is
            /// added for them.
            /// </summary>
            private static MethodResponse __dependencyadd(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var id = args[0].VarValue<string>();
                var firstDep = args[1].VarValue<bool>();
                var infoType = (FileCheck.InfoType)args[2].VarValue<int>();
                // The shift uses only the low five bits of the count, as C# does for int, so a
                // position of 33 behaves like 1.
                var flaggedType = 1 << args[3].VarValue<int>();
                var renameGroup = (RenameGroupOnSolve)args[4].VarValue<int>();

                foreach (var valueType in ((DependencyType)flaggedType).GetFlags())
                {
                    FileDependency fileDependency;
                    switch (valueType)
                    {
                        case DependencyType.GroupName:
                            {
                                fileDependency = new GroupNameDependency(id, firstDep, infoType);
                                break;
                            }
                        case DependencyType.RPackage:
                            {
                                fileDependency = new RPackageNameDependency(id, BiocPackageType.Auto, firstDep);
                                break;
                            }
                        case DependencyType.ProbeArrayIDs:
                            {
                                fileDependency = new ProbesDependency(firstDep, infoType)
                                {
                                    ProbeFieldType = ProbeDependencyType.ProbeArrayID
                                };
                                break;
                            }
                        case DependencyType.ProbeNames:
                            {
                                fileDependency = new ProbesDependency(firstDep, infoType)
                                {
                                    ProbeFieldType = ProbeDependencyType.ProbeName
                                };
                                break;
                            }
                        // Header-info and association flags both produce a
                        // GeoAssociationDependency with the same arguments.
                        case DependencyType.GeoHeaderInfo:
                        case DependencyType.GeoAssociation:
                            {
                                fileDependency = new GeoAssociationDependency(id, firstDep, infoType);
                                break;
                            }
                        default:
                            {
                                continue;
                            }
                    }

                    // This runs only for flags that reached a case, because the default branch
                    // skips ahead, so fileDependency is always assigned here.
                    fileDependency.RenameGroupOnSolve = renameGroup;
                    checkedFile.Dependencies.Add(fileDependency);
                }

                return MethodResponse.OK;
            }

            /// <summary>
            /// Downloads a remote file into the temporary directory and reports progress through
            /// the file. Progress is reset to 0 and the status set before the remote name and size
            /// are fetched.
            /// </summary>
            private static MethodResponse __downloadfile(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var sourcePath = args[0].VarValue<string>();
                StaticMethods.Locals.Directories.CreateTempDir();

                checkedFile.DownloadProgress = 0;
                checkedFile.DownloadStatus = true;

                GeoWeb.GetDownloadFileInfo(sourcePath, out string remoteFileName, out long remoteFileSize);
                // SafeGetNewFilePath is given the temp path built from the remote file name,
                // falling back to the text "file" through OrIfEmpty.
                var filePath = StaticMethods.Locals.Directories.SafeGetNewFilePath(StaticMethods.Locals.Directories.ToTempDir(remoteFileName.OrIfEmpty("file")));

                try
                {
                    WebOperations.DownloadFileSync(sourcePath, filePath, checkedFile, remoteFileSize);
                }
                catch (OperationCanceledException)
                {
                    if (System.IO.File.Exists(filePath))
                    {
                        StaticMethods.Locals.Directories.DeleteFileIfAvailable(filePath);
                    }
                    return MethodResponse.Cancel;
                }

                checkedFile.FinalizeDownload();
                return MethodResponse.OK;
            }

            /// <summary>
            /// Fetches a URL's body as text into the output variable. The request is run through
            /// GeoWeb.DoWebConnection, with the proxy and timeout set from GeoWeb before sending.
            /// </summary>
            private static MethodResponse __downloadstring(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var url = args[ 0 ].VarValue<string>();
                var outString = (LocalVariableBlock<string>)args[1];

                GeoWeb.DoWebConnection(() =>
                {
                    var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                    GeoWeb.ConfigureProxy(request);
                    request.Timeout = GeoWeb.ConnectTimeout;

                    // The three using blocks dispose the reader, stream and response in reverse
                    // order, even if ReadToEnd throws.
                    using (var response = (System.Net.HttpWebResponse)request.GetResponse())
                    using (var responseStream = response.GetResponseStream())
                    using (var reader = new System.IO.StreamReader(responseStream))
                    {
                        outString.SetValue(reader.ReadToEnd());
                        return;
                    }
                });

                return MethodResponse.OK;
            }

            /// <summary>
            /// SuperGlobals is static, so a value set here can be read by any checker and any file
            /// in the process until it is overwritten. Null key or value become empty text before
            /// storing.
            /// </summary>
            private static MethodResponse __setsuperglobal(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var globalValue = args[0].VarValue<string>() ?? "";
                var globalKey = args[1].VarValue<string>() ?? "";

                SuperGlobals[globalKey] = globalValue;

                return MethodResponse.OK;
            }

            private static MethodResponse __waitsleep(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var sleepTime = args[0].VarValue<int>();
                // A sleep of 0 is raised to 1 ms, so the thread always blocks for at least a
                // moment instead of only yielding.
                if (sleepTime == 0) sleepTime = 1;
                System.Threading.Thread.Sleep(sleepTime);
                return MethodResponse.OK;
            }
        }

        /// <summary>
        /// Builds the runtime block tree from the stored element tree. The three method tables are
        /// filled by reflection the first time a block of that kind is met, then reused for every
        /// later checker. Lookups use the element's ID, so an ID without a matching "__" method
        /// throws KeyNotFoundException during construction.
        /// </summary>
        private static class ElementParse
        {
            private static Dictionary<string, Func<CheckedFile, IVariableBlock[], MethodResponse>> _actionMethods;
            private static Dictionary<string, Func<CheckedFile, IVariableBlock[], MethodResponse>> _testMethods;
            private static Dictionary<string, Func<CheckBlockCollection, CheckedFile, IVariableBlock[], MethodResponse>> _loopMethods;

            /// <summary>
            /// Unknown element kinds give null, which CheckBlockCollection.Add ignores, so they
            /// drop out of the tree silently.
            /// </summary>
            public static CheckBlock GetCheckBlock(CheckerBlock element)
            {
                switch (element)
                {
                    case TypeCheckerCore.ActionBlock ab: return getActionBlock(ab);
                    case TypeCheckerCore.TestBlock tb: return getTestBlock(tb);
                    case TypeCheckerCore.LoopBlock lb: return getLoopBlock(lb);
                    default: return null;
                }
            }

            public static List<IVariableBlock> GetBlocks(VariableBlock element)
            {
                return getBlocks(element);
            }

            private static void initializeActionMethods()
            {
                _actionMethods = compileMethods<Func<CheckedFile, IVariableBlock[], MethodResponse>>(typeof(ActionMethods));
            }

            private static void initializeTestMethods()
            {
                _testMethods = compileMethods<Func<CheckedFile, IVariableBlock[], MethodResponse>>(typeof(TestMethods));
            }

            private static void initializeLoopMethods()
            {
                _loopMethods = compileMethods<Func<CheckBlockCollection, CheckedFile, IVariableBlock[], MethodResponse>>(typeof(LoopMethods));
            }

            /// <summary>
            /// Collects static non-public methods named "__something" and keys them by the name
            /// without the prefix: "__readlines" becomes "readlines". CreateDelegate throws if a
            /// method's signature does not fit TMethod, and duplicate names would make ToDictionary
            /// throw.
            /// </summary>
            private static Dictionary<string, TMethod> compileMethods<TMethod>(Type classType)
                => classType.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                            .Where(m => m.Name.StartsWith("__")).ToDictionary(m => m.Name.Substring(2), m => (TMethod)(object)Delegate.CreateDelegate(typeof(TMethod), m));

            private static ActionBlock getActionBlock(TypeCheckerCore.ActionBlock element)
            {
                if (_actionMethods == null) initializeActionMethods();
                var key = element.ID;

                var checkMethod = _actionMethods[key];
                var elements = getBlocks(element);
                return new ActionBlock(checkMethod, elements.ToArray());
            }

            private static TestBlock getTestBlock(TypeCheckerCore.TestBlock element)
            {
                if (_testMethods == null) initializeTestMethods();
                var key = element.ID;

                var checkMethod = _testMethods[key];
                var elements = getBlocks(element);

                var result = new TestBlock(checkMethod, elements.ToArray());

                // Then- and else-branches are built by recursing through GetCheckBlock, so tests
                // and loops can nest to any depth.
                foreach (var blockElement in element.ThenBlocks)
                {
                    var innerBlock = GetCheckBlock(blockElement);
                    if (innerBlock == null) continue;
                    result.ThenBlocks.Add(innerBlock);
                }

                foreach (var blockElement in element.ElseBlocks)
                {
                    var innerBlock = GetCheckBlock(blockElement);
                    if (innerBlock == null) continue;
                    result.ElseBlocks.Add(innerBlock);
                }

                return result;
            }


            private static LoopBlock getLoopBlock(TypeCheckerCore.LoopBlock element)
            {
                if (_loopMethods == null) initializeLoopMethods();
                var key = element.ID;

                var checkMethod = _loopMethods[key];
                var elements = getBlocks(element);
                var result = new LoopBlock(checkMethod, elements.ToArray());

                foreach (var blockElement in element.DoBlocks)
                {
                    var innerBlock = GetCheckBlock(blockElement);
                    if (innerBlock == null) continue;
                    result.DoBlocks.Add(innerBlock);
                }

                return result;
            }

            /// <summary>
            /// Each data item is cast to VariableBlock by the foreach. Items of kinds
            /// getBlockByType does not handle are skipped, so later arguments move to lower
            /// indices.
            /// </summary>
            private static List<IVariableBlock> getBlocks(AbstractBlock element)
            {
                var result = new List<IVariableBlock>();
                foreach (VariableBlock blockElement in element.Data)
                {
                    var innerBlock = getBlockByType(blockElement);
                    if (innerBlock != null)
                        result.Add(innerBlock);
                }
                return result;
            }

            private static IVariableBlock getBlockByType(VariableBlock element)
            {
                switch (element)
                {
                    // An enum choice becomes a fixed integer holding its selected index. This is
                    // why the methods read choices such as modes and comparison types as int
                    // codes.
                    case EnumBlock enumb: return new ValueBlock<int>(enumb.SelectedIndex);
                    case BoolBlock bb: return MethodsBool.GetBoolBlock(bb);
                    case IntegerBlock ib: return MethodsInt.GetIntBlock(ib);
                    case NumericBlock nb: return MethodsNum.GetNumBlock(nb);
                    case TextBlock tb: return MethodsText.GetTextBlock(tb);
                    case RegexBlock rb: return MethodsRegex.GetRegexBlock(rb);
                    case ListTextBlock ltb: return MethodsListText.GetListBlock(ltb);
                    case ListNumericBlock lnb: return MethodsListNumeric.GetListBlock(lnb);
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Methods used by TestBlock; each must answer True or False so TestBlock can pick a
        /// branch. Both arguments are always evaluated, including in __and and __or, so reference
        /// arguments with side effects run every time.
        /// </summary>
        private static class TestMethods
        {
            private static MethodResponse __boolequals(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value1 = args[0].VarValue<bool>();
                var value2 = args[1].VarValue<bool>();
                return value1 == value2 ? MethodResponse.True : MethodResponse.False;
            }

            private static MethodResponse __boolnotequals(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value1 = args[0].VarValue<bool>();
                var value2 = args[1].VarValue<bool>();
                return value1 == value2 ? MethodResponse.False : MethodResponse.True;
            }

            private static MethodResponse __and(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value1 = args[0].VarValue<bool>();
                var value2 = args[1].VarValue<bool>();
                return value1 && value2 ? MethodResponse.True : MethodResponse.False;
            }

            /// <summary>
            /// True only when both values are false. For example, false and false gives True; true
            /// and false gives False.
            /// </summary>
            private static MethodResponse __none(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value1 = args[0].VarValue<bool>();
                var value2 = args[1].VarValue<bool>();
                return (!value1) && (!value2) ? MethodResponse.True : MethodResponse.False;
            }

            private static MethodResponse __or(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value1 = args[0].VarValue<bool>();
                var value2 = args[1].VarValue<bool>();
                return value1 || value2 ? MethodResponse.True : MethodResponse.False;
            }

            private static MethodResponse __istrue(CheckedFile checkedFile, params IVariableBlock[] args)
            {
                var value1 = args[0].VarValue<bool>();
                return value1 ? MethodResponse.True : MethodResponse.False;
            }
        }

        /// <summary>
        /// The type-specific classes below share one pattern. A Variable element becomes a named
        /// local variable, a Value element a constant, and a Reference element a ReferenceBlock.
        /// That block computes its result with the function chosen by SelectedKey, using the
        /// element's own sub-blocks as arguments.
        /// </summary>
        private static class MethodsRegex
        {
            public static IVariableBlock<CheckedFile.RegexVar> GetRegexBlock(RegexBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<CheckedFile.RegexVar>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<CheckedFile.RegexVar>(new CheckedFile.RegexVar(element.Value));
                    case VariableBlock.ValueType.Reference:
                        return getRegexRefBlock(element);
                    default:
                        return null;
                }
            }

            private static ReferenceBlock<CheckedFile.RegexVar> getRegexRefBlock(RegexBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], CheckedFile.RegexVar> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaultregex":
                        {
                            methodGot = (chFile, subArgs) => { return new CheckedFile.RegexVar(new Regex(" ")); }; // Default regex - with a single space for safety
                            break;
                        }
                    case "condregex":
                        {
                            // All three arguments are evaluated before choosing, so side effects
                            // in both the pass and fail blocks happen whatever the condition is.
                            methodGot = (chFile, subArgs) => {
                                var checker = subArgs[0].VarValue<bool>();
                                var pass = subArgs[1].VarValue<CheckedFile.RegexVar>();
                                var fail = subArgs[2].VarValue<CheckedFile.RegexVar>();
                                return checker ? pass : fail;
                            }; // Conditional regex
                            break;
                        }
                    case "texttoregex":
                        {
                            methodGot = (chFile, subArgs) => { return new CheckedFile.RegexVar(new Regex(subArgs[0].VarValue<string>())); }; // Text to regex
                            break;
                        }
                    case "lastregex":
                        {
                            // Returns the regex most recently stored by the "regexmatch" bool
                            // reference on this file. It holds whatever was last tested, not a
                            // value chosen here.
                            methodGot = (chFile, subArgs) => { return chFile.LastTestedRegex; }; // Last regex
                            break;
                        }
                }

                return new ReferenceBlock<CheckedFile.RegexVar>(methodGot, null, elements.ToArray());
            }
        }

        private static class MethodsBool
        {
            public static IVariableBlock<bool> GetBoolBlock(BoolBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<bool>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<bool>(element.Value);
                    case VariableBlock.ValueType.Reference:
                        return getBoolRefBlock(element);
                    default:
                        return null;
                }
            }

            private static ReferenceBlock<bool> getBoolRefBlock(BoolBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], bool> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaultbool":
                        {
                            methodGot = (chFile, subArgs) => { return false; }; // Default bool revenue
                            break;
                        }
                    case "compareint":
                        {
                            // Operator codes: 1 is !=, 2 is >, 3 is <, 4 is >=, 5 is <=, and 0 or
                            // any other code is ==. The operator is the middle argument, so for 7,
                            // code 2, 3 the result is 7 > 3, which is true.
                            methodGot = (chFile, subArgs) => {
                                int i1 = subArgs[0].VarValue<int>();
                                int i2 = subArgs[2].VarValue<int>();
                                int selectType = subArgs[1].VarValue<int>();
                                switch (selectType)
                                {
                                    case 1: return i1 != i2;
                                    case 2: return i1 > i2;
                                    case 3: return i1 < i2;
                                    case 4: return i1 >= i2;
                                    case 5: return i1 <= i2;
                                    default: return i1 == i2;
                                }
                            }; // Numeric comparison
                            break;
                        }
                    case "textcontains":
                        {
                            methodGot = (chFile, subArgs) => {
                                string s1 = subArgs[0].VarValue<string>();
                                int selectType = subArgs[1].VarValue<int>();
                                string s2 = subArgs[2].VarValue<string>();
                                // Case rule 1 means exact ordinal matching; any other value
                                // ignores case. Match codes: 1 means starts with, 2 means ends
                                // with, anything else means contains. So "Sample_01" with code 1,
                                // "sample" and rule 0 is true.
                                StringComparison compRule = subArgs[3].VarValue<int>() == 1 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

                                switch (selectType)
                                {
                                    case 1: return s1.StartsWith(s2, compRule);
                                    case 2: return s1.EndsWith(s2, compRule);
                                    default: return s1.IndexOf(s2, compRule) != -1;
                                }
                            }; // Text contains
                            break;
                        }
                    case "comparenum":
                        {
                            methodGot = (chFile, subArgs) => {
                                float flo1 = subArgs[0].VarValue<float>();
                                float flo2 = subArgs[2].VarValue<float>();
                                int selectType = subArgs[1].VarValue<int>();
                                switch (selectType)
                                {
                                    // Floats are compared with the operators, so NaN is never
                                    // equal to anything here, not even NaN, and code 1 is true for
                                    // it.
                                    case 1: return flo1 != flo2;
                                    case 2: return flo1 > flo2;
                                    case 3: return flo1 < flo2;
                                    case 4: return flo1 >= flo2;
                                    case 5: return flo1 <= flo2;
                                    default: return flo1 == flo2;
                                }
                            }; // Float comparison
                            break;
                        }
                    case "boolequals":
                        {
                            methodGot = (chFile, subArgs) => {
                                bool b1 = subArgs[0].VarValue<bool>();
                                bool b2 = subArgs[1].VarValue<bool>();
                                return b1 == b2;
                            }; // Single bool comparison
                            break;
                        }
                    case "textequals":
                        {
                            methodGot = (chFile, subArgs) => {
                                string s1 = subArgs[0].VarValue<string>();
                                string s2 = subArgs[1].VarValue<string>();
                                // Code 0 compares through EqualsIgCase; any other code needs an
                                // exact ordinal match.
                                switch (subArgs[2].VarValue<int>())
                                {
                                    case 0: return s1.EqualsIgCase(s2);
                                    default: return s1.Equals(s2, StringComparison.Ordinal);
                                }
                            }; // Single string contains
                            break;
                        }
                    case "askmessage":
                        {
                            methodGot = (chFile, subArgs) => {
                                var content = subArgs[0].VarValue<string>();
                                var title = subArgs[1].VarValue<string>();
                                var buttonType = subArgs[2].VarValue<int>();
                                // Button codes 1 to 5 pick OK, OKCancel, YesNoCancel, RetryCancel
                                // and AbortRetryIgnore; anything else keeps YesNo. The
                                // expected-answer codes below map 1 to 7 to No, OK, Cancel, Abort,
                                // Retry, Ignore and None, with Yes for 0 and any other code.
                                var type = MessageBoxButtons.YesNo;
                                switch (buttonType)
                                {
                                    case 1: type = MessageBoxButtons.OK; break;
                                    case 2: type = MessageBoxButtons.OKCancel; break;
                                    case 3: type = MessageBoxButtons.YesNoCancel; break;
                                    case 4: type = MessageBoxButtons.RetryCancel; break;
                                    case 5: type = MessageBoxButtons.AbortRetryIgnore; break;
                                    default: break;
                                }
                                
                                var iconType = subArgs[3].VarValue<int>();

                                var icon = MessageBoxIcon.None;
                                switch (iconType)
                                {
                                    case 1: { icon = MessageBoxIcon.Error; break; }
                                    case 2: { icon = MessageBoxIcon.Question; break; }
                                    case 3: { icon = MessageBoxIcon.Warning; break; }
                                    case 4: { icon = MessageBoxIcon.Information; break; }
                                    default: break;
                                };

                                var valueSelected = subArgs[4].VarValue<int>();

                                var selectedValue = DialogResult.Yes;
                                switch (valueSelected)
                                {
                                    case 1: { selectedValue = DialogResult.No; break; }
                                    case 2: { selectedValue = DialogResult.OK; break; }
                                    case 3: { selectedValue = DialogResult.Cancel; break; }
                                    case 4: { selectedValue = DialogResult.Abort; break; }
                                    case 5: { selectedValue = DialogResult.Retry; break; }
                                    case 6: { selectedValue = DialogResult.Ignore; break; }
                                    case 7: { selectedValue = DialogResult.None; break; }
                                }

                                var result = Helpers.BackgroundThreadMessageBox(chFile.Owner, chFile.Owner, 
                                    content, title, type, icon);

                                // The answer is stored on the file before comparing, so a later
                                // "lastmessageresult" reference can test it against a different
                                // expected answer without showing the box again.
                                chFile.LastDialogResult = result;
                                return selectedValue == result;
                            }; // Ask message
                            break;
                        }
                    case "lastmessageresult":
                        {
                            methodGot = (chFile, subArgs) => {
                                var valueSelected = subArgs[0].VarValue<int>();

                                var selectedValue = DialogResult.Yes;
                                switch (valueSelected)
                                {
                                    case 1: { selectedValue = DialogResult.No; break; }
                                    case 2: { selectedValue = DialogResult.OK; break; }
                                    case 3: { selectedValue = DialogResult.Cancel; break; }
                                    case 4: { selectedValue = DialogResult.Abort; break; }
                                    case 5: { selectedValue = DialogResult.Retry; break; }
                                    case 6: { selectedValue = DialogResult.Ignore; break; }
                                    case 7: { selectedValue = DialogResult.None; break; }
                                }

                                return selectedValue == chFile.LastDialogResult;
                            }; // Last message result
                            break;
                        }
                    case "regexmatch":
                        {
                            methodGot = (chFile, subArgs) => {
                                var element1 = subArgs[0].VarValue<CheckedFile.RegexVar>();
                                var testString = subArgs[1].VarValue<string>();
                                // The regex is recorded as the last tested one before matching.
                                // Its matches are found through RegexVar.Matches, and the
                                // "lastmatch" and "lastmatchgroup" text references read from that
                                // object.
                                chFile.LastTestedRegex = element1;
                                var matches = element1.Matches(testString);
                                return matches.Count > 0;
                            }; // Regex match
                            break;
                        }
                    case "inlist":
                        {
                            methodGot = (chFile, subArgs) => {
                                var item = subArgs[0].VarValue<string>();
                                var list = subArgs[1].VarValue<ICollection<string>>();
                                int comparison = subArgs[2].VarValue<int>();
                                // Comparison 0 ignores case; any other value is exact. The ordinal
                                // comparers avoid culture-specific casing rules.
                                var comp = comparison.Equals(0) ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
                                return list.Contains(item, comp);
                            }; // Text in list
                            break;
                        }

                    case "islistempty":
                        {
                            methodGot = (chFile, subArgs) => {
                                return !subArgs[0].VarValue<ICollection<string>>().Any();
                            }; // Text list is empty
                            break;
                        }
                    case "inlistnum":
                        {
                            methodGot = (chFile, subArgs) => {
                                float item = subArgs[0].VarValue<float>();
                                var list = subArgs[1].VarValue<ICollection<float>>();
                                // Number search uses the default float equality, which treats NaN
                                // as equal to NaN, unlike the "comparenum" operators.
                                return list.Contains(item);
                            }; // Number in list
                            break;
                        }

                    case "islistnumempty":
                        {
                            methodGot = (chFile, subArgs) => {
                                return !subArgs[0].VarValue<ICollection<float>>().Any();
                            }; // Numeric list is empty
                            break;
                        }
                    case "listnumcompareall":
                        {
                            methodGot = (chFile, subArgs) => {
                                var list = subArgs[0].VarValue<ICollection<float>>();
                                var operation = subArgs[1].VarValue<int>();
                                var criterion = subArgs[2].VarValue<float>();

                                // An empty list gives false here, even though LINQ All on an empty
                                // sequence would give true.
                                if (!list.Any())
                                    return false;

                                switch(operation)
                                {
                                    // Equals is used for the equality codes, so a list of NaN
                                    // values matches a NaN criterion, while the ordering codes are
                                    // always false for NaN.
                                    case 1: return list.All(v => !v.Equals(criterion));
                                    case 2: return list.All(v => v > criterion);
                                    case 3: return list.All(v => v < criterion);
                                    case 4: return list.All(v => v >= criterion);
                                    case 5: return list.All(v => v <= criterion);
                                    default: return list.All(v => v.Equals(criterion));
                                }
                            };

                            break;
                        }
                    case "and":
                        {
                            methodGot = (chFile, subArgs) => {
                                // The && and || operators short-circuit, so the second block is
                                // not evaluated when the first already decides the result. This
                                // differs from the TestMethods versions, which always read both.
                                return subArgs[0].VarValue<bool>() && subArgs[1].VarValue<bool>();
                            }; // && operator
                            break;
                        }
                    case "or":
                        {
                            methodGot = (chFile, subArgs) => {
                                return subArgs[0].VarValue<bool>() || subArgs[1].VarValue<bool>();
                            }; // || operator
                            break;
                        }
                    case "and5":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Evaluation stops at the first false value, so later blocks and
                                // their side effects may never run. The same holds for or5 at the
                                // first true value.
                                return subArgs[0].VarValue<bool>() &&
                                    subArgs[1].VarValue<bool>() &&
                                    subArgs[2].VarValue<bool>() &&
                                    subArgs[3].VarValue<bool>() &&
                                    subArgs[4].VarValue<bool>();
                            }; // && operator for 5 elements
                            break;
                        }
                    case "or5":
                        {
                            methodGot = (chFile, subArgs) => {
                                return subArgs[0].VarValue<bool>() ||
                                    subArgs[1].VarValue<bool>() ||
                                    subArgs[2].VarValue<bool>() ||
                                    subArgs[3].VarValue<bool>() ||
                                    subArgs[4].VarValue<bool>();
                            }; // || operator for 5 elements
                            break;
                        }
                    case "istextempty":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Both null and "" count as empty; text of only spaces does not.
                                return String.IsNullOrEmpty(subArgs[0].VarValue<string>());
                            }; // Text is empty
                            break;
                        }
                    case "filevalidated":
                        {
                            methodGot = (chFile, subArgs) =>
                            {
                                return chFile.Validated;
                            }; // File validated?
                            break;
                        }
                    case "invertbool":
                        {
                            methodGot = (chFile, subArgs) => { return !subArgs[0].VarValue<bool>(); }; // Inversion operator
                            break;
                        }
                    case "isnumerictype":
                        {
                            methodGot = (chFile, subArgs) => {
                                var target = subArgs[0].VarValue<float>();
                                int checkType = subArgs[1].VarValue<int>();
                                switch (checkType)
                                {
                                    // Code 1 tests positive infinity, 2 negative infinity, 3 NaN,
                                    // and 0 or any other code infinity of either sign.
                                    case 1: return float.IsPositiveInfinity(target);
                                    case 2: return float.IsNegativeInfinity(target);
                                    case 3: return float.IsNaN(target);
                                    default: return float.IsInfinity(target);
                                }
                            }; // Numeric type
                            break;
                        }
                }

                return new ReferenceBlock<bool>(methodGot, null, elements.ToArray());
            }
        }

        private static class MethodsInt
        {
            public static IVariableBlock<int> GetIntBlock(IntegerBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<int>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<int>(element.Value);
                    case VariableBlock.ValueType.Reference:
                        return getIntRefBlock(element);
                    default:
                        return null;
                }
            }

            private static ReferenceBlock<int> getIntRefBlock(IntegerBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], int> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaultint":
                        {
                            methodGot = (chFile, subArgs) => { return 0; }; // Default int revenue
                            break;
                        }
                    case "invertsignal":
                        {
                            // Multiplying by -1 overflows silently for int.MinValue in the default
                            // unchecked context and gives int.MinValue back.
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<int>() * -1; }; // Signal inversion
                            break;
                        }
                    case "intarithmetic":
                        {
                            methodGot = (chFile, subArgs) => {
                                int i1 = subArgs[0].VarValue<int>();
                                int i2 = subArgs[2].VarValue<int>();
                                int operationType = subArgs[1].VarValue<int>();
                                // Code 1 subtracts, 2 multiplies, 3 divides, 4 takes the
                                // remainder, and anything else adds. Division and remainder by
                                // zero give 0 instead of throwing, so 7 with code 3 and 0 gives 0,
                                // and 7 with code 3 and 2 gives 3 because integer division
                                // truncates.
                                switch (operationType)
                                {
                                    case 1: return i1 - i2;
                                    case 2: return i1 * i2;
                                    case 3: return i2 == 0 ? 0 : i1 / i2;
                                    case 4: return i2 == 0 ? 0 : i1 % i2;
                                    default: return i1 + i2;
                                }
                            }; // Integer arithmetic
                            break;
                        }
                    case "condint":
                        {
                            methodGot = (chFile, subArgs) => {
                                bool condition = subArgs[0].VarValue<bool>();
                                int valA = subArgs[1].VarValue<int>();
                                int valB = subArgs[2].VarValue<int>();

                                return condition ? valA : valB;
                            }; // Conditional integer
                            break;
                        }
                    case "numtoint":
                        {
                            methodGot = (chFile, subArgs) => {
                                var number = subArgs[0].VarValue<float>();
                                var rounding = subArgs[1].VarValue<int>();
                                // Rounding code 1 floors and 2 takes the ceiling. The default goes
                                // through Math.Round, which rounds halves to even: 2.5 gives 2 and
                                // 3.5 gives 4.
                                switch(rounding)
                                {
                                    case 1: return (int)Math.Floor(number);
                                    case 2: return (int)Math.Ceiling(number);
                                    default: return (int)Math.Round(number);
                                }
                            }; // Float's int
                            break;
                        }
                    case "texttoint":
                        {
                            // The text is parsed as a float with the current culture and then
                            // truncated toward zero: "3.9" gives 3 and "-3.9" gives -3. Text that
                            // does not parse gives 0.
                            methodGot = (chFile, subArgs) => { return float.TryParse(subArgs[0].VarValue<string>(), out float val) ? (int)val : 0; }; // Text int flooring
                            break;
                        }
                    case "constmax":
                        {
                            methodGot = (chFile, subargs) => { return int.MaxValue; }; // Max int
                            break;
                        }
                    case "constmin":
                        {
                            methodGot = (chFile, subargs) => { return int.MinValue; }; // Min int
                            break;
                        }
                    case "currtimerint":
                        {
                            methodGot = (chFile, subArgs) => {
                                var unit = subArgs[0].VarValue<int>();
                                switch(unit)
                                {
                                    // Each unit cast truncates: 1500 ms elapsed reads as 1500 for
                                    // code 0 and 1 for code 1. Hours are the default for codes
                                    // other than 0 to 2.
                                    case 0: return (int)chFile.TimerWatch.Elapsed.TotalMilliseconds;
                                    case 1: return (int)chFile.TimerWatch.Elapsed.TotalSeconds;
                                    case 2: return (int)chFile.TimerWatch.Elapsed.TotalMinutes;
                                    default: return (int)chFile.TimerWatch.Elapsed.TotalHours;
                                }
                            };
                            break;
                        }
                    case "uncommonitems":
                        {
                            methodGot = (chFile, subArgs) => 
                            {
                                var collA = subArgs[0].VarValue<ICollection<string>>();
                                var collB = subArgs[1].VarValue<ICollection<string>>();
                                // Comparer code 0 ignores case. The result counts distinct items
                                // found in only one collection. For A = {a, b, B} and B = {b, c}
                                // with case ignored, A minus B is {a} and B minus A is {c}, so the
                                // result is 2.
                                var comparer = subArgs[2].VarValue<int>() == 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

                                // All uncommon items
                                return
                                    collA.Except(collB, comparer)
                                        .Union(collB.Except(collA, comparer), comparer)
                                        .Count();
                            };
                            break;
                        }
                    case "commonitems":
                        {
                            methodGot = (chFile, subArgs) =>
                            {
                                var collA = subArgs[0].VarValue<ICollection<string>>();
                                var collB = subArgs[1].VarValue<ICollection<string>>();
                                // Intersect yields each shared item once, so duplicates do not
                                // raise the count: {a, a, b} and {a} give 1.
                                var comparer = subArgs[2].VarValue<int>() == 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

                                // All common items
                                return
                                    collA.Intersect(collB, comparer)
                                        .Count();
                            };
                            break;
                        }
                    case "listlength":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<ICollection<string>>().Count; }; // List length
                            break;
                        }
                    case "uncommonitemsnum":
                        {
                            methodGot = (chFile, subArgs) =>
                            {
                                // The numeric versions use default float equality with no case
                                // option, so 1.0 and 1.00001 count as different items.
                                var collA = subArgs[0].VarValue<ICollection<float>>();
                                var collB = subArgs[1].VarValue<ICollection<float>>();

                                // All uncommon items
                                return
                                    collA.Except(collB)
                                        .Union(collB.Except(collA))
                                        .Count();
                            };
                            break;
                        }
                    case "commonitemsnum":
                        {
                            methodGot = (chFile, subArgs) =>
                            {
                                var collA = subArgs[0].VarValue<ICollection<float>>();
                                var collB = subArgs[1].VarValue<ICollection<float>>();

                                // All common items
                                return
                                    collA.Intersect(collB)
                                        .Count();
                            };
                            break;
                        }
                    case "listlengthnum":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<ICollection<float>>().Count; }; // List length
                            break;
                        }
                    case "textlength":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<string>().Length; }; // Text length
                            break;
                        }
                    case "subtextcount":
                        {
                            // Counts occurrences that may overlap, because each search restarts
                            // one position after the last match. For "aa" in "aaa", matches are
                            // found at 0 and 1, so the result is 2. A search text longer than the
                            // target gives 0 at once.
                            methodGot = (chFile, subArgs) => {
                                string subElement = subArgs[0].VarValue<string>();
                                string target = subArgs[1].VarValue<string>();
                                if (subElement.Length > target.Length)
                                    return 0;

                                int count = 0;
                                int i = -1;

                                // String.IndexOf(string, int) without a comparison argument uses
                                // the current culture's rules, not ordinal matching.
                                while ((i = target.IndexOf(subElement, i + 1)) != -1)
                                {
                                    count++;
                                }

                                return count;
                            }; // Get the quantity of a given subtext on a text
                            break;
                        }
                }

                return new ReferenceBlock<int>(methodGot, null, elements.ToArray());
            }
        }

        private static class MethodsListNumeric
        {
            public static IVariableBlock<ICollection<float>> GetListBlock(ListNumericBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<ICollection<float>>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<ICollection<float>>(element.Value);
                    case VariableBlock.ValueType.Reference:
                        return getListRefBlock(element);
                    default:
                        return null;
                }
            }

            private static ReferenceBlock<ICollection<float>> getListRefBlock(ListNumericBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], ICollection<float>> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaultlist":
                        {
                            methodGot = (chFile, subArgs) => { return new List<float>(); }; // Empty list
                            break;
                        }
                    case "arithmeticoperation":
                        {
                            methodGot = (chFile, subArgs) => {
                                var list = subArgs[0].VarValue<ICollection<float>>();
                                int operation = subArgs[1].VarValue<int>();
                                float value = subArgs[2].VarValue<float>();
                                // Code 1 subtracts, 2 multiplies, 3 divides, 4 takes the
                                // remainder, and anything else adds, each applied to every element
                                // into a new list. Division is not guarded, so dividing by 0 gives
                                // infinity or NaN per element. Remainder by 0 gives 0, matching
                                // "numarithmetic".
                                switch (operation)
                                {
                                    case 1: return list.Select(v => v - value).ToList();
                                    case 2: return list.Select(v => v * value).ToList();
                                    case 3: return list.Select(v => v / value).ToList();
                                    case 4: return list.Select(v => value == 0 ? 0 : v % value).ToList();
                                    default: return list.Select(v => v + value).ToList();
                                }
                            }; // Arithmetic on every element
                            break;
                        }
                    case "condlist":
                        {
                            methodGot = (chFile, subArgs) => {
                                bool condition = subArgs[0].VarValue<bool>();
                                var listA = subArgs[1].VarValue<ICollection<float>>();
                                var listB = subArgs[2].VarValue<ICollection<float>>();

                                // Both lists are evaluated before choosing, and the chosen
                                // collection is returned as the same instance, not copied.
                                return condition ? listA : listB;
                            }; // Conditional list
                            break;
                        }
                    case "condelements":
                        {
                            methodGot = (chFile, subArgs) => {
                                var list = subArgs[0].VarValue<ICollection<float>>();
                                int operation = subArgs[1].VarValue<int>();
                                float criterion = subArgs[2].VarValue<float>();
                                switch (operation)
                                {
                                    // Filters with the same operator codes as "listnumcompareall",
                                    // keeping matching elements in their original order. An empty
                                    // list gives an empty list.
                                    case 1: return list.Where(v => !v.Equals(criterion)).ToList();
                                    case 2: return list.Where(v => v > criterion).ToList();
                                    case 3: return list.Where(v => v < criterion).ToList();
                                    case 4: return list.Where(v => v >= criterion).ToList();
                                    case 5: return list.Where(v => v <= criterion).ToList();
                                    default: return list.Where(v => v.Equals(criterion)).ToList();
                                }
                            }; // Elements matching a condition
                            break;
                        }
                    case "listdistinct":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collA = subArgs[0].VarValue<ICollection<float>>();
                                var collB = subArgs[1].VarValue<ICollection<float>>();

                                // All uncommon items
                                return collA.Except(collB).Union(collB.Except(collA)).ToList();
                            };
                            break;
                        }
                    case "listintersect":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collA = subArgs[0].VarValue<ICollection<float>>();
                                var collB = subArgs[1].VarValue<ICollection<float>>();

                                // All common items
                                return collA.Intersect(collB).ToList();
                            };
                            break;
                        }
                    case "listunion":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collA = subArgs[0].VarValue<ICollection<float>>();
                                var collB = subArgs[1].VarValue<ICollection<float>>();

                                return collA.Union(collB).ToList();
                            }; // List union
                            break;
                        }
                    case "invertlistorder":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<ICollection<float>>().Reverse().ToList(); }; // Reversed list
                            break;
                        }
                    case "reorder":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Order code 0 sorts ascending; any other code sorts descending.
                                // OrderBy is stable, so equal values keep their relative order.
                                if (subArgs[1].VarValue<int>() == 0)
                                    return subArgs[0].VarValue<ICollection<float>>().OrderBy(s => s).ToList();

                                return subArgs[0].VarValue<ICollection<float>>().OrderByDescending(s => s).ToList();
                            }; // Sorted list
                            break;
                        }
                    case "listtexttonum":
                        {
                            methodGot = (chFile, subArgs) => {
                                var texts = subArgs[0].VarValue<ICollection<string>>();
                                float defVal = subArgs[1].VarValue<float>();

                                // Parsing uses the current culture, unlike __readnumtable's
                                // invariant parsing. Each text that fails to parse becomes the
                                // given default value.
                                return texts.Select(t => float.TryParse(t, out float num) ? num : defVal).ToList();
                            }; // Text list to numbers
                            break;
                        }
                }

                return new ReferenceBlock<ICollection<float>>(methodGot, null, elements.ToArray());
            }
        }

        private static class MethodsListText
        {
            public static IVariableBlock<ICollection<string>> GetListBlock(ListTextBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<ICollection<string>>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<ICollection<string>>(element.Value);
                    case VariableBlock.ValueType.Reference:
                        return getListRefBlock(element);
                    default:
                        return null;
                }
            }

            private static ReferenceBlock<ICollection<string>> getListRefBlock(ListTextBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], ICollection<string>> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaultlist":
                        {
                            methodGot = (chFile, subArgs) => { return new List<string>(); }; // Empty list
                            break;
                        }
                    case "condlist":
                        {
                            methodGot = (chFile, subArgs) => {
                                bool condition = subArgs[0].VarValue<bool>();
                                var listA = subArgs[1].VarValue<ICollection<string>>();
                                var listB = subArgs[2].VarValue<ICollection<string>>();

                                return condition ? listA : listB;
                            }; // Conditional list
                            break;
                        }
                    case "listnumtotext":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Numbers are formatted with the current culture, so the decimal
                                // separator depends on the machine's settings.
                                return subArgs[0].VarValue<ICollection<float>>().Select(n => n.ToString()).ToList();
                            }; // Numeric list to text
                            break;
                        }
                    case "listdistinct":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collA = subArgs[0].VarValue<ICollection<string>>();
                                var collB = subArgs[1].VarValue<ICollection<string>>();
                                var comparer = subArgs[2].VarValue<int>() == 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

                                // All uncommon items
                                return collA.Except(collB, comparer).Union(collB.Except(collA, comparer), comparer).ToList();
                            };
                            break;
                        }
                    case "listintersect":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collA = subArgs[0].VarValue<ICollection<string>>();
                                var collB = subArgs[1].VarValue<ICollection<string>>();
                                var comparer = subArgs[2].VarValue<int>() == 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

                                // All common items
                                return collA.Intersect(collB, comparer).ToList();
                            };
                            break;
                        }
                    case "listunion":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collA = subArgs[0].VarValue<ICollection<string>>();
                                var collB = subArgs[1].VarValue<ICollection<string>>();
                                var comparer = subArgs[2].VarValue<int>() == 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

                                return collA.Union(collB, comparer).ToList();
                            }; // List union
                            break;
                        }
                    case "probeidlist":
                        {
                            methodGot = (chFile, subArgs) => {
                                int index = subArgs[0].VarValue<int>();
                                // Code 0 and any unknown code return the names set. The
                                // collections are the file's own objects, so changes made to them
                                // through list blocks alter the file's stored probe lists.
                                switch (index)
                                {
                                    case 1: return chFile.ProbeIdListIds;
                                    case 2: return chFile.ProbeIdListGeneric;
                                    case 3: return chFile.ProbeIdListOthers;
                                    default: return chFile.ProbeIdListNames;
                                }
                            }; // Probe id list
                            break;
                        }
                    case "invertlistorder":
                        {
                            // AsEnumerable forces LINQ's Reverse, giving a reversed copy and
                            // leaving the source collection unchanged.
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<ICollection<string>>().AsEnumerable().Reverse().ToList(); }; // Reversed list
                            break;
                        }
                    case "reorder":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Order code 0 means ascending; comparer code 0 means
                                // case-insensitive ordinal ordering, and any other comparer code
                                // means exact ordinal ordering.
                                bool ascending = subArgs[1].VarValue<int>() == 0;
                                var comparer = subArgs[2].VarValue<int>() == 0 ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

                                if (ascending)
                                    return subArgs[0].VarValue<ICollection<string>>().OrderBy(s => s, comparer).ToList();

                                return subArgs[0].VarValue<ICollection<string>>().OrderByDescending(s => s, comparer).ToList();
                            }; // Sorted list
                            break;
                        }
                    case "characters":
                        {
                            methodGot = (chFile, subArgs) => {
                                var text = subArgs[0].VarValue<string>();
                                if (string.IsNullOrEmpty(text))
                                    return new List<string>();

                                // Gives one string per UTF-16 unit, so a character outside the
                                // basic plane comes out as two separate halves.
                                return text.Select(c => c.ToString()).ToList();
                            }; // Characters of a text
                            break;
                        }
                    case "splitstring":
                        {
                            methodGot = (chFile, subArgs) => {
                                var text = subArgs[0].VarValue<string>();
                                var separator = subArgs[1].VarValue<string>();

                                // StringSplitOptions.None keeps empty pieces: "a,,b" split on ","
                                // gives "a", "", "b".
                                return text.Split(new[] { separator }, StringSplitOptions.None).ToList();
                            }; // Split text
                            break;
                        }
                    case "splitstringmult":
                        {
                            methodGot = (chFile, subArgs) => {
                                var text = subArgs[0].VarValue<string>();
                                // Each separator is escaped before joining with "|", so characters
                                // such as "." or "|" in a separator match literally and not as
                                // regex syntax.
                                var pattern = string.Join("|", subArgs[1].VarValue<ICollection<string>>().Select(s => Regex.Escape(s)));

                                Regex splitter;
                                // When the flag is true, the whole alternation is wrapped in a
                                // capturing group, and Regex.Split then also returns the
                                // separators. For "a;b,c" with ";" and ",", false gives a, b, c
                                // and true gives a, ;, b, ",", c.
                                if (subArgs[3].VarValue<bool>())
                                {
                                    splitter = new Regex(string.Format("({0})", pattern));
                                }
                                else
                                {
                                    splitter = new Regex(pattern);
                                }

                                return splitter.Split(text).ToList();
                            }; // Split text by several separators
                            break;
                        }
                }

                return new ReferenceBlock<ICollection<string>>(methodGot, null, elements.ToArray());
            }
        }

        private static class MethodsNum
        {
            public static IVariableBlock<float> GetNumBlock(NumericBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<float>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<float>(element.Value);
                    case VariableBlock.ValueType.Reference:
                        return getNumRefBlock(element);
                    default:
                        return null;
                }
            }

            private static ReferenceBlock<float> getNumRefBlock(NumericBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], float> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaultnum":
                        {
                            methodGot = (chFile, subArgs) => { return 0; }; // Default float revenue
                            break;
                        }
                    case "constinfpos":
                        {
                            methodGot = (chFile, subargs) => { return float.PositiveInfinity; }; // Infinity
                            break;
                        }
                    case "constinfneg":
                        {
                            methodGot = (chFile, subargs) => { return float.NegativeInfinity; }; // Infinity
                            break;
                        }
                    case "constnan":
                        {
                            methodGot = (chFile, subargs) => { return float.NaN; }; // NaN
                            break;
                        }
                    case "constmax":
                        {
                            methodGot = (chFile, subargs) => { return float.MaxValue; }; // Max float
                            break;
                        }
                    case "constmin":
                        {
                            methodGot = (chFile, subargs) => { return float.MinValue; }; // Min float
                            break;
                        }
                    case "constepsilon":
                        {
                            methodGot = (chFile, subargs) => { return float.Epsilon; }; // Float's epsilon
                            break;
                        }
                    case "arithmeticsequence":
                        {
                            methodGot = (chFile, subArgs) => {
                                int opCode = subArgs[0].VarValue<int>();
                                var enumerable = subArgs[1].VarValue<ICollection<float>>();

                                if (!enumerable.Any())
                                    return 0;

                                // Folds the list from left to right, starting from the first
                                // element. For [10, 2, 3], code 0 gives 15, code 1 gives 10 - 2 -
                                // 3 = 5, code 2 gives 60 and code 3 gives 10 / 2 / 3. An empty
                                // list gives 0, and an unknown code returns the first element
                                // unchanged.
                                float cumulative = enumerable.First();

                                switch (opCode)
                                {
                                    case 0:
                                        foreach (float current in enumerable.Skip(1))
                                        {
                                            cumulative = cumulative + current;
                                        }
                                        break;
                                    case 1:
                                        foreach (float current in enumerable.Skip(1))
                                        {
                                            cumulative = cumulative - current;
                                        }
                                        break;
                                    case 2:
                                        foreach (float current in enumerable.Skip(1))
                                        {
                                            cumulative = cumulative * current;
                                        }
                                        break;
                                    case 3:
                                        foreach (float current in enumerable.Skip(1))
                                        {
                                            // Division is not guarded in the sequence, so a zero
                                            // divisor gives infinity or NaN and that value carries
                                            // into the rest of the fold.
                                            cumulative = cumulative / current;
                                        }
                                        break;
                                    case 4:
                                        foreach (float current in enumerable.Skip(1))
                                        {
                                            // A zero divisor resets the running value to 0 instead
                                            // of producing NaN, and folding continues from 0: [7,
                                            // 0, 4] gives 0 and then 0 % 4 = 0.
                                            if (current == 0)
                                            {
                                                cumulative = 0;
                                            }
                                            else
                                            {
                                                cumulative = cumulative % current;
                                            }
                                        }
                                        break;
                                }
                                return cumulative;
                            }; // Float's arithmetic sequence
                            break;
                        }
                    case "invertsignalnum":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<float>() * -1; }; // Inversion signal
                            break;
                        }
                    case "numarithmetic":
                        {
                            methodGot = (chFile, subArgs) => {
                                float flo1 = subArgs[0].VarValue<float>();
                                float flo2 = subArgs[2].VarValue<float>();
                                int arithType = subArgs[1].VarValue<int>();
                                // Codes match "intarithmetic", and division or remainder by zero
                                // also gives 0 here, even though float division alone would give
                                // infinity.
                                switch (arithType)
                                {
                                    case 1: return flo1 - flo2;
                                    case 2: return flo1 * flo2;
                                    case 3: return flo2 == 0 ? 0 : flo1 / flo2;
                                    case 4: return flo2 == 0 ? 0 : flo1 % flo2;
                                    default: return flo1 + flo2;
                                }
                            }; // Float's arithmetic
                            break;
                        }
                    case "powroot":
                        {
                            methodGot = (chFile, subArgs) => {
                                float flo1 = subArgs[0].VarValue<float>();
                                float flo2 = subArgs[1].VarValue<float>();
                                // Only Math.Pow is applied. A root is obtained through a
                                // fractional exponent, so 8 with 1/3 gives about 2, and a negative
                                // base with a fractional exponent gives NaN.
                                return (float)Math.Pow(flo1, flo2);
                            }; // Power then root
                            break;
                        }
                    case "trigonometry":
                        {
                            methodGot = (chFile, subArgs) => {
                                int trigType = subArgs[0].VarValue<int>();
                                float flo1 = subArgs[1].VarValue<float>();
                                int degRad = subArgs[2].VarValue<int>();

                                // Angle mode 0 means the input is in degrees and is converted to
                                // radians first. Any other mode treats it as radians. So sin of 90
                                // in mode 0 is 1.
                                if (degRad == 0)
                                    flo1 = MathHelper.ToRadians(flo1);

                                switch (trigType)
                                {
                                    case 1: return (float)Math.Cos(flo1);
                                    case 2: return (float)Math.Tan(flo1);
                                    default: return (float)Math.Sin(flo1);
                                }
                            }; // Cos, tan, sin
                            break;
                        }
                    case "invtrigonometry":
                        {
                            methodGot = (chFile, subArgs) => {
                                int trigType = subArgs[0].VarValue<int>();
                                int degRad = subArgs[2].VarValue<int>();
                                float flo1 = subArgs[1].VarValue<float>();

                                // Mode 1 returns radians and any other mode converts the result to
                                // degrees, so acos(0) gives 1.5708 in mode 1 and 90 otherwise.
                                // Inputs outside -1 to 1 for acos or asin give NaN.
                                switch (trigType)
                                {
                                    case 1: return (float)(degRad == 1 ? Math.Acos(flo1) : MathHelper.ToDegrees(Math.Acos(flo1)));
                                    case 2: return (float)(degRad == 1 ? Math.Atan(flo1) : MathHelper.ToDegrees(Math.Atan(flo1)));
                                    default: return (float)(degRad == 1 ? Math.Asin(flo1) : MathHelper.ToDegrees(Math.Asin(flo1)));
                                }
                            }; // ACos, Atan, ASin
                            break;
                        }
                    case "condnum":
                        {
                            methodGot = (chFile, subArgs) => {
                                bool condition = subArgs[0].VarValue<bool>();
                                float float1 = subArgs[1].VarValue<float>();
                                float float2 = subArgs[2].VarValue<float>();

                                return condition ? float1 : float2;
                            }; // Conditional float
                            break;
                        }
                    case "degrad":
                        {
                            methodGot = (chFile, subArgs) => {
                                float float1 = subArgs[0].VarValue<float>();
                                int changeType = subArgs[1].VarValue<int>();

                                // Change type 0 converts radians to degrees; any other value
                                // converts degrees to radians.
                                return (float)(changeType == 0 ? MathHelper.ToDegrees(float1) : MathHelper.ToRadians(float1));
                            }; // Degrees, Radians
                            break;
                        }
                    case "inttonum":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<int>(); }; // Floating-point number
                            break;
                        }
                    case "texttonum":
                        {
                            methodGot = (chFile, subArgs) => { return float.TryParse(subArgs[0].VarValue<string>(), out float val) ? val : 0; }; // Floating-point number from text
                            break;
                        }
                    case "listelement":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Base code 1 means the given index is 1-based and is lowered by
                                // one. With index 1 and code 1, the first element is returned. An
                                // index outside the list gives 0 instead of throwing.
                                bool isMinIndex0 = subArgs[2].VarValue<int>() == 1;
                                int indexOn = subArgs[0].VarValue<int>();

                                if (isMinIndex0) indexOn--;

                                return subArgs[1].VarValue<ICollection<float>>().ElementAtOrDefault(indexOn);
                            }; // Element of a list
                            break;
                        }
                    case "listnummax":
                        {
                            methodGot = (chFile, subargs) =>
                            {
                                var coll = subargs[0].VarValue<ICollection<float>>();
                                // An empty list gives 0 instead of the exception Max or Min would
                                // throw on an empty sequence. A 0 result therefore does not show
                                // whether the list was empty.
                                if (!coll.Any()) return 0;
                                return coll.Max(); // Maximum element
                            };
                            break;
                        }
                    case "listnummin":
                        {
                            methodGot = (chFile, subargs) =>
                            {
                                var coll = subargs[0].VarValue<ICollection<float>>();
                                if (!coll.Any()) return 0;
                                return coll.Min(); // Minimum element
                            };
                            break;
                        }
                    case "currtimernum":
                        {
                            methodGot = (chFile, subArgs) => {
                                int formatOption = subArgs[0].VarValue<int>();
                                switch (formatOption)
                                {
                                    case 0: return (float)chFile.TimerWatch.Elapsed.TotalMilliseconds;
                                    case 1: return (float)chFile.TimerWatch.Elapsed.TotalSeconds;
                                    case 2: return (float)chFile.TimerWatch.Elapsed.TotalMinutes;
                                    default: return (float)chFile.TimerWatch.Elapsed.TotalHours;
                                }
                            }; // Elapsed time continuous
                            break;
                        }
                    case "progpercent":
                        {
                            methodGot = (chFile, subArgs) => { return (float)chFile.ProgressPercentage; }; // Progress Message value
                            break;
                        }
                }

                return new ReferenceBlock<float>(methodGot, null, elements.ToArray());
            }
        }

        
        private static class MethodsText
        {
            public static IVariableBlock<string> GetTextBlock(TextBlock element)
            {
                switch (element.ReturnValueType)
                {
                    case VariableBlock.ValueType.Variable:
                        return new LocalVariableBlock<string>(element.SelectedKey);
                    case VariableBlock.ValueType.Value:
                        return new ValueBlock<string>(element.Value);
                    case VariableBlock.ValueType.Reference:
                        return getTextRefBlock(element);
                    default:
                        return null;
                }
            }


            private static ReferenceBlock<string> getTextRefBlock(TextBlock element)
            {
                var elements = ElementParse.GetBlocks(element);
                Func<CheckedFile, IVariableBlock[], string> methodGot = null;

                switch (element.SelectedKey)
                {
                    case "defaulttext":
                        {
                            methodGot = (chFile, subArgs) => { return ""; }; // Default text revenue
                            break;
                        }
                    case "condtext":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Here the as-casts are followed by GetValue only on the chosen
                                // branch, so only that branch's block is evaluated, unlike the
                                // other conditional references. An argument that is not of the
                                // cast type becomes null and throws NullReferenceException when
                                // called.
                                var condition = subArgs[0] as IVariableBlock<bool>;
                                var pass = subArgs[1] as IVariableBlock<string>;
                                var deny = subArgs[2] as IVariableBlock<string>;
                                return condition.GetValue() ? pass.GetValue() : deny.GetValue();
                            }; // Conditional text
                            break;
                        }
                    case "consnewline":
                        {
                            methodGot = (chFile, subArgs) => { return Environment.NewLine; }; // Text of New Line
                            break;
                        }
                    case "constab":
                        {
                            methodGot = (chFile, subArgs) => { return "\t"; }; // Text of Tab
                            break;
                        }
                    case "inttotext":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<int>().ToString(); }; // Natural number to Text
                            break;
                        }
                    case "booltotext":
                        {
                            methodGot = (chFile, subArgs) => { return subArgs[0].VarValue<bool>().ToString(); }; // Bool to Text
                            break;
                        }
                    case "numtotext":
                        {
                            methodGot = (chFile, subArgs) => {
                                double d1 = subArgs[0].VarValue<double>();
                                // The decimal count is passed through ClampMin(0) before building
                                // the format. For 3.14159 with 2 decimals, the "F2" format gives
                                // "3.14", using the current culture's decimal separator.
                                int d2 = subArgs[1].VarValue<int>().ClampMin(0);
                                return d1.ToString("F" + d2.ToString());
                            }; // Any number to text
                            break;
                        }
                    case "regexpattern":
                        {
                            methodGot = (chFile, subArgs) => {
                                var element1 = subArgs[0] as IVariableBlock<CheckedFile.RegexVar>;

                                return element1.GetValue().Pattern;
                            };
                            break;
                        }
                    case "lastmatch":
                        {
                            methodGot = (chFile, subArgs) => {
                                var element1 = subArgs[0] as IVariableBlock<CheckedFile.RegexVar>;

                                return element1.GetValue().GetLastMatchValue();
                            }; // Last regex match
                            break;
                        }
                    case "lastmatchgroup":
                        {
                            methodGot = (chFile, subArgs) => {
                                var element1 = subArgs[0] as IVariableBlock<string>;
                                var element2 = subArgs[1] as IVariableBlock<CheckedFile.RegexVar>;

                                return element2.GetValue().GetLastMatchGroup(element1.GetValue());
                            }; // Last regex got match
                            break;
                        }
                    case "typography":
                        {
                            methodGot = (chFile, subArgs) => {
                                var target = subArgs[0].VarValue<string>();
                                var type = subArgs[1].VarValue<int>();
                                var resultText = target;
                                // Case codes: 0 upper, 1 lower, 2 capitalize only the first
                                // character, 3 capitalize every space-separated word longer than
                                // one character, 4 swap the case of letters. Unknown codes return
                                // the text unchanged. With code 3, "a big cat" becomes "a Big
                                // Cat", because the single-letter word is returned as-is.
                                switch (type)
                                {
                                    case 0:
                                        resultText = target.ToUpperInvariant();
                                        break;
                                    case 1:
                                        resultText = target.ToLowerInvariant();
                                        break;
                                    case 2:
                                        // Empty or null text leaves the result as given, so there
                                        // is no first character to index.
                                        if (string.IsNullOrEmpty(target))
                                            break;
                                        var first = char.ToUpperInvariant(target[0]);
                                        resultText = first + target.Substring(1);
                                        break;
                                    case 3:
                                        resultText = string.Join(" ", target.Split(' ').Select(w =>
                                        {
                                            if (w.Length <= 1)
                                                return w;
                                            return char.ToUpperInvariant(w[0]) + w.Substring(1);
                                        }));
                                        break;
                                    case 4:
                                        resultText = new string(target.Select(c => char.IsLetter(c) ?
                                            (char.IsUpper(c) ? char.ToLowerInvariant(c) : char.ToUpperInvariant(c)) :
                                            c).ToArray());
                                        break;
                                    default:
                                        break;
                                }
                                return resultText;
                            };
                            break;
                        }
                    case "concat":
                        {
                            methodGot = (chFile, subArgs) => {
                                string s1 = (subArgs[0] as IVariableBlock<string>).GetValue();
                                string s2 = (subArgs[1] as IVariableBlock<string>).GetValue();
                                return s1 + s2;
                            }; // Text concat
                            break;
                        }
                    case "filtertext":
                        {
                            methodGot = (chFile, subArgs) =>
                            {
                                var target = subArgs[0].VarValue<string>();
                                var criteria = subArgs[1].VarValue<int>();
                                if (string.IsNullOrEmpty(target))
                                    return target;

                                switch(criteria)
                                { 
                                    case 0:
                                        return new string(target.Where(c =>
                                        {
                                            var matches = true;

                                            // Class codes: 1 letters, 2 symbols or punctuation, 3
                                            // digits, 4 tab, 5 space, 6 line feed, 7 carriage
                                            // return, 8 any whitespace. Any other code matches
                                            // every character. Both selector blocks are evaluated
                                            // again for every character, so their side effects
                                            // repeat per character.
                                            switch (subArgs[2].VarValue<int>())
                                            {
                                                case 1: matches = char.IsLetter(c); break;
                                                case 2: matches = char.IsSymbol(c) || char.IsPunctuation(c); break;
                                                case 3: matches = char.IsNumber(c); break;
                                                case 4: matches = c == '\t'; break;
                                                case 5: matches = c == ' '; break;
                                                case 6: matches = c == '\n'; break;
                                                case 7: matches = c == '\r'; break;
                                                case 8: matches = char.IsWhiteSpace(c); break;
                                                default: break;
                                            }

                                            // Mode 0 keeps the matching characters and any other
                                            // mode removes them. For "a1 b" with class 3, mode 0
                                            // gives "1" and mode 1 gives "a b".
                                            switch (subArgs[3].VarValue<int>())
                                            {
                                                case 0: return matches;
                                                default: return !matches;
                                            }
                                        }).ToArray());
                                    default:
                                        return "NOT IMPLEMENTED";
                                }
                            };
                            break;
                        }
                    case "formattext":
                        {
                            methodGot = (chFile, subArgs) => {
                                var text = subArgs[0].VarValue<string>();
                                var items = subArgs[1].VarValue<ICollection<string>>();

                                var count = Regex.Matches(text, FORMATCOUNTPATTERN).Count;

                                var chars = items.ToArray();
                                // The items become string.Format arguments in list order, so
                                // "{0}-{1}" with ["x", "y"] gives "x-y". A placeholder index
                                // beyond the list, or unbalanced braces, makes string.Format throw
                                // FormatException.
                                return string.Format(text, chars);
                            }; // Formatted text
                            break;
                        }
                    case "invertchars":
                        {
                            methodGot = (chFile, subArgs) => 
                            {
                                var text = subArgs[0].VarValue<string>();
                                return text.ReverseString();
                            }; // Chars Reverse
                            break;
                        }
                    case "concatlist":
                        {
                            methodGot = (chFile, subArgs) => {
                                var collectionA = (subArgs[0] as IVariableBlock<ICollection<string>>).GetValue();
                                var separator = (subArgs[1] as IVariableBlock<string>).GetValue();
                                return string.Join(separator, collectionA);
                            }; // Text concat list
                            break;
                        }
                    case "listelement":
                        {
                            methodGot = (chFile, subArgs) => {
                                bool isMinIndex0 = subArgs[2].VarValue<int>() == 1;
                                int indexOn = subArgs[0].VarValue<int>();

                                if (isMinIndex0) indexOn--;

                                // Indexing works as in the numeric list element reference, but a
                                // missing element gives empty text instead of null.
                                return subArgs[1].VarValue<ICollection<string>>().ElementAtOrDefault(indexOn) ?? "";
                            }; // Text list's element
                            break;
                        }
                    case "endelemento":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Code 0 selects the last element and any other code the first; an
                                // empty list gives empty text.
                                bool getLast = (subArgs[0] as IVariableBlock<int>).GetValue() == 0; // Last is true
                                var list = (subArgs[1] as IVariableBlock<ICollection<string>>).GetValue();
                                string result = getLast ? list.LastOrDefault() : list.FirstOrDefault();
                                return result == null ? "" : result;
                            }; // Text list's end element
                            break;
                        }
                    case "filepath":
                        {
                            methodGot = (chFile, subArgs) => { return chFile.FilePath; }; // FilePath
                            break;
                        }
                    case "linetext":
                        {
                            methodGot = (chFile, subArgs) => {
                                // Line numbers are 1-based and only read as far as the requested
                                // line. A number past the end of the file, or 0 or less, gives
                                // null, not empty text.
                                var lineNumber = subArgs[0].VarValue<int>() - 1;

                                return System.IO.File.ReadLines(chFile.FilePath).ElementAtOrDefault(lineNumber); // Line Reader
                            };
                            break;
                        }
                    case "getsuperglobal":
                        {
                            methodGot = (chFile, subArgs) => {
                                var globalKey = subArgs[0].VarValue<string>();
                                // A key that was never set gives empty text, so an unset global
                                // cannot be told apart from one set to "".
                                if (SuperGlobals.ContainsKey(globalKey))
                                {
                                    return SuperGlobals[globalKey];
                                }

                                return "";
                            };
                            break;
                        }
                    case "rresponse":
                        {
                            methodGot = (chFile, subArgs) => {
                                var rscript = subArgs[0].VarValue<string>();
                                return RCommands.RConsole.GetSingleValue<string>(rscript);
                            };
                            break;
                        }
                    case "rerrorcons":
                        {
                            methodGot = (chFile, subArgs) => {
                                return "!E!";
                            };
                            break;
                        }
                    case "rnullcons":
                        {
                            methodGot = (chFile, subArgs) => {
                                return "";
                            };
                            break;
                        }
                }

                return new ReferenceBlock<string>(methodGot, null, elements.ToArray());
            }
        }
        #endregion

        /// <summary>
        /// Base of the three runtime block kinds. Parent is set only by CopyFor or through the
        /// public setter, and each run passes _parent to the bound method. Blocks built in the
        /// TypeCheck constructor therefore have no file until a collection is copied for one.
        /// </summary>
        public abstract class CheckBlock
        {
            protected IVariableBlock[] _arguments;
            protected Func<CheckedFile, IVariableBlock[], MethodResponse> _baseMethod;
            protected CheckedFile _parent;

            protected CheckBlock(Func<CheckedFile, IVariableBlock[], MethodResponse> baseMethod, params IVariableBlock[] args)
            {
                _baseMethod = baseMethod;
                _arguments = args;
            }

            /// <summary>
            /// These type tests let outside code tell block kinds apart without access to the
            /// private subclasses.
            /// </summary>
            public bool IsActionBlock => this is ActionBlock;

            public bool IsLoopBlock => this is LoopBlock;

            public bool IsTestBlock => this is TestBlock;

            public CheckedFile Parent { internal get => _parent; set => _parent = value; }

            public abstract CheckBlock CopyFor(CheckedFile checkedFile);

            public abstract MethodResponse RunBaseMethod();
        }

        /// <summary>
        /// An ordered list of blocks run one after another. RunBlocks serves the top level and test
        /// branches; RunBlocksAsLoop serves one pass of a loop body.
        /// </summary>
        public class CheckBlockCollection
        {
            private readonly List<CheckBlock> _blocks;

            public CheckBlockCollection()
            {
                _blocks = new List<CheckBlock>();
            }

            public void Add(CheckBlock block)
            {
                // Ignoring null is what silently drops elements that GetCheckBlock could not
                // translate.
                if (block == null)
                    return;
                _blocks.Add(block);
            }

            public void AddRange(params CheckBlock[] blocks)
            {
                foreach (var block in blocks)
                    Add(block);
            }

            /// <summary>
            /// Copies every block for the given file, and each block copies its own arguments and
            /// nested collections. Every file gets separate variable blocks, so running one file
            /// does not touch another's state.
            /// </summary>
            public CheckBlockCollection CopyFor(CheckedFile file)
            {
                var result = new CheckBlockCollection();

                foreach (var block in _blocks)
                {
                    result._blocks.Add(block.CopyFor(file));
                }

                return result;
            }

            public MethodResponse RunBlocks()
            {
                foreach (var block in _blocks)
                {
                    var response = block.RunBaseMethod();
                    switch (response)
                    {
                        case MethodResponse.ExitLoop:
                        case MethodResponse.ContinueLoop:
                            {
                                // ExitLoop and ContinueLoop are passed up only while a loop is
                                // running on this file. At the top level, LoopDegree is 0 and the
                                // signal is ignored, so the next block still runs.
                                if (block.Parent.LoopDegree > 0)
                                    return response;
                                break;
                            }
                        case MethodResponse.Cancel:
                            {
                                return response;
                            }
                        default: break;
                    }

                    // The cancellation token is checked after every block, so a cancel request
                    // stops the run at the next block boundary even when the blocks themselves
                    // return OK.
                    if (block.Parent.CancelToken.IsCancellationRequested)
                        return MethodResponse.Cancel;
                }

                return MethodResponse.OK;
            }

            public MethodResponse RunBlocksAsLoop()
            {
                // An empty body returns OK without touching LoopDegree. The loop methods then keep
                // looping, so a __while with an empty body ends only when its condition turns
                // false.
                if (_blocks.Count <= 0) return MethodResponse.OK;
                var response = MethodResponse.OK;
                // The loop depth is tracked on the first block's parent file, which assumes every
                // block in the collection shares that file, as CopyFor ensures. Raising it makes
                // exit and continue signals from nested tests propagate during this pass.
                _blocks[0].Parent.LoopDegree++;
                foreach (var block in _blocks)
                {
                    response = block.RunBaseMethod();
                    if (block.Parent.CancelToken.IsCancellationRequested)
                    {
                        response = MethodResponse.Cancel;
                        break;
                    }
                    // Any of the three signals ends the pass, and the response is returned for the
                    // loop method to act on. ContinueLoop ends only this pass, because the loop
                    // methods do not test for it.
                    if (response == MethodResponse.ExitLoop || response == MethodResponse.ContinueLoop || response == MethodResponse.Cancel)
                        break;
                }

                // The depth is lowered again before returning, so after the outermost loop
                // finishes, exit and continue signals are again ignored at the top level.
                _blocks[0].Parent.LoopDegree--;
                return response;
            }
        }

        private class ActionBlock : CheckBlock
        {
            public ActionBlock(Func<CheckedFile, IVariableBlock[], MethodResponse> baseMethod, params IVariableBlock[] args) : base(baseMethod, args)
            {
            }

            public override CheckBlock CopyFor(CheckedFile checkedFile)
            {
                // The copy keeps the same method delegate but gets per-file argument copies, and
                // Parent is set so RunBaseMethod passes the right file.
                return new ActionBlock(_baseMethod, _arguments.Select(arg => arg.CopyFor(checkedFile)).ToArray())
                {
                    Parent = checkedFile
                };
            }

            public override MethodResponse RunBaseMethod()
            {
                return _baseMethod(_parent, _arguments);
            }
        }

        private class LoopBlock : CheckBlock
        {
            protected readonly Func<CheckBlockCollection, CheckedFile, IVariableBlock[], MethodResponse> _loopMethod;

            protected CheckBlockCollection _doBlocks;

            /// <summary>
            /// Passing null to the base leaves _baseMethod unused for loops; the run goes through
            /// _loopMethod with the do-block collection.
            /// </summary>
            public LoopBlock(Func<CheckBlockCollection, CheckedFile, IVariableBlock[], MethodResponse> loopMethod, params IVariableBlock[] args) : base(null, args)
            {
                _doBlocks = new CheckBlockCollection();
                _loopMethod = loopMethod;
            }

            internal CheckBlockCollection DoBlocks => _doBlocks;

            public override CheckBlock CopyFor(CheckedFile checkedFile)
            {
                // The body collection is copied for the file as well, so the nested blocks get the
                // same Parent as the loop itself.
                return new LoopBlock(_loopMethod, _arguments.Select(arg => arg.CopyFor(checkedFile)).ToArray())
                {
                    Parent = checkedFile,
                    _doBlocks = _doBlocks.CopyFor(checkedFile)
                };
            }

            public override MethodResponse RunBaseMethod()
            {
                return _loopMethod(_doBlocks, _parent, _arguments);
            }
        }

        private class TestBlock : CheckBlock
        {
            protected CheckBlockCollection _elseBlocks;
            protected CheckBlockCollection _thenBlocks;

            public TestBlock(Func<CheckedFile, IVariableBlock[], MethodResponse> baseMethod, params IVariableBlock[] args) : base(baseMethod, args)
            {
                _thenBlocks = new CheckBlockCollection();
                _elseBlocks = new CheckBlockCollection();
            }

            internal CheckBlockCollection ElseBlocks => _elseBlocks;

            internal CheckBlockCollection ThenBlocks => _thenBlocks;

            public override CheckBlock CopyFor(CheckedFile checkedFile)
            {
                return new TestBlock(_baseMethod, _arguments.Select(arg => arg.CopyFor(checkedFile)).ToArray())
                {
                    Parent = checkedFile,
                    _thenBlocks = _thenBlocks.CopyFor(checkedFile),
                    _elseBlocks = _elseBlocks.CopyFor(checkedFile)
                };
            }

            public override MethodResponse RunBaseMethod()
            {
                // True runs the then-branch and False the else-branch, and the branch's own
                // response is returned. This lets ExitLoop, ContinueLoop and Cancel from inside a
                // branch reach an enclosing loop. Any other response from the test method is
                // passed on without running either branch.
                var methodCheck = _baseMethod(_parent, _arguments);
                switch (methodCheck)
                {
                    case MethodResponse.True:
                        return _thenBlocks.RunBlocks();
                    case MethodResponse.False:
                        return _elseBlocks.RunBlocks();
                    default:
                        return methodCheck;
                }
            }
        }

        /// <summary>
        /// Created on first access through SuperGlobals and shared by every TypeCheck and every
        /// file in the process.
        /// </summary>
        private static Dictionary<string, string> _superGlobals;
        /// <summary>
        /// The key under which the selected treatment's ID is stored in the load parameters, read
        /// back by getSelectedTreatment.
        /// </summary>
        public const string SELTREATPARKEY = "#seltreat";
        private const string FORMATCOUNTPATTERN = @"(?<!\{)(?>\{\{)*\{\d(.*?)"; // Only get indexed elements
        private readonly TypeCheckerData _checkerData;
        /// <summary>
        /// The global variable tables are copied from the checker data at construction and exposed
        /// read-only. The List values are the same instances the data holds, because ToDictionary
        /// copies only the entries.
        /// </summary>
        private readonly Dictionary<string, bool> _globalBools;
        private readonly Dictionary<string, int> _globalInts;
        private readonly Dictionary<string, List<float>> _globalListsNumeric;
        private readonly Dictionary<string, List<string>> _globalListsText;
        private readonly Dictionary<string, float> _globalNumerics;
        private readonly Dictionary<string, CheckedFile.RegexVar> _globalRegexes;
        private readonly Dictionary<string, string> _globalStrings;

        /// <summary>
        /// The base type gets the data type and source mapped from the checker data's own enums;
        /// unmapped values fall back to Series and Other.
        /// </summary>
        public TypeCheck(TypeCheckerData data) : base(data.ID, data.Name, infoTypeGeo2TC(data.DataType), dataSourceGeo2TC(data.DataSource))
        {
            _checkerData = data;
            // The validation method is fixed here and the public ValidationMethod setter throws,
            // so every file of this type is validated by running its blocks.
            _validationMethod = defaultValidMethod;
            if (data.IncludeExtensionFiles && !string.IsNullOrWhiteSpace(data.FileExtension))
            {
                // The extension text is split on ";" and each part trimmed, so "txt; csv"
                // registers "txt" and "csv". Each one is registered with its lower-case form and
                // the checker's priority.
                foreach (var fileExtension in data.FileExtension.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(fext => fext.Trim()))
                {
                    _extensions.Add(new FileExtension(fileExtension, fileExtension.ToLowerInvariant(), data.CheckPriority));
                }
            }

            if (data.IncludeNonExtensionFiles)
            {
                _extensions.Add(new FileExtension(LanguageManaging.Eng("Sem Extensão", "No Extension"), "", data.CheckPriority));
            }

            if (data.IncludeDirectories)
            {
                _extensions.Add(new DirectoryExtension(data.CheckPriority));
            }

            // The block tree is built once per checker from the stored elements. Elements that
            // cannot be translated are dropped by Add.
            Blocks = new CheckBlockCollection();
            foreach (var blockElement in data.CheckerBlocks)
            {
                Blocks.Add(ElementParse.GetCheckBlock(blockElement));
            }

            //Encapsulate the variables
            _globalInts = data.GlobalInts.ToDictionary(kv => kv.Key, kv => kv.Value);
            _globalStrings = data.GlobalStrings.ToDictionary(kv => kv.Key, kv => kv.Value);
            _globalNumerics = data.GlobalNumerics.ToDictionary(kv => kv.Key, kv => kv.Value);
            _globalBools = data.GlobalBools.ToDictionary(kv => kv.Key, kv => kv.Value);
            // Each stored regex value is wrapped in a new RegexVar, so every checker starts from
            // its own RegexVar objects.
            _globalRegexes = data.GlobalRegexes.ToDictionary(kv => kv.Key, kv => new CheckedFile.RegexVar(kv.Value));
            _globalListsText = data.GlobalListsText.ToDictionary(kv => kv.Key, kv => kv.Value);
            _globalListsNumeric = data.GlobalListsNumeric.ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        public CheckBlockCollection Blocks { get; }
        public IReadOnlyList<string> Dependencies => _checkerData.Dependencies;
        public IReadOnlyDictionary<string, bool> GlobalBools => _globalBools;
        public IReadOnlyDictionary<string, int> GlobalInts => _globalInts;
        public IReadOnlyDictionary<string, List<float>> GlobalListsNumeric => _globalListsNumeric;
        public IReadOnlyDictionary<string, List<string>> GlobalListsText => _globalListsText;
        public IReadOnlyDictionary<string, float> GlobalNumerics => _globalNumerics;
        public IReadOnlyDictionary<string, CheckedFile.RegexVar> GlobalRegexes => _globalRegexes;
        public IReadOnlyDictionary<string, string> GlobalStrings => _globalStrings;
        public bool IncludeDirectories => _checkerData.IncludeDirectories;
        public bool IncludeExtensionFiles => _checkerData.IncludeExtensionFiles;
        public bool IncludeNonExtensionFiles => _checkerData.IncludeNonExtensionFiles;
        public IReadOnlyList<DialogCard> Treatments => _checkerData.Treatments;

        /// <summary>
        /// Throws on any assignment, so the validation method set in the constructor cannot be
        /// replaced from outside.
        /// </summary>
        public FileCheckHandler ValidationMethod { set => throw new InvalidOperationException("Validation method not used in this class"); }
        internal static Dictionary<string, string> SuperGlobals => _superGlobals ?? (_superGlobals = new Dictionary<string, string>());

        public string FileName { get; private set; } = string.Empty;

        /// <summary>
        /// Parses the file's bytes into checker data and builds a checker that remembers its source
        /// path. On any failure, reading or parsing, the error is shown and null is returned, so
        /// callers must check for null.
        /// </summary>
        public static TypeCheck CreateFromFile(string fileName)
        {
            TypeCheck result = null;

            try
            {
                return new TypeCheck(TypeCheckerData.Decompile(System.IO.File.ReadAllBytes(fileName))) { FileName = fileName };
            }
            catch(Exception e)
            {
                HelperMethods.ShowAsError(e);
            }

            return result;
        }

        /// <summary>
        /// Wraps the file in an input file of the given type, checked (in test mode, outside any session).
        /// </summary>
        public static InputFile EncapsulateCheckedFile(string filePath, FileCheck fileCheck)
        {
            // The parameters are made with null owner values and test mode on, so the file is
            // checked on its own and not as part of a load.
            var pars = new FileCheckPars(null, null, false) { TestMode = true };
            InputFile inputFile = fileCheck.CreateInputFile(filePath, pars);
            inputFile.Validate();
            return inputFile;
        }

        /// <summary>
        /// Every file accepted by this checker becomes a CheckedFile bound to it, which is the only
        /// kind defaultValidMethod validates.
        /// </summary>
        protected override CheckedFile CreateInputInstance(string filePath, FileExtension ext, FileCheckPars checkPars)
        {
            return new CheckedFile(this, filePath, checkPars);
        }

        public override bool LoadFiles(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars)
        {
            //Check if all files are loaded.
            var unloadedFiles = inputFiles.Where(f => !f.IsLoaded).ToList();

            // When every file is already loaded, nothing is run and the load counts as successful.
            if (!unloadedFiles.Any())
            {
                return true;
            }

            // The R vector is built from every input file, loaded or not, while only the unloaded
            // ones are passed to the loading events.
            var concatPaths = RCommands.AsRVector( inputFiles.Select(f => f.FilePath ) );
            OnLoadingFiles(unloadedFiles, loadPars);

            //Get treatment selected by the user on the CheckedFile
            //All files shared this same treatment
            if(getSelectedTreatment(loadPars) is DialogCard treatment)
            {
                // The same scripts are both added to the code builder and run, so the recorded
                // code mirrors what actually ran. The inputFiles variable is assigned in R first,
                // so the scripts can refer to it.
                loadPars.CodeBuilder.CodeLines.Add(AppendFilesArgument.RCodeAssignFromFiles(inputFiles, "inputFiles"));
                RCommands.AssignVariable("inputFiles", concatPaths);
                
                // Surrounding tabs and line breaks are trimmed and blank scripts dropped, so empty
                // treatment scripts never reach R.
                var inputScripts = treatment.Scripts
                    .Select((s) => s.Content.Trim('\t', '\n', '\r'))
                    .Where(s => (!string.IsNullOrWhiteSpace(s))).ToArray();
                
                foreach (var inputScript in inputScripts)
                {
                    loadPars.CodeBuilder.CodeLines.Add(new RCodeDirectCall(inputScript));
                }

                try
                {
                    RCommands.RConsole.LongRunCommands(loadPars.ProcessArgs,inputScripts);
                }
                catch (RException)
                {
                    OnLoadedFiles(unloadedFiles, loadPars, false);
                    throw;
                }
            }

            OnLoadedFiles(unloadedFiles, loadPars, true);
            return true;
        }

        public override bool ShowLoadDialog(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars)
        {
            // With no treatments, no dialog is shown and loading continues. With one treatment
            // that has no fields, no dialog is shown either and the treatment is used directly.
            if ( Treatments.Any() )
            {
                DialogCard selectedTreatment;

                Dictionary<string, int> alternativeListVariables;
                Dictionary<string, bool> standardBoolVariables;
                bool resultIsOk;

                if( Treatments.Count == 1 )
                {
                    selectedTreatment = Treatments.First();

                    if( selectedTreatment.Fields.Any() )
                    {
                        var treatDialog = new SingleTreatmentDialog( selectedTreatment );
                        resultIsOk = treatDialog.ShowDialog() == DialogResult.OK;
                        alternativeListVariables = selectedTreatment.Fields.Where(f => f.IsAlternativeList).ToDictionary(f => f.ID, f => treatDialog.GetFieldIndex(f.ID));
                        standardBoolVariables = selectedTreatment.Fields.Where(f => !f.IsAlternativeList).ToDictionary(f => f.ID, f => treatDialog.GetFieldLogic(f.ID));
                    }
                    else
                    {
                        alternativeListVariables = new Dictionary<string, int>();
                        standardBoolVariables = new Dictionary<string, bool>();
                        resultIsOk = true;
                    }
                }
                else
                {
                    //Show user dialog to select the treatment to use on the files
                    var treatDialog = new MultiTreatmentDialog( Treatments );
                    resultIsOk = treatDialog.ShowDialog() == DialogResult.OK;
                    selectedTreatment = treatDialog.SelectedTreatment;
                    alternativeListVariables = selectedTreatment.Fields.Where(f => f.IsAlternativeList).ToDictionary(f => f.ID, f => treatDialog.GetFieldIndex(f.ID));
                    standardBoolVariables = selectedTreatment.Fields.Where(f => !f.IsAlternativeList).ToDictionary(f => f.ID, f => treatDialog.GetFieldLogic(f.ID));
                }

                // Closing a dialog without OK cancels the load. This covers both the
                // single-treatment dialog and the selection dialog.
                if (!resultIsOk)
                {
                    return false;
                }

                // List fields are passed as the chosen index in text form, such as "2". AddIfNew
                // keeps an earlier treatment value for the same key.
                foreach (var treatKey in alternativeListVariables)
                {
                    var content = treatKey.Value.ToString();
                    loadPars.Append(treatKey.Key, content );
                    loadPars.GeoData.TreatmentInfo.AddIfNew(treatKey.Key, content);
                }

                foreach (var treatKey in standardBoolVariables)
                {
                    // Bool fields become upper-case text, so true gives "TRUE" and false gives
                    // "FALSE".
                    var content = treatKey.Value.ToString().ToUpper();
                    loadPars.Append(treatKey.Key, content);
                    loadPars.GeoData.TreatmentInfo.AddIfNew(treatKey.Key, content);
                }

                loadPars.TransferParsToR();
                loadPars.GeoData.RawInfo[selectedTreatment.Name, "ID"] = selectedTreatment.ID;
                // The treatment ID is stored so LoadFiles and OnLoadedFiles use the same treatment
                // the user picked.
                loadPars[SELTREATPARKEY] = new[] { selectedTreatment.ID };
            }

            return true;
        }

        protected override void OnLoadedFiles(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars, bool loaded)
        {
            base.OnLoadedFiles(inputFiles, loadPars, loaded);

            // Nothing more happens after a failed load or for the Other data type, so no output
            // object is checked in those cases.
            if (!loaded || GeoInfoType == FileCheck.InfoType.Other)
            {
                return;
            }
            
            //Get treatment selected by the user on the CheckedFile
            //All files shared this same treatment
            if(getSelectedTreatment(loadPars) is DialogCard treatment)
            {
                // The output object name is trimmed of spaces, tabs and line breaks; an empty name
                // after trimming means the treatment declares no output object.
                var outRObject = treatment.OutputObject?.Trim('\t',' ','\r','\n');
                if(outRObject != null && !string.IsNullOrEmpty(outRObject))
                {
                    assignOutputRObject(outRObject,loadPars);
                }
            }
        }

        /// <summary>
        /// Checks that the treatment's R output variable exists and inherits one of the classes
        /// allowed for this checker's data type, then appends it as platform or series data.
        /// Annotation data without the variable is skipped silently, while a missing variable for
        /// the other types throws. Unlisted types return at once.
        /// </summary>
        private void assignOutputRObject(string outRObj,FileLoadPars loadPars)
        {
            bool varExists = RCommands.RVarExists(outRObj);
            bool isSampleDataAnnotation = false;
            string[] typeExpected;

            switch (GeoInfoType)
            {
                case FileCheck.InfoType.Series:
                    {
                        typeExpected = new string[] { "ExpressionSet", "matrix", "data.frame" };
                        break;
                    }
                case FileCheck.InfoType.Sample:
                    {
                        typeExpected = new string[] { "ExpressionSet", "matrix", "data.frame", "numeric" };
                        break;
                    }
                case FileCheck.InfoType.Annotation:
                    {
                        if (!varExists)
                            return;
                        typeExpected = new string[] { "matrix", "data.frame", "AnnotatedDataFrame" };
                        isSampleDataAnnotation = true;
                        break;
                    }
                case FileCheck.InfoType.Platform:
                    {
                        typeExpected = new string[] { "matrix", "data.frame", "AnnotatedDataFrame" };
                        isSampleDataAnnotation = true;
                        break;
                    }
                default:
                    {
                        return;
                    }
            }

            if (!varExists)
            {
                var joinStrs = string.Join("/", typeExpected);
                throw new InvalidOperationException( LanguageManaging.Eng(
                    "Não foi possível finalizar o processamento dos dados, pois nenhuma variável nomeada " + outRObj + " (" + joinStrs + ") ainda foi definida.",
                    "Could not finish the data processing, since there is no defined variable named " + outRObj + " (" + joinStrs + ").") );
            }
            var varClass = RCommands.GetObjClass(outRObj);
            // The class is read before the inheritance check only so the error message can name
            // the actual class. An object inheriting any listed class passes.
            if (!RCommands.ObjectInheritsClass(outRObj, typeExpected))
            {
                var joinStrs = string.Join(", ", typeExpected);
                throw new InvalidOperationException( LanguageManaging.Eng(
                    "Não foi possível finalizar o processamento dos dados, pois a variável de saída (" + outRObj + ") estava definida para um tipo incorreto (" + varClass + ").\n\nOs tipos suportados são:\n"+ joinStrs,
                    "Could not finish the data processing. The output variable (" + outRObj + ") has is defined in an incorrect type (" + varClass + ").\n\nThe expected types are:\n" + joinStrs) );
            }

            // Auto-appending of code is locked while the data is appended, presumably so the
            // append calls do not also write their own code lines.
            using (loadPars.CodeBuilder.LockAutoAppend())
            {
                if (isSampleDataAnnotation)
                {
                    //Use data as platform info
                    loadPars.AppendPlatformData(outRObj);
                }
                else
                {
                    loadPars.AppendSeriesData(outRObj, false);
                }
            }
        }
        
        /// <summary>
        /// Maps the stored data type onto the base type's enum one to one; any unlisted value
        /// becomes Series.
        /// </summary>
        private static FileCheck.InfoType infoTypeGeo2TC(TypeCheckerData.InfoType tcType)
        {
            switch(tcType)
            {
                case TypeCheckerData.InfoType.Series: return FileCheck.InfoType.Series;
                case TypeCheckerData.InfoType.Sample: return FileCheck.InfoType.Sample;
                case TypeCheckerData.InfoType.Annotation: return FileCheck.InfoType.Annotation;
                case TypeCheckerData.InfoType.Platform: return FileCheck.InfoType.Platform;
                case TypeCheckerData.InfoType.Other: return FileCheck.InfoType.Other;
                default: return FileCheck.InfoType.Series;
            }
        }

        /// <summary>
        /// Maps the stored array source onto the base type's enum; any unlisted value becomes
        /// Other.
        /// </summary>
        private static FileCheck.DataSource dataSourceGeo2TC(TypeCheckerData.ArraysSource tcSrc)
        {
            switch (tcSrc)
            {
                case TypeCheckerData.ArraysSource.GEO:          return FileCheck.DataSource.GEO;
                case TypeCheckerData.ArraysSource.Affymetrix:   return FileCheck.DataSource.Affymetrix;
                case TypeCheckerData.ArraysSource.Agilent:      return FileCheck.DataSource.Agilent;
                case TypeCheckerData.ArraysSource.Illumina:     return FileCheck.DataSource.Illumina;
                case TypeCheckerData.ArraysSource.Other:        return FileCheck.DataSource.Other;
                default: return FileCheck.DataSource.Other;
            }
        }

        /// <summary>
        /// Files of other classes get None instead of failing. A fresh token source is created for
        /// each test and disposed when StartTest returns.
        /// </summary>
        private static ValidationStatus defaultValidMethod(InputFile inputFile)
        {
            //Ignore if this is not a valid class
            if(!(inputFile is CheckedFile checkedFile))
            {
                return ValidationStatus.None;
            }
            using (var cancelThread = new System.Threading.CancellationTokenSource())
            {
                return checkedFile.StartTest(cancelThread);
            }
        }

        /// <summary>
        /// With no treatments, this returns null, which the pattern match callers use to skip
        /// treatment handling. A stored ID picks the matching treatment, and First throws
        /// InvalidOperationException if none has that ID. Without a stored ID, the first treatment
        /// is used, which matches the single-treatment path of ShowLoadDialog.
        /// </summary>
        private DialogCard getSelectedTreatment(FileLoadPars pars)
        {
            if(Treatments.Count == 0)
            {
                return null;
            }

            if(pars.KeyExists(SELTREATPARKEY))
            {
                return Treatments.First((t) => t.ID.Equals(pars.GetFirst(SELTREATPARKEY)));
            }

            return Treatments.First();
        }
    }
}
