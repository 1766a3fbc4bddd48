/*
 * Application-scoped settings giving the display colour of each kind of value in block texts, read
 * through the one synchronized Default instance. Each property reads its setting by its own name,
 * falling back to the colour named in DefaultSettingValue when no configured value exists. Because
 * the settings are application-scoped, the properties have no setters.
 */
using System.Configuration;
using System.Drawing;

namespace TypeCheckerCore.Properties
{
    /// <summary>
    /// The colours in which the values of each type are shown in the block texts.
    /// </summary>
    internal sealed class Colors : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper whose member access is synchronized across threads, and
        /// every caller shares this one instance.
        /// </summary>
        public static Colors Default { get; } = (Colors)Synchronized(new Colors());

        [ApplicationScopedSetting]
        [DefaultSettingValue("DarkOrange")]
        public Color BoolBlocks => (Color)this[nameof(BoolBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("DarkViolet")]
        public Color EnumBlocks => (Color)this[nameof(EnumBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Blue")]
        public Color IntegerBlocks => (Color)this[nameof(IntegerBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("DarkCyan")]
        public Color NumericBlocks => (Color)this[nameof(NumericBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Green")]
        public Color TextBlocks => (Color)this[nameof(TextBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Brown")]
        public Color RegexBlocks => (Color)this[nameof(RegexBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("SeaGreen")]
        public Color ListTextBlocks => (Color)this[nameof(ListTextBlocks)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("SteelBlue")]
        public Color ListNumericBlocks => (Color)this[nameof(ListNumericBlocks)];
    }
}
