using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GEAP.Controls.Improved
{
    /// <summary>Property grid that, when <see cref="ReadOnly"/>, shows the properties of its objects without letting them be edited.</summary>
    public class ReadOnlyPropertyGrid : PropertyGrid
    {
        private bool _readOnly;

        /// <summary>Whether the properties shown can't be edited.</summary>
        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                markSelectedObjects();
            }
        }

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            markSelectedObjects();
            base.OnSelectedObjectsChanged(e);
        }

        private void markSelectedObjects()
        {
            if (!_readOnly || SelectedObjects == null)
                return;

            foreach (var obj in SelectedObjects)
            {
                if (obj != null)
                    TypeDescriptor.AddAttributes(obj, new ReadOnlyAttribute(true));
            }
            Refresh();
        }
    }
}
