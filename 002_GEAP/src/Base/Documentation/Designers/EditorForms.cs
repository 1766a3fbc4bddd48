/*
 * Property-grid editors for two kinds of long text: plain strings and multilingual LanguageText
 * values. Each UITypeEditor opens its modal form through the grid's editor service and returns the
 * edited value only when the user confirms with OK. The matching converter shows a short summary
 * in the grid instead of the full text. The legend form works on a clone, builds one label and
 * text box per supported language at runtime, and grows its height to fit them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Linq;
using GeapCommon.Extensions;
using GeapSDK.Language;

namespace GEAP.Classes.Base.Documentation.Designers
{
    #region large text editor stuff

    internal class LargeTextEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null or non-string value is edited as an empty string.
            var text = value as string ?? "";
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
            {
                using (LargeTextEditorForm form = new LargeTextEditorForm(text))
                {
                    if (editorService.ShowDialog(form) == DialogResult.OK)
                        value = form.TextContents; //update value with text from textbox.
                    return value; //if cancel selected, original value passed in is returned
                }
            }
            // Without an editor service no dialog can be shown, so the base editor handles the
            // call with the text.
            return base.EditValue(context, provider, text);
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }

    //Also, use of this converter will ensure that the property is displayed with the "Expand" caret.
    internal class LargeTextConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.String))
            {
                var str = value as string;
                if (str is String s)
                {
                    if (string.IsNullOrEmpty(s)) return "(Empty)";

                    // Lines are counted as newlines plus one, so text containing one newline shows
                    // as (2 lines).
                    return string.Format("({0} lines)", s.Count(c => c == '\n') + 1);
                }//end if string.
            }
            // Non-string values and other target types are left to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            //We only support conversion into strings.
            if (destinationType == typeof(System.String)) return true;
            return base.CanConvertTo(context, destinationType);
        }
    }
    //Simple form that holds a nice big TextBox.
    public class LargeTextEditorForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private Button bCancel;
        private Button bOK;
        private TextBox textBox;
        private Panel panel;

        public LargeTextEditorForm(string txtEditor)
        {
            InitializeComponent();
            // Must follow InitializeComponent because TextContents writes straight into the text
            // box that it creates.
            TextContents = txtEditor;
        }

        //parameterless constructor needed for serialization
        public LargeTextEditorForm() : this("") { }

        /// <summary>
        /// Reads and writes the text box itself, so the value after OK is exactly what the user
        /// typed.
        /// </summary>
        public string TextContents
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }


        //standard, but suggested by FxCop => I included this.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: a text box fills the panel above bottom-right OK and Cancel
        /// buttons. Cancel is also the form's CancelButton, so Escape closes the form with
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LargeTextEditorForm));
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.TextBox();
            this.panel = new System.Windows.Forms.Panel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(316, 411);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(96, 24);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(212, 411);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(96, 24);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // textBox
            // 
            this.textBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.textBox.BorderStyle = BorderStyle.FixedSingle;
            this.textBox.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox.Location = new System.Drawing.Point(16, 16);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(592, 392);
            this.textBox.TabIndex = 1;
            // 
            // panel
            // 
            this.panel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.panel.Controls.Add(this.textBox);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(624, 408);
            this.panel.TabIndex = 4;
            // 
            // LargeTextEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LargeTextEditorForm";
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this.Text = "Edit Text";
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
    #endregion
    #region language legend editor

    internal class LegendTextEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A missing value is edited as LanguageText.Empty. The form clones what it receives,
            // so typing never changes the caller's object.
            LanguageText legendText = value as LanguageText ?? LanguageText.Empty;
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
            {
                using (LegendTextEditorForm form = new LegendTextEditorForm(legendText))
                {
                    if (editorService.ShowDialog(form) == DialogResult.OK)
                        value = form.LegendText.Clone(); //update value with text from textbox.
                    return value; //if cancel selected, original value passed in is returned
                }
            }
            return base.EditValue(context, provider, legendText);
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }

    //Also, use of this converter will ensure that the property is displayed with the "Expand" caret.
    internal class LegendTextPropertyConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.String))
            {
                if (value is LanguageText ltxt)
                {
                    int c = 0;
                    // Counts only languages that actually have text, so a value with text in two
                    // languages shows (2 Languages).
                    foreach (var lan in LanguageText.GetSupportedLanguages())
                    {
                        if (ltxt.HasText(lan)) c++;
                    }

                    if (c > 0)
                    {
                        return string.Format("({0} Languages)", c);
                    }
                    return "(Empty)";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            //We only support conversion into strings.
            if (destinationType == typeof(System.String)) return true;
            return base.CanConvertTo(context, destinationType);
        }
    }
    //Simple form that holds a text box for each supported language.
    public class LegendTextEditorForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private Button bOK;
        private Button bCancel;

        public LanguageText LegendText { get; }

        //parameterless constructor needed for serialization
        private LegendTextEditorForm() : this(LanguageText.Empty) { }

        public LegendTextEditorForm(LanguageText legendText)
        {
            // The clone must exist before the language controls are built, since each text box
            // reads its initial text from it and writes edits back to it.
            LegendText = legendText.Clone();
            InitializeComponent();
            initializeLangControls();
        }
        private void initializeLangControls()
        {
            // top tracks the next free y position. Each language adds a label, a gap of 3, a
            // 128-pixel-high text box and a gap of 6.
            int top = 3;
            int startHeight = this.Height;
            this.SuspendLayout();
            TextBox firstTxb = null;
            // English sorts first with key 1. All other languages get key 2 and, since OrderBy is
            // stable, keep their supported-language order.
            foreach (var lang in LanguageText.GetSupportedLanguages().OrderBy(lan => lan == SupportedLanguages.English ? 1 : 2))
            {
                //create a label for each language
                Label lbLang = new Label()
                {
                    Text = lang.ToString(),
                    AutoSize = true,
                    Location = new Point(3, top)
                };
                this.Controls.Add(lbLang);
                top = lbLang.Bottom + 3;
                //create a multiline textbox for each language
                TextBox txb = new TextBox()
                {
                    Multiline = true,
                    Text = LegendText.GetText(lang),
                    ScrollBars = ScrollBars.Vertical,
                    Bounds = Rectangle.FromLTRB(3, top, this.ClientRectangle.Right - 3, top + 128),
                    Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                };
                this.Controls.Add(txb);
                // Every change updates the form's LegendText for this language, so nothing has to
                // be collected from the text boxes when OK is pressed.
                txb.TextChanged += (s, e) =>
                {
                    LegendText.SetText(lang, txb.Text);
                };
                top = txb.Bottom + 6;
                if (firstTxb == null)
                {
                    firstTxb = txb;
                }
            }
            // The form starts with only the button row, so adding the stacked height pushes the
            // bottom-anchored OK and Cancel buttons below the text boxes.
            this.Height = startHeight + top;
            this.ResumeLayout();
            // With no supported languages firstTxb stays null and nothing receives focus.
            firstTxb?.Focus();
            firstTxb?.Select();
        }

        //standard, but suggested by FxCop => I included this.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendTextEditorForm));
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(148, 21);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(96, 24);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(252, 21);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(96, 24);
            this.bCancel.TabIndex = 0;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // LegendTextEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(496, 54);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LegendTextEditorForm";
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this.Text = "Legend Editor";
            this.ResumeLayout(false);
        }
    }
    #endregion
}
