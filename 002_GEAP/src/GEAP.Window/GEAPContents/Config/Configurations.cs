/*
 * Lets the user edit persisted application settings: graphics rendering modes previewed in a
 * sample drawing, library and project file locations, and installation of pending R package
 * updates. Values live in Properties.Settings.Default, which both the designer data bindings and
 * these handlers write to. The _userMode flag is cleared whenever code itself changes a control,
 * so the change handlers do not treat that change as user input. _checkedItems mirrors the checked
 * pending updates so the select-all box and update button can follow it.
 */
using Aga.Controls.Tree;
using GEAP.Properties;
using ItamarImprovedControls.Graphics.Drawables;
using ZenlaTra;
using ZenlaTra.ConsoleForms;
using ZenlaTra.Diagnostics;
using ZenlaTra.Math;
using ZenlaTra.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeapUI.Drawing;

namespace GEAP {
	public sealed partial class AdvancedConfigurations : Page {
		/// <summary>
		/// Set on the first entry into the R tab, so the installed-package list is filled only once
		/// per page instance.
		/// </summary>
		private bool _pkgsEntered;
		/// <summary>
		/// True when control changes come from the user; code clears it while setting values so
		/// handlers skip saving settings or recomputing the select-all state.
		/// </summary>
		private bool _userMode = true;
		/// <summary>
		/// Names of currently checked pending updates, maintained by lsbRPendingUpdates_ItemCheck.
		/// </summary>
		private HashSet<String> _checkedItems;
		public AdvancedConfigurations(String Title, String ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl) {
			_checkedItems = new HashSet<string>();
			this.InitializeComponent();
			
			// Only the "local" radio buttons are bound to settings, so when the setting is false
			// the other button of the pair is checked here to keep one selected.
			if (!Properties.Settings.Default.UseLocalLib)
				rbLibPC.Checked = true;

			if (!Properties.Settings.Default.UseLocalProjs)
				rbPCProj.Checked = true;

			lbGEOSupportedTypes.Text = String.Join("; ", InternalOptions.AllowedExperiments);

			this.initializeOptions();
		}

		/// <summary>
		/// Also called after a settings reset; with _userMode off, the combo handlers neither write
		/// the indices back nor repaint the preview.
		/// </summary>
		private void initializeOptions() {
			_userMode = false;
			cmbGrInterpol.SelectedIndex = Properties.Settings.Default.GraphicsInterpolationMode;
			cmbGrSmooth.SelectedIndex = Properties.Settings.Default.GraphicsSmoothingMode;
			cmbGrTextHint.SelectedIndex = Properties.Settings.Default.GraphicsTextRenderingHint;
			_userMode = true;
		}

		#region Pc Config Events
		private void bPCLibrary_Click(Object sender, EventArgs e) {
			using (var off = new OpenFileDialog()) {
				off.RestoreDirectory = true;
				off.Filter = "GEAP Library|*.geaplb";
				// Lets the user name a file that does not exist yet.
				off.CheckFileExists = off.CheckPathExists = false;
				if (off.ShowDialog() == DialogResult.OK) {
					// The new path is stored before loading; if an existing file fails to load,
					// oldPath is restored and the text box keeps its value.
					var oldPath = Properties.Settings.Default.LibPath;
					Properties.Settings.Default.LibPath = off.FileName;
					if (!File.Exists(off.FileName) || PageControl.LoadLibrary(true))
						txbPCLibrary.Text = off.FileName;
					else
						Properties.Settings.Default.LibPath = oldPath;
				}
			}
		}

		private void bPCProj_Click(Object sender, EventArgs e) {
			using (var off = new OpenFileDialog()) {
				off.RestoreDirectory = true;
				off.Filter = "GEAP Projects|*.geappj";
				off.CheckFileExists = off.CheckPathExists = false;
				if (off.ShowDialog() == DialogResult.OK) {
					var oldPath = Properties.Settings.Default.ProjsPath;
					Properties.Settings.Default.ProjsPath = off.FileName;
					// Same store, try and roll back as for the library path.
					if (!File.Exists(off.FileName) || PageControl.LoadProjects(true))
						txbPCPRoj.Text = off.FileName;
					else
						Properties.Settings.Default.ProjsPath = oldPath;
				}
			}
		}
		#endregion

		#region R Packages Events
		private void tpgR_Enter(Object sender, EventArgs e) {
			if (!_pkgsEntered) {
				_pkgsEntered = true;
				foreach (var pkg in RCommands.GetRPackages(true))
					lsbInstalledRPackages.Items.Add(pkg);
			}
		}

		/// <summary>
		/// Clearing the selection at once means rows show only check marks, never a highlight.
		/// </summary>
		private void lsbRPendingUpdates_SelectedIndexChanged(Object sender, EventArgs e) {
			if (lsbRPendingUpdates.SelectedIndex >= 0)
				lsbRPendingUpdates.ClearSelected();
		}

