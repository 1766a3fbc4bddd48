/*
 * Builds a custom expression table from delimited text files and turns it into an R analysis
 * session. Files are parsed into the shared _sourceData frame, which the DataFrameView shows and
 * edits: columns can be removed, and converted between numeric values and text attributes. When
 * the page change begins, dialogs pick the channel layout and the limma treatment. A loading
 * window then builds the R objects and runs the treatment, and a wait window writes series and
 * sample metadata into the session. Cancelling any dialog or failing a step sets e.Cancel, so the
 * page change stops.
 */
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.External;
using GEAP.Enums;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Options;
using GEAP.Forms.Dialog.PreAnalysis;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.Pages.Analyses;
using GEAP.Properties;
using GEAP.RMachinery;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapSDK.Language;
using REnvironment.Objects;
using RGeapAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace GEAP.Pages.PreAnalysis
{
	public sealed class PreAnalysisCustom : GEAP.Controls.Improved.Page
	{
		private const int GROUPDIVISION = 1000;

		/// <summary>
		/// Background-correction choice passed to RCommands.TreatLimma; this default is replaced by
		/// the treatment dialog's value before use, as are the next defaults.
		/// </summary>
		private string _bgCorrect = "auto";

		private string _cyclicMethod = "fast";

		/// <summary>
		/// Decimal separator used when files are parsed and when text columns are converted to
		/// numbers; changed only through the options dialog.
		/// </summary>
		private char _decSeparator = '.';

		/// <summary>
		/// Names of the columns selected in the view, refreshed on every selection change and read
		/// by the remove-columns menu.
		/// </summary>
		private IEnumerable<string> _selectedCols;

		private string _normExpMethod = "saddle";

		private string _normMethod = "quantile";

		/// <summary>
		/// Extra series metadata, matched case-insensitively; each non-blank entry becomes a
		/// "!Series_" key when the session is built.
		/// </summary>
		private GEAP.Classes.Base.Data.OrderedDictionary<string, string> _metaData = new GEAP.Classes.Base.Data.OrderedDictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{"summary", "Custom table created by the user in GEAP software."},
			{"series_id", "GCT"},
			{"platform_organism", "Unspecified"}
		};

		private bool _useIgnoredPrefixes = true;

		/// <summary>
		/// Field separator handed to the DataFrame parser and used by checkHeader to count columns.
		/// </summary>
		private string _tabSeparator = "\t";

		/// <summary>
		/// The single table that every load, remove and convert operation writes into; the view is
		/// bound to this same instance.
		/// </summary>
		private readonly DataFrame _sourceData;

		/// <summary>
		/// Column under the context menu, set when that menu opens and cleared again by the convert
		/// handlers.
		/// </summary>
		private IDataFrameColumn _convertingCol;

		private IContainer components;

		private Label lbHeader;

		private Label lbName;

		private TextBox txbName;

		private GroupBox gbLoad;

		private Label lbLoad;

		private Button bLoadData;

		private CheckBox chbIncludeHeader;

		private Button bOptions;

		private Button bLoadAttributes;

		private SplitButton sbRemove;

		private ContextMenuStrip contextMenuStripRemove;

		private ToolStripMenuItem removerColunasToolStripMenuItem;

		private ToolStripMenuItem apagarTudoToolStripMenuItem;

		private CheckBox chbEditMode;

		private GEAP.Controls.Improved.ButtonForPages bLoad;

		private DataFrameView dataFrameView;

		private CheckBox chbFirstColRowNames;

		private ContextMenuStrip contextMenuStripColumn;

		private ToolStripMenuItem removeToolStripMenuItem;

		private ToolStripMenuItem convertToAttributesToolStripMenuItem;

		private ToolStripMenuItem convertToNumericToolStripMenuItem;

		public PreAnalysisCustom(string Title, string ShortTitle, GEAP.Controls.Improved.PageControl ParentControl)
			: base(Title, ShortTitle, ParentControl)
		{
			_sourceData = new GEAP.Classes.Base.DataFrames.DataFrame();
			_selectedCols = Enumerable.Empty<string>();
			InitializeComponent();
		}

		/// <summary>
		/// Empties the table and unbinds the view, then forces a collection so the memory held by
		/// large tables is released.
		/// </summary>
		private void apagarTudoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_sourceData.ClearAll();
			dataFrameView.BindToSource(null);
			GC.Collect();
		}

		/// <summary>
		/// Runs before the move to the overview page. The order is fixed: the channel layout
		/// decides which treatment dialog is shown, and both must be confirmed before any R work
		/// starts.
		/// </summary>
		private void bLoad_SettingPage(object sender, GeapUI.Paging.PageChangeEventArgs e)
		{
			bool isDualCh;
			bool hasBg;
			IReadOnlyList<string> smpF, smpB, smpCh1, smpCh2;
			using (var channelDialog = new ChannelSelectDialog(_sourceData.ValueColNames))
			{
				if (channelDialog.ShowDialog() != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
				smpF = channelDialog.SamplesForeground.ToList();
				smpB = channelDialog.SamplesBackground.ToList();
				smpCh1 = channelDialog.SamplesChannel1.ToList();
				smpCh2 = channelDialog.SamplesChannel2.ToList();
				isDualCh = channelDialog.IsDualChannel;
				hasBg = channelDialog.HasBackground;
			}
			TreatmentLimmaSingle dialog;
			// Single-channel data with background columns uses the default dialog; without
			// background the matrix variant of the dialog is used.
			if (!isDualCh)
			{
				dialog = hasBg
					? new TreatmentLimmaSingle()
					: TreatmentLimmaSingle.CreateDialogForMatrix();
			}
			else
			{
				dialog = new TreatmentLimmaDual();
			}
			using (dialog)
			{
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
				_bgCorrect = dialog.BgCorrection;
				_normExpMethod = dialog.NormExpMethod;
				_normMethod = dialog.NormMethod;
				_cyclicMethod = dialog.CyLoessMethod;
			}
			// The session is created only once both dialogs are accepted, so cancelling them
			// leaves no session behind.
			CreateNewSession(out AnalysisSession session);
			session.PreAnalysisType = PreAnalysisType.CustomTable;
			using (var loadingWin = new LoadingWindow())
			{
				// Read on the UI thread before the work runs, because the work items run inside
				// the loading window.
				string seriesTitle = txbName.Text;

				loadingWin.AddWork((LoadingWindow.ProcessArgs ep) =>
				{
					string valDataName = session.R_ESet_Name;
					string attrDataName = session.R_PlatformMatrix_Name;
					int pn = _sourceData.ValueColNames.Count;
					int pa = _sourceData.AttributeColNames.Count;

					// With no value columns nothing is sent to R, and the step still reports
					// success.
					if (pn == 0)
						return DialogResult.OK;

					ep.ReportWorkProgress(20, LanguageManaging.Eng("Processando valores...", "Processing values..."));
					RCommands.SetRObject(_sourceData.ToRDataFrame(), valDataName);

					if (isDualCh)
					{
						// Red takes the foreground columns that were also marked as channel 2,
						// green those marked as channel 1; for example, foreground {A,B,C,D} with
						// channel 2 {A,B} gives R = A,B and G = C,D.
						string redFg = RCommands.AsRVector(smpF.Intersect(smpCh2));
						string greenFg = RCommands.AsRVector(smpF.Intersect(smpCh1));
						var args = new List<RArg>
						{
							RArg.Call("R", $"{valDataName}[,{redFg},drop=FALSE]"),
							RArg.Call("G", $"{valDataName}[,{greenFg},drop=FALSE]"),
						};
						if (hasBg)
						{
							string redBg = RCommands.AsRVector(smpB.Intersect(smpCh2));
							string greenBg = RCommands.AsRVector(smpB.Intersect(smpCh1));
							args.Add(RArg.Call("Rb", $"{valDataName}[,{redBg},drop=FALSE]"));
							args.Add(RArg.Call("Gb", $"{valDataName}[,{greenBg},drop=FALSE]"));
						}
						// Attribute columns are copied into a separate platform matrix and passed
						// as the genes table.
						if (pa != 0)
						{
							string vr = RCommands.AsRVector(_sourceData.AttributeColNames);
							RCommands.AssignPlatformData(attrDataName, $"{valDataName}[,{vr},drop=FALSE]");
							args.Add(RArg.Call("genes", attrDataName));
						}
						RCommands.CreateRGList(valDataName, args.ToArray());
					}
					else if (hasBg)
					{
						string vr = RCommands.AsRVector(smpF);
						string vrBg = RCommands.AsRVector(smpB);
						var args = new List<RArg>
						{
							RArg.Call("E", $"{valDataName}[,{vr},drop=FALSE]"),
							RArg.Call("Eb", $"{valDataName}[,{vrBg},drop=FALSE]")
						};
						if (pa != 0)
						{
							string vr2 = RCommands.AsRVector(_sourceData.AttributeColNames);
							RCommands.AssignPlatformData(attrDataName, $"{valDataName}[,{vr2},drop=FALSE]");
							args.Add(RArg.Call("genes", attrDataName));
						}
						RCommands.CreateEListRaw(valDataName, args.ToArray());
					}
					else
					{
						// Without background or a second channel, the value frame is converted in
						// place into an ExpressionSet; platform data is copied only when that set
						// carries it.
						RCommands.DataFrameToESet(valDataName, valDataName);
						if (RCommands.EsetHasPlatformData(valDataName))
							RCommands.AssignPlatformData(attrDataName, valDataName);
					}
					return DialogResult.OK;
				}, false, 100);

				loadingWin.AddWork((LoadingWindow.ProcessArgs args) =>
				{
					string bc = _bgCorrect;
					string nem = _normExpMethod;
					string nm = _normMethod;
					string cm = _cyclicMethod;
					// Runs the limma treatment on the object built in the previous step, writing
					// its result back under the same R name.
					RCommands.TreatLimma(args, session.R_ESet_Name, session.R_ESet_Name, bc, nem, 0, nm, cm);
					return DialogResult.OK;
				}, false, 10);

				if (loadingWin.ShowDialog() == DialogResult.OK
					&& !e.Cancel)
				{
					e.Cancel = WaitWindow.DoAsync(() =>
					{
						// The ID keeps only letters and digits and is upper-cased, so a series_id
						// of "gct-7" becomes "GCT7".
						var seriesID = _metaData.GetValueOrDefault("series_id", "GCT").ToLettersOrDigitsOnly().ToUpperInvariant();

						GEAP.Classes.Base.Data.ExperimentData exd = CurrentSession.Data;
						string dateTxt = DateTime.Now.ToString("MMM dd yyyy",
															   DateTimeFormatInfo.InvariantInfo);
						string generalMsg1 = $"Public on {dateTxt}";
						string generalMsg2 = _sourceData.RowCount.ToString();
						string generalMsg3 = "Pre-processing using the software Gene Expression Analysis Platform (GEAP)";
						string expProfilingProd = "Expression profiling by array";
						string tableAbstract = LanguageManaging.Eng("Série customizada pelo usuário através do software GEAP.", "Custom table created by the user in GEAP software");

						exd.SeriesInfo[seriesID, "!Series_title"] = seriesTitle;
						exd.SeriesInfo[seriesID, "!Series_status"] = generalMsg1;
						exd.SeriesInfo[seriesID, "!Series_last_update_date"] = dateTxt;
						exd.SeriesInfo[seriesID, "!Series_submission_date"] = dateTxt;
						exd.SeriesInfo[seriesID, "!Series_type"] = expProfilingProd;
						exd.SeriesInfo[seriesID, "!Series_summary"] = tableAbstract;
						// Metadata is written after the fixed keys, so an entry named "summary"
						// replaces the default "!Series_summary"; entries that trim to blank are
						// skipped.
						foreach (var kvp in _metaData)
						{
							var value = kvp.Value?.Trim(' ', '\t', '\r', '\n');
							if (!string.IsNullOrWhiteSpace(value))
							{
								exd.SeriesInfo[seriesID, "!Series_" + kvp.Key.ToLowerInvariant()] = value;
							}
						}
						// Written last so the normalized ID wins over a raw series_id metadata
						// entry.
						exd.SeriesInfo[seriesID, "!Series_series_id"] = seriesID;
						// Every value column becomes one sample, keyed by its column title.
						foreach (string sampleTitle in _sourceData.ValueColNames)
						{
							exd.SamplesInfo[sampleTitle, "!Sample_title"] = sampleTitle;
							exd.SamplesInfo[sampleTitle, "!Sample_status"] = generalMsg1;
							exd.SamplesInfo[sampleTitle, "!Sample_last_update_date"] = dateTxt;
							exd.SamplesInfo[sampleTitle, "!Sample_submission_date"] = dateTxt;
							exd.SamplesInfo[sampleTitle, "!Sample_submission_date"] = dateTxt;
							exd.SamplesInfo[sampleTitle, "!Sample_data_processing"] = generalMsg3;
							exd.SamplesInfo[sampleTitle, "!Sample_series_id"] = seriesID;
							exd.SamplesInfo[sampleTitle, "!Sample_data_row_count"] = generalMsg2;
						}
						session.ReorganizeRMatrices();
						session.Data.RefreshSessionInfo(session);
					}) != DialogResult.OK;

					// bLoad's PageChangeType is AnalysisOverview, which is why the target page is
					// cast to that type here.
					if (!e.Cancel)
						(e.TargetPage as AnalysisOverview).RenderGeoInfo();
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Columns loaded here go in as attributes, since expectValues is false.
		/// </summary>
		private void bLoadAttributes_Click(object sender, EventArgs e)
		{
			string fileName;
			if (showOpenFileDialog(out fileName))
			{
				loadData(fileName, expectValues: false);
			}
		}

		private void bLoadData_Click(object sender, EventArgs e)
		{
			string fileName;
			if (showOpenFileDialog(out fileName))
			{
				loadData(fileName, expectValues: true);
			}
		}

		/// <summary>
		/// Current settings are copied into the dialog and copied back only on OK; the ignored
		/// prefixes are kept in application settings rather than in a field.
		/// </summary>
		private void bOptions_Click(object sender, EventArgs e)
		{
			using (var opt = new CustomTableOptions())
			{
				opt.DecimalSeparator = _decSeparator;
				opt.TabSeparator = _tabSeparator;
				opt.UseIgnoredPrefixes = _useIgnoredPrefixes;
				opt.IgnoredPrefixes = GEAP.Properties.Settings.Default.CtIgnoredPrefixes;
				if (opt.ShowDialog() != DialogResult.OK)
					return;
				_decSeparator = opt.DecimalSeparator;
				_tabSeparator = opt.TabSeparator;
				_useIgnoredPrefixes = opt.UseIgnoredPrefixes;
				GEAP.Properties.Settings.Default.CtIgnoredPrefixes = opt.IgnoredPrefixes;
			}
		}

		/// <summary>
		/// Needs at least three lines. It finds the first non-blank line and rejects it if it holds
		/// characters outside letters, digits, spaces and punctuation, as compressed or binary
		/// content would. The column count is the number of pieces that line splits into, so
		/// "a\tb\tc" gives 3.
		/// </summary>
		private void checkHeader(IEnumerable<string> lines, out int nrow, out int cols)
		{
			nrow = lines.Count();
			if (nrow < 3)
				throw new FileFormatException(LanguageManaging.Eng("Arquivo está vazio ou não possui um conjunto de dados analizável.", "File is empty; therefore, it does not contain analyzable data."));
			string s = lines.Select((l, i) => (i, l)).FirstOrDefault(l => !String.IsNullOrWhiteSpace(l.l)).l;
			if (String.IsNullOrWhiteSpace(s))
				throw new FormatException(LanguageManaging.Eng("Arquivo não possui nenhum conteúdo.", "File content is empty"));
			if (Regex.IsMatch(s, @"[^\w\s\p{Z}\p{N}\p{P}]"))
				throw new FileFormatException(LanguageManaging.Eng("Conteúdo de arquivo inválido!\nVerifique se este não está comprimido ou corrompido.", "File content is invalid!\nCheck if this file is compressed or corrupted."));
			cols = s.Split(new string[] { _tabSeparator }, StringSplitOptions.None).Length;
		}

		private void contextMenuStripRemove_Opening(object sender, CancelEventArgs e)
		{
			removerColunasToolStripMenuItem.Text = sbRemove.Text;
			removerColunasToolStripMenuItem.Enabled = _selectedCols.Any();
		}

		/// <summary>
		/// The remove button and column menu are enabled whenever the table has columns; the button
		/// label shows the selection count, e.g. "Remove columns (3)".
		/// </summary>
		private void dataFrameView_SelectedCellChanged(object sender, DataFrameViewSelectedChangedArgs e)
		{
			_selectedCols = e.ColumnNames;
			int col = _selectedCols.Count();
			bool hasColumns;
			removeToolStripMenuItem.Enabled = hasColumns = sbRemove.Enabled = _sourceData.ColumnCount > 0;
			if (hasColumns && col > 0)
			{
				sbRemove.ForeColor = SystemColors.ControlText;
				if (col > 1)
					sbRemove.Text = LanguageManaging.Eng($"Remover colunas ({col})    ", $"Remove columns ({col})    ");
				else if (col == 1)
					sbRemove.Text = LanguageManaging.Eng("Remover coluna    ", "Remove column    ");
			}
			else
			{
				sbRemove.ForeColor = SystemColors.GrayText;
				sbRemove.Text = LanguageManaging.Eng("Remover colunas    ", "Remove columns    ");
			}
		}

		private void loadData(string fileName, bool expectValues)
		{
			loadData(new string[] { fileName }, expectValues);
		}

		/// <summary>
		/// Each file is queued as its own work item on one wait window, and the view is rebound
		/// only when the whole batch reports OK.
		/// </summary>
		private void loadData(IEnumerable<string> fileNames, bool expectValues)
		{
			string multiFieldSep = GEAP.Properties.Settings.Default.MultiFieldSeparator;

			bool ignoreLines = _useIgnoredPrefixes;
			// Prefixes come one per line from the settings text; trailing '\r' is stripped and
			// empty lines are dropped, so an unset setting yields no prefixes.
			var ignoredLinePrefs = new HashSet<string>(ignoreLines
				? (Settings.Default.CtIgnoredPrefixes ?? "")
					.Split('\n')
					.Select(l => l.Trim('\r'))
					.Where(StringEdition.IsNotEmpty)
				: Enumerable.Empty<string>());
			bool rowNames = chbFirstColRowNames.Checked;
			bool colNames = chbIncludeHeader.Checked;
			bool acceptMultiFields = !String.IsNullOrEmpty(multiFieldSep)
							&& Settings.Default.MultiFieldEnabled;
			string[] separators = new string[] { _tabSeparator };

			// A copy of the current culture with the chosen decimal separator; the group separator
			// is always the other symbol, so with ',' the text "1.234,5" reads as 1234.5.
			string cultureName = Thread.CurrentThread.CurrentCulture.Name;
			CultureInfo ci = new CultureInfo(cultureName)
			{
				NumberFormat =
				{
					NumberDecimalSeparator = $"{_decSeparator}",
					NumberGroupSeparator = _decSeparator == '.' ? "," : "." //Required for more than 3-sized thousands
				}
			};

			using (var wait = new WaitWindow())
			{
				foreach (var fileName in fileNames)
					wait.AddWork(file =>
					{
						// The culture is set on the thread that runs the work, before AppendData
						// reads the lines.
						Thread.CurrentThread.CurrentCulture = ci;

						if (acceptMultiFields)
							_sourceData.MultiFieldSeparator = multiFieldSep;

						_sourceData.AppendData(
							File.ReadLines(file).Where(line =>
							{

								if (String.IsNullOrWhiteSpace(line))
									return false;

								if (!ignoreLines)
									return true;

								return !ignoredLinePrefs.Any(pref => line.StartsWith(pref, StringComparison.Ordinal));
							}),
							separators, !expectValues, colNames, rowNames, acceptMultiFields);
						GC.Collect();
					}, fileName);
				if (wait.ShowDialog() == DialogResult.OK)
				{
					dataFrameView.BindToSource(_sourceData.ColumnCount > 0
						? _sourceData
						: null);
					// Moving on needs at least two value columns.
					bLoad.Enabled = _sourceData.ValueColNames.Count() >= 2;
					dataFrameView.ClearSelection();
				}
			}
		}

		private void PreAnalysisCustom_DoubleClick(object sender, EventArgs e)
		{
			dataFrameView.ClearSelection();
		}

		private void removerColunasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			removeDataColumns(_selectedCols);
		}

		/// <summary>
		/// Does nothing for null or empty input. Once the last column is gone the whole table is
		/// cleared, and the load button is re-evaluated by the same two-column rule as after
		/// loading.
		/// </summary>
		private void removeDataColumns(IEnumerable<string> cols)
		{
			if (cols == null || !cols.Any())
				return;
			dataFrameView.RemoveColumns(cols);
			if (_sourceData.ColumnCount == 0)
				_sourceData.ClearAll();
			GC.Collect();
			bLoad.Enabled = _sourceData.ValueColNames.Count() >= 2;
			dataFrameView.ClearSelection();
		}

		/// <summary>
		/// Returns false with a null file name when the dialog is cancelled.
		/// </summary>
		private bool showOpenFileDialog(out string fileName)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Filter = LanguageManaging.Eng("Arquivos de Texto", "Text Files") + "|*.txt|" + LanguageManaging.Eng("Todos os Arquivos", "All Files") + "|*.*";

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					fileName = openFileDialog.FileName;
					return true;
				}
			}
			fileName = null;
			return false;
		}

		/// <summary>
		/// Every column added to the view gets the per-column menu.
		/// </summary>
		private void dataFrameView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
		{
			e.Column.ContextMenuStrip = contextMenuStripColumn;
		}

		/// <summary>
		/// Takes the column under the mouse, or else the first selected column, and maps it to the
		/// table through OriginalIndex. Each convert option is enabled only for the opposite column
		/// type. With no column found the menu does not open.
		/// </summary>
		private void contextMenuStripColumn_Opening(object sender, CancelEventArgs e)
		{
			_convertingCol = null;
			Point mouse = dataFrameView.PointToClient(Cursor.Position);
			if ((dataFrameView.GetColumnFromLocation(mouse)
					?? dataFrameView.SelectedColumns.Cast<DataGridViewColumn>().FirstOrDefault())
						is DataFrameViewColumn col)
			{
				var dfcol = _sourceData.Columns[col.OriginalIndex];
				convertToNumericToolStripMenuItem.Enabled = dfcol.IsAttributeType;
				convertToAttributesToolStripMenuItem.Enabled = dfcol.IsValueType;
				_convertingCol = dfcol;
			}
			else
				e.Cancel = true;
		}

		/// <summary>
		/// After the conversion the type test reads the column that convertToAttributes stored in
		/// _convertingCol, and the view is refreshed when that column holds text.
		/// </summary>
		private void convertToAttributesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_convertingCol is IDataFrameColumn<double> col)
			{
				WaitWindow.DoAsync(convertToAttributes, col);
				if (_convertingCol is IDataFrameColumn<string>)
					dataFrameView.UpdateSource();
			}
			_convertingCol = null;
		}

		private void convertToNumericToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_convertingCol is IDataFrameColumn<string> col)
			{
				WaitWindow.DoAsync(convertToNumeric, col);
				if (_convertingCol is IDataFrameColumn<double>)
					dataFrameView.UpdateSource();
			}
			_convertingCol = null;
		}

		private void contextMenuStripColumn_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{

		}

		/// <summary>
		/// Each cell is parsed with the user's separator first and with the invariant culture
		/// second. With ',' chosen, "1,5" gives 1.5 by the first parse and "1.5" by the second. A
		/// cell that fails both stops the conversion and reports its 1-based position.
		/// </summary>
		private void convertToNumeric(IDataFrameColumn<string> dfCol)
		{
			double[] elms = new double[dfCol.Count];
			var nfi = new NumberFormatInfo { NumberDecimalSeparator = $"{_decSeparator}", NumberGroupSeparator = _decSeparator == '.' ? "," : "." };
			int i = 0;
			foreach (string v in dfCol.Elements)
			{
				if (!double.TryParse(v, NumberStyles.Float, nfi, out double elm)
					&& !double.TryParse(v, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out elm))
					throw new FormatException(LanguageManaging.Eng($"Não foi possível converter: texto na linha {i + 1} não representa um valor numérico", $"Could not convert: text in line {i + 1} does not represent a numeric value"));
				elms[i] = elm;
				++i;
			}
			// The converted values are added under the same name, and the returned column is kept
			// for the type test in the click handler.
			_convertingCol = _sourceData.AppendColumn(dfCol.Name, elms);
		}

		private void convertToAttributes(IDataFrameColumn<double> dfCol)
		{
			string[] elms = new string[dfCol.Count];
			int i = 0;
			foreach (var v in dfCol.Elements)
			{
				// Numbers are written with the invariant culture, so they use '.' whatever
				// _decSeparator is.
				elms[i] = v.ToString(NumberFormatInfo.InvariantInfo);
				++i;
			}
			_convertingCol = _sourceData.AppendColumn(dfCol.Name, elms);
		}

		/// <summary>
		/// Acts on the column found when the menu opened.
		/// </summary>
		private void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_convertingCol is IDataFrameColumn col)
				removeDataColumns(new[] { col.Name });
		}

		/// <summary>
		/// Only file drops are accepted, as copies; dropped files always load as value columns.
		/// </summary>
		private void dataFrameView_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}

		private void dataFrameView_DragDrop(object sender, DragEventArgs e)
		{
			if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files))
				return;
			loadData(files, expectValues: true);
		}

		/// <summary>
		/// Every toggle of the box opens the editor. On OK the edited pairs replace the metadata in
		/// a new case-insensitive dictionary, and on cancel the old one stays.
		/// </summary>
		private void chbEditMode_CheckedChanged(object sender, EventArgs e)
		{
			using (var edit = new EditMetadataDialog(_metaData))
			{
				if (edit.ShowDialog() != DialogResult.OK)
					return;

				_metaData = new GEAP.Classes.Base.Data.OrderedDictionary<string, string>(
					edit.Metadata, StringComparer.OrdinalIgnoreCase);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout that also wires every event handler above. bLoad's SettingPage is
		/// hooked to bLoad_SettingPage. Clicks on the page, header and name box, and mouse-capture
		/// changes on the load group, are routed to PreAnalysisCustom_DoubleClick so that they
		/// clear the column selection.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			DocLegend legendSeriesName = new DocLegend();
			DocLegend legendOptions = new DocLegend();
			DocLegend legendEditMetadata = new DocLegend();
			DocLegend legendLoadData = new DocLegend();
			DocLegend legendLoadAttributes = new DocLegend();
			DocLegend legendIncludeHeader = new DocLegend();
			DocLegend legendRowNames = new DocLegend();
			DocLegend legendTable = new DocLegend();
			DocLegend legendRemove = new DocLegend();
			DocLegend legendLoad = new DocLegend();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PreAnalysisCustom));
			contextMenuStripRemove = new ContextMenuStrip(components);
			removerColunasToolStripMenuItem = new ToolStripMenuItem();
			apagarTudoToolStripMenuItem = new ToolStripMenuItem();
			lbLoad = new Label();
			gbLoad = new GroupBox();
			chbFirstColRowNames = new CheckBox();
			chbIncludeHeader = new CheckBox();
			bLoadData = new Button();
			bLoadAttributes = new Button();
			txbName = new TextBox();
			lbName = new Label();
			lbHeader = new Label();
			sbRemove = new SplitButton();
			dataFrameView = new DataFrameView();
			contextMenuStripColumn = new ContextMenuStrip(components);
			removeToolStripMenuItem = new ToolStripMenuItem();
			convertToAttributesToolStripMenuItem = new ToolStripMenuItem();
			convertToNumericToolStripMenuItem = new ToolStripMenuItem();
			bLoad = new GEAP.Controls.Improved.ButtonForPages();
			chbEditMode = new CheckBox();
			bOptions = new Button();
			((ISupportInitialize)pageDocCtrl).BeginInit();
			contextMenuStripRemove.SuspendLayout();
			gbLoad.SuspendLayout();
			contextMenuStripColumn.SuspendLayout();
			SuspendLayout();
			// 
			// pageDocCtrl
			// 
			pageDocCtrl.CustomID = "prean-custom";
			pageDocCtrl.DocTitle.English = "Custom Tables";
			pageDocCtrl.DocTitle.Portuguese = "Tabela customizada";
			pageDocCtrl.DocumentPath = "refguide/preanalysis/prean-custom";
			legendSeriesName.AssociatedControl = null;
			legendSeriesName.Description.English = "Name used in the loaded session";
			legendSeriesName.Height = 43;
			legendSeriesName.LabelBorderColor = Color.White;
			legendSeriesName.Name = null;
			legendSeriesName.Title.English = "Series name";
			legendSeriesName.Width = 305;
			legendSeriesName.X = 14;
			legendSeriesName.Y = 85;
			legendOptions.AssociatedControl = null;
			legendOptions.Description.English = "Presents advanced options for custom table building";
			legendOptions.Height = 32;
			legendOptions.LabelBorderColor = Color.White;
			legendOptions.Name = null;
			legendOptions.Redirect.AppendContents = true;
			legendOptions.Redirect.Target = typeof(CustomTableOptions);
			legendOptions.Title.English = "Advanced options";
			legendOptions.Width = 150;
			legendOptions.X = 14;
			legendOptions.Y = 134;
			legendEditMetadata.AssociatedControl = null;
			legendEditMetadata.Description.English = "Opens a metadata editor for the custom table";
			legendEditMetadata.Description.Portuguese = "Abre um editor de metadados para a tabela customizada";
			legendEditMetadata.Height = 35;
			legendEditMetadata.LabelBorderColor = Color.White;
			legendEditMetadata.Name = null;
			legendEditMetadata.Redirect.AppendContents = true;
			legendEditMetadata.Redirect.Target = typeof(EditMetadataDialog);
			legendEditMetadata.Title.English = "Edit Metadata";
			legendEditMetadata.Title.Portuguese = "Editar Metadados";
			legendEditMetadata.Width = 150;
			legendEditMetadata.X = 169;
			legendEditMetadata.Y = 134;
			legendLoadData.AssociatedControl = null;
			legendLoadData.Description.English = "Loads one or more files in table-delimited format. Numeric values (e.g. amount of expression) and textual columns will be processed separately.";
			legendLoadData.Height = 32;
			legendLoadData.LabelBorderColor = Color.White;
			legendLoadData.Name = null;
			legendLoadData.Title.English = "Load data";
			legendLoadData.Width = 170;
			legendLoadData.X = 334;
			legendLoadData.Y = 106;
			legendLoadAttributes.AssociatedControl = null;
			legendLoadAttributes.Description.English = "Loads one or more tab-delimited files. The loaded columns will be processed as attributes for the custom table.";
			legendLoadAttributes.Height = 32;
			legendLoadAttributes.LabelBorderColor = Color.White;
			legendLoadAttributes.Name = null;
			legendLoadAttributes.Title.English = "Load attributes";
			legendLoadAttributes.Width = 168;
			legendLoadAttributes.X = 506;
			legendLoadAttributes.Y = 106;
			legendIncludeHeader.AssociatedControl = null;
			legendIncludeHeader.Description.English = "The first row will be used as the sample names. If unchecked, the program will give arbitrary names to the columns.";
			legendIncludeHeader.Height = 17;
			legendIncludeHeader.LabelBorderColor = Color.White;
			legendIncludeHeader.Name = null;
			legendIncludeHeader.Title.English = "1st row = sample names";
			legendIncludeHeader.Width = 139;
			legendIncludeHeader.X = 336;
			legendIncludeHeader.Y = 143;
			legendRowNames.AssociatedControl = null;
			legendRowNames.Description.English = "The probe names will be located in the first column. If unchecked, the rows will be identified by their numeric order only.";
			legendRowNames.Height = 17;
			legendRowNames.LabelBorderColor = Color.White;
			legendRowNames.Name = null;
			legendRowNames.Title.English = "1st column = probe names";
			legendRowNames.Width = 150;
			legendRowNames.X = 506;
			legendRowNames.Y = 143;
			legendTable.AssociatedControl = null;
			legendTable.Description.English = "Loaded columns used for the custom table";
			legendTable.Height = 176;
			legendTable.LabelBorderColor = Color.White;
			legendTable.Name = null;
			legendTable.Title.English = "Custom table";
			legendTable.Width = 664;
			legendTable.X = 16;
			legendTable.Y = 176;
			legendRemove.AssociatedControl = null;
			legendRemove.Description.English = "Removes one or more selected columns";
			legendRemove.Height = 31;
			legendRemove.LabelBorderColor = Color.White;
			legendRemove.Name = null;
			legendRemove.Title.English = "Remove columns";
			legendRemove.Width = 178;
			legendRemove.X = 14;
			legendRemove.Y = 357;
			legendLoad.AssociatedControl = null;
			legendLoad.Description.English = "Begins loading the custom table contents.";
			legendLoad.Height = 31;
			legendLoad.LabelBorderColor = Color.White;
			legendLoad.Name = null;
			legendLoad.Redirect.AppendContents = true;
			legendLoad.Redirect.Target = typeof(ChannelSelectDialog);
			legendLoad.Title.English = "Load";
			legendLoad.Width = 121;
			legendLoad.X = 560;
			legendLoad.Y = 357;
			pageDocCtrl.Elements.Add(legendSeriesName);
			pageDocCtrl.Elements.Add(legendOptions);
			pageDocCtrl.Elements.Add(legendEditMetadata);
			pageDocCtrl.Elements.Add(legendLoadData);
			pageDocCtrl.Elements.Add(legendLoadAttributes);
			pageDocCtrl.Elements.Add(legendIncludeHeader);
			pageDocCtrl.Elements.Add(legendRowNames);
			pageDocCtrl.Elements.Add(legendTable);
			pageDocCtrl.Elements.Add(legendRemove);
			pageDocCtrl.Elements.Add(legendLoad);
			// 
			// contextMenuStripRemove
			// 
			SetHelpTextEnglish(contextMenuStripRemove, "");
			SetHelpTextPtBR(contextMenuStripRemove, "");
			contextMenuStripRemove.Items.AddRange(new ToolStripItem[] { removerColunasToolStripMenuItem, apagarTudoToolStripMenuItem });
			contextMenuStripRemove.Name = "contextMenuStripRemove";
			resources.ApplyResources(contextMenuStripRemove, "contextMenuStripRemove");
			contextMenuStripRemove.Opening += new CancelEventHandler(contextMenuStripRemove_Opening);
			// 
			// removerColunasToolStripMenuItem
			// 
			removerColunasToolStripMenuItem.Name = "removerColunasToolStripMenuItem";
			resources.ApplyResources(removerColunasToolStripMenuItem, "removerColunasToolStripMenuItem");
			removerColunasToolStripMenuItem.Click += new EventHandler(removerColunasToolStripMenuItem_Click);
			// 
			// apagarTudoToolStripMenuItem
			// 
			apagarTudoToolStripMenuItem.Name = "apagarTudoToolStripMenuItem";
			resources.ApplyResources(apagarTudoToolStripMenuItem, "apagarTudoToolStripMenuItem");
			apagarTudoToolStripMenuItem.Click += new EventHandler(apagarTudoToolStripMenuItem_Click);
			// 
			// lbLoad
			// 
			resources.ApplyResources(lbLoad, "lbLoad");
			SetHelpTextEnglish(lbLoad, "");
			SetHelpTextPtBR(lbLoad, "");
			lbLoad.Name = "lbLoad";
			// 
			// gbLoad
			// 
			gbLoad.Controls.Add(chbFirstColRowNames);
			gbLoad.Controls.Add(chbIncludeHeader);
			gbLoad.Controls.Add(bLoadData);
			gbLoad.Controls.Add(bLoadAttributes);
			SetHelpTextEnglish(gbLoad, "");
			SetHelpTextPtBR(gbLoad, "");
			resources.ApplyResources(gbLoad, "gbLoad");
			gbLoad.Name = "gbLoad";
			gbLoad.TabStop = false;
			gbLoad.MouseCaptureChanged += new EventHandler(PreAnalysisCustom_DoubleClick);
			// 
			// chbFirstColRowNames
			// 
			resources.ApplyResources(chbFirstColRowNames, "chbFirstColRowNames");
			chbFirstColRowNames.Checked = true;
			chbFirstColRowNames.CheckState = CheckState.Checked;
			SetHelpTextEnglish(chbFirstColRowNames, "Consider the first column as the probe names column?");
			SetHelpTextPtBR(chbFirstColRowNames, "Ao carregar dados, considerar a 1ª coluna como os nomes das sondas?");
			chbFirstColRowNames.Name = "chbFirstColRowNames";
			chbFirstColRowNames.Tag = ">Ao carregar dados, considerar a 1ª coluna como os nomes das sondas?";
			chbFirstColRowNames.UseVisualStyleBackColor = true;
			// 
			// chbIncludeHeader
			// 
			resources.ApplyResources(chbIncludeHeader, "chbIncludeHeader");
			chbIncludeHeader.Checked = true;
			chbIncludeHeader.CheckState = CheckState.Checked;
			SetHelpTextEnglish(chbIncludeHeader, "Consider the first line as the column names?");
			SetHelpTextPtBR(chbIncludeHeader, "Ao carregar dados, considerar a 1ª linha como os nomes das amostras (colunas)?");
			chbIncludeHeader.Name = "chbIncludeHeader";
			chbIncludeHeader.Tag = ">Ao carregar dados, considerar a 1ª linha como os nomes das amostras (colunas)?";
			chbIncludeHeader.UseVisualStyleBackColor = true;
			// 
			// bLoadData
			// 
			SetHelpTextEnglish(bLoadData, "Loads files containing expression values or attributes");
			SetHelpTextPtBR(bLoadData, "Carrega arquivos com valores de expressão ou atributos");
			bLoadData.Image = GEAP.Properties.Resources.OpenFile;
			resources.ApplyResources(bLoadData, "bLoadData");
			bLoadData.Name = "bLoadData";
			bLoadData.Tag = ">Carrega arquivos com valores de expressão ou atributos";
			bLoadData.UseVisualStyleBackColor = true;
			bLoadData.Click += new EventHandler(bLoadData_Click);
			// 
			// bLoadAttributes
			// 
			SetHelpTextEnglish(bLoadAttributes, "Loads files containing attribute columns. Number of rows can vary in this case");
			SetHelpTextPtBR(bLoadAttributes, "Carrega arquivos com atributos de sonda. Nº de linhas pode variar neste caso");
			bLoadAttributes.Image = GEAP.Properties.Resources.AttrsOpen;
			resources.ApplyResources(bLoadAttributes, "bLoadAttributes");
			bLoadAttributes.Name = "bLoadAttributes";
			bLoadAttributes.Tag = ">Carrega arquivos com atributos de sonda. Nº de linhas pode variar neste caso";
			bLoadAttributes.UseVisualStyleBackColor = true;
			bLoadAttributes.Click += new EventHandler(bLoadAttributes_Click);
			// 
			// txbName
			// 
			resources.ApplyResources(txbName, "txbName");
			SetHelpTextEnglish(txbName, "");
			SetHelpTextPtBR(txbName, "");
			txbName.Name = "txbName";
			txbName.Tag = ">Series name to be used in the analysis";
			txbName.Click += new EventHandler(PreAnalysisCustom_DoubleClick);
			// 
			// lbName
			// 
			resources.ApplyResources(lbName, "lbName");
			SetHelpTextEnglish(lbName, "");
			SetHelpTextPtBR(lbName, "");
			lbName.Name = "lbName";
			// 
			// lbHeader
			// 
			resources.ApplyResources(lbHeader, "lbHeader");
			SetHelpTextEnglish(lbHeader, "");
			SetHelpTextPtBR(lbHeader, "");
			lbHeader.Name = "lbHeader";
			lbHeader.Click += new EventHandler(PreAnalysisCustom_DoubleClick);
			// 
			// sbRemove
			// 
			sbRemove.ContextMenuStrip = contextMenuStripRemove;
			resources.ApplyResources(sbRemove, "sbRemove");
			SetHelpTextEnglish(sbRemove, "");
			SetHelpTextPtBR(sbRemove, "");
			sbRemove.Name = "sbRemove";
			sbRemove.PersistDropDownName = true;
			sbRemove.UseVisualStyleBackColor = true;
			sbRemove.ButtonClick += new EventHandler(removerColunasToolStripMenuItem_Click);
			// 
			// dataFrameView
			// 
			dataFrameView.AllowDrop = true;
			dataFrameView.AttributesColor = Color.FromArgb(64, 0, 64);
			dataFrameView.BackColor = SystemColors.Window;
			dataFrameView.BorderStyle = BorderStyle.FixedSingle;
			dataFrameView.GridSelectionMode = DataGridViewSelectionMode.FullColumnSelect;
			SetHelpTextEnglish(dataFrameView, "");
			SetHelpTextPtBR(dataFrameView, "");
			resources.ApplyResources(dataFrameView, "dataFrameView");
			dataFrameView.Name = "dataFrameView";
			dataFrameView.SelectedCellChanged += new EventHandler<DataFrameViewSelectedChangedArgs>(dataFrameView_SelectedCellChanged);
			dataFrameView.ColumnAdded += new DataGridViewColumnEventHandler(dataFrameView_ColumnAdded);
			dataFrameView.DragDrop += new DragEventHandler(dataFrameView_DragDrop);
			dataFrameView.DragEnter += new DragEventHandler(dataFrameView_DragEnter);
			// 
			// contextMenuStripColumn
			// 
			SetHelpTextEnglish(contextMenuStripColumn, "");
			SetHelpTextPtBR(contextMenuStripColumn, "");
			contextMenuStripColumn.Items.AddRange(new ToolStripItem[] { removeToolStripMenuItem, convertToAttributesToolStripMenuItem, convertToNumericToolStripMenuItem });
			contextMenuStripColumn.Name = "contextMenuStripColumn";
			resources.ApplyResources(contextMenuStripColumn, "contextMenuStripColumn");
			contextMenuStripColumn.Closed += new ToolStripDropDownClosedEventHandler(contextMenuStripColumn_Closed);
			contextMenuStripColumn.Opening += new CancelEventHandler(contextMenuStripColumn_Opening);
			// 
			// removeToolStripMenuItem
			// 
			removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			resources.ApplyResources(removeToolStripMenuItem, "removeToolStripMenuItem");
			removeToolStripMenuItem.Click += new EventHandler(removeToolStripMenuItem_Click);
			// 
			// convertToAttributesToolStripMenuItem
			// 
			convertToAttributesToolStripMenuItem.Name = "convertToAttributesToolStripMenuItem";
			resources.ApplyResources(convertToAttributesToolStripMenuItem, "convertToAttributesToolStripMenuItem");
			convertToAttributesToolStripMenuItem.Click += new EventHandler(convertToAttributesToolStripMenuItem_Click);
			// 
			// convertToNumericToolStripMenuItem
			// 
			convertToNumericToolStripMenuItem.Name = "convertToNumericToolStripMenuItem";
			resources.ApplyResources(convertToNumericToolStripMenuItem, "convertToNumericToolStripMenuItem");
			convertToNumericToolStripMenuItem.Click += new EventHandler(convertToNumericToolStripMenuItem_Click);
			// 
			// bLoad
			// 
			bLoad.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
			bLoad.BorderColorChecked = Color.LightGreen;
			bLoad.BorderColorInactive = Color.LightGray;
			bLoad.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
			bLoad.BorderColorNormal = Color.FromArgb(192, 255, 192);
			bLoad.BorderColorPushed = Color.Gray;
			bLoad.BorderTexture = GEAP.Properties.Resources.BorderButton01;
			resources.ApplyResources(bLoad, "bLoad");
			bLoad.FillWithBorderTemplate = true;
			bLoad.ForeColor = Color.FromArgb(0, 64, 0);
			SetHelpTextEnglish(bLoad, "");
			SetHelpTextPtBR(bLoad, "");
			bLoad.MousePressed = false;
			bLoad.Name = "bLoad";
			bLoad.NewPageShortTitle.English = "Overview";
			bLoad.NewPageShortTitle.Portuguese = "Geral";
			bLoad.NewPageTitle.English = "Overview";
			bLoad.NewPageTitle.Portuguese = "Visão Geral";
			bLoad.PageChangeActive = true;
			bLoad.PageChangeType = typeof(AnalysisOverview);
			bLoad.ShowBordersIfFocused = true;
			bLoad.Transparency = 0;
			bLoad.UseVisualStyleBackColor = true;
			bLoad.SettingPage += new EventHandler<GeapUI.Paging.PageChangeEventArgs>(bLoad_SettingPage);
			// 
			// chbEditMode
			// 
			resources.ApplyResources(chbEditMode, "chbEditMode");
			chbEditMode.BackColor = Color.Transparent;
			SetHelpTextEnglish(chbEditMode, "");
			SetHelpTextPtBR(chbEditMode, "");
			chbEditMode.Image = GEAP.Properties.Resources.EditMode;
			chbEditMode.Name = "chbEditMode";
			chbEditMode.UseVisualStyleBackColor = false;
			chbEditMode.CheckedChanged += new EventHandler(chbEditMode_CheckedChanged);
			// 
			// bOptions
			// 
			SetHelpTextEnglish(bOptions, "");
			SetHelpTextPtBR(bOptions, "");
			bOptions.Image = GEAP.Properties.Resources.opt_32;
			resources.ApplyResources(bOptions, "bOptions");
			bOptions.Name = "bOptions";
			bOptions.UseVisualStyleBackColor = true;
			bOptions.Click += new EventHandler(bOptions_Click);
			// 
			// PreAnalysisCustom
			// 
			resources.ApplyResources(this, "$this");
			Controls.Add(dataFrameView);
			Controls.Add(bLoad);
			Controls.Add(chbEditMode);
			Controls.Add(sbRemove);
			Controls.Add(bOptions);
			Controls.Add(lbLoad);
			Controls.Add(gbLoad);
			Controls.Add(txbName);
			Controls.Add(lbName);
			Controls.Add(lbHeader);
			Name = "PreAnalysisCustom";
			Title = "Pre-Analysis";
			Click += new EventHandler(PreAnalysisCustom_DoubleClick);
			((ISupportInitialize)pageDocCtrl).EndInit();
			contextMenuStripRemove.ResumeLayout(false);
			gbLoad.ResumeLayout(false);
			gbLoad.PerformLayout();
			contextMenuStripColumn.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
