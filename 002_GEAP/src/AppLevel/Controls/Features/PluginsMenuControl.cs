/*
 * Shows one button for each plugin type that MainWindow.PluginManager reports, plus a label that
 * is visible only when there are none. The control subscribes to PluginsChanged once its handle
 * exists and unsubscribes when the handle is destroyed. Each change rebuilds the buttons through
 * BeginInvoke, which needs that handle. A button's Tag holds its plugin type; a click creates an
 * instance of that type, which must be a Form with a parameterless constructor, and shows it owned
 * by the containing form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Controls.Features
{
    /// <summary>
    /// Menu of the plugins found by <see cref="MainWindow.PluginManager"/>: one button a plugin, which opens it.
    /// </summary>
    public class PluginsMenuControl : UserControl
    {
        private readonly FlowLayoutPanel flpPlugins;
        private readonly Label lbEmpty;

        public PluginsMenuControl()
        {
            flpPlugins = new FlowLayoutPanel { Name = "flpPlugins", Dock = DockStyle.Fill, AutoScroll = true };
            lbEmpty = new Label { Name = "lbEmpty", Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleCenter };
            // The fill panel is added before the top-docked label, so the label takes the top
            // strip and the panel fills the rest.
            Controls.Add(flpPlugins);
            Controls.Add(lbEmpty);
            Name = "PluginsMenuControl";
            Size = new Size(400, 300);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Without a plugin manager, nothing is subscribed and the list stays empty.
            if (MainWindow.PluginManager == null) return;
            MainWindow.PluginManager.PluginsChanged += onPluginsChanged;
            fill();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (MainWindow.PluginManager != null) MainWindow.PluginManager.PluginsChanged -= onPluginsChanged;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// BeginInvoke runs fill on the control's own thread, whichever thread raised the event.
        /// </summary>
        private void onPluginsChanged(object sender, EventArgs e) => BeginInvoke((Action)fill);

        private void fill()
        {
            // Clearing first makes each call a full rebuild, so repeated changes never duplicate
            // buttons.
            flpPlugins.Controls.Clear();
            foreach (var type in MainWindow.PluginManager.Plugins)
            {
                var b = new Button { Text = type.Name, AutoSize = true, Tag = type };
                b.Click += (s, e) =>
                {
                    var form = (Form)Activator.CreateInstance((Type)((Button)s).Tag);
                    form.Show(FindForm());
                };
                flpPlugins.Controls.Add(b);
            }
            lbEmpty.Text = LanguageManaging.Eng("Nenhum plugin encontrado em User/plugins.", "No plugins found in User/plugins.");
            lbEmpty.Visible = flpPlugins.Controls.Count == 0;
        }
    }
}
