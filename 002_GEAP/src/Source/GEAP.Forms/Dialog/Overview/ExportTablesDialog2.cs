/*
 * Lets the user export an analysis session's series, sample, platform and raw tables in one of
 * seven formats (the FilesSaveMode values), then hands the chosen files to a MultiSaveDialog.
 * Choosing a format runs cmbExportFormat_SelectedValueChanged, which asks the fmt* methods two
 * things for each checkbox: whether the user may choose it (stored in Enabled), and, if not, what
 * value the format forces (stored in Tag). getRealCheck reads that forced value for disabled boxes
 * and checkBox_defaultPaint draws it. bSave_Click collects these effective values into a
 * DatasetExportParams, whose CreateMultiSaveDialog registers one writer delegate per output file;
 * the writers combine R commands through RCommands with plain file writes. After a successful save
 * the parameters are kept in a static property and restored by the next instance's constructor.
 */
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Helpers;
using GEAP.Properties;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Helpers;
using GeapCommon.Extensions;
using GeapCommon.FlowModel;
using REnvironment.Objects;
using REnvironment.Objects.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#nullable enable
namespace GEAP.Forms.Dialog.Overview
{
    public partial class ExportTablesDialog2 : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// The session whose data is exported. It is still null inside the parameterless
        /// constructor, so every availability property reads as false until the public constructor
        /// assigns it.
        /// </summary>
        private readonly AnalysisSession _session;
        /// <summary>
        /// Both event handlers return early when !_userMode is true and otherwise do their work
        /// inside its Use() scope; the constructor takes the same scope while restoring checkbox
        /// values.
        /// </summary>
        private PassToken _userMode;

        /// <summary>
        /// Runs the parameterless constructor first, so the restored format and checkbox values are
        /// applied while _session is still null.
        /// </summary>
        public ExportTablesDialog2(AnalysisSession session) : this()
        {
            _session = session;
            // Called directly because assigning _session raises no event. Without it, the Enabled
            // and Tag states would stay as computed earlier, when no session was known.
            cmbExportFormat_SelectedValueChanged(cmbExportFormat, EventArgs.Empty);
        }
        internal ExportTablesDialog2()
        {
            InitializeComponent();

            cmbExportFormat.Connect<FilesSaveMode>("Value");

            if (RestoredParams == null) return;
            // Restores the checkbox states saved by the last successful export.
            using (var _ = _userMode.Use())
            {
                chbIncSeries.Checked = RestoredParams.IncludeSeries;
                chbIncSamples.Checked = RestoredParams.IncludeSamples;
                chbIndivSamples.Checked = RestoredParams.IncludeIndividualSamples;
                chbIncPlatform.Checked = RestoredParams.IncludePlatform;
                chbIncRaw.Checked = RestoredParams.IncludeRaw;
                chbIncSamples.Checked = RestoredParams.IncludeSamples;
                chbIncSamples.Checked = RestoredParams.IncludeSamples;
                chbIncHeaders.Checked = RestoredParams.IncludeMetadata;
                chbConcat.Checked = RestoredParams.ConcatToSingleFile;
            }
            // Set after the token scope has closed. _session is still null here, so the public
            // constructor recomputes the checkbox states afterwards.
            CurrentFormat = RestoredParams.CurrentFormat;
        }

        /// <summary>
        /// Falls back to TXT when the combo holds no FilesSaveMode selection, matching
        /// DatasetExportParams' default format. The setter assigns SelectedValue, which can raise
        /// SelectedValueChanged.
        /// </summary>
        private FilesSaveMode CurrentFormat
        {
            get => cmbExportFormat.SelectedValue is FilesSaveMode fsm ? fsm : FilesSaveMode.TXT;
            set => cmbExportFormat.SelectedValue = value;
        }

        /// <summary>
        /// The session's experiment data object, if available.
        /// </summary>
        private ExperimentData? MetaData => _session?.Data;

        /// <summary>
        /// Whether the session object has a valid platform matrix object.
        /// </summary>
        private bool PlatformAvailable => _session?.HasPlatformMatrix ?? false;

        /// <summary>
        /// Whether the session object has a valid metadata object for the platform data.
        /// </summary>
        private bool PlatformMetadataAvailable => !MetaData?.PlatformInfo.IsEmpty ?? false;

        /// <summary>
        /// Whether the session object has a valid raw data matrix object.
        /// </summary>
        private bool RawAvailable => _session?.HasRawMatrix ?? false;

        /// <summary>
        /// Whether the session object has a valid metadata object for the raw data.
        /// </summary>
        private bool RawMetadataAvailable => !MetaData?.RawInfo.IsEmpty ?? false;

        /// <summary>
        /// Whether the session object has a valid metadata object for the series experimental design.
        /// </summary>
        private bool SamplesMetadataAvailable => !MetaData?.SamplesInfo.IsEmpty ?? false;

        /// <summary>
        /// Whether the session object has a valid data matrix object.
        /// </summary>
        private bool SeriesAvailable => _session?.HasExpressionSet ?? false;

        /// <summary>
        /// Whether the session object has a valid metadata object for the series.
        /// </summary>
        private bool SeriesMetadataAvailable => !MetaData?.SeriesInfo.IsEmpty ?? false;

        /// <summary>
        /// Returns the value a checkbox stands for in the export. A disabled box with a bool Tag
        /// reports the value its format forces; any other box reports the user's Checked state.
        /// Example: with CSV selected and raw data present, chbIncRaw is disabled with Tag false,
        /// so it reports false even if it was left checked.
        /// </summary>
        private static bool getRealCheck(CheckBox chb)
        {
            return !chb.Enabled && chb.Tag is bool b ? b : chb.Checked;
        }

