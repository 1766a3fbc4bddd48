/*
 * Shows the page control's current library in a tree and lets the user pick one entry. On load the
 * library is loaded if needed and the tree filled; each node selection enables the select button
 * only for library nodes and stores the chosen entry. The SelectedLibFile setter works the other
 * way, selecting the matching node. Documentation is exposed through IDocProvider.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Controls.Improved;

namespace GEAP.Forms.Dialog.Library {
    // Klasse für Datenreihenauswahldialoge
    public partial class LibSelectSeriesDialog : DialogFormBase, IDocProvider {
        // Datenfelder
        private LibFile _selectedLibFile;
        // Eigenschaften
        public LibFile SelectedLibFile {
            get { return _selectedLibFile; }
            set {
                // The matching node, or null, is assigned first and then tested, so an unknown
                // value clears the tree selection but keeps the previously stored file.
                if ((this.libGeoTreeView.SelectedNode = this.libGeoTreeView.LibEntryNodes.FirstOrDefault(nd => nd.LibEntry == value)) != null) {
                    _selectedLibFile = value;
                }
            }
        }
        // Konstruktor
        private LibSelectSeriesDialog() { InitializeComponent(); }
        public LibSelectSeriesDialog(PageControl pageControl) : this() { PageControl = pageControl; }
        private PageControl PageControl { get; }
        // Methoden
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // The tree is filled only when the library loader returns true; otherwise it stays
            // empty.
            if (PageControl.LoadLibraryIfNotExists(true)) this.libGeoTreeView.SetLibEntries(PageControl.CurrentLibrary, false, true, false, false, true, true, true);
        }
        // Ereignisbehandlung
        private void libGeoTreeView_LibNodeSelected(object sender, LibGeoTreeViewNode e) {
            // The button state is assigned and tested in one step; for non-library nodes the
            // button is disabled and the previous selection stays stored.
            if (this.bSelect.Enabled = libGeoTreeView.IsCurrentNodeFromLib) {
                _selectedLibFile = (libGeoTreeView.SelectedNode as LibGeoTreeViewNode).LibEntry;
                // Formatsystem und Datenreihe auswählen
                if (_selectedLibFile is FormatEntryFile formatSystem) {
                    // A chosen format entry becomes its parent's current format, and the parent is
                    // stored instead, so callers get the parent with that format set.
                    formatSystem.Parent.CurrentFormat = formatSystem;
                    _selectedLibFile = formatSystem.Parent;
                }
            }
        }
        #region Interface: IDocProvider
        // Eigenschaften
        public DocControl PrimaryDocumentation => this.docControlSeriesLib;
        // Methoden
        public System.Collections.Generic.IEnumerable<DocControl> GetDocumentations() { yield return PrimaryDocumentation; }
        #endregion
    }
}
