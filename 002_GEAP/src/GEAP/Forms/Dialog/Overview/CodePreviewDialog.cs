/*
 * Shows the R code generated for an analysis session in a read-only box and lets the user export
 * it with the files the code refers to. FromSession builds the dialog by walking the session's
 * code lines and gathering their save entries into one list. It then puts the code itself at the
 * front of that list as an in-memory entry. The export button hands the whole list to a
 * MultiSaveDialog, which saves the entries the user selects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using RGeapAPI.CodeGeneration;
using GeapSDK.Language;
using System.Linq;
using static GEAP.StaticMethods.Locals.LocalMethods;

namespace GEAP.Forms.Dialog.Overview
{
    public class CodePreviewDialog : DialogFormBase
    {
        /// <summary>
        /// Entries offered for export, in the order collected; FromSession puts the source code
        /// entry at index 0.
        /// </summary>
        readonly List<ISaveEntry> _attachments;
        private System.ComponentModel.IContainer components;
        private TextBox txbCode;
        private Panel panel1;
        private Button bClose;
        private Label lbOutput;
        private Label lbAttachedFiles;
        private Button bExport;

        public CodePreviewDialog()
        {
            _attachments = new List<ISaveEntry>();
            InitializeComponent();
        }

        public string CodeContents
        {
            set => txbCode.Text = value;
        }

        private void addEntry(ISaveEntry entry, bool start = false)
        {
            if (start)
                _attachments.Insert(0, entry);
            else
                _attachments.Add(entry);
        }

        public static CodePreviewDialog FromSession(AnalysisSession session)
        {
            var code = session.GenerateRCode();
            var df = new CodePreviewDialog { CodeContents = code };
            // A line contributes entries either by being an entry collection itself or through its
            // arguments; any other line is skipped.
            foreach (var line in session.CodeBuilder.CodeLines)
            {
                if (line is null) continue;
                if (line is ISaveEntryCollection ce)
                {
                    foreach (var saveEntry in ce.GetSaveEntries())
                        df.addEntry(saveEntry);
                    continue;
                }
                if (!(line is RCodeArgumentsLine cal)) continue;
                // Takes arguments that are entries directly plus the entries inside argument
                // collections. Distinct drops repeats within this one line only, so an equal entry
                // on two lines is added twice.
                foreach (var saveEntry in cal.GetArguments().OfType<ISaveEntry>().Concat(
                    cal.GetArguments().OfType<ISaveEntryCollection>().SelectMany(sc => sc.GetSaveEntries())).Distinct())
                    df.addEntry(saveEntry);
            }
            // Counted before the source code entry is added below, so the label shows only the
            // attached files, not the code file.
            df.lbAttachedFiles.Text = $"{LanguageManaging.Eng("Arquivos Anexados", "Attached Files")}: {df._attachments.Count}";
            // For a session named S1 the file name is session_S1_source_code.R.
            df.addEntry(new SaveCodePromise("Source Code", $"session_{session.SessionName}_source_code.R", code), true);
            df.txbCode.DeselectAll();
            // Moves the caret to the end so no text shows as selected when the dialog opens.
            df.txbCode.SelectionStart = df.txbCode.TextLength;
            return df;
        }

        private void bExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (var dlg = new MultiSaveDialog(this))
                {
                    dlg.AddSaveEntries(_attachments);
                    if (dlg.ShowMultiSaveDialog() == DialogResult.OK)
                        dlg.SaveSelectedFilesAsync();
                }
            }
            catch (System.Exception ex)
            {
                ex.ShowGenericError();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodePreviewDialog));
            txbCode = new TextBox();
            panel1 = new Panel();
            bClose = new Button();
            lbOutput = new Label();
            lbAttachedFiles = new Label();
            bExport = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // txbCode
            // 
            resources.ApplyResources(txbCode, "txbCode");
            txbCode.BackColor = Color.FromArgb(240, 240, 255);
            txbCode.BorderStyle = BorderStyle.None;
            txbCode.ForeColor = Color.MidnightBlue;
            txbCode.Name = "txbCode";
            txbCode.ReadOnly = true;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.BackColor = Color.FromArgb(240, 240, 255);
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(txbCode);
            panel1.Name = "panel1";
            // 
            // bClose
            // 
            resources.ApplyResources(bClose, "bClose");
            bClose.DialogResult = DialogResult.OK;
            bClose.Name = "bClose";
            bClose.UseVisualStyleBackColor = true;
            // 
            // lbOutput
            // 
            resources.ApplyResources(lbOutput, "lbOutput");
            lbOutput.Name = "lbOutput";
            // 
            // lbAttachedFiles
            // 
            resources.ApplyResources(lbAttachedFiles, "lbAttachedFiles");
            lbAttachedFiles.ForeColor = SystemColors.ControlDarkDark;
            lbAttachedFiles.Name = "lbAttachedFiles";
            // 
            // bExport
            // 
            resources.ApplyResources(bExport, "bExport");
            bExport.Image = global::GEAP.Properties.Resources.ExportMini;
            bExport.Name = "bExport";
            bExport.UseVisualStyleBackColor = true;
            bExport.Click += new EventHandler(bExport_Click);
            // 
            // CodePreviewDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bClose;
            Controls.Add(bExport);
            Controls.Add(lbAttachedFiles);
            Controls.Add(lbOutput);
            Controls.Add(bClose);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CodePreviewDialog";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private class SaveCodePromise : ISaveEntry
        {
            private readonly string _contents;
            public bool MustSave { get; set; } = true;
            public SaveCodePromise(string name, string baseName, string contents)
            {
                Name = name;
                BaseName = baseName;
                _contents = contents;
                Description = "Session source code";
            }
            public string BaseName { get; }
            public string Description { get; set; }
            public bool IsDirectory => false;
            public string Name { get; }

            /// <summary>
            /// Writes the code held in memory to the path MultiSaveDialog derives from this entry
            /// and the chosen folder, replacing any file already there.
            /// </summary>
            public void Save(string outParentDir)
            {
                File.WriteAllText(MultiSaveDialog.GetOutPath(this, outParentDir), _contents);
            }
        }
    }
}
