using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GEAP.Controls.Improved
{
    /// <summary>Property grid that, when <see cref="ReadOnly"/>, shows the properties of its objects without letting them be edited.</summary>
    public class ReadOnlyPropertyGrid : PropertyGrid
    {
        private bool _readOnly;
        private bool _marking;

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
            if (!_readOnly || SelectedObjects == null || _marking)
                return;

            foreach (var obj in SelectedObjects)
            {
                if (obj != null)
                    TypeDescriptor.AddAttributes(obj, new ReadOnlyAttribute(true));
            }
            _marking = true; // Mono's Refresh sets the selected objects again, which comes back here
            try
            {
                Refresh();
            }
            finally
            {
                _marking = false;
            }
        }
    }
}
