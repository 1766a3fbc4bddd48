/*
 * Lets the user choose sample sources for a pre-analysis: GSM IDs to download from the web, local
 * files listed in a grid, or checked library entries. It also chooses how the platform and
 * annotation (raw) data are obtained. The dialog handlers store the chosen local platform and
 * annotation paths in `_platformFile` and `_annotFiles`, which `localPCFilesLoad` reads later.
 * When the Load button changes page, `runPreAnalysis` creates a new session and fills its input
 * lists. `runGeneralPreAnalysis` then runs a `LoadingWindow` that copies local files, downloads
 * web samples in parallel and checks the inputs. If that succeeds, the expression matrix is pushed
 * to R and the overview page is refreshed.
 */
using ZenlaTra.Math;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GEAP.Data;
using GEAP.Data.DB;
using GEAP.Transcriptome;
using GeapUI.Drawing;
using TrAnSys.Extensions.Web;
using SysIO = System.IO;

namespace GEAP
{
    public sealed partial class PreAnalysisSamples : Page
    {
        /// <summary>
        /// Annotation files picked in `rbGetAnnotPC_CheckedChanged`. A cancelled or empty dialog
        /// leaves the previous set in place. The set is added to the session inputs only when the
        /// annotation method is PC.
        /// </summary>
        HashSet<string> _annotFiles = new HashSet<string>();
        /// <summary>
        /// Platform file picked in `testLocalGPL`. It stays empty when that dialog is cancelled,
        /// because the radio then falls back to Web.
        /// </summary>
        string _platformFile = string.Empty;
        string _seriesID = string.Empty;
        string _seriesPath = string.Empty;
        /// <summary>
        /// Becomes true once library entries have been pushed into `libGeoTreeView`.
        /// `tabControlSamples_Selected` uses it to decide whether to refresh the tree when no
        /// library is current.
        /// </summary>
        bool _itemsLoaded = false;

        public PreAnalysisSamples(string Title, string ShortTitle, PageControl ParentControl)
            : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
            tabControlSamples.SetDoubleBuffered();
        }

        #region functions

        /// <summary>
        /// Copia os arquivos selecionados para o diretório de entrada
        /// </summary>
        DialogResult copyInputFiles(LoadingWindow.ProcessArgs args)
        {
            // Runs as a `LoadingWindow` work item and is queued only when the local grid has rows.
            // It always returns OK, so any copy failure must surface as an exception.
            args.ReportWorkProgress(50, LanguageManaging.Eng("Copiando dados...", "Copying data..."));

            // Copia a partir dos dados selecionados
            CurrentSession.CopyFilesToInputDir();

            return DialogResult.OK;
        }

