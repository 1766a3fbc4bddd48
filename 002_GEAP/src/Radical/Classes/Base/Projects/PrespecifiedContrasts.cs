/*
 * Holds a named, identified group of samples that can be serialized as a data contract, and
 * exposes them as a list, as enumerations of samples and column IDs, and by index. The sample list
 * is created in the public constructor and again in the pre-deserialization hook, because the data
 * contract serializer does not run constructors. This keeps the list non-null for instances built
 * either way.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using GeapSDK.Analysis.Base;
using GeapSDK.Data;
using GeapSDK.Data.Analysis;
using BindingList = System.ComponentModel.BindingList<GEAP.Classes.Base.Transcriptome.Sample>;

namespace GEAP.Classes.Base.Transcriptome
{
    [DataContract(Name = "SampleGroup", Namespace = "http://geap/serial/v03")]
    internal class SampleGroup : ISampleGroup
    {
        public SampleGroup(string id, string name)
        {
            Name = name;
            ID = id;
            initialize();
        }

        /// <summary>
        /// Parameterless constructor for the serializer; it leaves ID and Name null and starts with
        /// an empty sample list.
        /// </summary>
        private SampleGroup() : this(null, null)
        {
        }

        /// <summary>
        /// Counts the samples currently in the list; a new or freshly created group returns 0.
        /// </summary>
        public int Count => Samples.Count;


        [DataMember(Name = "groupid")]
        public string ID { get; private set; }

        [DataMember(Name = "groupname")]
        public string Name { get; set; }

        [DataMember(Name = "samples")]
        public BindingList Samples { get; private set; }

        public ISample this[int index] => Samples[index];

        /// <summary>
        /// Builds a new group with the same ID and name, filling it with a new Sample made from
        /// each existing one, so the copy gets its own list and its own Sample objects.
        /// </summary>
        public SampleGroup CopySamplesWithoutParents()
        {
            var res = new SampleGroup(ID, Name);
            foreach (var s in Samples)
            {
                res.Samples.Add(new Sample(s));
            }

            return res;
        }

        /// <summary>
        /// Returns a snapshot array of each sample's ColumnID, in list order; GetSampleIDs yields
        /// the same values lazily.
        /// </summary>
        public string[] ToColumnIDArray()
        {
            return Samples.Select(smp => smp.ColumnID).ToArray();
        }

        public IEnumerator<ISample> GetEnumerator()
        {
            return GetSamples().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetSamples().GetEnumerator();
        }

        public IEnumerable<string> GetSampleIDs()
        {
            return Samples.Select(s => s.ColumnID);
        }

        public IEnumerable<ISample> GetSamples()
        {
            return Samples;
        }

        /// <summary>
        /// Runs before members are read, so Samples is an empty list even if the stream has no
        /// samples entry.
        /// </summary>
        [OnDeserializing]
        void deserializing(StreamingContext context)
        {
            initialize();
        }

        private void initialize()
        {
            Samples = new BindingList();
        }
    }
}
