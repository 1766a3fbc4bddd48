/*
 * Holds a package's identifier, version and two maps from name to version, and builds a display
 * label and a download address from the identifier and version. The maps are stored as given, not
 * copied, and are exposed through read-only views, so later changes by whoever supplied them stay
 * visible.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace GEAP.Bioconductor
{
    public class BiocPackage
    {
        protected Dictionary<string, Version> _depends;
        protected Dictionary<string, Version> _imports;

        public BiocPackage( string id, Version version, Dictionary<string, Version> depends, Dictionary<string, Version> imports )
        {
            ID = id;
            Version = version;

            _depends = depends;
            _imports = imports;
        }

        public string NameAndVersion
        {
            get { return string.Format( "{0} ({1})", ID, Version ); }
        }

        /// <summary>
        /// Hands over the base package's own map instances, so both objects share the same maps.
        /// </summary>
        protected BiocPackage( BiocPackage basePkg ) : this( basePkg.ID, basePkg.Version, basePkg._depends, basePkg._imports )
        {
        }

        public IReadOnlyDictionary<string, Version> Depends
        {
            get { return _depends; }
        }

        public string ID { get; }

        public IReadOnlyDictionary<string, Version> Imports
        {
            get { return _imports; }
        }

        public Version Version { get; }


        public string GetDownloadURL()
        {
            return string.Format( "https://www.bioconductor.org/packages/release/data/annotation/src/contrib/{0}_{1}.tar.gz", ID, Version );
        }
    }
}
