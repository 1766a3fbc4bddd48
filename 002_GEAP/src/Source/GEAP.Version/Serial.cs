/*
 * Builds the versioned serialization namespace by appending the version tag to a fixed prefix.
 */
namespace GEAP.Version {
    public static class Serial {
        private const string VERSION = "v03";

        public const string NAMESPACE = "http://geap/serial/" + VERSION;
    }
}
