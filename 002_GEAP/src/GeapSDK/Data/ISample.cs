namespace GeapSDK.Data
{
    /// <summary>
    /// A sample (a column of an expression matrix) of an experiment.
    /// </summary>
    public interface ISample
    {
        string ColumnID { get; }

        string AccessionID { get; }

        string Title { get; }

        string Series { get; }

        string DisplayName { get; }

        int Channel { get; }

        string GetSampleInfo(string info);

        bool HasSampleInfo(string info);
    }
}