        /// <summary>
        /// Does nothing without a session. It builds the parameters from the effective checkbox
        /// values and lets the user pick and save the files. Only when the whole run succeeds does
        /// it store the parameters for the next dialog and close with OK.
        /// </summary>
        private void bSave_Click(object? sender, EventArgs e)
        {
            if (_session is null) return;
            var parameters = new DatasetExportParams
            {
                CurrentFormat = CurrentFormat,
                IncludeSeries = getRealCheck(chbIncSeries),
                IncludeSamples = getRealCheck(chbIncSamples),
                IncludeIndividualSamples = getRealCheck(chbIndivSamples),
                IncludePlatform = getRealCheck(chbIncPlatform),
                IncludeRaw = getRealCheck(chbIncRaw),
                IncludeMetadata = getRealCheck(chbIncHeaders),
                ConcatToSingleFile = getRealCheck(chbConcat)
            };

            // The multi-save dialog is disposed when this method returns, on every path. Its
            // creation sits outside the try, so an exception raised while building it is not
            // reported by the handler below.
            using var multiSaveDialog = parameters.CreateMultiSaveDialog(this);
            try
            {
                // Cancelling either the file selection or the save returns without storing
                // parameters and leaves this dialog open.
                if (multiSaveDialog.ShowMultiSaveDialog() != DialogResult.OK) return;
                if (multiSaveDialog.SaveSelectedFilesAsync() != DialogResult.OK) return;
            }
            catch (Exception error)
            {
                // A failure while showing or saving is reported, and this dialog then returns to
                // the front with no result set.
                TypeCheckerCore.HelperMethods.ShowAsError(error);
                BringToFront();
                return;
            }

            // RestoredParams is replaced only here, so the next ExportTablesDialog2 restores these
            // choices. Setting DialogResult closes the modal form.
            RestoredParams = parameters;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Default methodology of manual drawing for controls that provide their own paint
        /// method in this dialog.
        /// </summary>
        /// <param name="sender">the control to be drawn.</param>
        /// <param name="e">parameters for the paint method.</param>
        private void checkBox_defaultPaint(object? sender, PaintEventArgs e)
        {
            // Only disabled boxes with a bool Tag are redrawn; enabled boxes keep their default
            // look.
            if (sender is not CheckBox sbar ||
                sbar.Enabled || sbar.Tag is not bool tagged)
                return;
            // Draws the glyph at (0,1) over the default painting, in a disabled checked or
            // unchecked state taken from Tag. The box therefore shows the format-forced value that
            // getRealCheck reports rather than its own Checked state.
            CheckBoxRenderer.DrawCheckBox(e.Graphics,
                new System.Drawing.Point(0, 1),
                                    tagged ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled);
        }

        /// <summary>
        /// Wired to CheckedChanged and EnabledChanged of all seven checkboxes. It ignores events
        /// while the form is being disposed or when the token test fails, and otherwise
        /// re-evaluates the Save button.
        /// </summary>
        private void checkBoxRealState_Changed(object? sender, EventArgs e)
        {
            if (IsDisposed || Disposing || !_userMode) return;
            // updateSaveCapability can change chbIndivSamples.Enabled, which raises EnabledChanged
            // and re-enters this handler while this token scope is open.
            using var _ = _userMode.Use();
            {
                updateSaveCapability();
            }
        }

        /// <summary>
        /// Recomputes each checkbox's Enabled (may the user choose it) and Tag (the value forced
        /// while disabled) from the selected format and the data available in the session. It
        /// returns early if the token test fails or the selection is not a FilesSaveMode.
        /// </summary>
        private void cmbExportFormat_SelectedValueChanged(object? sender, EventArgs e)
        {
            if (!_userMode) return;
            if (cmbExportFormat.SelectedValue is not FilesSaveMode fsm) return;

            // Setting Enabled and Checked below raises events that reach checkBoxRealState_Changed
            // while this token scope is open. Setting Tag raises none.
            using var _ = _userMode.Use();
            {
                SuspendLayout();
                lbFormatDescription.Text = EnumOptionAttribute.GetDescription(fsm);
                // With series data the series box is disabled and forced on only for GEOTXT;
                // without series data it is disabled and forced off.
                chbIncSeries.Enabled = fmtCanOptForSeriesData(fsm, out bool defHasSeries);
                chbIncSeries.Tag = defHasSeries;
                // Chained assignment: Enabled takes the helper's result and Tag takes the same
                // bool, so whenever the box is disabled it is forced off. The helper's out value
                // decides whether individual sample tables are possible.
                chbIncSamples.Tag = chbIncSamples.Enabled = fmtHasSamplesData(fsm, out bool hasIndivSmpTables);
                chbIndivSamples.Enabled = hasIndivSmpTables;
                // Tag mirrors Enabled here too, so a disabled individual-samples box reports
                // false. updateSaveCapability may change both values again.
                chbIndivSamples.Tag = chbIndivSamples.Enabled;

                chbIncPlatform.Enabled = fmtHasPlatformData(fsm);
                // Tag only counts while the box is disabled, and then Enabled is false, so this
                // expression is false and a disabled platform box always reports false. The same
                // holds for chbIncRaw below.
                chbIncPlatform.Tag = PlatformAvailable && chbIncPlatform.Enabled;
                chbIncRaw.Enabled = fmtHasRawData(fsm);
                chbIncRaw.Tag = RawAvailable && chbIncRaw.Enabled;
                // Enabled and the forced value both come from the format table in
                // fmtCanOptConcatenateSingleData.
                chbConcat.Enabled = fmtCanOptConcatenateSingleData(fsm, out bool defConcat);
                chbConcat.Tag = defConcat;
                // The headers box is selectable only for SOFT. It is forced on for GEOTXT, and
                // forced off for every other format and whenever the session has no metadata at
                // all.
                chbIncHeaders.Enabled = fmtHasMetaData(fsm, out bool defHasMeta);
                chbIncHeaders.Tag = defHasMeta;

                // Runs after all the states above are set, because it reads the concat box and may
                // change the individual-samples box again.
                updateSaveCapability();
                ResumeLayout();

                // Invalidated after the updates so checkBox_defaultPaint redraws disabled boxes
                // with their new Tag; changing Tag alone does not repaint a control.
                chbIncSeries.Invalidate();
                chbIncSamples.Invalidate();
                chbIncRaw.Invalidate();
                chbIncPlatform.Invalidate();

                chbIndivSamples.Invalidate();
                chbIncHeaders.Invalidate();
                chbConcat.Invalidate();
            }
        }

        /// <summary>
        /// Each case sets the pair (enabled, forced): RDS gives (false,false); GCT, GEOTXT and
        /// RData give (false,true); CSV and TXT give (true,true); SOFT gives (true,false). Any
        /// other value falls through to (false,false).
        /// </summary>
        private bool fmtCanOptConcatenateSingleData(FilesSaveMode fsm, out bool defConcat)
        {
            defConcat = false;
            switch (fsm)
            {
                case FilesSaveMode.RDS:
                    return false;
                case FilesSaveMode.GCT:
                case FilesSaveMode.GEOTXT:
                case FilesSaveMode.RData:
                    defConcat = true;
                    return false;
                case FilesSaveMode.CSV:
                case FilesSaveMode.TXT:
                    defConcat = true;
                    return true;
                case FilesSaveMode.SOFT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Without series data the box is disabled and forced off. With series data the forced
        /// value is true, and the box is selectable for every listed format except GEOTXT, whose
        /// writer always emits the series table when an ExpressionSet exists.
        /// </summary>
        private bool fmtCanOptForSeriesData(FilesSaveMode fsm, out bool defHasSeries)
        {
            if(!SeriesAvailable)
            {
                defHasSeries= false;
                return false;
            }
            defHasSeries = true;
            switch (fsm)
            {
                case FilesSaveMode.GEOTXT:
                    return false;
                case FilesSaveMode.CSV:
                case FilesSaveMode.GCT:
                case FilesSaveMode.TXT:
                case FilesSaveMode.RData:
                case FilesSaveMode.RDS:
                case FilesSaveMode.SOFT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only when all four metadata sources are empty is the headers box disabled and forced
        /// off. Otherwise (enabled, forced) is (true,false) for SOFT, (false,true) for GEOTXT and
        /// (false,false) for the rest. Only SOFT's writeHeaderTableInfo reads IncludeMetadata; the
        /// GEOTXT writer emits metadata lines regardless.
        /// </summary>
        private bool fmtHasMetaData(FilesSaveMode fsm, out bool defHasMeta)
        {
            if(!SeriesMetadataAvailable && !SamplesMetadataAvailable &&
                !PlatformMetadataAvailable && !RawMetadataAvailable)
            {
                defHasMeta= false;
                return false;
            }
            defHasMeta = false;
            switch (fsm)
            {
                case FilesSaveMode.CSV:
                case FilesSaveMode.GCT:
                case FilesSaveMode.TXT:
                case FilesSaveMode.RData:
                case FilesSaveMode.RDS:
                    return false;
                case FilesSaveMode.GEOTXT:
                    defHasMeta = true;
                    return false;
                case FilesSaveMode.SOFT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Platform is selectable only when a platform matrix exists and the format is CSV, TXT,
        /// RData, SOFT or RDS.
        /// </summary>
        private bool fmtHasPlatformData(FilesSaveMode fsm)
        {
            if(!PlatformAvailable)
                return false;
            switch (fsm)
            {
                case FilesSaveMode.GCT:
                case FilesSaveMode.GEOTXT:
                    return false; // not supported
                case FilesSaveMode.CSV:
                case FilesSaveMode.TXT:
                case FilesSaveMode.RData:
                case FilesSaveMode.SOFT:
                case FilesSaveMode.RDS:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Raw is selectable only with a raw matrix and TXT, RData or RDS. Among the writers, only
        /// RData's saveSession and RDS's registration and saveObject read IncludeRaw.
        /// </summary>
        private bool fmtHasRawData(FilesSaveMode fsm)
        {
            if (!RawAvailable)
                return false;

            switch (fsm)
            {
                case FilesSaveMode.GCT:
                case FilesSaveMode.GEOTXT:
                case FilesSaveMode.CSV: // not supported
                case FilesSaveMode.SOFT: // not supported
                    return false;
                case FilesSaveMode.TXT:
                case FilesSaveMode.RData:
                case FilesSaveMode.RDS:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Results as (samples enabled, individual tables possible): no series gives (false,false);
        /// RDS and SOFT give (true,true); CSV and TXT give (false,true). RData, GCT and GEOTXT give
        /// (false,false), because the early return on a false fmtHasSamplesIndivData fires before
        /// the switch.
        /// </summary>
        private bool fmtHasSamplesData(FilesSaveMode fsm, out bool hasIndivSmpTables)
        {
            if(!SeriesAvailable)
            {
                hasIndivSmpTables = false;
                return false;
            }
            hasIndivSmpTables = fmtHasSamplesIndivData(fsm);
            if (!hasIndivSmpTables)
                return false;

            switch (fsm)
            {
                case FilesSaveMode.CSV:
                case FilesSaveMode.GCT:
                case FilesSaveMode.TXT:
                    return false;
                case FilesSaveMode.GEOTXT:
                case FilesSaveMode.RData:
                case FilesSaveMode.RDS:
                case FilesSaveMode.SOFT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only with series data and CSV, TXT, RDS or SOFT. updateSaveCapability also calls it
        /// to decide whether the concat box may lock the individual-samples box.
        /// </summary>
        private bool fmtHasSamplesIndivData(FilesSaveMode fsm)
        {
            if(!SeriesAvailable)
            {
                return false;
            }
            switch (fsm)
            {
                case FilesSaveMode.RData:
                case FilesSaveMode.GCT: // not supported
                case FilesSaveMode.GEOTXT: // not supported
                    return false;
                case FilesSaveMode.CSV:
                case FilesSaveMode.TXT:
                case FilesSaveMode.RDS:
                case FilesSaveMode.SOFT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Enables Save only when at least one of the five content boxes reports true through
        /// getRealCheck; headers and concat alone never enable it. While Save is enabled and the
        /// format allows individual tables, the individual-samples box is enabled, and its Tag set,
        /// only while concat is effectively off. Example: TXT with concat checked leaves it
        /// disabled and reporting false; unchecking concat raises CheckedChanged, which re-runs
        /// this method and enables it.
        /// </summary>
        private void updateSaveCapability()
        {
            CheckBox[] cbArr = { chbIncSeries, chbIncSamples, chbIncPlatform, chbIncRaw, chbIndivSamples };
            if (bSave.Enabled = cbArr.Any(getRealCheck))
            {
                if (fmtHasSamplesIndivData(CurrentFormat))
                    chbIndivSamples.Tag = chbIndivSamples.Enabled = !getRealCheck(chbConcat);
            }
        }

        #region Documentation Support

        /// <summary>
        /// Exposes the form's one documentation control for IDocProvider; GetDocumentations yields
        /// that same control and nothing else.
        /// </summary>
        public DocControl PrimaryDocumentation => docControl;

        public IEnumerable<DocControl> GetDocumentations()
        {
            yield return docControl;
        }

        #endregion Documentation Support

        /// <summary>
        /// File representation format by expectation on the behavior in which the files will be exported.
        /// </summary>
        private enum FilesSaveMode
        {
            /// <summary>
            /// CSV and TXT share dialogCreateWriteWithArgs and differ only in the format argument
            /// passed to R and the file extension.
            /// </summary>
            [EnumOption("csv", "Campos separados por vírgula (CSV)", "Comma-separated values (CSV)"),
            SessionDescription("Formato simples de arquivo de matriz, esta a qual é composta por valores separados entre vírgulas",
                "Simple format represented by a rectangular array (matrix) of numeric textual values delimited by commas")]
            CSV,

            /// <summary>
            /// GCT output is always a single series file built by dialogCreateGCT, whatever the
            /// include and concat options say.
            /// </summary>
            [EnumOption("gct", "Gene Cluster Text (GCT)"),
            SessionDescription("Arquivo de tabela delimitado por tabulação e um cabeçalho indicando suas dimensões. Comumente utilizado em algoritmos de aprendizado de máquina (Nota: não confudir com 'GEVA Custom Table', cuja sigla também é GCT)",
                "Tab-delimited file with headers representing the matrix dimensions. Commonly used in machine learning algorithms (Note: not to be confused with the GCT acronym for 'GEVA Custom Table')")]
            GCT,

            [EnumOption("txt", "Tabela de texto (TXT)", "Tab-delimited text file (TXT)"),
            SessionDescription("Formato comum de tabela onde seus valores delimitados por tabulação (i.e., caractere 'Tab')",
                "Common file format where the values from a matrix are separated by the 'Tab' character")]
            TXT,

            /// <summary>
            /// GEOTXT has the same first EnumOption argument as TXT; its writer builds its own
            /// "_series_matrix.txt" name instead of reading the format text.
            /// </summary>
            [EnumOption("txt", "Matriz de série pré-processada do GEO (TXT)", "Preprocessed GEO series matrix (TXT)"),
            SessionDescription("Formato de arquivos de matriz comumente disponibilizados como material suplementar no GEO. Sua estrutura é semelhante ao formato SOFT, mas possui diferenças na formatação dos valores",
                "Matrix file format commonly provided as supplementary material by GEO. Its structure is similar to SOFT format, tough it has a particular value formatting style")]
            GEOTXT,

            /// <summary>
            /// RData output is one R session image written by saveSession in dialogCreateRData.
            /// </summary>
            [EnumOption("RData", "Ambiente de trabalho do R (RData)", "R workspace (RData)"),
            SessionDescription("Representa uma sessão do R que pode ser carregada utilizando a função 'load'",
                "Represents a R session which can be loaded through the 'load' function")]
            RData,

            /// <summary>
            /// RDS output is one file per included object and per sample, built by dialogCreateRDS.
            /// </summary>
            [EnumOption("rds", "Objetos serializados do R (RDS)", "R serialized objects (RDS)"),
            SessionDescription("Representa um objeto compilado em R que pode ser recarregado utilizando a função 'readRDS'",
                "Represents a compiled R object which can be reloaded through the 'readRDS' function")]
            RDS,

            /// <summary>
            /// SOFT output consists of ^SERIES, ^SAMPLE and ^PLATFORM blocks built by
            /// dialogCreateSOFT.
            /// </summary>
            [EnumOption("soft", "Simple Omnibus Format in Text (SOFT)"),
            SessionDescription("Formato padrão de conjuntos de dados encontrados no GEO",
                "Standard file format adopted for GEO datasets")]
            SOFT,
        }

        /// <summary>
        /// A simplified set of export parameters selected by the user on how to save
        /// the sample matrix data.
        /// </summary>
        private class DatasetExportParams
        {
            /// <summary>
            /// These defaults are used until a save succeeds. With them the first dialog restores
            /// TXT, with every box checked except individual samples.
            /// </summary>
            public FilesSaveMode CurrentFormat { get; set; } = FilesSaveMode.TXT;
            public bool IncludeMetadata { get; set; } = true;
            public bool IncludePlatform { get; set; } = true;
            public bool IncludeSamples { get; set; } = true;
            public bool IncludeSeries { get; set; } = true;
            public bool IncludeRaw { get; set; } = true;
            public bool IncludeIndividualSamples { get; set; }
            public bool ConcatToSingleFile { get; set; } = true;

            /// <summary>
            /// Character class built from every character Path.GetInvalidFileNameChars reports for
            /// the running platform, escaped with Regex.Escape; compiled once and shared by all
            /// instances.
            /// </summary>
            private static readonly Regex _pathEscPattern =
                                new Regex($"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()))}]",
                                            RegexOptions.Compiled);

            /// <summary>
            /// Removes the matched characters rather than replacing them; for example "GSE1/2.txt"
            /// becomes "GSE12.txt". Most callers filter the whole name including the extension;
            /// GCT, GEOTXT and RData filter only the base name.
            /// </summary>
            private static string filterBaseName(string baseName) => _pathEscPattern.Replace(baseName, "");

            /// <summary>
            /// CReate a multisave dialog object based on the export parametrs that were selected.
            /// </summary>
            /// <param name="dlg">the parent form for the dialog object</param>
            /// <returns>a <see cref="MultiSaveDialog"/> object ready for use</returns>
            public MultiSaveDialog CreateMultiSaveDialog(ExportTablesDialog2 dlg)
            {
                // Resets the SOFT writers' create-versus-append flag so that the first entry they
                // write creates the file.
                _append = false;
                // Throws when the owning dialog has no session; bSave_Click returns before calling
                // this in that case.
                var session = dlg._session ?? throw new NullReferenceException(nameof(dlg._session) + " must not be null");
                // The dialogCreate* methods only register writer delegates with this dialog and
                // never invoke them; each delegate receives its file path from the dialog.
                var multiSaveDialog = new MultiSaveDialog(dlg);

                switch (CurrentFormat)
                {
                    case FilesSaveMode.CSV: dialogCreateCSV(multiSaveDialog, session); break;
                    case FilesSaveMode.GCT: dialogCreateGCT(multiSaveDialog, session); break;
                    case FilesSaveMode.TXT: dialogCreateTXT(multiSaveDialog, session); break;
                    case FilesSaveMode.GEOTXT: dialogCreateGEOTXT(multiSaveDialog, session); break;
                    case FilesSaveMode.RData: dialogCreateRData(multiSaveDialog, session); break;
                    case FilesSaveMode.RDS: dialogCreateRDS(multiSaveDialog, session); break;
                    case FilesSaveMode.SOFT: dialogCreateSOFT(multiSaveDialog, session); break;
                }

                return multiSaveDialog;
            }

            /// <summary>
            /// Registers either one concatenated file or separate series, platform and per-sample
            /// files, each written with RCommands.WriteMatrix using the given args. IncludeRaw,
            /// IncludeSamples and IncludeMetadata are not read here.
            /// </summary>
            private void dialogCreateWriteWithArgs(MultiSaveDialog dlg, AnalysisSession session, FilesSaveMode format, params RArg[] args)
            {
                var aform = format.GetValueText();

                // Writes whichever of series and platform exists, and nothing when neither does.
                // With both, it writes a merged temporary R table that is released when its using
                // scope ends; IncludeSeries and IncludePlatform are not consulted.
                void writeConcatenated(string fileName)
                {
                    if (!session.HasPlatformMatrix && !session.HasExpressionSet) return;
                    if (!session.HasExpressionSet)
                    {
                        writePlatform(fileName);
                        return;
                    }
                    if (!session.HasPlatformMatrix)
                    {
                        writeSeries(fileName);
                        return;
                    }

                    // both series and platform
                    using var tmpName = assignMergedSeriesPlatfTable(session);
                    RCommands.WriteMatrix(fileName, tmpName, args);
                }
                void writeSeries(string fileName)
                {
                    // assertSeriesMatrix builds the series matrix from the ExpressionSet on
                    // demand; without an ExpressionSet no file content is written.
                    if (!assertSeriesMatrix(session)) return;
                    RCommands.WriteMatrix(fileName, session.R_SeriesMatrix_Name!, args);
                }
                void writePlatform(string fileName)
                {
                    if (!session.HasPlatformMatrix) return;
                    RCommands.WriteMatrix(fileName, session.R_PlatformMatrix_Name!, args);
                }
                void writeSample(string fileName, Sample sample)
                {
                    if (!assertSeriesMatrix(session)) return;
                    // drop=FALSE keeps the single selected column as a one-column matrix in R, so
                    // it is written in the same table shape as the series file. The column ID is
                    // formatted as an R character vector to index it.
                    RCommands.WriteMatrix(fileName,
                            session.R_SeriesMatrix_Name +
                            "[," + StringVector.FormatCharacterVector(sample.ColumnID) + ",drop=FALSE]", args);
                }

                var exportExt = "." + aform;
                // Concat mode registers one file named after the series ID, or "Dataset" when that
                // is empty. Separate mode names each sample file by ColumnID and labels it with
                // DisplayName.
                if (ConcatToSingleFile)
                {
                    var outName = session.SeriesID.OrIfEmpty("Dataset");
                    dlg.AddExportPromise(outName, filterBaseName(outName + exportExt), writeConcatenated, "Concatenated dataset");
                }
                else
                {
                    if (IncludeSeries)
                    {
                        var outName = session.SeriesID.OrIfEmpty("Series");
                        dlg.AddExportPromise(outName, filterBaseName(outName + exportExt), writeSeries, "Series matrix");
                    }
                    if (IncludePlatform)
                    {
                        var outName = session.PlatformID.OrIfEmpty("Platform");
                        dlg.AddExportPromise(outName, filterBaseName(outName + exportExt), writePlatform, "Platform matrix");
                    }
                    if (IncludeIndividualSamples)
                    {
                        foreach (var sample in session.Data.Samples)
                        {
                            var colName = sample.ColumnID;
                            dlg.AddExportPromiseWithArg(colName,
                                        filterBaseName(colName + exportExt), writeSample, sample,
                                        "Sample (" + sample.DisplayName + ")");
                        }
                    }
                }
            }

            /// <summary>
            /// The CSV path through the shared writer, passing "csv" as the R format.
            /// </summary>
            private void dialogCreateCSV(MultiSaveDialog dlg, AnalysisSession session)
            {
                dialogCreateWriteWithArgs(dlg, session, FilesSaveMode.CSV,
                            ("format", "csv"));
            }

            private void dialogCreateGCT(MultiSaveDialog dlg, AnalysisSession session)
            {
                // Registers exactly one file, named after the series ID or "GSE".
                var outName = session.SeriesID.OrIfEmpty("GSE");
                string exportName = filterBaseName(outName) + ".gct";

                void writeGct(string filePath)
                {
                    // Creates or overwrites the file with the GCT version line and a dimension
                    // line (probe count, tab, sample count). Without an ExpressionSet the file
                    // ends after these two lines.
                    File.WriteAllLines(filePath,
                        new[] {
                            "#1.2",
                            $"{session.ProbeCount}\t{session.SamplesCount}",
                        });
                    if(!assertSeriesMatrix(session)) return;
                    using var df = RCommands.CreateTempVar("tmp_gct_df");
                    RCommands.ESetToDataFrame(df, session.R_SeriesMatrix_Name!, null);
                    // The leading name and description columns are both filled with the row names.
                    // The temporary variable is released when writeGct returns.
                    RCommands.AssignVariable(df, $"data.frame(PROBE_ID=rownames({df}), GENE_ID=rownames({df}), {df}, check.names=FALSE)");
                    
                    // Appended below the two header lines, without quotes or row names, since the
                    // row names already appear as PROBE_ID.
                    RCommands.WriteMatrix(filePath, df, ("format", "txt"), ("quote", false), ("row.names", false), ("append", true));
                }

                dlg.AddExportPromise(outName, exportName, writeGct, "Series matrix (GCT)");
            }

            private void dialogCreateGEOTXT(MultiSaveDialog dlg, AnalysisSession session)
            {
                // The file is named "<series>_series_matrix.txt", with invalid characters stripped
                // from the series part only.
                var outName = session.SeriesID.OrIfEmpty("GSE");
                var exportName = filterBaseName(outName) + "_series_matrix.txt";

                void writeSeriesMatrix(string filePath)
                {
                    var metaData = session.Data;
                    // The writer is disposed, closing this stream, before R appends the table to
                    // the same path, and the file is then reopened in Append mode for the end
                    // marker. This order keeps metadata, table and end marker in sequence.
                    var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read);
                    using (var sw = new StreamWriter(fileStream))
                    {
                        // Each metadata key becomes one line: the key, a tab, and its values
                        // quoted and tab-joined by quoteJoin. Empty series metadata is replaced by
                        // a single !Series_title line (series title, else the base name); empty
                        // sample metadata is replaced by a !Sample_title line listing the column
                        // IDs.
                        if(!metaData.SeriesInfo.IsEmpty)
                            foreach (var (mKey, mValues) in metaData.SeriesInfo.GetFullInfoTable(false, splitNewLines: true))
                                sw.WriteLine(mKey + "\t" + quoteJoin(mValues));
                        else
                            sw.WriteLine("!Series_title\t\"" + session.SeriesTitle.OrIfEmpty(outName) + "\"");
                        sw.WriteLine();
                        if (!metaData.SamplesInfo.IsEmpty)
                            foreach (var (mKey, mValues) in metaData.SamplesInfo.GetFullInfoTable(false, splitNewLines: true))
                                sw.WriteLine(mKey + "\t" + quoteJoin(mValues));
                        else
                            sw.WriteLine("!Sample_title\t" + quoteJoin(metaData.Samples.Select(smp => smp.ColumnID)));
                        sw.WriteLine();
                        sw.WriteLine("!series_matrix_table_begin");
                    }
                    // Without an ExpressionSet the begin and end markers are written with nothing
                    // between them.
                    if (assertSeriesMatrix(session))
                        RCommands.WriteMatrix(filePath, session.R_SeriesMatrix_Name!,
                                                ("format", "txt"), ("quote", true), ("append", true));

                    fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read);
                    using (var sw = new StreamWriter(fileStream))
                    {
                        sw.WriteLine("!series_matrix_table_end");
                    }
                }

                dlg.AddExportPromise(outName, exportName, writeSeriesMatrix, "GEO series matrix");
            }

            private void dialogCreateRData(MultiSaveDialog dlg, AnalysisSession session)
            {
                // Registers one file named after the series ID or "Dataset".
                var outName = session.SeriesID.OrIfEmpty("Dataset");
                var exportName = filterBaseName(outName) + ".RData";

                void saveSession(string filePath)
                {
                    // Excluded objects are passed as empty strings. The series is saved as the
                    // ExpressionSet object (R_ESet_Name), not as the plain matrix.
                    RCommands.SaveSession(filePath,
                            (IncludeSeries ? session.R_ESet_Name : "")!,
                            (IncludePlatform ? session.R_PlatformMatrix_Name : "")!,
                            (IncludeRaw ? session.R_RawObject_Name : "")!);
                }

                dlg.AddExportPromise(outName, exportName, saveSession, "R session image");
            }

            private void dialogCreateRDS(MultiSaveDialog dlg, AnalysisSession session)
            {
                // Receives the R expression to save and skips it when the object it starts with is
                // unavailable. Sample expressions begin with R_SeriesMatrix_Name, so their check
                // also builds that matrix on demand.
                void saveObject(string filePath, string rObj)
                {
                    if(rObj.StartsWith(session.R_SeriesMatrix_Name) && !assertSeriesMatrix(session))
                        return;
                    if (rObj.StartsWith(session.R_PlatformMatrix_Name) && !session.HasPlatformMatrix)
                        return;
                    if(rObj.StartsWith(session.R_RawObject_Name) && !session.HasRawMatrix)
                        return;
                    RCommands.SaveRObject(rObj, filePath, overwrite: true);
                }
                // One .rds per included object and per sample; ConcatToSingleFile is not read,
                // since it is forced off for RDS. The raw file is named after RawGroupName or
                // "RawData".
                if(IncludeSeries)
                {
                    var outName = session.SeriesID.OrIfEmpty("Series");
                    dlg.AddExportPromiseWithArg(outName, filterBaseName(outName + ".rds"), saveObject, session.R_ESet_Name!, "Series ExpressionSet");
                }
                if(IncludePlatform)
                {
                    var outName = session.PlatformID.OrIfEmpty("Platform");
                    dlg.AddExportPromiseWithArg(outName, filterBaseName(outName + ".rds"), saveObject, session.R_PlatformMatrix_Name!, "Platform table");
                }
                if(IncludeRaw)
                {
                    var outName = session.RawGroupName.OrIfEmpty("RawData");
                    dlg.AddExportPromiseWithArg(outName, filterBaseName(outName + ".rds"), saveObject, session.R_RawObject_Name!, "Raw table");
                }
                if(IncludeIndividualSamples)
                {
                    foreach (var sample in session.Data.Samples)
                    {
                        var colName = sample.ColumnID;
                        dlg.AddExportPromiseWithArg(colName, filterBaseName(colName + ".rds"),
                                    saveObject, session.R_SeriesMatrix_Name + "[," + StringVector.FormatCharacterVector(colName) + ",drop=FALSE]",
                                    "Sample (" + sample.DisplayName + ")");
                    }
                }
            }

            private void dialogCreateSOFT(MultiSaveDialog dlg, AnalysisSession session)
            {
                var metaData = session.Data;
                // Concat mode registers a single .soft file written by writeDataset. Otherwise it
                // registers one file per series metadata key, one per sample (named by ColumnID)
                // and one per platform metadata key.
                if (ConcatToSingleFile)
                {
                    var outName = session.SeriesID.OrIfEmpty("Series");
                    dlg.AddExportPromise(outName, filterBaseName(outName + ".soft"), writeDataset, "SOFT dataset");
                }
                else
                {
                    if (IncludeSeries)
                        foreach (string seriesHeader in metaData.SeriesInfo.Keys)
                        {
                            dlg.AddExportPromiseWithArg(seriesHeader,
                                    filterBaseName(seriesHeader + ".soft"), writeSeriesEntry,
                                    seriesHeader, "Series descriptor");
                        }
                    if (IncludeSamples)
                        foreach (var sample in metaData.Samples)
                        {
                            dlg.AddExportPromiseWithArg(sample.ColumnID, filterBaseName(sample.ColumnID + ".soft"),
                                    writeSampleEntry, sample, "Sample (" + sample.DisplayName + ")");
                        }
                    if (IncludePlatform)
                        foreach (string platfHeader in metaData.PlatformInfo.Keys)
                            dlg.AddExportPromiseWithArg(platfHeader,
                                    filterBaseName(platfHeader + ".soft"), writePlatformEntry,
                                    platfHeader, "Platform data");
                }

                // Writes every entry into one path in series, sample, platform order.
                // IncludeIndividualSamples is set true around the sample loop so each sample entry
                // carries its table, and it is false afterwards whatever it held before.
                void writeDataset(string filePath)
                {
                    if (IncludeSeries)
                        foreach (string seriesHeader in metaData.SeriesInfo.Keys)
                            writeSeriesEntry(filePath, seriesHeader);

                    if (IncludeSamples)
                    {
                        IncludeIndividualSamples = true;
                        foreach (var sample in metaData.Samples)
                            writeSampleEntry(filePath, sample);
                        IncludeIndividualSamples = false;
                    }
                    if (IncludePlatform)
                        foreach (string platfHeader in metaData.PlatformInfo.Keys)
                            writePlatformEntry(filePath, platfHeader);
                }
                // Without an ExpressionSet nothing is written, not even the header. The first
                // entry opens with FileMode.Create; in concat mode it then sets _append, so later
                // entries append after a blank line. Outside concat mode _append stays false and
                // each file is created fresh.
                void writeSeriesEntry(string filePath, string headerKey)
                {
                    if (!assertSeriesMatrix(session)) return;

                    var fileStream = new FileStream(filePath, _append ? FileMode.Append : FileMode.Create, FileAccess.Write);
                    using (var sw = new StreamWriter(fileStream))
                    {
                        if (_append) sw.WriteLine();
                        writeHeaderTableInfo(sw, "SERIES", headerKey, metaData.SeriesInfo);

                        if (ConcatToSingleFile)
                            _append = true;
                    }

                    // The stream has been closed before these appends. The full series matrix
                    // follows each series key, so concat output with two series keys contains the
                    // matrix twice.
                    File.AppendAllLines(filePath, new[] { "!series_matrix_table_begin" });

                    RCommands.WriteMatrix(filePath, session.R_SeriesMatrix_Name ?? "", ("append", true));

                    File.AppendAllLines(filePath, new[] { "!series_matrix_table_end" });
                }
                // The header and metadata lookup use the sample's AccessionID. The one-column
                // table follows only when IncludeIndividualSamples is true.
                void writeSampleEntry(string filePath, Sample sample)
                {
                    if (!assertSeriesMatrix(session)) return;

                    var fileStream = new FileStream(filePath, _append ? FileMode.Append : FileMode.Create, FileAccess.Write);
                    using (var sw = new StreamWriter(fileStream))
                    {
                        if (_append) sw.WriteLine();
                        writeHeaderTableInfo(sw, "SAMPLE", sample.AccessionID, metaData.SamplesInfo);

                        if (ConcatToSingleFile)
                            _append = true;
                    }

                    if (!IncludeIndividualSamples) return;
                    File.AppendAllLines(filePath, new[] { "!sample_table_begin" });
                    RCommands.WriteMatrix(filePath, session.R_SeriesMatrix_Name + "[," + StringVector.FormatCharacterVector(sample.ColumnID) + ",drop=FALSE]",
                            ("append", true));

                    File.AppendAllLines(filePath, new[] { "!sample_table_end" });
                }
                // Unlike the series and sample entries, it has no ExpressionSet check: the header
                // and metadata are always written, and the table only when a platform matrix
                // exists.
                void writePlatformEntry(string filePath, string headerKey)
                {
                    var fileStream = new FileStream(filePath, _append ? FileMode.Append : FileMode.Create, FileAccess.Write);
                    using (var sw = new StreamWriter(fileStream))
                    {
                        if (_append) sw.WriteLine();
                        writeHeaderTableInfo(sw, "PLATFORM", headerKey, metaData.PlatformInfo);

                        if (ConcatToSingleFile)
                            _append = true;
                    }

                    if (!session.HasPlatformMatrix) return;
                    File.AppendAllLines(filePath, new[] { "!platform_table_begin" });

                    RCommands.WriteMatrix(filePath, session.R_PlatformMatrix_Name, ("append", true));

                    File.AppendAllLines(filePath, new[] { "!platform_table_end" });
                }
                // Writes "^TYPE = key". When IncludeMetadata is set, each stored value is split
                // with InfoMap.InfoSplitPattern and written as one "infoKey = piece" line per
                // piece, so a value that splits into three pieces gives three lines with the same
                // key.
                void writeHeaderTableInfo(StreamWriter sw, string headerType, string headerKey, InfoMap map)
                {
                    sw.WriteLine("^" + headerType + " = " + headerKey);
                    if (!IncludeMetadata) return;
                    foreach (var iKey in map.GetInfoKeys(headerKey))
                    {
                        foreach (var iVal in InfoMap.InfoSplitPattern.Split(map[headerKey, iKey]))
                            sw.WriteLine(iKey + " = " + iVal);
                    }
                }
            }

            /// <summary>
            /// The TXT path through the shared writer, passing "txt" as the R format.
            /// </summary>
            private void dialogCreateTXT(MultiSaveDialog dlg, AnalysisSession session)
            {
                dialogCreateWriteWithArgs(dlg, session, FilesSaveMode.TXT,
                            ("format", "txt"));
            }

            /// <summary>
            /// Wraps each string in double quotes and joins them with tabs; values a and b give
            /// "a", a tab, then "b".
            /// </summary>
            static string quoteJoin(IEnumerable<string> strs) => string.Join("\t", strs.Select(s => "\"" + s + "\""));

            /// <summary>
            /// Create-versus-append flag shared by the three SOFT entry writers; reset by
            /// CreateMultiSaveDialog.
            /// </summary>
            private bool _append = false;
            /// <summary>
            /// Creates a temporary R variable holding the series ExpressionSet converted to a data
            /// frame together with the platform table. The caller owns the returned RTempVar and
            /// must dispose it, as writeConcatenated does with using.
            /// </summary>
            private static RTempVar assignMergedSeriesPlatfTable(AnalysisSession session)
            {
                var merged = RCommands.CreateTempVar("tmp_merged_eset");
                RCommands.ESetToDataFrame(merged, session.R_ESet_Name!, session.R_PlatformMatrix_Name);
                return merged;
            }
            /// <summary>
            /// Returns false without an ExpressionSet. Otherwise it makes sure the series matrix
            /// exists in R, deriving it from the ExpressionSet when absent, before callers read
            /// R_SeriesMatrix_Name.
            /// </summary>
            private static bool assertSeriesMatrix(AnalysisSession session)
            {
                if(!session.HasExpressionSet)
                    return false;
                if (!session.HasSeriesMatrix)
                    RCommands.SetExprsMatrix(session.R_SeriesMatrix_Name!, session.R_ESet_Name!);
                return true;
            }
        }

        /// <summary>
        /// Static, so every instance of this dialog shares it for the life of the process. It
        /// starts with defaults, is replaced only after a successful save in bSave_Click, and is
        /// read by the constructor.
        /// </summary>
        private static DatasetExportParams RestoredParams { get; set; } = new DatasetExportParams();
    }
}
