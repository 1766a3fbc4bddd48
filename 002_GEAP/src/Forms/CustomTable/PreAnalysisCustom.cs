/*
 * Builds a custom expression table from delimited text files and hands it to R for analysis. Each
 * load appends value or attribute columns to the shared _sourceData, which the DataFrameView shows
 * and from which the user may remove columns. Separator and limma treatment choices are kept in
 * fields and read by later loads and by the page change. When bLoad moves to the next page, a
 * LoadingWindow runs three queued steps in order: the frame is copied into R in row chunks,
 * optional background correction and normalization are applied, and an ExpressionSet is built.
 * After that, GEO-style series and sample metadata are written into the new session. bLoad is
 * enabled only while the table holds at least two value columns.
 */
using ZenlaTra.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace GEAP
{
    public sealed class PreAnalysisCustom : Page
    {
        /// <summary>
        /// Number of rows sent to R per command. Large tables are therefore copied in slices rather
        /// than in one huge command string.
        /// </summary>
        private const int GROUPDIVISION = 1000;
        /// <summary>
        /// Treatment settings are seeded into the treatment dialog and read when the page changes.
        /// "normexp" turns background correction on, and "none" turns normalization off. The values
        /// are passed to R as lowercase text.
        /// </summary>
        private string _bgCorrect = "auto", _normMethod = "quantile", _normExpMethod = "saddle", _cyclicMethod = "fast";
        /// <summary>
        /// Column names from the most recent view selection. Both remove handlers and the context
        /// menu read them.
        /// </summary>
        private IEnumerable<string> _selectedCols;
        /// <summary>
        /// The accumulating table. Every load appends to it, and only the clear-all action empties
        /// it.
        /// </summary>
        private DataTables.DataFrames.DataFrame _sourceData;
        /// <summary>
        /// Decimal separator used to parse numbers; loadData derives the group separator from it.
        /// </summary>
        private char _decSeparator = '.';
        /// <summary>
        /// Field separator. A one-character value splits on that char, and a longer value splits on
        /// the whole string.
        /// </summary>
        private string _tabSeparator = "\t";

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
        private ExoticControls.SplitButton sbRemove;
        private ContextMenuStrip contextMenuStripRemove;
        private ToolStripMenuItem removerColunasToolStripMenuItem;
        private ToolStripMenuItem apagarTudoToolStripMenuItem;
        private CheckBox chbEditMode;
        private ButtonForPages bLoad;
        private Button bTreatment;
        private DataTables.DataFrames.DataFrameView dataFrameView;
        private CheckBox chbFirstColRowNames;

        public PreAnalysisCustom(string Title, string ShortTitle, PageControl ParentControl)
            : base(Title, ShortTitle, ParentControl)
        {
            // Both fields are set before InitializeComponent so that handlers raised during setup
            // never see null.
            _sourceData = new DataTables.DataFrames.DataFrame();
            _selectedCols = Enumerable.Empty<string>();

            InitializeComponent();
        }

        /// <summary>
        /// Checks a file and reports, for each column, whether every field parses as a number. For
        /// example, with expectValues true, a column holding "1.5" and "abc" ends false. When
        /// expectValues is false, every column starts false and stays false. nrow is the raw line
        /// count returned by checkHeader.
        /// </summary>
        private void analyzeTextTable(string fileName, bool expectValues, bool isInitial, out int nrow, out bool[] valueOrAttr)
        {
            bool hasColNames = chbIncludeHeader.Checked;
            var probeNameSet = isInitial ? new HashSet<string>() : null;
            // With isInitial set, the split function also rejects a first field that repeats on an
            // earlier line.
            var splitFunc = getSplitFunc(probeNameSet);
            var numFormatProvider = new NumberFormatInfo { NumberDecimalSeparator = _decSeparator.ToString() };

            // The file is read once here to count lines and columns, and a second time below to
            // test the fields.
            checkHeader(File.ReadLines(fileName), out nrow, out int cols);

            valueOrAttr = Enumerable.Repeat(expectValues, cols).ToArray();

            // When isInitial is set, the first column is always treated as names.
            if (isInitial) valueOrAttr[0] = false; // primeira coluna é corretamente definida como nomes mesmo sendo inicial

            using (var sr = File.OpenText(fileName))
            {
                string currLine;
                while (!sr.EndOfStream)
                {
                    // Only truly empty lines are skipped. A line of spaces is split and checked
                    // like data.
                    if (!string.IsNullOrEmpty(currLine = sr.ReadLine()))
                    {
                        string[] values = splitFunc(currLine);

                        // Every checked line, including the header, must split into exactly the
                        // column count taken from the first non-blank line.
                        if (values.Length != cols)
                            throw new FileFormatException(LanguageManaging.Eng("Coluna", "Column"));

                        for (int i = 0; i < cols; i++)
                            valueOrAttr[i] = valueOrAttr[i] && double.TryParse(values[i], NumberStyles.Float, numFormatProvider, out var d);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the table and unbinds the view. The forced collection releases the memory of a
        /// large table at once.
        /// </summary>
        private void apagarTudoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _sourceData.ClearAll();
            dataFrameView.BindToSource(null);
            GC.Collect();
        }

        /// <summary>
        /// Builds an R character vector literal. Backslashes are escaped before quotes so the added
        /// escapes are not doubled. For example, a"b and c give c("a\"b", "c"). A null element
        /// joins as an empty string.
        /// </summary>
        private string attributeElementsToRVector(IEnumerable<string> source)
        {
            return string.Format("c(\"{0}\")", string.Join("\", \"",
                source.Select(s => s?.Replace("\\", "\\\\").Replace("\"", "\\\""))));
        }

        /// <summary>
        /// Runs when bLoad changes the page. It creates a session, copies and preprocesses the data
        /// in R, and fills in metadata. Any failure or cancel in the loading window cancels the
        /// page change.
        /// </summary>
        private void bLoad_SettingPage(object sender, PageChangeEventArgs e)
        {
            Transcriptome.AnalysisSession session;

            CreateNewSession(out session);

            session.IsCustomTableAnalysis = true;

            // The title is read on the UI thread before the queued work runs.
            string seriesTitle = txbName.Text;

            using (var lw = new LoadingWindow())
            {
                #region Preprocessing
                // Value columns go to the series matrix and attribute columns to the platform
                // matrix, both named by the session.
                lw.AddWork(getDataFrameToRMethod(_sourceData, session.R_SeriesMatrix_Name,
                    session.R_PlatformMatrix_Name), false, 100);

                lw.AddWork(args =>
                {
                    // apply normexp background correction
                    string normexpArg = _normExpMethod.ToString().ToLower();
                    string normalizeArg = _normMethod.ToString().ToLower();
                    string cyLoessClArg = _cyclicMethod.ToString().ToLower();

                    // Equals is case-sensitive, so only the exact text "normexp" applies
                    // correction. Each step reassigns the series matrix, so normalization works on
                    // the corrected values.
                    if (_bgCorrect.Equals("normexp"))
                    {
                        args.ReportWorkProgress(3, LanguageManaging.Eng("Aplicando correnção de fundo...", "Applying background correction..."));
                        RCommands.RConsole.RunCommand(session.R_SeriesMatrix_Name + " <- limma::backgroundCorrect(" + session.R_SeriesMatrix_Name + ", method = 'normexp', normexp.method = '" + normexpArg + "')");
                    }

                    // Normalization runs for any setting except "none", and the cyclic method is
                    // always passed along.
                    if (!_normMethod.Equals("none"))
                    {
                        args.ReportWorkProgress(8, LanguageManaging.Eng("Aplicando normalização...", "Applying normalization..."));
                        RCommands.RConsole.RunCommand(session.R_SeriesMatrix_Name + " <- normalizeBetweenArrays(" + session.R_SeriesMatrix_Name + ", method = '" + normalizeArg + "', cyclic.method = '" + cyLoessClArg + "')");
                    }

                    return DialogResult.OK;
                }, false, 10);

                #endregion

                lw.AddWork(args =>
                {
                    // Built after preprocessing, so the ExpressionSet holds the processed values.
                    RCommands.RConsole.RunCommand(session.R_ESet_Name + " <- new('ExpressionSet', exprs = as.matrix(" + session.R_SeriesMatrix_Name + "))");

                    return DialogResult.OK;
                }, false, 5);

                // Metadata is written only when every step finished OK and no other handler
                // cancelled the change.
                if (lw.ShowDialog() == DialogResult.OK && !e.Cancel)
                {
                    GeoData data = CurrentSession.Data;
                    // InvariantCulture keeps English month abbreviations whatever the UI culture
                    // is.
                    string data_now = DateTime.Now.ToString("MMM dd yyyy", CultureInfo.InvariantCulture);
                    string status_info = "Public on " + data_now;
                    string data_row_count = _sourceData.RowCount.ToString();
                    string data_processing = "Pre-processing using the software Gene Expression Analysis Platform (GEAP)";
                    string series_type = "Expression profiling by array";
                    string summary = LanguageManaging.Eng("Série customizada pelo usuário através do software GEAP.", "Custom table created by the user in GEAP software");

                    // The series is keyed "GSE", and each sample's series_id points back to that
                    // same key.
                    data.SeriesInfo["GSE", "!Series_title"] = seriesTitle;
                    data.SeriesInfo["GSE", "!Series_status"] = status_info;
                    data.SeriesInfo["GSE", "!Series_last_update_date"] = data_now;
                    data.SeriesInfo["GSE", "!Series_submission_date"] = data_now;
                    data.SeriesInfo["GSE", "!Series_type"] = series_type;
                    data.SeriesInfo["GSE", "!Series_summary"] = summary;

                    // Only value columns become samples; attribute columns are not listed here.
                    foreach (string sample in _sourceData.ValueColNames)
                    {
                        data.SamplesInfo[sample, "!Sample_title"] = sample;
                        data.SamplesInfo[sample, "!Sample_status"] = status_info;
                        data.SamplesInfo[sample, "!Sample_last_update_date"] = data_now;
                        data.SamplesInfo[sample, "!Sample_submission_date"] = data_now;
                        data.SamplesInfo[sample, "!Sample_submission_date"] = data_now;
                        data.SamplesInfo[sample, "!Sample_data_processing"] = data_processing;
                        data.SamplesInfo[sample, "!Sample_series_id"] = "GSE";
                        data.SamplesInfo[sample, "!Sample_data_row_count"] = data_row_count;
                    }

                    // bLoad's PageChangeType is AnalysisOverview, so the target page is cast to
                    // that type.
                    var frm = (e.TargetPage as AnalysisOverview);
                    frm.RenderGeoInfo();

                    // The refreshes run after the metadata is written so that they pick it up.
                    data.RefreshSamples(CurrentSession);
                    data.RefreshPlatformColumns(CurrentSession);
                }
                else
                {
                    // Cancelling keeps the user on this page with the loaded table intact.
                    e.Cancel = true;
                }
            }
        }

        private void bLoadAttributes_Click(object sender, EventArgs e)
        {
            // Passes false so the file is loaded as attribute columns.
            if (showOpenFileDialog(out string fileName))
                loadData(fileName, false);
        }

        private void bLoadData_Click(object sender, EventArgs e)
        {
            // Passes true so the file is loaded as expression value columns.
            if (showOpenFileDialog(out string fileName))
                loadData(fileName, true);
        }

        /// <summary>
        /// New separators apply only to later loads; data already loaded is not parsed again.
        /// </summary>
        private void bOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new CustomTableOptions())
            {
                frm.DecimalSeparator = _decSeparator;
                frm.TabSeparator = _tabSeparator;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _decSeparator = frm.DecimalSeparator;
                    _tabSeparator = frm.TabSeparator;
                }
            }
        }

        private void bTreatment_Click(object sender, EventArgs e)
        {
            // Clears the grid selection before opening the modal dialog.
            PreAnalysisCustom_DoubleClick(sender, e);

            // The dialog is seeded with the current settings, which are copied back only on OK.
            using (var frm = GEAP.Dialogs.RAW.TreatmentLimmaSingle.CreateDialogForMatrix(_bgCorrect, _normMethod, _normExpMethod, _cyclicMethod))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _bgCorrect = frm.BgCorrection;
                    _normMethod = frm.NormMethod;
                    _normExpMethod = frm.NormExpMethod;
                    _cyclicMethod = frm.CyLoessMethod;
                }
            }
        }

        /// <summary>
        /// Needs at least three lines, blank ones included, and takes the column count from the
        /// first non-blank line. For example, "id\ta\tb" gives 3. Characters outside letters,
        /// digits, whitespace, separators and punctuation are rejected as a sign of a compressed or
        /// binary file.
        /// </summary>
        private void checkHeader(IEnumerable<string> lines, out int nrow, out int cols)
        {
            if ((nrow = lines.Count()) < 3)
                throw new FileFormatException(LanguageManaging.Eng("Arquivo está vazio ou não possui um conjunto de dados analizável.",
                    "File is empty; therefore, it does not contain analyzable data."));

            // When no non-blank line exists, FirstOrDefault returns a default tuple whose Line is
            // null, which the next check catches.
            string firstText = lines.Select((l, i) => (Index: i, Line: l))
                .FirstOrDefault(l => !string.IsNullOrWhiteSpace(l.Line)).Line; // Essa variável pode ser nula!

            if (string.IsNullOrWhiteSpace(firstText))
                throw new FormatException(LanguageManaging.Eng("Arquivo não possui nenhum conteúdo.", "File content is empty"));

            if (Regex.IsMatch(firstText, @"[^\w\s\p{Z}\p{N}\p{P}]"))
                throw new FileFormatException(LanguageManaging.Eng("Conteúdo de arquivo inválido!\nVerifique se este não está comprimido ou corrompido.",
                    "File content is invalid!\nCheck if this file is compressed or corrupted."));

            cols = firstText.Split(new[] { _tabSeparator }, StringSplitOptions.None).Length;
        }

        private void contextMenuStripRemove_Opening(object sender, CancelEventArgs e)
        {
            // The menu item copies the split button's text, so it shows the same column count.
            removerColunasToolStripMenuItem.Text = sbRemove.Text;
            removerColunasToolStripMenuItem.Enabled = (_selectedCols.Count() > 0);
        }

        /// <summary>
        /// Stores the new selection and updates the remove button. The button is enabled whenever
        /// the table has columns, and its text shows the count, for example "Remove columns (3)".
        /// With nothing selected, it shows grey generic text.
        /// </summary>
        private void dataFrameView_SelectedCellChanged(object sender, DataTables.DataFrames.DataFrameViewSelectedChangedArgs e)
        {
            _selectedCols = e.ColumnNames;

            int colsSelected = _selectedCols.Count();

            if ((sbRemove.Enabled = (_sourceData.ColumnCount > 0)) && colsSelected > 0)
            {
                sbRemove.ForeColor = SystemColors.ControlText;
                if (colsSelected > 1) sbRemove.Text = LanguageManaging.Eng(string.Format("Remover colunas ({0})    ", colsSelected),
                    string.Format("Remove columns ({0})    ", colsSelected));
                else if (colsSelected == 1) sbRemove.Text = LanguageManaging.Eng("Remover coluna    ",
                    "Remove column    ");
            }
            else
            {
                sbRemove.ForeColor = SystemColors.GrayText;
                sbRemove.Text = LanguageManaging.Eng("Remover colunas    ", "Remove columns    ");
            }
        }

        /// <summary>
        /// Returns a closure that LoadingWindow runs later. For each block, it creates an R
        /// data.frame of NA values and sets the column names. It then fills row names and columns
        /// one chunk at a time, using 1-based R ranges. For example, with 2500 rows the chunks
        /// cover 1:1000, 1001:2000 and 2001:2500.
        /// </summary>
        private Func<LoadingWindow.ProcessArgs, DialogResult> getDataFrameToRMethod(DataTables.DataFrames.DataFrame dataFrame, string valDataName, string attrDataName)
        {
            return (e) =>
            {
                RCommands.LoadRequiredPackages(new string[] { "Biobase", "limma" });

                int rowCount = dataFrame.RowCount;
                int valueColsCount = dataFrame.ValueColNames.Count;
                int attributeColsCount = dataFrame.AttributeColNames.Count;
                var sequenceChunks = Collections.SequenceFromTo(0, rowCount - 1, GROUPDIVISION);

                // One step per chunk per non-empty block. For example, 3 chunks with both values
                // and attributes make 6 steps of about 16.7% each.
                double workDone = 0, workOverall = sequenceChunks.Count() *
                    ((valueColsCount > 0 ? 1 : 0) + (attributeColsCount > 0 ? 1 : 0));

                if (valueColsCount > 0)
                {
                    e.ReportWorkProgress(LanguageManaging.Eng("Processando valores...", "Processing values..."));

                    RCommands.RConsole.RunCommand(string.Format("{0} <- data.frame(matrix(NA, nrow={1}, ncol={2}))", valDataName, rowCount, valueColsCount));
                    RCommands.RConsole.RunCommand("colnames(" + valDataName + ") <- " + attributeElementsToRVector(dataFrame.ValueColNames));

                    foreach (int incrementalRow in sequenceChunks)
                    {
                        // Cancellation is checked between chunks and surfaces as an
                        // OperationCanceledException.
                        e.CancelToken.ThrowIfCancellationRequested();

                        // rend is capped at rowCount, so the last chunk can be shorter than
                        // GROUPDIVISION.
                        int rbegin = incrementalRow + 1, rend = Math.Min(incrementalRow + GROUPDIVISION, rowCount);

                        RCommands.RConsole.RunCommand(string.Format("rownames({0})[{1}:{2}] <- {3}", valDataName, rbegin, rend,
                            attributeElementsToRVector(dataFrame.GetRowNames(incrementalRow, GROUPDIVISION))));

                        for (int vcol = 0; vcol < valueColsCount; vcol++)
                            RCommands.RConsole.RunCommand(string.Format("{0}[{1}:{2},{3}] <- {4}", valDataName, rbegin, rend, vcol + 1,
                                valueElementsToRVector(dataFrame.GetValueColumnData(vcol, incrementalRow, GROUPDIVISION))));

                        e.ReportWorkProgress(++workDone / workOverall * 100);
                    }
                }

                if (attributeColsCount > 0)
                {
                    e.ReportWorkProgress(LanguageManaging.Eng("Processando atributos...", "Processing attributes..."));

                    RCommands.RConsole.RunCommand(string.Format("{0} <- data.frame(matrix(NA, nrow={1}, ncol={2}))", attrDataName, rowCount, attributeColsCount));
                    RCommands.RConsole.RunCommand("colnames(" + attrDataName + ") <- " + attributeElementsToRVector(dataFrame.AttributeColNames));

                    foreach (int incrementalRow in sequenceChunks)
                    {
                        e.CancelToken.ThrowIfCancellationRequested();

                        int rbegin = incrementalRow + 1;
                        int rend = Math.Min(incrementalRow + GROUPDIVISION, rowCount);

                        // Row names are written again here because the attribute data.frame is a
                        // separate R object.
                        RCommands.RConsole.RunCommand(string.Format("rownames({0})[{1}:{2}] <- {3}", attrDataName, rbegin, rend,
                            attributeElementsToRVector(dataFrame.GetRowNames(incrementalRow, GROUPDIVISION))));

                        for (int acol = 0; acol < attributeColsCount; acol++)
                            RCommands.RConsole.RunCommand(string.Format("{0}[{1}:{2},{3}] <- {4}", attrDataName, rbegin, rend, acol + 1,
                                attributeElementsToRVector(dataFrame.GetAttributeColumnData(acol, incrementalRow, GROUPDIVISION))));

                        e.ReportWorkProgress(++workDone / workOverall * 100);
                    }
                }

                return DialogResult.OK;
            };
        }

        /// <summary>
        /// Chooses a char split for a one-character separator and a string split otherwise. When a
        /// probe set is given, the first field of every line is added to it. A repeat throws; for
        /// example, a second line starting with P1 throws naming P1.
        /// </summary>
        private Func<string, string[]> getSplitFunc(HashSet<string> probes)
        {
            var tabSep = new string[] { _tabSeparator };
            char sepChar = _tabSeparator[0];
            Func<string, string[]> splitFunc = _tabSeparator.Length > 1 ?
                (l) => l.Split(tabSep, StringSplitOptions.None) : (Func<string, string[]>)((l) => l.Split(sepChar));

            if (probes != null)
                return (l) =>
                {
                    var splitline = splitFunc(l);

                    if (splitline.Length > 0 && !probes.Add(splitline[0]))
                        throw new FileFormatException(LanguageManaging.Eng("Sondas repetidas (" + splitline[0] + ") foram encontradas na pré-análise." +
                            "\nNão é possível analizar adequadamente sondas repetidas.", "Repeated probes (" + splitline[0] + ") were found during pre-analysis." +
                                "\nDuplicate probe names are not allowed."));

                    return splitline;
                };

            return splitFunc;
        }

        /// <summary>
        /// Appends a file to _sourceData on a WaitWindow. Whitespace-only lines are dropped, and
        /// the third argument receives !expectValues, so it is true for the attributes button.
        /// After a successful load, the view is rebound and bLoad's state is rechecked.
        /// </summary>
        private void loadData(string fileName, bool expectValues)
        {
            bool rowNames = chbFirstColRowNames.Checked;
            bool colNames = chbIncludeHeader.Checked;
            var separators = new string[] { _tabSeparator };

            string currCulture = Thread.CurrentThread.CurrentCulture.Name;
            CultureInfo ci = new CultureInfo(currCulture);
            ci.NumberFormat.NumberDecimalSeparator = string.Format("{0}", _decSeparator);
            // The group separator is the opposite of the decimal one: ',' when decimal is '.',
            // else '.'.
            ci.NumberFormat.NumberGroupSeparator = (_decSeparator == '.' ? "," : ".");

            using (var wwin = new WaitWindow())
            {
                wwin.AddWork(args =>
                {
                    // The culture is set inside the work delegate so that the thread running
                    // AppendData parses with it.
                    Thread.CurrentThread.CurrentCulture = ci;

                    _sourceData.AppendData(File.ReadLines(fileName).Where(l => !string.IsNullOrWhiteSpace(l)),
                        separators, !expectValues,
                        colNames, rowNames);

                    GC.Collect();
                    return DialogResult.OK;
                }, false, new string[0]);

                if (wwin.ShowDialog() == DialogResult.OK)
                {
                    dataFrameView.BindToSource(_sourceData.ColumnCount > 0 ? _sourceData : null);
                    // The analysis needs at least two value columns.
                    bLoad.Enabled = _sourceData.ValueColNames.Count >= 2;
                    dataFrameView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Wired to the Click events of the page, header and name box, and to the group box's
        /// MouseCaptureChanged. Clicking outside the grid drops the selection.
        /// </summary>
        private void PreAnalysisCustom_DoubleClick(object sender, EventArgs e)
        {
            dataFrameView.ClearSelection();
        }

        /// <summary>
        /// Handles both the split button click and the menu item. After the view removes the
        /// columns, a table left with no columns is fully cleared and the view is unbound.
        /// </summary>
        private void removerColunasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedCols.Any())
            {
                dataFrameView.RemoveColumns(_selectedCols);

                if (_sourceData.ColumnCount == 0) _sourceData.ClearAll();

                dataFrameView.BindToSource((_sourceData.IsEmpty || _sourceData.ColumnCount == 0) ? null : _sourceData);

                GC.Collect();
                bLoad.Enabled = _sourceData.ValueColNames.Count >= 2;
                dataFrameView.ClearSelection();
            }
        }

        /// <summary>
        /// On OK, returns true with the chosen path. Otherwise fileName is null and the result is
        /// false. The filter offers .txt files or all files.
        /// </summary>
        private bool showOpenFileDialog(out string fileName)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.RestoreDirectory = true;
                ofd.Filter = LanguageManaging.Eng("Arquivos de Texto", "Text Files") + "|*.txt|" +
                    LanguageManaging.Eng("Todos os Arquivos", "All Files") + "|*.*";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    fileName = ofd.FileName;
                    return true;
                }
            }

            fileName = null;
            return false;
        }

        /// <summary>
        /// Builds an R numeric vector with invariant formatting. For example, 1.5f and 2f give
        /// c(1.5, 2).
        /// </summary>
        private string valueElementsToRVector(IEnumerable<float> source)
        {
            return string.Format("c({0})", string.Join(", ", source.Select(f => f.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies localized resources and help texts in English and
        /// Portuguese, and wires every event handler listed above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreAnalysisCustom));
            this.contextMenuStripRemove = new ContextMenuStrip(this.components);
            this.removerColunasToolStripMenuItem = new ToolStripMenuItem();
            this.apagarTudoToolStripMenuItem = new ToolStripMenuItem();
            this.lbLoad = new Label();
            this.gbLoad = new GroupBox();
            this.chbFirstColRowNames = new CheckBox();
            this.chbIncludeHeader = new CheckBox();
            this.bLoadData = new Button();
            this.bLoadAttributes = new Button();
            this.txbName = new TextBox();
            this.lbName = new Label();
            this.lbHeader = new Label();
            this.sbRemove = new ExoticControls.SplitButton();
            this.dataFrameView = new DataTables.DataFrames.DataFrameView();
            this.bTreatment = new Button();
            this.bLoad = new ButtonForPages();
            this.chbEditMode = new CheckBox();
            this.bOptions = new Button();
            this.contextMenuStripRemove.SuspendLayout();
            this.gbLoad.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripRemove
            // 
            resources.ApplyResources(this.contextMenuStripRemove, "contextMenuStripRemove");
            this.SetHelpTextEnglish(this.contextMenuStripRemove, "");
            this.SetHelpTextPtBR(this.contextMenuStripRemove, "");
            this.contextMenuStripRemove.Items.AddRange(new ToolStripItem[] {
                this.removerColunasToolStripMenuItem,
                this.apagarTudoToolStripMenuItem});
            this.contextMenuStripRemove.Name = "contextMenuStripRemove";
            this.contextMenuStripRemove.Opening += new CancelEventHandler(this.contextMenuStripRemove_Opening);
            // 
            // removerColunasToolStripMenuItem
            // 
            resources.ApplyResources(this.removerColunasToolStripMenuItem, "removerColunasToolStripMenuItem");
            this.removerColunasToolStripMenuItem.Name = "removerColunasToolStripMenuItem";
            this.removerColunasToolStripMenuItem.Click += new EventHandler(this.removerColunasToolStripMenuItem_Click);
            // 
            // apagarTudoToolStripMenuItem
            // 
            resources.ApplyResources(this.apagarTudoToolStripMenuItem, "apagarTudoToolStripMenuItem");
            this.apagarTudoToolStripMenuItem.Name = "apagarTudoToolStripMenuItem";
            this.apagarTudoToolStripMenuItem.Click += new EventHandler(this.apagarTudoToolStripMenuItem_Click);
            // 
            // lbLoad
            // 
            resources.ApplyResources(this.lbLoad, "lbLoad");
            this.SetHelpTextEnglish(this.lbLoad, "");
            this.SetHelpTextPtBR(this.lbLoad, "");
            this.lbLoad.Name = "lbLoad";
            // 
            // gbLoad
            // 
            resources.ApplyResources(this.gbLoad, "gbLoad");
            this.gbLoad.Controls.Add(this.chbFirstColRowNames);
            this.gbLoad.Controls.Add(this.chbIncludeHeader);
            this.gbLoad.Controls.Add(this.bLoadData);
            this.gbLoad.Controls.Add(this.bLoadAttributes);
            this.SetHelpTextEnglish(this.gbLoad, "");
            this.SetHelpTextPtBR(this.gbLoad, "");
            this.gbLoad.Name = "gbLoad";
            this.gbLoad.TabStop = false;
            this.gbLoad.MouseCaptureChanged += new EventHandler(this.PreAnalysisCustom_DoubleClick);
            // 
            // chbFirstColRowNames
            // 
            resources.ApplyResources(this.chbFirstColRowNames, "chbFirstColRowNames");
            this.chbFirstColRowNames.Checked = true;
            this.chbFirstColRowNames.CheckState = CheckState.Checked;
            this.SetHelpTextEnglish(this.chbFirstColRowNames, "Consider the first column as the probe names column?");
            this.SetHelpTextPtBR(this.chbFirstColRowNames, "Ao carregar dados, considerar a 1ª coluna como os nomes das sondas?");
            this.chbFirstColRowNames.Name = "chbFirstColRowNames";
            this.chbFirstColRowNames.Tag = ">Ao carregar dados, considerar a 1ª coluna como os nomes das sondas?";
            this.chbFirstColRowNames.UseVisualStyleBackColor = true;
            // 
            // chbIncludeHeader
            // 
            resources.ApplyResources(this.chbIncludeHeader, "chbIncludeHeader");
            this.chbIncludeHeader.Checked = true;
            this.chbIncludeHeader.CheckState = CheckState.Checked;
            this.SetHelpTextEnglish(this.chbIncludeHeader, "Consider the first line as the column names?");
            this.SetHelpTextPtBR(this.chbIncludeHeader, "Ao carregar dados, considerar a 1ª linha como os nomes das amostras (colunas)?");
            this.chbIncludeHeader.Name = "chbIncludeHeader";
            this.chbIncludeHeader.Tag = ">Ao carregar dados, considerar a 1ª linha como os nomes das amostras (colunas)?";
            this.chbIncludeHeader.UseVisualStyleBackColor = true;
            // 
            // bLoadData
            // 
            resources.ApplyResources(this.bLoadData, "bLoadData");
            this.SetHelpTextEnglish(this.bLoadData, "Loads files containing expression values or attributes");
            this.SetHelpTextPtBR(this.bLoadData, "Carrega arquivos com valores de expressão ou atributos");
            this.bLoadData.Image = Properties.Resources.OpenFile;
            this.bLoadData.Name = "bLoadData";
            this.bLoadData.Tag = ">Carrega arquivos com valores de expressão ou atributos";
            this.bLoadData.UseVisualStyleBackColor = true;
            this.bLoadData.Click += new EventHandler(this.bLoadData_Click);
            // 
            // bLoadAttributes
            // 
            resources.ApplyResources(this.bLoadAttributes, "bLoadAttributes");
            this.SetHelpTextEnglish(this.bLoadAttributes, "Loads files containing attribute columns. Number of rows can vary in this case");
            this.SetHelpTextPtBR(this.bLoadAttributes, "Carrega arquivos com atributos de sonda. Nº de linhas pode variar neste caso");
            this.bLoadAttributes.Image = Properties.Resources.AttrsOpen;
            this.bLoadAttributes.Name = "bLoadAttributes";
            this.bLoadAttributes.Tag = ">Carrega arquivos com atributos de sonda. Nº de linhas pode variar neste caso";
            this.bLoadAttributes.UseVisualStyleBackColor = true;
            this.bLoadAttributes.Click += new EventHandler(this.bLoadAttributes_Click);
            // 
            // txbName
            // 
            resources.ApplyResources(this.txbName, "txbName");
            this.SetHelpTextEnglish(this.txbName, "");
            this.SetHelpTextPtBR(this.txbName, "");
            this.txbName.Name = "txbName";
            this.txbName.Tag = ">Nome da série que será utilizado na análise";
            this.txbName.Click += new EventHandler(this.PreAnalysisCustom_DoubleClick);
            // 
            // lbName
            // 
            resources.ApplyResources(this.lbName, "lbName");
            this.SetHelpTextEnglish(this.lbName, "");
            this.SetHelpTextPtBR(this.lbName, "");
            this.lbName.Name = "lbName";
            // 
            // lbHeader
            // 
            resources.ApplyResources(this.lbHeader, "lbHeader");
            this.SetHelpTextEnglish(this.lbHeader, "");
            this.SetHelpTextPtBR(this.lbHeader, "");
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Click += new EventHandler(this.PreAnalysisCustom_DoubleClick);
            // 
            // sbRemove
            // 
            resources.ApplyResources(this.sbRemove, "sbRemove");
            this.sbRemove.ContextMenuStrip = this.contextMenuStripRemove;
            this.SetHelpTextEnglish(this.sbRemove, "");
            this.SetHelpTextPtBR(this.sbRemove, "");
            this.sbRemove.Name = "sbRemove";
            this.sbRemove.PersistDropDownName = true;
            this.sbRemove.UseVisualStyleBackColor = true;
            this.sbRemove.ButtonClick += new EventHandler(this.removerColunasToolStripMenuItem_Click);
            // 
            // dataFrameView
            // 
            resources.ApplyResources(this.dataFrameView, "dataFrameView");
            this.dataFrameView.AttributesColor = Color.FromArgb(64, 0, 64);
            this.dataFrameView.BorderStyle = BorderStyle.FixedSingle;
            this.dataFrameView.GridSelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            this.SetHelpTextEnglish(this.dataFrameView, "");
            this.SetHelpTextPtBR(this.dataFrameView, "");
            this.dataFrameView.Name = "dataFrameView";
            this.dataFrameView.SelectedCellChanged += new EventHandler<DataTables.DataFrames.DataFrameViewSelectedChangedArgs>(this.dataFrameView_SelectedCellChanged);
            // 
            // bTreatment
            // 
            resources.ApplyResources(this.bTreatment, "bTreatment");
            this.SetHelpTextEnglish(this.bTreatment, "");
            this.SetHelpTextPtBR(this.bTreatment, "");
            this.bTreatment.Image = Properties.Resources.StatisticTreat;
            this.bTreatment.Name = "bTreatment";
            this.bTreatment.Tag = ">Parameters for array statistical treatment";
            this.bTreatment.UseVisualStyleBackColor = true;
            this.bTreatment.Click += new EventHandler(this.bTreatment_Click);
            // 
            // bLoad
            // 
            resources.ApplyResources(this.bLoad, "bLoad");
            this.bLoad.BorderColorBlendType = ButtonForPages.BlendType.Darken;
            this.bLoad.BorderColorChecked = Color.LightGreen;
            this.bLoad.BorderColorInactive = Color.LightGray;
            this.bLoad.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
            this.bLoad.BorderColorNormal = Color.FromArgb(192, 255, 192);
            this.bLoad.BorderColorPushed = Color.Gray;
            this.bLoad.BorderTexture = Properties.Resources.BorderButton01;
            this.bLoad.FillWithBorderTemplate = true;
            this.bLoad.ForeColor = Color.FromArgb(0, 64, 0);
            this.SetHelpTextEnglish(this.bLoad, "");
            this.SetHelpTextPtBR(this.bLoad, "");
            this.bLoad.Name = "bLoad";
            this.bLoad.NewPageShortTitle.English = "Overview";
            this.bLoad.NewPageShortTitle.Portuguese = "Geral";
            this.bLoad.NewPageTitle.English = "Overview";
            this.bLoad.NewPageTitle.Portuguese = "Visão Geral";
            this.bLoad.PageChangeActive = true;
            this.bLoad.PageChangeType = typeof(AnalysisOverview);
            this.bLoad.PagesBefore = 0;
            this.bLoad.ShowBordersIfFocused = true;
            this.bLoad.Transparency = 0;
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.SettingPage += new EventHandler<PageChangeEventArgs>(this.bLoad_SettingPage);
            // 
            // chbEditMode
            // 
            resources.ApplyResources(this.chbEditMode, "chbEditMode");
            this.chbEditMode.BackColor = Color.Transparent;
            this.SetHelpTextEnglish(this.chbEditMode, "");
            this.SetHelpTextPtBR(this.chbEditMode, "");
            this.chbEditMode.Image = Properties.Resources.EditMode;
            this.chbEditMode.Name = "chbEditMode";
            this.chbEditMode.UseVisualStyleBackColor = false;
            // 
            // bOptions
            // 
            resources.ApplyResources(this.bOptions, "bOptions");
            this.SetHelpTextEnglish(this.bOptions, "");
            this.SetHelpTextPtBR(this.bOptions, "");
            this.bOptions.Image = Properties.Resources.OptionsList;
            this.bOptions.Name = "bOptions";
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new EventHandler(this.bOptions_Click);
            // 
            // PreAnalysisCustom
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dataFrameView);
            this.Controls.Add(this.bTreatment);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.chbEditMode);
            this.Controls.Add(this.sbRemove);
            this.Controls.Add(this.bOptions);
            this.Controls.Add(this.lbLoad);
            this.Controls.Add(this.gbLoad);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbHeader);
            this.Name = "PreAnalysisCustom";
            this.Click += new EventHandler(this.PreAnalysisCustom_DoubleClick);
            this.contextMenuStripRemove.ResumeLayout(false);
            this.gbLoad.ResumeLayout(false);
            this.gbLoad.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
