/*
 * Extension methods for WinForms controls: rendering a control, even a hidden one, into a bitmap;
 * finding nested children at a point; walking descendants and parents; filling list and combo
 * boxes with enum values and reading or setting the selection; and pausing updates behind a token.
 * DrawControl reorders descendants around DrawToBitmap and restores the order afterwards, sending
 * hidden controls through drawInvisibleControl. SetEnumOptions binds a BindingList of ListItem
 * through its DisplayText and Value members, and GetSelectedEnumOption and SetSelectedEnumOption
 * read that binding back. LockUpdates starts suspension at once, and the returned token's exit
 * action undoes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using GEAP.StaticMethods.Helpers;
using GeapCommon.Extensions;
using GeapCommon.FlowModel;
using GeapUI.Drawing;

namespace GEAP.StaticMethods.Extensions {
	public static class ControlsUsage {
		const int STATE_VISIBLE = 0x2;
		public static void DrawControl(this Control ctrl, Bitmap bmp) {
			// Children of read-only collections are dropped, and siblings are ordered by index, at
			// every depth.
			var descs = ctrl.GetDescendants(ctrls => from ct in ctrls
													where !ct.Parent.Controls.IsReadOnly
													orderby ct.Parent?.Controls.IndexOf(ct) ?? 0
													select ct).ToList();

			// BringToFront moves a child to index 0, so visiting siblings A,B,C in index order
			// turns them into C,B,A. The SendToBack loop below then turns C,B,A back into A,B,C.
			foreach (var desc in descs)
				desc.BringToFront();

			if (ctrl.Visible) {
				ctrl.DrawToBitmap(bmp, DrawingForms.ToRectangle(ctrl.Bounds.Size));
			}
			else drawInvisibleControl(ctrl, bmp);

			foreach (var desc in descs)
				desc.SendToBack();
			
		}

		public static Bitmap DrawControl(this Control ctrl) {
			// A size that fails the check gives a 1×1 bitmap. Either way the caller owns and must
			// dispose the result.
			if (!ctrl.Size.IsDrawable())
				return new Bitmap(1, 1);

			var bmp = new Bitmap(ctrl.Width, ctrl.Height);
			ctrl.DrawControl(bmp);

			return bmp;
		}

		/// <summary>
		/// GetFields on the concrete type returns its own instance fields, but not private fields
		/// declared on base classes. Fields holding null are skipped.
		/// </summary>
		public static IEnumerable<T> EnumerateComponents<T>(this Control ctrl) where T : IComponent
			=> from field in ctrl.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
			   where typeof(T).IsAssignableFrom(field.FieldType)
			   let b = new
			   {
				   field,
				   component = (T)field.GetValue(ctrl)
			   }
			   where b.component != null
			   select b.component;

		public static IEnumerable<Component> EnumerateComponents(this Control ctrl)
			=> ctrl.EnumerateComponents<Component>();

		/// <summary>
		/// The last control in the chain is the deepest hit. Null when no child lies under the
		/// point.
		/// </summary>
		public static Control FindChildFromClientPoint(this Control ctrl, Point clientPoint, GetChildAtPointSkip skipFlags = GetChildAtPointSkip.None)
			=> ctrl.GetChildrenAtClientPoint(clientPoint, skipFlags).LastOrDefault();

		public static Control FindChildFromScreenPoint(this Control ctrl, Point screenPoint, GetChildAtPointSkip skipFlags = GetChildAtPointSkip.None)
			=> ctrl.FindChildFromClientPoint(ctrl.PointToClient(screenPoint), skipFlags);

		public static IEnumerable<Control> GetChildrenAtClientPoint(this Control ctrl, Point clientPoint, GetChildAtPointSkip skipFlags = GetChildAtPointSkip.None) {
			ctrl.GetChildAtPoint(clientPoint, skipFlags);
			var currPt = clientPoint;

			// The lookup reads the shared currPt, which is shifted by each yielded child's Left
			// and Top before the next lookup. Example: point (50,40) over a child at (10,10)
			// becomes (40,30) in that child's coordinates.
			foreach (var child in ctrl.Recurse(currCtrl => currCtrl.GetChildAtPoint(currPt, skipFlags))) {
				currPt.Offset(-child.Left, -child.Top);
				yield return child;
			}
		}

		public static IEnumerable<Control> GetDescendants(this Control ctrl)
			=> ctrl.GetDescendants(null);

		/// <summary>
		/// A null selector keeps every child. All selected direct children come first, then each
		/// child's selected subtree, recursively.
		/// </summary>
		public static IEnumerable<Control> GetDescendants(this Control ctrl, Func<IEnumerable<Control>, IEnumerable<Control>> subSelector) {
			var descs = ctrl.Controls.Cast<Control>();
			var selector = subSelector ?? (ctrls => ctrls.AsEnumerable());
			descs = selector(descs);

			IEnumerable<Control> selectSubTree(Control subCtrl) {
				var res = selector(subCtrl.Controls.Cast<Control>());
				return res.Concat(res.SelectMany(selectSubTree));
			}

			return descs.Concat(descs.SelectMany(selectSubTree));
		}

		/// <summary>
		/// SelectedValue may be a raw enum, a ListItem wrapping one, or a KeyValuePair. For null or
		/// any other shape, default(TEnum) is returned.
		/// </summary>
		public static TEnum GetSelectedEnumOption<TEnum>(this ListControl control) where TEnum : struct, Enum {
			var value = control.SelectedValue;
			if (value != null) {
				switch (value) {
				case TEnum _value:
					return _value;
				case EnumOptionAttribute.ListItem _value when _value.Value is TEnum _eval:
					return _eval;
				case KeyValuePair<TEnum, string> _value:
					return _value.Key;
				}
			}

			return default;
		}

		public static Control GetTopParent(this Control ctrl) => ctrl.RecurseParents().LastOrDefault();

		public static IEnumerable<Control> RecurseParents(this Control ctrl) => ctrl.Recurse(currCtrl => currCtrl.Parent);

		public static void ScreenShotControl(this Control ctrl, Bitmap bmp) {
			// A child's Bounds are relative to its parent, so they are converted to screen
			// coordinates before copying.
			var ctrlBounds = ctrl.Parent?.RectangleToScreen(ctrl.Bounds) ?? ctrl.Bounds;

			using (var g = Graphics.FromImage(bmp))
			using (var sshotBmp = Clipboard.ContainsImage() ? Clipboard.GetImage() : null) {
				// The screen copy happens first. A clipboard image exactly the size of the primary
				// screen is then drawn over it, cut to the control's screen rectangle.
				g.CopyFromScreen(ctrlBounds.Left, ctrlBounds.Top, 0, 0, ctrlBounds.Size, CopyPixelOperation.SourceCopy);
				if (sshotBmp == null)
					return;

				if (sshotBmp.Size == Screen.PrimaryScreen.Bounds.Size)
					g.DrawImage(sshotBmp, new Rectangle(Point.Empty, bmp.Size), ctrlBounds, GraphicsUnit.Pixel);
			}
		}

		public static void SetEnumOptions<TEnum>(this ListControl control) where TEnum : struct, Enum => control.SetEnumOptions(((IEnumerable<TEnum>)Enum.GetValues(typeof(TEnum))).ToArray());
		public static void SetEnumOptions<TEnum>(this ListControl control, params TEnum[] opts) where TEnum : struct, Enum {
			// Nothing changes when no options are given.
			if (opts.IsNullOrEmpty())
				return;

			Action beginUpdate, endUpdate;

			// Only ListBox and ComboBox are filled; any other ListControl is left untouched.
			switch (control) {
			case ListBox lb:
				beginUpdate = lb.BeginUpdate;
				endUpdate = lb.EndUpdate;
				break;
			case ComboBox cb:
				beginUpdate = cb.BeginUpdate;
				endUpdate = cb.EndUpdate;
				break;

			default:
				return;
			}

			beginUpdate();

			var i = 0;
			var li = new BindingList<EnumOptionAttribute.ListItem>();
			foreach (var opt in opts) {
				// Each option is paired with its position in opts.
				EnumOptionAttribute.ListItem.FromOption(i, opt).Pipe(li.Add);
				++i;
			}

			control.DataSource = li;
			control.DisplayMember = "DisplayText";
			control.ValueMember = "Value";

			endUpdate();

			// The first option becomes the selection; opts is known to be non-empty here.
			control.SelectedValue = opts.FirstOrDefault();
		}

		public static void SetSelectedEnumOption<TEnum>(this ListControl control, TEnum value) where TEnum : struct, Enum {
			// BindingList derives from Collection, so lists bound by SetEnumOptions take this
			// direct path.
			switch (control.DataSource) {
			case Collection<EnumOptionAttribute.ListItem> _:
				control.SelectedValue = value;
				return;
			}

			IList getControlItems() => control switch {
				ListBox lb => lb.Items,
				ComboBox cb => cb.Items,

				_ => null,
			};

			var propValKeys = getControlItems();

			// Otherwise Items is searched for the value's index. A result of -1 leaves the
			// selection unchanged.
			var ind = propValKeys switch {
				IEnumerable<EnumOptionAttribute.ListItem> lis => lis.Select(it => it.Value).FirstIndexOf(value),
				ICollection ienum => ienum.SwitchType<TEnum>().Case<KeyValuePair<TEnum, string>>(kp => kp.Key).Case<EnumOptionAttribute.ListItem>(it => it.Value switch {
					TEnum _eval => _eval,
					_ => default,
				}).FirstIndexOf(value),
				_ => -1,
			};

			if (ind != -1)
				control.SelectedIndex = ind;
		}

		/// <summary>
		/// Depends only on the global license usage mode; ctrl is ignored.
		/// </summary>
		internal static bool IsDesignMode(this Control ctrl) => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

		private static void drawInvisibleControl(Control ctrl, Bitmap bmp) {
			// Reading Handle forces the window handle to exist before drawing.
			var _ = ctrl.Handle;

			ctrl.CreateControl();

			ctrl.SuspendLayout();

			ctrl.SuspendDrawing();

			ctrl.Visible = true;

			// The finally block restores the hidden state and layout even when drawing throws.
			try {
				ctrl.DrawToBitmap(bmp, DrawingForms.ToRectangle(ctrl.Bounds.Size));
			}
			finally {
				ctrl.ResumeDrawing(false);

				ctrl.Visible = false;

				ctrl.ResumeLayout();
			}
		}

		/// <summary>
		/// Sets or clears bits in Control's private state field through reflection. Example: state
		/// 0x5 with 0x2 set gives 0x7; clearing 0x2 gives 0x5 again.
		/// </summary>
		private static void setCtrlState(Control ctrl, int state, bool set) {
			var flags = typeof(Control).GetField("state", BindingFlags.Instance | BindingFlags.NonPublic);

			var flag = (int)flags.GetValue(ctrl);

			if (set)
				flag |= state;
			else
				flag &= ~state;

			flags.SetValue(ctrl, flag);
		}

		/// <summary>
		/// Binds the control so the stored action takes no arguments.
		/// </summary>
		static Action makeCtrlCastAction<T>(Action<T> handler, T ctrl) where T : Control => () => handler(ctrl);
		public static OnExitToken<TControl> LockUpdates<TControl>(this TControl ctrl) where TControl : Control {
			// A disposing or disposed control gets a token whose exit does nothing.
			if (ctrl.Disposing || ctrl.IsDisposed)
				return OnExitToken.CreateParameter(ctrl, (TControl dctrl) => { });

			Action beginAct, endAct;
			switch (ctrl) {
			case ComboBox cb: {
				var currCB = cb;

				beginAct = makeCtrlCastAction((ComboBox sctrl) => sctrl.BeginUpdate(), currCB);
				endAct = makeCtrlCastAction((ComboBox sctrl) => sctrl.EndUpdate(), currCB);
			}
			break;

			case ListBox lb: {
				var currLB = lb;

				beginAct = makeCtrlCastAction((ListBox sctrl) => sctrl.BeginUpdate(), currLB);
				endAct = makeCtrlCastAction((ListBox sctrl) => sctrl.EndUpdate(), currLB);
			}
			break;

			case PictureBox pb: {
				var currPB = pb;

				beginAct = makeCtrlCastAction((PictureBox sctrl) => sctrl.SuspendDrawing(), currPB);
				endAct = makeCtrlCastAction((PictureBox sctrl) => sctrl.ResumeDrawing(), currPB);
			}
			break;

			default:
				beginAct = () => { };
				endAct = () => { };

				break;
			}

			// Layout is suspended before the type-specific begin action. On exit the steps run in
			// reverse: end action, then ResumeLayout.
			ctrl.SuspendLayout();

			beginAct();

			return OnExitToken.CreateParameter(ctrl, (TControl sctrl) => {
				// Exit is skipped if the control was disposed while locked.
				if (sctrl.Disposing || sctrl.IsDisposed)
					return;

				endAct();

				sctrl.ResumeLayout();
			});
		}
	}
}
