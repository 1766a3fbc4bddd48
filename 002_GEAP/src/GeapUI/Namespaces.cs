// Namespaces of GeapUI that callers import but take nothing from.
namespace GeapUI.Controls.ImageButtons { }
namespace GeapUI.DesignersUI { }
namespace GeapUI.Extensions { }
namespace GeapUI.Forms { }
namespace GeapUI.Tables { }
namespace GeapUI.TextBoxes { }
namespace GeapUI.UIElements { }
namespace GeapUI.Utils { }