		/// <summary>
		/// Each SetItemChecked still raises ItemCheck and updates _checkedItems, but with _userMode
		/// off that handler skips recomputing this box's state mid-loop.
		/// </summary>
		private void chbRPkgSelectAll_CheckedChanged(Object sender, EventArgs e) {
			if (_userMode) {
				_userMode = false;

				for (Int32 i = 0; i < lsbRPendingUpdates.Items.Count; i++)
					lsbRPendingUpdates.SetItemChecked(i, chbRPkgSelectAll.Checked);

				_userMode = true;
			}	
		}

		private void bRVerifyUpdates_Click(Object sender, EventArgs e) {
			var upPkgs = new String[0];
			// upPkgs starts as an empty array, so the panel is hidden if the command assigns
			// nothing.
			WaitWindow.DoAsync(() => {
				upPkgs = RCommands.RConsole.GetConsoleCommandOutput<String>("packagesToBeUpdated(T)", true);
			});
			lsbRPendingUpdates.Items.Clear();
			if ((panelUpPkgs.Visible = upPkgs.Any())) {
				foreach (var item in upPkgs)
					lsbRPendingUpdates.Items.Add(item);
				// Relies on chbRPkgSelectAll_CheckedChanged to check every listed package.
				chbRPkgSelectAll.Checked = true;
			}
		}

		private void bRPkgUpdate_Click(Object sender, EventArgs e) {
			if (lsbRPendingUpdates.CheckedIndices.Count != 0) {
				var pkgsToUp = (from checkedItem in lsbRPendingUpdates.CheckedItems.Cast<String>()
							    select checkedItem).ToArray();

				using (var ldw = new LoadingWindow()) {
					ldw.AddWork(args => {
						var i = 0;
						// Double makes the division fractional; with 4 packages the reports are 0,
						// 25, 50 and 75 percent, each before its install.
						var l = (Double)pkgsToUp.Length;
						foreach (var item in pkgsToUp) {
							args.ReportWorkProgress(100 * i / l, LanguageManaging.Eng("Instalando pacote '" + item + "'", "Installing package '" + item + "'"));
							// Backslashes are escaped before quotes so the quote escapes are not
							// doubled, keeping the name inside the single-quoted R string.
							var safeItem = item.Replace("\\", "\\\\").Replace("'", "\\'");
							RCommands.RConsole.RunCommand("install.packages('" + safeItem + "', quiet=T, verbose=F)");
							i++;
						}
						return DialogResult.OK;
					}, false, 100d);

					if (ldw.ShowDialog() == DialogResult.OK) {
						MessageBox.Show(LanguageManaging.Eng("Pacotes atualizados com sucesso", "R packages successfully updated"), LanguageManaging.Eng("Pacotes atualizados", "Packages updated"), MessageBoxButtons.OK, MessageBoxIcon.Information);

						// Removes the installed names by value; the panel is hidden once nothing
						// is left.
						for (Int32 i = pkgsToUp.Length - 1; i >= 0; i--)
							lsbRPendingUpdates.Items.Remove(pkgsToUp[i]);
						panelUpPkgs.Visible = lsbRPendingUpdates.Items.Count != 0;
					}
				}
			}
		}
		#endregion

		#region Web Events
		private void txbProxyAddress_TextChanged(Object sender, EventArgs e) {
			var spos = txbProxyAddress.SelectionStart;
			var ol = txbProxyAddress.Text.Length;
			// Keeps only digits and dots, then moves the caret back by the number of removed
			// characters: typing "a" into "12|3" gives "12a|3", caret 3, which becomes "123" with
			// caret 3 - 1 = 2. The TextChanged raised by this assignment removes nothing further.
			txbProxyAddress.Text = String.Concat(txbProxyAddress.Text.Where(c => Char.IsDigit(c) || c.Equals('.')));
			txbProxyAddress.SelectionStart = spos - (ol - txbProxyAddress.Text.Length);
		}
		#endregion

