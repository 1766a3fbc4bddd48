/*
 * Collects sample sources for a pre-analysis from three tabs and turns them into a new analysis
 * session: GSM codes typed or pasted for web download, local files in a grid, and checked library
 * entries in a tree. Checkboxes and radio buttons pick how platform (GPL) and raw annotation data
 * are obtained. Pressing load creates a session, stores those choices and adds local paths as
 * inputs. A loading window then copies local files, downloads web samples in parallel and checks
 * the inputs, and the result is finalized into the overview page. The reload button instead
 * re-selects the checked input files of the current session, and image-index handlers keep the
 * radio-button and tab icons showing their state.
 */
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Enums;
using GEAP.Forms.Dialog;
using static GEAP.Forms.Dialog.LoadingWindow;
using GEAP.Forms.Dialog.Options;
using GEAP.Pages.Analyses;
using GEAP.Properties;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Locals.Biobase;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GeapUI.Controls;
using GeapUI.Drawing;
using GeapUI.Paging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GEAP.Pages.PreAnalysis
{
    /// <summary>
    /// Represents a pre-analysis page where samples are loaded according to the user's choices.
    /// </summary>
    public sealed class PreAnalysisSamples : Page
    {
        /// <summary>
        /// Gets the chosen method for data loading of annotations depending on the UI selection.
        /// </summary>
        public LoadMethod AnnotationLoadMethod
        {
            // Raw annotations are only requested when the raw checkbox is ticked; the radio
            // buttons are then read in the order library, local, web. With the raw box ticked and
            // neither the library nor the local button checked, the result is WEB; with the box
            // unticked it is None whatever the radio buttons show.
            get
            {
                // None here is what runGeneralPreAnalysis reads as "not raw", so it selects SOFT
                // downloads instead of raw archives.
                if (chbGetRaw.Checked)
                {
                    if (rbGetAnnotLib.Checked) { return LoadMethod.LIB; }
                    if (rbGetAnnotPC.Checked) { return LoadMethod.PC; }
                    return LoadMethod.WEB;
                }
                return LoadMethod.None;
            }
        }

        /// <summary>
        /// Stays null until a local annotation selection is confirmed; afterwards it keeps the last
        /// non-empty selection, which also seeds the file name shown in the next file dialog and is
        /// added to the session inputs when the annotation method is PC.
        /// </summary>
        private HashSet<string> _annotFiles;

        /// <summary>
        /// Gets the chosen method for platform data loading depending on the UI selection.
        /// </summary>
        public LoadMethod PlatformLoadMethod
        {
            // Same decision as AnnotationLoadMethod but driven by the GPL checkbox, which the
            // designer leaves checked, so with default controls this returns WEB.
            get
            {
                if (chbGetGPL.Checked)
                {
                    if (rbGetGPLLib.Checked) { return LoadMethod.LIB; }
                    if (rbGetGPLPC.Checked) { return LoadMethod.PC; }
                    return LoadMethod.WEB;
                }
                return LoadMethod.None;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the user checked to load data from the library.
        /// </summary>
        public bool SamplesGetLib
        {
            // True as soon as one library node is checked; the tree is only filled the first time
            // the library tab is selected, so before that this is false.
            get { return libGeoTreeView.LibEntryNodes.Any(ln => ln.Checked); }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the user included files to be loaded from a local computer.
        /// </summary>
        public bool SamplesGetPC
        {
            // Each grid row is one local file, with its full path in column 1.
            get { return dgItemsPC.RowCount > 0; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the user included GSM codes for resources to be loaded from the web.
        /// </summary>
        public bool SamplesGetWeb
        {
            // Counts the GSM codes in the web list box; any code at all makes the session use the
            // web array load method.
            get { return lsbWeb.Items.Count > 0; }
        }

        /// <summary>
        /// Set once the library tree has been filled, so later visits to the library tab do not
        /// reload it.
        /// </summary>
        private bool _itemsLoaded;

        #region Fields for optimization control
        /// <summary>
        /// _platformFile receives the path confirmed in testLocalGPL and is added to the session
        /// inputs when the platform method is PC; it stays an empty string until a file is
        /// confirmed.
        /// </summary>
        private string _platformFile = String.Empty, _seriesID = String.Empty, _seriesPath = String.Empty;
        #endregion

        #region Methods for Page opening

        /// <summary>
        /// Initializes a <see cref="PreAnalysisSamples"/> page.
        /// </summary>
        /// <param name="Title">The title of this UI page.</param>
        /// <param name="ShortTitle">The short title of this UI page.</param>
        /// <param name="ParentControl">The control that contains this page.</param>
        public PreAnalysisSamples(string Title, string ShortTitle, PageControl ParentControl)
            : base(Title, ShortTitle, ParentControl)
        {
            // The designer code must run first, because every handler and property of this page
            // reads the controls it creates.
            InitializeComponent();
            // Double buffering on the tab control, paired with the suspend/resume calls in the tab
            // handlers, keeps icon changes from flickering.
            tabControlSamples.SetDoubleBuffered();
        }

        /// <summary>
        /// Raises the Load event to set default UI options.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // On platforms other than Windows the masked box gets focus with its caret placed
            // after the prefix, and every radio button that has an image list also gets paintRb,
            // which draws its current image directly.
            if (!Compatibility.IsWindows)
            {
                mtxbWeb.Focus();
                mtxbWeb_Click(mtxbWeb, EventArgs.Empty);
                foreach (RadioButton crb in GetAllControls<RadioButton>().Where(crb => crb.ImageList != null))
                {
                    crb.Paint += paintRb;
                }
            }
            // The reload button depends on the current session, so it is refreshed every time the
            // page loads.
            updateReload();
        }
        #endregion

        #region Input operations

        /// <summary>
        /// Displays a dialog window for user selection of files to be processed on PreAnalysis.
        /// </summary>
        /// <returns>A hash set of strings containing the full name paths of the selected files.</returns>
        private HashSet<string> dialogGetSupportedFiles()
        {
            // Returns an empty set when the dialog is cancelled, which rbGetAnnotPC_CheckedChanged
            // treats as "no new choice".
            var result = new HashSet<string>();
            // The first previously chosen annotation file, or an empty name, is preselected so
            // that reopening the dialog starts from the same place.
            using (var ofd = new OpenFileDialog
            {
                FileName = _annotFiles?.FirstOrDefault() ?? "",
                RestoreDirectory = true,
                Filter = MainWindow.FileTypeManager.GetExtensionsForDialogsFilter(),
                Multiselect = true
            })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in ofd.FileNames) { result.Add(file); }
                }
            }
            return result;
        }

        /// <summary>
        /// Displays a dialog window for user selection of type and file to be loaded as GPL.
        /// </summary>
        private void testLocalGPL()
        {
            // The filter offers platform text and SOFT files first and all files second; both
            // labels follow the current language.
            using (OpenFileDialog ofd = new OpenFileDialog
            {
                RestoreDirectory = true,
                Filter = LanguageManaging.Eng("Arquivos de Plataforma", "Platform Files") + "|*.txt;*.soft|"
                    + LanguageManaging.Eng("Todos os arquivos", "All Files") + "|*.*"
            })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string file = ofd.FileName;
                    // Only a confirmed choice overwrites the stored platform path, so a cancel
                    // keeps any earlier value.
                    _platformFile = file;
                }
                else
                {
                    // On cancel the GPL method falls back to web, and the local button's image is
                    // reset to index 0 so it no longer looks selected.
                    rbGetGPLWeb.Checked = true;
                    rbGetGPLWeb.Focus();
                    rbGetGPLPC.Checked = false;
                    rbGetGPLPC.ImageIndex = 0;
                }
            }
        }
        #endregion

        #region Sample retrieving and editing operations

        /// <summary>
        /// Copies the input files to the input directory, updating progress.
        /// </summary>
        /// <param name="args">The <see cref="LoadingWindow.ProcessArgs"/> for that process.</param>
        /// <returns>A <see cref="DialogResult"/> instance indicating the outcome of the process.</returns>
        private DialogResult copyInputFiles(LoadingWindow.ProcessArgs args)
        {
            // Runs inside the loading window; it reports half progress, copies the session's input
            // files and returns OK, and any exception from the copy goes back to the loading
            // window.
            args.ReportWorkProgress(50, LanguageManaging.Eng("Copiando dados...", "Copying data..."));
            CurrentSession.CopyFilesToInputDir();
            return DialogResult.OK;
        }

        /// <summary>
        /// Adds the specified files to the list box of local files.
        /// </summary>
        /// <param name="files">An array containing the file paths to be added.</param>
        private void addPCFiles(IEnumerable<string> files)
        {
            // Existing paths from column 1 and the new files are merged in a HashSet, so exact
            // duplicate path strings collapse. For example, a grid holding a.txt plus dropped
            // a.txt and b.txt ends with two rows.
            HashSet<string> allPaths = new HashSet<string>(dgItemsPC.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()));
            foreach (var file in files)
            {
                allPaths.Add(file);
            }
            // The grid is rebuilt from the set, so row order follows the set's enumeration rather
            // than the order in which files were added.
            dgItemsPC.Rows.Clear();
            foreach (string file in allPaths)
            {
                // Column 0 shows only the file name; column 1 keeps the full path that later code
                // reads back.
                dgItemsPC.Rows.Add(Path.GetFileName(file), file);
            }
        }

        /// <summary>
        /// Adds the local sample, platform and annotation files chosen by the user to the current session.
        /// </summary>
        /// <param name="e">The same PageChangeEventArgs for the page, cancelled when an error occurs.</param>
        private void localPCFilesLoad(PageChangeEventArgs e)
        {
            // Runs before runGeneralPreAnalysis so that copyInputFiles and CheckInputFiles already
            // see these paths in the session.
            AnalysisSession session = CurrentSession;
            try
            {
                // Every path in column 1 of the grid becomes a session input file.
                if (SamplesGetPC)
                {
                    foreach (string path in dgItemsPC.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()))
                    {
                        session.InputFiles.Add(path);
                    }
                }
                // The stored platform path is added only when the session's platform method is PC.
                if (session.PlatformLoadMethod == LoadMethod.PC)
                {
                    session.InputFiles.Add(_platformFile);
                }
                // Annotation files are added only when the method is PC and at least one file was
                // chosen.
                if (session.AnnotLoadMethod == LoadMethod.PC && !_annotFiles.IsNullOrEmpty())
                {
                    foreach (string annotFile in _annotFiles)
                    {
                        session.InputFiles.Add(annotFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while adding paths shows a generic error and cancels the page
                // change.
                LocalMethods.ShowGenericError(ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs the pre-analysis for samples using the web, PC, Excel, or library as the sample site.
        /// </summary>
        /// <param name="e">The same PageChangeEventArgs for the page (used when the [Back] button is shown and pressed).</param>
        private void runPreAnalysis(PageChangeEventArgs e)
        {
            // For pre-analysis, a new session will be loaded, as it is an independent operation.
            CreateNewSession(out AnalysisSession session);

            // The PreAnalysisType and LoadMethods are set for this preanalysis operation.
            session.PreAnalysisType = PreAnalysisType.BySamples;
            // Any GSM code in the web list makes the arrays load from the web; otherwise PC is
            // used, including when only library entries are checked.
            session.ArrayLoadMethod = SamplesGetWeb ? LoadMethod.WEB : LoadMethod.PC;
            session.PlatformLoadMethod = PlatformLoadMethod;
            session.AnnotLoadMethod = AnnotationLoadMethod;

            // For local PC analysis, the respective files are loaded early in the session, to ensure optimizations in loading.
            localPCFilesLoad(e);

            // The arrays, GPL file and raw data (if required) are fetched and PreAnalysisSeries is set.
            runGeneralPreAnalysis(e);
        }

        /// <summary>
        /// Runs the pre-analysis for samples using the web, PC, or library as the sample site (version for [Undo/Back] operations).
        /// </summary>
        /// <param name="e">The same PageChangeEventArgs for the page (used when the [Back] button is shown and pressed).</param>
        private void runGeneralPreAnalysis(PageChangeEventArgs e)
        {
            // The session is the one created by runPreAnalysis; isRaw decides between raw archive
            // links and SOFT records for every GSM.
            AnalysisSession session = CurrentSession;
            bool isRaw = session.AnnotLoadMethod != LoadMethod.None;
            // The set is filled on the UI thread; the download work below only reads this copy,
            // never the list box.
            HashSet<string> inputWebGSMs = new HashSet<string>(lsbWeb.Items.Cast<string>()); // Collect GSMs before async

            // Filled only by the last queued work; while it stays null no input files are selected
            // or loaded.
            HashTree<string, InputFile> groups = null;
            
            // Set cancel true for now, so that "Back" operations from inside the series loading jump 2 pages.
            e.Cancel = true;

            // Works are only queued here, and their results are used after ShowDialog returns.
            using (LoadingWindow lw = new LoadingWindow())
            {
                // Checked library entries go straight into the session, with no work queued for
                // them.
                if (SamplesGetLib)
                {
                    foreach (var libFile in libGeoTreeView.LibEntryNodes.Where(ln => ln.Checked).Select(l => l.LibEntry))
                    {
                        session.InputLibFiles.Add(libFile);
                    }
                }

                if (SamplesGetPC)
                {
                    // Local files are copied only when the grid has rows, with a weight of 10.
                    lw.AddWork(copyInputFiles, false, 10);
                }

                if (SamplesGetWeb)
                {
                    // The download work has a weight of 100 and turns any exception into Abort,
                    // keeping the exception in LastException for the loading window.
                    lw.AddWebWork(args =>
                    {
                        try
                        {
                            // Maps each download link to its GSM code: a raw FTP directory link
                            // when isRaw, otherwise a full SOFT HTTP link. ToDictionary throws if
                            // two codes produce the same link.
                            Dictionary<string, string> dicPathGsm = inputWebGSMs.Select(gsm => (
                                    isRaw ? GeoWeb.GetFtpDirectoryLinkFromID(gsm, true) : GeoWeb.GetHttpLinkFromID(gsm, GeoRecordFormat.SOFT, GeoRecordAmount.Full, GeoRecordTarget.Self),
                                    gsm
                                 )).ToDictionary(kv => kv.Item1, kv => kv.Item2); // Paths dictionaries when comparing the GSM codes

                            // Half progress is reported before the first download starts.
                            args.ReportWorkProgress(50, LanguageManaging.Eng("Baixando amostras...", "Downloading samples..."));

                            // Ensuring no invalid samples will compromise the list of samples
                            object infoLock = new object(), downLock = new object();
                            // i counts finished samples for the progress text; total is the number
                            // of links.
                            int i = 0, total = dicPathGsm.Count;

                            // The parallelism comes from the MaxSimultaneousDownloads setting,
                            // clamped so it is at least 1; a stored 0 therefore runs the downloads
                            // one at a time.
                            Parallel.ForEach(dicPathGsm, new ParallelOptions { MaxDegreeOfParallelism = (int)MathHelper.Clamp(Settings.Default.MaxSimultaneousDownloads, 1M, int.MaxValue) }, kv =>
                            {
                                string calcPath = null;
                                // The target path is built and the file downloaded under downLock.
                                // A null result from GetHttpFtpFiles counts as a failed sample and
                                // throws an exception that names it.
                                downLock.LockTaskTimed(() =>
                                {
                                    // The name ends in _family.soft unless the link already ends
                                    // in .tar, and raw downloads get a .tar suffix.
                                    calcPath = InputFile.DefaultDownloadDirectory + "/" + kv.Value + kv.Value.MinimizeSurroundingsPath(1, "/") + (kv.Key.EndsWith(".tar") ? "" : "_family.soft") + (isRaw ? ".tar" : "");
                                    if (GeoWeb.GetHttpFtpFiles(kv.Key, calcPath) == null)
                                    {
                                        throw new InvalidGEOSampleException(LanguageManaging.CurrentLanguage, kv.Value.MinimizeSurroundingsPath(1, LanguageManaging.Eng(@"A amostra ", @"The sample ")));
                                    }
                                });
                                // Raw samples stop here, so they skip the series lookup, the
                                // rename and the progress updates below.
                                if (isRaw) { return; }

                                // If not raw, proceed to fetch additional information from the GSE containing the GSM
                                string seriesID = null, seriesLink = null;
                                // The series containing the GSM and its quick SOFT link are
                                // resolved under infoLock, with the extra arguments 1 and a
                                // five-second TimeSpan.
                                infoLock.LockTaskTimed(() =>
                                {
                                    seriesID = GeoWeb.GetNonRawSeriesIDForGSM(kv.Value);
                                    seriesLink = GeoWeb.GetHttpLinkFromID(seriesID, GeoRecordFormat.SOFT, GeoRecordAmount.Quick, GeoRecordTarget.Self);
                                }, 1, TimeSpan.FromSeconds(5));
                                string seriesPath = InputFile.DefaultDownloadDirectory + "/" + seriesID + "_family.soft";
                                // A failed series download throws a database exception naming both
                                // the series and the sample.
                                if (GeoWeb.GetHttpFtpFiles(seriesLink, seriesPath, false) == null)
                                {
                                    throw new GeoDatabaseException($"GSE{seriesID} (GSM{kv.Value})");
                                }
                                // Samples from a super series are rejected, which aborts the whole
                                // download work.
                                if (GeoWeb.CheckSeriesSuperByPath(seriesPath, out _))
                                {
                                    throw new InvalidGEOSampleException(LanguageManaging.CurrentLanguage, LanguageManaging.Eng("A amostra GSM{0} pertence a uma GSE Super Série", "The sample GSM{0} belongs to a Super Series GSE"));
                                }
                                else
                                {
                                    // The platform ID for this GSM is read from the series file,
                                    // and the downloaded file is renamed under downLock. The first
                                    // kv.Value.Length + 1 characters of the file name are replaced
                                    // with the platform ID and an underscore.
                                    lock (downLock)
                                    {
                                        // Replace *_family.soft for _family.soft with the appropriate GSE
                                        string platformIDString = PreAnalysisSeries.GetPlatformTagsFromSoft(seriesPath)[kv.Value][0];
                                        File.Move(calcPath, Path.GetDirectoryName(calcPath) + "/" + platformIDString + '_' + Path.GetFileName(calcPath).Substring(kv.Value.Length + 1));
                                    }
                                }
                                // Because raw samples return earlier, only the non-raw divisor 120
                                // is reached here; for 4 samples each step is 100 / 120 / 4, about
                                // 0.21.
                                args.ProgressReportStep(100.0 / (isRaw ? 100.0 : 120.0) / total);
                                // The counter increment and the progress text are done under
                                // infoLock so parallel workers report distinct counts, for example
                                // [3/4].
                                lock(infoLock) { args.ReportWorkProgress(100.0 / (isRaw ? 100.0 : 120.0), String.Format(LanguageManaging.Eng("Baixando amostras... [{0}/{1}]", "Downloading samples... [{0}/{1}]"), ++i, total)); }

                            });
                            // After every download finishes, each file in the download
                            // subdirectory named after a GSM becomes a session input.
                            foreach (string gsm in inputWebGSMs)
                            {
                                foreach (string file in Directory.GetFiles(Path.Combine(InputFile.DefaultDownloadDirectory, gsm)))
                                    session.InputFiles.Add(file);
                            }
                            return DialogResult.OK;
                        }
                        catch (WebException we)
                        {
                            // For web errors the WebException status becomes the exception title
                            // before the work aborts.
                            args.LastException = we;
                            args.LastException.SetExceptionTitle(we.Status.ToString());
                            return DialogResult.Abort;
                        }
                        catch (Exception generalWEX)
                        {
                            args.LastException = generalWEX;
                            return DialogResult.Abort;
                        }
                    }, 100);
                }

                // The input check is always queued, with a weight of 50, so library-only and
                // local-only runs still produce the groups.
                lw.AddWebWork(args => {
                    groups = session.CheckInputFiles(args, lw);
                    return DialogResult.OK;
                }, 50);

                // Files are selected and loaded only when the loading window ends with OK and the
                // check produced groups; otherwise the page change stays cancelled.
                if (lw.ShowDialog() == DialogResult.OK && groups != null)
                {
                    session.SelectAndLoadInputFiles(groups, e);
                }
            }
        }

        /// <summary>
        /// Adds the selected files from the OpenFileDialog to the list box of local files.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void bPCAdd_Click(object sender, EventArgs e)
        {
            // Uses the same supported-extension filter as the annotation dialog and allows
            // multiple files.
            using (var ofd = new OpenFileDialog
            {
                RestoreDirectory = true,
                Filter = MainWindow.FileTypeManager.GetExtensionsForDialogsFilter(),
                Multiselect = true
            })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Goes through addPCFiles, so files already in the grid are not added twice.
                    addPCFiles(ofd.FileNames);
                }
            }
            // Runs even after a cancelled dialog, so the load button always reflects the current
            // counts.
            bLoadUpdate();
        }

        /// <summary>
        /// Removes the selected files from the list box of local files.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void bPCRemove_Click(object sender, EventArgs e)
        {
            // Nothing is removed when no row is selected, but the load button is still refreshed.
            if (dgItemsPC.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgItemsPC.SelectedRows)
                {
                    dgItemsPC.Rows.RemoveAt(row.Index);
                }
                dgItemsPC.ClearSelection();
            }
            bLoadUpdate();
        }
        #endregion

        /// <summary>
        /// Works out where an image of imgSize sits inside bounds for the given alignment; the
        /// first switch sets the row and the second the column. For example, with a 100×40 bounds
        /// whose Center() gives (50,20) and a 16×16 image, MiddleRight yields (84,12).
        /// </summary>
        private Rectangle alignToImgRectangle(ContentAlignment align, Rectangle bounds, Size imgSize)
        {
            int x = 0, y = 0;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    // Top alignments put the image at y = 0; this matches the bounds only when
                    // they start at the origin, as ClientRectangle does in paintRb.
                    y = 0;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // Middle rows centre vertically: half the image height is subtracted from the
                    // centre Y.
                    y = bounds.Center().Y - imgSize.Height / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    // Bottom rows align the image's lower edge with the bounds' lower edge.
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
                    // Centre columns subtract half the image width from the centre X.
                    x = bounds.Center().X - imgSize.Width / 2;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    // Right columns align the image's right edge with the bounds' right edge.
                    x = bounds.Right - imgSize.Width;
                    break;
            }
            return new Rectangle(x, y, imgSize.Width, imgSize.Height);
        }

        /// <summary>
        /// Clears the list box of samples from the GEO.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void apagarTudoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the web list also disables the load button directly, without recounting
            // local or library items.
            lsbWeb.Items.Clear();
            bLoad.Enabled = false;
        }

        /// <summary>
        /// Adds the specified GSM code to the list box of samples from the GEO.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void bAdd_Click(object sender, EventArgs e)
        {
            // A code is added only if the masked text has at least six characters and is not
            // already in the list; shorter or repeated entries are ignored without a message.
            if (mtxbWeb.Text.Length >= 6 && !lsbWeb.Items.Contains(mtxbWeb.Text))
            {
                lsbWeb.Items.Add(mtxbWeb.Text);
                // After clearing, the caret is placed again when the box is focused, so typing
                // resumes after the prefix.
                mtxbWeb.Clear(); if (mtxbWeb.Focused) mtxbWeb_Click(mtxbWeb, null);
                bLoadUpdate();
            }
        }

        /// <summary>
        /// Initiates the PreAnalysis operations.
        /// </summary>
        private void bLoad_SettingPage(object sender, PageChangeEventArgs e)
        {
            // Runs the whole pre-analysis, then finalizes it into the target page.
            runPreAnalysis(e);
            finalizeLocalPreAnalysis(e);
        }

        /// <summary>
        /// Determines whether or not the PreAnalysis button should be enabled based on the UI selection.
        /// </summary>
        private void bLoadUpdate()
        {
            // Needs more than one item across all three sources; the library count stops at 2,
            // since only "more than one" matters. For example, one web code alone leaves the
            // button disabled, while one web code and one checked library entry enable it.
            bLoad.Enabled = (lsbWeb.Items.Count + dgItemsPC.RowCount + libGeoTreeView.LibEntryNodes.Where(ln => ln.Checked).Take(2).Count()) > 1;
        }

        /// <summary>
        /// Opens the options screen for samples PreAnalysis.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void bOptions_Click(object sender, EventArgs e)
        {
            // The options dialog is modal and its result is ignored; it is disposed when it
            // closes.
            using (SamplesOptions so = new SamplesOptions())
            {
                so.ShowDialog();
            }
        }

        /// <summary>
        /// Reloads the checked input files of the last session, or cancels the page change when there are none.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The PageChangeEventArgs for the page.</param>
        private void bReload_SettingPage(object sender, PageChangeEventArgs e)
        {
            // The page change is cancelled when there is no analysis session or none of its input
            // files is checked.
            if (!(CurrentSession is AnalysisSession session) || !session.AllCheckedInputFiles.Any())
            {
                e.Cancel = true;
                return;
            }
            // The session re-selects its checked inputs and the result goes through the same
            // finalization as a fresh load.
            session.SelectAndReloadInputFiles(e);
            finalizeLocalPreAnalysis(e);
        }

        /// <summary>
        /// Removes the selected GSM codes from the list box of samples from the GEO.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void bRemove_Click(object sender, EventArgs e)
        {
            // Requires a selection; the indices are walked from last to first so each removal
            // leaves the remaining indices valid.
            if (lsbWeb.SelectedIndex >= 0 && lsbWeb.SelectedIndices.Count > 0)
            {
                for (int i = lsbWeb.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    lsbWeb.Items.RemoveAt(lsbWeb.SelectedIndices[i]);
                }
                lsbWeb.ClearSelected();
            }
            bLoadUpdate();
        }

        /// <summary>
        /// Changes visibility of files options.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void chbGetRaw_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the group also raises EnabledChanged on its radio buttons, so their images
            // are recomputed.
            gbGetRaw.Enabled = chbGetRaw.Checked;
        }

        /// <summary>
        /// Changes visibility of platform options.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void chbGetGPL_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the raw checkbox, for the platform group.
            gbGetGPL.Enabled = chbGetGPL.Checked;
        }

        /// <summary>
        /// Toggles the specified image index of the RadioButton that triggered the event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void Check_Changed_Enabled(object sender, EventArgs e)
        {
            // Image 1 is shown only when the button is both enabled and checked; any other state
            // shows image 0.
            if (sender is RadioButton)
            {
                RadioButton rb = (RadioButton)sender;
                rb.ImageIndex = rb.Enabled && ((RadioButton)sender).Checked ? 1 : 0;
            }
        }

        /// <summary>
        /// Tries to paste a supported GSM code list format from the clipboard.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void colarListaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clipboard text is split on spaces, tabs and line breaks, and each token is
            // stripped of surrounding quotes and whitespace.
            foreach (string gsmCode in Clipboard.GetText().Split(new string[] { " ", "\r", "\n", "\t" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string gsmCodeFormatted = gsmCode.Trim(new char[] { ' ', '\n', '\r', '\t', '"', '\'' });
                // A token counts as a code when it starts with GSM in any case, is 6 to 10
                // characters long and parses as an int after the first three characters. For
                // example, "gsm1234" becomes GSM1234, while GSM12 is too short.
                if (gsmCodeFormatted.ToUpper().StartsWith("GSM") && gsmCodeFormatted.Length >= 6 && gsmCodeFormatted.Length <= 10 && int.TryParse(gsmCodeFormatted.Substring(3), out int i))
                {
                    // Codes are stored in upper case, so pasting gsm1234 and GSM1234 yields one
                    // entry.
                    if (!lsbWeb.Items.Contains(gsmCodeFormatted.ToUpper())) { lsbWeb.Items.Add(gsmCodeFormatted.ToUpper()); }
                }
            }
            // This enables the load button when any web or local item exists, without the count
            // used by bLoadUpdate.
            bLoad.Enabled = lsbWeb.Items.Count > 0 || dgItemsPC.RowCount > 0;
        }

        /// <summary>
        /// Detects whether or not the clipboard contains a supported GSM code list.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        private void contextMenuStripPaste_Opening(object sender, CancelEventArgs e)
        {
            // The paste item is enabled only if the clipboard holds text that contains GSM in
            // upper or lower case and at least one token passes the same format test as pasting.
            if (Clipboard.ContainsText())
            {
                // Only the exact spellings GSM and gsm pass this first check; a mixed-case prefix
                // alone leaves the item disabled.
                if (Clipboard.GetText().Contains("GSM") || Clipboard.GetText().Contains("gsm"))
                {
                    string[] gsms = Clipboard.GetText().Split(new string[] { " ", "\n", "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    bool canPaste = false; int i;
                    foreach (string gsmCode in gsms)
                    {
                        if (gsmCode.ToUpper().StartsWith("GSM") && gsmCode.Length >= 6 && gsmCode.Length <= 10 && int.TryParse(gsmCode.Substring(3), out i))
                        {
                            canPaste = true; break;
                        }
                    }
                    // Returns early so the final line cannot overwrite the result of the token
                    // check.
                    colarListaToolStripMenuItem.Enabled = canPaste; return;
                }
            }
            colarListaToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Enables the files dropped on the list box of local files to be included if they are local.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="System.Windows.Forms.DragEventArgs"/> that contains the event data.</param>
        private void dgItemsPC_DragDrop(object sender, DragEventArgs e)
        {
            // Only file-drop data arrives as a string array; other drop contents are ignored.
            if (e.Data.GetData(DataFormats.FileDrop) is string[] entireFiles)
            {
                addPCFiles(entireFiles);
                bLoadUpdate();
            }
        }

        /// <summary>
        /// Detects whether the file drop operand contains only files (and not strings).
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="System.Windows.Forms.DragEventArgs"/> that contains the event data.</param>
        private void dgItemsPC_DragEnter(object sender, DragEventArgs e)
        {
            // Without this effect the grid would refuse the drop, and DragDrop would never fire.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Accepts the finalized PreAnalysis of samples, by finalizing the <see cref="PreAnalysisSeries"/>.
        /// </summary>
        /// <param name="e">The same PageChangeEventArgs for the Page (used when the [Back] button is shown and pressed).</param>
        private void finalizeLocalPreAnalysis(PageChangeEventArgs e)
        {
            // Finalization is delegated only when the current session is an analysis session; the
            // page change args can be cancelled there.
            if (CurrentSession is AnalysisSession session)
            {
                PreAnalysisSeries.FinalizePreAnalysis(e, session);
            }
            // The reload button is refreshed whether or not finalization succeeded.
            updateReload();
            // The overview renders its data only when the change went ahead and the target page is
            // an overview.
            if (!e.Cancel && e.TargetPage is AnalysisOverview ao) ao.RenderGeoInfo();
        }

        /// <summary>
        /// Updates the selection of files to be downloaded when library entries are checked or unchecked.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="TreeViewEventArgs"/> that contains the event data.</param>
        private void libGeoTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checking or unchecking a library entry changes the item count behind the load
            // button.
            bLoadUpdate();
        }

        /// <summary>
        /// Prohibits checking nodes that are not library entries.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="TreeViewCancelEventArgs"/> that contains the event data.</param>
        private void libGeoTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Only library entry nodes may be checked, so group nodes in the tree never count as
            // selected samples.
            e.Cancel = !(e.Node is LibGeoTreeViewNode);
        }

        /// <summary>
        /// Toggles the highlight state to the RadioButtons for ImageListStyle.ColoredFrame.
        /// </summary>
        /// <param name="sender">See "Windows.Forms.Control.MouseEnter".</param>
        /// <param name="e">See "Windows.Forms.Control.MouseEnter".</param>
        private void Load_MouseEnter(object sender, EventArgs e)
        {
            // Hovering shows the selected image on an unselected button.
            if (sender is RadioButton trb && trb.ImageIndex == 0)
            {
                trb.ImageIndex = 1;
            }
        }

        /// <summary>
        /// Toggles the highlight state to the RadioButtons for ImageListStyle.ColoredFrame.
        /// </summary>
        /// <param name="sender">See "Windows.Forms.Control.MouseLeave".</param>
        /// <param name="e">See "Windows.Forms.Control.MouseLeave".</param>
        private void Load_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores image 0 only for unchecked buttons, so a checked button keeps its
            // image.
            if (sender is RadioButton trb && !trb.Checked && trb.ImageIndex == 1)
            {
                trb.ImageIndex = 0;
            }
        }

        /// <summary>
        /// Moves the caret to the position immediately after the workspace of mask placeholders when the masked text box is clicked.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void mtxbWeb_Click(object sender, EventArgs e)
        {
            // A click inside the first three positions moves the caret to position 3. Any other
            // click sends it to the end of the typed characters; for example, with 4 characters
            // assigned, the caret goes to 7.
            if (((MaskedTextBox)sender).SelectionStart < 3)
            {
                ((MaskedTextBox)sender).SelectionStart = 3;
                ((MaskedTextBox)sender).SelectionLength = 0;
            }
            else
            {
                ((MaskedTextBox)sender).SelectionStart = ((MaskedTextBox)sender).MaskedTextProvider.AssignedEditPositionCount + 3;
            }
        }

        /// <summary>
        /// Adds the specified GSM code to the list box of samples from the GEO, when the user pushes the [Enter] key.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        private void mtxbWeb_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses the add button's logic, passing the masked box as sender.
            if (e.KeyCode == Keys.Enter) { bAdd_Click(sender, null); }
        }

        /// <summary>
        /// Paints the images for RadioButtons with colored frame extrapolating the clip rectangle of a paint event arg
        /// </summary>
        /// <param name="sender">The RadioButton.</param>
        /// <param name="pe">The paint operand.</param>
        private void paintRb(object sender, PaintEventArgs pe)
        {
            // Draws the current image over the button's whole client area at its ImageAlign
            // position, so it is not limited to the paint event's clip rectangle.
            if (sender is RadioButton trb && trb.ImageList is ImageList til)
            {
                Size im = til.ImageSize;
                Rectangle bo = trb.ClientRectangle;
                Rectangle io = alignToImgRectangle(trb.ImageAlign, bo, im);
                til.Draw(pe.Graphics, io.X, io.Y, io.Width, io.Height, trb.ImageIndex);
            }
        }

        /// <summary>
        /// Paints the options panel border.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        private void panelOptions_Paint(object sender, PaintEventArgs e)
        {
            // Offset then Inflate(-1,-1) moves the rectangle down and right by 2 and shrinks it by
            // 2; for a (0,0,200,100) clip it draws at (2,2,198,98).
            var cr = e.ClipRectangle;
            cr.Offset(1, 1);
            cr.Inflate(-1, -1);
            e.Graphics.DrawRectangle(Pens.LightGray, cr);
        }

        /// <summary>
        /// Toggles the highlight state to the RadioButtons for ImageListStyle.ColoredFrame. Adds parse of files.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void rbGetAnnotPC_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the local annotation button opens the file dialog straight away.
            if (rbGetAnnotPC.Checked)
            {
                var files = dialogGetSupportedFiles();
                // A non-empty selection replaces the earlier one; an empty one keeps the earlier
                // files.
                if (files.Any()) { _annotFiles = files; }
                else if (_annotFiles.IsNullOrEmpty())
                {
                    // With no files chosen now or before, the web button is checked instead, so
                    // the local method is never left without files.
                    rbGetAnnotWeb.Checked = true;
                    rbGetAnnotWeb.Focus();
                }
            }
            // The image state is updated as for the other radio buttons, whatever the dialog
            // outcome.
            Check_Changed_Enabled(sender, e);
        }

        /// <summary>
        /// Toggles the highlight state to the RadioButtons for ImageListStyle.ColoredFrame.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void rbGetGPLPC_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the local platform button opens the platform file dialog, whose cancel path
            // switches back to web.
            if (rbGetGPLPC.Checked)
            {
                testLocalGPL();
            }
            // The image follows the final checked state, including after a fall back to web.
            Check_Changed_Enabled(sender, e);
        }
        /// <summary>
        /// Changes images when the tab loses focus.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void tabControlSamples_Deselected(object sender, TabControlEventArgs e)
        {
            // Tab images 0–2 are the unselected icons in tab order, so a deselected tab gets the
            // image matching its own index.
            DrawingForms.SuspendDrawing(this);
            (tabControlSamples.TabPages[e.TabPageIndex].ImageIndex) = e.TabPageIndex;
            DrawingForms.ResumeDrawing(this);
        }

        /// <summary>
        /// Changes images when the tab gets focused, and loads the library entries the first time the library tab is opened.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void tabControlSamples_Selected(object sender, TabControlEventArgs e)
        {
            // The selected images sit three positions later, at indices 3–5.
            DrawingForms.SuspendDrawing(this);
            (tabControlSamples.TabPages[e.TabPageIndex].ImageIndex) = e.TabPageIndex + 3;
            // The library is loaded into the tree only the first time the library tab opens, and
            // only if the parent control reports that the library is available.
            if (!_itemsLoaded && tabControlSamples.SelectedTab == tpgLib && ParentPageControl.LoadLibraryIfNotExists(true))
            {
                Classes.Base.Data.DB.Library library = ParentPageControl.CurrentLibrary;
                // Fills the tree with the parent's current library, using the fixed flag set shown
                // here.
                libGeoTreeView.SetLibEntries(library, false, true, true, false, false, false, true);
                _itemsLoaded = true;
            }
            DrawingForms.ResumeDrawing(this);
        }

        /// <summary>
        /// Enabled only when the current session is an analysis session with at least one checked
        /// input file; bReload_SettingPage applies the same test.
        /// </summary>
        private void updateReload()
        {
            bReload.Enabled = CurrentSession is AnalysisSession session
               && session.AllCheckedInputFiles.Any();
        }

        #region Designer

        /// <summary>
        /// Image lists, doc controls and the context menu are created with this container, so
        /// disposing it in Dispose releases them.
        /// </summary>
        private IContainer components;
        private ButtonForPages bLoad;
        private Panel panelOptions;
        private CheckBox chbGetRaw;
        private CheckBox chbGetGPL;
        private GroupBox gbGetRaw;
        private RadioButton rbGetAnnotLib;
        private RadioButton rbGetAnnotWeb;
        private RadioButton rbGetAnnotPC;
        private GroupBox gbGetGPL;
        private RadioButton rbGetGPLLib;
        private RadioButton rbGetGPLPC;
        private RadioButton rbGetGPLWeb;
        private Label lbOptions;
        private Label lbHeader;
        private Label lbLoadMethod;
        private ImageList imglsPCSmall;
        private ImageList imglsLibSmall;
        private ImageList imglsWebSmall;
        private TabControl tabControlSamples;
        private TabPage tpgWeb;
        private TabPage tpgPC;
        private TabPage tpgLib;
        private ImageList imglsTabControl;
        private ListBox lsbWeb;
        private Button bRemove;
        private Button bAdd;
        private MaskedTextBox mtxbWeb;
        private Label lbGSMCode;
        private ContextMenuStrip contextMenuStripPaste;
        private ToolStripMenuItem colarListaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem apagarTudoToolStripMenuItem;
        private Button bPCAdd;
        private DataGridView dgItemsPC;
        private Button bPCRemove;
        private Button bOptions;
        private LibGeoTreeView libGeoTreeView;
        private DataGridViewTextBoxColumn colID;
        private DataGridViewTextBoxColumn colDirectory;
        private DocControl docControlPC;
        private DocControl docControlLib;
        private ButtonForPages bReload;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the container; the base class then disposes the page
            // itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, documentation legends, image lists and event wiring. By default the
        /// GPL box is ticked and both web radio buttons are checked, so PlatformLoadMethod starts
        /// as WEB and AnnotationLoadMethod as None, and both load buttons lead to the overview
        /// page.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DocLegend docLegend1 = new DocLegend();
            DocLegend docLegend2 = new DocLegend();
            DocLegend docLegend3 = new DocLegend();
            DocLegend docLegend4 = new DocLegend();
            DocLegend docLegend5 = new DocLegend();
            DocLegend docLegend6 = new DocLegend();
            DocLegend docLegend10 = new DocLegend();
            DocLegend docLegend11 = new DocLegend();
            DocLegend docLegend7 = new DocLegend();
            DocLegend docLegend8 = new DocLegend();
            DocLegend docLegend9 = new DocLegend();
            DocLegend docLegend12 = new DocLegend();
            DocLegend docLegend13 = new DocLegend();
            DocEmptyArea docEmptyArea1 = new DocEmptyArea();
            DocEmptyArea docEmptyArea2 = new DocEmptyArea();
            DocEmptyArea docEmptyArea3 = new DocEmptyArea();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DocLegend docLegend14 = new DocLegend();
            DocEmptyArea docEmptyArea4 = new DocEmptyArea();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreAnalysisSamples));
            docControlPC = new DocControl(components);
            tpgPC = new TabPage();
            dgItemsPC = new DataGridView();
            colID = new DataGridViewTextBoxColumn();
            colDirectory = new DataGridViewTextBoxColumn();
            bPCRemove = new Button();
            bPCAdd = new Button();
            docControlLib = new DocControl(components);
            tpgLib = new TabPage();
            libGeoTreeView = new LibGeoTreeView();
            panelOptions = new Panel();
            chbGetRaw = new CheckBox();
            chbGetGPL = new CheckBox();
            gbGetRaw = new GroupBox();
            rbGetAnnotLib = new RadioButton();
            imglsLibSmall = new ImageList(components);
            rbGetAnnotWeb = new RadioButton();
            imglsWebSmall = new ImageList(components);
            rbGetAnnotPC = new RadioButton();
            imglsPCSmall = new ImageList(components);
            gbGetGPL = new GroupBox();
            rbGetGPLLib = new RadioButton();
            rbGetGPLPC = new RadioButton();
            rbGetGPLWeb = new RadioButton();
            lbOptions = new Label();
            lbHeader = new Label();
            lbLoadMethod = new Label();
            tabControlSamples = new TabControl();
            tpgWeb = new TabPage();
            bRemove = new Button();
            bAdd = new Button();
            mtxbWeb = new MaskedTextBox();
            lbGSMCode = new Label();
            lsbWeb = new ListBox();
            contextMenuStripPaste = new ContextMenuStrip(components);
            colarListaToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            apagarTudoToolStripMenuItem = new ToolStripMenuItem();
            imglsTabControl = new ImageList(components);
            bOptions = new Button();
            bLoad = new ButtonForPages();
            bReload = new ButtonForPages();
            ((ISupportInitialize)pageDocCtrl).BeginInit();
            ((ISupportInitialize)docControlPC).BeginInit();
            tpgPC.SuspendLayout();
            ((ISupportInitialize)dgItemsPC).BeginInit();
            ((ISupportInitialize)docControlLib).BeginInit();
            tpgLib.SuspendLayout();
            panelOptions.SuspendLayout();
            gbGetRaw.SuspendLayout();
            gbGetGPL.SuspendLayout();
            tabControlSamples.SuspendLayout();
            tpgWeb.SuspendLayout();
            contextMenuStripPaste.SuspendLayout();
            SuspendLayout();
            // 
            // pageDocCtrl
            // 
            pageDocCtrl.ContainingTabPage = tpgWeb;
            pageDocCtrl.CustomID = "prean-samples";
            pageDocCtrl.DocTitle.English = "Samples";
            pageDocCtrl.DocTitle.Portuguese = "Amostras";
            pageDocCtrl.DocumentPath = "refguide/preanalysis/prean-samples";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Presents three alternatives to obtain the input data. These methods are also applicable for GPL and Raw data.";
            docLegend1.Height = 39;
            docLegend1.LabelAlign = ContentAlignment.MiddleLeft;
            docLegend1.LabelBorderColor = Color.White;
            docLegend1.Name = null;
            resources.ApplyResources(docLegend1, "docLegend1");
            docLegend1.Title.English = "Load Methods";
            docLegend1.Width = 300;
            docLegend1.X = 17;
            docLegend1.Y = 93;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Samples are loaded from the internet according to their GSM codes.";
            docLegend2.Height = 35;
            docLegend2.LabelBorderColor = Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Web Items";
            docLegend2.Width = 80;
            docLegend2.X = 16;
            docLegend2.Y = 136;
            docLegend3.AssociatedControl = docControlPC;
            docLegend3.Description.English = "Loads the samples from files located in a specific directory. Any file type can be used as input, as GEAP separates the file formats.";
            docLegend3.Height = 32;
            docLegend3.Hyperlink = "#preansamples-pc";
            docLegend3.LabelBorderColor = Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Local Files";
            docLegend3.Width = 96;
            docLegend3.X = 96;
            docLegend3.Y = 138;
            docLegend4.AssociatedControl = docControlLib;
            docLegend4.Description.English = "Choose one or more samples among the saved library data.";
            docLegend4.Height = 32;
            docLegend4.Hyperlink = "#preansamples-lib";
            docLegend4.LabelBorderColor = Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Library Items";
            docLegend4.Width = 80;
            docLegend4.X = 192;
            docLegend4.Y = 138;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Adds or removes a GSM code from the list.";
            docLegend5.Height = 22;
            docLegend5.LabelBorderColor = Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Add/Remove GSM Code";
            docLegend5.Width = 276;
            docLegend5.X = 29;
            docLegend5.Y = 177;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "List of samples identified by their GSM. The samples in this list will be downloaded from the GEO datasets.";
            docLegend6.Height = 160;
            docLegend6.LabelBorderColor = Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "List of GSM codes";
            docLegend6.Width = 277;
            docLegend6.X = 28;
            docLegend6.Y = 203;
            docLegend10.AssociatedControl = null;
            docLegend10.Description.English = "Loads the additional attribute columns that describe each the microarray probes. This option also loads the Platform metadata from Web or Library when checking these options.";
            docLegend10.Height = 75;
            docLegend10.LabelAlign = ContentAlignment.MiddleLeft;
            docLegend10.LabelBorderColor = Color.White;
            docLegend10.Name = null;
            resources.ApplyResources(docLegend10, "docLegend10");
            docLegend10.Title.English = "Load Probe Information (GPL)";
            docLegend10.Width = 319;
            docLegend10.X = 348;
            docLegend10.Y = 148;
            docLegend11.AssociatedControl = null;
            docLegend11.Description.English = "Indicates preference for analyzing RAW data. It also determines the obtention method for probe-level annotations and package dependencies.";
            docLegend11.Height = 75;
            docLegend11.LabelAlign = ContentAlignment.MiddleLeft;
            docLegend11.LabelBorderColor = Color.White;
            docLegend11.Name = null;
            resources.ApplyResources(docLegend11, "docLegend11");
            docLegend11.Title.English = "Analyze RAW Data";
            docLegend11.Width = 319;
            docLegend11.X = 347;
            docLegend11.Y = 235;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Additional options to load arrays from specific manufacturers.";
            docLegend7.Height = 49;
            docLegend7.LabelBorderColor = Color.White;
            docLegend7.Name = null;
            docLegend7.Redirect.AppendContents = true;
            docLegend7.Redirect.Target = typeof(SamplesOptions);
            docLegend7.Title.English = "Advanced methods of data obtention";
            docLegend7.Width = 122;
            docLegend7.X = 342;
            docLegend7.Y = 325;
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "Restores the checked files from the last session and displays the available options to reload them";
            docLegend8.Description.Portuguese = "Restaura os arquivos carregados e verificados na última sessão e apresenta as opções disponíveis para recarregá-los";
            docLegend8.Height = 47;
            docLegend8.LabelBorderColor = Color.White;
            docLegend8.Name = null;
            docLegend8.Title.English = "Reload";
            docLegend8.Title.Portuguese = "Restaurar";
            docLegend8.Width = 72;
            docLegend8.X = 472;
            docLegend8.Y = 326;
            docLegend9.AssociatedControl = null;
            docLegend9.Description.English = "Begins the pre-analysis with the user-defined parameters.";
            docLegend9.Height = 47;
            docLegend9.LabelBorderColor = Color.White;
            docLegend9.Name = null;
            docLegend9.Redirect.Target = typeof(AnalysisOverview);
            docLegend9.Title.English = "Load";
            docLegend9.Width = 121;
            docLegend9.X = 552;
            docLegend9.Y = 326;
            pageDocCtrl.Elements.Add(docLegend1);
            pageDocCtrl.Elements.Add(docLegend2);
            pageDocCtrl.Elements.Add(docLegend3);
            pageDocCtrl.Elements.Add(docLegend4);
            pageDocCtrl.Elements.Add(docLegend5);
            pageDocCtrl.Elements.Add(docLegend6);
            pageDocCtrl.Elements.Add(docLegend10);
            pageDocCtrl.Elements.Add(docLegend11);
            pageDocCtrl.Elements.Add(docLegend7);
            pageDocCtrl.Elements.Add(docLegend8);
            pageDocCtrl.Elements.Add(docLegend9);
            // 
            // docControlPC
            // 
            docControlPC.ContainerControl = this;
            docControlPC.ContainingTabPage = tpgPC;
            docControlPC.CustomID = "preansamples-pc";
            docControlPC.DefocusMargin = new Padding(3);
            docControlPC.DefocusNonContentArea = true;
            docControlPC.DocumentPath = "refguide/preanalysis/samples";
            docLegend12.AssociatedControl = null;
            docLegend12.Height = 32;
            docLegend12.LabelBorderColor = Color.White;
            docLegend12.Name = null;
            docLegend12.Title.English = "Add or remove files in the list";
            docLegend12.Width = 288;
            docLegend12.X = 24;
            docLegend12.Y = 176;
            docLegend13.AssociatedControl = null;
            docLegend13.Height = 160;
            docLegend13.LabelBorderColor = Color.White;
            docLegend13.Name = null;
            docLegend13.Title.English = "List of files to be loaded from the local computer";
            docLegend13.Width = 288;
            docLegend13.X = 24;
            docLegend13.Y = 208;
            docEmptyArea1.Height = 40;
            docEmptyArea1.Name = null;
            docEmptyArea1.Width = 104;
            docEmptyArea1.X = 88;
            docEmptyArea1.Y = 136;
            docEmptyArea2.CauseDefocus = true;
            docEmptyArea2.Height = 32;
            docEmptyArea2.Name = null;
            docEmptyArea2.Width = 64;
            docEmptyArea2.X = 24;
            docEmptyArea2.Y = 136;
            docEmptyArea3.CauseDefocus = true;
            docEmptyArea3.Height = 32;
            docEmptyArea3.Name = null;
            docEmptyArea3.Width = 80;
            docEmptyArea3.X = 192;
            docEmptyArea3.Y = 136;
            docControlPC.Elements.Add(docLegend12);
            docControlPC.Elements.Add(docLegend13);
            docControlPC.Elements.Add(docEmptyArea1);
            docControlPC.Elements.Add(docEmptyArea2);
            docControlPC.Elements.Add(docEmptyArea3);
            // 
            // tpgPC
            // 
            tpgPC.BorderStyle = BorderStyle.FixedSingle;
            tpgPC.Controls.Add(dgItemsPC);
            tpgPC.Controls.Add(bPCRemove);
            tpgPC.Controls.Add(bPCAdd);
            resources.ApplyResources(tpgPC, "tpgPC");
            tpgPC.Name = "tpgPC";
            tpgPC.UseVisualStyleBackColor = true;
            // 
            // dgItemsPC
            // 
            dgItemsPC.AllowDrop = true;
            dgItemsPC.AllowUserToAddRows = false;
            dgItemsPC.AllowUserToDeleteRows = false;
            dgItemsPC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgItemsPC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgItemsPC.Columns.AddRange(new DataGridViewColumn[] { colID, colDirectory });
            SetHelpTextEnglish(dgItemsPC, "");
            SetHelpTextPtBR(dgItemsPC, "");
            resources.ApplyResources(dgItemsPC, "dgItemsPC");
            dgItemsPC.Name = "dgItemsPC";
            dgItemsPC.ReadOnly = true;
            dgItemsPC.RowHeadersVisible = false;
            dgItemsPC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgItemsPC.DragDrop += dgItemsPC_DragDrop;
            dgItemsPC.DragEnter += dgItemsPC_DragEnter;
            // 
            // colID
            // 
            dataGridViewCellStyle1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            colID.DefaultCellStyle = dataGridViewCellStyle1;
            colID.FillWeight = 50F;
            resources.ApplyResources(colID, "colID");
            colID.Name = "colID";
            colID.ReadOnly = true;
            // 
            // colDirectory
            // 
            dataGridViewCellStyle2.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            colDirectory.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(colDirectory, "colDirectory");
            colDirectory.Name = "colDirectory";
            colDirectory.ReadOnly = true;
            // 
            // bPCRemove
            // 
            SetHelpTextEnglish(bPCRemove, "");
            SetHelpTextPtBR(bPCRemove, "");
            bPCRemove.Image = Resources.DeleteItem;
            resources.ApplyResources(bPCRemove, "bPCRemove");
            bPCRemove.Name = "bPCRemove";
            bPCRemove.UseVisualStyleBackColor = true;
            bPCRemove.Click += bPCRemove_Click;
            // 
            // bPCAdd
            // 
            SetHelpTextEnglish(bPCAdd, "");
            SetHelpTextPtBR(bPCAdd, "");
            bPCAdd.Image = Resources.OpenFile;
            resources.ApplyResources(bPCAdd, "bPCAdd");
            bPCAdd.Name = "bPCAdd";
            bPCAdd.UseVisualStyleBackColor = true;
            bPCAdd.Click += bPCAdd_Click;
            // 
            // docControlLib
            // 
            docControlLib.ContainerControl = this;
            docControlLib.ContainingTabPage = tpgLib;
            docControlLib.CustomID = "preansamples-lib";
            docControlLib.DefocusMargin = new Padding(3);
            docControlLib.DefocusNonContentArea = true;
            docControlLib.DocumentPath = "refguide/preanalysis/samples";
            docLegend14.AssociatedControl = null;
            docLegend14.Description.English = "Entries in the library that can be included in preanalysis.";
            docLegend14.Height = 176;
            docLegend14.LabelBorderColor = Color.White;
            docLegend14.Name = null;
            docLegend14.Title.English = "Library entries";
            docLegend14.Width = 272;
            docLegend14.X = 32;
            docLegend14.Y = 184;
            docEmptyArea4.Height = 40;
            docEmptyArea4.Name = null;
            docEmptyArea4.Width = 80;
            docEmptyArea4.X = 192;
            docEmptyArea4.Y = 136;
            docControlLib.Elements.Add(docLegend14);
            docControlLib.Elements.Add(docEmptyArea4);
            // 
            // tpgLib
            // 
            tpgLib.BorderStyle = BorderStyle.FixedSingle;
            tpgLib.Controls.Add(libGeoTreeView);
            resources.ApplyResources(tpgLib, "tpgLib");
            tpgLib.Name = "tpgLib";
            tpgLib.UseVisualStyleBackColor = true;
            // 
            // libGeoTreeView
            // 
            libGeoTreeView.CheckBoxes = true;
            libGeoTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            SetHelpTextEnglish(libGeoTreeView, "");
            SetHelpTextPtBR(libGeoTreeView, "");
            libGeoTreeView.HideSelection = false;
            resources.ApplyResources(libGeoTreeView, "libGeoTreeView");
            libGeoTreeView.Name = "libGeoTreeView";
            libGeoTreeView.BeforeCheck += libGeoTreeView_BeforeCheck;
            libGeoTreeView.AfterCheck += libGeoTreeView_AfterCheck;
            // 
            // panelOptions
            // 
            panelOptions.BorderStyle = BorderStyle.FixedSingle;
            panelOptions.Controls.Add(chbGetRaw);
            panelOptions.Controls.Add(chbGetGPL);
            panelOptions.Controls.Add(gbGetRaw);
            panelOptions.Controls.Add(gbGetGPL);
            resources.ApplyResources(panelOptions, "panelOptions");
            panelOptions.Name = "panelOptions";
            // 
            // chbGetRaw
            // 
            resources.ApplyResources(chbGetRaw, "chbGetRaw");
            chbGetRaw.FlatAppearance.BorderColor = Color.Black;
            chbGetRaw.FlatAppearance.BorderSize = 2;
            SetHelpTextEnglish(chbGetRaw, "Obtains non-treated data, leaving the statistical choice to the user");
            SetHelpTextPtBR(chbGetRaw, "Carrega dados brutos (não-tratados)");
            chbGetRaw.Name = "chbGetRaw";
            chbGetRaw.Tag = ">Obtains non-treated data, leaving the statistical choice to the user";
            chbGetRaw.UseVisualStyleBackColor = true;
            chbGetRaw.CheckedChanged += chbGetRaw_CheckedChanged;
            // 
            // chbGetGPL
            // 
            resources.ApplyResources(chbGetGPL, "chbGetGPL");
            chbGetGPL.Checked = true;
            chbGetGPL.CheckState = CheckState.Checked;
            chbGetGPL.FlatAppearance.BorderColor = Color.Black;
            chbGetGPL.FlatAppearance.BorderSize = 2;
            SetHelpTextEnglish(chbGetGPL, "Loads the platform file for probe information");
            SetHelpTextPtBR(chbGetGPL, "Carrega o arquivo de plataforma com as informações de sonda");
            chbGetGPL.Name = "chbGetGPL";
            chbGetGPL.Tag = ">Loads the platform file for probe information";
            chbGetGPL.UseVisualStyleBackColor = true;
            chbGetGPL.CheckedChanged += chbGetGPL_CheckedChanged;
            // 
            // gbGetRaw
            // 
            gbGetRaw.Controls.Add(rbGetAnnotLib);
            gbGetRaw.Controls.Add(rbGetAnnotWeb);
            gbGetRaw.Controls.Add(rbGetAnnotPC);
            resources.ApplyResources(gbGetRaw, "gbGetRaw");
            SetHelpTextEnglish(gbGetRaw, "Obtains non-treated data, leaving the statistical choice to the user");
            SetHelpTextPtBR(gbGetRaw, "Carrega dados brutos (não-tratados)");
            gbGetRaw.Name = "gbGetRaw";
            gbGetRaw.TabStop = false;
            gbGetRaw.Tag = ">Obtains non-treated data, leaving the statistical choice to the user";
            // 
            // rbGetAnnotLib
            // 
            resources.ApplyResources(rbGetAnnotLib, "rbGetAnnotLib");
            SetHelpTextEnglish(rbGetAnnotLib, "Loads data from library");
            SetHelpTextPtBR(rbGetAnnotLib, "Carrega dados da biblioteca");
            rbGetAnnotLib.ImageList = imglsLibSmall;
            rbGetAnnotLib.Name = "rbGetAnnotLib";
            rbGetAnnotLib.UseVisualStyleBackColor = true;
            rbGetAnnotLib.CheckedChanged += Check_Changed_Enabled;
            rbGetAnnotLib.EnabledChanged += Check_Changed_Enabled;
            rbGetAnnotLib.MouseEnter += Load_MouseEnter;
            rbGetAnnotLib.MouseLeave += Load_MouseLeave;
            // 
            // imglsLibSmall
            // 
            imglsLibSmall.ImageStream = (ImageListStreamer)resources.GetObject("imglsLibSmall.ImageStream");
            imglsLibSmall.TransparentColor = Color.Transparent;
            imglsLibSmall.Images.SetKeyName(0, "Lib Unchecked.png");
            imglsLibSmall.Images.SetKeyName(1, "Lib.png");
            // 
            // rbGetAnnotWeb
            // 
            resources.ApplyResources(rbGetAnnotWeb, "rbGetAnnotWeb");
            rbGetAnnotWeb.Checked = true;
            SetHelpTextEnglish(rbGetAnnotWeb, "Downloads data from Web");
            SetHelpTextPtBR(rbGetAnnotWeb, "Baixa dados pela WEB");
            rbGetAnnotWeb.ImageList = imglsWebSmall;
            rbGetAnnotWeb.Name = "rbGetAnnotWeb";
            rbGetAnnotWeb.TabStop = true;
            rbGetAnnotWeb.UseVisualStyleBackColor = true;
            rbGetAnnotWeb.CheckedChanged += Check_Changed_Enabled;
            rbGetAnnotWeb.EnabledChanged += Check_Changed_Enabled;
            rbGetAnnotWeb.MouseEnter += Load_MouseEnter;
            rbGetAnnotWeb.MouseLeave += Load_MouseLeave;
            // 
            // imglsWebSmall
            // 
            imglsWebSmall.ImageStream = (ImageListStreamer)resources.GetObject("imglsWebSmall.ImageStream");
            imglsWebSmall.TransparentColor = Color.Transparent;
            imglsWebSmall.Images.SetKeyName(0, "Web Unchecked.png");
            imglsWebSmall.Images.SetKeyName(1, "Web.png");
            // 
            // rbGetAnnotPC
            // 
            resources.ApplyResources(rbGetAnnotPC, "rbGetAnnotPC");
            SetHelpTextEnglish(rbGetAnnotPC, "Loads data locally");
            SetHelpTextPtBR(rbGetAnnotPC, "Carrega dados localmente");
            rbGetAnnotPC.ImageList = imglsPCSmall;
            rbGetAnnotPC.Name = "rbGetAnnotPC";
            rbGetAnnotPC.UseVisualStyleBackColor = true;
            rbGetAnnotPC.CheckedChanged += rbGetAnnotPC_CheckedChanged;
            rbGetAnnotPC.EnabledChanged += Check_Changed_Enabled;
            rbGetAnnotPC.MouseEnter += Load_MouseEnter;
            rbGetAnnotPC.MouseLeave += Load_MouseLeave;
            // 
            // imglsPCSmall
            // 
            imglsPCSmall.ImageStream = (ImageListStreamer)resources.GetObject("imglsPCSmall.ImageStream");
            imglsPCSmall.TransparentColor = Color.Transparent;
            imglsPCSmall.Images.SetKeyName(0, "PC Unchecked.png");
            imglsPCSmall.Images.SetKeyName(1, "PC.png");
            // 
            // gbGetGPL
            // 
            gbGetGPL.Controls.Add(rbGetGPLLib);
            gbGetGPL.Controls.Add(rbGetGPLPC);
            gbGetGPL.Controls.Add(rbGetGPLWeb);
            SetHelpTextEnglish(gbGetGPL, "Loads the platform file for probe information");
            SetHelpTextPtBR(gbGetGPL, "Carrega o arquivo de plataforma com as informações de sonda");
            resources.ApplyResources(gbGetGPL, "gbGetGPL");
            gbGetGPL.Name = "gbGetGPL";
            gbGetGPL.TabStop = false;
            gbGetGPL.Tag = ">Loads the platform file for probe information";
            // 
            // rbGetGPLLib
            // 
            resources.ApplyResources(rbGetGPLLib, "rbGetGPLLib");
            SetHelpTextEnglish(rbGetGPLLib, "Loads data from library");
            SetHelpTextPtBR(rbGetGPLLib, "Carrega dados da biblioteca");
            rbGetGPLLib.ImageList = imglsLibSmall;
            rbGetGPLLib.Name = "rbGetGPLLib";
            rbGetGPLLib.UseVisualStyleBackColor = true;
            rbGetGPLLib.CheckedChanged += Check_Changed_Enabled;
            rbGetGPLLib.EnabledChanged += Check_Changed_Enabled;
            rbGetGPLLib.MouseEnter += Load_MouseEnter;
            rbGetGPLLib.MouseLeave += Load_MouseLeave;
            // 
            // rbGetGPLPC
            // 
            resources.ApplyResources(rbGetGPLPC, "rbGetGPLPC");
            SetHelpTextEnglish(rbGetGPLPC, "Loads data locally");
            SetHelpTextPtBR(rbGetGPLPC, "Carrega dados localmente");
            rbGetGPLPC.ImageList = imglsPCSmall;
            rbGetGPLPC.Name = "rbGetGPLPC";
            rbGetGPLPC.UseVisualStyleBackColor = true;
            rbGetGPLPC.CheckedChanged += rbGetGPLPC_CheckedChanged;
            rbGetGPLPC.EnabledChanged += Check_Changed_Enabled;
            rbGetGPLPC.MouseEnter += Load_MouseEnter;
            rbGetGPLPC.MouseLeave += Load_MouseLeave;
            // 
            // rbGetGPLWeb
            // 
            resources.ApplyResources(rbGetGPLWeb, "rbGetGPLWeb");
            rbGetGPLWeb.Checked = true;
            SetHelpTextEnglish(rbGetGPLWeb, "Downloads data from Web");
            SetHelpTextPtBR(rbGetGPLWeb, "Baixa dados pela WEB");
            rbGetGPLWeb.ImageList = imglsWebSmall;
            rbGetGPLWeb.Name = "rbGetGPLWeb";
            rbGetGPLWeb.TabStop = true;
            rbGetGPLWeb.UseVisualStyleBackColor = true;
            rbGetGPLWeb.CheckedChanged += Check_Changed_Enabled;
            rbGetGPLWeb.EnabledChanged += Check_Changed_Enabled;
            rbGetGPLWeb.MouseEnter += Load_MouseEnter;
            rbGetGPLWeb.MouseLeave += Load_MouseLeave;
            // 
            // lbOptions
            // 
            resources.ApplyResources(lbOptions, "lbOptions");
            lbOptions.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(lbOptions, "");
            SetHelpTextPtBR(lbOptions, "");
            lbOptions.Name = "lbOptions";
            // 
            // lbHeader
            // 
            resources.ApplyResources(lbHeader, "lbHeader");
            SetHelpTextEnglish(lbHeader, "");
            SetHelpTextPtBR(lbHeader, "");
            lbHeader.Name = "lbHeader";
            // 
            // lbLoadMethod
            // 
            resources.ApplyResources(lbLoadMethod, "lbLoadMethod");
            lbLoadMethod.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(lbLoadMethod, "");
            SetHelpTextPtBR(lbLoadMethod, "");
            lbLoadMethod.Name = "lbLoadMethod";
            // 
            // tabControlSamples
            // 
            tabControlSamples.Controls.Add(tpgWeb);
            tabControlSamples.Controls.Add(tpgPC);
            tabControlSamples.Controls.Add(tpgLib);
            tabControlSamples.ImageList = imglsTabControl;
            resources.ApplyResources(tabControlSamples, "tabControlSamples");
            tabControlSamples.Name = "tabControlSamples";
            tabControlSamples.SelectedIndex = 0;
            tabControlSamples.Selected += tabControlSamples_Selected;
            tabControlSamples.Deselected += tabControlSamples_Deselected;
            // 
            // tpgWeb
            // 
            tpgWeb.BorderStyle = BorderStyle.FixedSingle;
            tpgWeb.Controls.Add(bRemove);
            tpgWeb.Controls.Add(bAdd);
            tpgWeb.Controls.Add(mtxbWeb);
            tpgWeb.Controls.Add(lbGSMCode);
            tpgWeb.Controls.Add(lsbWeb);
            resources.ApplyResources(tpgWeb, "tpgWeb");
            tpgWeb.Name = "tpgWeb";
            tpgWeb.UseVisualStyleBackColor = true;
            // 
            // bRemove
            // 
            SetHelpTextEnglish(bRemove, "");
            SetHelpTextPtBR(bRemove, "");
            resources.ApplyResources(bRemove, "bRemove");
            bRemove.Name = "bRemove";
            bRemove.UseVisualStyleBackColor = true;
            bRemove.Click += bRemove_Click;
            // 
            // bAdd
            // 
            SetHelpTextEnglish(bAdd, "");
            SetHelpTextPtBR(bAdd, "");
            resources.ApplyResources(bAdd, "bAdd");
            bAdd.Name = "bAdd";
            bAdd.UseVisualStyleBackColor = true;
            bAdd.Click += bAdd_Click;
            // 
            // mtxbWeb
            // 
            resources.ApplyResources(mtxbWeb, "mtxbWeb");
            SetHelpTextEnglish(mtxbWeb, "");
            SetHelpTextPtBR(mtxbWeb, "");
            mtxbWeb.Name = "mtxbWeb";
            mtxbWeb.Click += mtxbWeb_Click;
            mtxbWeb.KeyDown += mtxbWeb_KeyDown;
            // 
            // lbGSMCode
            // 
            resources.ApplyResources(lbGSMCode, "lbGSMCode");
            lbGSMCode.BackColor = Color.Transparent;
            SetHelpTextEnglish(lbGSMCode, "");
            SetHelpTextPtBR(lbGSMCode, "");
            lbGSMCode.Name = "lbGSMCode";
            // 
            // lsbWeb
            // 
            lsbWeb.ContextMenuStrip = contextMenuStripPaste;
            resources.ApplyResources(lsbWeb, "lsbWeb");
            lsbWeb.FormattingEnabled = true;
            SetHelpTextEnglish(lsbWeb, "");
            SetHelpTextPtBR(lsbWeb, "");
            lsbWeb.MultiColumn = true;
            lsbWeb.Name = "lsbWeb";
            lsbWeb.SelectionMode = SelectionMode.MultiExtended;
            lsbWeb.Sorted = true;
            // 
            // contextMenuStripPaste
            // 
            SetHelpTextEnglish(contextMenuStripPaste, "");
            SetHelpTextPtBR(contextMenuStripPaste, "");
            contextMenuStripPaste.Items.AddRange(new ToolStripItem[] { colarListaToolStripMenuItem, toolStripSeparator1, apagarTudoToolStripMenuItem });
            contextMenuStripPaste.Name = "contextMenuStripPaste";
            resources.ApplyResources(contextMenuStripPaste, "contextMenuStripPaste");
            contextMenuStripPaste.Opening += contextMenuStripPaste_Opening;
            // 
            // colarListaToolStripMenuItem
            // 
            colarListaToolStripMenuItem.Name = "colarListaToolStripMenuItem";
            resources.ApplyResources(colarListaToolStripMenuItem, "colarListaToolStripMenuItem");
            colarListaToolStripMenuItem.Click += colarListaToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // apagarTudoToolStripMenuItem
            // 
            apagarTudoToolStripMenuItem.Name = "apagarTudoToolStripMenuItem";
            resources.ApplyResources(apagarTudoToolStripMenuItem, "apagarTudoToolStripMenuItem");
            apagarTudoToolStripMenuItem.Click += apagarTudoToolStripMenuItem_Click;
            // 
            // imglsTabControl
            // 
            imglsTabControl.ImageStream = (ImageListStreamer)resources.GetObject("imglsTabControl.ImageStream");
            imglsTabControl.TransparentColor = Color.Transparent;
            imglsTabControl.Images.SetKeyName(0, "Web Unchecked.png");
            imglsTabControl.Images.SetKeyName(1, "PC Unchecked.png");
            imglsTabControl.Images.SetKeyName(2, "Lib Unchecked.png");
            imglsTabControl.Images.SetKeyName(3, "Web.png");
            imglsTabControl.Images.SetKeyName(4, "PC.png");
            imglsTabControl.Images.SetKeyName(5, "Lib.png");
            // 
            // bOptions
            // 
            SetHelpTextEnglish(bOptions, "");
            SetHelpTextPtBR(bOptions, "");
            bOptions.Image = Resources.OptionsList;
            resources.ApplyResources(bOptions, "bOptions");
            bOptions.Name = "bOptions";
            bOptions.UseVisualStyleBackColor = true;
            bOptions.Click += bOptions_Click;
            // 
            // bLoad
            // 
            bLoad.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bLoad.BorderColorChecked = Color.LightGreen;
            bLoad.BorderColorInactive = Color.LightGray;
            bLoad.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
            bLoad.BorderColorNormal = Color.FromArgb(192, 255, 192);
            bLoad.BorderColorPushed = Color.Gray;
            bLoad.BorderTexture = Resources.BorderButton01;
            resources.ApplyResources(bLoad, "bLoad");
            bLoad.FillWithBorderTemplate = true;
            bLoad.ForeColor = Color.FromArgb(0, 64, 0);
            SetHelpTextEnglish(bLoad, "Initiates pre-analysis");
            SetHelpTextPtBR(bLoad, "Clique para iniciar pré-análise");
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
            bLoad.SettingPage += bLoad_SettingPage;
            // 
            // bReload
            // 
            bReload.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bReload.BorderColorChecked = Color.CornflowerBlue;
            bReload.BorderColorInactive = Color.LightGray;
            bReload.BorderColorMouseOver = Color.FromArgb(96, 128, 255);
            bReload.BorderColorNormal = Color.FromArgb(144, 222, 255);
            bReload.BorderColorPushed = Color.Gray;
            bReload.BorderTexture = Resources.BorderButton01;
            resources.ApplyResources(bReload, "bReload");
            bReload.FillWithBorderTemplate = true;
            bReload.ForeColor = Color.FromArgb(0, 32, 64);
            SetHelpTextEnglish(bReload, "");
            SetHelpTextPtBR(bReload, "");
            bReload.MousePressed = false;
            bReload.Name = "bReload";
            bReload.NewPageShortTitle.English = "Overview";
            bReload.NewPageShortTitle.Portuguese = "Geral";
            bReload.NewPageTitle.English = "Overview";
            bReload.NewPageTitle.Portuguese = "Visão Geral";
            bReload.PageChangeActive = true;
            bReload.PageChangeType = typeof(AnalysisOverview);
            bReload.ShowBordersIfFocused = true;
            bReload.Transparency = 0;
            bReload.UseVisualStyleBackColor = true;
            bReload.SettingPage += bReload_SettingPage;
            // 
            // PreAnalysisSamples
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(bReload);
            Controls.Add(bOptions);
            Controls.Add(tabControlSamples);
            Controls.Add(lbLoadMethod);
            Controls.Add(bLoad);
            Controls.Add(panelOptions);
            Controls.Add(lbOptions);
            Controls.Add(lbHeader);
            Name = "PreAnalysisSamples";
            Title = "Pre-Analysis";
            ((ISupportInitialize)pageDocCtrl).EndInit();
            ((ISupportInitialize)docControlPC).EndInit();
            tpgPC.ResumeLayout(false);
            ((ISupportInitialize)dgItemsPC).EndInit();
            ((ISupportInitialize)docControlLib).EndInit();
            tpgLib.ResumeLayout(false);
            panelOptions.ResumeLayout(false);
            panelOptions.PerformLayout();
            gbGetRaw.ResumeLayout(false);
            gbGetGPL.ResumeLayout(false);
            tabControlSamples.ResumeLayout(false);
            tpgWeb.ResumeLayout(false);
            tpgWeb.PerformLayout();
            contextMenuStripPaste.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
