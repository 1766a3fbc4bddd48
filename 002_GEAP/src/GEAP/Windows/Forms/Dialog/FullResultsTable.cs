/*
 * Results dialog built on FullTableDialog that adds a tab control and lets the user copy or save a
 * picture of a control through a context menu. Refreshing first runs the base refresh, then graph
 * and plot hooks that subclasses override, and these hooks run only when a current table exists.
 * Saving uses the control's own ISaveImageDevice path when it has one. Otherwise it opens a file
 * dialog, renders the control to a bitmap and picks the encoder by filter index, remembering the
 * last index for the next save.
 */
namespace GEAP.Forms.Dialog
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
    using System.Linq;
    using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	using GEAP.Classes.Base.Charts;
	using GEAP.Controls.Improved;
	using GEAP.Controls.Libraries.Tools.Results;
    using GEAP.Properties;
	using TypeCheckerCore;
	using GeapCommon.Extensions;

    using GeapUI.Imaging;

    internal class FullResultsTable : FullTableDialog
	{
        /// <summary>
        /// Created on the first save through an ISaveImageDevice and passed again on every later
        /// save from this dialog; background colour, output size and file name are reassigned each
        /// time.
        /// </summary>
        SaveImageOptions _lastSaveImgOptions;

        public FullResultsTable() : base()
		{
			InitializeComponent();

            // Painting everything in WM_PAINT into an off-screen buffer stops the tabs and charts
            // flickering while they are redrawn.
            DoubleBuffered = true;
            SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true
            );
        }

        /// <summary>
        /// Adding a page that is already present, or removing one that is absent, does nothing, so
        /// callers can pass the wanted visibility on every refresh.
        /// </summary>
        protected void addRemoveIfNot(TabPage tpg, bool add)
        {
            if (add)
            {
                if (tabControl.TabPages.Contains(tpg) == false)
                    tabControl.TabPages.Add(tpg);
            }
            else if (tabControl.TabPages.Contains(tpg))
                tabControl.TabPages.Remove(tpg);
        }

        /// <summary>
        /// Empty hook for subclasses, called by refreshGraphs only when HasCurrentTable is true.
        /// </summary>
        protected virtual void OnRefreshGraphs()
        {
        }

        protected virtual void OnRefreshPlots()
        {
        }

        /// <summary>
        /// Order is base refresh, then graphs, then plots; the last two do nothing without a
        /// current table.
        /// </summary>
        protected override void refreshContents()
        {
            base.refreshContents();

            refreshGraphs();
            refreshPlots();
        }

        protected void refreshGraphs()
        {
            if (HasCurrentTable)
            {
                this.OnRefreshGraphs();
            }
        }

        protected void refreshPlots()
        {
            if (HasCurrentTable)
            {
                this.OnRefreshPlots();
            }
        }

        /// <summary>
        /// Does nothing when getOwnerControl returns null; the bitmap holds only the client area
        /// and is disposed once the clipboard has it.
        /// </summary>
        private void copiarImagemToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Control owner = getOwnerControl(sender);
			if (owner != null)
			{
				using (var image = new Bitmap(owner.ClientSize.Width,
											  owner.ClientSize.Height))
				using (new WaitWindow(this))
				{
					owner.DrawToBitmap(image, owner.ClientRectangle);
					Clipboard.SetImage(image);
				}
			}
		}

        private void salvarComoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control owner;
            if ((owner = getOwnerControl(sender)) != null)
                try
                {
                switch (owner)
                {
                    // Controls that save themselves get an options object preset to PNG when first
                    // created.
                    case ISaveImageDevice saver:
                        var options = _lastSaveImgOptions ?? (_lastSaveImgOptions =
                            new SaveImageOptions() { ImageFormat = SaveImageFormat.Defaults.Png });

                        options.BackgroundColor = owner.BackColor;
                        options.OutputSize = owner.ClientSize;
                        // Stripping punctuation keeps the suggested name usable as a file name.
                        options.FileName = sanitizeName(GetCurrentName);
                        SaveImageHelpers.SaveImageByDialog<WaitWindow>(saver, options);
                        break;

                    default:
                        defaultSaveImageDialog(owner);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while saving is shown to the user instead of escaping the click
                // handler.
                ex.ShowAsError();
            }
        }

        /// <summary>
        /// Keeps only letters, digits and whitespace; for example "Run 3: A/B" becomes "Run 3 AB".
        /// </summary>
        private string sanitizeName(string name) => string.Concat(name.Where(
            c => char.IsLetterOrDigit(c) || char.IsWhiteSpace(c)
        ));

        private void defaultSaveImageDialog(Control owner)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Filter = "Bitmap|*.bmp|GIF|*.gif|JPEG|*.jpg|"
                                      + "Portable Network Graphics|*.png|TIFF|*.tiff|"
                                      + "Enhanced MetaFile|*.emf";
                saveFileDialog.FileName = sanitizeName(GetCurrentName);
                saveFileDialog.FileName = Regex.Replace(saveFileDialog.FileName, "[:/]", "");
                // FilterIndex is 1-based, so the default of 4 preselects PNG.
                saveFileDialog.FilterIndex = _lastFilterIndex;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Stored only when the user confirms, so cancelling keeps the earlier choice.
                    _lastFilterIndex = saveFileDialog.FilterIndex;
                    if (owner != null)
                        using (var image = new Bitmap(owner.ClientSize.Width,
                                                      owner.ClientSize.Height))
                        {
                            owner.DrawToBitmap(image, owner.ClientRectangle);
                            var fileName = saveFileDialog.FileName;
                            // Indices follow the filter string order: 1 BMP, 2 GIF, 3 JPEG, 4 PNG,
                            // 5 TIFF, 6 EMF.
                            switch (saveFileDialog.FilterIndex)
                            {
                                case 1:
                                    image.Save(fileName, ImageFormat.Bmp);
                                    break;
                                case 2:
                                    image.Save(fileName, ImageFormat.Gif);
                                    break;
                                case 3:
                                    image.Save(fileName, ImageFormat.Jpeg);
                                    break;
                                case 4:
                                    image.Save(fileName, ImageFormat.Png);
                                    break;
                                case 5:
                                    image.Save(fileName, ImageFormat.Tiff);
                                    break;
                                case 6:
                                    // EMF is written by the chart itself as a metafile, not from
                                    // the bitmap drawn above; any other control type writes no
                                    // file.
                                    switch (owner)
                                    {
                                        case DynamicChartBase chart:
                                            // The rectangle is read here, before the save is
                                            // handed to WaitWindow.DoAsync.
                                            var bounds = chart.ClientRectangle;
                                            WaitWindow.DoAsync(() =>
                                                chart.SaveMetaFile(fileName, bounds)
                                            );
                                            break;
                                        case Chart chart:
                                            chart.SaveImage(fileName, ChartImageFormat.Emf);
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container that owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullResultsTable));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpgOverview = new System.Windows.Forms.TabPage();
            this.labelGeneral = new GEAP.Controls.Improved.LabelWithShadows();
            this.cmsImageSave = new GEAP.Controls.Improved.InheritableContextMenuStrip(this.components);
            this.copiarImagemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpgOverview.SuspendLayout();
            this.cmsImageSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tabControl);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpgOverview);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tpgOverview
            // 
            this.tpgOverview.Controls.Add(this.labelGeneral);
            resources.ApplyResources(this.tpgOverview, "tpgOverview");
            this.tpgOverview.Name = "tpgOverview";
            this.tpgOverview.UseVisualStyleBackColor = true;
            // 
            // labelGeneral
            // 
            resources.ApplyResources(this.labelGeneral, "labelGeneral");
            this.labelGeneral.Name = "labelGeneral";
            this.labelGeneral.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.labelGeneral.ShadowColor = System.Drawing.Color.Gray;
            // 
            // cmsImageSave
            // 
            this.cmsImageSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiarImagemToolStripMenuItem,
            this.salvarComoToolStripMenuItem});
            this.cmsImageSave.Name = "cmsImageSave";
            resources.ApplyResources(this.cmsImageSave, "cmsImageSave");
            // 
            // copiarImagemToolStripMenuItem
            // 
            this.copiarImagemToolStripMenuItem.Image = global::GEAP.Properties.Resources.Copy;
            this.copiarImagemToolStripMenuItem.Name = "copiarImagemToolStripMenuItem";
            resources.ApplyResources(this.copiarImagemToolStripMenuItem, "copiarImagemToolStripMenuItem");
            this.copiarImagemToolStripMenuItem.Click += new System.EventHandler(this.copiarImagemToolStripMenuItem_Click);
            // 
            // salvarComoToolStripMenuItem
            // 
            this.salvarComoToolStripMenuItem.Image = global::GEAP.Properties.Resources.SaveIcon;
            this.salvarComoToolStripMenuItem.Name = "salvarComoToolStripMenuItem";
            resources.ApplyResources(this.salvarComoToolStripMenuItem, "salvarComoToolStripMenuItem");
            this.salvarComoToolStripMenuItem.Click += new System.EventHandler(this.salvarComoToolStripMenuItem_Click);
            // 
            // FullResultsTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FullResultsTable";
            this.Controls.SetChildIndex(this.tspResults, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpgOverview.ResumeLayout(false);
            this.cmsImageSave.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected ToolStripMenuItem copiarImagemToolStripMenuItem;
        protected ToolStripMenuItem salvarComoToolStripMenuItem;

        protected InheritableContextMenuStrip cmsImageSave;
        protected TabControl tabControl;
        protected TabPage tpgOverview;

        protected LabelWithShadows labelGeneral;

        private IContainer components;

        /// <summary>
        /// 1-based index into the save dialog's filter list, starting at PNG and replaced by the
        /// user's last confirmed choice.
        /// </summary>
        int _lastFilterIndex = 4;
    }
}