		private void bRestoreAll_Click(Object sender, EventArgs e) {
			if (MessageBox.Show(LanguageManaging.Eng("Esta operação irá apagar TODAS as configações salvas.\nDeseja continuar?", "After this operation, ALL saved configurations will be lost.\nAre you sure?"), LanguageManaging.Eng("Atenção", "Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				// Reset returns every setting to its default; the combos are then re-synced from
				// the reset values.
				Properties.Settings.Default.Reset();
				this.initializeOptions();
			}
		}

		private void cmbGrInterpol_SelectedIndexChanged(object sender, EventArgs e) {
			if (_userMode) {
				var cmb = sender as ComboBox;
				// Rejects indices outside the item range, such as -1 when nothing is selected.
				if (cmb != null && cmb.SelectedIndex.IsBetween(0, cmb.Items.Count - 1)) {
					Properties.Settings.Default.GraphicsInterpolationMode = cmb.SelectedIndex;
					pbGrExample.Invalidate();
				}
			}
		}

		private void cmbGrSmooth_SelectedIndexChanged(object sender, EventArgs e) {
			if (_userMode) {
				var cmb = sender as ComboBox;
				if (cmb != null && cmb.SelectedIndex.IsBetween(0, cmb.Items.Count - 1)) {
					Properties.Settings.Default.GraphicsSmoothingMode = cmb.SelectedIndex;
					pbGrExample.Invalidate();
				}
			}
		}

		private void cmbGrTextHint_SelectedIndexChanged(object sender, EventArgs e) {
			if (_userMode) {
				var cmb = sender as ComboBox;
				if (cmb != null && cmb.SelectedIndex.IsBetween(0, cmb.Items.Count - 1)) {
					Properties.Settings.Default.GraphicsTextRenderingHint = cmb.SelectedIndex;
					pbGrExample.Invalidate();
				}
			}
		}

		private void pbGrExample_Paint(object sender, PaintEventArgs e) {
			// Indices are cast straight to the enums, so item order must match enum numbering:
			// SmoothingMode index 4 is AntiAlias, and the 5, 8 and 6 items cover values 0 to 4, 0
			// to 7 and 0 to 5.
			e.Graphics.SmoothingMode = (SmoothingMode)Properties.Settings.Default.GraphicsSmoothingMode;
			e.Graphics.InterpolationMode = (InterpolationMode)Properties.Settings.Default.GraphicsInterpolationMode;
			e.Graphics.TextRenderingHint = (TextRenderingHint)Properties.Settings.Default.GraphicsTextRenderingHint;

			// The caption is drawn in a strip starting at r's bottom edge, one font height plus 2
			// tall, so it sits in the margin outside r.
			var r = pbGrExample.ClientRectangle.ExpandAllSides(-8, -8, -32, -8);
			var gr = e.Graphics;
			// Draws the vertical and horizontal axes, each ending in a two-stroke arrowhead.
			gr.DrawLine(Pens.Black, r.BottomLeft(), r.TopLeft());
			gr.DrawLine(Pens.Black, r.TopLeft(), r.TopLeft() + new Size(-3, 3));
			gr.DrawLine(Pens.Black, r.TopLeft(), r.TopLeft() + new Size( 3, 3));
			gr.DrawLine(Pens.Black, r.BottomLeft(),  r.BottomRight());
			gr.DrawLine(Pens.Black, r.BottomRight(), r.BottomRight() + new Size(-3, -3));
			gr.DrawLine(Pens.Black, r.BottomRight(), r.BottomRight() + new Size(-3,  3));

			// Four 3x3 sample points around the centre show how smoothing affects small ellipses.
			gr.DrawEllipse(Pens.DarkRed, r.Center().RectangleFromCenter(new Size(3, 3)));
			gr.DrawEllipse(Pens.Blue, (r.Center() + new Size(16,  8)).RectangleFromCenter(new Size(3, 3)));
			gr.DrawEllipse(Pens.DarkRed, (r.Center() + new Size(-16, 4)).RectangleFromCenter(new Size(3, 3)));
			gr.DrawEllipse(Pens.Blue, (r.Center() + new Size(24, 9)).RectangleFromCenter(new Size(3, 3)));

			var f = SystemFonts.SmallCaptionFont;
			using(var sf = new StringFormat(StringFormatFlags.LineLimit) { 
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			}) {
				gr.DrawString("Lorem ipsum", f, Brushes.Black,
							  new Rectangle(r.BottomLeft(), new Size(r.Width, f.Height + 2)),
							  sf);
			}
		}

		/// <summary>
		/// ItemCheck fires before the state changes, so e.NewValue is used rather than
		/// CheckedItems. All checked gives Checked, none gives Unchecked, otherwise Indeterminate,
		/// and the update button is enabled only with at least one checked.
		/// </summary>
		private void lsbRPendingUpdates_ItemCheck(object sender, ItemCheckEventArgs e) {
			var i = lsbRPendingUpdates.Items[e.Index].ToString();
			if (e.NewValue == CheckState.Checked)
				_checkedItems.Add(i);
			else
				_checkedItems.Remove(i);

			if (_userMode) {
				_userMode = false;
				if (_checkedItems.Count == 0)
					chbRPkgSelectAll.CheckState = CheckState.Unchecked;
				else if (_checkedItems.Count == lsbRPendingUpdates.Items.Count)
					chbRPkgSelectAll.CheckState = CheckState.Checked;
				else
					chbRPkgSelectAll.CheckState = CheckState.Indeterminate;

				bRPkgUpdate.Enabled = _checkedItems.Count != 0;
					
				_userMode = true;
			}
		}
	}
}
