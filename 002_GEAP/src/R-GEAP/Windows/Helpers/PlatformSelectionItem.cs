using GeapSDK.Language;
using System.Linq;
using System.Windows.Forms;
using GEAP.Enums;
using Aga.Controls.Tree;
using GEAP.Classes.Base.IO;
using GEAP.StaticMethods.Extensions;

namespace GEAP.Classes.Helpers
{
    /// <summary>
    /// Represents an item that is added to a platform selection form's tree, indicating a file
    /// that is or not valid (or enabled).
    /// </summary>
    internal class PlatformSelectionItem : LeafNode
    {
        /// <summary>
        /// Status column marks: validated with dependencies solved, not validated, and validated
        /// with missing dependencies.
        /// </summary>
        private const string STATEVALID = "√";
        private const string STATEINVALID = "×";
        private const string STATENODEPS = "※";

        /// <summary>Gets the <see cref="InputFile"/> wrapped by this item.</summary>
        public InputFile File { get; }

        /// <summary>
        /// Gets the name for this type, according to the type assigned by GEAP when it was validated.
        /// </summary>
        public override string DataType { get; }

        /// <summary>
        /// Gets an string that represents the validation status for a file.
        /// </summary>
        public override string Status { get; }

        /// <summary>Gets text that gives some details about this checker's status.</summary>
        public string StatusTooltipText { get; }

        /// <summary>Gets or sets the checked state of this item on its respective tree.</summary>
        public override CheckState CheckState
        {
            get => base.CheckState;
            set
            {
                // Same guard as in LeafNode: it ignores same-value sets and changes that arrive
                // during this item's own propagation.
                if (_editMode || base.CheckState == value) return; // Do not proceed if changing _check to its current value.

                _editMode = true; // Must occur before updating _check
                SetBaseCheckState(value);

                // Dependants are enabled only while this item is Checked, so Unchecked or
                // Indeterminate disables them. This happens only for a validated item, and only
                // for dependants that are validated with solved dependencies.
                if (File.Validated && StrictDependants.Any())
                    foreach (PlatformSelectionItem dependant in StrictDependants.Where(d => d.File.Validated && d.File.RequiredDependenciesSolved))
                        dependant.Enabled = value == CheckState.Checked;

                // After the change, the parent recomputes its state from all of its children.
                if (Parent is LeafNode lNode) RetainCheckByChildren(lNode);

                _editMode = false;
            }
        }

        /// <summary>
        /// Represents the list of items that have to be checked in order for this item to be valid too.
        /// </summary>
        internal System.Collections.Generic.HashSet<PlatformSelectionItem> StrictDependants { get; }

        /// <summary>Initializes a new instance of <see cref="PlatformSelectionItem"/>.</summary>
        public PlatformSelectionItem(InputFile file) : base(file.FilePath, file.InfoType)
        {
            // Starts empty, so a new item has no dependants to enable or disable.
            StrictDependants = new System.Collections.Generic.HashSet<PlatformSelectionItem>();

            Text = file.DisplayName;
            File = file;
            Status = getStatusString(file, out string ttext);
            StatusTooltipText = ttext;
            DataType = file.GetExtensionDisplayName();

            // Enabled takes the Validated value. A file that failed validation is also forced
            // unchecked.
            if (!(Enabled = file.Validated))
                IsChecked = false;
        }

        private static string getStatusString(InputFile file, out string toolTipText)
        {
            toolTipText = file.CheckStatus.GetDisplayText();

            if (file.Validated)
            {
                // Only the missing-dependencies case replaces the check-status tooltip text. The
                // valid and invalid cases keep it.
                if (file.RequiredDependenciesSolved) return STATEVALID;
                else
                {
                    toolTipText = LanguageManaging.Eng("Dependências não resolvidas", "Missing dependencies");
                    return STATENODEPS;
                }
            }
            else return STATEINVALID;
        }
    }
}
