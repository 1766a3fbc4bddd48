/*
 * Declares the handler signatures for the documentation windows' screen capture, content export
 * and selected-element change events, plus the border styles a render window can take.
 */
namespace GEAP.Classes.Base.Documentation
{
    using System.Drawing.Design;
    using System.Net.Http;
    using System.Web;
    using System.Windows.Forms;
    using GeapSDK.Language;
    using GEAP.Controls.Improved;
    using GEAP.Enums;
    using GEAP.EventDats;
    using GEAP.Forms;
    using GEAP.Forms.Generics;
    using GEAP.GeapIcons;
    using GEAP.StaticMethods.Locals.FileChecking;
    using GEAP.StaticMethods.Modifiers;
    using GEAP.StaticMethods.Util;
    using GEAP.StaticMethods.Util.IO;
    using HtmlAgilityPack;
    using Microsoft.WindowsAPICodePack.Dialogs;

    public delegate void PrintScreenEventHandler(object sender, PrintScreenEventArgs e);

    /// <summary>
    /// The exporting and exported handlers take different argument types, so a method written for
    /// one cannot be attached to the other.
    /// </summary>
    public delegate void DocContentsExportingEventHandler(object sender, DocContentsExportingEventArgs e);

    public delegate void DocContentsExportedEventHandler(object sender, DocContentsExportedEventArgs e);

    /// <summary>
    /// Estilo de borda da janela de renderização.
    /// </summary>
    public enum RenderWindowBordersStyle
    {   
        /// <summary>
        /// Auto is the first member, so it is the default value of this enum.
        /// </summary>
        Auto, 

        None, 

        Form, 

        Dialog, 

        Dark,
    }

    public delegate void SelectedElementChangedHandler(object sender, SelectedElementChangedArgs e);
}
