/*
 * A tabbed settings page covering graphics and default filters, web and proxy options, R packages,
 * and the library and project files. Most controls are data-bound to the persisted application
 * settings, so edits are written back as soon as the property changes. The graphics combo boxes
 * store their indices in settings and repaint a sample plot drawn with those values. The R tab
 * lists installed packages on first entry, can check for pending updates, and installs the checked
 * ones inside a loading window. The shared _userMode flag stops handlers from reacting while the
 * code itself changes controls.
 */
using GEAP.Classes.Helpers;
using GeapSDK.Language;
using GeapCommon.Extensions;
using REnv = GEAP.RMachinery.RCommands;
using R = GEAP.RAPI.API;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Drawing2D = System.Drawing.Drawing2D;
using GEAP.RMachinery;
using GEAP.Controls.Improved;
using System.Collections.Generic;
using GEAP.Forms.Dialog;
using GEAP.Classes.Base.GEO;
using GEAP.RAPI;
using System.IO;
using LocalProperties = GEAP.Properties.Settings;
using SChecks = GEAP.Classes.Helpers.StatsChecks;

namespace GEAP.Pages.MainMenu
{
  public sealed class AdvancedConfigurations : Controls.Improved.Page
  {
    /// <summary>
    /// Set the first time the R tab is entered, so the installed-package list is filled only once
    /// per page instance.
    /// </summary>
    private bool _pkgsEntered;
    /// <summary>
    /// Display text (ToString) of each checked pending update, kept by the ItemCheck handler and
    /// used to choose the select-all checkbox state.
    /// </summary>
    private HashSet<string> _checkedItems;

    private System.ComponentModel.IContainer components = null;
    private ImageList imglsTabs;
    private TabControl tbctrlMain;
    private TabPage tpgGeneral;
    private TabPage tpgR;
    private TabPage tpgLib;
    private TabPage tpgProjs;
    private RadioButton rbLibPC;
    private RadioButton rbLibLocal;
    private Button bPCLibrary;
    private TextBox txbPCLibrary;
    private Button bPCProj;
    private TextBox txbPCPRoj;
    private RadioButton rbPCProj;
    private RadioButton rbLocalProj;
    private GroupBox gbRPackages;
    private Label lbInstalledRPackages;
    private ListBox lsbInstalledRPackages;
    private Label lbRPendingUpdates;
    private CheckedListBox lsbRPendingUpdates;
    private Button bRPkgUpdate;
    private Button bRVerifyUpdates;
    private Panel panelUpPkgs;
    private CheckBox chbRPkgSelectAll;
    private TabPage tpgWeb;
    private GroupBox gbProxy;
    private CheckBox chbUseProxy;
    private TextBox txbProxyAddress;
    private Label lbProxyAddress;
    private NumericUpDown numProxyPort;
    private Label lbProxyPort;
    private Panel panelProxy;
    private GroupBox gbWebConnection;
    private NumericUpDown numWebConDuration;
    private NumericUpDown numWebConTries;
    private Label lbWebConDuration;
    private Label lbWebConTries;
    private GroupBox gbWebDowns;
    private Label lbDownsCount;
    private NumericUpDown numDownsCount;
    private GroupBox gbWebGEO;
    private Label lbGEOSupportedTypes;
    private CheckBox chbLimitGEOArrayTypes;
    private Button bRestoreAll;
    private GroupBox gbGenPlots;
    private ComboBox cmbGrInterpol;
    private Label lbGrInterpol;
    private ComboBox cmbGrTextHint;
    private ComboBox cmbGrSmooth;
    private Label lbGrTextHint;
    private Label lbGrSmooth;
    private PictureBox pbGrExample;
    private GEAP.Controls.Improved.CheckGroupBox chbResultsDefFilter;
    private NumericUpDown numDifExpFilterLogFC;
    private NumericUpDown numDifExpFilterPVal;
    private Label lbDifExpFilterPVal;
    private Label lbDifExpFilterLogFC;
    private GEAP.Classes.Base.Documentation.DocControl docControlWeb;
    private GEAP.Classes.Base.Documentation.DocControl docControlREnv;
    private GEAP.Classes.Base.Documentation.DocControl docControlLib;
    private GEAP.Classes.Base.Documentation.DocControl docControlProjs;

    public AdvancedConfigurations(string Title, string ShortTitle, Controls.Improved.PageControl ParentControl)
      : base(Title, ShortTitle, ParentControl) {
      _checkedItems = new HashSet<string>();

      InitializeComponent();

      // Only the local radio buttons are bound to settings, so the file-based alternative has to
      // be checked by hand when local use is off.
      if (!LocalProperties.Default.UseLocalLib) rbLibPC.Checked = true;
      if (!LocalProperties.Default.UseLocalProjs) rbPCProj.Checked = true;

      // Shows the allowed experiment types as one "; "-separated string.
      lbGEOSupportedTypes.Text = string.Join("; ", InternalOptions.AllowedAssays.AllowedExperiments);

      initializeOptions();
    }

    /// <summary>
    /// True while changes come from the user; cleared around programmatic changes so the change
    /// handlers neither store values nor feed back into each other.
    /// </summary>
    bool _userMode = true;
    /// <summary>
    /// Copies the stored indices into the combo boxes with _userMode off, so their handlers skip
    /// saving and repainting; runs at construction and after a reset.
    /// </summary>
    private void initializeOptions() {
      _userMode = false;
      cmbGrInterpol.SelectedIndex = LocalProperties.Default.GraphicsInterpolationMode;
      cmbGrSmooth.SelectedIndex = LocalProperties.Default.GraphicsSmoothingMode;
      cmbGrTextHint.SelectedIndex = LocalProperties.Default.GraphicsTextRenderingHint;
      _userMode = true;
    }

    /// <summary>
    /// The dialog accepts files that do not exist yet. LibPath is set before LoadLibrary runs. A
    /// new path is kept without loading, while an existing file is kept only if LoadLibrary(true)
    /// returns true; otherwise the previous path is restored.
    /// </summary>
    private void bPCLibrary_Click(object sender, EventArgs e) {
      using (OpenFileDialog dlg = new OpenFileDialog() { RestoreDirectory = true, Filter = "GEAP Library|*.geaplb", CheckFileExists = false, CheckPathExists = false, }) {
        if (dlg.ShowDialog() == DialogResult.OK) {
          var prev = LocalProperties.Default.LibPath;
          LocalProperties.Default.LibPath = dlg.FileName;
          if (!File.Exists(dlg.FileName) || this.ParentPageControl.LoadLibrary(true)) {
            txbPCLibrary.Text = dlg.FileName;
          } else LocalProperties.Default.LibPath = prev;
        }
      }
    }

    /// <summary>
    /// Same tentative-path scheme as the library button, using ProjsPath and LoadProjects.
    /// </summary>
    private void bPCProj_Click(object sender, EventArgs e) {
      using (OpenFileDialog dlg = new OpenFileDialog() { RestoreDirectory = true, Filter = "GEAP Projects|*.geappj", CheckFileExists = false, CheckPathExists = false, }) {
        if (dlg.ShowDialog() == DialogResult.OK) {
          var prev = LocalProperties.Default.ProjsPath;
          LocalProperties.Default.ProjsPath = dlg.FileName;
          if (!File.Exists(dlg.FileName) || this.ParentPageControl.LoadProjects(true)) {
            txbPCPRoj.Text = dlg.FileName;
          } else LocalProperties.Default.ProjsPath = prev;
        }
      }
    }

    private void tpgR_Enter(object sender, EventArgs e) {
      if (!_pkgsEntered) {
        _pkgsEntered = true;
        var pkgs = REnv.GetRPackages(true);
        foreach (string pkg in pkgs) lsbInstalledRPackages.Items.Add(pkg);
      }
    }

    /// <summary>
    /// Clears any highlight at once, so the list shows only check marks; CheckOnClick still toggles
    /// the item.
    /// </summary>
    private void lsbRPendingUpdates_SelectedIndexChanged(object sender, EventArgs e) {
      if (lsbRPendingUpdates.SelectedIndex >= 0)
        lsbRPendingUpdates.ClearSelected();
    }

