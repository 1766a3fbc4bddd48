/*
 * Caches Bioconductor package information that is read over the web. The BiocManager version is
 * asked from R once and put into every index and download URL. Annotation and software package
 * lists are downloaded and parsed on first access. Each package block starts with "Package:" and
 * holds "Key: value" lines, from which Version, Depends and Imports are kept. In the annotation
 * list, each package whose name ends in "cdf" is replaced by a CDFPackage that links its probe and
 * db packages. URL existence checks are cached per instance until they are cleared.
 */
using GEAP.RMachinery;
using GeapCommon.Extensions;
using GeapSDK.Classes.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace GEAP.StaticMethods.Locals.Biobase {
    public class BiocCache {
        private static string _biocManagerVersion;
        /// <summary>
        /// A null or empty version is not kept, so R is asked again on the next call.
        /// </summary>
        internal static string GetBiocManagerVersion() =>
            !string.IsNullOrEmpty(_biocManagerVersion)
                ? _biocManagerVersion
                : (_biocManagerVersion = RCommands.GetBiocManagerVersion());

        /// <summary>
        /// {0} is filled with the BiocManager version.
        /// </summary>
        private static string ANNOTSURL => Properties.Settings.Default.BiocAddress + "/packages/{0}/data/annotation/src/contrib/PACKAGES";
        private static string SOFTSURL => Properties.Settings.Default.BiocAddress + "/packages/{0}/bioc/src/contrib/PACKAGES";

        /// <summary>
        /// Static and built by the first constructor call. fromDependenceString uses
        /// _relationPattern, so a BiocCache must exist before that method is called.
        /// </summary>
        private static Regex _entryPattern, _relationPattern;

        private Dictionary<string, BiocPackage> _annotPkgs, _softPkgs;
        private readonly Dictionary<string, bool> _urlValidation;

        public BiocCache() {
            if (_entryPattern == null)
                _entryPattern = new Regex(@"^(?<key>\w+?)\:\ (?<value>.+?$)", RegexOptions.Compiled);
            if (_relationPattern == null)
                _relationPattern = new Regex(@"(?<name>[\w\.]+?)(?:\,|\ \(>\=\ (?<version>[0-9\.]+?)\)|\s*$)", RegexOptions.Compiled);
            // As we want to support all URLs that are extant, we need control on how these are considered
            _urlValidation = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        }
        #region URL Validation

        public void ClearURLValidation() {
            _urlValidation.Clear();
        }

        /// <summary>
        /// Results are cached case-insensitively, including false ones, until ClearURLValidation is
        /// called. HTTP requests use HEAD and FTP requests ask for the file size. A WebException
        /// counts as not existing, while other exceptions are thrown on and leave nothing cached.
        /// </summary>
        public bool CheckURLExists(string url) {
            if (_urlValidation.TryGetValue(url, out bool exists))
                return exists;
            try {
                exists = GeoWeb.DoWebConnection(() => {
                    var webRequest = WebRequest.Create(url);
                    webRequest.Method = webRequest is FtpWebRequest ? WebRequestMethods.Ftp.GetFileSize : "HEAD";
                    using (WebResponse response = webRequest.GetResponse()) {
                        switch (response) {
                            case HttpWebResponse httpRes:
                                return httpRes.StatusCode == HttpStatusCode.OK;
                            case FtpWebResponse ftpRes:
                                // Unlikely but possible
                                return ftpRes.StatusCode == FtpStatusCode.FileStatus;
                        }
                    }
                    return false;
                }, 2);
            } catch (WebException) {
                exists = false;
            }
            _urlValidation[url] = exists;
            return exists;
        }
        #endregion
        /// <summary>
        /// The first access downloads and parses the index; later accesses reuse the same
        /// dictionary.
        /// </summary>
        public IReadOnlyDictionary<string, BiocPackage> AnnotationPackages =>
            _annotPkgs ?? (_annotPkgs = initializeAnnotPkgs());
        public IReadOnlyDictionary<string, BiocPackage> SoftwarePackages =>
            _softPkgs ?? (_softPkgs = initializeSoftPkgs());

        private Dictionary<string, BiocPackage> downloadPkgs(string url, BiocPackageType pkgType) =>
            GeoWeb.DoWebConnection(() => {
                Dictionary<string, BiocPackage> pkgs = new Dictionary<string, BiocPackage>(StringComparer.OrdinalIgnoreCase);

                BiocPackage processBioc(string pkgId, List<string> pkgLines) {
                    Version version = new Version(0, 0);
                    Dictionary<string, Version> depends = new Dictionary<string, Version>(),
                        imports = new Dictionary<string, Version>();
                    foreach (var entry in pkgLines
                        .Select(l => _entryPattern.Match(l))
                        .Where(m => m.Success)
                        .Select(m => (Key: m.Groups["key"].Value, Content: m.Groups["value"].Value))) {
                        switch (entry.Key) {
                            case "Version":
                                version = new Version(entry.Content);
                                break;
                            case "Depends":
                                depends = fromDependenceString(entry.Content);
                                break;
                            case "Imports":
                                imports = fromDependenceString(entry.Content);
                                break;
                        }
                    }
                    return new BiocPackage(pkgId, version, pkgType, depends, imports);
                }

                var webRequest = WebRequest.CreateHttp(url);
                GeoWeb.ConfigureProxy(webRequest);
                webRequest.Timeout = GeoWeb.ConnectTimeout;
                webRequest.Method = "GET";
                using (WebResponse response = webRequest.GetResponse())
                using (var stm = response.GetResponseStream())
                using (var str = new System.IO.StreamReader(stm)) {

                    // Lines before the first "Package:" line are skipped because entries is still
                    // null.
                    List<string> entries = null;
                    string id = string.Empty;
                    while (!str.EndOfStream) {
                        string line;
                        if (string.IsNullOrWhiteSpace(line = str.ReadLine()))
                            continue;

                        // A new package line flushes the previous block; a repeated ID overwrites
                        // the earlier entry, matched without regard to case.
                        if (line.StartsWith("Package: ")) {
                            if (entries != null)
                                pkgs[id] = processBioc(id, entries);
                            entries = new List<string>();
                            id = line.Substring("Package: ".Length);
                            continue;
                        }
                        if (entries == null)
                            continue;
                        if (_entryPattern.IsMatch(line)) {
                            entries.Add(line.Trim());
                            continue;
                        } 
                        // Joins a continuation line to the previous entry. Example: "Depends: R
                        // (>= 3.5.0)," followed by "    methods" becomes "Depends: R (>= 3.5.0),
                        // methods". Lines that fit neither form are dropped.
                        if (line.StartsWith("   ")) {
                            entries[entries.Count - 1] += " " + line.Trim();
                            continue;
                        }
                    }
                    // Flushes the last block, which has no following "Package:" line.
                    if (entries != null)
                        pkgs[id] = processBioc(id, entries);
                }
                return pkgs;
            });
        private Dictionary<string, BiocPackage> initializeAnnotPkgs() {
            string biocVersion = GetBiocManagerVersion();
            string url = string.Format(ANNOTSURL, biocVersion);
            var downPkgs = downloadPkgs(url, BiocPackageType.Annotation);

            BiocPackage getRelated(string key) {
                if (!downPkgs.ContainsKey(key))
                    return null;
                return downPkgs[key];
            }
            // Mount CDF packages with data when available
            foreach (string pkgName in downPkgs.Keys.Where(k => k.EndsWith("cdf")).ToList()) {
                string baseName = pkgName.Substring(0, pkgName.Length - "cdf".Length);
                var cdfPkg = new CDFPackage(
                    basePkg: downPkgs[pkgName],
                    probe: getRelated(baseName + "probe"),
                    db: getRelated(baseName + ".db") ??
                        getRelated(baseName + ".db0"));
                downPkgs[pkgName] = cdfPkg;
            }
            return downPkgs;
        }
        private Dictionary<string, BiocPackage> initializeSoftPkgs() {
            string biocVersion = GetBiocManagerVersion();
            string url = string.Format(SOFTSURL, biocVersion);
            return downloadPkgs(url, BiocPackageType.Software);
        }
        /// <summary>
        /// Packages with no version constraint get 0.0. A name that appears twice in one line makes
        /// ToDictionary throw.
        /// </summary>
        internal static Dictionary<string, Version> fromDependenceString(string line) =>
            _relationPattern.Matches(line).Cast<Match>().ToDictionary(
                m => m.Groups["name"].Value,
                m => m.Groups["version"].Success
                    ? new Version(m.Groups["version"].Value)
                    : new Version(0, 0));
    }
}
