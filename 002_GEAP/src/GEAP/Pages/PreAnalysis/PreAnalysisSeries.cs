/*
 * Lets the user choose how a series dataset is loaded: by web code, from a local file or from a
 * library entry. It also sets whether platform (GPL) and raw/annotation data come from the web,
 * the disk or the library. It then builds an analysis session from those choices when Load starts
 * a page change. The radio buttons and check boxes are read through the three LoadMethod
 * properties. runPreAnalysis copies them into a new session, adds local paths, confirms a web
 * series, and runGeneralPreAnalysis then queues download or copy work plus an input check in a
 * LoadingWindow. Cancellation travels through PageChangeEventArgs.Cancel, which each step sets or
 * checks. _optionsChanged records edits since the last page change that went through, and gates
 * the restore prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GeapCommon.Extensions;
using GeapUI;
using GeapUI.Controls;
using GeapUI.Drawing;
using GeapUI.Paging;

using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Enums;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Library;
using GEAP.Forms.Dialog.Options;
using GEAP.Forms.Dialog.PreAnalysis;
using GEAP.Pages.Analyses;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Locals.Biobase;

using Utils.MessageBoxExLib;
using Lang = GeapSDK.Language.LanguageManaging;

namespace GEAP.Pages.PreAnalysis
{
    /// <summary>
    /// Page that gathers the load choices and hands them to a new AnalysisSession when Load or
    /// Reload moves to the overview page.
    /// </summary>
    public sealed class PreAnalysisSeries : Page
    {
        /// <summary>
        /// Platform file picked in testLocalGPL; added to the session inputs only when
        /// PlatformLoadMethod is PC.
        /// </summary>
        private string _platformFile = string.Empty;

        /// <summary>
        /// Annotation files from dialogGetSupportedFiles. They are kept when a later dialog is
        /// cancelled, and the first one seeds the next dialog's file name.
        /// </summary>
        private HashSet<string> _annotFiles;
        private string _seriesID = string.Empty;
        private string _seriesPath = string.Empty;
        /// <summary>
        /// Created and deleted inside each checkRestorePreAnalysis call under the name
        /// "restoreGSE".
        /// </summary>
        private MessageBoxEx _restoreMsgBox;
        /// <summary>
        /// Library annotation entries chosen in LibAnnotDialog; appended to the session's
        /// InputLibFiles when AnnotationLoadMethod is LIB.
        /// </summary>
        List<AnnotEntryFile> _annotLibEntries;
        /// <summary>
        /// Created and deleted inside each askForSeriesConfirmation call under the name
        /// "confirmGSE".
        /// </summary>
        private MessageBoxEx _confirmMsgBox;
        /// <summary>
        /// Series chosen from the library, set through CurrentLibSeries. Load stays disabled for
        /// the library method while it is null, and runGeneralPreAnalysis gives up on null.
        /// </summary>
        private LibFile _libSeries;
        /// <summary>
        /// Starts true, so the first load never offers to restore. Option handlers set it again,
        /// and only finalizeLocalPreAnalysis clears it after an uncancelled page change.
        /// </summary>
        private bool _optionsChanged = true;

        private IContainer components;
        private Label lbHeader;
        private Label lbLoadMethod;
        private RadioButton rbWeb;
        private RadioButton rbPC;
        private RadioButton rbLib;
        private MaskedTextBox mtxbWeb;
        private Label lbGSECode;
        private FileDirectoryBar fileDirectoryBar;
        private ImageList imglsWeb;
        private ImageList imglsPC;
        private ImageList imglsLib;
        private Panel panelOptions;
        private Label lbOptions;
        private CheckBox chbGetGPL;
        private GroupBox gbGetGPL;
        private CheckBox chbGetRaw;
        private GroupBox gbGetRaw;
        private RadioButton rbGetGPLLib;
        private ImageList imglsLibSmall;
        private RadioButton rbGetGPLPC;
        private ImageList imglsPCSmall;
        private RadioButton rbGetGPLWeb;
        private ImageList imglsWebSmall;
        private RadioButton rbGetAnnotLib;
        private RadioButton rbGetAnnotWeb;
        private RadioButton rbGetAnnotPC;
        private ButtonForPages bLoad;
        private Button bOptions;
        private Panel panelTypeWeb;
        private RadioButton rbUseGDS;
        private RadioButton rbUseGSE;
        private Button bSelectLib;
        private Label lbLibID;
        private Label lbLibTitle;
        private ButtonForPages bReload;


        /// <summary>
        /// Labels and panels are re-parented onto their radio buttons. They then paint over the
        /// button's transparent background, and Check_Changed_Enabled can recolor them as the
        /// button's children.
        /// </summary>
        public PreAnalysisSeries(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
            makeParent(rbWeb, lbGSECode, panelTypeWeb);
            makeParent(rbPC, fileDirectoryBar);
            makeParent(rbLib, lbLibID, lbLibTitle);
            _annotFiles = new HashSet<string>();
            _annotLibEntries = new List<AnnotEntryFile>();
            panelTypeWeb.Visible = true;
            // Outside Windows the code box is made editable and clicked in code, which selects the
            // web method and puts the caret after the three-letter prefix. Image radio buttons
            // also get paintRb, which draws their current image.
            if (!Compatibility.IsWindows)
            {
                mtxbWeb.ReadOnly = false;
                mtxbWeb.Focus();
                mtxbWeb_Click(mtxbWeb, EventArgs.Empty);
                foreach (var rb in this.GetAllControls<RadioButton>().Where(crb => crb.ImageList != null))
                {
                    rb.Paint += paintRb;
                }
            }
        }

        /// <summary>
        /// Maps an alignment to the image rectangle inside bounds. Top and left give 0, not
        /// bounds.Top or Left, because callers pass a ClientRectangle. For bounds 100x40, a 32x32
        /// image, MiddleRight and a Center() of (50,20), y = 20-16 = 4 and x = 100-32 = 68.
        /// Alignments not listed keep (0,0).
        /// </summary>
        private Rectangle alignToImgRectangle(ContentAlignment align, Rectangle bounds, Size imgSize)
        {
            int x = 0, y = 0;

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    y = 0;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    y = bounds.Center().Y - imgSize.Height / 2;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y = bounds.Bottom - imgSize.Height;
                    break;
            }

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x = 0;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    x = bounds.Center().X - imgSize.Width / 2;
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    x = bounds.Right - imgSize.Width;
                    break;
            }

            return new Rectangle(x, y, imgSize.Width, imgSize.Height);
        }

        /// <summary>
        /// Shows a yes/no box with the series ID and title, using "(Untitled)" when the title is
        /// blank. Returns true only for "yes". Saving the response is enabled, and after a "no"
        /// both saving and reuse of the response are switched off on the box.
        /// </summary>
        private Boolean askForSeriesConfirmation(string seriesId, string title)
        {
            Boolean b = false;
            title = string.IsNullOrWhiteSpace(title) ?
                Lang.Eng("(Sem título)", "(Untitled)") :
                Lang.Eng("Título: " + title, "Title: " + title);
            _confirmMsgBox = MessageBoxExManager.CreateMessageBox("confirmGSE");
            _confirmMsgBox.PlayAlsertSound = false;
            _confirmMsgBox.Icon = MessageBoxExIcon.Question;
            _confirmMsgBox.Text = Lang.Eng("Podemos confirmar se este é o arranjo solicitado?\n", "Is this the correct array entry?\n") +
                "ID: " + seriesId + "\n" + title + ".";
            _confirmMsgBox.Caption = Lang.Eng("Confirmar Série", "Confirm Series");
            var msgxBtnYes = new MessageBoxExButton(){ Text = Lang.Eng("Sim, prosseguir", "Yes, load it"), Value = "yes" };
            var msgxBtnNo = new MessageBoxExButton(){ Text = Lang.Eng("Não, cancelar", "No, cancel"), Value = "no" };
            _confirmMsgBox.AddButton(msgxBtnYes);
            _confirmMsgBox.AddButton(msgxBtnNo);
            _confirmMsgBox.AllowSaveResponse = true;
            _confirmMsgBox.UseSavedResponse = true;
            _confirmMsgBox.SaveResponseText = Lang.Eng("Não solicitar confirmação novamente", "Don't ask me again");
            var msgResult = _confirmMsgBox.Show();

            //Checa a resposta e executa o comando do botão selecionado pelo usuário.
            if (msgResult.Equals("yes"))
            {
                b = true;
            }
            else if (msgResult.Equals("no"))
            {
                _confirmMsgBox.AllowSaveResponse = false;
                _confirmMsgBox.UseSavedResponse = false;
            }

            //Finaliza a janela de mensagens e libera a memória.
            MessageBoxExManager.DeleteMessageBox("confirmGSE");
            GC.Collect();
            return b;
        }

        /// <summary>
        /// Raised when Load starts the change to AnalysisOverview. runPreAnalysis may set e.Cancel;
        /// finalizeLocalPreAnalysis still runs so the Reload button gets refreshed.
        /// </summary>
        private void bLoad_SettingPage(object sender, PageChangeEventArgs e)
        {
            runPreAnalysis(e);
            finalizeLocalPreAnalysis(e);
        }

        /// <summary>
        /// Modal dialog; nothing from it is read on this page.
        /// </summary>
        private void bOptions_Click(object sender, EventArgs e)
        {
            using (var frmLoadOptions = new SeriesOptions())
            {
                frmLoadOptions.ShowDialog();
            }
        }

        /// <summary>
        /// Cancels the page change when there is no session or no checked input files. Otherwise
        /// the session re-selects and reloads its files, then the page finalizes the same way as
        /// Load.
        /// </summary>
        private void bReload_SettingPage(object sender, PageChangeEventArgs e)
        {
            var session = CurrentSession;
            if (session == null || !session.AllCheckedInputFiles.Any())
            {
                e.Cancel = true;
                return;
            }
            session.SelectAndReloadInputFiles(e);
            finalizeLocalPreAnalysis(e);
        }

        /// <summary>
        /// The library labels are shown only when the dialog returns OK and a file was picked.
        /// Assigning CurrentLibSeries fills those labels and switches to the library method.
        /// </summary>
        private void bSelectLib_Click(object sender, EventArgs e)
        {
            using (var frmLibSel = new LibSelectSeriesDialog(ParentPageControl))
            {
                bool selSucceeded;
                lbLibID.Visible = lbLibTitle.Visible = selSucceeded =
                    frmLibSel.ShowDialog() == DialogResult.OK && frmLibSel.SelectedLibFile != null;

                if (selSucceeded)
                {
                    CurrentLibSeries = frmLibSel.SelectedLibFile;
                    rbLib.Checked = true;
                }
            }
        }

        /// <summary>
        /// Returns true when the caller should skip a fresh load, because the session was restored
        /// or the page change was cancelled. The prompt appears only when the options are
        /// unchanged, the current session has series info, the web method is checked and the typed
        /// code equals the session's SeriesID. A null session counts as having no info. A1
        /// restores, A2 returns false so everything reloads, and A3 cancels without saving that
        /// answer.
        /// </summary>
        private bool checkRestorePreAnalysis(PageChangeEventArgs e)
        {
            bool restored = false;
            if (_optionsChanged)
            {
                return restored;
            }
            if ((CurrentSession?.Data.SeriesInfo.IsEmpty ?? true) || !rbWeb.Checked || !CurrentSession.SeriesID.Equals(mtxbWeb.Text))
            {
                return restored;
            }
            _restoreMsgBox = MessageBoxExManager.CreateMessageBox("restoreGSE");
            _restoreMsgBox.Text = Lang.Eng("O código de série solicitado coincide com o código de série da seção anterior.\n", "The series code used as input matches with the code from the previous session.\n") + Lang.Eng("Deseja restaurar a pré-análise e as informações da série anterior?", "Do you want to restore the previous session?");
            _restoreMsgBox.Caption = "Restaurar Série";
            _restoreMsgBox.Icon = MessageBoxExIcon.Information;
            var msgxBtnRestorePreAn = new MessageBoxExButton(){ Text = Lang.Eng("Sim, restaurar", "Yes, restore it"), Value = "A1" };
            var msgxBtnDownloadAllAgain = new MessageBoxExButton(){ Text = Lang.Eng("Não, obter novamente", "No, reload everything"), Value = "A2" };
            var msgxBtnCancel = new MessageBoxExButton(){ Text = Lang.Eng("Cancelar", "Cancel"), Value = "A3" };
            _restoreMsgBox.AddButton(msgxBtnRestorePreAn);
            _restoreMsgBox.AddButton(msgxBtnDownloadAllAgain);
            _restoreMsgBox.AddButton(msgxBtnCancel);
            _restoreMsgBox.AllowSaveResponse = true;
            _restoreMsgBox.UseSavedResponse = true;
            _restoreMsgBox.SaveResponseText = Lang.Eng(
                "Não perguntar novamente", "Do not ask again");
            var msgResult = _restoreMsgBox.Show();

            //Checa a resposta e executa o comando do botão selecionado pelo usuário.
            if (msgResult == "A1")
            {
                restored = true;
            }
            else if (msgResult == "A3")
            {
                e.Cancel = true;
                restored = true;
                _restoreMsgBox.AllowSaveResponse = false;
            }

            //Finaliza a janela de mensagens e libera a memória.
            MessageBoxExManager.DeleteMessageBox("restoreGSE");
            CurrentSession.Data.RefreshSessionInfo(CurrentSession);
            GC.Collect();
            return restored;
        }

        /// <summary>
        /// Loading-window step for the PC method. It reports 50% and copies the session files into
        /// its input directory, returning OK.
        /// </summary>
        private DialogResult copyInputFiles(LoadingWindow.ProcessArgs args)
        {
            args.ReportWorkProgress(50.0, Lang.Eng("Copiando dados...", "Copying data..."));
            CurrentSession.CopyFilesToInputDir();
            return DialogResult.OK;
        }

        /// <summary>
        /// The GPL source group is usable only while platform loading is ticked.
        /// </summary>
        private void chbGetGPL_CheckedChanged(object sender, EventArgs e)
        {
            gbGetGPL.Enabled = chbGetGPL.Checked;
            _optionsChanged = true;
        }

        /// <summary>
        /// The assignment inside the condition enables the raw group. Raw mode widens the local
        /// file filter to .tar and .tar.gz archives.
        /// </summary>
        private void chbGetRaw_CheckedChanged(object sender, EventArgs e)
        {
            if (gbGetRaw.Enabled = chbGetRaw.Checked)
                { fileDirectoryBar.ExtensionFilter = Lang.Eng("Arquivos de dados brutos", "Raw Data Files") + "|*.txt;*.txt.gz;*.tar;*.tar.gz;*.soft;*.soft.gz|" + Lang.Eng("Todos os Arquivos", "All Files") + "|*.*"; }
            else
                { fileDirectoryBar.ExtensionFilter = Lang.Eng("Arquivos de Série", "Series File") + "|*.txt;*.txt.gz;*.soft;*.soft.gz|" + Lang.Eng("Todos os Arquivos", "All Files") + "|*.*"; }
            _optionsChanged = true;
        }

        /// <summary>
        /// Multi-select dialog whose filter comes from MainWindow.FileTypeManager. Returns an empty
        /// set when cancelled.
        /// </summary>
        private HashSet<string> dialogGetSupportedFiles()
        {
            HashSet<string> fileList = new HashSet<string>();
            using (var fileFinder = new OpenFileDialog())
            {
                fileFinder.FileName = _annotFiles.FirstOrDefault();
                fileFinder.RestoreDirectory = true;
                var mgr = MainWindow.FileTypeManager;
                fileFinder.Filter = mgr.GetExtensionsForDialogsFilter();
                fileFinder.Multiselect = true;
                if (fileFinder.ShowDialog() == DialogResult.OK)
                {
                    foreach (var file in fileFinder.FileNames)
                    {
                        fileList.Add(file);
                    }
                }
            }
            return fileList;
        }

        /// <summary>
        /// Shared handler for Checked and Enabled changes. An enabled, checked button gets image 1,
        /// dark blue bold text and normal child labels; any other gets image 0 and grey, regular
        /// text.
        /// </summary>
        private void Check_Changed_Enabled(object sender, EventArgs e)
        {
            // CurrentLibSeries turns AutoCheck off on rbWeb; any radio change turns it back on.
            if (!rbWeb.AutoCheck)
                { rbWeb.AutoCheck = true; }

            if (sender is RadioButton rb)
            {
                if (rb.Enabled && rb.Checked)
                {
                    rb.ImageIndex = 1;
                    rb.ForeColor = Color.DarkBlue;
                    rb.Font = new Font(rb.Font, rb.Font.Style | FontStyle.Bold);
                    foreach (var rbSub in rb.Controls.OfType<Label>())
                        { rbSub.ForeColor = SystemColors.WindowText; }
                }
                else
                {
                    rb.ImageIndex = 0;
                    rb.ForeColor = SystemColors.ControlDarkDark;
                    rb.Font = new Font(rb.Font, rb.Font.Style & ~FontStyle.Bold);
                    foreach (var rbSub in rb.Controls.OfType<Label>())
                        { rbSub.ForeColor = SystemColors.ControlDarkDark; }
                }
            }

            // Load needs one complete source: web with box text of at least 4 characters, a local
            // path longer than 3 characters, or a chosen library series. Every radio change also
            // counts as an option change.
            bLoad.Enabled = (rbWeb.Checked && mtxbWeb.Text.Length >= 4) || (rbPC.Checked && fileDirectoryBar.FileName.Length > 3) || (rbLib.Checked && _libSeries != null);
            _optionsChanged = true;
        }

        /// <summary>
        /// Only the first dropped path is used.
        /// </summary>
        private void fileDirectoryBar_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) is string[] dirs)
            {
                fileDirectoryBar.FileName = dirs.First();
            }
        }

        private void fileDirectoryBar_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                { e.Effect = DragDropEffects.Copy; }
        }

        /// <summary>
        /// Makes sure the PC method is checked, then restyles rbPC and recomputes Load.
        /// </summary>
        private void fileDirectoryBar_FileSelected(object sender, EventArgs e)
        {
            fileDirectoryBar_TextBoxClicked(sender, e);
            Check_Changed_Enabled(rbPC, e);
        }

        /// <summary>
        /// Wired to click, text change and Enter on the bar, so touching the path selects the PC
        /// method.
        /// </summary>
        private void fileDirectoryBar_TextBoxClicked(object sender, EventArgs e)
        {
            if (!rbPC.Checked)
                { rbPC.Checked = true; }
        }

        /// <summary>
        /// Runs the shared finalization only for an AnalysisSession, and refreshes Reload in every
        /// case. After an uncancelled change it clears _optionsChanged, so the next load of the
        /// same code can offer to restore, and renders GEO info on the overview.
        /// </summary>
        private void finalizeLocalPreAnalysis(PageChangeEventArgs e)
        {
            if (CurrentSession is AnalysisSession session)
            {
                FinalizePreAnalysis(e, session);
            }
            updateReload();
            if (e.Cancel) { return; }
            _optionsChanged = false;
            if (e.TargetPage is AnalysisOverview ao)
            {
                ao.RenderGeoInfo();
            }
        }

        /// <summary>
        /// Reads the platforms of each sample of a series SOFT file: sample ID → its '!Sample_platform_id' values (a record
        /// without ^SAMPLE parts, as GEO's quick view, gives every '!Series_sample_id' the '!Series_platform_id' values).
        /// </summary>
        internal static Dictionary<string, string[]> GetPlatformTagsFromSoft(string softPath)
        {
            // Prefixes include the " = " separator and are matched ordinally, so case and spacing
            // must be exact.
            const string samplePrefix = "^SAMPLE = ", platformPrefix = "!Sample_platform_id = ";
            // Sample IDs are case-insensitive keys, so "gsm1" and "GSM1" share one list.
            var tags = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            // current is the platform list of the sample block being read, and null outside any
            // sample block.
            List<string> current = null, seriesSamples = new List<string>(), seriesPlatforms = new List<string>();
            foreach (string line in System.IO.File.ReadLines(softPath))
            {
                // Series-level lines are collected wherever they appear. They start with "!", so
                // the chain below ignores them.
                if (line.StartsWith("!Series_sample_id = ", StringComparison.Ordinal))
                    seriesSamples.Add(line.Substring("!Series_sample_id = ".Length).Trim());
                else if (line.StartsWith("!Series_platform_id = ", StringComparison.Ordinal))
                    seriesPlatforms.Add(line.Substring("!Series_platform_id = ".Length).Trim());
                // A "^SAMPLE = " line opens a block, and a repeated sample ID appends to its
                // earlier list. Any other "^" line closes the block, so later platform lines are
                // not credited to that sample.
                if (line.StartsWith(samplePrefix, StringComparison.Ordinal))
                {
                    string sampleID = line.Substring(samplePrefix.Length).Trim();
                    if (!tags.TryGetValue(sampleID, out current))
                        tags[sampleID] = current = new List<string>();
                }
                else if (line.StartsWith("^", StringComparison.Ordinal))
                    current = null;
                else if (current != null && line.StartsWith(platformPrefix, StringComparison.Ordinal))
                    current.Add(line.Substring(platformPrefix.Length).Trim());
            }
            // Series samples without a block share the series platforms. For example, series
            // samples GSM1 and GSM2 with series platform GPL570, plus only a GSM1 block listing
            // GPL96, give GSM1→[GPL96] and GSM2→[GPL570]. A block with no platform lines gives an
            // empty array.
            foreach (string sampleID in seriesSamples.Where(id => !tags.ContainsKey(id)))
                tags[sampleID] = seriesPlatforms;
            // Each list becomes its own array, so samples that shared the series list end up with
            // separate arrays; the case-insensitive comparer is kept.
            return tags.ToDictionary(kv => kv.Key, kv => kv.Value.ToArray(), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Skipped when already cancelled. Reorganizing the matrices and refreshing session info
        /// run under a WaitWindow, and any result other than OK cancels the page change.
        /// </summary>
        internal static void FinalizePreAnalysis(PageChangeEventArgs e, AnalysisSession session)
        {
            if (e.Cancel) { return; }
            if (WaitWindow.DoAsync(() => { session.ReorganizeRMatrices(); session.RefreshSessionInfo(); }) != DialogResult.OK)
                { e.Cancel = true; return; }
        }

        /// <summary>
        /// Hovering shows the checked image.
        /// </summary>
        private void Load_MouseEnter(object sender, EventArgs e)
        {
            if (sender is RadioButton rb)
                if (rb.ImageIndex == 0) { rb.ImageIndex = 1; }
        }

        /// <summary>
        /// Leaving restores the unchecked image unless the button is checked.
        /// </summary>
        private void Load_MouseLeave(object sender, EventArgs e)
        {
            if (sender is RadioButton rb)
                if (!rb.Checked && rb.ImageIndex == 1) { rb.ImageIndex = 0; }
        }

        /// <summary>
        /// Treats each control's Location as relative to this page. It converts the location
        /// through screen coordinates so the control stays in place after re-parenting. For
        /// example, (200,100) on the page with the parent at (150,80) becomes (50,20).
        /// </summary>
        private void makeParent(Control parent, params Control[] targetControls)
        {
            foreach (var c in targetControls)
            {
                var p = PointToScreen(c.Location);
                p = parent.PointToClient(p);
                c.Parent = parent;
                c.Location = p;
                c.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Checking on mouse down makes the Checked handlers run before the Click handlers.
        /// </summary>
        private void mouseDownSelect(object sender, MouseEventArgs e)
        {
            if (sender is RadioButton && !(sender as RadioButton).Checked)
                { (sender as RadioButton).Checked = true; }
        }

        /// <summary>
        /// Selects the web method. A click inside the three-character prefix moves the caret to
        /// position 3. Otherwise the caret goes after the filled digits: with two digits typed,
        /// AssignedEditPositionCount is 2 and the caret lands at 5.
        /// </summary>
        private void mtxbWeb_Click(object sender, EventArgs e)
        {
            SeriesLoadMethod = LoadMethod.WEB;
            if (sender is MaskedTextBox mtxb)
            {
                if (mtxb.SelectionStart < 3)
                {
                    mtxb.SelectionStart = 3;
                    mtxb.SelectionLength = 0;
                }
                else
                {
                    mtxb.SelectionStart = mtxb.MaskedTextProvider.AssignedEditPositionCount + 3;
                }
            }
        }

        /// <summary>
        /// Recomputes only the web part of the rule in Check_Changed_Enabled.
        /// </summary>
        private void mtxbWeb_TextChanged(object sender, EventArgs e)
        {
            bLoad.Enabled = rbWeb.Checked && mtxbWeb.Text.Length >= 4;
        }

        /// <summary>
        /// Draws the button's current image at the rectangle its ImageAlign gives; hooked only
        /// outside Windows.
        /// </summary>
        private void paintRb(object sender, PaintEventArgs pe)
        {
            if (sender is RadioButton rb && rb.ImageList is ImageList il)
            {
                Size imgSize = il.ImageSize;
                Rectangle bounds = rb.ClientRectangle;
                Rectangle imgRct = alignToImgRectangle(rb.ImageAlign, bounds, imgSize);
                il.Draw(pe.Graphics, imgRct.X, imgRct.Y, imgRct.Width, imgRct.Height, rb.ImageIndex);
            }
        }

        /// <summary>
        /// Draws a light border inset from the clip rectangle. (0,0,200,100) becomes (1,1,200,100)
        /// after Offset and then (2,2,198,98) after Inflate.
        /// </summary>
        private void panelOptions_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r1 = e.ClipRectangle;
            r1.Offset(1, 1);
            r1.Inflate(-1, -1);
            e.Graphics.DrawRectangle(Pens.LightGray, r1);
        }

        /// <summary>
        /// Opens the dialog with the current entries already checked. OK replaces the list; any
        /// other result falls back to web annotations.
        /// </summary>
        private void rbGetAnnotLib_Click(object sender, EventArgs e)
        {
            if (rbGetAnnotLib.Enabled)
            {
                using (var frmAnnotSeriesSel = new LibAnnotDialog(ParentPageControl))
                {
                    frmAnnotSeriesSel.CheckedAnnots = _annotLibEntries;
                    if (frmAnnotSeriesSel.ShowDialog() == DialogResult.OK)
                    {
                        _annotLibEntries = frmAnnotSeriesSel.CheckedAnnots.ToList();
                        return;
                    }
                    else
                    {
                        rbGetAnnotWeb.Checked = true;
                        rbGetAnnotWeb.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// On checking, a non-empty file selection replaces _annotFiles. An empty one keeps earlier
        /// files, or falls back to web when there are none. The button is restyled either way.
        /// </summary>
        private void rbGetAnnotPC_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGetAnnotPC.Checked)
            {
                HashSet<string> fileList = new HashSet<string>();
                if ((fileList = dialogGetSupportedFiles()).Any())
                {
                    _annotFiles = fileList;
                }
                else if (!_annotFiles.Any())
                {
                    rbGetAnnotWeb.Checked = true;
                    rbGetAnnotWeb.Focus();
                }
            }
            Check_Changed_Enabled(sender, e);
        }

        /// <summary>
        /// Picking the platform file happens when PC is checked; the restyle runs on both check and
        /// uncheck.
        /// </summary>
        private void rbGetGPLPC_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGetGPLPC.Checked)
                { testLocalGPL(); }
            Check_Changed_Enabled(sender, e);
        }

        /// <summary>
        /// Shared by the GSE and GDS buttons and acts only for the button being checked, so one
        /// switch updates the label and mask once. Either event also selects the web method.
        /// </summary>
        private void rbUseGSE_CheckedChanged(object sender, EventArgs e)
        {
            SeriesLoadMethod = LoadMethod.WEB;
            if ((sender as RadioButton).Checked)
            {
                if (rbUseGSE.Checked)
                    {
                        lbGSECode.Text = Lang.Eng("Código GSE:", "GSE Code: ");
                        mtxbWeb.Mask = "GSE00000";
                    }
                else if (rbUseGDS.Checked)
                    {
                        lbGSECode.Text = Lang.Eng("Código GDS:", "GDS Code: ");
                        mtxbWeb.Mask = "GDS00000";
                    }
            }
        }

        /// <summary>
        /// e.Cancel is set first, so an early return, a failed or cancelled loading window, or
        /// empty groups all leave the page change cancelled. Only SelectAndLoadInputFiles receives
        /// e afterwards.
        /// </summary>
        private void runGeneralPreAnalysis(PageChangeEventArgs e)
        {
            var session = CurrentSession;
            // True exactly when raw data is ticked, because AnnotationLoadMethod returns None only
            // in that case. It selects which FTP directory is listed.
            bool isRaw = session.AnnotLoadMethod != LoadMethod.None;
            HashTree<string, InputFile> groups = null;
            e.Cancel = true;

            using (var lw = new LoadingWindow())
            {
                switch (session.ArrayLoadMethod)
                {
                    case LoadMethod.WEB:
                        // Lists the series FTP directory into a map from full URL to (name, size).
                        // It adds the platform file when it comes from the web, fetches sample
                        // info in raw mode, downloads in parallel into the input directory and
                        // records each local path. Any exception is stored in LastException and
                        // returns Abort.
                        lw.AddWebWork(args =>
                        {
                            try
                            {
                                args.ReportWorkProgress(5.0, Lang.Eng("Buscando diretório...", "Searching directory..."));
                                string ftpDir = GeoWeb.GetFtpDirectoryLinkFromID(session.SeriesID, isRaw);
                                var files = GeoWeb.ListFtpDirectory(ftpDir).ToDictionary(kv => ftpDir + kv.Key, kv => (name: kv.Key, size: kv.Value));
                                if (session.PlatformLoadMethod == LoadMethod.WEB)
                                {
                                    // Without a known platform ID, the platform link is derived
                                    // from the series ID.
                                    string gplUrl = string.IsNullOrWhiteSpace(session.PlatformID)
                                        ? GeoWeb.GetHttpLinkFromID(session.SeriesID, "gpl", true)
                                        : GeoWeb.GetHttpLinkFromID(session.PlatformID, true);
                                    GeoWeb.GetDownloadFileInfo(gplUrl, out string gplName, out long gplSize);
                                    // A negative reported size is stored as 0. An FTP entry with
                                    // the same URL is overwritten.
                                    files[gplUrl] = (gplName, Math.Max(gplSize, 0L));
                                }
                                if (isRaw)
                                {
                                    args.ReportWorkProgress(5.0, Lang.Eng("Obtendo informações de série", "Gathering series info") + $" ({session.SeriesID})...");
                                    GeoWeb.GetSamplesInfoFromID(session.SeriesID, session.Data);
                                }
                                args.ReportWorkProgress(25.0, Lang.Eng("Baixando série", "Downloading series") + $" ({session.SeriesID})...");
                                WebOperations.ParallelDownloads(files.Select(kv => (kv.Key, session.ToInputDir(kv.Value.name), kv.Value.size)), args);
                                foreach (var file in files.Values)
                                    { session.InputFiles.Add(session.ToInputDir(file.name)); }
                                return DialogResult.OK;
                            }
                            catch (Exception ex)
                            {
                                args.LastException = ex;
                                return DialogResult.Abort;
                            }
                        }, 100.0);
                        break;

                    case LoadMethod.PC:
                        lw.AddWork(copyInputFiles, false, 10.0);
                        break;

                    // With no library series the method returns, the loading window is disposed
                    // unshown and the change stays cancelled.
                    case LoadMethod.LIB:
                        if (_libSeries == null) { return; }
                        session.InputLibFiles.Add(_libSeries);
                        break;
                }

                if (session.AnnotLoadMethod == LoadMethod.LIB)
                {
                    foreach (var libEntry in _annotLibEntries)
                    {
                        session.InputLibFiles.Add(libEntry);
                    }
                }
                // Queued after the load work, so it checks the downloaded, copied or library
                // inputs; the groups it finds are read after the window closes.
                lw.AddWebWork(args =>
                {
                    groups = session.CheckInputFiles(args, lw);
                    return DialogResult.OK;
                },
                50.0);

                if (lw.ShowDialog() == DialogResult.OK)
                {
                    if (groups?.Count > 0)
                    {
                        session.SelectAndLoadInputFiles(groups, e);
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling the dialog falls back to the web platform source and resets the PC button's
        /// image to unchecked.
        /// </summary>
        private void testLocalGPL()
        {
            using (var frmPlatformFile = new OpenFileDialog())
            {
                frmPlatformFile.RestoreDirectory = true;
                frmPlatformFile.Filter = Lang.Eng("Arquivos de Plataforma", "Platform Files") + "|*.txt;*.soft|" + Lang.Eng("Todos os arquivos", "All Files") + "|*.*";
                if (frmPlatformFile.ShowDialog() == DialogResult.OK)
                {
                    _platformFile = frmPlatformFile.FileName;
                }
                else
                {
                    rbGetGPLWeb.Checked = true;
                    rbGetGPLWeb.Focus();
                    rbGetGPLPC.Checked = false;
                    rbGetGPLPC.ImageIndex = 0;
                }
            }
        }

        /// <summary>
        /// The restore check comes first, because a true result means the session was restored or
        /// the change was cancelled. A new session then receives the three load methods and the
        /// local paths. The web series is confirmed only for the web method, and its cancellation
        /// stops the run before any loading.
        /// </summary>
        private void runPreAnalysis(PageChangeEventArgs e)
        {
            if (checkRestorePreAnalysis(e)) { return; }
            AnalysisSession session;
            CreateNewSession(out session);
            session.PreAnalysisType = PreAnalysisType.BySeries;
            session.ArrayLoadMethod = this.SeriesLoadMethod;
            session.PlatformLoadMethod = this.PlatformLoadMethod;
            session.AnnotLoadMethod = this.AnnotationLoadMethod;
            localPCFilesLoad(e);
            if (session.ArrayLoadMethod == LoadMethod.WEB)
            {
                getInfoAndConfirmWebSeries(e);
                if (e.Cancel) { return; }
            }
            runGeneralPreAnalysis(e);
        }

        /// <summary>
        /// Cancelled up front and cleared only after OK plus a "yes". The dialog's SeriesID is
        /// adopted even when it is not OK, and an Abort shows the dialog's stored exception.
        /// </summary>
        private void getInfoAndConfirmWebSeries(PageChangeEventArgs e)
        {
            var session = CurrentSession;
            session.SeriesID = mtxbWeb.Text;
            var data = session.Data;
            e.Cancel = true;
            using (var frmSeriesInfo = new GetSeriesInfoDialog(session.SeriesID, data))
            {
                DialogResult dr = frmSeriesInfo.ShowDialog();
                session.SeriesID = frmSeriesInfo.SeriesID;
                if (dr == DialogResult.OK && askForSeriesConfirmation(
                    session.SeriesID, data.SeriesInfo[session.SeriesID, "!Series_title"]))
                {
                    session.PlatformID = frmSeriesInfo.PlatformID;
                    e.Cancel = false;
                }
                else if (dr == DialogResult.Abort)
                {
                    frmSeriesInfo.LastException.ShowGenericError();
                }
            }
        }

        /// <summary>
        /// Adds local paths for each part whose method is PC. Any exception is shown and cancels
        /// the page change.
        /// </summary>
        private void localPCFilesLoad(PageChangeEventArgs e)
        {
            var session = CurrentSession;

            try
            {
                //Local Methodology for GSE data.
                if (session.ArrayLoadMethod == LoadMethod.PC && !string.IsNullOrWhiteSpace(fileDirectoryBar.FileName))
                        { session.InputFiles.Add(fileDirectoryBar.FileName); }

                //Local Methodology for GPL data.
                if (session.PlatformLoadMethod == LoadMethod.PC)
                        { session.InputFiles.Add(_platformFile); }

                //Local Methodology for GAnottation data.
                if (session.AnnotLoadMethod == LoadMethod.PC && !_annotFiles.IsNullOrEmpty())
                {
                    foreach (var stationFile in _annotFiles)
                        { session.InputFiles.Add(stationFile); }
                }
            }
            catch (Exception ex)
            {
                ex.ShowGenericError();
                e.Cancel = true;
            }
        }

        private void updateReload()
        {
            // Reload is possible only when the current session has checked input files.
            bReload.Enabled = CurrentSession?.AllCheckedInputFiles.Any() ?? false;
        }

        #region Properties

        /// <summary>
        /// None while raw data is unticked. Otherwise PC wins over LIB, and WEB is the fallback.
        /// </summary>
        public LoadMethod AnnotationLoadMethod
        {
            get
            {
                if (!chbGetRaw.Checked) { return LoadMethod.None; }
                else if (rbGetAnnotPC.Checked) { return LoadMethod.PC; }
                else if (rbGetAnnotLib.Checked) { return LoadMethod.LIB; }
                else { return LoadMethod.WEB; }
            }
        }

        /// <summary>
        /// None while platform loading is unticked. Otherwise PC wins over LIB, and WEB is the
        /// fallback.
        /// </summary>
        public LoadMethod PlatformLoadMethod
        {
            get
            {
                if (!chbGetGPL.Checked) { return LoadMethod.None; }
                else if (rbGetGPLPC.Checked) { return LoadMethod.PC; }
                else if (rbGetGPLLib.Checked) { return LoadMethod.LIB; }
                else { return LoadMethod.WEB; }
            }
        }

        /// <summary>
        /// Reads the main radio buttons, with WEB as the fallback. The setter turns AutoCheck back
        /// on for rbWeb before checking a button, and ignores values other than WEB, PC and LIB.
        /// </summary>
        public LoadMethod SeriesLoadMethod
        {
            get
            {
                if (rbPC.Checked) { return LoadMethod.PC; }
                else if (rbLib.Checked) { return LoadMethod.LIB; }
                else { return LoadMethod.WEB; }
            }
            internal set
            {
                rbWeb.AutoCheck = true;
                switch (value)
                {
                    case LoadMethod.WEB:
                        rbWeb.Checked = true; break;

                    case LoadMethod.PC:
                        rbPC.Checked = true; break;

                    case LoadMethod.LIB:
                        rbLib.Checked = true; break;

                    default: return;
                }
            }
        }

        /// <summary>
        /// A non-null value enables Load and fills the labels by entry type; a CustomTableEntryFile
        /// with GeoID 12 shows "GCT12". It also selects library annotations and the library method,
        /// and turns off AutoCheck on rbWeb. Null only disables Load.
        /// </summary>
        internal LibFile CurrentLibSeries
        {
            get => _libSeries;
            set
            {
                _libSeries = value;
                if (bLoad.Enabled = _libSeries != null)
                {
                    switch (_libSeries)
                    {
                        case RawEntryFile rLf:
                            lbLibID.Text = Lang.Eng($"Dados Brutos ({rLf.DataType})", $"Raw Data ({rLf.DataType})");
                            lbLibTitle.Text = rLf.Title ?? ""; break;

                        case GeoEntryFile gLf:
                            lbLibID.Text = ArrayEntryHelper.EntryTypeToCode(gLf.EntryType, gLf.GeoID) ?? "";
                            lbLibTitle.Text = gLf.Title ?? ""; break;

                        case CustomTableEntryFile tLf:
                            lbLibID.Text = $"GCT{tLf.GeoID}";
                            lbLibTitle.Text = tLf.Title ?? ""; break;

                        default: break;
                    }
                    bSelectLib.Focus();
                    rbGetAnnotLib.Checked = true;
                    rbLib.Checked = true;
                    rbWeb.AutoCheck = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// The Reload state reflects the session the page finds when it loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            updateReload();
        }

        /// <summary>
        /// Disposes the designer container, and with it the image lists created on it.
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
        /// Builds the controls, documentation legends and event wiring. It starts with web series
        /// by GSE code, platform loading ticked from the web, raw data unticked and web
        /// annotations.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DocLegend legendLoadMethods = new DocLegend();
            DocLegend legendWeb = new DocLegend();
            DocLegend legendLocal = new DocLegend();
            DocLegend legendLib = new DocLegend();
            DocLegend legendGPL = new DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreAnalysisSeries));
            DocLegend legendRaw = new DocLegend();
            DocLegend legendOptions = new DocLegend();
            DocLegend legendReload = new DocLegend();
            DocLegend legendLoad = new DocLegend();
            this.imglsLib = new System.Windows.Forms.ImageList(this.components);
            this.imglsPC = new System.Windows.Forms.ImageList(this.components);
            this.imglsWeb = new System.Windows.Forms.ImageList(this.components);
            this.imglsLibSmall = new System.Windows.Forms.ImageList(this.components);
            this.imglsWebSmall = new System.Windows.Forms.ImageList(this.components);
            this.imglsPCSmall = new System.Windows.Forms.ImageList(this.components);
            this.panelTypeWeb = new System.Windows.Forms.Panel();
            this.rbUseGDS = new System.Windows.Forms.RadioButton();
            this.rbUseGSE = new System.Windows.Forms.RadioButton();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.chbGetRaw = new System.Windows.Forms.CheckBox();
            this.chbGetGPL = new System.Windows.Forms.CheckBox();
            this.gbGetRaw = new System.Windows.Forms.GroupBox();
            this.rbGetAnnotLib = new System.Windows.Forms.RadioButton();
            this.rbGetAnnotWeb = new System.Windows.Forms.RadioButton();
            this.rbGetAnnotPC = new System.Windows.Forms.RadioButton();
            this.gbGetGPL = new System.Windows.Forms.GroupBox();
            this.rbGetGPLLib = new System.Windows.Forms.RadioButton();
            this.rbGetGPLPC = new System.Windows.Forms.RadioButton();
            this.rbGetGPLWeb = new System.Windows.Forms.RadioButton();
            this.mtxbWeb = new System.Windows.Forms.MaskedTextBox();
            this.lbGSECode = new System.Windows.Forms.Label();
            this.lbOptions = new System.Windows.Forms.Label();
            this.lbLoadMethod = new System.Windows.Forms.Label();
            this.lbHeader = new System.Windows.Forms.Label();
            this.fileDirectoryBar = new FileDirectoryBar();
            this.bSelectLib = new System.Windows.Forms.Button();
            this.lbLibID = new System.Windows.Forms.Label();
            this.lbLibTitle = new System.Windows.Forms.Label();
            this.bOptions = new System.Windows.Forms.Button();
            this.bLoad = new ButtonForPages();
            this.rbLib = new System.Windows.Forms.RadioButton();
            this.rbPC = new System.Windows.Forms.RadioButton();
            this.rbWeb = new System.Windows.Forms.RadioButton();
            this.bReload = new ButtonForPages();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.panelTypeWeb.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.gbGetRaw.SuspendLayout();
            this.gbGetGPL.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "prean-series";
            this.pageDocCtrl.DocTitle.English = "Series";
            this.pageDocCtrl.DocTitle.Portuguese = "Série";
            this.pageDocCtrl.DocumentPath = "refguide/preanalysis/prean-series";
            legendLoadMethods.AssociatedControl = null;
            legendLoadMethods.Description.English = "Presents three alternatives to obtain the input data. These methods are also applicable for GPL and Raw data obtention.";
            legendLoadMethods.Height = 39;
            legendLoadMethods.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
            legendLoadMethods.LabelBorderColor = System.Drawing.Color.White;
            legendLoadMethods.Name = null;
            legendLoadMethods.Title.English = "Loading methods";
            legendLoadMethods.Title.Portuguese = "Métodos de obtenção";
            legendLoadMethods.Width = 300;
            legendLoadMethods.X = 25;
            legendLoadMethods.Y = 93;
            legendWeb.AssociatedControl = null;
            legendWeb.Description.English = "Load the entire dataset from the internet identified by a GSE or GDS code from the GEO datasets";
            legendWeb.Description.Portuguese = "Carrega o conjunto de dados pela internet a partir de seu código GSE ou GDS atribuído pelo site do GEO datasets";
            legendWeb.Height = 78;
            legendWeb.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
            legendWeb.LabelBorderColor = System.Drawing.Color.White;
            legendWeb.Name = null;
            legendWeb.Title.English = "Web Download";
            legendWeb.Title.Portuguese = "Download pela Web";
            legendWeb.Width = 300;
            legendWeb.X = 25;
            legendWeb.Y = 135;
            legendLocal.AssociatedControl = null;
            legendLocal.Description.English = "Loads the data from a file located in a specific directory. Files compressed as TAR or GZip are also accepted";
            legendLocal.Description.Portuguese = "Carrega os dados a partir de um arquivo local do disco rígido. Arquivos comprimidos em TAR ou GZip também são aceitos";
            legendLocal.Height = 78;
            legendLocal.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
            legendLocal.LabelBorderColor = System.Drawing.Color.White;
            legendLocal.Name = null;
            legendLocal.Title.English = "Local File";
            legendLocal.Title.Portuguese = "Arquivo local";
            legendLocal.Width = 300;
            legendLocal.X = 25;
            legendLocal.Y = 215;
            legendLib.AssociatedControl = null;
            legendLib.Description.English = "Choose one of the datasets among the saved library data. If the input dataset is available in multiple formats (e.g. SOFT or RAW), one of these format has to be chosen by the user";
            legendLib.Description.Portuguese = "Escolhe um dos conjuntos de dados dentre os presentes na biblioteca. Se o conjunto estiver disponível em mais de um format (e.g., SOFT ou dados brutos), um destes formatos será escolhido pelo usuário";
            legendLib.Height = 78;
            legendLib.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
            legendLib.LabelBorderColor = System.Drawing.Color.White;
            legendLib.Name = null;
            legendLib.Title.English = "Library File";
            legendLib.Title.Portuguese = "Arquivo da biblioteca";
            legendLib.Width = 300;
            legendLib.X = 25;
            legendLib.Y = 295;
            legendGPL.AssociatedControl = null;
            legendGPL.Description.English = "Loads the additional attribute columns that describe each the microarray probes. This option also loads the Platform metadata from Web or Library when checking these options.";
            legendGPL.Description.Portuguese = resources.GetString("resource.Portuguese");
            legendGPL.Height = 75;
            legendGPL.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
            legendGPL.LabelBorderColor = System.Drawing.Color.White;
            legendGPL.Name = null;
            legendGPL.Title.English = "Load Probe Information (GPL)";
            legendGPL.Title.Portuguese = "Carregar atributos de sondas (GPL)";
            legendGPL.Width = 319;
            legendGPL.X = 348;
            legendGPL.Y = 148;
            legendRaw.AssociatedControl = null;
            legendRaw.Description.English = "Indicates preference for analyzing RAW data. It also determines the obtention method for probe-level annotations and package dependencies";
            legendRaw.Description.Portuguese = "Indica preferência em analisar dados brutos. Também serve para indicar o método de obtenção das anotações de nível de sondas e outros pacotes necessários";
            legendRaw.Height = 75;
            legendRaw.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
            legendRaw.LabelBorderColor = System.Drawing.Color.White;
            legendRaw.Name = null;
            legendRaw.Title.English = "Analyze RAW Data";
            legendRaw.Title.Portuguese = "Analisar dados brutos";
            legendRaw.Width = 319;
            legendRaw.X = 347;
            legendRaw.Y = 235;
            legendOptions.AssociatedControl = null;
            legendOptions.Description.English = "Opens a pop-up with additional options to load arrays from specific manufacturers";
            legendOptions.Description.Portuguese = "Abre uma janela pop-up contendo opções adicionais de carregamento de arranjos para plataformas e fabricantes específicos";
            legendOptions.Height = 49;
            legendOptions.LabelBorderColor = System.Drawing.Color.White;
            legendOptions.Name = null;
            legendOptions.Redirect.AppendContents = true;
            legendOptions.Redirect.Target = typeof(SeriesOptions);
            legendOptions.Title.English = "Advanced options for data obtention";
            legendOptions.Title.Portuguese = "Opções avançadas de obtenção de dados";
            legendOptions.Width = 122;
            legendOptions.X = 342;
            legendOptions.Y = 325;
            legendReload.AssociatedControl = null;
            legendReload.Description.English = "Restores the checked files from the last session and displays the available options to reload them";
            legendReload.Description.Portuguese = "Restaura os arquivos carregados e verificados na última sessão e apresenta as opções disponíveis para recarregá-los";
            legendReload.Height = 47;
            legendReload.LabelBorderColor = System.Drawing.Color.White;
            legendReload.Name = null;
            legendReload.Title.English = "Reload";
            legendReload.Title.Portuguese = "Restaurar";
            legendReload.Width = 72;
            legendReload.X = 472;
            legendReload.Y = 326;
            legendLoad.AssociatedControl = null;
            legendLoad.Description.English = "Begins the pre-analysis with the user-defined parameters.";
            legendLoad.Description.Portuguese = "Inicia a pré-análise com os parâmetros definidos pelo usuário";
            legendLoad.Height = 47;
            legendLoad.LabelBorderColor = System.Drawing.Color.White;
            legendLoad.Name = null;
            legendLoad.Redirect.Target = typeof(AnalysisOverview);
            legendLoad.Title.English = "Load";
            legendLoad.Title.Portuguese = "Carregar";
            legendLoad.Width = 121;
            legendLoad.X = 552;
            legendLoad.Y = 326;
            this.pageDocCtrl.Elements.Add(legendLoadMethods);
            this.pageDocCtrl.Elements.Add(legendWeb);
            this.pageDocCtrl.Elements.Add(legendLocal);
            this.pageDocCtrl.Elements.Add(legendLib);
            this.pageDocCtrl.Elements.Add(legendGPL);
            this.pageDocCtrl.Elements.Add(legendRaw);
            this.pageDocCtrl.Elements.Add(legendOptions);
            this.pageDocCtrl.Elements.Add(legendReload);
            this.pageDocCtrl.Elements.Add(legendLoad);
            this.pageDocCtrl.Remarks.English = "If the data is being loaded from the Web, the untreated format will be downloaded instead of the author.";
            // 
            // imglsLib
            // 
            this.imglsLib.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsLib.ImageStream")));
            this.imglsLib.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsLib.Images.SetKeyName(0, "Lib Unchecked.png");
            this.imglsLib.Images.SetKeyName(1, "Lib.png");
            // 
            // imglsPC
            // 
            this.imglsPC.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsPC.ImageStream")));
            this.imglsPC.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsPC.Images.SetKeyName(0, "PC Unchecked.png");
            this.imglsPC.Images.SetKeyName(1, "PC.png");
            // 
            // imglsWeb
            // 
            this.imglsWeb.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsWeb.ImageStream")));
            this.imglsWeb.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsWeb.Images.SetKeyName(0, "Web Unchecked.png");
            this.imglsWeb.Images.SetKeyName(1, "Web.png");
            // 
            // imglsLibSmall
            // 
            this.imglsLibSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsLibSmall.ImageStream")));
            this.imglsLibSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsLibSmall.Images.SetKeyName(0, "Lib Unchecked.png");
            this.imglsLibSmall.Images.SetKeyName(1, "Lib.png");
            // 
            // imglsWebSmall
            // 
            this.imglsWebSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsWebSmall.ImageStream")));
            this.imglsWebSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsWebSmall.Images.SetKeyName(0, "Web Unchecked.png");
            this.imglsWebSmall.Images.SetKeyName(1, "Web.png");
            // 
            // imglsPCSmall
            // 
            this.imglsPCSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsPCSmall.ImageStream")));
            this.imglsPCSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsPCSmall.Images.SetKeyName(0, "PC Unchecked.png");
            this.imglsPCSmall.Images.SetKeyName(1, "PC.png");
            // 
            // panelTypeWeb
            // 
            this.panelTypeWeb.BackColor = System.Drawing.Color.Transparent;
            this.panelTypeWeb.Controls.Add(this.rbUseGDS);
            this.panelTypeWeb.Controls.Add(this.rbUseGSE);
            resources.ApplyResources(this.panelTypeWeb, "panelTypeWeb");
            this.panelTypeWeb.Name = "panelTypeWeb";
            // 
            // rbUseGDS
            // 
            resources.ApplyResources(this.rbUseGDS, "rbUseGDS");
            this.rbUseGDS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SetHelpTextEnglish(this.rbUseGDS, "");
            this.SetHelpTextPtBR(this.rbUseGDS, "");
            this.rbUseGDS.Name = "rbUseGDS";
            this.rbUseGDS.UseVisualStyleBackColor = true;
            this.rbUseGDS.CheckedChanged += new System.EventHandler(this.rbUseGSE_CheckedChanged);
            // 
            // rbUseGSE
            // 
            resources.ApplyResources(this.rbUseGSE, "rbUseGSE");
            this.rbUseGSE.Checked = true;
            this.rbUseGSE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SetHelpTextEnglish(this.rbUseGSE, "");
            this.SetHelpTextPtBR(this.rbUseGSE, "");
            this.rbUseGSE.Name = "rbUseGSE";
            this.rbUseGSE.TabStop = true;
            this.rbUseGSE.UseVisualStyleBackColor = true;
            this.rbUseGSE.CheckedChanged += new System.EventHandler(this.rbUseGSE_CheckedChanged);
            // 
            // panelOptions
            // 
            this.panelOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOptions.Controls.Add(this.chbGetRaw);
            this.panelOptions.Controls.Add(this.chbGetGPL);
            this.panelOptions.Controls.Add(this.gbGetRaw);
            this.panelOptions.Controls.Add(this.gbGetGPL);
            resources.ApplyResources(this.panelOptions, "panelOptions");
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOptions_Paint);
            // 
            // chbGetRaw
            // 
            resources.ApplyResources(this.chbGetRaw, "chbGetRaw");
            this.chbGetRaw.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chbGetRaw.FlatAppearance.BorderSize = 2;
            this.SetHelpTextEnglish(this.chbGetRaw, "Obtains non-treated data, leaving the statistical choice to the user");
            this.SetHelpTextPtBR(this.chbGetRaw, "Carrega dados brutos (não-tratados)");
            this.chbGetRaw.Name = "chbGetRaw";
            this.chbGetRaw.Tag = ">Obtains non-treated data, leaving the statistical choice to the user";
            this.chbGetRaw.UseVisualStyleBackColor = true;
            this.chbGetRaw.CheckedChanged += new System.EventHandler(this.chbGetRaw_CheckedChanged);
            // 
            // chbGetGPL
            // 
            resources.ApplyResources(this.chbGetGPL, "chbGetGPL");
            this.chbGetGPL.Checked = true;
            this.chbGetGPL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGetGPL.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chbGetGPL.FlatAppearance.BorderSize = 2;
            this.SetHelpTextEnglish(this.chbGetGPL, "Loads the platform file for probe information");
            this.SetHelpTextPtBR(this.chbGetGPL, "Carrega o arquivo de plataforma com as informações de sonda");
            this.chbGetGPL.Name = "chbGetGPL";
            this.chbGetGPL.Tag = ">Loads the platform file for probe information";
            this.chbGetGPL.UseVisualStyleBackColor = true;
            this.chbGetGPL.CheckedChanged += new System.EventHandler(this.chbGetGPL_CheckedChanged);
            // 
            // gbGetRaw
            // 
            this.gbGetRaw.Controls.Add(this.rbGetAnnotLib);
            this.gbGetRaw.Controls.Add(this.rbGetAnnotWeb);
            this.gbGetRaw.Controls.Add(this.rbGetAnnotPC);
            resources.ApplyResources(this.gbGetRaw, "gbGetRaw");
            this.SetHelpTextEnglish(this.gbGetRaw, "Obtains non-treated data, leaving the statistical choice to the user");
            this.SetHelpTextPtBR(this.gbGetRaw, "Carrega dados brutos (não-tratados)");
            this.gbGetRaw.Name = "gbGetRaw";
            this.gbGetRaw.TabStop = false;
            this.gbGetRaw.Tag = ">Obtains non-treated data, leaving the statistical choice to the user";
            // 
            // rbGetAnnotLib
            // 
            resources.ApplyResources(this.rbGetAnnotLib, "rbGetAnnotLib");
            this.SetHelpTextEnglish(this.rbGetAnnotLib, "Loads data from library");
            this.SetHelpTextPtBR(this.rbGetAnnotLib, "Carrega dados da biblioteca");
            this.rbGetAnnotLib.ImageList = this.imglsLibSmall;
            this.rbGetAnnotLib.Name = "rbGetAnnotLib";
            this.rbGetAnnotLib.UseVisualStyleBackColor = true;
            this.rbGetAnnotLib.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotLib.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotLib.Click += new System.EventHandler(this.rbGetAnnotLib_Click);
            this.rbGetAnnotLib.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbGetAnnotLib.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetAnnotLib.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbGetAnnotWeb
            // 
            resources.ApplyResources(this.rbGetAnnotWeb, "rbGetAnnotWeb");
            this.rbGetAnnotWeb.Checked = true;
            this.SetHelpTextEnglish(this.rbGetAnnotWeb, "Downloads data from Web");
            this.SetHelpTextPtBR(this.rbGetAnnotWeb, "Baixa dados pela WEB");
            this.rbGetAnnotWeb.ImageList = this.imglsWebSmall;
            this.rbGetAnnotWeb.Name = "rbGetAnnotWeb";
            this.rbGetAnnotWeb.TabStop = true;
            this.rbGetAnnotWeb.UseVisualStyleBackColor = true;
            this.rbGetAnnotWeb.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotWeb.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotWeb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbGetAnnotWeb.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetAnnotWeb.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbGetAnnotPC
            // 
            resources.ApplyResources(this.rbGetAnnotPC, "rbGetAnnotPC");
            this.SetHelpTextEnglish(this.rbGetAnnotPC, "Loads data locally");
            this.SetHelpTextPtBR(this.rbGetAnnotPC, "Carrega dados localmente");
            this.rbGetAnnotPC.ImageList = this.imglsPCSmall;
            this.rbGetAnnotPC.Name = "rbGetAnnotPC";
            this.rbGetAnnotPC.UseVisualStyleBackColor = true;
            this.rbGetAnnotPC.CheckedChanged += new System.EventHandler(this.rbGetAnnotPC_CheckedChanged);
            this.rbGetAnnotPC.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotPC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbGetAnnotPC.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetAnnotPC.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // gbGetGPL
            // 
            this.gbGetGPL.Controls.Add(this.rbGetGPLLib);
            this.gbGetGPL.Controls.Add(this.rbGetGPLPC);
            this.gbGetGPL.Controls.Add(this.rbGetGPLWeb);
            this.SetHelpTextEnglish(this.gbGetGPL, "Loads the platform file for probe information");
            this.SetHelpTextPtBR(this.gbGetGPL, "Carrega o arquivo de plataforma com as informações de sonda");
            resources.ApplyResources(this.gbGetGPL, "gbGetGPL");
            this.gbGetGPL.Name = "gbGetGPL";
            this.gbGetGPL.TabStop = false;
            this.gbGetGPL.Tag = ">Loads the platform file for probe information";
            // 
            // rbGetGPLLib
            // 
            resources.ApplyResources(this.rbGetGPLLib, "rbGetGPLLib");
            this.SetHelpTextEnglish(this.rbGetGPLLib, "Loads data from library");
            this.SetHelpTextPtBR(this.rbGetGPLLib, "Carrega dados da biblioteca");
            this.rbGetGPLLib.ImageList = this.imglsLibSmall;
            this.rbGetGPLLib.Name = "rbGetGPLLib";
            this.rbGetGPLLib.UseVisualStyleBackColor = true;
            this.rbGetGPLLib.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLLib.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLLib.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbGetGPLLib.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetGPLLib.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbGetGPLPC
            // 
            resources.ApplyResources(this.rbGetGPLPC, "rbGetGPLPC");
            this.SetHelpTextEnglish(this.rbGetGPLPC, "Loads data locally");
            this.SetHelpTextPtBR(this.rbGetGPLPC, "Carrega dados localmente");
            this.rbGetGPLPC.ImageList = this.imglsPCSmall;
            this.rbGetGPLPC.Name = "rbGetGPLPC";
            this.rbGetGPLPC.UseVisualStyleBackColor = true;
            this.rbGetGPLPC.CheckedChanged += new System.EventHandler(this.rbGetGPLPC_CheckedChanged);
            this.rbGetGPLPC.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLPC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbGetGPLPC.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetGPLPC.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbGetGPLWeb
            // 
            resources.ApplyResources(this.rbGetGPLWeb, "rbGetGPLWeb");
            this.rbGetGPLWeb.Checked = true;
            this.SetHelpTextEnglish(this.rbGetGPLWeb, "Downloads data from Web");
            this.SetHelpTextPtBR(this.rbGetGPLWeb, "Baixa dados pela WEB");
            this.rbGetGPLWeb.ImageList = this.imglsWebSmall;
            this.rbGetGPLWeb.Name = "rbGetGPLWeb";
            this.rbGetGPLWeb.TabStop = true;
            this.rbGetGPLWeb.UseVisualStyleBackColor = true;
            this.rbGetGPLWeb.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLWeb.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLWeb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbGetGPLWeb.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetGPLWeb.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // mtxbWeb
            // 
            this.mtxbWeb.AsciiOnly = true;
            resources.ApplyResources(this.mtxbWeb, "mtxbWeb");
            this.SetHelpTextEnglish(this.mtxbWeb, "");
            this.SetHelpTextPtBR(this.mtxbWeb, "");
            this.mtxbWeb.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mtxbWeb.Name = "mtxbWeb";
            this.mtxbWeb.Click += new System.EventHandler(this.mtxbWeb_Click);
            this.mtxbWeb.TextChanged += new System.EventHandler(this.mtxbWeb_TextChanged);
            // 
            // lbGSECode
            // 
            resources.ApplyResources(this.lbGSECode, "lbGSECode");
            this.lbGSECode.BackColor = System.Drawing.Color.Transparent;
            this.SetHelpTextEnglish(this.lbGSECode, "");
            this.SetHelpTextPtBR(this.lbGSECode, "");
            this.lbGSECode.Name = "lbGSECode";
            // 
            // lbOptions
            // 
            resources.ApplyResources(this.lbOptions, "lbOptions");
            this.lbOptions.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbOptions, "");
            this.SetHelpTextPtBR(this.lbOptions, "");
            this.lbOptions.Name = "lbOptions";
            // 
            // lbLoadMethod
            // 
            resources.ApplyResources(this.lbLoadMethod, "lbLoadMethod");
            this.lbLoadMethod.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbLoadMethod, "");
            this.SetHelpTextPtBR(this.lbLoadMethod, "");
            this.lbLoadMethod.Name = "lbLoadMethod";
            // 
            // lbHeader
            // 
            resources.ApplyResources(this.lbHeader, "lbHeader");
            this.SetHelpTextEnglish(this.lbHeader, "");
            this.SetHelpTextPtBR(this.lbHeader, "");
            this.lbHeader.Name = "lbHeader";
            // 
            // fileDirectoryBar
            // 
            this.fileDirectoryBar.AllowDrop = true;
            this.fileDirectoryBar.BackColor = System.Drawing.Color.Transparent;
            this.fileDirectoryBar.ExtensionFilter = "Series File|*.txt;*.txt.gz;*.soft;*.soft.gz|Todos os Arquivos|*.*";
            resources.ApplyResources(this.fileDirectoryBar, "fileDirectoryBar");
            this.SetHelpTextEnglish(this.fileDirectoryBar, "");
            this.SetHelpTextPtBR(this.fileDirectoryBar, "");
            this.fileDirectoryBar.Name = "fileDirectoryBar";
            this.fileDirectoryBar.OpenFileDialogResultsOK += new System.EventHandler(this.fileDirectoryBar_FileSelected);
            this.fileDirectoryBar.TextBoxClicked += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
            this.fileDirectoryBar.TextBoxChanged += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
            this.fileDirectoryBar.Click += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
            this.fileDirectoryBar.DragDrop += new System.Windows.Forms.DragEventHandler(this.fileDirectoryBar_DragDrop);
            this.fileDirectoryBar.DragEnter += new System.Windows.Forms.DragEventHandler(this.fileDirectoryBar_DragEnter);
            this.fileDirectoryBar.Enter += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
            this.fileDirectoryBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            // 
            // bSelectLib
            // 
            this.SetHelpTextEnglish(this.bSelectLib, "");
            this.SetHelpTextPtBR(this.bSelectLib, "");
            resources.ApplyResources(this.bSelectLib, "bSelectLib");
            this.bSelectLib.Name = "bSelectLib";
            this.bSelectLib.UseVisualStyleBackColor = true;
            this.bSelectLib.Click += new System.EventHandler(this.bSelectLib_Click);
            // 
            // lbLibID
            // 
            this.lbLibID.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbLibID, "lbLibID");
            this.SetHelpTextEnglish(this.lbLibID, "");
            this.SetHelpTextPtBR(this.lbLibID, "");
            this.lbLibID.Name = "lbLibID";
            // 
            // lbLibTitle
            // 
            this.lbLibTitle.AutoEllipsis = true;
            this.lbLibTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbLibTitle, "lbLibTitle");
            this.SetHelpTextEnglish(this.lbLibTitle, "");
            this.SetHelpTextPtBR(this.lbLibTitle, "");
            this.lbLibTitle.Name = "lbLibTitle";
            // 
            // bOptions
            // 
            this.SetHelpTextEnglish(this.bOptions, "");
            this.SetHelpTextPtBR(this.bOptions, "");
            this.bOptions.Image = global::GEAP.Properties.Resources.OptionsList;
            resources.ApplyResources(this.bOptions, "bOptions");
            this.bOptions.Name = "bOptions";
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // bLoad
            // 
            this.bLoad.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            this.bLoad.BorderColorChecked = System.Drawing.Color.LightGreen;
            this.bLoad.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bLoad.BorderColorMouseOver = System.Drawing.Color.FromArgb(128, 255, 128);
            this.bLoad.BorderColorNormal = System.Drawing.Color.FromArgb(192, 255, 192);
            this.bLoad.BorderColorPushed = System.Drawing.Color.Gray;
            this.bLoad.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bLoad, "bLoad");
            this.bLoad.FillWithBorderTemplate = true;
            this.bLoad.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.SetHelpTextEnglish(this.bLoad, "Initiates pre-analysis");
            this.SetHelpTextPtBR(this.bLoad, "Clique para iniciar pré-análise");
            this.bLoad.MousePressed = false;
            this.bLoad.Name = "bLoad";
            this.bLoad.NewPageShortTitle.English = "Overview";
            this.bLoad.NewPageShortTitle.Portuguese = "Geral";
            this.bLoad.NewPageTitle.English = "Overview";
            this.bLoad.NewPageTitle.Portuguese = "Visão Geral";
            this.bLoad.PageChangeActive = true;
            this.bLoad.PageChangeType = typeof(AnalysisOverview);
            this.bLoad.ShowBordersIfFocused = true;
            this.bLoad.Transparency = 0;
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.SettingPage += new System.EventHandler<PageChangeEventArgs>(this.bLoad_SettingPage);
            // 
            // rbLib
            // 
            resources.ApplyResources(this.rbLib, "rbLib");
            this.rbLib.BackColor = System.Drawing.Color.Transparent;
            this.rbLib.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.rbLib.FlatAppearance.BorderSize = 2;
            this.rbLib.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.rbLib.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.rbLib, "");
            this.SetHelpTextPtBR(this.rbLib, "");
            this.rbLib.ImageList = this.imglsLib;
            this.rbLib.Name = "rbLib";
            this.rbLib.Tag = ">Loads a file already stored in Library";
            this.rbLib.UseVisualStyleBackColor = false;
            this.rbLib.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbLib.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbLib.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbLib.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbPC
            // 
            resources.ApplyResources(this.rbPC, "rbPC");
            this.rbPC.BackColor = System.Drawing.Color.Transparent;
            this.rbPC.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.rbPC.FlatAppearance.BorderSize = 2;
            this.rbPC.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.rbPC.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.rbPC, "");
            this.SetHelpTextPtBR(this.rbPC, "");
            this.rbPC.ImageList = this.imglsPC;
            this.rbPC.Name = "rbPC";
            this.rbPC.Tag = ">Data is obtained through a locally stored file";
            this.rbPC.UseVisualStyleBackColor = false;
            this.rbPC.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbPC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbPC.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbPC.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbWeb
            // 
            resources.ApplyResources(this.rbWeb, "rbWeb");
            this.rbWeb.BackColor = System.Drawing.Color.Transparent;
            this.rbWeb.Checked = true;
            this.rbWeb.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.rbWeb.FlatAppearance.BorderSize = 2;
            this.rbWeb.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.rbWeb.ForeColor = System.Drawing.Color.MidnightBlue;
            this.SetHelpTextEnglish(this.rbWeb, "");
            this.SetHelpTextPtBR(this.rbWeb, "");
            this.rbWeb.ImageList = this.imglsWeb;
            this.rbWeb.Name = "rbWeb";
            this.rbWeb.TabStop = true;
            this.rbWeb.Tag = ">Data is downloaded through the Web";
            this.rbWeb.UseVisualStyleBackColor = false;
            this.rbWeb.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbWeb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDownSelect);
            this.rbWeb.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbWeb.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // bReload
            // 
            this.bReload.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            this.bReload.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bReload.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bReload.BorderColorMouseOver = System.Drawing.Color.FromArgb(96, 128, 255);
            this.bReload.BorderColorNormal = System.Drawing.Color.FromArgb(144, 222, 255);
            this.bReload.BorderColorPushed = System.Drawing.Color.Gray;
            this.bReload.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bReload, "bReload");
            this.bReload.FillWithBorderTemplate = true;
            this.bReload.ForeColor = System.Drawing.Color.FromArgb(0, 32, 64);
            this.SetHelpTextEnglish(this.bReload, "");
            this.SetHelpTextPtBR(this.bReload, "");
            this.bReload.MousePressed = false;
            this.bReload.Name = "bReload";
            this.bReload.NewPageShortTitle.English = "Overview";
            this.bReload.NewPageShortTitle.Portuguese = "Geral";
            this.bReload.NewPageTitle.English = "Overview";
            this.bReload.NewPageTitle.Portuguese = "Visão Geral";
            this.bReload.PageChangeActive = true;
            this.bReload.PageChangeType = typeof(AnalysisOverview);
            this.bReload.ShowBordersIfFocused = true;
            this.bReload.Transparency = 0;
            this.bReload.UseVisualStyleBackColor = true;
            this.bReload.SettingPage += new System.EventHandler<PageChangeEventArgs>(this.bReload_SettingPage);
            // 
            // PreAnalysisSeries
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbLibTitle);
            this.Controls.Add(this.lbLibID);
            this.Controls.Add(this.bSelectLib);
            this.Controls.Add(this.panelTypeWeb);
            this.Controls.Add(this.bOptions);
            this.Controls.Add(this.bReload);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.fileDirectoryBar);
            this.Controls.Add(this.mtxbWeb);
            this.Controls.Add(this.lbGSECode);
            this.Controls.Add(this.rbLib);
            this.Controls.Add(this.rbPC);
            this.Controls.Add(this.rbWeb);
            this.Controls.Add(this.lbOptions);
            this.Controls.Add(this.lbLoadMethod);
            this.Controls.Add(this.lbHeader);
            this.Name = "PreAnalysisSeries";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.panelTypeWeb.ResumeLayout(false);
            this.panelTypeWeb.PerformLayout();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.gbGetRaw.ResumeLayout(false);
            this.gbGetGPL.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
