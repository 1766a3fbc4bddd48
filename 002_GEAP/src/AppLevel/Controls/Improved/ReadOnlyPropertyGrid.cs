/*
 * Makes the grid read-only by attaching to each selected object a type description provider that
 * adds a ReadOnlyAttribute. The ReadOnly setter and selection changes both go through
 * markSelectedObjects, which first detaches every earlier provider, re-adds providers only while
 * read-only, and refreshes the grid when anything was added or removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GEAP.Controls.Improved
{
    /// <summary>Property grid that, when <see cref="ReadOnly"/>, shows the properties of its objects without letting them be edited.</summary>
    public class ReadOnlyPropertyGrid : PropertyGrid
    {
        private bool _readOnly;
        private bool _marking;
        /// <summary>
        /// Pairs each marked object with the provider that AddAttributes returned, so that exactly
        /// that provider can be removed later.
        /// </summary>
        private readonly List<KeyValuePair<object, TypeDescriptionProvider>> _providers = new List<KeyValuePair<object, TypeDescriptionProvider>>();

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
            // Skips the re-entrant call made during the Refresh below.
            if (_marking)
                return;

            // Removing old providers counts as a change, so turning ReadOnly off still refreshes
            // the grid.
            bool changed = _providers.Count > 0;
            foreach (var entry in _providers)
                TypeDescriptor.RemoveProvider(entry.Value, entry.Key);
            _providers.Clear();

            if (_readOnly && SelectedObjects != null)
            {
                foreach (var obj in SelectedObjects)
                {
                    if (obj != null)
                    {
                        _providers.Add(new KeyValuePair<object, TypeDescriptionProvider>(obj, TypeDescriptor.AddAttributes(obj, new ReadOnlyAttribute(true))));
                        changed = true;
                    }
                }
            }
            if (!changed)
                return;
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
