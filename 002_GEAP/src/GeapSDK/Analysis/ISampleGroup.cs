using System.Collections.Generic;
using GeapSDK.Data;

namespace GeapSDK.Analysis.Base
{
    /// <summary>
    /// A named group of samples compared in an analysis.
    /// </summary>
    public interface ISampleGroup : IReadOnlyList<ISample>
    {
        string ID { get; }

        string Name { get; }

        IEnumerable<ISample> GetSamples();

        IEnumerable<string> GetSampleIDs();
    }
}
