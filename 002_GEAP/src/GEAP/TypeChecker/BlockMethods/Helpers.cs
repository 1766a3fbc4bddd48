/*
 * Lets code on a background thread show a message box or a text-input dialog by moving the call
 * onto the form's UI thread when needed, and reads typed values from variable blocks.
 */
using System;
using System.Windows.Forms;
using GEAP.Forms.Dialog;

namespace GEAP.TypeChecker.BlockMethods
{
  internal static class Helpers
  {
    public static DialogResult BackgroundThreadMessageBox( Form currentForm, IWin32Window owner, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon )
    {
      // Each "||" becomes a line break and empty pieces are dropped, e.g. "A||||B" shows two
      // lines, A and B.
      string msg = string.Join( "\n", text.Split( new[] { "||" }, StringSplitOptions.RemoveEmptyEntries ) );

      if ( currentForm.InvokeRequired )
      {
        // Invoke waits until the dialog closes on the UI thread, so the caller gets the user's
        // choice.
        return ( DialogResult )currentForm.Invoke( new Func<DialogResult>( () => MessageBox.Show( owner, msg, title, buttons, icon ) ) );
      }

      return MessageBox.Show( owner, msg, title, buttons, icon );
    }

    public static string BackgroundThreadInputBox( Form currentForm, IWin32Window owner, string text, string title, string initialText )
    {
      if ( currentForm.InvokeRequired )
      {
        return ( string )currentForm.Invoke( new Func<string>( () => createInputDialog( owner, text, title, initialText ) ) );
      }

      return createInputDialog( owner, text, title, initialText );
    }

    private static string createInputDialog( IWin32Window owner, string msg, string title, string initialInput )
    {
      using ( TextInputDialog dialog = new TextInputDialog() )
      {
        dialog.Message = msg;
        dialog.Title = title;
        dialog.Input = initialInput;
        dialog.ShowDialog( owner );
        // The text box content is returned whatever button closed the dialog.
        return dialog.Input;
      }
    }

    public static T VarValue<T>(this IVariableBlock varBlock)
    {
      // A block that is not IVariableBlock<T> makes the cast null, so the call throws
      // NullReferenceException.
      return (varBlock as IVariableBlock<T>).GetValue();
    }
  }
}
