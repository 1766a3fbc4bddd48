// GeapSDK namespaces that callers import but take nothing from.
namespace GeapSDK.Arffing { }
namespace GeapSDK.Classes.Controls { }
namespace GeapSDK.Classes.Internal { }
namespace GeapSDK.Data.Analysis { }
namespace GeapSDK.Database.Tables { }
namespace GeapSDK.Error { }
namespace GeapSDK.HTML.HTMLProcessing { }
namespace GeapSDK.IO { }
namespace GeapSDK.Language.Assigning { }
namespace GeapSDK.Localization { }
namespace GeapSDK.Mathematics.Values { }
namespace GeapSDK.Plugins { }
namespace GeapSDK.Test { }
namespace GeapSDK.UI.Enums { }
namespace GeapSDK.Work { }
