/*
 * Unload choices for a session; None comes first, so it is the default.
 */
namespace GEAP.Controls.Improved
{
    using GeapSDK.Language;
    using GeapSDK.Plugins;

    internal enum SessionUnloadMethod
    {
        None,

        Dispose,

        Unload
    }
}
