using System.Configuration;

namespace TypeCheckerCore.Properties
{
    /// <summary>
    /// Settings of the TypeChecker.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Whether the block definitions are read only when first needed (otherwise all are read when the blocks manager is created).
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool LazyLoad => (bool)this[nameof(LazyLoad)];
    }
}
