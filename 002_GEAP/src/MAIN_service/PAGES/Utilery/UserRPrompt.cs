/*
 * Page that sends a line of text to the R console and shows the output, with a shell-like command
 * history. bSend_Click runs the query and writes the output lines, or the exception message, into
 * lbResult. It then moves the query to the end of a static history capped at 200 entries. Up and
 * Down in the input box step _commandPointer through that history. A pointer equal to the history
 * count stands for the text being typed, which txbSend_TextChanged saves so stepping back down
 * restores it.
 */
using GeapCommon.Extensions;
using GEAP.Classes.Base.Documentation;
using GEAP.Controls.Improved;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static GEAP.StaticMethods.Locals.LocalMethods;

namespace GEAP.Pages.Utilery
{
    public sealed class UserRPrompt : Page
    {
        /// <summary>
        /// Cria uma página de prompt para o usuário.
        /// </summary>
        /// <param name="Title">Título da página, que será exibido no cabeçalho e nas guias.</param>
        /// <param name="ShortTitle">Título curto, exibido nas miniaturas.</param>
        /// <param name="ParentControl">O <see cref="PageControl"/> que esta página está sendo controlada.</param>
        public UserRPrompt(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
        }

        public override string DefaultPageName => "R Console";
        public override Type DefaultPreviousPageType => typeof(Utilities);

        private void bSend_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txbSend.Text))
            {
                var query = txbSend.Text;
                var rConsole = RMachinery.RCommands.RConsole;
                try
                {
                    // Output lines are joined with \n into one block; on failure, the exception
                    // message takes their place.
                    lbResult.Text = string.Join("\n", rConsole.GetCommandOutputLines(query));
                    lbResult.ForeColor = System.Drawing.Color.DarkGreen;
                }
                catch (Exception ex)
                {
                    lbResult.Text = ex.Message;
                    lbResult.ForeColor = System.Drawing.Color.DarkGreen;
                }
                // Clearing raises TextChanged while the pointer still holds its old value, so the
                // saved draft is emptied only if the pointer was at the end.
                txbSend.Text = "";

                // A repeated query is moved to the end rather than duplicated, so each command
                // appears once. A new query drops the oldest entry when 200 are stored, e.g. with
                // 200 entries index 0 is removed before the add, keeping the count at 200.
                var idxPrevCmd = -1;
                if ((idxPrevCmd = _lastCommands.IndexOf(query)) >= 0)
                {
                    _lastCommands.RemoveAt(idxPrevCmd);
                }
                else
                {
                    if (_lastCommands.Count >= COMMANDCAPACITY)
                    {
                        _lastCommands.RemoveAt(0);
                    }
                }
                _lastCommands.Add(query);
                // One past the newest entry is the draft slot; the first Up then shows the newest
                // command.
                _commandPointer = _lastCommands.Count;
            }
        }

        private int _commandPointer;
        /// <summary>
        /// Text typed at the draft slot, restored when Down moves past the newest entry.
        /// </summary>
        private string _commandBeingSend = "";
        /// <summary>
        /// Static, so the history is shared by every instance of this page.
        /// </summary>
        private static List<string> _lastCommands = new List<string>(COMMANDCAPACITY);
        private const int COMMANDCAPACITY = 200;
        private void txbSend_KeyDown(object sender, KeyEventArgs e)
        {
            // Shows the entry at the pointer, or the saved draft when the pointer is at Count;
            // does nothing while the history is empty.
            void queryTextFromQueue()
            {
                if (_lastCommands.Count > 0)
                {
                    if(_commandPointer.IsBetween(0, _lastCommands.Count - 1))
                    {
                        txbSend.Text = _lastCommands[_commandPointer];
                        return;
                    }
                    txbSend.Text = _commandBeingSend;
                }
            }
                    
            // Enter sends the query, and SuppressKeyPress keeps the key from also reaching the
            // TextBox.
            if (e.KeyCode == Keys.Enter)
            {
                bSend_Click(sender, null);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else
            {
                if(e.KeyCode == Keys.Up)
                {
                    // The upper bound is Count rather than Count - 1, which leaves room for the
                    // draft slot. E.g. with 3 entries the pointer runs 0 to 3, and Down from 2
                    // reaches 3 and restores the draft.
                    _commandPointer = MathHelper.Clamp(--_commandPointer, 0, _lastCommands.Count);
                    queryTextFromQueue();
                }
                else if(e.KeyCode == Keys.Down)
                {
                    _commandPointer = MathHelper.Clamp(++_commandPointer, 0, _lastCommands.Count);
                    queryTextFromQueue();
                }
            }
        }

        private void txbSend_TextChanged(object sender, EventArgs e)
        {
            // Only text at the draft slot is saved. Text loaded from history also raises
            // TextChanged, but with the pointer inside the list it leaves the draft alone.
            if(_commandPointer == _lastCommands.Count)
            {
                _commandBeingSend = txbSend.Text;
            }   
        }

        #region Component Designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRPrompt));
            this.lbResult = new System.Windows.Forms.RichTextBox();
            this.bSend = new System.Windows.Forms.Button();
            this.txbSend = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "userrprompt";
            this.pageDocCtrl.DocTitle.English = "R Console";
            this.pageDocCtrl.DocTitle.Portuguese = "R Console";
            // 
            // docLegend1
            // 
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Text to be sent to R.";
            docLegend1.Height = 20;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Input";
            docLegend1.Width = 552;
            docLegend1.X = 24;
            docLegend1.Y = 32;
            // 
            // docLegend2
            // 
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Sends the input text to the R Environment. The <kbd>Enter</kbd> key can be used as shortcut.";
            docLegend2.Height = 23;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Send";
            docLegend2.Width = 88;
            docLegend2.X = 584;
            docLegend2.Y = 31;
            // 
            // docLegend3
            // 
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Panel containg the output from the last sent command to R.";
            docLegend3.Height = 312;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Output";
            docLegend3.Width = 648;
            docLegend3.X = 24;
            docLegend3.Y = 64;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            // 
            // lbResult
            // 
            resources.ApplyResources(this.lbResult, "lbResult");
            this.lbResult.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.lbResult, "");
            this.SetHelpTextPtBR(this.lbResult, "");
            this.lbResult.Name = "lbResult";
            this.lbResult.ReadOnly = true;
            this.lbResult.ShowSelectionMargin = true;
            // 
            // bSend
            // 
            resources.ApplyResources(this.bSend, "bSend");
            this.SetHelpTextEnglish(this.bSend, "");
            this.SetHelpTextPtBR(this.bSend, "");
            this.bSend.Name = "bSend";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // txbSend
            // 
            resources.ApplyResources(this.txbSend, "txbSend");
            this.SetHelpTextEnglish(this.txbSend, "");
            this.SetHelpTextPtBR(this.txbSend, "");
            this.txbSend.Name = "txbSend";
            this.txbSend.TextChanged += new System.EventHandler(this.txbSend_TextChanged);
            this.txbSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbSend_KeyDown);
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.txbSend);
            this.Name = "UserRPrompt";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.RichTextBox lbResult;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.TextBox txbSend;
    }
}
