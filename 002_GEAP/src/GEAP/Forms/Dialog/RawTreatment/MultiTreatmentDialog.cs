/*
 * Builds a dialog with one tab per treatment card, where each tab shows the card's image beside a
 * scrolling panel of controls, one per field: a caption and drop-down for fields with an
 * alternative list, and a checkbox otherwise. Each control is recorded in _fieldsCheck under its
 * card ID and field ID. createDependencies then looks controls up there to tie a field's enabled
 * state to another field, so it must run after createControls. After the dialog closes, callers
 * read the chosen card through SelectedTreatment and the field values through GetFieldIndex and
 * GetFieldLogic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TypeCheckerCore;

namespace GEAP.Forms.Dialog.RawTreatment
{
    public partial class MultiTreatmentDialog : Form
    {
        /// <summary>
        /// Outer key is the card ID and inner key is the field ID. A repeated field ID replaces the
        /// earlier entry, and a repeated card ID replaces the earlier card's whole dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, Param>> _fieldsCheck;
        /// <summary>
        /// Kept in list order, which matches the tab order because createControls adds one tab per
        /// card in sequence.
        /// </summary>
        private IReadOnlyList<DialogCard> _treatments;

        /// <summary>
        /// ElementAtOrDefault returns null when SelectedIndex is -1 (no tabs) or past the end,
        /// instead of throwing.
        /// </summary>
        public DialogCard SelectedTreatment => this._treatments.ElementAtOrDefault(this.tabControl.SelectedIndex);

        /// <summary>
        /// Layout is suspended while the tabs and controls are added, so the form lays out once at
        /// the end.
        /// </summary>
        public MultiTreatmentDialog(IReadOnlyList<DialogCard> treatments)
        {
            this.InitializeComponent();
            this._fieldsCheck = new Dictionary<String, Dictionary<String, Param>>();

            this.SuspendLayout();

            this._treatments = treatments;
            this.createControls(treatments);
            this.createDependencies(treatments);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs only the designer setup and leaves _fieldsCheck and _treatments null.
        /// </summary>
        private MultiTreatmentDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns 0 when the card or field is unknown or the field is a checkbox (the cast gives
        /// null). Math.Max turns a SelectedIndex of -1 (nothing selected) into 0.
        /// </summary>
        public int GetFieldIndex(String treatID, String fieldID)
        {
            if (this._fieldsCheck.ContainsKey(treatID) && this._fieldsCheck[treatID].ContainsKey(fieldID))
            {
                return Math.Max((this._fieldsCheck[treatID][fieldID] as ParamList)?.List.SelectedIndex ?? 0, 0);
            }
            return 0;
        }

        /// <summary>
        /// Returns false when the card or field is unknown or the field is a drop-down rather than
        /// a checkbox.
        /// </summary>
        public bool GetFieldLogic(String treatID, String fieldID)
        {
            if (this._fieldsCheck.ContainsKey(treatID) && this._fieldsCheck[treatID].ContainsKey(fieldID))
            {
                return (this._fieldsCheck[treatID][fieldID] as ParamCheck)?.Check.Checked ?? false;
            }
            return false;
        }

        /// <summary>
        /// Requires a selected tab whose card ID is in _fieldsCheck: with no selected tab
        /// SelectedTreatment is null, and an unknown card ID makes the indexer throw
        /// KeyNotFoundException. Only the field ID is checked with ContainsKey.
        /// </summary>
        public int GetFieldIndex(String fieldID)
        {
            if (this._fieldsCheck[this.SelectedTreatment.ID].ContainsKey(fieldID))
            {
                return Math.Max((this._fieldsCheck[this.SelectedTreatment.ID][fieldID] as ParamList)?.List.SelectedIndex ?? 0, 0);
            }
            return 0;
        }

        /// <summary>
        /// Same preconditions as the single-argument GetFieldIndex, and returns false for drop-down
        /// fields.
        /// </summary>
        public bool GetFieldLogic(String fieldID)
        {
            if (this._fieldsCheck[this.SelectedTreatment.ID].ContainsKey(fieldID))
            {
                return (this._fieldsCheck[this.SelectedTreatment.ID][fieldID] as ParamCheck)?.Check.Checked ?? false;
            }
            return false;
        }

        /// <summary>
        /// Each tab holds a 120-pixel picture box on the left and, from x = 136, a scrolling panel
        /// in which the field controls are stacked downward.
        /// </summary>
        private void createControls(IReadOnlyList<DialogCard> treatments)
        {
            foreach (DialogCard block in treatments)
            {
                Dictionary<String, Param> check = new Dictionary<String, Param>();
                TabPage newTab = new TabPage(String.Concat("▫ ", block.Name));
                newTab.Size = new Size(560, 196);

                this.tabControl.TabPages.Add(newTab);

                PictureBox picbox = new PictureBox();
                newTab.Controls.Add(picbox);
                picbox.Location = new Point(8, 9);
                picbox.Size = new Size(120, 177);
                picbox.TabStop = false;
                if (block.Image != null)
                {
                    // Zoom when the image is at least as wide or as tall as the box. Example: a
                    // 200x50 image in the 120x177 box is zoomed, while a 100x50 image is centred
                    // at its own size.
                    picbox.BackgroundImageLayout = block.Image.Width >= picbox.ClientSize.Width ||
                                                   block.Image.Height >= picbox.ClientSize.Height
                        ? ImageLayout.Zoom
                        : ImageLayout.Center;
                }
                picbox.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
                picbox.BackgroundImage = block.Image;

                Panel panel = new Panel();
                newTab.Controls.Add(panel);
                panel.Anchor =
                    (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                panel.AutoScroll = true;
                panel.Location = new Point(136, 1);
                panel.Size = new Size(424, 193);

                Label lbTreatmentParameters = new Label();
                lbTreatmentParameters.Anchor = (AnchorStyles) AnchorStyles.Top;
                lbTreatmentParameters.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point,
                    ((byte) (0)));
                lbTreatmentParameters.Location = new Point(48, 8);
                lbTreatmentParameters.Size = new Size(336, 22);
                lbTreatmentParameters.Text = GeapSDK.Language.LanguageManaging.Eng(
                    "Parâmetros de Tratamento Estatístico:", "Statistical Treatment Parameters");
                lbTreatmentParameters.TextAlign = ContentAlignment.MiddleCenter;
                panel.Controls.Add(lbTreatmentParameters);

                // Seeds the vertical stacking: its Bottom is 25 + 5 = 30, so the first caption
                // lands at y = 40, or the first checkbox at y = 42.
                Rectangle boundingPrevious = new Rectangle(0, 25, 10, 5);

                // Used only to give each field control a TabIndex of i + 2 in field order;
                // captions get none.
                int i = 0;
                foreach (DialogField field in block.Fields)
                {
                    if (field.IsAlternativeList)
                    {
                        Label label = new Label();
                        label.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point,
                            ((byte)(0)));
                        // Measuring with WordBreak inside a 392-pixel width gives long text
                        // several lines of height, and the controls below are pushed down to
                        // match.
                        label.Size = TextRenderer.MeasureText(field.Text, label.Font, new Size(392, 21),
                            TextFormatFlags.WordBreak);
                        label.Location = new Point(16, boundingPrevious.Bottom + 10);
                        label.Text = field.Text;

                        ComboBox combo = new ComboBox();
                        combo.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
                        combo.DropDownStyle = ComboBoxStyle.DropDownList;
                        combo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                            ((byte)(0)));
                        combo.FormattingEnabled = true;
                        combo.Location = new Point(16, label.Bottom + 6);
                        combo.Size = new Size(392, 21);
                        combo.TabIndex = i + 2;
                        foreach (string item in field.AlternativeList)
                            combo.Items.Add(item);
                        // Needs at least one item: on an empty AlternativeList, setting index 0
                        // throws ArgumentOutOfRangeException.
                        combo.SelectedIndex = 0;

                        panel.Controls.Add(label);
                        panel.Controls.Add(combo);
                        // The caption is stored with the combo so that a dependency can disable
                        // both together.
                        check[field.ID] = new ParamList(label, combo);
                        boundingPrevious = combo.Bounds;
                    }
                    else
                    {
                        CheckBox chbox = new CheckBox();
                        chbox.AutoSize = true;
                        chbox.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point,
                            ((byte) (0)));
                        chbox.Location = new Point(16, boundingPrevious.Bottom + 12);
                        chbox.TabIndex = i + 2;
                        chbox.UseVisualStyleBackColor = true;
                        chbox.Checked = field.TrueFalseDefault;
                        chbox.Text = field.Text;

                        panel.Controls.Add(chbox);
                        check[field.ID] = new ParamCheck(chbox);
                        // The next field is placed below this checkbox's bounds, which AutoSize
                        // sizes to fit the text.
                        boundingPrevious = chbox.Bounds;
                    }
                    ++i;
                }

                // Every tab adds its own handler, so each selection change re-marks every tab: a
                // filled square on the selected one and a hollow square on the rest. newTab and
                // block are captured per loop pass.
                this.tabControl.SelectedIndexChanged += (object s, EventArgs e) =>
                    newTab.Text = String.Concat(((this.tabControl.SelectedTab == newTab)
                        ? "▪ "
                        : "▫ "), block.Name);

                this._fieldsCheck[block.ID] = check;
            }

            // The first tab is selected from the start and no SelectedIndexChanged has fired yet,
            // so its marker is set here. The Any() guard keeps treatments[0] from being read when
            // the list is empty.
            if (this.tabControl.TabPages.Cast<TabPage>().Any())
            {
                this.tabControl.TabPages[0].Text = String.Concat("▪ ", treatments[0].Name);
            }
        }

        /// <summary>
        /// A field with a FieldDependency is enabled or disabled by another field of the same card.
        /// Dependencies naming a field ID that is not in that card are skipped.
        /// </summary>
        private void createDependencies(IReadOnlyList<DialogCard> treatments)
        {
            foreach (var block in treatments)
            {
                foreach (var field in block.Fields)
                {
                    var dep = field.FieldDependency;
                    var depField = dep;

                    if (dep != null && this._fieldsCheck[block.ID].ContainsKey(depField.ID))
                    {
                        bool inverse = field.InverseDependency;
                        // Enabled when the drop-down's index equals DependencyItemIndex, flipped
                        // by InverseDependency; == and != group left to right. Example: theIndex 2
                        // with index 2 selected gives true, or false when inverse is set.
                        if (this._fieldsCheck[block.ID][depField.ID] is ParamList param)
                        {
                            int theIndex = field.DependencyItemIndex;
                            param.List.SelectedIndexChanged +=
                                (object s, EventArgs e) => this._fieldsCheck[block.ID][field.ID].Enabled =
                                    (param.List.SelectedIndex == theIndex != inverse);
                            // Applied once now so the initial state matches the default selection
                            // before any event fires.
                            this._fieldsCheck[block.ID][field.ID].Enabled = (param.List.SelectedIndex == theIndex != inverse);
                        }
                        else
                        {
                            // Any entry that is not a ParamList is taken as a ParamCheck, since
                            // createControls builds only these two kinds.
                            ParamCheck cparam = this._fieldsCheck[block.ID][depField.ID] as ParamCheck;
                            cparam.Check.CheckedChanged +=
                                (object s, EventArgs e) =>
                                    this._fieldsCheck[block.ID][field.ID].Enabled =
                                        (cparam.Check.Checked != inverse);
                            // Enabled while the checkbox is checked, or while it is unchecked when
                            // inverse is set. Applied now so the checkbox default takes effect at
                            // once.
                            this._fieldsCheck[block.ID][field.ID].Enabled = (cparam.Check.Checked != inverse);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Owner drawing paints the selected tab white with dark blue text, while other tabs get
        /// the system text colour on the default background. NoWrap with no trimming or clipping
        /// keeps the marker and the name on one uncut line.
        /// </summary>
        private void tabControl_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            using (StringFormat sf =
                new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip))
            {
                sf.Trimming = StringTrimming.None;

                if (this.tabControl.SelectedIndex == e.Index)
                {
                    e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                    e.Graphics.DrawString(this.tabControl.TabPages[e.Index].Text, e.Font, Brushes.DarkBlue,
                        e.Bounds, sf);
                }
                else
                {
                    e.Graphics.DrawString(this.tabControl.TabPages[e.Index].Text, e.Font, System.Drawing.SystemBrushes.ControlText, e.Bounds, sf);
                }
            }
        }

        /// <summary>
        /// The write-only Enabled lets dependency handlers switch either kind of field control
        /// without checking its type.
        /// </summary>
        private abstract class Param
        {
            public abstract bool Enabled { set; }
        }

        private class ParamCheck : Param
        {
            public ParamCheck(CheckBox check)
            {
                this.Check = check;
            }

            public CheckBox Check { get; private set; }

            public override bool Enabled
            {
                set { this.Check.Enabled = value; }
            }
        }

        private class ParamList : Param
        {
            public ParamList(Label label, ComboBox list)
            {
                this.Label = label;
                this.List = list;
            }

            /// <summary>
            /// Disabling also greys the caption, so it matches the drop-down's state.
            /// </summary>
            public override bool Enabled
            {
                set
                {
                    this.Label.Enabled = value;
                    this.List.Enabled = value;
                }
            }

            public Label Label { get; private set; }
            public ComboBox List { get; private set; }
        }
    }
}
