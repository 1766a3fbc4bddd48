/*
 * Collects the user's choice of where a microarray series comes from: a GEO code typed for the
 * web, a local file, or a library entry. It also collects optional platform and raw-data
 * annotation sources, and runs the pre-analysis when the load button asks to change page.
 * runPreAnalysis first offers to restore the previous session. Otherwise it creates a session,
 * copies the three load methods into it, adds local paths, and confirms a web series with the
 * user. runGeneralPreAnalysis then queues downloads or copies and a file check in a LoadingWindow.
 * The PageChangeEventArgs is shared along this path: any step that sets e.Cancel keeps the user on
 * this page. Selections made in dialogs are held in fields until the load runs. _optionsChanged is
 * set by every option handler and cleared only after a successful load.
 */
namespace GEAP
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using Data;
    using Data.DB;
    using Data.DB.LibEntries;
    using Dialogs.Library;
    using IO;
    using R.Analysis;
    using RCommands;
    using Transcriptome;
    using TrAnSys.Extensions.Data;
    using TrAnSys.Extensions.Web;
    using Utils.MessageBoxExLib;

    public sealed class PreAnalysisSeries : Page
    {
        #region Declarations

        /// <summary>
        /// Starts true, so the first load never offers a restore. Option handlers set it again, and
        /// only the end of a successful runPreAnalysis clears it.
        /// </summary>
        bool _optionsChanged = true;
        /// <summary>
        /// Local annotation paths picked through dialogGetSupportedFiles. Cancelling the dialog
        /// keeps the earlier set, and the paths reach the session only when the annotation method
        /// is PC.
        /// </summary>
        HashSet<string> _annotFiles;

        /// <summary>
        /// Both message boxes are created and deleted by name on every call; the fields only hold
        /// the current instance while it is shown.
        /// </summary>
        MessageBoxEx _restoreMsgBox;
        MessageBoxEx _confirmMsgBox;

        /// <summary>
        /// Set only by testLocalGPL when the user picks a platform file, then added to the session
        /// inputs by localPCFilesLoad when the platform method is PC.
        /// </summary>
        string _platformFile = string.Empty;
        string _seriesID = string.Empty;
        string _seriesPath = string.Empty;

        /// <summary>
        /// Library entry chosen for the series; runGeneralPreAnalysis uses it only when the series
        /// method is LIB.
        /// </summary>
        LibFile _libSeries;
        /// <summary>
        /// The setter stores the value and enables bLoad only when it is non-null; a null value
        /// returns early and leaves the labels as they were. The labels are filled according to the
        /// entry kind, and library annotations are then selected.
        /// </summary>
        internal LibFile CurrentLibSeries
        {
            get { return _libSeries; }
            set
            {
                // Se o valor for inválido, desativa o botão e sai
                if (!(bLoad.Enabled = (_libSeries = value) != null))
                    return;

                // Muda o texto
                if (_libSeries is RawEntryFile)
                {
                    // Raw entries show their data type in place of an ID, in the current language.
                    RawEntryFile raw = _libSeries as RawEntryFile;

                    lbLibID.Text = LanguageManaging.Eng($"Dados Brutos ({raw.DataType})", $"Raw Data ({raw.DataType})");
                    lbLibTitle.Text = raw.Title ?? "";
                }
                else if (_libSeries is GeoEntryFile)
                {
                    GeoEntryFile geo = _libSeries as GeoEntryFile;

                    // GEO entries show a code built from entry type and GEO ID, or an empty label
                    // when the helper returns null.
                    lbLibID.Text = ArrayEntryHelper.EntryTypeToCode(geo.EntryType, geo.GeoID) ?? "";
                    lbLibTitle.Text = geo.Title ?? "";
                }

                // Setting Checked from code raises CheckedChanged (restyling and _optionsChanged)
                // but not Click, so the library annotation dialog is not opened here.
                rbGetAnnotLib.Checked = true;
            }
        }

        /// <summary>
        /// Replaced wholesale by the LibAnnotDialog selection, and added to the session's library
        /// inputs only when the annotation method is LIB.
        /// </summary>
        List<AnnotEntryFile> _annotLibEntries;

        #endregion Declarations

        #region Constructors

        public PreAnalysisSeries(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            // Controls must exist and hold their designer locations before makeParent converts
            // those locations.
            InitializeComponent();

            // Reparenting the labels, box and panel into the radio buttons puts them in each
            // button's Controls. Check_Changed_Enabled then recolors them together with their
            // button.
            makeParent(rbWeb, lbGSECode, panelTypeWeb);
            makeParent(rbPC, fileDirectoryBar);
            makeParent(rbLib, lbLibID, lbLibTitle);

            // Adiciona informações aos objetos de anotação locais
            _annotFiles = new HashSet<string>();
            // Both collections start empty rather than null, so the Any() checks and the foreach
            // loops work before any dialog has run.
            _annotLibEntries = new List<AnnotEntryFile>();

            panelTypeWeb.Visible = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Retorna o método de carregamento para Anotações (não detecta o tipo de arquivo)
        /// </summary>
        public LoadMethod AnnotationLoadMethod
        {
            // For example, raw data checked with neither PC nor Library annotations selected gives
            // WEB; raw data unchecked gives None whatever radio is checked.
            get
            {
                if (!chbGetRaw.Checked)
                    return LoadMethod.None;
                else if (rbGetAnnotPC.Checked)
                    return LoadMethod.PC;
                else
                    return rbGetAnnotLib.Checked ? LoadMethod.LIB : LoadMethod.WEB;
            }
        }

        /// <summary>
        /// Retorna o tipo de carregamento para Platform (detecta diferença entre arquivos locais e web)
        /// </summary>
        public LoadMethod PlatformLoadMethod
        {
            // Same rule for the platform: None when the platform box is unchecked, otherwise PC,
            // then LIB, with WEB as the fallback.
            get
            {
                if (!chbGetGPL.Checked)
                    return LoadMethod.None;
                else if (rbGetGPLPC.Checked)
                    return LoadMethod.PC;
                else
                    return rbGetGPLLib.Checked ? LoadMethod.LIB : LoadMethod.WEB;
            }
        }

        /// <summary>
        /// Retorna o método de carregamento para a série (deve ser chamado para verificar condições)
        /// </summary>
        public LoadMethod SeriesLoadMethod
        {
            // PC is tested before Library, and WEB is the result whenever neither is checked.
            get { return rbPC.Checked ? LoadMethod.PC : rbLib.Checked ? LoadMethod.LIB : LoadMethod.WEB; }
            // None and any other value select the web radio, so the getter never returns None.
            internal set
            {
                switch (value)
                {
                    case LoadMethod.WEB:
                        rbWeb.Checked = true;
                        break;
                    case LoadMethod.PC:
                        rbPC.Checked = true;
                        break;
                    case LoadMethod.LIB:
                        rbLib.Checked = true;
                        break;
                    default:
                        rbWeb.Checked = true;
                        break;
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Verifica se deve restaurar a pré-análise da sessão anterior
        /// </summary>
        bool checkRestorePreAnalysis(PageChangeEventArgs e)
        {
            // A true result tells runPreAnalysis to skip building a new session. That happens
            // either because the user restores, or because the user cancelled and e.Cancel is
            // already set.
            bool             ret = false;
            // A restore is offered only when no option changed since the last success and a
            // session with non-empty series info exists. The web method must also be selected, and
            // the typed code must equal the session's series ID. ses?.Data.SeriesInfo.IsEmpty !=
            // false is true both for a null session (null != false) and for empty info.
            AnalysisSession ses = CurrentSession;

            // Se houver alteração de opções, não tem como restaurar
            if (_optionsChanged || ses?.Data.SeriesInfo.IsEmpty != false || !rbWeb.Checked || !ses.SeriesID.Equals(mtxbWeb.Text))
                return ret;

            // Monta indagação
            _restoreMsgBox = MessageBoxExManager.CreateMessageBox("restoreGSE");

            _restoreMsgBox.Text = LanguageManaging.Eng("O código de série solicitado coincide com o código de série da seção anterior.\n",
                                                       "The series code used as input matches with the code from the previous session.\n")
                                + LanguageManaging.Eng("Deseja restaurar a pré-análise e as informações da série anterior?",
                                                       "Do you want to restore the previous session?");
            _restoreMsgBox.Caption = "Restaurar Série";
            _restoreMsgBox.Icon = MessageBoxExIcon.Information;

            // The Value strings are what Show returns, and they are compared with the answer
            // below.
            MessageBoxExButton choiceYes = new MessageBoxExButton
            {
                Text = LanguageManaging.Eng("Sim, restaurar", "Yes, restore it"),
                Value = "A1"
            };
            MessageBoxExButton choiceNo = new MessageBoxExButton
            {
                Text = LanguageManaging.Eng("Não, obter novamente", "No, reload everything"),
                Value = "A2"
            };
            MessageBoxExButton choiceCancel = new MessageBoxExButton
            {
                Text = LanguageManaging.Eng("Cancelar", "Cancel"),
                Value = "A3"
            };

            _restoreMsgBox.AddButton(choiceYes);
            _restoreMsgBox.AddButton(choiceNo);
            _restoreMsgBox.AddButton(choiceCancel);

            // With saved responses allowed and used, a "do not ask again" answer can be reused by
            // the box on later loads.
            _restoreMsgBox.AllowSaveResponse = true;
            _restoreMsgBox.UseSavedResponse = true;

            _restoreMsgBox.SaveResponseText = LanguageManaging.Eng("Não perguntar novamente", "Do not ask again");

            // Yes returns true and restores. No returns false, so a new session is built. Cancel
            // sets e.Cancel and returns true, so nothing new is loaded and the page stays.
            string answerRestore = _restoreMsgBox.Show();
            if (answerRestore == choiceYes.Value)   // Restaurar
                ret = true;
            else if (answerRestore == choiceCancel.Value)   // Cancelar
            {
                e.Cancel = true;
                ret = true;

                // Saving the response is turned off after a Cancel answer.
                _restoreMsgBox.AllowSaveResponse = false;
            }

            MessageBoxExManager.DeleteMessageBox("restoreGSE");

            // Reached only with a non-null session because of the early return. The refresh runs
            // for every answer, including No and Cancel.
            ses.Data.RefreshSamples(ses);
            ses.Data.RefreshPlatformColumns(ses);

            GC.Collect();

            return ret;
        }

        /// <summary>
        /// Copia os arquivos de entrada solicitados.
        /// </summary>
        DialogResult copyInputFiles(LoadingWindow.ProcessArgs args)
        {
            // Runs as a LoadingWindow work item for a PC series. It reports progress, copies the
            // files into the input folder and always returns OK; exceptions are not caught here.
            args.ReportWorkProgress(50, LanguageManaging.Eng("Copiando dados...", "Copying data..."));

            // Copia arquivos para a pasta de destino
            CurrentSession.CopyFilesToInputDir();

            return DialogResult.OK;
        }

        /// <summary>
        /// Abre o diálogo para carregar múltiplos arquivos .soft e .txt, como os arquivos de anotação
        /// </summary>
        HashSet<string> dialogGetSupportedFiles()
        {
            // An empty set means the dialog was cancelled, and callers keep their earlier
            // selection in that case.
            HashSet<string> ret = new HashSet<string>();

            using (var fileDialog = new OpenFileDialog())
            {
                // Pre-fills the dialog with the first previously chosen file, or nothing when none
                // was chosen.
                fileDialog.FileName = _annotFiles.FirstOrDefault();
                fileDialog.RestoreDirectory = true;
                // The filter comes from the shared file type manager, so every type it knows can
                // be picked.
                fileDialog.Filter = MainWindow.FileTypeManager.GetExtensionsForDialogsFilter();
                fileDialog.Multiselect = true;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (var filename in fileDialog.FileNames)
                    {
                        ret.Add(filename);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Solicita informações da série procurada no GEO e confirma com o usuário se é o arranjo procurado
        /// </summary>
        void getInfoAndConfirmWebSeries(PageChangeEventArgs e)
        {
            // The session's series ID is taken from the masked box before the dialog runs, and
            // replaced by the dialog's ID afterwards.
            AnalysisSession         ses = CurrentSession;
            ses.SeriesID = mtxbWeb.Text;
            GeoData geoData = ses.Data;

            // Preset to cancel, and cleared only when the dialog returns OK and the user confirms
            // the title.
            e.Cancel = true;

            using (GetSeriesInfoDialog geoInfo = new GetSeriesInfoDialog(ses.SeriesID, geoData))
            {
                DialogResult dr = geoInfo.ShowDialog();

                // Atualiza as informações de ID
                ses.SeriesID = geoInfo.SeriesID;

                // A entrada pode acabar retornando OK mesmo se houver falha. Então verificamos isso.
                if (dr == DialogResult.OK && askForSeriesConfirmation(ses.SeriesID, geoData.SeriesInfo[ses.SeriesID, "!Series_title"]))
                {
                    // The platform ID is stored only on confirmation; runGeneralPreAnalysis uses
                    // it to build the platform download link.
                    ses.PlatformID = geoInfo.PlatformID;
                    e.Cancel = false;
                }

                // Caso tenhamos um erro. Solicitações concluídas que causem retorno falso não devem chegar aqui.
                else if (dr == DialogResult.Abort)
                    LocalMethods.ShowGenericError(geoInfo.LastException);
            }
        }

        /// <summary>
        /// Carrega arquivos da série e plataforma locais.
        /// </summary>
        void localPCFilesLoad(PageChangeEventArgs e)
        {
            // Runs before web confirmation, so local platform and annotation files are added even
            // when the series itself comes from the web. Any exception shows an error and cancels
            // the page change.
            AnalysisSession ses = CurrentSession;
            try
            {
                // A blank file name is skipped rather than added as an input path.
                if (ses.ArrayLoadMethod == LoadMethod.PC && !string.IsNullOrWhiteSpace(fileDirectoryBar.FileName))
                    ses.InputFiles.Add(fileDirectoryBar.FileName);

                if (ses.PlatformLoadMethod == LoadMethod.PC)
                    ses.InputFiles.Add(_platformFile);

                if (ses.AnnotLoadMethod == LoadMethod.PC)
                    foreach (string path in _annotFiles)
                        ses.InputFiles.Add(path);
            }
            catch (Exception ex)
            {
                LocalMethods.ShowGenericError(ex);

                e.Cancel = true;
            }
        }

        void runGeneralPreAnalysis(PageChangeEventArgs e)
        {
            // Raw mode is on whenever the annotation method is not None, which means whenever the
            // raw-data box is checked.
            AnalysisSession   session = CurrentSession;
            bool                isRaw = session.AnnotLoadMethod != LoadMethod.None;
            // Filled by the last work item and read after the window closes.
            HashTree<string, GEAP.IO.InputFile> groups = null;

            // Preset so that an early return, or a window that does not end OK, keeps the user on
            // this page.
            e.Cancel = true;

            using (LoadingWindow lw = new LoadingWindow())
            {
                // Por enquanto, apenas processa os arquivos
                switch (session.ArrayLoadMethod)
                {
                    // For a web series, one work item (weight 100) lists the FTP folder, adds the
                    // platform page, optionally fetches sample info, then downloads everything in
                    // parallel.
                    case LoadMethod.WEB:
                        lw.AddWebWork(delegate(LoadingWindow.WebProcessArgs args)
                        {
                            try
                            {
                                // Colhe informações da FTP (nome e tamanho)
                                args.ReportWorkProgress(5, LanguageManaging.Eng("Buscando diretório...", "Searching directory..."));
                                // Maps each remote link to its file name and size; isRaw selects
                                // which FTP folder link is built from the series ID.
                                var ftpFiles = GeoWeb.ListFtpDirectory(GeoWeb.GetFtpDirectoryLinkFromID(session.SeriesID, isRaw))
                                                    .ToDictionary(kv => kv.Key, kv => (Path.GetFileName(kv.Key), kv.Value));

                                // Adiciona plataforma (nome e tamanho da página do GEO)
                                if (session.PlatformLoadMethod == LoadMethod.WEB)
                                {
                                    // Without a platform ID the link is built from the series ID
                                    // with "gpl"; otherwise it is built from the platform ID.
                                    string geoPlatformUrl = string.IsNullOrWhiteSpace(session.PlatformID)
                                                          ? GeoWeb.GetHttpLinkFromID(session.SeriesID, "gpl", true)
                                                          : GeoWeb.GetHttpLinkFromID(session.PlatformID, true);

                                    GeoWeb.GetDownloadFileInfo(geoPlatformUrl, out string fileNameGEO, out long fileLenGEO);
                                    // A negative length from the GEO page is clamped to 0 before
                                    // it is passed to the download list.
                                    ftpFiles[geoPlatformUrl] = (fileNameGEO, Math.Max(fileLenGEO, 0L));
                                }

                                // Descobre informações sobre o download (se for RAW, as amostras podem ser obtidas já no GeoWeb)
                                if (isRaw)
                                {
                                    args.ReportWorkProgress(5, $"{LanguageManaging.Eng("Obtendo informações de série", "Gathering series info")} ({session.SeriesID})...");
                                    // In raw mode, sample information is gathered from the series
                                    // ID into the session data before downloading.
                                    GeoWeb.GetSamplesInfoFromID(session.SeriesID, session.Data);
                                }

                                // Baixa arquivos em paralelo
                                args.ReportWorkProgress(25, $"{LanguageManaging.Eng("Baixando série", "Downloading series")} ({session.SeriesID})...");
                                // Each download gets its link, its destination path inside the
                                // session's input folder, and its expected size.
                                WebOperations.ParallelDownloads(ftpFiles.Select(kv => (kv.Key,
                                                                                  session.ToInputDir(kv.Value.Item1),
                                                                                  kv.Value.Item2)), args);

                                // Adiciona caminhos para a sessão atual
                                foreach (string path in ftpFiles.Values.Select(v => session.ToInputDir(v.Item1)))
                                    session.InputFiles.Add(path);

                                return DialogResult.OK;
                            }
                            catch (WebException webex)
                            {
                                // For web failures the status name is stored under "exTitle" in
                                // the exception data, along with the exception itself.
                                args.LastException = webex;
                                args.LastException.Data["exTitle"] = webex.Status.ToString();
                            }
                            catch (Exception ex)
                            {
                                args.LastException = ex;
                            }

                            return DialogResult.Abort;
                        }, 100);

                        break;

                    case LoadMethod.PC:
                        // A local series only needs its files copied to the input folder, with a
                        // smaller work weight of 10.
                        lw.AddWork(copyInputFiles, false, 10);
                        break;

                    case LoadMethod.LIB:
                        // Without a library entry the window is never shown, and e.Cancel stays
                        // set.
                        if (_libSeries == null)
                            return;

                        session.InputLibFiles.Add(_libSeries);
                        break;

                    case LoadMethod.None:
                        break;
                }

                // Library annotations are added for every series method, not only for library
                // series.
                if (session.AnnotLoadMethod == LoadMethod.LIB)
                    foreach (var annot in _annotLibEntries)
                        session.InputLibFiles.Add(annot);

                // Agora que todos os arquivos estão na pasta de arquivos de entrada, confere-os.
                lw.AddWebWork(delegate (LoadingWindow.WebProcessArgs args)
                {
                    // Runs after the loading work queued above and checks what is in the input
                    // folder, grouping the files it finds.
                    groups = session.CheckInputFiles(args, lw);
                    return DialogResult.OK;
                }, 50);

                // Files are loaded only when the window ends OK and at least one group was found;
                // a null result makes groups?.Count > 0 false.
                if (lw.ShowDialog() == DialogResult.OK && groups?.Count > 0)
                    session.SelectAndLoadInputFiles(groups, e);
            }
        }

        /// <summary>
        /// Carrega arquivos de série em arquivo (PC ou WEB), em sequência.
        /// </summary>
        void runPreAnalysis(PageChangeEventArgs e)
        {
            // Parte de verificação de sessão anterior: não restaura informações se houver diferenças na entrada.
            if (!checkRestorePreAnalysis(e))
            {
                // Prepara a nova sessão
                CreateNewSession(out AnalysisSession ses);
                // Reached only when no restore was offered or the user chose to reload. The three
                // methods must be copied into the session first, because localPCFilesLoad and
                // runGeneralPreAnalysis read them from the session.
                ses.ArrayLoadMethod = SeriesLoadMethod;
                ses.PlatformLoadMethod = PlatformLoadMethod;
                ses.AnnotLoadMethod = AnnotationLoadMethod;

                // Processa primeiro as informações locais
                localPCFilesLoad(e);

                // Se for WEB, obtém informações sobre a série e confirma com o usuário
                if (ses.ArrayLoadMethod == LoadMethod.WEB)
                {
                    // Web series need the GEO lookup and the user's confirmation before any
                    // download; a cancel here stops before the loading window opens.
                    getInfoAndConfirmWebSeries(e);

                    // Se cancelado, sai.
                    if (e.Cancel)
                        return;
                }

                // Operações gerais de pré-análise: cópia para a pasta de entrada, download, descompactação, descoberta de arquivos e processamento em R
                runGeneralPreAnalysis(e);
            }

            // Se não tiver sido cancelado, a preanálise foi bem sucedida
            if (!e.Cancel)
            {
                // Copia a matrix pra R
                RConsole.RunCommand($"{CurrentSession.R_SeriesMatrix_Name} = exprs({CurrentSession.R_ESet_Name})");

                // Obtém dados sobre a série
                (e.TargetPage as AnalysisOverview).RenderGeoInfo();

                // Atualiza infos internas
                CurrentSession.Data.RefreshSamples(CurrentSession);
                // These refreshes run for both new and restored sessions; on a restore they
                // already ran once inside checkRestorePreAnalysis.
                CurrentSession.Data.RefreshPlatformColumns(CurrentSession);

                // Cleared only after success, so loading the same code again with unchanged
                // options can offer a restore.
                _optionsChanged = false;
            }
        }

        /// <summary>
        /// Carrega a plataforma por um arquivo local
        /// </summary>
        void testLocalGPL()
        {
            // Picks a local platform file; cancelling moves the platform choice back to the web.
            using (var fileDialog = new OpenFileDialog())
            {
                fileDialog.RestoreDirectory = true;
                fileDialog.Filter = LanguageManaging.Eng("Arquivos de Plataforma", "Platform Files") + "|*.txt;*.soft|"
                                  + LanguageManaging.Eng("Todos os arquivos", "All Files") + "|*.*";

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string path = fileDialog.FileName;
                    // Stored for localPCFilesLoad; nothing is read from the file here.
                    _platformFile = path;
                }
                else
                {
                    // Fail: não continue por aqui
                    rbGetGPLWeb.Checked = true;
                    // Checking the web radio unchecks the PC radio in the same group, and its
                    // handler restyles both buttons.
                    rbGetGPLWeb.Focus();

                    rbGetGPLPC.Checked = false;
                    // Image index 0 is the unchecked icon in the image lists; it is set here so
                    // the PC button does not keep its hover or checked picture.
                    rbGetGPLPC.ImageIndex = 0;
                }
            }
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Returns true only for the Yes answer; No or any other answer returns false.
        /// </summary>
        bool askForSeriesConfirmation(string seriesId, string title)
        {
            bool ret = false;
            // An empty or blank title is shown as untitled; otherwise it is prefixed with
            // "Title:", and a period is added after it in the message.
            title = string.IsNullOrWhiteSpace(title) ? LanguageManaging.Eng("(Sem título)", "(Untitled)")
                                                     : LanguageManaging.Eng("Título: " + title, "Title: " + title);

            _confirmMsgBox = MessageBoxExManager.CreateMessageBox("confirmGSE");
            _confirmMsgBox.PlayAlsertSound = false;
            _confirmMsgBox.Icon = MessageBoxExIcon.Question;
            _confirmMsgBox.Text = LanguageManaging.Eng("Podemos confirmar se este é o arranjo solicitado?\n",
                                                       "Is this the correct array entry?\n")
                                + "ID: " + seriesId + "\n" + title + ".";
            _confirmMsgBox.Caption = LanguageManaging.Eng("Confirmar Série", "Confirm Series");

            MessageBoxExButton choiceYes = new MessageBoxExButton
            {
                Text = LanguageManaging.Eng("Sim, prosseguir", "Yes, load it"),
                Value = "yes"
            };
            MessageBoxExButton choiceNo = new MessageBoxExButton
            {
                Text = LanguageManaging.Eng("Não, cancelar", "No, cancel"),
                Value = "no"
            };

            _confirmMsgBox.AddButton(choiceYes);
            _confirmMsgBox.AddButton(choiceNo);

            // A saved Yes lets later loads skip the question, depending on how MessageBoxEx uses
            // saved answers.
            _confirmMsgBox.AllowSaveResponse = true;
            _confirmMsgBox.UseSavedResponse = true;

            _confirmMsgBox.SaveResponseText = LanguageManaging.Eng("Não solicitar confirmação novamente",
                                                                   "Don't ask me again");

            string answerConfirm = _confirmMsgBox.Show();
            if (answerConfirm.Equals(choiceYes.Value))
                ret = true;
            else if (answerConfirm.Equals(choiceNo.Value))
            {
                // After a No, both saving and reuse of the response are turned off.
                _confirmMsgBox.AllowSaveResponse = false;
                _confirmMsgBox.UseSavedResponse = false;
            }

            MessageBoxExManager.DeleteMessageBox("confirmGSE");

            GC.Collect();

            return ret;
        }

        private void bLoad_SettingPage(object sender, PageChangeEventArgs e)
        {
            // bLoad is set in the designer to change to an AnalysisOverview page. The pre-analysis
            // runs from its SettingPage event, and runPreAnalysis casts the target page to that
            // type.
            runPreAnalysis(e);
        }

        private void bOptions_Click(object sender, EventArgs e)
        {
            // The options dialog is shown modally; its result is not read.
            using (SeriesOptions op = new SeriesOptions())
            {
                op.ShowDialog();
            }
        }

        private void chbGetGPL_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the platform box disables its radio group, and PlatformLoadMethod then
            // returns None.
            gbGetGPL.Enabled = chbGetGPL.Checked;

            _optionsChanged = true;
        }

        private void chbGetRaw_CheckedChanged(object sender, EventArgs e)
        {
            // The assignment in the condition enables the annotation group and picks the filter in
            // one step. With raw data on, .tar and .tar.gz are also offered.
            if (gbGetRaw.Enabled = chbGetRaw.Checked)
                fileDirectoryBar.ExtensionFilter = LanguageManaging.Eng("Arquivos de dados brutos", "Raw Data Files")
                                                 + "|*.txt;*.txt.gz;*.tar;*.tar.gz;*.soft;*.soft.gz|"
                                                 + LanguageManaging.Eng("Todos os Arquivos", "All Files") + "|*.*";
            else
                fileDirectoryBar.ExtensionFilter = LanguageManaging.Eng("Arquivos de Série", "Series File")
                                                 + "|*.txt;*.txt.gz;*.soft;*.soft.gz|"
                                                 + LanguageManaging.Eng("Todos os Arquivos", "All Files") + "|*.*";

            _optionsChanged = true;
        }

        void Check_Changed_Enabled(object sender, EventArgs e)
        {
            // Shared by the series, platform and annotation radios for both CheckedChanged and
            // EnabledChanged. Each call restyles the sender, then recomputes whether loading is
            // possible.
            if (sender is RadioButton)
            {
                // Checked and enabled means icon 1, dark blue bold text, and normal text for the
                // child labels placed there by makeParent. Any other state means icon 0, grey text
                // and no bold.
                if ((sender as RadioButton).Enabled && (sender as RadioButton).Checked)
                {
                    (sender as RadioButton).ImageIndex = 1;
                    (sender as RadioButton).ForeColor = Color.DarkBlue;
                    (sender as RadioButton).Font = new Font((sender as RadioButton).Font, (sender as RadioButton).Font.Style | FontStyle.Bold);

                    foreach (Label lb in (sender as RadioButton).Controls.OfType<Label>())
                        lb.ForeColor = SystemColors.WindowText;
                }
                else
                {
                    (sender as RadioButton).ImageIndex = 0;
                    (sender as RadioButton).ForeColor = SystemColors.ControlDarkDark;
                    (sender as RadioButton).Font = new Font((sender as RadioButton).Font, (sender as RadioButton).Font.Style &~FontStyle.Bold);

                    foreach (Label lb in (sender as RadioButton).Controls.OfType<Label>())
                        lb.ForeColor = SystemColors.ControlDarkDark;
                }
            }

            // Loading needs a web code of at least 4 characters, a local file name longer than 3
            // characters, or a chosen library entry, matching whichever series radio is checked.
            bLoad.Enabled = (rbWeb.Checked && mtxbWeb.Text.Length >= 4)
                         || (rbPC.Checked && fileDirectoryBar.FileName.Length > 3)
                         || (rbLib.Checked && _libSeries != null);

            _optionsChanged = true;
        }

        private void fileDirectoryBar_TextBoxClicked(object sender, EventArgs e)
        {
            // Wired to the bar's click, focus, text box click and dialog OK events, so using the
            // file bar in any way selects the local source.
            if (!rbPC.Checked)
                rbPC.Checked = true;
        }

        private void Load_MouseEnter(object sender, EventArgs e)
        {
            // Hover shows the checked icon on an unchecked button; MouseLeave restores icon 0
            // unless the button became checked.
            if (sender is RadioButton && (sender as RadioButton).ImageIndex == 0)
                (sender as RadioButton).ImageIndex = 1;
        }

        private void Load_MouseLeave(object sender, EventArgs e)
        {
            if (sender is RadioButton && !(sender as RadioButton).Checked && (sender as RadioButton).ImageIndex == 1)
                (sender as RadioButton).ImageIndex = 0;
        }

        /// <summary>
        /// Método para fazer com que os controles especificados sejam "filhos" do objeto PAI. Objetivo: agrupá-los em um mesmo lugar e viabilizar a transparência dos controles em um lado da tela enquanto os demais aparecem mais opacos
        /// </summary>
        void makeParent(Control parent, params Control[] targetControls)
        {
            // Each control keeps its on-screen position while moving into the parent. For example,
            // a control at (10,20) on this page, with the parent's client origin at (5,5) on the
            // page, ends at (5,15) inside the parent.
            foreach (Control control in targetControls)
            {
                // Converte para um ponto do par na tela
                Point point = PointToScreen(control.Location);

                // Converte para um ponto no objeto pai, depois da transformação do (0,0) para PAI
                point = parent.PointToClient(point);

                // Transforma-o de filho de PreAnalysisSeries para um mero filho do objeto PAI
                control.Parent = parent;
                control.Location = point;
                // A transparent background lets the parent radio button's look show through behind
                // the moved control.
                control.BackColor = Color.Transparent;
            }
        }

        private void mouseDownSelect(object sender, MouseEventArgs e)
        {
            // Selects the radio on mouse down rather than on click; already checked buttons are
            // left alone so no extra CheckedChanged fires.
            if (sender is RadioButton && !(sender as RadioButton).Checked)
                (sender as RadioButton).Checked = true;
        }

        private void mtxbWeb_Click(object sender, EventArgs e)
        {
            // Clicking the code box selects the web source.
            if (!rbWeb.Checked)
                rbWeb.Checked = true;

            // The first 3 mask positions are the GSE or GDS literal prefix. A click inside the
            // prefix moves the caret just after it; otherwise the caret goes after the typed
            // digits. For example, two digits typed puts it at 5.
            if ((sender as MaskedTextBox).SelectionStart < 3)
            {
                (sender as MaskedTextBox).SelectionStart = 3;
                (sender as MaskedTextBox).SelectionLength = 0;
            }
            else
            {
                (sender as MaskedTextBox).SelectionStart = (sender as MaskedTextBox).MaskedTextProvider.AssignedEditPositionCount + 3;
            }
        }

        private void mtxbWeb_TextChanged(object sender, EventArgs e)
        {
            // Recomputes only the web branch of the rule used in Check_Changed_Enabled.
            bLoad.Enabled = rbWeb.Checked && mtxbWeb.Text.Length >= 4;
        }

        private void panelOptions_Paint(object sender, PaintEventArgs e)
        {
            // Offset then Inflate moves the rectangle in by 2 on the left and top and by 0 on the
            // right and bottom. For example, a clip of (0,0,100,50) becomes (1,1,100,50), then
            // (2,2,98,48).
            Rectangle rect = e.ClipRectangle;
            rect.Offset(1, 1);
            rect.Inflate(-1, -1);

            e.Graphics.DrawRectangle(Pens.LightGray, rect);
        }

        bool rawAnalyze(Manufacturer manufacturer, params string[] sampleFiles)
        {
            // For Affymetrix it opens the treatment dialog modally; Agilent, Illumina and any
            // other value do nothing. It returns false in every case.
            switch (manufacturer)
            {
                case Manufacturer.Affy:
                    using (TreatmentAffymetrix stt = new TreatmentAffymetrix())
                    {
                        stt.ShowDialog();
                    }
                    break;

                case Manufacturer.Agilent:
                    break;

                case Manufacturer.Illumina:
                    break;

                default:
                    break;
            }

            return false;
        }

        private void rbGetGPLPC_CheckedChanged(object sender, EventArgs e)
        {
            // Checking opens the platform file dialog, which may switch back to the web radio.
            // Styling runs in both directions.
            if (rbGetGPLPC.Checked)
                testLocalGPL();

            Check_Changed_Enabled(sender, e);
        }

        private void rbUseGSE_CheckedChanged(object sender, EventArgs e)
        {
            // GSE and GDS share this handler. It fires for the button being unchecked as well, so
            // only the newly checked one updates the label and mask.
            if (!rbWeb.Checked)
                rbWeb.Checked = true;

            if ((sender as RadioButton).Checked)
            {
                if (rbUseGSE.Checked)
                {
                    lbGSECode.Text = LanguageManaging.Eng("Código GSE:", "GSE Code: ");
                    // The mask is three literal letters followed by five required digits, which
                    // mtxbWeb_Click relies on when placing the caret.
                    mtxbWeb.Mask = "GSE00000";
                }
                else if (rbUseGDS.Checked)
                {
                    lbGSECode.Text = LanguageManaging.Eng("Código GDS:", "GDS Code: ");
                    mtxbWeb.Mask = "GDS00000";
                }
            }
        }

        private void rbUseGSE_Click(object sender, EventArgs e)
        {
            // Clicking either GSE or GDS also selects the web source.
            if (!rbWeb.Checked)
                rbWeb.Checked = true;
        }

        /// <summary>
        /// Descompacta lista de arquivos .gz, retornando verdadeiro se pelo menos um deles o foi.
        /// </summary>
        bool ungzFiles(string[] filePaths)
        {
            // Verifica se o array está vazio
            if (filePaths.Length != 0)
            {
                // Variável de verificação de sucesso
                int result = 0;

                // Each path is tested separately; a failure shows an error and the loop goes on
                // with the next file.
                for (int i = 0; i < filePaths.Length; i++)
                {
                    try
                    {
                        // Se for um Arquivo GZ -> confere extensão (.gz), tamanho do arquivo e cabeçalho da stream
                        if (Compression.IsGZipFile(filePaths[i]))
                        {
                            var fsi = new FileInfo(filePaths[i]);

                            // Descompacta o arquivo e o localiza em seu diretório normal
                            Compression.DecompressGZ(fsi);

                            filePaths[i] = fsi.FullName;

                            // Incrementa valor de arquivos descompactados com sucesso
                            result++;
                        }
                    }
                    catch (Exception ex)
                    {
                        LocalMethods.ShowGenericError(ex);
                    }
                }

                // True when at least one file was decompressed, even if others failed.
                return result > 0;
            }

            // An empty array returns false without any work.
            return false;
        }

        private void rbGetAnnotPC_CheckedChanged(object sender, EventArgs e)
        {
            // A new selection replaces the earlier one. A cancelled dialog keeps the earlier
            // files, but with none kept the annotation choice falls back to the web.
            if (rbGetAnnotPC.Checked)
            {
                HashSet<string> newPaths;
                if ((newPaths = dialogGetSupportedFiles()).Any())
                    _annotFiles = newPaths;
                else if (!_annotFiles.Any())
                {
                    rbGetAnnotWeb.Checked = true;
                    rbGetAnnotWeb.Focus();
                }
            }

            // Styling and the load check run whether the radio was checked or unchecked.
            Check_Changed_Enabled(sender, e);
        }

        private void bSelectLib_Click(object sender, EventArgs e)
        {
            using (LibSelectSeriesDialog lib = new LibSelectSeriesDialog())
            {
                if (lib.ShowDialog() == DialogResult.OK && lib.SelectedLibFile != null)
                {
                    // The library labels are shown only after a successful selection.
                    lbLibID.Visible =
                    lbLibTitle.Visible = true;

                    // The property updates the labels and enables bLoad before the library radio
                    // is checked.
                    CurrentLibSeries = lib.SelectedLibFile;
                    rbLib.Checked = true;
                }
                else
                {
                    // On cancel the labels are hidden, but the previously chosen entry stays in
                    // _libSeries.
                    lbLibID.Visible =
                    lbLibTitle.Visible = false;
                }
            }
        }

        private void rbGetAnnotLib_Click(object sender, EventArgs e)
        {
            // Disabled radios can still raise Click from code paths, so the dialog opens only when
            // the radio is enabled.
            if (!rbGetAnnotLib.Enabled)
                return;

            using (LibAnnotDialog lba = new LibAnnotDialog())
            {
                if (lba.ShowDialog() == DialogResult.OK)
                {
                    // The checked annotations are copied into a new list that replaces the
                    // previous one.
                    _annotLibEntries = lba.CheckedAnnots.ToList();
                }
                else
                {
                    // Cancelling switches annotations back to the web, but the previous library
                    // list is kept.
                    rbGetAnnotWeb.Checked = true;
                    rbGetAnnotWeb.Focus();
                }
            }
        }

        #endregion Events

        #region Designer

        /// <summary>
        /// Owns the image lists so they are disposed together in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbHeader;
        private System.Windows.Forms.Label lbLoadMethod;
        private System.Windows.Forms.RadioButton rbWeb;
        private System.Windows.Forms.RadioButton rbPC;
        private System.Windows.Forms.RadioButton rbLib;
        private System.Windows.Forms.MaskedTextBox mtxbWeb;
        private System.Windows.Forms.Label lbGSECode;
        private FileDirectoryBar fileDirectoryBar;
        private System.Windows.Forms.ImageList imglsWeb;
        private System.Windows.Forms.ImageList imglsPC;
        private System.Windows.Forms.ImageList imglsLib;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Label lbOptions;
        private System.Windows.Forms.CheckBox chbGetGPL;
        private System.Windows.Forms.GroupBox gbGetGPL;
        private System.Windows.Forms.CheckBox chbGetRaw;
        private System.Windows.Forms.GroupBox gbGetRaw;
        private System.Windows.Forms.RadioButton rbGetGPLLib;
        private System.Windows.Forms.ImageList imglsLibSmall;
        private System.Windows.Forms.RadioButton rbGetGPLPC;
        private System.Windows.Forms.ImageList imglsPCSmall;
        private System.Windows.Forms.RadioButton rbGetGPLWeb;
        private System.Windows.Forms.ImageList imglsWebSmall;
        private System.Windows.Forms.RadioButton rbGetAnnotLib;
        private System.Windows.Forms.RadioButton rbGetAnnotWeb;
        private System.Windows.Forms.RadioButton rbGetAnnotPC;
        private ButtonForPages bLoad;
        private System.Windows.Forms.Button bOptions;
        private System.Windows.Forms.Panel panelTypeWeb;
        private System.Windows.Forms.RadioButton rbUseGDS;
        private System.Windows.Forms.RadioButton rbUseGSE;
        private System.Windows.Forms.Button bSelectLib;
        private System.Windows.Forms.Label lbLibID;
        private System.Windows.Forms.Label lbLibTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls and loads the image lists and localized layout from resources. Each
        /// image list has index 0 unchecked and index 1 checked, as the styling and hover handlers
        /// expect. The event handlers used above are wired here, and the web series, web platform
        /// and web annotation radios start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreAnalysisSeries));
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
            this.panelTypeWeb.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.gbGetRaw.SuspendLayout();
            this.gbGetGPL.SuspendLayout();
            this.SuspendLayout();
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
            this.rbUseGSE.Click += new System.EventHandler(this.rbUseGSE_Click);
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
            this.fileDirectoryBar.BackColor = System.Drawing.Color.Transparent;
            this.fileDirectoryBar.ExtensionFilter = "Series File|*.txt;*.txt.gz;*.soft;*.soft.gz|Todos os Arquivos|*.*";
            resources.ApplyResources(this.fileDirectoryBar, "fileDirectoryBar");
            this.SetHelpTextEnglish(this.fileDirectoryBar, "");
            this.SetHelpTextPtBR(this.fileDirectoryBar, "");
            this.fileDirectoryBar.Name = "fileDirectoryBar";
            this.fileDirectoryBar.OpenFileDialogResultsOK += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
            this.fileDirectoryBar.TextBoxClicked += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
            this.fileDirectoryBar.Click += new System.EventHandler(this.fileDirectoryBar_TextBoxClicked);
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
            this.bOptions.Image = ((System.Drawing.Image)(global::GEAP.Properties.Resources.OptionsList));
            resources.ApplyResources(this.bOptions, "bOptions");
            this.bOptions.Name = "bOptions";
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // bLoad
            // 
            this.bLoad.BorderColorBlendType = ButtonForPages.BlendType.Darken;
            this.bLoad.BorderColorChecked = System.Drawing.Color.LightGreen;
            this.bLoad.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bLoad.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bLoad.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bLoad.BorderColorPushed = System.Drawing.Color.Gray;
            this.bLoad.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bLoad, "bLoad");
            this.bLoad.FillWithBorderTemplate = true;
            this.bLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bLoad, "Initiates pre-analysis");
            this.SetHelpTextPtBR(this.bLoad, "Clique para iniciar pré-análise");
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
            this.bLoad.SettingPage += new System.EventHandler<PageChangeEventArgs>(this.bLoad_SettingPage);
            // 
            // rbLib
            // 
            resources.ApplyResources(this.rbLib, "rbLib");
            this.rbLib.BackColor = System.Drawing.Color.Transparent;
            this.rbLib.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.rbLib.FlatAppearance.BorderSize = 2;
            this.rbLib.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            this.rbPC.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            this.rbWeb.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            // PreAnalysisSeries
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbLibTitle);
            this.Controls.Add(this.lbLibID);
            this.Controls.Add(this.bSelectLib);
            this.Controls.Add(this.panelTypeWeb);
            this.Controls.Add(this.bOptions);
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
            this.panelTypeWeb.ResumeLayout(false);
            this.panelTypeWeb.PerformLayout();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.gbGetRaw.ResumeLayout(false);
            this.gbGetGPL.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
