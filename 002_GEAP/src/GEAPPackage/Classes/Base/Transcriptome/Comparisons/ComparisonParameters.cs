/*
 * Serializable settings for a differential-expression run: log2 transform flag, p-value adjustment
 * method, minimum significant log fold change and eBayes method, all with private setters.
 */
namespace GEAP.Classes.Base.Transcriptome
{
    using System;
    using GEAP.Enums;
    using System.Runtime.Serialization;
    using GEAP.Enums.DiffExp;


    [DataContract(Name = "difexpcomppars", Namespace = "http://geap/serial/v03")]
    public class ComparisonParameters
    {
        [DataMember(Name = "dolog2")]
        public bool DoLog2 { get; private set; } = true;

        [DataMember(Name = "padjmethod")]
        public PValueAdjustMethod PAdjustMethod { get; private set; }

        /// <summary>
        /// log2(1.2) ≈ 0.263, a 1.2-fold change threshold.
        /// </summary>
        [DataMember(Name = "minsiglfc")]
        public double MinSignificantLogFC { get; private set; } = Math.Log(1.2, 2); //0.26303440583379378;

        [DataMember(Name = "ebayesmethod")]
        public ComparisonEBayesMethod EBayesMethod { get; private set; }
    }

}