    /// <summary>
    /// Skipped while _userMode is false, which is when ItemCheck adjusts this checkbox. Otherwise
    /// every item is set to match, and the flag is cleared so each resulting ItemCheck only updates
    /// _checkedItems.
    /// </summary>
    private void chbRPkgSelectAll_CheckedChanged(object sender, EventArgs e) {
      if (_userMode) {
        _userMode = false;
        for (int i = 0; i < lsbRPendingUpdates.Items.Count; i++)
          lsbRPendingUpdates.SetItemChecked(i, chbRPkgSelectAll.Checked);
        _userMode = true;
      }
    }

    private void bRVerifyUpdates_Click(object sender, EventArgs e) {
      var pkgs = REnv.GetPackagesPendingUpdates(true);
      lsbRPendingUpdates.BeginUpdate();
      lsbRPendingUpdates.Items.Clear();
      // The visibility property is assigned the test result, so one expression both shows or hides
      // the panel and decides whether the list is refilled.
      if (panelUpPkgs.Visible = (pkgs?.Any()).True()) {
        foreach (var ui in pkgs) lsbRPendingUpdates.Items.Add(ui);
        // Setting this raises CheckedChanged, which checks all the new items.
        chbRPkgSelectAll.Checked = true;
      }
      lsbRPendingUpdates.EndUpdate();
    }

