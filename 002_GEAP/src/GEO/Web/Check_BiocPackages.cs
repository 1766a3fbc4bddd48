/*
 * Holds the version, type and dependency maps parsed from a Bioconductor index, and builds the
 * package's tarball URL. CDFPackage adds the probe and db packages linked to a cdf package, either
 * of which may be null.
 */
using System;
using System.Collections.Generic;
using GEAP.RMachinery;
using GeapCommon.Extensions;
using GeapSDK.Classes.Internal;

namespace GEAP.StaticMethods.Locals.Biobase {
    public class BiocPackage {
        public BiocPackage(string id, Version version, BiocPackageType type, 
            Dictionary<string, Version> depends, 
            Dictionary<string, Version> imports) {
            ID = id;
            Version = version;
            _depends = depends;
            _imports = imports;
            PackageType = type;
        }

        /// <summary>
        /// Example: "affy (1.2.3)".
        /// </summary>
        public string NameAndVersion => $"{ID} ({Version})";

        protected Dictionary<string, Version> _depends, _imports;

        /// <summary>
        /// Shares the dependency dictionaries of basePkg rather than copying them.
        /// </summary>
        protected BiocPackage(BiocPackage basePkg) 
            : this(basePkg.ID, basePkg.Version, basePkg.PackageType, basePkg._depends, basePkg._imports) { }

        public IReadOnlyDictionary<string, Version> Depends => _depends;
        public string ID { get; }
        public IReadOnlyDictionary<string, Version> Imports => _imports;
        public Version Version { get; }
        public BiocPackageType PackageType { get; }

        /// <summary>
        /// Example: the annotation package hgu133acdf at 2.18.0 gives
        /// {BiocAddress}/packages/{version}/data/annotation/src/contrib/hgu133acdf_2.18.0.tar.gz.
        /// Any type other than Annotation uses the software path.
        /// </summary>
        public string GetDownloadURL() {
            string biocManVersion = BiocCache.GetBiocManagerVersion();
            switch (PackageType) {
                case BiocPackageType.Annotation:
                    return $"{Properties.Settings.Default.BiocAddress}/packages/{biocManVersion}/data/annotation/src/contrib/{ID}_{Version}.tar.gz";
                case BiocPackageType.Software:
                default:
                    return $"{Properties.Settings.Default.BiocAddress}/packages/{biocManVersion}/bioc/src/contrib/{ID}_{Version}.tar.gz";
            }
        }
    }
    public class CDFPackage : BiocPackage {
        public CDFPackage(BiocPackage basePkg, BiocPackage db, BiocPackage probe) : base(basePkg) {
            // Drops the last three characters, so the ID must end in "cdf" and have at least three
            // characters.
            BaseName = basePkg.ID.Substring(0, basePkg.ID.Length - "cdf".Length);
            ProbePackage = probe;
            DBPackage = db;
        }
        public string BaseName { get; }
        public BiocPackage DBPackage { get; }
        public BiocPackage ProbePackage { get; }
    }
}
