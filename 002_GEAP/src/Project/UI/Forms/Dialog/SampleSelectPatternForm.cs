using GEAP.Classes.Base.Documentation;
using GEAP.Controls.AdvancedUI;
using GEAP.Forms.Special;
using GEAP.StaticMethods.Extensions;

using GeapCommon.Extensions;

using GeapSDK.Language;

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GEAP.Forms.Dialog
{
    using System;
    using System.Windows.Forms;

    public partial class SampleSelectPatternForm : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// Contains all the names of samples in the current project.
        /// </summary>
        public IReadOnlyList<string> SampleNames { get; } = new string[0];

        /// <summary>
        /// Creates a new instance of the <see cref="SampleSelectPatternForm"/> class.
        /// </summary>
        public SampleSelectPatternForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create a new instance of the Sample Selection Pattern window dialog
        /// </summary>
        /// <param name="sampleNames">Sample names to look for pattern occurrences in</param>
        public SampleSelectPatternForm(IEnumerable<string> sampleNames) : this()
        {
            // The names are copied into a new list, so changes to the source sequence after
            // construction are not seen. A null argument throws.
            SampleNames = sampleNames.ToList();
        }

        /// <summary>
        /// This holds positions in SampleNames and is replaced by each completed search.
        /// </summary>
        private readonly List<int> _selectedIndexes = new List<int>();

        public IReadOnlyList<int> SelectedIndexes => _selectedIndexes;

        /// <summary>
        /// Gets the currently selected sample selection pattern mode.
        /// </summary>
        protected PatternMode SelectionPatternMode
        {
            get
            {
                // If neither option is checked, wildcard mode is used.
                return (rbModeWildcard.Checked) ?
                    PatternMode.WildCards :
                    (rbModeRegexp.Checked) ?
                        PatternMode.RegExp :
                        PatternMode.WildCards;
            }
            private set
            {
                rbModeWildcard.Checked = value == PatternMode.WildCards;
                rbModeRegexp.Checked = value == PatternMode.RegExp;
            }
        }

        /// <summary>
        /// Defines the default selection patterns mode.
        /// </summary>
        protected enum PatternMode
        {
            /// <summary>
            /// The pattern is interpreted as text matching with an <c>*</c> wildcard.
            /// </summary>
            WildCards,
            /// <summary>
            /// The pattern is interpreted as a regular expression pattern written using <c>C#</c> specifications.
            /// </summary>
            RegExp
        }

        /// <summary>
        /// Gets or sets whether name comparison for pattern matching should be made ignoring or not the letter cases.
        /// </summary>
        private bool IgnoreCase
        {
            // The checkbox shows case sensitivity, so this property is its inverse.
            get => !chbCaseSensitive.Checked;
            set => chbCaseSensitive.Checked = !value;
        }

        /// <summary>
        /// Defines whether the search should ignore case when looking for sample names.
        /// </summary>
        private static bool DefaultIgnoreCase { get; set; } = true;

        /// <summary>
        /// Defines the search pattern mode type to use when searching for sample names.
        /// </summary>
        private static PatternMode DefaultSelectionPatternMode { get; set; } = PatternMode.WildCards;

        /// <summary>
        /// Contains the last-typed pattern used by the user to select samples.
        /// </summary>
        private static string LastPattern { get; set; } = "";

        protected static string CreatePatternStringFromWildCard(string wildCardPattern)
        {
            // Each piece between '*' is escaped, the pieces are joined with ".*", and the result
            // is anchored so the whole name must match. For example, "ctrl*.2" becomes
            // "^ctrl.*\.2$". A pattern with no '*' matches only the exact name. Escaped text
            // always compiles, so in wildcard mode the later regex check cannot fail on syntax.
            return $"^{string.Join(".*", wildCardPattern.Split('*').Select(Regex.Escape))}$";
        }

        ///<summary>
        /// Checks if a string is a valid regular expression pattern, checking its correctness.
        ///</summary>
        /// <param name="pattern">String pattern to check.</param>
        /// <param name="options">Regex options to apply when compiling the pattern for parsing.</param>
        /// <param name="validPattern">Stores the correct <see cref="Regex"/> object from the <paramref name="pattern"/> argument. It is null if it isn't valid.</param>
        /// <param name="errorMsg">Any error-happened messsage when checking the <paramref name="pattern"/>, usually a syntax error.</param>
        /// <returns>True if the regular expression can be parsed as a valid pattern, false otherwise.</returns>
        protected virtual bool OnCheckRegexPattern(string pattern, RegexOptions options, out Regex validPattern,
            out string errorMsg)
        {
            bool hasRegex = pattern.CheckRegex(out validPattern, options);
            errorMsg = "";

            if (!hasRegex)
            {
                // On failure the pattern text is darkened. updateSelection resets the colour only
                // once a pattern passes this check.
                errorMsg = LanguageManaging.Eng("Padrão de expressão regular inválido", "Invalid regular expression pattern");
                txbPattern.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0);
            }

            return hasRegex;
        }

        /// <summary>
        /// Searches for any occurrence of the pattern text against each project's sample name.
        /// </summary>
        /// <param name="indexes">
        /// A new empty list of indexes of the matching sample names against the regular expression pattern.
        /// </param>
        /// <param name="pattern">Regular expression pattern compiled with specifications on the UI end.</param>
        /// <param name="matches">A new empty list of <see cref="Match"/> objects to store all matches, if any.</param>
        protected virtual void OnFindingIndexesAsync(List<int> indexes, Regex pattern, out List<Match> matches)
        {
            matches = new List<Match>();
            // Starts at -1 so the increment at the top of the loop gives 0 for the first name.
            // Every name advances the index, so stored indexes are positions in SampleNames.
            int index = -1;

            foreach (var name in SampleNames)
            {
                index++;
                var match = pattern.Match(name);

                if (match.Success)
                {
                    indexes.Add(index);
                    matches.Add(match);
                }
            }
        }

        /// <summary>
        /// Called after indexes of samples have been found using the provided pattern.
        /// </summary>
        /// <param name="indexes">Indexes of matching samples found against the specified pattern.</param>
        protected virtual void OnFoundIndexesToSelect(List<int> indexes)
        {
            _selectedIndexes.Clear();
            _selectedIndexes.AddRange(indexes);

            // The assignment inside the condition enables Select only when at least one sample
            // matched.
            if ((bSelect.Enabled = _selectedIndexes.Any()))
            {
                lbStatus.Text = $"{_selectedIndexes.Count} {LanguageManaging.Eng("itens encontrados", "items found")}";
                lbStatus.ForeColor = System.Drawing.Color.DarkBlue;
            }
            else
            {
                lbStatus.Text = LanguageManaging.Eng("Nenhum item encontrado", "No items found");
                lbStatus.ForeColor = System.Drawing.Color.DarkSlateGray;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // The remembered mode, case option and pattern are shared by all instances. They are
            // updated only on OK, so a cancelled dialog leaves them unchanged.
            if (DialogResult != DialogResult.OK)
                return;

            DefaultSelectionPatternMode = SelectionPatternMode;
            DefaultIgnoreCase = IgnoreCase;
            LastPattern = txbPattern.Text;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The remembered values are not applied inside the designer.
            if (DesignMode || ControlsUsage.IsDesignMode(this))
            {
                return;
            }

            // These assignments raise the change handlers wired in InitializeComponent, so whether
            // a search runs depends on UserMode at this point.
            SelectionPatternMode = DefaultSelectionPatternMode;
            IgnoreCase = DefaultIgnoreCase;
            txbPattern.Text = LastPattern;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form is responding to user mode or automatic (self) mode.
        /// </summary>
        private protected GeapCommon.FlowModel.PassToken UserMode;

        protected void PatternOrModeChanged(object sender, EventArgs e)
        {
            // Changes are ignored unless UserMode is set.
            if (!(bool)UserMode)
                return;

            // The token is held until this method returns.
            using var uT = GeapCommon.FlowModel.TokenMethods.Use(ref UserMode);

            updateSelection();
        }

        private void queuedAsyncWorker_ErrorThrown(object sender, Exception e)
        {
            // Exceptions raised by queued searches are reported to the user.
            TypeCheckerCore.HelperMethods.ShowAsError(e);
        }

        /// <summary>
        /// Updates the selection status of the form.
        /// </summary>
        private void updateSelection()
        {
            // With no sample names the button and status are left as they are.
            if (SampleNames.IsNullOrEmpty())
            {
                return;
            }

            string pattern = txbPattern.Text;

            // An empty pattern starts no search. It disables Select and blanks the status line.
            if (pattern.IsNullOrEmpty())
            {
                bSelect.Enabled = false;
                lbStatus.Text = "";
                return;
            }

            // Since we can only compile valid patterns, we check if the pattern passed by the user is correct or not.
            // If the pattern isn't correct, we need to handle that.

            RegexOptions options = RegexOptions.None;

            if (SelectionPatternMode == PatternMode.WildCards)
            {
                pattern = CreatePatternStringFromWildCard(pattern);
            }

            if (IgnoreCase)
            {
                options |= RegexOptions.IgnoreCase;
            }

            // Now that we have our pattern, we use it to match any occurence of the pattern text to names.
            if (!OnCheckRegexPattern(pattern, options, out Regex validPattern, out string errorMsg))
            {
                bSelect.Enabled = false;
                lbStatus.Text = errorMsg;
                lbStatus.ForeColor = System.Drawing.Color.DarkRed;

                return;
            }

            // Reset default fore color, because OnCheckRegexPattern may set the form for problematics states
            txbPattern.ForeColor = Control.DefaultForeColor;

            // Each search gets a fresh list. The first callback fills it and the second applies it
            // to the form. validPattern is captured here, so later edits cannot change a search
            // that is already queued.
            queuedAsyncWorker.PushAction(new List<int>(), (indexes) =>
            {
                OnFindingIndexesAsync(indexes, validPattern, out _);
            },
            (indexes) =>
            {
                OnFoundIndexesToSelect(indexes);
            });
        }
        #region IDocProvider Members

        public virtual DocControl PrimaryDocumentation => docControlBase;

        public virtual IEnumerable<DocControl> GetDocumentations()
        {
            yield return docControlBase;
        }

        #endregion
    }
}
