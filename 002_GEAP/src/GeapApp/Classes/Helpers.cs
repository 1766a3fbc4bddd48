/*
 * A button that, when left-clicked, asks a linked BindingListBox to move items in the chosen
 * direction. Its three designer-visible properties only store values in fields. OnMouseClick reads
 * them at click time, so a change made between clicks applies to the next click.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GeapUI.Controls
{
    public class BindingListBoxButton : Button
    {
        private BindingListBox notifyingListBox;
        private LeftRightAlignment transferDirection;
        private bool fullTransfer;

        [Category("Data Transfer"), Description("ListBox a ser sinalizada para os itens serem enviados."), DefaultValue(default(string)), Browsable(true)]
        public BindingListBox NotifyingListBox
        {
            get { return notifyingListBox; }
            set { notifyingListBox = value; }
        }

        [Browsable(true), Category("Data Transfer"), Description("Sinaliza com o intuito de transferir todos os itens da lista?"), DefaultValue(false)]
        public bool FullTransfer
        {
            get { return fullTransfer; }
            set { fullTransfer = value; }
        }

        [Category("Data Transfer"), Description("Lista para qual deseja transferir os dados"), DefaultValue(LeftRightAlignment.Left), Browsable(true)]
        public LeftRightAlignment TransferDirection
        {
            get { return transferDirection; }
            set { transferDirection = value; }
        }

        public BindingListBoxButton()
        {
            notifyingListBox = null;
            transferDirection = LeftRightAlignment.Left;
            fullTransfer = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Right or middle clicks, and a button with no linked list box, get only the base
            // click handling, which always runs first.
            if (e.Button == MouseButtons.Left && notifyingListBox != null)
            {
                // FullTransfer decides whether every item or only the selected ones are passed on.
                // Both calls get the same direction.
                if (fullTransfer)
                    notifyingListBox.TransferAllItems(transferDirection);
                else
                    notifyingListBox.TransferSelectedItems(transferDirection);
            }
        }
    }
}
