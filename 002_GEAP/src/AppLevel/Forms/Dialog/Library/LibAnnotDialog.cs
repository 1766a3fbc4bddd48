/*
 * Shows the current library in a tree with check boxes, where only annotation entries can be
 * checked. The caller may preset CheckedAnnots. On load, the library is loaded through the page
 * control if needed and the tree is filled. Nodes whose annotation matches a preset entry by
 * EntryID are then checked. Pressing OK replaces CheckedAnnots with the annotation entries of the
 * checked nodes, so after Cancel it still holds what was set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Controls.Improved;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.Library
{
    /// <summary>
    /// Picks the annotation entries of the library (checked in a tree of the library's annotations) that the series
    /// pre-analysis loads with the series.
    /// </summary>
    public class LibAnnotDialog : DialogFormBase
    {
        private readonly LibGeoTreeView libGeoTreeView;
        private readonly Button bOK;
        private readonly Button bCancel;
        /// <summary>
        /// Never null: the setter turns null into an empty list. It also copies the caller's
        /// sequence with ToList, so later changes to that sequence do not reach the dialog.
        /// </summary>
        private List<AnnotEntryFile> _checkedAnnots = new List<AnnotEntryFile>();

        public LibAnnotDialog(PageControl pageControl)
        {
            PageControl = pageControl;

            libGeoTreeView = new LibGeoTreeView();
            bOK = new Button();
            bCancel = new Button();
            SuspendLayout();

            libGeoTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            libGeoTreeView.CheckBoxes = true;
            libGeoTreeView.Location = new Point(12, 12);
            libGeoTreeView.Name = "libGeoTreeView";
            libGeoTreeView.Size = new Size(360, 300);
            libGeoTreeView.BeforeCheck += libGeoTreeView_BeforeCheck;

            bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bOK.DialogResult = DialogResult.OK;
            bOK.Location = new Point(216, 322);
            bOK.Name = "bOK";
            bOK.Size = new Size(75, 23);
            bOK.Text = "OK";
            bOK.Click += bOK_Click;

            bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(297, 322);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(75, 23);
            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");

            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(384, 357);
            Controls.Add(libGeoTreeView);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            MinimizeBox = false;
            Name = "LibAnnotDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = LanguageManaging.Eng("Anotações da biblioteca", "Library annotations");
            ResumeLayout(false);
        }

        /// <summary>
        /// The annotation entries checked in the tree; set before showing to check them again.
        /// </summary>
        public IEnumerable<AnnotEntryFile> CheckedAnnots
        {
            get => _checkedAnnots;
            set => _checkedAnnots = value?.ToList() ?? new List<AnnotEntryFile>();
        }

        private PageControl PageControl { get; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When LoadLibraryIfNotExists returns false, the tree is not filled and no node is
            // checked.
            if (!PageControl.LoadLibraryIfNotExists(true))
                return;

            libGeoTreeView.SetLibEntries(PageControl.CurrentLibrary, false, false, false, true, false, false, false);
            foreach (var node in libGeoTreeView.LibEntryNodes)
                node.Checked = node.LibEntry is AnnotEntryFile annot && _checkedAnnots.Any(a => a.EntryID == annot.EntryID);
        }

        private void libGeoTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Cancels the check of any node that is not a LibGeoTreeViewNode holding an
            // AnnotEntryFile, so no other node can be checked.
            e.Cancel = !(e.Node is LibGeoTreeViewNode nd && nd.LibEntry is AnnotEntryFile);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The Click handler runs before ShowDialog returns with bOK's DialogResult, so the new
            // list is in place for the caller. Nodes that are checked but hold no annotation are
            // filtered out by OfType.
            _checkedAnnots = libGeoTreeView.LibEntryNodes.Where(nd => nd.Checked)
                                           .Select(nd => nd.LibEntry).OfType<AnnotEntryFile>().ToList();
        }
    }
}