        /// <summary>
        /// Returns an empty set when the dialog is cancelled, and callers treat emptiness as "no
        /// new selection". The file name is preselected from the first stored annotation file, if
        /// any.
        /// </summary>
        HashSet<string> dialogGetSupportedFiles()
        {
            HashSet<string> result = new HashSet<string>();

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.FileName = _annotFiles.FirstOrDefault();
                ofd.RestoreDirectory = true;
                ofd.Filter = MainWindow.FileTypeManager.GetExtensionsForDialogsFilter();
                ofd.Multiselect = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in ofd.FileNames)
                        result.Add(file);
                }
            }

            return result;
        }

        /// <summary>
        /// Appends to `session.InputFiles`: the full paths from the local grid, then the platform
        /// file and the annotation files when their load method is PC. Any exception is shown to
        /// the user and cancels the page change.
        /// </summary>
        void localPCFilesLoad(PageChangeEventArgs e)
        {
            AnalysisSession session = CurrentSession;

            try
            {
                // Se houver arquivos para buscar
                if (SamplesGetPC)
                {
                    // Column 1 holds the full path; column 0 holds only the file name (see
                    // `addPCFiles`).
                    foreach (string file in dgItemsPC.Rows.Cast<DataGridViewRow>().Select((r) => r.Cells[1].Value.ToString()))
                    {
                        session.InputFiles.Add(file);
                    }
                }

                // Adiciona GPL caso o método seja PC
                if (session.PlatformLoadMethod == LoadMethod.PC)
                {
                    session.InputFiles.Add(_platformFile);
                }

                // Adiciona arquivos de anotação caso o método seja PC
                if (session.AnnotLoadMethod == LoadMethod.PC)
                {
                    foreach (string file in _annotFiles)
                    {
                        session.InputFiles.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                LocalMethods.ShowGenericError(ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Order matters: the session is created and its load methods set before `localPCFilesLoad`
        /// and `runGeneralPreAnalysis` read `CurrentSession`. So both expect it to be the session
        /// just created.
        /// </summary>
        void runPreAnalysis(PageChangeEventArgs e)
        {
            AnalysisSession session;

            // Gera nova sessão
            CreateNewSession(out session);
            session.IsBySampleAnalysis = true;

            // WEB whenever any GSM is listed; otherwise PC, even when only library entries are
            // checked.
            session.ArrayLoadMethod = SamplesGetWeb ? LoadMethod.WEB : LoadMethod.PC;
            session.PlatformLoadMethod = PlatformLoadMethod;
            session.AnnotLoadMethod = AnnotationLoadMethod;

            localPCFilesLoad(e);

            //----------------------------------------------------------
            /////////////////////// PRÉ-ANÁLISE //////////////////////////
            //----------------------------------------------------------

            runGeneralPreAnalysis(e);
            // `runGeneralPreAnalysis` sets `Cancel` to true first, so the R and refresh steps run
            // only when the loading step cleared it.
            if (!e.Cancel)
            {
                // Copies the expression values of the session's ExpressionSet (`exprs`) into the R
                // variable named by `R_SeriesMatrix_Name`.
                RCommands.RConsole.LongRunCommands($"{session.R_SeriesMatrix_Name} = exprs({session.R_ESet_Name})");
                (e.TargetPage as AnalysisOverview).RenderGeoInfo();
                CurrentSession.Data.RefreshSamples(CurrentSession);
                CurrentSession.Data.RefreshPlatformColumns(CurrentSession);
            }
        }

        void runGeneralPreAnalysis(PageChangeEventArgs e)
        {
            AnalysisSession session = CurrentSession;

            // Raw mode is on whenever the raw checkbox is ticked, since `AnnotationLoadMethod`
            // returns None only when it is not.
            bool isRaw = session.AnnotLoadMethod != LoadMethod.None;
            // The GSM list is copied here, on the calling thread, so the download work below reads
            // the set and not the `ListBox`.
            HashSet<string> inputWebGSMs = new HashSet<string>(lsbWeb.Items.Cast<string>());

            HashTree<string, IO.InputFile> groups = null;

            // Stays true if the loading window does not end with OK or `groups` was never
            // assigned.
            e.Cancel = true; // Se terminado em sucesso, não cancela.

            using (LoadingWindow lw = new LoadingWindow())
            {
                #region tarefas

                // Puxa informações da biblioteca
                if (SamplesGetLib)
                {
                    // Checked library entries go straight into the session; they are not queued in
                    // the loading window.
                    foreach (LibFile libFile in libGeoTreeView.LibEntryNodes.Where((ln) => ln.Checked).Select((l) => l.LibEntry))
                        session.InputLibFiles.Add(libFile);
                }

                if (SamplesGetPC)
                    lw.AddWork(copyInputFiles, false, 10);

                // Processo de Baixar Dados
                if (SamplesGetWeb)
                {
                    // The weight here is 100 (50 + 50), against 10 for copying and 50 for the
                    // input check.
                    lw.AddWebWork((args) =>
                    {
                        try
                        {
                            // Maps each download link to its GSM: an FTP directory link in raw
                            // mode, an HTTP link otherwise. Two GSMs yielding the same link would
                            // make `ToDictionary` throw; the generic catch below then aborts.
                            Dictionary<string, string> linkCodeDic = inputWebGSMs.Select((gsm) => (isRaw ? GeoWeb.GetFtpDirectoryLinkFromID(gsm, true) : GeoWeb.GetHttpLinkFromID(gsm, true), gsm)).ToDictionary((kv) => kv.Item1, (kv) => kv.Item2);

                            args.ReportWorkProgress(50, LanguageManaging.Eng("Baixando amostras...", "Downloading samples..."));

                            object downLock = new object();
                            object infoLock = new object();
                            int index = 0;
                            int total = linkCodeDic.Count;

                            // The setting is clamped to at least 1 before the cast, so 0 or a
                            // negative value gives one download at a time. A setting of 4 allows
                            // four concurrent downloads.
                            Parallel.ForEach(linkCodeDic, new ParallelOptions { MaxDegreeOfParallelism = (int)ZenlaTra.Math.Math.Clamp(Properties.Settings.Default.MaxSimultaneousDownloads, 1m, int.MaxValue) }, (linkAndCode) =>
                            {
                                string link = linkAndCode.Key; long bytes = 0;
                                // In non-raw mode the downloaded file is saved under the GSM ID
                                // plus ".soft".
                                string nextID = linkAndCode.Value + ".soft";

                                // Se é baixar dados brutos, não usar valor das amostras, extrair informações corretamente do GSM.
                                if (isRaw)
                                {
                                    // In raw mode the sample's FTP directory is listed and the
                                    // first ".gz" entry is taken. A sample with no such file is
                                    // skipped by the return and does not advance the progress
                                    // counter.
                                    Dictionary<string, long> dicDir = GeoWeb.ListFtpDirectory(link);
                                    string nextFile = dicDir.Keys.FirstOrDefault(f => f.EndsWith(".gz", StringComparison.OrdinalIgnoreCase));

                                    if (string.IsNullOrWhiteSpace(nextFile))
                                        return;

                                    nextID = SysIO.Path.GetFileName(nextFile);
                                    link = nextFile;
                                    // The listed size is passed to the download so it can report
                                    // byte progress.
                                    bytes = dicDir[nextFile];
                                    // `infoLock` serialises the writes that `GetSamplesInfoFromID`
                                    // makes into `session.Data` across parallel iterations.
                                    lock (infoLock)
                                    {
                                        // Pega igualmente o Series Information de qualquer forma, para saber o ID
                                        GeoWeb.GetSamplesInfoFromID(linkAndCode.Value, session.Data);
                                    }

                                    // Carrega o ID da Série, se ainda não estiver definido
                                    if (String.IsNullOrEmpty(session.SeriesID))
                                    {
                                        // Only the first line of the "!Sample_series_id" value is
                                        // kept; a sample linked to several series lists them one
                                        // per line.
                                        session.SeriesID = session.Data.SamplesInfo[linkAndCode.Value, "!Sample_series_id"].Split('\n')[0];
                                    }
                                }

                                string dir = Directories.SafeGetNewFilePath(session.ToInputDir(nextID));

                                WebOperations.DownloadFileSync(link, dir, args, bytes);

                                // `downLock` guards `InputFiles` and the counter, which are shared
                                // by all parallel downloads.
                                lock (downLock)
                                {
                                    session.InputFiles.Add(dir);
                                    ++index;
                                    // Progress runs from 50 to 75 with integer division. With 3 of
                                    // 4 done: 25*3/4 = 18, plus 50 gives 68.
                                    args.ReportWorkProgress(25 * index / total + 50, LanguageManaging.Eng($"Baixando amostras ({index} de {total})...", $"Downloading samples ({index} of {total})..."));
                                }
                            });

                            return DialogResult.OK;
                        }
                        catch (WebException wex)
                        {
                            // The WebException status is stored under "exTitle" in the exception's
                            // `Data`, next to the exception itself.
                            args.LastException = wex;
                            args.LastException.Data["exTitle"] = wex.Status.ToString();
                        }
                        catch (Exception ex)
                        {
                            args.LastException = ex;
                        }

                        // Reached only after an exception; Abort marks the download work as
                        // failed.
                        return DialogResult.Abort;
                    }, 50 + 50);
                }

                // Always queued. It assigns `groups` on the work thread; that value is checked
                // after the dialog closes.
                lw.AddWebWork((args) =>
                {
                    // Getting needed files
                    groups = session.CheckInputFiles(args, lw);
                    return DialogResult.OK;
                }, 50);

                #endregion

                // Carrega os sem falha
                if (lw.ShowDialog() == DialogResult.OK && groups != null)
                {
                    // Loads the checked input groups only when every work item finished with OK
                    // and the check produced groups.
                    session.SelectAndLoadInputFiles(groups, e);
                }
            }
        }

        /// <summary>
        /// On cancel the platform choice reverts to Web and the PC radio is reset to its unchecked
        /// icon (index 0).
        /// </summary>
        void testLocalGPL()
        {
            using (OpenFileDialog gplOFD = new OpenFileDialog())
            {
                gplOFD.RestoreDirectory = true;
                gplOFD.Filter = LanguageManaging.Eng("Arquivos de Plataforma", "Platform Files") + @"|*.txt;*.soft|" + LanguageManaging.Eng("Todos os arquivos", "All Files") + @"|*.*";

                if (gplOFD.ShowDialog() == DialogResult.OK)
                {
                    string platform = gplOFD.FileName;
                    _platformFile = platform;
                }
                else
                {
                    rbGetGPLWeb.Checked = true;
                    rbGetGPLWeb.Focus();
                    rbGetGPLPC.Checked = false; rbGetGPLPC.ImageIndex = 0;
                }
            }
        }

        #endregion

        #region events

        #region visual

        /// <summary>
        /// Enables `bLoad` from the web list alone; PC rows and library entries are not counted
        /// here.
        /// </summary>
        private void apagarTudoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lsbWeb.Items.Clear();
            bLoad.Enabled = false;
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            // A code is accepted only when at least 6 characters long and not already listed.
            if (mtxbWeb.Text.Length >= 6 && (!lsbWeb.Items.Contains(mtxbWeb.Text)))
            {
                lsbWeb.Items.Add(mtxbWeb.Text);
                mtxbWeb.Clear();
                // Puts the caret back after the fixed prefix for the next code.
                if (mtxbWeb.Focused)
                    mtxbWeb_Click(mtxbWeb, null);
                bLoadUpdate();
            }
        }

        private void bPCAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { RestoreDirectory = true, Filter = MainWindow.FileTypeManager.GetExtensionsForDialogsFilter(), Multiselect = true })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                    addPCFiles(ofd.FileNames);
            }

            bLoadUpdate();
        }

        void addPCFiles(IEnumerable<string> files)
        {
            // Existing grid paths and the new ones are merged in a `HashSet` to drop duplicates.
            // The grid is then rebuilt with the file name and full path of each.
            HashSet<string> addition = new HashSet<string>(dgItemsPC.Rows.Cast<DataGridViewRow>().Select((r) => r.Cells[1].Value.ToString()));

            foreach (string file in files)
                addition.Add(file);

            dgItemsPC.Rows.Clear();

            foreach (string file in addition)
                dgItemsPC.Rows.Add(SysIO.Path.GetFileName(file), file);
        }

        private void bPCRemove_Click(object sender, EventArgs e)
        {
            if (dgItemsPC.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgItemsPC.SelectedRows)
                    dgItemsPC.Rows.RemoveAt(row.Index);
                dgItemsPC.ClearSelection();
            }

            bLoadUpdate();
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            if (lsbWeb.SelectedIndex >= 0 && lsbWeb.SelectedIndices.Count > 0)
            {
                // Removes from the last selected index to the first, so each removal leaves the
                // lower indices still valid.
                for (int i = lsbWeb.SelectedIndices.Count - 1; i >= 0; i--)
                    lsbWeb.Items.RemoveAt(lsbWeb.SelectedIndices[i]);

                lsbWeb.ClearSelected();
            }

            bLoadUpdate();
        }

        private void chbGetGPL_CheckedChanged(object sender, EventArgs e)
        {
            gbGetGPL.Enabled = chbGetGPL.Checked;
        }

        private void chbGetRaw_CheckedChanged(object sender, EventArgs e)
        {
            gbGetRaw.Enabled = chbGetRaw.Checked;
        }

        private void Check_Changed_Enabled(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton rb = (RadioButton)sender;
                // Icon index 1 (the coloured image) is shown only when the radio is both enabled
                // and checked; otherwise index 0.
                rb.ImageIndex = (((RadioButton)sender).Enabled && ((RadioButton)sender).Checked) ? 1 : 0;
            }
        }

        private void colarListaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tokens are split on whitespace and trimmed of quotes. A token is kept if it starts
            // with "GSM" in any case, is 6 to 10 characters long and the rest parses as an int.
            // For example, "gsm12345" is stored as "GSM12345".
            string[] gsms = Clipboard.GetText().Split(new string[] { " ", "\r", "\n", "\t" }, StringSplitOptions.RemoveEmptyEntries);

            int val;
            foreach (string gsmDirty in gsms)
            {
                string gsm = gsmDirty.Trim(new char[] { ' ', '\n', '\r', '\t', '"', '\'' });
                if (gsm.ToUpper().StartsWith("GSM") && gsm.Length >= 6 && gsm.Length <= 10 && int.TryParse(gsm.Substring(3), out val))
                {
                    if (!lsbWeb.Items.Contains(gsm.ToUpper()))
                        lsbWeb.Items.Add(gsm.ToUpper());
                }
            }

            // Unlike `bLoadUpdate`, this enables loading when at least one GSM or PC row exists.
            bLoad.Enabled = lsbWeb.Items.Count > 0 || dgItemsPC.RowCount > 0;
        }

        private void contextMenuStripPaste_Opening(object sender, CancelEventArgs e)
        {
            // The paste item is enabled only when the clipboard text mentions GSM and at least one
            // token passes the same ID test used when pasting.
            if (Clipboard.ContainsText() && (Clipboard.GetText().Contains("GSM") || Clipboard.GetText().Contains("gsm")))
            {
                string[] gsms = Clipboard.GetText().Split(new string[] { " ", "\n", "\t" }, StringSplitOptions.RemoveEmptyEntries);
                bool anyValid = false;
                int val;
                foreach (string gsm in gsms)
                {
                    if (gsm.ToUpper().StartsWith("GSM") && gsm.Length >= 6 && gsm.Length <= 10 && int.TryParse(gsm.Substring(3), out val))
                    {
                        anyValid = true;
                        break;
                    }
                }
                colarListaToolStripMenuItem.Enabled = anyValid;
            }
            else
                colarListaToolStripMenuItem.Enabled = false;
        }

        private void Load_MouseEnter(object sender, EventArgs e)
        {
            // Hover shows the coloured icon; `Load_MouseLeave` restores the grey one unless the
            // radio is checked.
            if (sender is RadioButton && ((RadioButton)sender).ImageIndex == 0)
                ((RadioButton)sender).ImageIndex = 1;
        }

        private void Load_MouseLeave(object sender, EventArgs e)
        {
            if (sender is RadioButton && !((RadioButton)sender).Checked && ((RadioButton)sender).ImageIndex == 1)
                ((RadioButton)sender).ImageIndex = 0;
        }

        private void mtxbWeb_Click(object sender, EventArgs e)
        {
            // The first three positions hold the fixed prefix. A click inside it moves the caret
            // to position 3; any other click moves it past the typed digits. With four digits
            // typed, the caret goes to 7.
            if (((MaskedTextBox)sender).SelectionStart < 3)
            {
                ((MaskedTextBox)sender).SelectionStart = 3;
                ((MaskedTextBox)sender).SelectionLength = 0;
            }
            else
                ((MaskedTextBox)sender).SelectionStart = (int)((MaskedTextBox)sender).MaskedTextProvider.AssignedEditPositionCount + 3;
        }

        private void mtxbWeb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter acts like the Add button.
                this.bAdd_Click(sender, null);
            }
        }

        private void panelOptions_Paint(object sender, PaintEventArgs e)
        {
            // Offset then Inflate moves the rectangle by 2 and shrinks it by 2. A clip of
            // (0,0,100,50) becomes (2,2,98,48).
            Rectangle r = e.ClipRectangle;
            r.Offset(1, 1);
            r.Inflate(-1, -1);
            e.Graphics.DrawRectangle(Pens.LightGray, r);
        }

        private void tabControlSamples_Deselected(object sender, TabControlEventArgs e)
        {
            this.SuspendDrawing();
            // Tab icons 0–2 are the grey Web, PC and Lib images in tab order; the selected tab
            // uses index + 3 for the coloured version.
            tabControlSamples.TabPages[e.TabPageIndex].ImageIndex = e.TabPageIndex;
            this.ResumeDrawing();
        }

        private void tabControlSamples_Selected(object sender, TabControlEventArgs e)
        {
            this.SuspendDrawing();
            tabControlSamples.TabPages[e.TabPageIndex].ImageIndex = e.TabPageIndex + 3;

            // Carrega arquivo de biblioteca
            if ((PageControl.CurrentLibrary == null && _itemsLoaded) || PageControl.LoadLibraryIfNotExists(true))
            {
                Library library = PageControl.CurrentLibrary;
                libGeoTreeView.SetLibEntries(library, false, true, true, false, false, false, true);
                _itemsLoaded = true;
            }
            this.ResumeDrawing();
        }

        #endregion

        /// <summary>
        /// Opens the file dialog whenever the PC radio becomes checked. A non-empty selection
        /// replaces the stored files. A cancel with no stored files reverts to Web; a cancel with
        /// stored files keeps them.
        /// </summary>
        private void rbGetAnnotPC_CheckedChanged(object sender, EventArgs e)
        {
            // Obtém arquivo local
            if (rbGetAnnotPC.Checked)
            {
                HashSet<string> fileNames = new HashSet<string>();

                // Se houver novos arquivos, então atualiza
                if ((fileNames = dialogGetSupportedFiles()).Any())
                    _annotFiles = fileNames;
                else if (!_annotFiles.Any()) // se a caixa de diálogo
                {
                    rbGetAnnotWeb.Checked = true;
                    rbGetAnnotWeb.Focus();
                }
            }

            Check_Changed_Enabled(sender, e);
        }

        private void rbGetGPLPC_CheckedChanged(object sender, EventArgs e)
        {
            // `CheckedChanged` also fires on uncheck, so the dialog opens only when the radio
            // becomes checked.
            if (rbGetGPLPC.Checked)
                this.testLocalGPL();
            Check_Changed_Enabled(sender, e);
        }

        #endregion

        #region PageControlEvents
        private void bLoad_SettingPage(object sender, PageChangeEventArgs e)
        {
            this.runPreAnalysis(e);
        }
        #endregion

        #region ViewProps

        /// <summary>
        /// None when raw data is not requested; otherwise the first checked radio among PC, Library
        /// and Web, with Web as the fallback.
        /// </summary>
        public LoadMethod AnnotationLoadMethod
        {
            get
            {
                if (!chbGetRaw.Checked)
                    return LoadMethod.None;
                else if (rbGetAnnotPC.Checked)
                    return LoadMethod.PC;
                else if (rbGetAnnotLib.Checked)
                    return LoadMethod.LIB;
                else
                    return LoadMethod.WEB;
            }
        }

        /// <summary>
        /// Same priority as `AnnotationLoadMethod`, gated by the platform checkbox.
        /// </summary>
        public LoadMethod PlatformLoadMethod
        {
            get
            {
                if (!chbGetGPL.Checked)
                    return LoadMethod.None;
                else if (rbGetGPLPC.Checked)
                    return LoadMethod.PC;
                else if (rbGetGPLLib.Checked)
                    return LoadMethod.LIB;
                else
                    return LoadMethod.WEB;
            }
        }

        public bool SamplesGetWeb => lsbWeb.Items.Count > 0;

        public bool SamplesGetPC => dgItemsPC.RowCount > 0;

        public bool SamplesGetLib => libGeoTreeView.LibEntryNodes.Any((ln) => ln.Checked);

        #endregion

        /// <summary>
        /// Loading needs more than one item in total. `Take(2)` stops counting checked library
        /// entries at two. One GSM alone gives 1 and disables the button; one GSM plus one checked
        /// entry gives 2 and enables it.
        /// </summary>
        void bLoadUpdate()
        {
            bLoad.Enabled = lsbWeb.Items.Count + dgItemsPC.RowCount
                + libGeoTreeView.LibEntryNodes.Where((ln) => ln.Checked).Take(2).Count() > 1;
        }

        private void dgItemsPC_DragDrop(object sender, DragEventArgs e)
        {
            // Reuses the `DragEnter` check to set `Effect`. That check accepts the drop if any
            // file is supported, so the list is filtered again here.
            dgItemsPC_DragEnter(sender, e);

            if (e.Effect == DragDropEffects.Copy)
            {
                var suppExts = new HashSet<string>(MainWindow.FileTypeManager.GetAllSupportedExtensions());
                string[] files = ((string[])e.Data.GetData(DataFormats.FileDrop)).Where((f) => suppExts.Contains(SysIO.Path.GetExtension(f).Trim('.').ToLowerInvariant())).ToArray();

                addPCFiles(files);
                bLoadUpdate();
            }
        }

        /// <summary>
        /// Sets Copy when at least one dropped file has a supported extension, compared without the
        /// dot and ignoring case. If file data is present but none match, `Effect` is left as it
        /// was.
        /// </summary>
        private void dgItemsPC_DragEnter(object sender, DragEventArgs e)
        {
            // Check if the Dataformat of the file(s) is supported.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string file in files)
                {
                    string ext = SysIO.Path.GetExtension(file).Trim('.').ToLowerInvariant();

                    if (MainWindow.FileTypeManager.GetAllSupportedExtensions().Any((fext) => fext.Equals(ext, StringComparison.OrdinalIgnoreCase)))
                    {
                        e.Effect = DragDropEffects.Copy;
                        break;
                    }
                }
            }
            else
                e.Effect = DragDropEffects.None;
            return;
        }

        private void libGeoTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Only `LibGeoTreeViewNode` nodes can be checked; all other nodes have the check
            // cancelled.
            e.Cancel = e.Node is LibGeoTreeViewNode == false;
        }

        private void libGeoTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            bLoadUpdate();
        }

        private void bOptions_Click(object sender, EventArgs e)
        {
            // Shows the options dialog modally; its result is not used here.
            using(SamplesOptions so = new SamplesOptions())
            {
                so.ShowDialog();
            }
        }
    }
}
