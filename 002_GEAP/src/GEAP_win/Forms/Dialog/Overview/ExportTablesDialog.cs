/*
 * Builds and runs the dialog that exports an analysis session's series, platform and raw tables as
 * text, SOFT or R files. OnLoad fills a default path, picks the first format and removes option
 * groups the session has no data for. The format combo box and the file chooser both set _saveMode
 * and stay in step with each other. bSave_Click reads every option into locals, hides the form and
 * runs the export through WaitWindow.DoAsync, writing either one combined file or one file per
 * table. SOFT output interleaves header text written by this code with tables written through
 * RCommands into the same open file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using REnvironment.Objects;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GeapSDK;
using GeapSDK.Language;
using GeapSDK.Language.Translations.TranslatableTypes;
using GeapCommon.Extensions;
using TypeChecker;

namespace GEAP.Forms.Dialog.Overview
{
    public partial class ExportTablesDialog : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// The code casts each member's numeric value to and from SaveFileDialog.FilterIndex, which
        /// counts from 1, so Text, Soft and RFile must keep the values 1, 2 and 3.
        /// </summary>
        private enum FilesSaveMode
        {
            WTF = 0,
            [FileFilter("Arquivo de Texto", "Text File", new[] { "txt" })]
            Text,
            [FileFilter("Arquivo SOFT", "SOFT File", new[] { "soft" })]
            Soft,
            [FileFilter("Objeto do R", "R Object", new[] { "rds" })]
            RFile,
            Generic
        }

        /// <summary>
        /// The format used by the export; it is kept in step with cmbFileFormat by
        /// bSelectPath_Click and cmbFileFormat_SelectedIndexChanged.
        /// </summary>
        private FilesSaveMode _saveMode = FilesSaveMode.Text;

        private AnalysisSession _session;
        /// <summary>
        /// Set once in OnLoad; cmbFileFormat_SelectedIndexChanged reads it to decide whether the
        /// sample-info checkbox may be enabled at all.
        /// </summary>
        private bool _hasSamplesInfo;

        protected bool ConcatenateFiles
        {
            get
            {
                return chbConcat.Checked;
            }
        }

        protected bool SaveSeries
        {
            get
            {
                return cgbSaveSeries.Checked;
            }
        }

        /// <summary>
        /// The box being checked is not enough: a session without a raw matrix never exports one,
        /// even though the box is checked by default.
        /// </summary>
        protected bool SaveRAW
        {
            get
            {
                return _session.HasRawMatrix && cgbSaveRAW.Checked;
            }
        }

        protected bool SavePlatform
        {
            get
            {
                return _session.HasPlatformMatrix && cgbSavePlatform.Checked;
            }
        }

        /// <summary>
        /// Only soft_series reads this value, so it has an effect only on SOFT output.
        /// </summary>
        protected bool IncludeSamplesInfo
        {
            get
            {
                return !_session.Data.SamplesInfo.IsEmpty && chbIncludeSampleInfo.Checked;
            }
        }

        /// <summary>
        /// Drops the extension but keeps the folder, so "C:\out\GSE1.txt" gives "C:\out\GSE1";
        /// bSave_Click adds the extension back for the combined file and derives per-table names
        /// from it.
        /// </summary>
        protected string FileNamePrefix
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(txbSavePath.Text),
                                    Path.GetFileNameWithoutExtension(txbSavePath.Text));
            }
        }

        protected string SafeNameSeries
        {
            get
            {
                return txbFileNameSeries.Text;
            }
        }

        protected string SafeNameRAW
        {
            get
            {
                return txbFileNameRAW.Text;
            }
        }

        protected string SafeNamePlatform
        {
            get
            {
                return txbFileNamePlatform.Text;
            }
        }

        protected bool IsInDesignMode
        {
            get
            {
                // DesignMode alone is false inside constructors and nested controls, so the
                // LicenseManager check also covers design-time loading.
                return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }

        /// <summary>
        /// Used by the designer; with no session, OnLoad leaves every control at its designer
        /// defaults.
        /// </summary>
        public ExportTablesDialog()
        {
            InitializeComponent();
        }

        public ExportTablesDialog(AnalysisSession session) : this()
        {
            _session = session;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Everything below reads _session, so it is skipped at design time and when the dialog
            // was made without a session.
            if (!IsInDesignMode)
            {
                if (_session == null)
                {
                    return;
                }

                // The default path has no extension, so a combined export keeps no extension
                // unless the user picks a file through bSelectPath_Click.
                txbSavePath.Text = Path.Combine(Environment.CurrentDirectory,
                                                _session.SeriesTitle.OrIfEmpty(_session.SessionName, "table"));

                if (cmbFileFormat.Items.Count > 0)
                {
                    // Selecting the first entry raises SelectedIndexChanged, which sets _saveMode
                    // to Text and fills the format description.
                    cmbFileFormat.SelectedIndex = 0;
                }

                if (!_session.HasRawMatrix)
                {
                    // The platform group sits below the raw group, so it moves up by the raw
                    // group's height before that group is removed and the form shrinks by the same
                    // amount.
                    cgbSavePlatform.Top -= cgbSaveRAW.Height;
                    removeGroupCtrl(cgbSaveRAW);
                }

                if (!_session.HasPlatformMatrix)
                {
                    removeGroupCtrl(cgbSavePlatform);
                }

                // Stores whether sample info exists and, when it does not, disables the checkbox
                // for good and changes its text to say so.
                if (!(_hasSamplesInfo = !_session.Data.SamplesInfo.IsEmpty))
                {
                    chbIncludeSampleInfo.Enabled = false;
                    chbIncludeSampleInfo.Text = "Incluir informações de cada amostra (Não disponível)"
                                                .Eng("Include info for each individual sample (Not available)");
                }
            }

            // Takes the group off the form and makes the form shorter by the group's height.
            // MinimumSize shrinks before Size so that the smaller Size is not held back by the old
            // minimum.
            void removeGroupCtrl(CheckGroupBox cgb)
            {
                var height = cgb.Height;
                Size lessHeight(Size tgtSize) => new Size(tgtSize.Width, tgtSize.Height - height);

                Controls.Remove(cgb);
                MinimumSize = lessHeight(MinimumSize);
                Size = lessHeight(Size);
                MaximumSize = lessHeight(MaximumSize);
            }
        }

        private void bSelectPath_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.CheckPathExists = true;
                dialog.CheckFileExists = false;
                dialog.RestoreDirectory = true;
                // The selected filter starts at the current mode; after OK the chosen filter index
                // becomes the new mode by a direct cast.
                dialog.SetFiltersByEnum<FilesSaveMode>(true);
                dialog.FilterIndex = (int)_saveMode;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txbSavePath.Text = dialog.FileName;

                    // Setting SelectedIndex raises cmbFileFormat_SelectedIndexChanged, which sets
                    // _saveMode again to the value that matches the combo entry.
                    switch ((_saveMode = (FilesSaveMode)dialog.FilterIndex))
                    {
                        case FilesSaveMode.Text: // txt
                            cmbFileFormat.SelectedIndex = 0;
                            break;
                        case FilesSaveMode.Soft: // soft
                            cmbFileFormat.SelectedIndex = 1;
                            break;
                        case FilesSaveMode.RFile: // rds
                            cmbFileFormat.SelectedIndex = 2;
                            break;
                        // For any other filter the combo shows Text, and its handler may set
                        // _saveMode to Text. _saveMode is therefore assigned again after that, so
                        // with filter index 4 the mode ends up Generic rather than Text.
                        default:
                            cmbFileFormat.SelectedIndex = 0;
                            _saveMode = (FilesSaveMode)dialog.FilterIndex;
                            break;
                    }
                }
            }
        }

        private void cmbFileFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            var concatenateFiles = chbConcat.Checked;

            // The checkbox is disabled first and re-enabled only in the SOFT case, because only
            // SOFT output writes sample blocks.
            if (_hasSamplesInfo)
            {
                chbIncludeSampleInfo.Enabled = false;
            }

            // An index outside 0 to 2 leaves _saveMode and the description unchanged.
            switch (cmbFileFormat.SelectedIndex)
            {
                case 0: // Text
                    _saveMode = FilesSaveMode.Text;
                    if (concatenateFiles)
                    {
                        lbFormatDescription.Text =
                            "Tabelas unidas em um único arquivo. Colunas separadas por marcadores de tabulação."
                            .Eng("Tables listed in a single file. Columns are delimited by tab characters.");
                    }
                    else
                    {
                        lbFormatDescription.Text =
                            "Uma tabela para cada arquivo. Colunas separadas por marcadores de tabulação."
                            .Eng("One table per file. Columns are delimited by tab characters.");
                    }

                    break;
                case 1: // Soft
                    _saveMode = FilesSaveMode.Soft;
                    lbFormatDescription.Text =
                        "Formato padrão de arquivos GEO. Informações adicionais podem estar anexadas ao topo de cada tabela."
                        .Eng("Default format for GEO files. Additional info may be attached on top of each table.");

                    if (_hasSamplesInfo)
                    {
                        chbIncludeSampleInfo.Enabled = true;
                    }

                    break;
                case 2: // R object
                    _saveMode = FilesSaveMode.RFile;
                    if (concatenateFiles)
                    {
                        lbFormatDescription.Text =
                            "Matriz armazenada em dados binários do R, cujo conteúdo pode ser recuperado com a função readRDS()"
                            .Eng("Binary data representing the matrix as a R object, whose content can be retrieved through readRDS() function");
                    }
                    else
                    {
                        lbFormatDescription.Text =
                            "Matrizes compiladas para dados binários do R, cujo conteúdo pode ser recuperado com a função load()"
                            .Eng("Matrices are compiled into binary data, whose content can be retrieved in R through load() function");
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds the extension only when ext is not blank and the name does not already end with it,
        /// ignoring case. Trailing dots are removed first, so "C:\out\GSE1-series." with "rds"
        /// becomes "C:\out\GSE1-series.rds", while "x.RDS" is returned unchanged.
        /// </summary>
        static string fixExtension(string fname, string ext)
        {
            if (!string.IsNullOrWhiteSpace(ext) && !fname.EndsWith(ext, StringComparison.OrdinalIgnoreCase)) {
                return fname.TrimEnd('.') + '.' + ext;
            } else {
                return fname;
            }
        }

        /// <summary>
        /// Reads and throws away data until Read returns 0, which moves the position to the current
        /// end of the file. This lets the writer continue after a table that RCommands wrote into
        /// the same file, and it needs a stream opened with read access.
        /// </summary>
        static void scrollStream(Stream stream)
        {
            var data = new byte[4096];
            while (stream.Read(data, 0, data.Length) != 0);
        }

        private void chbConcat_CheckedChanged(object sender, EventArgs e)
        {
            {
                // The per-table name boxes matter only for separate files, so they are enabled
                // only while concatenation is off.
                void enableCtrlGroup(Label lb, TextBox tx)
                {
                    lb.Enabled = tx.Enabled = !chbConcat.Checked;
                }

                enableCtrlGroup(lbFileNameSeries, txbFileNameSeries);
                enableCtrlGroup(lbFileNameRAW, txbFileNameRAW);
                enableCtrlGroup(lbFileNamePlatform, txbFileNamePlatform);
            }

            // Runs the format handler again, because the Text and R descriptions change depending
            // on concatenation.
            cmbFileFormat_SelectedIndexChanged(sender, e);
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // Every option is read into locals before the form is hidden; the export lambda uses
            // these locals, together with _saveMode and _session.
            var concatenateFiles = this.ConcatenateFiles;
            var saveSeries = this.SaveSeries;
            var saveRAW = this.SaveRAW;
            var savePlatform = this.SavePlatform;
            var includeSamplesInfo = this.IncludeSamplesInfo;

            var fileNamePrefix = this.FileNamePrefix;
            var safeNameSeries = this.SafeNameSeries;
            var safeNameRAW = this.SafeNameRAW;
            var safeNamePlatform = this.SafeNamePlatform;

            // A blank name falls back to the prefix's file name plus a suffix, so
            // "C:\out\GSE1.txt" gives "GSE1-series", then "C:\out\GSE1-series.txt" in separate
            // Text mode.
            if (string.IsNullOrWhiteSpace(safeNameSeries))
            {
                safeNameSeries = Path.GetFileNameWithoutExtension(fileNamePrefix) + "-series";
            }
            if (string.IsNullOrWhiteSpace(safeNamePlatform))
            {
                safeNamePlatform = Path.GetFileNameWithoutExtension(fileNamePrefix) + "-platform";
            }
            if (string.IsNullOrWhiteSpace(safeNameRAW))
            {
                safeNameRAW = Path.GetFileNameWithoutExtension(fileNamePrefix) + "-raw";
            }
            
            // Includes the leading dot, for example ".txt", and is empty when the path has none.
            var extension = Path.GetExtension(txbSavePath.Text);
            var sessionMatrix = _session.R_SeriesMatrix_Name;
            var sessionESet = _session.R_ESet_Name;
            var sessionPlatf = _session.R_PlatformMatrix_Name;
            var sessionRaw = _session.R_RawObject_Name;

            // The form stays hidden while the export runs. It is shown again if DoAsync does not
            // return OK, so the user can change the options and retry.
            this.Hide();

            if (WaitWindow.DoAsync(() =>
            {
                if (concatenateFiles) // all together
                {
                    // Puts the extension back onto the prefix, which rebuilds the path typed in
                    // txbSavePath.
                    var fileName = fileNamePrefix + extension;

                    // FileMode.Create empties any existing file. Read access is needed by
                    // scrollStream, and ReadWrite sharing lets RCommands write the same file while
                    // this stream is open.
                    using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                    using (var writer = new StreamWriter(fileStream))
                    {
                        switch (_saveMode)
                        {
                            case FilesSaveMode.RFile:
                                // Passes the R object names whose flag is true. Saving series
                                // includes both the ESet and the series matrix, and two equal
                                // names would make the dictionary initializer throw.
                                RCommands.SaveSession(fileName, new Dictionary<string, bool>
                                {
                                    { sessionESet, saveSeries },
                                    { sessionMatrix, saveSeries },
                                    { sessionPlatf, savePlatform },
                                    { sessionRaw, saveRAW },
                                }.Where(kv => kv.Value).Select(kv => kv.Key).ToArray());
                                break;
                            case FilesSaveMode.Soft:
                                // Each helper writes nothing when its flag is off, so the sections
                                // appear in the order series, platform, raw, and only the selected
                                // ones.
                                soft_series(fileName, writer);
                                soft_platform(fileName, writer);
                                soft_raw(fileName, writer);
                                break;
                            case FilesSaveMode.Text:
                            case FilesSaveMode.Generic:
                            default:
                                // All selected tables are passed to WriteMatrix with the same file
                                // name.
                                text_series(fileName);
                                text_platform(fileName);
                                text_raw(fileName);
                                break;
                        }
                    }
                }
                else // separated files
                {
                    // Per-table files go in the folder of the chosen path, using the names from
                    // the text boxes or the defaults set above.
                    var safeNameSeriesPath = Path.Combine(Path.GetDirectoryName(fileNamePrefix), safeNameSeries);
                    var safeNamePlatformPath = Path.Combine(Path.GetDirectoryName(fileNamePrefix), safeNamePlatform);
                    var safeNameRawPath = Path.Combine(Path.GetDirectoryName(fileNamePrefix), safeNameRAW);
                    
                    switch (_saveMode)
                    {
                        case FilesSaveMode.RFile:
                            // In separate R mode the series export uses the ESet object, not the
                            // series matrix.
                            safeNameSeriesPath = fixExtension(safeNameSeriesPath, "rds");
                            safeNamePlatformPath = fixExtension(safeNamePlatformPath, "rds");
                            safeNameRawPath = fixExtension(safeNameRawPath, "rds");

                            if (saveSeries)
                            {
                                RCommands.SaveRObject(sessionESet, safeNameSeriesPath, false);
                            }
                            if (savePlatform)
                            {
                                RCommands.SaveRObject(sessionPlatf, safeNamePlatformPath, false);
                            }
                            if (saveRAW)
                            {
                                RCommands.SaveRObject(sessionRaw, safeNameRawPath, false);
                            }

                            break;
                        case FilesSaveMode.Soft:
                            safeNameSeriesPath = fixExtension(safeNameSeriesPath, "soft");
                            safeNamePlatformPath = fixExtension(safeNamePlatformPath, "soft");
                            safeNameRawPath = fixExtension(safeNameRawPath, "soft");

                            // Each SOFT file gets its own stream and writer, which are disposed
                            // before the next file is opened.
                            using (var seriesStream = new FileStream(safeNameSeriesPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                            using (var seriesWriter = new StreamWriter(seriesStream))
                            {
                                soft_series(safeNameSeriesPath, seriesWriter);
                            }
                            using (var platformStream = new FileStream(safeNamePlatformPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                            using (var platformWriter = new StreamWriter(platformStream))
                            {
                                soft_platform(safeNamePlatformPath, platformWriter);
                            }
                            using (var rawStream = new FileStream(safeNameRawPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                            using (var rawWriter = new StreamWriter(rawStream))
                            {
                                soft_raw(safeNameRawPath, rawWriter);
                            }
                            
                            break;
                        case FilesSaveMode.Text:
                        case FilesSaveMode.Generic:
                        default:
                            {
                                // Text mode always uses "txt"; Generic and any other mode keep the
                                // extension taken from the chosen path.
                                if (_saveMode == FilesSaveMode.Text)
                                {
                                    extension = "txt";
                                }

                                safeNameSeriesPath = fixExtension(safeNameSeriesPath, extension);
                                safeNamePlatformPath = fixExtension(safeNamePlatformPath, extension);
                                safeNameRawPath = fixExtension(safeNameRawPath, extension);

                                if (saveSeries)
                                {
                                    RCommands.WriteMatrix(safeNameSeriesPath, sessionMatrix);
                                }
                                if (savePlatform)
                                {
                                    RCommands.WriteMatrix(safeNamePlatformPath, sessionPlatf);
                                }
                                if (saveRAW)
                                {
                                    RCommands.WriteMatrix(safeNameRawPath, sessionRaw);
                                }

                                break;
                            }
                    }
                }

                void text_series(string fileName)
                {
                    if (saveSeries)
                    {
                        RCommands.WriteMatrix(fileName, sessionMatrix);
                    }
                }
                void text_platform(string fileName)
                {
                    if (savePlatform)
                    {
                        RCommands.WriteMatrix(fileName, sessionPlatf);
                    }
                }
                void text_raw(string fileName)
                {
                    if (saveRAW) 
                    {
                        RCommands.WriteMatrix(fileName, sessionRaw);
                    }
                }
                // Writes one "^SERIES" header per series key and its info lines, then the begin
                // marker and the series matrix, then the end marker and, if requested, the sample
                // blocks.
                void soft_series(string fileName, StreamWriter writer)
                {
                    if (saveSeries)
                    {
                        foreach (var series in _session.Data.SeriesInfo.Keys)
                        {
                            writer.WriteLine("^SERIES = " + series);

                            foreach (var info in _session.Data.SeriesInfo.GetInfoTable(series))
                            {
                                var key = info.Item1;
                                // A value containing line breaks becomes several lines with the
                                // same key, so "a\nb" under key k gives "k = a" and "k = b".
                                foreach (var str in info.Item2.Split('\n'))
                                {
                                    writer.WriteLine(key + " = " + str);
                                }
                            }
                        }
                        writer.WriteLine("!series_table_begin");
                        // Flush puts the buffered header into the file before RCommands writes the
                        // table; without it the header would be written later, after or over the
                        // table.
                        writer.Flush();
                        text_series(fileName);
                        // Moves the writer's base stream past the table just written, so the end
                        // marker follows it instead of overwriting it.
                        scrollStream(writer.BaseStream);
                        writer.WriteLine("!series_table_end");
                        // Sample blocks come after the series end marker and have no table section
                        // of their own.
                        if (includeSamplesInfo)
                        {
                            foreach (var sample in _session.Data.SamplesInfo.Keys)
                            {
                                writer.WriteLine("^SAMPLE = " + sample);

                                foreach (var info in _session.Data.SamplesInfo.GetInfoTable(sample))
                                {
                                    var key = info.Item1;
                                    foreach (var str in info.Item2.Split('\n'))
                                    {
                                        writer.WriteLine(key + " = " + str);
                                    }
                                }
                            }
                        }
                    }
                }
                // Same layout as soft_series, using platform info, platform markers and the
                // platform matrix, with no sample blocks.
                void soft_platform(string fileName, StreamWriter writer)
                {
                    if (savePlatform)
                    {
                        foreach (var platform in _session.Data.PlatformInfo.Keys)
                        {
                            writer.WriteLine("^PLATFORM = " + platform);

                            foreach (var info in _session.Data.PlatformInfo.GetInfoTable(platform))
                            {
                                var key = info.Item1;
                                foreach (var str in info.Item2.Split('\n'))
                                {
                                    writer.WriteLine(key + " = " + str);
                                }
                            }
                        }
                        writer.WriteLine("!platform_table_begin");
                        writer.Flush();
                        text_platform(fileName);
                        scrollStream(writer.BaseStream);
                        writer.WriteLine("!platform_table_end");
                    }
                }
                // Same layout as soft_platform, using raw info, raw markers and the raw matrix.
                void soft_raw(string fileName, StreamWriter writer)
                {
                    if (saveRAW)
                    {
                        foreach (var raw in _session.Data.RawInfo.Keys)
                        {
                            writer.WriteLine("^RAW = " + raw);

                            foreach (var info in _session.Data.RawInfo.GetInfoTable(raw))
                            {
                                var key = info.Item1;
                                foreach (var str in info.Item2.Split('\n'))
                                {
                                    writer.WriteLine(key + " = " + str);
                                }
                            }
                        }
                        writer.WriteLine("!raw_table_begin");
                        writer.Flush();
                        text_raw(fileName);
                        scrollStream(writer.BaseStream);
                        writer.WriteLine("!raw_table_end");
                    }
                }
            }) == DialogResult.OK)
            {
                // Setting DialogResult closes the modal dialog and reports OK to the caller.
                DialogResult = DialogResult.OK;
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// The single documentation control for this dialog; GetDocumentations yields only this
        /// one.
        /// </summary>
        public DocControl PrimaryDocumentation
        {
            get
            {
                return docControlDlg;
            }
        }

        public IEnumerable<DocControl> GetDocumentations()
        {
            yield return PrimaryDocumentation;
        }
    }
}
