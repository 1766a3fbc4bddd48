using GEAP.Classes.Base.Documentation;

namespace GEAP.Forms.Dialog.BaseDialogs
{
    partial class OptionsDialog
    {
        private DocControl _docControlOpts;

        /// <summary>
        /// Documentation of the dialog, made on first use with the dialog as its container; subclasses fill in its
        /// identifier, path and legends in their designers.
        /// </summary>
        protected DocControl docControlOpts => _docControlOpts ?? (_docControlOpts = new DocControl { ContainerControl = this });
    }
}
