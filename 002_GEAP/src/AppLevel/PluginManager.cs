using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GEAP.StaticMethods.Locals;

namespace GEAP
{
    /// <summary>
    /// Finds GEAP's plugins: assemblies (<c>*.dll</c>) in <see cref="Directories.UserPluginsDir"/>, whose public
    /// forms with a parameterless constructor are offered in the analyses' plugin menu.
    /// </summary>
    public class PluginManager
    {
        private readonly List<Type> _plugins = new List<Type>();

        /// <summary>The plugin forms found by the last search.</summary>
        public IReadOnlyList<Type> Plugins => _plugins;

        /// <summary>Raised when a search has changed <see cref="Plugins"/>.</summary>
        public event EventHandler PluginsChanged;

        /// <summary>Loads the assemblies of the plugins folder and collects their plugin forms.</summary>
        public void SearchForPlugins()
        {
            _plugins.Clear();
            if (Directory.Exists(Directories.UserPluginsDir))
            {
                foreach (var file in Directory.GetFiles(Directories.UserPluginsDir, "*.dll", SearchOption.AllDirectories))
                {
                    Type[] types;
                    try { types = Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException || ex is ReflectionTypeLoadException)
                    {
                        continue;
                    }
                    _plugins.AddRange(types.Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract &&
                                                       t.GetConstructor(Type.EmptyTypes) != null));
                }
            }
            PluginsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
