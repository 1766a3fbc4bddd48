/*
 * Builds a dialog at run time from a DialogCard. Each field becomes either a bold label with a
 * drop-down list or a check box, stacked down the panel and stored under its ID, so callers can
 * read the chosen index or checked state after the dialog closes. Once all controls exist, fields
 * that name a dependency are wired so their enabled state follows another field's selection or
 * check state. Layout stays suspended while controls are added and is resumed at the end of the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Language;
using TypeCheckerCore;

namespace GEAP.Forms.Dialog.RawTreatment
{
    public class SingleTreatmentDialog : Form
    {
        /// <summary>
        /// Maps each field ID to its controls; createControls fills it, and createDependencies and
        /// the two getters read it. A repeated ID keeps only the last field's controls, though the
        /// earlier ones stay on the panel.
        /// </summary>
        private Dictionary<string, Param> _fields;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.PictureBox pbTreatImage;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label lbExpressoPars;

        public SingleTreatmentDialog(DialogCard treatment)
        {
            InitializeComponent();

            _fields = new Dictionary<string, Param>();

            SuspendLayout();

            createControls(treatment);
            // Runs after createControls because it only wires fields whose own and dependency IDs
            // are already in _fields.
            createDependencies(treatment);

            Text = string.Format(LanguageManaging.Eng("Tratamento Estatístico ({0})", "Statistical Treatment ({0})"), treatment.Name);

            ResumeLayout(false);
            PerformLayout();
        }

        private SingleTreatmentDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An unknown ID, a check-box field, or a list with no selection (SelectedIndex -1, raised
        /// by Math.Max) all yield 0, so callers cannot tell these cases from the first item.
        /// </summary>
        public int GetFieldIndex(string fieldID)
        {
            if (_fields.ContainsKey(fieldID))
                return Math.Max((_fields[fieldID] as ParamList)?.List.SelectedIndex ?? 0, 0);
            else
                return 0;
        }

        /// <summary>
        /// An unknown ID or a list field yields false.
        /// </summary>
        public bool GetFieldLogic(string fieldID)
        {
            if (_fields.ContainsKey(fieldID))
                return (_fields[fieldID] as ParamCheck)?.Check.Checked ?? false;
            else
                return false;
        }

        private void createControls(DialogCard treatment)
        {
            pbTreatImage.BackgroundImage = treatment.Image;

            if (treatment.Image != null)
            {
                // Zoom is chosen when the image reaches the box's width or height; for example, a
                // 200x50 image in a 150x100 box zooms because 200 >= 150. A smaller image is
                // centred at its own size.
                pbTreatImage.BackgroundImageLayout = treatment.Image.Width >= pbTreatImage.ClientSize.Width ||
                    treatment.Image.Height >= pbTreatImage.ClientSize.Height
                        ? ImageLayout.Zoom
                        : ImageLayout.Center;
            }

            int index = 0;
            // Only prev.Bottom is used, as a cursor for the next control; it starts at 30, so a
            // first list label lands at y 40 and a first check box at y 42.
            Rectangle prev = new Rectangle(0, 25, 10, 5);

            foreach (var field in treatment.Fields)
            {
                // A list field with no items matches neither branch, so it gets no control and no
                // _fields entry, yet index still advances and leaves a gap in the TabIndex values.
                if (field.IsAlternativeList && field.AlternativeList.Any())
                {
                    Label llabel = new Label();

                    llabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
                    // The height grows with the caption's word-wrapped lines within a 392-pixel
                    // width, so a long caption pushes the combo box and every later field down.
                    llabel.Size = TextRenderer.MeasureText(field.Text, llabel.Font, new Size(392, 21), TextFormatFlags.WordBreak);
                    llabel.Location = new System.Drawing.Point(16, prev.Bottom + 10);
                    llabel.Text = field.Text;

                    ComboBox lcombo = new ComboBox();

                    lcombo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
                    lcombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    lcombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                    lcombo.FormattingEnabled = true;
                    lcombo.Location = new System.Drawing.Point(16, llabel.Bottom + 6);
                    lcombo.Size = new System.Drawing.Size(392, 21);
                    lcombo.TabIndex = index + 2;

                    foreach (var it in field.AlternativeList)
                        lcombo.Items.Add(it);

                    // Index 0 exists here because the branch requires at least one item.
                    lcombo.SelectedIndex = 0;

                    panel.Controls.Add(llabel);
                    panel.Controls.Add(lcombo);

                    _fields[field.ID] = new ParamList(llabel, lcombo);
                    // The combo's bounds, not the label's, set where the next field starts.
                    prev = lcombo.Bounds;
                }
                else if (!field.IsAlternativeList)
                {
                    CheckBox lcheck = new CheckBox();

                    lcheck.AutoSize = true;
                    lcheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
                    lcheck.Location = new System.Drawing.Point(16, prev.Bottom + 12);
                    lcheck.TabIndex = index + 2;
                    lcheck.UseVisualStyleBackColor = true;
                    lcheck.Checked = field.TrueFalseDefault;
                    lcheck.Text = field.Text;

                    panel.Controls.Add(lcheck);

                    _fields[field.ID] = new ParamCheck(lcheck);
                    prev = lcheck.Bounds;
                }

                index++;
            }
        }

        private void createDependencies(DialogCard treatment)
        {
            foreach (var field in treatment.Fields)
            {
                var dependency = field.FieldDependency;

                // A field whose own ID or dependency ID has no controls is left enabled and
                // unwired.
                if (dependency != null && _fields.ContainsKey(dependency.ID) && _fields.ContainsKey(field.ID))
                {
                    bool inv = field.InverseDependency;

                    // Any dependency that is not a list is treated as a check box, the only other
                    // Param kind built here.
                    if (_fields[dependency.ID] is ParamList)
                    {
                        ParamList param = _fields[dependency.ID] as ParamList;
                        var theIndex = field.DependencyItemIndex;

                        // This equals (selected == theIndex) != inv. Without inversion the field
                        // is enabled only while the dependency shows item theIndex; with
                        // inversion, only while it shows another item. Example: theIndex 2, inv
                        // false, selection 2 gives (true == false) == false, which is true, so the
                        // field is enabled.
                        param.List.SelectedIndexChanged += (s, e) => _fields[field.ID].Enabled = ((param.List.SelectedIndex == theIndex) == inv) == false;
                        // The rule is also applied once now, because the handler only fires on
                        // later changes.
                        _fields[field.ID].Enabled = ((param.List.SelectedIndex == theIndex) == inv) == false;
                    }
                    else
                    {
                        ParamCheck param = _fields[dependency.ID] as ParamCheck;

                        // The field is enabled while the dependency's checked state differs from
                        // inv: checked enables it normally, and unchecked enables it when
                        // inverted.
                        param.Check.CheckedChanged += (s, e) => _fields[field.ID].Enabled = (param.Check.Checked == inv) == false;
                        _fields[field.ID].Enabled = (param.Check.Checked == inv) == false;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources; bOK and bCancel close the
        /// dialog with OK or Cancel and are bound to Enter and Escape through AcceptButton and
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleTreatmentDialog));
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.lbExpressoPars = new System.Windows.Forms.Label();
            this.pbTreatImage = new System.Windows.Forms.PictureBox();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTreatImage)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.ForeColor = System.Drawing.Color.DarkGreen;
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Controls.Add(this.lbExpressoPars);
            this.panel.Name = "panel";
            // 
            // lbExpressoPars
            // 
            resources.ApplyResources(this.lbExpressoPars, "lbExpressoPars");
            this.lbExpressoPars.Name = "lbExpressoPars";
            // 
            // pbTreatImage
            // 
            resources.ApplyResources(this.pbTreatImage, "pbTreatImage");
            this.pbTreatImage.Name = "pbTreatImage";
            this.pbTreatImage.TabStop = false;
            // 
            // SingleTreatmentDialog
            // 
            this.AcceptButton = this.bOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.pbTreatImage);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.bOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SingleTreatmentDialog";
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTreatImage)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The write-only Enabled lets createDependencies toggle either field kind without knowing
        /// which kind it is.
        /// </summary>
        private abstract class Param {
            public abstract bool Enabled { set; }
        }

        private class ParamCheck : Param {
            public ParamCheck(CheckBox check) {
                Check = check;
            }

            public override bool Enabled
            {
                set
                {
                    Check.Enabled = value;
                }
            }

            public CheckBox Check {
                get; private set;
            }
        }

        private class ParamList : Param {
            public ParamList(Label label, ComboBox list) {
                Label = label;
                List = list;
            }

            /// <summary>
            /// The caption greys out together with the list.
            /// </summary>
            public override bool Enabled
            {
                set
                {
                    Label.Enabled = value;
                    List.Enabled = value;
                }
            }

            public Label Label {
                get; private set;
            }

            public ComboBox List {
                get; private set;
            }
        }
    }
}
