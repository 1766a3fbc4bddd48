/*
 * Holds the options for appending read text to a data frame. Defaults are the first row as column
 * names, the first column as row names, a single tab separator and at least four lines.
 */
using GEAP.Properties;

namespace GEAP.Classes.Base.DataFrames
{
    /// <summary>
    /// Parametros de agregado de data.frame.
    /// </summary>
    class AppendToDataFrameParameters
    {
        private int _minimumLineCount = 4;

        public bool FirstRowAsColNames { get; set; } = true;

        public bool FirstColAsRowNames { get; set; } = true;

        public string[] TabSeparators { get; set; } = { "\t" };

        public AppendToDataFrameParameters()
        {
            // Read from application settings when the object is built, so later changes to that
            // setting do not reach existing instances.
            this.AcceptMultiFields = Settings.Default.MultiFieldEnabled;
        }

        public bool AcceptMultiFields { get; set; }

        public bool ReadAsAttributes { get; set; }

        public int MinimumLineCount
        {
            get => _minimumLineCount;
            set
            {
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(nameof(value));
                }
                this._minimumLineCount = value;
            }
        }
    }
}
