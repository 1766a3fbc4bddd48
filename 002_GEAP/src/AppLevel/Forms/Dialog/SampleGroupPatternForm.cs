/*
 * Groups sample names by a regular expression whose first capture group, or else the whole match,
 * names the group, and can split each group by experiment and control sub-patterns. Every edit of
 * a pattern box or the ignore-case box reruns updateGroups. That method rebuilds Groups, refills
 * the preview list and the status line, and enables OK only when the patterns compile and at least
 * one group was found. After OK, the caller reads Groups and ExperimentGroupAsTrue; the bool in
 * each pair marks the experiment side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GeapCommon.Text;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// Groups samples by a regular expression: the samples whose names give the same match (or the same value of
    /// the pattern's first capture group) form one group named by that value. With sub-patterns, the samples of
    /// each group that match the experiment pattern go to its experiment side and those that match the control
    /// pattern to its control side.
    /// </summary>
    public class SampleGroupPatternForm : DialogFormBase
    {
        /// <summary>
        /// Copied into a list once, so the indexes stored in Groups stay valid.
        /// </summary>
        private readonly IReadOnlyList<string> _sampleNames;
        /// <summary>
        /// Replaced as a whole by each updateGroups run, never edited in place.
        /// </summary>
        private Dictionary<string, List<(int smpCol, bool)>> _groups = new Dictionary<string, List<(int smpCol, bool)>>();

        private Label lbPattern;
        private TextBox txbPattern;
        private CheckBox chbIgnoreCase;
        private Label lbExperiment;
        private TextBox txbExperiment;
        private Label lbControl;
        private TextBox txbControl;
        private CheckBox chbAsExperiment;
        private ListView lvPreview;
        private Label lbStatus;
        private Button bOK;
        private Button bCancel;

        /// <param name="sampleNames">Names of the samples, in the order of their indexes.</param>
        public SampleGroupPatternForm(IEnumerable<string> sampleNames)
        {
            _sampleNames = sampleNames.ToList();
            InitializeComponent();
            Text = LanguageManaging.Eng("Agrupar por padrão", "Group by pattern");
            lbPattern.Text = LanguageManaging.Eng("Padrão (expressão regular; o 1º grupo de captura dá o nome):",
                "Pattern (regular expression; the 1st capture group gives the name):");
            chbIgnoreCase.Text = LanguageManaging.Eng("Ignorar maiúsculas", "Ignore case");
            lbExperiment.Text = LanguageManaging.Eng("Sub-padrão do experimento:", "Experiment sub-pattern:");
            lbControl.Text = LanguageManaging.Eng("Sub-padrão do controle:", "Control sub-pattern:");
            chbAsExperiment.Text = LanguageManaging.Eng("Colocar as amostras no grupo experimental", "Put the samples in the experiment group");
            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");
            // Disables the sub-pattern boxes and enables chbAsExperiment; the setter also rebuilds
            // the groups.
            EnableSubPatterns = false;
            updateGroups();
        }

        /// <summary>Names of the groups that already exist; the preview marks the groups that will receive more samples.</summary>
        public HashSet<string> PreviousGroupNames { get; set; } = new HashSet<string>(NameIDComparer.Default);

        /// <summary>Whether each group is split into experiment and control samples by two sub-patterns.</summary>
        public bool EnableSubPatterns
        {
            // The experiment box's Enabled state holds this value.
            get => txbExperiment.Enabled;
            set
            {
                lbExperiment.Enabled = txbExperiment.Enabled = lbControl.Enabled = txbControl.Enabled = value;
                // The check box only matters without sub-patterns, where every sample is put on
                // the true side.
                chbAsExperiment.Enabled = !value;
                updateGroups();
            }
        }

        /// <summary>Groups found: name → indexes of the samples, each marked true for the experiment side.</summary>
        public IReadOnlyDictionary<string, List<(int smpCol, bool)>> Groups => _groups;

        /// <summary>Whether the samples marked true in <see cref="Groups"/> go to the experiment side.</summary>
        public bool ExperimentGroupAsTrue => EnableSubPatterns || chbAsExperiment.Checked;

        /// <summary>
        /// Returns null with no error for an empty pattern, and null with the parser message for an
        /// invalid one; callers tell the two apart by error.
        /// </summary>
        private Regex tryRegex(string pattern, out string error)
        {
            error = null;
            if (string.IsNullOrEmpty(pattern))
                return null;
            try
            {
                // The ignore-case box applies to the main pattern and to both sub-patterns.
                return new Regex(pattern, chbIgnoreCase.Checked ? RegexOptions.IgnoreCase : RegexOptions.None);
            }
            catch (ArgumentException ex)
            {
                error = ex.Message;
                return null;
            }
        }

        private void updateGroups()
        {
            // Returns if called before InitializeComponent has created the preview list.
            if (lvPreview == null)
                return;
            // Names that NameIDComparer treats as equal fall into one group.
            var groups = new Dictionary<string, List<(int smpCol, bool)>>(NameIDComparer.Default);
            var pattern = tryRegex(txbPattern.Text, out string error);
            Regex expPattern = null, ctrlPattern = null;
            // Sub-patterns are compiled only when the main pattern parsed; the first error stops
            // the rest.
            if (EnableSubPatterns && error == null)
            {
                expPattern = tryRegex(txbExperiment.Text, out error);
                if (error == null)
                    ctrlPattern = tryRegex(txbControl.Text, out error);
            }

            // An empty main pattern gives no groups and no error, so the status shows zero groups
            // and OK stays disabled.
            if (pattern != null && error == null)
            {
                for (int i = 0; i < _sampleNames.Count; i++)
                {
                    // A null name is matched as an empty string.
                    var match = pattern.Match(_sampleNames[i] ?? "");
                    if (!match.Success)
                        continue;
                    // Example: "^(\w+)_\d+$" on "liver_1" and "liver_2" names both "liver";
                    // without a group, or if group 1 did not take part, the whole match is used.
                    string name = match.Groups.Count > 1 && match.Groups[1].Success ? match.Groups[1].Value : match.Value;
                    // An empty match or capture, as "x*" can give, never forms a group.
                    if (name.Length == 0)
                        continue;

                    // Without sub-patterns, every sample goes on the experiment side.
                    bool side = true;
                    if (EnableSubPatterns)
                    {
                        // The experiment pattern is tried first, so a name matching both goes to
                        // the experiment side; a name matching neither is left out, and an empty
                        // sub-pattern box sends nothing to its side.
                        if (expPattern != null && expPattern.IsMatch(_sampleNames[i]))
                            side = true;
                        else if (ctrlPattern != null && ctrlPattern.IsMatch(_sampleNames[i]))
                            side = false;
                        else
                            continue;
                    }

                    if (!groups.TryGetValue(name, out var group))
                        groups[name] = group = new List<(int smpCol, bool)>();
                    group.Add((i, side));
                }
            }
            // Set before the preview is filled, so Groups always matches what the list shows.
            _groups = groups;

            lvPreview.BeginUpdate();
            lvPreview.Items.Clear();
            foreach (var group in groups)
            {
                foreach (var (index, side) in group.Value)
                {
                    var item = new ListViewItem(new[]
                    {
                        group.Key, _sampleNames[index],
                        EnableSubPatterns ? (side ? LanguageManaging.Eng("Experimento", "Experiment") : LanguageManaging.Eng("Controle", "Control")) : ""
                    });
                    // Groups that already exist are drawn in steel blue.
                    if (PreviousGroupNames.Contains(group.Key))
                        item.ForeColor = Color.SteelBlue;
                    lvPreview.Items.Add(item);
                }
            }
            lvPreview.EndUpdate();

            lbStatus.ForeColor = error == null ? SystemColors.ControlText : Color.Firebrick;
            // Example: two groups of 2 and 3 samples read "2 group(s), 5 sample(s)"; a pattern
            // error replaces this text, shown in red.
            lbStatus.Text = error ?? string.Format(LanguageManaging.Eng("{0} grupo(s), {1} amostra(s)", "{0} group(s), {1} sample(s)"),
                groups.Count, groups.Values.Sum(g => g.Count));
            // OK requires valid patterns and at least one group.
            bOK.Enabled = error == null && groups.Count > 0;
        }

        private void patterns_Changed(object sender, EventArgs e) => updateGroups();

        private void InitializeComponent()
        {
            this.lbPattern = new Label();
            this.txbPattern = new TextBox();
            this.chbIgnoreCase = new CheckBox();
            this.lbExperiment = new Label();
            this.txbExperiment = new TextBox();
            this.lbControl = new Label();
            this.txbControl = new TextBox();
            this.chbAsExperiment = new CheckBox();
            this.lvPreview = new ListView();
            this.lbStatus = new Label();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();
            // 
            // lbPattern
            // 
            this.lbPattern.AutoSize = true;
            this.lbPattern.Location = new Point(12, 12);
            this.lbPattern.Name = "lbPattern";
            this.lbPattern.TabIndex = 0;
            // 
            // txbPattern
            // 
            this.txbPattern.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txbPattern.Location = new Point(12, 30);
            this.txbPattern.Name = "txbPattern";
            this.txbPattern.Size = new Size(300, 20);
            this.txbPattern.TabIndex = 1;
            this.txbPattern.TextChanged += new EventHandler(this.patterns_Changed);
            // 
            // chbIgnoreCase
            // 
            this.chbIgnoreCase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chbIgnoreCase.AutoSize = true;
            this.chbIgnoreCase.Location = new Point(320, 32);
            this.chbIgnoreCase.Name = "chbIgnoreCase";
            this.chbIgnoreCase.TabIndex = 2;
            this.chbIgnoreCase.CheckedChanged += new EventHandler(this.patterns_Changed);
            // 
            // lbExperiment
            // 
            this.lbExperiment.AutoSize = true;
            this.lbExperiment.Location = new Point(12, 60);
            this.lbExperiment.Name = "lbExperiment";
            this.lbExperiment.TabIndex = 3;
            // 
            // txbExperiment
            // 
            this.txbExperiment.Location = new Point(12, 78);
            this.txbExperiment.Name = "txbExperiment";
            this.txbExperiment.Size = new Size(200, 20);
            this.txbExperiment.TabIndex = 4;
            this.txbExperiment.TextChanged += new EventHandler(this.patterns_Changed);
            // 
            // lbControl
            // 
            this.lbControl.AutoSize = true;
            this.lbControl.Location = new Point(220, 60);
            this.lbControl.Name = "lbControl";
            this.lbControl.TabIndex = 5;
            // 
            // txbControl
            // 
            this.txbControl.Location = new Point(220, 78);
            this.txbControl.Name = "txbControl";
            this.txbControl.Size = new Size(200, 20);
            this.txbControl.TabIndex = 6;
            this.txbControl.TextChanged += new EventHandler(this.patterns_Changed);
            // 
            // chbAsExperiment
            // 
            this.chbAsExperiment.AutoSize = true;
            this.chbAsExperiment.Checked = true;
            this.chbAsExperiment.Location = new Point(12, 106);
            this.chbAsExperiment.Name = "chbAsExperiment";
            this.chbAsExperiment.TabIndex = 7;
            // 
            // lvPreview
            // 
            this.lvPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvPreview.Columns.Add(LanguageManaging.Eng("Grupo", "Group"), 120);
            this.lvPreview.Columns.Add(LanguageManaging.Eng("Amostra", "Sample"), 190);
            this.lvPreview.Columns.Add(LanguageManaging.Eng("Lado", "Side"), 90);
            this.lvPreview.FullRowSelect = true;
            this.lvPreview.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvPreview.Location = new Point(12, 132);
            this.lvPreview.Name = "lvPreview";
            this.lvPreview.Size = new Size(408, 200);
            this.lvPreview.TabIndex = 8;
            this.lvPreview.View = View.Details;
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new Point(12, 345);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.TabIndex = 9;
            // 
            // bOK
            // 
            this.bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new Point(264, 340);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 10;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(345, 340);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 11;
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // SampleGroupPatternForm
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(432, 375);
            this.Controls.Add(this.lbPattern);
            this.Controls.Add(this.txbPattern);
            this.Controls.Add(this.chbIgnoreCase);
            this.Controls.Add(this.lbExperiment);
            this.Controls.Add(this.txbExperiment);
            this.Controls.Add(this.lbControl);
            this.Controls.Add(this.txbControl);
            this.Controls.Add(this.chbAsExperiment);
            this.Controls.Add(this.lvPreview);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(448, 300);
            this.Name = "SampleGroupPatternForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
