/*
 * Shows error and warning message boxes, using a title stored in an exception's Data when one was
 * set through SetExceptionTitle.
 */
using GeapSDK.Language;
using System;
using System.Windows.Forms;

namespace GEAP.StaticMethods.Locals
{
    public static class LocalMethods
    {
        private const string EXTITLE = "exTitle";

        /// <summary>
        /// The title comes from Data["exTitle"] when present, otherwise from the exception's type
        /// name, for example "IOException".
        /// </summary>
        public static void ShowGenericError(this Exception ex)
        {
            if (ex.Data.Contains(EXTITLE))
                MessageBox.Show(ex.Message, ex.Data[EXTITLE].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A null or empty title falls back to the "Error" text chosen by LanguageManaging.Eng.
        /// </summary>
        public static void ShowGenericError( string message, string title = null )
        {
            if ( string.IsNullOrEmpty(title) )
                title = LanguageManaging.Eng("Erro", "Error");
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowGenericWarning( string message, string title = null )
        {
            if ( string.IsNullOrEmpty(title) )
                title = LanguageManaging.Eng("Atenção", "Warning");
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Must be called before ShowGenericError for the custom title to appear; each call
        /// overwrites the previous title.
        /// </summary>
        public static void SetExceptionTitle(this Exception ex, string title)
        {
            ex.Data[EXTITLE] = title;
        }
    }
}