    /// <summary>
    /// Only PackageUpdateInfo items count; their PackageName values go to InstallRPackages, which
    /// runs as work in the loading window.
    /// </summary>
    private void bRPkgUpdate_Click(object sender, EventArgs e) {
      if (lsbRPendingUpdates.CheckedIndices.Count != 0) {
        var pkgsToUp = lsbRPendingUpdates.CheckedItems.OfType<PackageUpdateInfo>().Select(ui => ui.PackageName).ToArray();
        using (LoadingWindow lw = new LoadingWindow()) {
          lw.AddWork(args => {
            REnv.InstallRPackages(args, pkgsToUp.ToArray());
            return DialogResult.OK;
          }, false);
          if (lw.ShowDialog() == DialogResult.OK) {
            MessageBox.Show(LanguageManaging.Eng("Pacotes atualizados com sucesso", "R packages successfully updated"), LanguageManaging.Eng("Pacotes atualizados", "Packages updated"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            var checkedIndices = lsbRPendingUpdates.CheckedIndices.Cast<int>().ToArray();
            // Removes rows from the highest index down so that earlier removals do not shift the
            // rest. For example, with indices 1 and 3 checked, 3 goes first and then 1.
            for (int pi = checkedIndices.Length - 1; pi >= 0; pi--)
              lsbRPendingUpdates.Items.RemoveAt(checkedIndices[pi]);
            _checkedItems.Clear();
            panelUpPkgs.Visible = lsbRPendingUpdates.Items.Count != 0;
          }
        }
      }
    }

    /// <summary>
    /// Keeps only digits and dots and moves the caret back by the number of characters removed. For
    /// example, "12a.3" with the caret at 3 becomes "12.3" with the caret at 2. Setting Text raises
    /// this handler again, but that pass removes nothing.
    /// </summary>
    private void txbProxyAddress_TextChanged(object sender, EventArgs e) {
      var sStart = txbProxyAddress.SelectionStart;
      var sTLen = txbProxyAddress.Text.Length;
      txbProxyAddress.Text = string.Concat(txbProxyAddress.Text.Where(c => char.IsDigit(c) || c.Equals('.')));
      txbProxyAddress.SelectionStart = sStart - (sTLen - txbProxyAddress.Text.Length);
    }

    /// <summary>
    /// The default button is No. Reset restores the setting defaults, and initializeOptions then
    /// resyncs the combo boxes.
    /// </summary>
    private void bRestoreAll_Click(object sender, EventArgs e) {
      if (MessageBox.Show(LanguageManaging.Eng("Esta operação irá apagar TODAS as configações salvas.\nDeseja continuar?", "After this operation, ALL saved configurations will be lost.\nAre you sure?"),
        LanguageManaging.Eng("Atenção", "Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
        LocalProperties.Default.Reset();
        initializeOptions();
      }
    }

    /// <summary>
    /// Stores the index only if it passes the range check against the item count. Invalidate makes
    /// pbGrExample_Paint redraw with the new mode.
    /// </summary>
    private void cmbGrInterpol_SelectedIndexChanged(object sender, EventArgs e) {
      if (_userMode) {
        if (sender is ComboBox cmb && cmb.SelectedIndex.IsBetween(0, cmb.Items.Count - 1)) {
          LocalProperties.Default.GraphicsInterpolationMode = cmb.SelectedIndex;
          pbGrExample.Invalidate();
        }
      }
    }

    /// <summary>
    /// Same pattern as the interpolation handler, for the smoothing mode.
    /// </summary>
    private void cmbGrSmooth_SelectedIndexChanged(object sender, EventArgs e) {
      if (_userMode) {
        if (sender is ComboBox cmb && cmb.SelectedIndex.IsBetween(0, cmb.Items.Count - 1)) {
          LocalProperties.Default.GraphicsSmoothingMode = cmb.SelectedIndex;
          pbGrExample.Invalidate();
        }
      }
    }

    /// <summary>
    /// Same pattern, for the text rendering hint.
    /// </summary>
    private void cmbGrTextHint_SelectedIndexChanged(object sender, EventArgs e) {
      if (_userMode) {
        if (sender is ComboBox cmb && cmb.SelectedIndex.IsBetween(0, cmb.Items.Count - 1)) {
          LocalProperties.Default.GraphicsTextRenderingHint = cmb.SelectedIndex;
          pbGrExample.Invalidate();
        }
      }
    }

    private void pbGrExample_Paint(object sender, PaintEventArgs e) {
      // The stored indices are cast straight to the enums, so item order must match the enum
      // values: 5 smoothing, 8 interpolation and 6 text-hint items cover values 0 to 4, 0 to 7 and
      // 0 to 5.
      e.Graphics.SmoothingMode = (Drawing2D.SmoothingMode)LocalProperties.Default.GraphicsSmoothingMode;
      e.Graphics.InterpolationMode = (Drawing2D.InterpolationMode)LocalProperties.Default.GraphicsInterpolationMode;
      e.Graphics.TextRenderingHint = (TextRenderingHint)LocalProperties.Default.GraphicsTextRenderingHint;
      // Shrinks the client area on all sides, one by 32 pixels; the legend strip drawn below the
      // frame's bottom edge needs that room.
      Rectangle drawingFrame = GeapUI.Drawing.DrawingForms.ExpandAllSides(pbGrExample.ClientRectangle, -8, -8, -32, -8);
      Graphics g = e.Graphics;
      // Draws two axes with 3-pixel arrowhead strokes, at the top of the vertical axis and the
      // right end of the horizontal one.
      g.DrawLine(Pens.Black, GeapUI.Drawing.DrawingForms.BottomLeft(drawingFrame), GeapUI.Drawing.DrawingForms.TopLeft(drawingFrame));
      g.DrawLine(Pens.Black, GeapUI.Drawing.DrawingForms.TopLeft(drawingFrame), Point.Add(GeapUI.Drawing.DrawingForms.TopLeft(drawingFrame), new Size(-3, 3)));
      g.DrawLine(Pens.Black, GeapUI.Drawing.DrawingForms.TopLeft(drawingFrame), Point.Add(GeapUI.Drawing.DrawingForms.TopLeft(drawingFrame), new Size(3, 3)));
      g.DrawLine(Pens.Black, GeapUI.Drawing.DrawingForms.BottomLeft(drawingFrame), GeapUI.Drawing.DrawingForms.BottomRight(drawingFrame));
      g.DrawLine(Pens.Black, GeapUI.Drawing.DrawingForms.BottomRight(drawingFrame), Point.Add(GeapUI.Drawing.DrawingForms.BottomRight(drawingFrame), new Size(-3, -3)));
      g.DrawLine(Pens.Black, GeapUI.Drawing.DrawingForms.BottomRight(drawingFrame), Point.Add(GeapUI.Drawing.DrawingForms.BottomRight(drawingFrame), new Size(-3, 3)));

      // Four 3x3 circles offset from the center serve as sample data points.
      g.DrawEllipse(Pens.DarkRed, GeapUI.Drawing.DrawingForms.RectangleFromCenter(GeapUI.Drawing.DrawingForms.Center(drawingFrame), new Size(3, 3)));
      g.DrawEllipse(Pens.Blue, GeapUI.Drawing.DrawingForms.RectangleFromCenter(Point.Add(GeapUI.Drawing.DrawingForms.Center(drawingFrame), new Size(16, 8)), new Size(3, 3)));
      g.DrawEllipse(Pens.DarkRed, GeapUI.Drawing.DrawingForms.RectangleFromCenter(Point.Add(GeapUI.Drawing.DrawingForms.Center(drawingFrame), new Size(-16, 4)), new Size(3, 3)));
      g.DrawEllipse(Pens.Blue, GeapUI.Drawing.DrawingForms.RectangleFromCenter(Point.Add(GeapUI.Drawing.DrawingForms.Center(drawingFrame), new Size(24, 9)), new Size(3, 3)));

      Font legendFont = SystemFonts.SmallCaptionFont;
      // Centers the sample text in a strip one font height plus 2 pixels tall, starting at the
      // frame's bottom-left.
      using (StringFormat fmt = new StringFormat(StringFormatFlags.LineLimit) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
      g.DrawString("Lorem ipsum", legendFont, Brushes.Black, new Rectangle(GeapUI.Drawing.DrawingForms.BottomLeft(drawingFrame), new Size(drawingFrame.Width, legendFont.Height + 2)), fmt);
    }

    private void lsbRPendingUpdates_ItemCheck(object sender, ItemCheckEventArgs e) {
      // ItemCheck fires before the check state changes, so the set is updated from e.NewValue.
      if (e.NewValue == CheckState.Checked) _checkedItems.Add(lsbRPendingUpdates.Items[e.Index].ToString());
      else _checkedItems.Remove(lsbRPendingUpdates.Items[e.Index].ToString());

      if (_userMode) {
        _userMode = false;
        // For example, 3 items with 2 checked gives Indeterminate. Setting CheckState with
        // _userMode off keeps the select-all handler from re-checking everything.
        if (_checkedItems.Count == 0) chbRPkgSelectAll.CheckState = CheckState.Unchecked;
        else if (_checkedItems.Count == lsbRPendingUpdates.Items.Count) chbRPkgSelectAll.CheckState = CheckState.Checked;
        else chbRPkgSelectAll.CheckState = CheckState.Indeterminate;

        bRPkgUpdate.Enabled = _checkedItems.Count != 0;

        _userMode = true;
      }
    }

    public override string DefaultPageName { get => "Advanced Configurations"; }

    public override string DefaultPageCaption { get => "Configurations"; }

    protected override void Dispose(bool disposing) {
      // components owns the image list and the documentation controls created in
      // InitializeComponent.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend9 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend10 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new GEAP.Classes.Base.Documentation.DocLegend();
      GEAP.Classes.Base.Documentation.DocLegend docLegend13 = new GEAP.Classes.Base.Documentation.DocLegend();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedConfigurations));
      this.imglsTabs = new System.Windows.Forms.ImageList(this.components);
      this.tbctrlMain = new System.Windows.Forms.TabControl();
      this.tpgGeneral = new System.Windows.Forms.TabPage();
      this.chbResultsDefFilter = new GEAP.Controls.Improved.CheckGroupBox();
      this.numDifExpFilterPVal = new System.Windows.Forms.NumericUpDown();
      this.numDifExpFilterLogFC = new System.Windows.Forms.NumericUpDown();
      this.lbDifExpFilterPVal = new System.Windows.Forms.Label();
      this.lbDifExpFilterLogFC = new System.Windows.Forms.Label();
      this.gbGenPlots = new System.Windows.Forms.GroupBox();
      this.pbGrExample = new System.Windows.Forms.PictureBox();
      this.cmbGrTextHint = new System.Windows.Forms.ComboBox();
      this.cmbGrSmooth = new System.Windows.Forms.ComboBox();
      this.cmbGrInterpol = new System.Windows.Forms.ComboBox();
      this.lbGrTextHint = new System.Windows.Forms.Label();
      this.lbGrSmooth = new System.Windows.Forms.Label();
      this.lbGrInterpol = new System.Windows.Forms.Label();
      this.bRestoreAll = new System.Windows.Forms.Button();
      this.tpgWeb = new System.Windows.Forms.TabPage();
      this.gbWebGEO = new System.Windows.Forms.GroupBox();
      this.lbGEOSupportedTypes = new System.Windows.Forms.Label();
      this.chbLimitGEOArrayTypes = new System.Windows.Forms.CheckBox();
      this.gbWebDowns = new System.Windows.Forms.GroupBox();
      this.lbDownsCount = new System.Windows.Forms.Label();
      this.numDownsCount = new System.Windows.Forms.NumericUpDown();
      this.gbWebConnection = new System.Windows.Forms.GroupBox();
      this.numWebConDuration = new System.Windows.Forms.NumericUpDown();
      this.numWebConTries = new System.Windows.Forms.NumericUpDown();
      this.lbWebConDuration = new System.Windows.Forms.Label();
      this.lbWebConTries = new System.Windows.Forms.Label();
      this.gbProxy = new System.Windows.Forms.GroupBox();
      this.panelProxy = new System.Windows.Forms.Panel();
      this.numProxyPort = new System.Windows.Forms.NumericUpDown();
      this.lbProxyPort = new System.Windows.Forms.Label();
      this.lbProxyAddress = new System.Windows.Forms.Label();
      this.txbProxyAddress = new System.Windows.Forms.TextBox();
      this.chbUseProxy = new System.Windows.Forms.CheckBox();
      this.tpgR = new System.Windows.Forms.TabPage();
      this.gbRPackages = new System.Windows.Forms.GroupBox();
      this.panelUpPkgs = new System.Windows.Forms.Panel();
      this.chbRPkgSelectAll = new System.Windows.Forms.CheckBox();
      this.bRPkgUpdate = new System.Windows.Forms.Button();
      this.lbRPendingUpdates = new System.Windows.Forms.Label();
      this.lsbRPendingUpdates = new System.Windows.Forms.CheckedListBox();
      this.bRVerifyUpdates = new System.Windows.Forms.Button();
      this.lbInstalledRPackages = new System.Windows.Forms.Label();
      this.lsbInstalledRPackages = new System.Windows.Forms.ListBox();
      this.tpgLib = new System.Windows.Forms.TabPage();
      this.bPCLibrary = new System.Windows.Forms.Button();
      this.rbLibPC = new System.Windows.Forms.RadioButton();
      this.txbPCLibrary = new System.Windows.Forms.TextBox();
      this.rbLibLocal = new System.Windows.Forms.RadioButton();
      this.tpgProjs = new System.Windows.Forms.TabPage();
      this.bPCProj = new System.Windows.Forms.Button();
      this.rbPCProj = new System.Windows.Forms.RadioButton();
      this.txbPCPRoj = new System.Windows.Forms.TextBox();
      this.rbLocalProj = new System.Windows.Forms.RadioButton();
      this.docControlWeb = new GEAP.Classes.Base.Documentation.DocControl(this.components);
      this.docControlREnv = new GEAP.Classes.Base.Documentation.DocControl(this.components);
      this.docControlLib = new GEAP.Classes.Base.Documentation.DocControl(this.components);
      this.docControlProjs = new GEAP.Classes.Base.Documentation.DocControl(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
      this.tbctrlMain.SuspendLayout();
      this.tpgGeneral.SuspendLayout();
      this.chbResultsDefFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numDifExpFilterPVal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDifExpFilterLogFC)).BeginInit();
      this.gbGenPlots.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbGrExample)).BeginInit();
      this.tpgWeb.SuspendLayout();
      this.gbWebGEO.SuspendLayout();
      this.gbWebDowns.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numDownsCount)).BeginInit();
      this.gbWebConnection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numWebConDuration)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numWebConTries)).BeginInit();
      this.gbProxy.SuspendLayout();
      this.panelProxy.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
      this.tpgR.SuspendLayout();
      this.gbRPackages.SuspendLayout();
      this.panelUpPkgs.SuspendLayout();
      this.tpgLib.SuspendLayout();
      this.tpgProjs.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.docControlWeb)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.docControlREnv)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.docControlLib)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.docControlProjs)).BeginInit();
      this.SuspendLayout();
      // 
      // pageDocCtrl
      // 
      this.pageDocCtrl.ContainingTabPage = this.tpgGeneral;
      this.pageDocCtrl.CustomID = "advconfs-general";
      this.pageDocCtrl.DocTitle.English = "Advanced Configurations";
      this.pageDocCtrl.DocTitle.Portuguese = "Configurações Avançadas";
      this.pageDocCtrl.DocumentPath = "refguide/initial/advopts";
      docLegend1.AssociatedControl = null;
      docLegend1.Description.English = "Defines the quality of graphics rendering for plots and other rendered elements. The effects are more notable on plots from DE analysis.";
      docLegend1.Height = 328;
      docLegend1.LabelBorderColor = System.Drawing.Color.White;
      docLegend1.Name = null;
      docLegend1.Title.English = "Graphics and Rendering Options";
      docLegend1.Width = 240;
      docLegend1.X = 12;
      docLegend1.Y = 50;
      docLegend2.AssociatedControl = null;
      docLegend2.Description.English = "Defines the filters to be applied by default to differentially expressed genes.";
      docLegend2.Height = 83;
      docLegend2.LabelBorderColor = System.Drawing.Color.White;
      docLegend2.Name = null;
      docLegend2.Title.English = "Default filters for Differential Expressino";
      docLegend2.Width = 272;
      docLegend2.X = 268;
      docLegend2.Y = 47;
      docLegend3.AssociatedControl = null;
      docLegend3.Description.English = "Restores all configurations in the program to their default values.";
      docLegend3.Height = 32;
      docLegend3.LabelBorderColor = System.Drawing.Color.White;
      docLegend3.Name = null;
      docLegend3.Title.English = "Restore Defaults";
      docLegend3.Width = 128;
      docLegend3.X = 556;
      docLegend3.Y = 346;
      this.pageDocCtrl.Elements.Add(docLegend1);
      this.pageDocCtrl.Elements.Add(docLegend2);
      this.pageDocCtrl.Elements.Add(docLegend3);
      // 
      // imglsTabs
      // 
      this.imglsTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsTabs.ImageStream")));
      this.imglsTabs.TransparentColor = System.Drawing.Color.Transparent;
      this.imglsTabs.Images.SetKeyName(0, "PropertiesMini");
      this.imglsTabs.Images.SetKeyName(1, "R");
      this.imglsTabs.Images.SetKeyName(2, "BibMini");
      this.imglsTabs.Images.SetKeyName(3, "ProjsMini");
      this.imglsTabs.Images.SetKeyName(4, "Web");
      // 
      // tbctrlMain
      // 
      this.tbctrlMain.Controls.Add(this.tpgGeneral);
      this.tbctrlMain.Controls.Add(this.tpgWeb);
      this.tbctrlMain.Controls.Add(this.tpgR);
      this.tbctrlMain.Controls.Add(this.tpgLib);
      this.tbctrlMain.Controls.Add(this.tpgProjs);
      this.tbctrlMain.ImageList = this.imglsTabs;
      resources.ApplyResources(this.tbctrlMain, "tbctrlMain");
      this.tbctrlMain.Name = "tbctrlMain";
      this.tbctrlMain.SelectedIndex = 0;
      this.tbctrlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
      // 
      // tpgGeneral
      // 
      this.tpgGeneral.Controls.Add(this.chbResultsDefFilter);
      this.tpgGeneral.Controls.Add(this.gbGenPlots);
      this.tpgGeneral.Controls.Add(this.bRestoreAll);
      resources.ApplyResources(this.tpgGeneral, "tpgGeneral");
      this.tpgGeneral.Name = "tpgGeneral";
      this.tpgGeneral.UseVisualStyleBackColor = true;
      // 
      // chbResultsDefFilter
      // 
      this.chbResultsDefFilter.Checked = LocalProperties.Default.DifExpFilterEnabled;
      this.chbResultsDefFilter.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbResultsDefFilter.CheckTextColor = System.Drawing.SystemColors.ControlText;
      this.chbResultsDefFilter.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chbResultsDefFilter.Controls.Add(this.numDifExpFilterPVal);
      this.chbResultsDefFilter.Controls.Add(this.numDifExpFilterLogFC);
      this.chbResultsDefFilter.Controls.Add(this.lbDifExpFilterPVal);
      this.chbResultsDefFilter.Controls.Add(this.lbDifExpFilterLogFC);
      this.chbResultsDefFilter.DataBindings.Add(new System.Windows.Forms.Binding("Checked", LocalProperties.Default, "DifExpFilterEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.chbResultsDefFilter, "");
      this.SetHelpTextPtBR(this.chbResultsDefFilter, "");
      resources.ApplyResources(this.chbResultsDefFilter, "chbResultsDefFilter");
      this.chbResultsDefFilter.Name = "chbResultsDefFilter";
      // 
      // numDifExpFilterPVal
      // 
      this.numDifExpFilterPVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numDifExpFilterPVal.DataBindings.Add(new System.Windows.Forms.Binding("Value", LocalProperties.Default, "DifExpFilterPVal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.numDifExpFilterPVal.DecimalPlaces = 3;
      this.SetHelpTextEnglish(this.numDifExpFilterPVal, "");
      this.SetHelpTextPtBR(this.numDifExpFilterPVal, "");
      this.numDifExpFilterPVal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      resources.ApplyResources(this.numDifExpFilterPVal, "numDifExpFilterPVal");
      this.numDifExpFilterPVal.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numDifExpFilterPVal.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
      this.numDifExpFilterPVal.Name = "numDifExpFilterPVal";
      this.numDifExpFilterPVal.Value = LocalProperties.Default.DifExpFilterPVal;
      // 
      // numDifExpFilterLogFC
      // 
      this.numDifExpFilterLogFC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numDifExpFilterLogFC.DataBindings.Add(new System.Windows.Forms.Binding("Value", LocalProperties.Default, "DiffExpFilterLogFC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.numDifExpFilterLogFC.DecimalPlaces = 3;
      this.SetHelpTextEnglish(this.numDifExpFilterLogFC, "");
      this.SetHelpTextPtBR(this.numDifExpFilterLogFC, "");
      this.numDifExpFilterLogFC.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      resources.ApplyResources(this.numDifExpFilterLogFC, "numDifExpFilterLogFC");
      this.numDifExpFilterLogFC.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
      this.numDifExpFilterLogFC.Name = "numDifExpFilterLogFC";
      this.numDifExpFilterLogFC.Value = LocalProperties.Default.DiffExpFilterLogFC;
      // 
      // lbDifExpFilterPVal
      // 
      resources.ApplyResources(this.lbDifExpFilterPVal, "lbDifExpFilterPVal");
      this.SetHelpTextEnglish(this.lbDifExpFilterPVal, "");
      this.SetHelpTextPtBR(this.lbDifExpFilterPVal, "");
      this.lbDifExpFilterPVal.Name = "lbDifExpFilterPVal";
      // 
      // lbDifExpFilterLogFC
      // 
      resources.ApplyResources(this.lbDifExpFilterLogFC, "lbDifExpFilterLogFC");
      this.SetHelpTextEnglish(this.lbDifExpFilterLogFC, "");
      this.SetHelpTextPtBR(this.lbDifExpFilterLogFC, "");
      this.lbDifExpFilterLogFC.Name = "lbDifExpFilterLogFC";
      // 
      // gbGenPlots
      // 
      this.gbGenPlots.Controls.Add(this.pbGrExample);
      this.gbGenPlots.Controls.Add(this.cmbGrTextHint);
      this.gbGenPlots.Controls.Add(this.cmbGrSmooth);
      this.gbGenPlots.Controls.Add(this.cmbGrInterpol);
      this.gbGenPlots.Controls.Add(this.lbGrTextHint);
      this.gbGenPlots.Controls.Add(this.lbGrSmooth);
      this.gbGenPlots.Controls.Add(this.lbGrInterpol);
      this.SetHelpTextEnglish(this.gbGenPlots, "");
      this.SetHelpTextPtBR(this.gbGenPlots, "");
      resources.ApplyResources(this.gbGenPlots, "gbGenPlots");
      this.gbGenPlots.Name = "gbGenPlots";
      this.gbGenPlots.TabStop = false;
      // 
      // pbGrExample
      // 
      this.SetHelpTextEnglish(this.pbGrExample, "");
      this.SetHelpTextPtBR(this.pbGrExample, "");
      resources.ApplyResources(this.pbGrExample, "pbGrExample");
      this.pbGrExample.Name = "pbGrExample";
      this.pbGrExample.TabStop = false;
      this.pbGrExample.Paint += new System.Windows.Forms.PaintEventHandler(this.pbGrExample_Paint);
      // 
      // cmbGrTextHint
      // 
      this.cmbGrTextHint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGrTextHint.FormattingEnabled = true;
      this.SetHelpTextEnglish(this.cmbGrTextHint, "");
      this.SetHelpTextPtBR(this.cmbGrTextHint, "");
      this.cmbGrTextHint.Items.AddRange(new object[] {
            resources.GetString("cmbGrTextHint.Items"),
            resources.GetString("cmbGrTextHint.Items1"),
            resources.GetString("cmbGrTextHint.Items2"),
            resources.GetString("cmbGrTextHint.Items3"),
            resources.GetString("cmbGrTextHint.Items4"),
            resources.GetString("cmbGrTextHint.Items5")});
      resources.ApplyResources(this.cmbGrTextHint, "cmbGrTextHint");
      this.cmbGrTextHint.Name = "cmbGrTextHint";
      this.cmbGrTextHint.SelectedIndexChanged += new System.EventHandler(this.cmbGrTextHint_SelectedIndexChanged);
      // 
      // cmbGrSmooth
      // 
      this.cmbGrSmooth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGrSmooth.FormattingEnabled = true;
      this.SetHelpTextEnglish(this.cmbGrSmooth, "");
      this.SetHelpTextPtBR(this.cmbGrSmooth, "");
      this.cmbGrSmooth.Items.AddRange(new object[] {
            resources.GetString("cmbGrSmooth.Items"),
            resources.GetString("cmbGrSmooth.Items1"),
            resources.GetString("cmbGrSmooth.Items2"),
            resources.GetString("cmbGrSmooth.Items3"),
            resources.GetString("cmbGrSmooth.Items4")});
      resources.ApplyResources(this.cmbGrSmooth, "cmbGrSmooth");
      this.cmbGrSmooth.Name = "cmbGrSmooth";
      this.cmbGrSmooth.SelectedIndexChanged += new System.EventHandler(this.cmbGrSmooth_SelectedIndexChanged);
      // 
      // cmbGrInterpol
      // 
      this.cmbGrInterpol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGrInterpol.FormattingEnabled = true;
      this.SetHelpTextEnglish(this.cmbGrInterpol, "");
      this.SetHelpTextPtBR(this.cmbGrInterpol, "");
      this.cmbGrInterpol.Items.AddRange(new object[] {
            resources.GetString("cmbGrInterpol.Items"),
            resources.GetString("cmbGrInterpol.Items1"),
            resources.GetString("cmbGrInterpol.Items2"),
            resources.GetString("cmbGrInterpol.Items3"),
            resources.GetString("cmbGrInterpol.Items4"),
            resources.GetString("cmbGrInterpol.Items5"),
            resources.GetString("cmbGrInterpol.Items6"),
            resources.GetString("cmbGrInterpol.Items7")});
      resources.ApplyResources(this.cmbGrInterpol, "cmbGrInterpol");
      this.cmbGrInterpol.Name = "cmbGrInterpol";
      this.cmbGrInterpol.SelectedIndexChanged += new System.EventHandler(this.cmbGrInterpol_SelectedIndexChanged);
      // 
      // lbGrTextHint
      // 
      resources.ApplyResources(this.lbGrTextHint, "lbGrTextHint");
      this.SetHelpTextEnglish(this.lbGrTextHint, "");
      this.SetHelpTextPtBR(this.lbGrTextHint, "");
      this.lbGrTextHint.Name = "lbGrTextHint";
      // 
      // lbGrSmooth
      // 
      resources.ApplyResources(this.lbGrSmooth, "lbGrSmooth");
      this.SetHelpTextEnglish(this.lbGrSmooth, "");
      this.SetHelpTextPtBR(this.lbGrSmooth, "");
      this.lbGrSmooth.Name = "lbGrSmooth";
      // 
      // lbGrInterpol
      // 
      resources.ApplyResources(this.lbGrInterpol, "lbGrInterpol");
      this.SetHelpTextEnglish(this.lbGrInterpol, "");
      this.SetHelpTextPtBR(this.lbGrInterpol, "");
      this.lbGrInterpol.Name = "lbGrInterpol";
      // 
      // bRestoreAll
      // 
      this.SetHelpTextEnglish(this.bRestoreAll, "");
      this.SetHelpTextPtBR(this.bRestoreAll, "");
      resources.ApplyResources(this.bRestoreAll, "bRestoreAll");
      this.bRestoreAll.Name = "bRestoreAll";
      this.bRestoreAll.UseVisualStyleBackColor = true;
      this.bRestoreAll.Click += new System.EventHandler(this.bRestoreAll_Click);
      // 
      // tpgWeb
      // 
      this.tpgWeb.Controls.Add(this.gbWebGEO);
      this.tpgWeb.Controls.Add(this.gbWebDowns);
      this.tpgWeb.Controls.Add(this.gbWebConnection);
      this.tpgWeb.Controls.Add(this.gbProxy);
      resources.ApplyResources(this.tpgWeb, "tpgWeb");
      this.tpgWeb.Name = "tpgWeb";
      this.tpgWeb.UseVisualStyleBackColor = true;
      // 
      // gbWebGEO
      // 
      this.gbWebGEO.Controls.Add(this.lbGEOSupportedTypes);
      this.gbWebGEO.Controls.Add(this.chbLimitGEOArrayTypes);
      this.SetHelpTextEnglish(this.gbWebGEO, "");
      this.SetHelpTextPtBR(this.gbWebGEO, "");
      resources.ApplyResources(this.gbWebGEO, "gbWebGEO");
      this.gbWebGEO.Name = "gbWebGEO";
      this.gbWebGEO.TabStop = false;
      // 
      // lbGEOSupportedTypes
      // 
      this.lbGEOSupportedTypes.AutoEllipsis = true;
      this.SetHelpTextEnglish(this.lbGEOSupportedTypes, "");
      this.SetHelpTextPtBR(this.lbGEOSupportedTypes, "");
      resources.ApplyResources(this.lbGEOSupportedTypes, "lbGEOSupportedTypes");
      this.lbGEOSupportedTypes.Name = "lbGEOSupportedTypes";
      // 
      // chbLimitGEOArrayTypes
      // 
      resources.ApplyResources(this.chbLimitGEOArrayTypes, "chbLimitGEOArrayTypes");
      this.chbLimitGEOArrayTypes.Checked = LocalProperties.Default.RestrictArrayTypes;
      this.chbLimitGEOArrayTypes.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbLimitGEOArrayTypes.DataBindings.Add(new System.Windows.Forms.Binding("Checked", LocalProperties.Default, "RestrictArrayTypes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.chbLimitGEOArrayTypes, "");
      this.SetHelpTextPtBR(this.chbLimitGEOArrayTypes, "");
      this.chbLimitGEOArrayTypes.Name = "chbLimitGEOArrayTypes";
      this.chbLimitGEOArrayTypes.UseVisualStyleBackColor = true;
      // 
      // gbWebDowns
      // 
      this.gbWebDowns.Controls.Add(this.lbDownsCount);
      this.gbWebDowns.Controls.Add(this.numDownsCount);
      this.SetHelpTextEnglish(this.gbWebDowns, "");
      this.SetHelpTextPtBR(this.gbWebDowns, "");
      resources.ApplyResources(this.gbWebDowns, "gbWebDowns");
      this.gbWebDowns.Name = "gbWebDowns";
      this.gbWebDowns.TabStop = false;
      // 
      // lbDownsCount
      // 
      resources.ApplyResources(this.lbDownsCount, "lbDownsCount");
      this.SetHelpTextEnglish(this.lbDownsCount, "");
      this.SetHelpTextPtBR(this.lbDownsCount, "");
      this.lbDownsCount.Name = "lbDownsCount";
      // 
      // numDownsCount
      // 
      this.numDownsCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numDownsCount.DataBindings.Add(new System.Windows.Forms.Binding("Value", LocalProperties.Default, "MaxSimultaneousDownloads", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.numDownsCount, "");
      this.SetHelpTextPtBR(this.numDownsCount, "");
      resources.ApplyResources(this.numDownsCount, "numDownsCount");
      this.numDownsCount.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
      this.numDownsCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numDownsCount.Name = "numDownsCount";
      this.numDownsCount.Value = LocalProperties.Default.MaxSimultaneousDownloads;
      // 
      // gbWebConnection
      // 
      this.gbWebConnection.Controls.Add(this.numWebConDuration);
      this.gbWebConnection.Controls.Add(this.numWebConTries);
      this.gbWebConnection.Controls.Add(this.lbWebConDuration);
      this.gbWebConnection.Controls.Add(this.lbWebConTries);
      this.SetHelpTextEnglish(this.gbWebConnection, "");
      this.SetHelpTextPtBR(this.gbWebConnection, "");
      resources.ApplyResources(this.gbWebConnection, "gbWebConnection");
      this.gbWebConnection.Name = "gbWebConnection";
      this.gbWebConnection.TabStop = false;
      // 
      // numWebConDuration
      // 
      this.numWebConDuration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numWebConDuration.DataBindings.Add(new System.Windows.Forms.Binding("Value", LocalProperties.Default, "WebConDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.numWebConDuration, "");
      this.SetHelpTextPtBR(this.numWebConDuration, "");
      resources.ApplyResources(this.numWebConDuration, "numWebConDuration");
      this.numWebConDuration.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
      this.numWebConDuration.Name = "numWebConDuration";
      this.numWebConDuration.Value = LocalProperties.Default.WebConDuration;
      // 
      // numWebConTries
      // 
      this.numWebConTries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numWebConTries.DataBindings.Add(new System.Windows.Forms.Binding("Value", LocalProperties.Default, "WebConTries", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.numWebConTries, "");
      this.SetHelpTextPtBR(this.numWebConTries, "");
      resources.ApplyResources(this.numWebConTries, "numWebConTries");
      this.numWebConTries.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
      this.numWebConTries.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numWebConTries.Name = "numWebConTries";
      this.numWebConTries.Value = LocalProperties.Default.WebConTries;
      // 
      // lbWebConDuration
      // 
      resources.ApplyResources(this.lbWebConDuration, "lbWebConDuration");
      this.SetHelpTextEnglish(this.lbWebConDuration, "");
      this.SetHelpTextPtBR(this.lbWebConDuration, "");
      this.lbWebConDuration.Name = "lbWebConDuration";
      // 
      // lbWebConTries
      // 
      resources.ApplyResources(this.lbWebConTries, "lbWebConTries");
      this.SetHelpTextEnglish(this.lbWebConTries, "");
      this.SetHelpTextPtBR(this.lbWebConTries, "");
      this.lbWebConTries.Name = "lbWebConTries";
      // 
      // gbProxy
      // 
      this.gbProxy.Controls.Add(this.panelProxy);
      this.gbProxy.Controls.Add(this.chbUseProxy);
      this.SetHelpTextEnglish(this.gbProxy, "");
      this.SetHelpTextPtBR(this.gbProxy, "");
      resources.ApplyResources(this.gbProxy, "gbProxy");
      this.gbProxy.Name = "gbProxy";
      this.gbProxy.TabStop = false;
      // 
      // panelProxy
      // 
      this.panelProxy.Controls.Add(this.numProxyPort);
      this.panelProxy.Controls.Add(this.lbProxyPort);
      this.panelProxy.Controls.Add(this.lbProxyAddress);
      this.panelProxy.Controls.Add(this.txbProxyAddress);
      this.panelProxy.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", LocalProperties.Default, "UseProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.panelProxy.Enabled = LocalProperties.Default.UseProxy;
      resources.ApplyResources(this.panelProxy, "panelProxy");
      this.panelProxy.Name = "panelProxy";
      // 
      // numProxyPort
      // 
      this.numProxyPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Value", LocalProperties.Default, "ProxyPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.numProxyPort, "");
      this.SetHelpTextPtBR(this.numProxyPort, "");
      resources.ApplyResources(this.numProxyPort, "numProxyPort");
      this.numProxyPort.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
      this.numProxyPort.Name = "numProxyPort";
      this.numProxyPort.Value = LocalProperties.Default.ProxyPort;
      // 
      // lbProxyPort
      // 
      resources.ApplyResources(this.lbProxyPort, "lbProxyPort");
      this.SetHelpTextEnglish(this.lbProxyPort, "");
      this.SetHelpTextPtBR(this.lbProxyPort, "");
      this.lbProxyPort.Name = "lbProxyPort";
      // 
      // lbProxyAddress
      // 
      resources.ApplyResources(this.lbProxyAddress, "lbProxyAddress");
      this.SetHelpTextEnglish(this.lbProxyAddress, "");
      this.SetHelpTextPtBR(this.lbProxyAddress, "");
      this.lbProxyAddress.Name = "lbProxyAddress";
      // 
      // txbProxyAddress
      // 
      this.txbProxyAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", LocalProperties.Default, "ProxyAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.txbProxyAddress, "");
      this.SetHelpTextPtBR(this.txbProxyAddress, "");
      resources.ApplyResources(this.txbProxyAddress, "txbProxyAddress");
      this.txbProxyAddress.Name = "txbProxyAddress";
      this.txbProxyAddress.Text = LocalProperties.Default.ProxyAddress;
      this.txbProxyAddress.TextChanged += new System.EventHandler(this.txbProxyAddress_TextChanged);
      // 
      // chbUseProxy
      // 
      resources.ApplyResources(this.chbUseProxy, "chbUseProxy");
      this.chbUseProxy.Checked = LocalProperties.Default.UseProxy;
      this.chbUseProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", LocalProperties.Default, "UseProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.chbUseProxy, "");
      this.SetHelpTextPtBR(this.chbUseProxy, "");
      this.chbUseProxy.Name = "chbUseProxy";
      this.chbUseProxy.UseVisualStyleBackColor = true;
      // 
      // tpgR
      // 
      this.tpgR.Controls.Add(this.gbRPackages);
      resources.ApplyResources(this.tpgR, "tpgR");
      this.tpgR.Name = "tpgR";
      this.tpgR.UseVisualStyleBackColor = true;
      this.tpgR.Enter += new System.EventHandler(this.tpgR_Enter);
      // 
      // gbRPackages
      // 
      this.gbRPackages.Controls.Add(this.panelUpPkgs);
      this.gbRPackages.Controls.Add(this.bRVerifyUpdates);
      this.gbRPackages.Controls.Add(this.lbInstalledRPackages);
      this.gbRPackages.Controls.Add(this.lsbInstalledRPackages);
      this.SetHelpTextEnglish(this.gbRPackages, "");
      this.SetHelpTextPtBR(this.gbRPackages, "");
      resources.ApplyResources(this.gbRPackages, "gbRPackages");
      this.gbRPackages.Name = "gbRPackages";
      this.gbRPackages.TabStop = false;
      // 
      // panelUpPkgs
      // 
      this.panelUpPkgs.Controls.Add(this.chbRPkgSelectAll);
      this.panelUpPkgs.Controls.Add(this.bRPkgUpdate);
      this.panelUpPkgs.Controls.Add(this.lbRPendingUpdates);
      this.panelUpPkgs.Controls.Add(this.lsbRPendingUpdates);
      resources.ApplyResources(this.panelUpPkgs, "panelUpPkgs");
      this.panelUpPkgs.Name = "panelUpPkgs";
      // 
      // chbRPkgSelectAll
      // 
      resources.ApplyResources(this.chbRPkgSelectAll, "chbRPkgSelectAll");
      this.SetHelpTextEnglish(this.chbRPkgSelectAll, "");
      this.SetHelpTextPtBR(this.chbRPkgSelectAll, "");
      this.chbRPkgSelectAll.Name = "chbRPkgSelectAll";
      this.chbRPkgSelectAll.UseVisualStyleBackColor = true;
      this.chbRPkgSelectAll.CheckedChanged += new System.EventHandler(this.chbRPkgSelectAll_CheckedChanged);
      // 
      // bRPkgUpdate
      // 
      this.SetHelpTextEnglish(this.bRPkgUpdate, "");
      this.SetHelpTextPtBR(this.bRPkgUpdate, "");
      resources.ApplyResources(this.bRPkgUpdate, "bRPkgUpdate");
      this.bRPkgUpdate.Name = "bRPkgUpdate";
      this.bRPkgUpdate.UseVisualStyleBackColor = true;
      this.bRPkgUpdate.Click += new System.EventHandler(this.bRPkgUpdate_Click);
      // 
      // lbRPendingUpdates
      // 
      resources.ApplyResources(this.lbRPendingUpdates, "lbRPendingUpdates");
      this.SetHelpTextEnglish(this.lbRPendingUpdates, "");
      this.SetHelpTextPtBR(this.lbRPendingUpdates, "");
      this.lbRPendingUpdates.Name = "lbRPendingUpdates";
      // 
      // lsbRPendingUpdates
      // 
      this.lsbRPendingUpdates.CheckOnClick = true;
      this.lsbRPendingUpdates.FormattingEnabled = true;
      this.SetHelpTextEnglish(this.lsbRPendingUpdates, "");
      this.SetHelpTextPtBR(this.lsbRPendingUpdates, "");
      resources.ApplyResources(this.lsbRPendingUpdates, "lsbRPendingUpdates");
      this.lsbRPendingUpdates.Name = "lsbRPendingUpdates";
      this.lsbRPendingUpdates.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lsbRPendingUpdates_ItemCheck);
      this.lsbRPendingUpdates.SelectedIndexChanged += new System.EventHandler(this.lsbRPendingUpdates_SelectedIndexChanged);
      // 
      // bRVerifyUpdates
      // 
      this.SetHelpTextEnglish(this.bRVerifyUpdates, "");
      this.SetHelpTextPtBR(this.bRVerifyUpdates, "");
      this.bRVerifyUpdates.Image = GEAP.Properties.Resources.Search_Mini;
      resources.ApplyResources(this.bRVerifyUpdates, "bRVerifyUpdates");
      this.bRVerifyUpdates.Name = "bRVerifyUpdates";
      this.bRVerifyUpdates.UseVisualStyleBackColor = true;
      this.bRVerifyUpdates.Click += new System.EventHandler(this.bRVerifyUpdates_Click);
      // 
      // lbInstalledRPackages
      // 
      resources.ApplyResources(this.lbInstalledRPackages, "lbInstalledRPackages");
      this.SetHelpTextEnglish(this.lbInstalledRPackages, "");
      this.SetHelpTextPtBR(this.lbInstalledRPackages, "");
      this.lbInstalledRPackages.Name = "lbInstalledRPackages";
      // 
      // lsbInstalledRPackages
      // 
      this.lsbInstalledRPackages.FormattingEnabled = true;
      this.SetHelpTextEnglish(this.lsbInstalledRPackages, "");
      this.SetHelpTextPtBR(this.lsbInstalledRPackages, "");
      resources.ApplyResources(this.lsbInstalledRPackages, "lsbInstalledRPackages");
      this.lsbInstalledRPackages.Name = "lsbInstalledRPackages";
      this.lsbInstalledRPackages.SelectionMode = System.Windows.Forms.SelectionMode.None;
      // 
      // tpgLib
      // 
      this.tpgLib.Controls.Add(this.bPCLibrary);
      this.tpgLib.Controls.Add(this.rbLibPC);
      this.tpgLib.Controls.Add(this.txbPCLibrary);
      this.tpgLib.Controls.Add(this.rbLibLocal);
      resources.ApplyResources(this.tpgLib, "tpgLib");
      this.tpgLib.Name = "tpgLib";
      this.tpgLib.UseVisualStyleBackColor = true;
      // 
      // bPCLibrary
      // 
      this.SetHelpTextEnglish(this.bPCLibrary, "");
      this.SetHelpTextPtBR(this.bPCLibrary, "");
      this.bPCLibrary.Image = GEAP.Properties.Resources.OpenFile;
      resources.ApplyResources(this.bPCLibrary, "bPCLibrary");
      this.bPCLibrary.Name = "bPCLibrary";
      this.bPCLibrary.UseVisualStyleBackColor = true;
      this.bPCLibrary.Click += new System.EventHandler(this.bPCLibrary_Click);
      // 
      // rbLibPC
      // 
      resources.ApplyResources(this.rbLibPC, "rbLibPC");
      this.SetHelpTextEnglish(this.rbLibPC, "");
      this.SetHelpTextPtBR(this.rbLibPC, "");
      this.rbLibPC.Name = "rbLibPC";
      this.rbLibPC.UseVisualStyleBackColor = true;
      // 
      // txbPCLibrary
      // 
      this.txbPCLibrary.DataBindings.Add(new System.Windows.Forms.Binding("Text", LocalProperties.Default, "LibPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.txbPCLibrary, "");
      this.SetHelpTextPtBR(this.txbPCLibrary, "");
      resources.ApplyResources(this.txbPCLibrary, "txbPCLibrary");
      this.txbPCLibrary.Name = "txbPCLibrary";
      this.txbPCLibrary.Text = LocalProperties.Default.LibPath;
      // 
      // rbLibLocal
      // 
      resources.ApplyResources(this.rbLibLocal, "rbLibLocal");
      this.rbLibLocal.Checked = LocalProperties.Default.UseLocalLib;
      this.rbLibLocal.DataBindings.Add(new System.Windows.Forms.Binding("Checked", LocalProperties.Default, "UseLocalLib", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.rbLibLocal, "");
      this.SetHelpTextPtBR(this.rbLibLocal, "");
      this.rbLibLocal.Name = "rbLibLocal";
      this.rbLibLocal.TabStop = true;
      this.rbLibLocal.UseVisualStyleBackColor = true;
      // 
      // tpgProjs
      // 
      this.tpgProjs.Controls.Add(this.bPCProj);
      this.tpgProjs.Controls.Add(this.rbPCProj);
      this.tpgProjs.Controls.Add(this.txbPCPRoj);
      this.tpgProjs.Controls.Add(this.rbLocalProj);
      resources.ApplyResources(this.tpgProjs, "tpgProjs");
      this.tpgProjs.Name = "tpgProjs";
      this.tpgProjs.UseVisualStyleBackColor = true;
      // 
      // bPCProj
      // 
      this.SetHelpTextEnglish(this.bPCProj, "");
      this.SetHelpTextPtBR(this.bPCProj, "");
      this.bPCProj.Image = GEAP.Properties.Resources.OpenFile;
      resources.ApplyResources(this.bPCProj, "bPCProj");
      this.bPCProj.Name = "bPCProj";
      this.bPCProj.UseVisualStyleBackColor = true;
      this.bPCProj.Click += new System.EventHandler(this.bPCProj_Click);
      // 
      // rbPCProj
      // 
      resources.ApplyResources(this.rbPCProj, "rbPCProj");
      this.SetHelpTextEnglish(this.rbPCProj, "");
      this.SetHelpTextPtBR(this.rbPCProj, "");
      this.rbPCProj.Name = "rbPCProj";
      this.rbPCProj.UseVisualStyleBackColor = true;
      // 
      // txbPCPRoj
      // 
      this.txbPCPRoj.DataBindings.Add(new System.Windows.Forms.Binding("Text", LocalProperties.Default, "ProjsPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.txbPCPRoj, "");
      this.SetHelpTextPtBR(this.txbPCPRoj, "");
      resources.ApplyResources(this.txbPCPRoj, "txbPCPRoj");
      this.txbPCPRoj.Name = "txbPCPRoj";
      this.txbPCPRoj.Text = LocalProperties.Default.ProjsPath;
      // 
      // rbLocalProj
      // 
      resources.ApplyResources(this.rbLocalProj, "rbLocalProj");
      this.rbLocalProj.Checked = LocalProperties.Default.UseLocalProjs;
      this.rbLocalProj.DataBindings.Add(new System.Windows.Forms.Binding("Checked", LocalProperties.Default, "UseLocalProjs", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.SetHelpTextEnglish(this.rbLocalProj, "");
      this.SetHelpTextPtBR(this.rbLocalProj, "");
      this.rbLocalProj.Name = "rbLocalProj";
      this.rbLocalProj.TabStop = true;
      this.rbLocalProj.UseVisualStyleBackColor = true;
      // 
      // docControlWeb
      // 
      this.docControlWeb.ContainerControl = this;
      this.docControlWeb.ContainingTabPage = this.tpgWeb;
      this.docControlWeb.CustomID = "advopts-web";
      this.docControlWeb.DefocusMargin = new System.Windows.Forms.Padding(3);
      this.docControlWeb.DocumentPath = "refguide/initial/advopts";
      docLegend4.AssociatedControl = null;
      docLegend4.Description.English = "Defines a proxy to be used when performing web requests. This option may be useful in Institutions or Companies with more restricted internet connection.";
      docLegend4.Height = 80;
      docLegend4.LabelBorderColor = System.Drawing.Color.White;
      docLegend4.Name = null;
      docLegend4.Title.English = "Proxy Options";
      docLegend4.Width = 368;
      docLegend4.X = 12;
      docLegend4.Y = 58;
      docLegend5.AssociatedControl = null;
      docLegend5.Description.English = "Defines the number of attempts and waiting time when trying to download files.";
      docLegend5.Height = 88;
      docLegend5.LabelBorderColor = System.Drawing.Color.White;
      docLegend5.Name = null;
      docLegend5.Title.English = "Connection Request Options";
      docLegend5.Width = 368;
      docLegend5.X = 12;
      docLegend5.Y = 146;
      docLegend6.AssociatedControl = null;
      docLegend6.Description.English = resources.GetString("resource.English");
      docLegend6.Height = 56;
      docLegend6.LabelBorderColor = System.Drawing.Color.White;
      docLegend6.Name = null;
      docLegend6.Title.English = "Parallel Downloading Options";
      docLegend6.Width = 368;
      docLegend6.X = 12;
      docLegend6.Y = 242;
      docLegend7.AssociatedControl = null;
      docLegend7.Description.English = "When checked, shows an error message when loading currently unsupported experiment types.";
      docLegend7.Height = 80;
      docLegend7.LabelBorderColor = System.Drawing.Color.White;
      docLegend7.Name = null;
      docLegend7.Title.English = "GEO Experiment Types";
      docLegend7.Width = 368;
      docLegend7.X = 12;
      docLegend7.Y = 306;
      this.docControlWeb.Elements.Add(docLegend4);
      this.docControlWeb.Elements.Add(docLegend5);
      this.docControlWeb.Elements.Add(docLegend6);
      this.docControlWeb.Elements.Add(docLegend7);
      // 
      // docControlREnv
      // 
      this.docControlREnv.ContainerControl = this;
      this.docControlREnv.ContainingTabPage = this.tpgR;
      this.docControlREnv.CustomID = "advopts-renv";
      this.docControlREnv.DefocusMargin = new System.Windows.Forms.Padding(3);
      this.docControlREnv.DocumentPath = "refguide/initial/advopts";
      docLegend8.AssociatedControl = null;
      docLegend8.Description.English = "The complete list of packages installed in the R environment (local library). This list does not include any releases installed in the OS.";
      docLegend8.Height = 304;
      docLegend8.LabelBorderColor = System.Drawing.Color.White;
      docLegend8.Name = null;
      docLegend8.Title.English = "List of installed R packages";
      docLegend8.Width = 152;
      docLegend8.X = 20;
      docLegend8.Y = 74;
      docLegend9.AssociatedControl = null;
      docLegend9.Description.English = "Checks for pending updates for the currently installed R packages. Mirrors come from both CRAN and Bioconductor repositories.";
      docLegend9.Height = 296;
      docLegend9.LabelBorderColor = System.Drawing.Color.White;
      docLegend9.Name = null;
      docLegend9.Title.English = "Pending Package Updates";
      docLegend9.Width = 214;
      docLegend9.X = 176;
      docLegend9.Y = 82;
      this.docControlREnv.Elements.Add(docLegend8);
      this.docControlREnv.Elements.Add(docLegend9);
      // 
      // docControlLib
      // 
      this.docControlLib.ContainerControl = this;
      this.docControlLib.ContainingTabPage = this.tpgLib;
      this.docControlLib.CustomID = "advopts-lib";
      this.docControlLib.DefocusMargin = new System.Windows.Forms.Padding(3);
      this.docControlLib.DocumentPath = "refguide/initial/advopts";
      docLegend10.AssociatedControl = null;
      docLegend10.Description.English = "Loads the library data from a file defined by the program. If not available (e.g. in the first run), a new file is created inside the User subdirectory.";
      docLegend10.Height = 17;
      docLegend10.LabelBorderColor = System.Drawing.Color.White;
      docLegend10.Name = null;
      docLegend10.Title.English = "Load files from local Library";
      docLegend10.Width = 394;
      docLegend10.X = 12;
      docLegend10.Y = 58;
      docLegend11.AssociatedControl = null;
      docLegend11.Description.English = "Uses a specific file to load the current library. Only valid GEAP Library files are currently supported.";
      docLegend11.Height = 49;
      docLegend11.LabelBorderColor = System.Drawing.Color.White;
      docLegend11.Name = null;
      docLegend11.Title.English = "Load library files from a specific file";
      docLegend11.Width = 394;
      docLegend11.X = 12;
      docLegend11.Y = 82;
      this.docControlLib.Elements.Add(docLegend10);
      this.docControlLib.Elements.Add(docLegend11);
      // 
      // docControlProjs
      // 
      this.docControlProjs.ContainerControl = this;
      this.docControlProjs.ContainingTabPage = this.tpgProjs;
      this.docControlProjs.CustomID = "advopts-projs";
      this.docControlProjs.DefocusMargin = new System.Windows.Forms.Padding(3);
      this.docControlProjs.DocumentPath = "refguide/initial/advopts";
      docLegend12.AssociatedControl = null;
      docLegend12.Description.English = "Loads the project entries from a file defined by the program. If not available (e.g. in the first run), a new file is created inside the User subdirectory.";
      docLegend12.Height = 17;
      docLegend12.LabelBorderColor = System.Drawing.Color.White;
      docLegend12.Name = null;
      docLegend12.Title.English = "Load local projects database";
      docLegend12.Width = 395;
      docLegend12.X = 12;
      docLegend12.Y = 58;
      docLegend13.AssociatedControl = null;
      docLegend13.Description.English = "The project entries are loaded from a separate file defined by the user. This support is exclusive for files generated in GEAP.";
      docLegend13.Height = 49;
      docLegend13.LabelBorderColor = System.Drawing.Color.White;
      docLegend13.Name = null;
      docLegend13.Title.English = "Use Projects database from a specific file path";
      docLegend13.Width = 395;
      docLegend13.X = 12;
      docLegend13.Y = 82;
      this.docControlProjs.Elements.Add(docLegend12);
      this.docControlProjs.Elements.Add(docLegend13);
      // 
      // AdvancedConfigurations
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tbctrlMain);
      this.Name = "AdvancedConfigurations";
      ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
      this.tbctrlMain.ResumeLayout(false);
      this.tpgGeneral.ResumeLayout(false);
      this.chbResultsDefFilter.ResumeLayout(false);
      this.chbResultsDefFilter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numDifExpFilterPVal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDifExpFilterLogFC)).EndInit();
      this.gbGenPlots.ResumeLayout(false);
      this.gbGenPlots.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbGrExample)).EndInit();
      this.tpgWeb.ResumeLayout(false);
      this.gbWebGEO.ResumeLayout(false);
      this.gbWebGEO.PerformLayout();
      this.gbWebDowns.ResumeLayout(false);
      this.gbWebDowns.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numDownsCount)).EndInit();
      this.gbWebConnection.ResumeLayout(false);
      this.gbWebConnection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numWebConDuration)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numWebConTries)).EndInit();
      this.gbProxy.ResumeLayout(false);
      this.gbProxy.PerformLayout();
      this.panelProxy.ResumeLayout(false);
      this.panelProxy.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
      this.tpgR.ResumeLayout(false);
      this.gbRPackages.ResumeLayout(false);
      this.gbRPackages.PerformLayout();
      this.panelUpPkgs.ResumeLayout(false);
      this.panelUpPkgs.PerformLayout();
      this.tpgLib.ResumeLayout(false);
      this.tpgLib.PerformLayout();
      this.tpgProjs.ResumeLayout(false);
      this.tpgProjs.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.docControlWeb)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.docControlREnv)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.docControlLib)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.docControlProjs)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
