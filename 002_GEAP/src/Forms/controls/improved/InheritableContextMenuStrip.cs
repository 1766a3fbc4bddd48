/*
 * Lets one context menu strip act as the parent of other ContextMenuStrips, exposed as the
 * extender property ParentContextMenu on each of them. Each parent keeps a set of its children,
 * and GetParentContextMenu searches this strip first and then the other
 * InheritableContextMenuStrips in the same container. SetParentContextMenu detaches a menu from
 * its old parent, registers it with the new one and, outside design mode, adds the child's items
 * to the parent's Items. Removing a child raises RemovingChildMenu so that the handlers hooked for
 * that child unhook themselves and give its items back.
 */
using GeapSDK.Runtime;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;


namespace GEAP.Controls.Improved
{
    [ProvideProperty("ParentContextMenu", typeof(ContextMenuStrip))]
    public class InheritableContextMenuStrip : ContextMenuStrip, IExtenderProvider
    {

        /// <summary>
        /// Menus whose parent is this strip; GetParentContextMenu and RemoveChildMenu both test
        /// membership here.
        /// </summary>
        readonly HashSet<ContextMenuStrip> _childrenStrips;
        /// <summary>
        /// Starts as an empty delegate, which is why RemoveChildMenu can invoke it with the
        /// null-forgiving operator.
        /// </summary>
        protected event EventHandler<ContextMenuStrip>? RemovingChildMenu = delegate { };
        protected internal Control? LastSourceControl { get; private set; }

        public InheritableContextMenuStrip()
        {
            _childrenStrips = new();
        }
        public InheritableContextMenuStrip(IContainer container)
            :base(container)
        {
            _childrenStrips = new();
        }

        /// <summary>
        /// Every ContextMenuStrip except this one gets the property, including other
        /// InheritableContextMenuStrips.
        /// </summary>
        public bool CanExtend(object? extendee) => extendee is ContextMenuStrip cms && !ReferenceEquals(cms, this);

        [DisplayName("Number of children menus"), Category("Inherited Context Menu")]
        public int ExtendedMenusCount => _childrenStrips.Count;

        [Category("Inherited Context Menu"), DisplayName("Parent Context Menu")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public InheritableContextMenuStrip? GetParentContextMenu(ContextMenuStrip? cms)
        {
            if (cms is not null)
            {
                if (_childrenStrips.Contains(cms))
                    return this;

                // Otherwise the parent is the first component in the same container that lists the
                // menu; with no container or no match the result is null.
                if (Container is not null)
                    if (Container.Components.OfType<InheritableContextMenuStrip>().FirstOrDefault(comp => comp._childrenStrips.Contains(cms)) is InheritableContextMenuStrip inhCms)
                        return inhCms;
            }

            return null;
        }
        [Category("Inherited Context Menu"), DisplayName("Parent Context Menu")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public void SetParentContextMenu(ContextMenuStrip? cms, InheritableContextMenuStrip? value)
        {
            if (cms is not null)
            {
                var oldInheritingCms = GetParentContextMenu(cms);
                // Assigning the current parent again, or assigning null to a menu that has no
                // parent, does nothing.
                if (ReferenceEquals(oldInheritingCms, value))
                    return;
                
                oldInheritingCms?.RemoveChildMenu(cms);

                if (value is null)
                    return;

                if (!value._childrenStrips.Add(cms))
                    return;

                // Captured before the items are added to the parent, because adding a
                // ToolStripItem to another strip takes it out of its former owner's collection.
                var items = cms.Items.OfType<ToolStripItem>().ToArray();
                value.RemovingChildMenu += Cms_Removing;
                cms.Disposed -= Cms_Disposed;
                cms.Disposed += Cms_Disposed;

                // Items are merged only at run time; in the designer just the parent link is
                // recorded.
                if (!GeapRuntime.IsDesignMode && !DesignMode)
                {
                    value.Items.AddRange(items);
                    value.RemovingChildMenu += Cms_Inheriting_Removing;
                }

                void Cms_Removing(object? sender, ContextMenuStrip chCms)
                {
                    // Every hooked handler sees every removal, so each one ignores menus other
                    // than its own.
                    if (chCms.IsDisposed || !ReferenceEquals(chCms, cms))
                        return;

                    value!.RemovingChildMenu -= Cms_Removing;
                    chCms.Disposed -= Cms_Disposed;
                }
                void Cms_Disposed(object? sender, EventArgs e)
                {
                    // IsDisposed here belongs to this extender strip, not to the parent.
                    if (!IsDisposed)
                        value!._childrenStrips.Remove(cms!);
                }
                void Cms_Inheriting_Removing(object? sender, ContextMenuStrip chCms)
                {
                    if (chCms.IsDisposed || !ReferenceEquals(chCms, cms))
                        return;

                    value!.RemovingChildMenu -= Cms_Inheriting_Removing;
                    // If the child no longer holds all of the captured items, the whole captured
                    // set is put back on it.
                    if (chCms.Items.Count != items.Length)
                        chCms.Items.AddRange(items);
                }
            }
        }
        /// <summary>
        /// Закончить наследование меню
        /// </summary>
        protected void RemoveChildMenu(ContextMenuStrip cms)
        {
            if (!_childrenStrips.Contains(cms))
                return;

            // Raised before the menu leaves the set, so the captured handlers run while the link
            // still exists.
            RemovingChildMenu!(this, cms);

            _childrenStrips.Remove(cms);
        }
        protected override void OnOpening(CancelEventArgs e)
        {
            base.OnOpening(e);

            // Recorded on opening even if null; OnOpened then overwrites it only with a non-null
            // SourceControl, which keeps the last known one.
            LastSourceControl = SourceControl;
        }
        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            if(SourceControl is not null)
                LastSourceControl = SourceControl;
        }
    }
}
