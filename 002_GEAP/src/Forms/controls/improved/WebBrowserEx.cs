/*
 * A WebBrowser that drops chosen key-down messages before the browser preprocesses them, with a
 * designer property for the F5 refresh key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace GEAP.Controls.Improved
{
    /// <summary>
    /// Браузер с возможностью запретить выполнение отдельных клавиш
    /// </summary>
    [DesignerCategory("Code")]
    public class WebBrowserEx : WebBrowser
    {
        readonly HashSet<int>? _disabledKeys;
        const int WM_KEYDOWN = 0x0100;

        public WebBrowserEx() : base()
        {
            _disabledKeys = new HashSet<int>();
        }

        /// <summary>
        /// Keys values are cast straight to the int that is compared against WParam.
        /// </summary>
        public void ToggleKeyEnabled(Keys key, bool enabled) => ToggleKeyEnabled((int)key, enabled);
        public void ToggleKeyEnabled(int key, bool enabled)
        {
            // Enabling a key that is not in the set, or disabling one already there, changes
            // nothing.
            if (enabled)
                _disabledKeys!.Remove(key);
            else
                _disabledKeys!.Add(key);
        }
        public override bool PreProcessMessage(ref Message msg)
        {
            // For WM_KEYDOWN the WParam carries the key code; a listed key returns false before
            // base.PreProcessMessage, so the browser's own preprocessing never handles it.
            if(_disabledKeys is not null)
                if(msg.Msg == WM_KEYDOWN)
                    if (_disabledKeys.Contains(msg.WParam.ToInt32()))
                        return false;

            return base.PreProcessMessage(ref msg);
        }

        [Category("Behavior"), Description("Enables/disables page refreshing through F5"), DefaultValue(true), Browsable(true)]
        public bool EnableRefreshPage
        {
            // True unless F5 is in the disabled set; it reads false if the set is null.
            get => !(_disabledKeys?.Contains((int)Keys.F5) ?? true);
            set
            {
                if (_disabledKeys is null)
                    return;

                if (value)
                    _disabledKeys.Remove((int)Keys.F5);
                else
                    _disabledKeys.Add((int)Keys.F5);
            }
        }
    }
}
