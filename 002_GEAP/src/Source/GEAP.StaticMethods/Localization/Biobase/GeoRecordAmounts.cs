namespace GEAP.StaticMethods.Locals.Biobase {
    /// <summary>
    /// Brief is 0, so it is the value of an unset GeoRecordAmount field.
    /// </summary>
    public enum GeoRecordAmount {
        /// <summary>
        /// Abbreviated
        /// </summary>
        Brief,
        /// <summary>
        /// Only samples metadata
        /// </summary>
        Quick,
        Full,
        /// <summary>
        /// Only samples data
        /// </summary>
        Data
    }

    public enum GeoRecordFormat {
        SOFT,
        HTML
    }

    /// <summary>
    /// Self is 0 and therefore the default target.
    /// </summary>
    public enum GeoRecordTarget {
        Self,
        Platform,
        Series,
        Samples,
        Family
    }
}
