using System;
using System.Windows.Forms;

namespace GeapUI.Dialogs
{
    /// <summary>
    /// A window that runs work in the background while it is shown, as a dialog.
    /// </summary>
    public interface IAsyncWindow : IDisposable
    {
        /// <summary>
        /// Shows the window while <paramref name="actions"/> run one after the other; it closes when they end, with
        /// <see cref="DialogResult.OK"/> if they all succeeded.
        /// </summary>
        DialogResult InvokeAsync(params Action[] actions);
    }
}
