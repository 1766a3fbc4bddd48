// Namespaces of GeapCommon that callers import but take nothing from.
namespace GeapCommon.AnimatedControls { }
namespace GeapCommon.Animations.Wait { }
namespace GeapCommon.Animations.Wait.Transitions { }
namespace GeapCommon.Collections { }
namespace GeapCommon.Data.SQLite { }
namespace GeapCommon.Enums { }
namespace GeapCommon.Extensions.Math { }
namespace GeapCommon.Forms { }
namespace GeapCommon.Functions { }
namespace GeapCommon.Handlers.GlobalNotification { }
namespace GeapCommon.IO { }
namespace GeapCommon.Properties { }
namespace GeapCommon.UIControls.Button { }
namespace GeapCommon.UIControls.Misc.ProgressForm { }
namespace GeapCommon.WindowsAPI.Native { }

namespace GeapCommon
{
    /// <summary>Imported with <c>using static</c>; nothing of it is used.</summary>
    public static class FilePaths { }
}

namespace GeapCommon.Extensions.SuperUtils
{
    /// <summary>Imported with <c>using static</c>; nothing of it is used.</summary>
    public static class LambdaUtils { }
}
