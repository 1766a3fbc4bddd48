/*
 * Combines a text box and a browse button into one file-path picker. Clicking the button shows an
 * open-file dialog and, on OK, copies the chosen path into the text box and raises
 * OpenFileDialogResultsOK. Clicks and text changes in the text box are re-raised as the control's
 * own events. The two custom events count their subscribers, so they fire only when at least one
 * handler is attached. Font and size changes lay out the box and button by hand.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GEAP.Controls.Improved
{
    public class FileDirectoryBar : UserControl
    {
        /// <summary>
        /// Holds the number of handlers added minus the number removed through
        /// OpenFileDialogResultsOK; button_Click raises the event only while this is above zero, so
        /// the backing delegate is not invoked while it has no handlers.
        /// </summary>
        private int openFileResultEvents;
        private int textBoxClickedEvents;
        private IContainer components;
        private TextBox textBox;
        private Button button;
        private OpenFileDialog openFileDialog;

        public FileDirectoryBar()
        {
            openFileResultEvents = 0;
            textBoxClickedEvents = 0;
            InitializeComponent();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            textBox.Font = Font;
            textBox.Size = new System.Drawing.Size(Size.Width - button.Width - 5, textBox.Size.Height);
            // Height is the text box height plus 6, leaving 3 pixels above the box (it sits at y
            // 3) and 3 below; a 20-pixel box gives a 26-pixel control and a 23-pixel button.
            Size = new System.Drawing.Size(Size.Width, textBox.Height + 6);
            button.Location = new System.Drawing.Point(Width - 26, 3);
            button.Size = new System.Drawing.Size(25, Size.Height - 3);

        }

        [Category("File Dialog")]
        [DefaultValue("All files|*.*")]
        public string ExtensionFilter
        {
            get => openFileDialog.Filter;
            set => openFileDialog.Filter = value;
        }

        [Category("File Dialog")]
        [DefaultValue("")]
        public string FileName
        {
            get => textBox.Text;
            set => textBox.Text = value;

        }

        public event EventHandler OpenFileDialogResultsOK
        {
            add { openFileResultEvents++; openFileDialogResultsOK += value; }
            remove { openFileResultEvents--; openFileDialogResultsOK -= value; }
        }

        public event EventHandler TextBoxClicked
        {
            add { textBoxClickedEvents++; textBoxClicked += value; }
            remove { textBoxClickedEvents--; textBoxClicked -= value; }
        }

        private event EventHandler openFileDialogResultsOK;
        private event EventHandler textBoxClicked;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            textBox.Size = new System.Drawing.Size(Size.Width - button.Width - 5, textBox.Size.Height);
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = openFileDialog.FileName;
                if (openFileResultEvents > 0)
                    openFileDialogResultsOK(this, new EventArgs());
            }
        }

        private void textBox_Click(object sender, EventArgs e)
        {
            if (textBoxClickedEvents > 0)
                textBoxClicked(this, new EventArgs());
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            TextBoxChanged(sender, e);
        }

        /// <summary>
        /// Starts as an empty delegate, so textBox_TextChanged can invoke it without checking for
        /// subscribers.
        /// </summary>
        [Browsable(true)]
        public event EventHandler TextBoxChanged = delegate { };

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            textBox = new TextBox();
            openFileDialog = new OpenFileDialog();
            button = new Button();
            SuspendLayout();
            // 
            // textBox
            // 
            textBox.BorderStyle = BorderStyle.FixedSingle;
            textBox.Location = new System.Drawing.Point(0, 3);
            textBox.Name = "textBox";
            textBox.Size = new System.Drawing.Size(170, 20);
            textBox.TabIndex = 0;
            textBox.Click += new EventHandler(textBox_Click);
            textBox.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "Todos os Arquivos|*.*";
            openFileDialog.RestoreDirectory = true;
            // 
            // button
            // 
            button.BackColor = System.Drawing.SystemColors.ButtonFace;
            button.BackgroundImageLayout = ImageLayout.Center;
            button.Dock = DockStyle.Right;
            button.FlatStyle = FlatStyle.Popup;
            button.Image = Properties.Resources.OpenFile;
            button.Location = new System.Drawing.Point(175, 0);
            button.Name = "button";
            button.Size = new System.Drawing.Size(25, 26);
            button.TabIndex = 1;
            button.UseVisualStyleBackColor = false;
            button.Click += new EventHandler(button_Click);
            // 
            // FileDirectoryBar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(button);
            Controls.Add(textBox);
            Name = "FileDirectoryBar";
            Size = new System.Drawing.Size(200, 26);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
