/*
 * Shows the type checks and other file checks held by MainWindow.FileTypeManager, and lets the
 * user reload them, test one file against them, or delete type-check files from disk. The two
 * BindingLists back the list boxes and are refilled in place by updateItems, which runs on load,
 * after a reload, and after a deletion. Testing runs the check in a LoadingWindow, then shows
 * either the result dialog or a warning.
 */
namespace MITEZO
{
  using FileChecking;
  using IO;
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using TypeChecker;

  public sealed partial class TypeCheckTester : Page
  {
    #region Fields

    /// <summary>
    /// Kept as one instance for the page's lifetime, because lsbTypeCheckTypes is bound to it once
    /// in Load; updateItems only clears and refills it.
    /// </summary>
    private BindingList<TypeCheck> _typeCheckTypes;
    private BindingList<FileCheck> _fileCheckTypes;

    #endregion Fields

    #region Constructors

    public TypeCheckTester(string Title, string ShortTitle, PageControl ParentControl)
      : base(Title, ShortTitle, ParentControl)
    {
      this._typeCheckTypes = new BindingList<TypeCheck>();
      this._fileCheckTypes = new BindingList<FileCheck>();

      this.InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Binding is set here rather than in the constructor, and DisplayMember makes each list show
    /// the item's Name.
    /// </summary>
    private void TypeCheckTester_Load(object sender, EventArgs e)
    {
      this.lsbTypeCheckTypes.DataSource = this._typeCheckTypes;
      this.lsbTypeCheckTypes.DisplayMember = nameof(TypeCheck.Name);

      this.lsbFileCheckTypes.DataSource = this._fileCheckTypes;
      this.lsbFileCheckTypes.DisplayMember = nameof(FileCheck.Name);

      this.updateItems();
    }

    /// <summary>
    /// Both lists are emptied first, so calling this again replaces the items rather than appending
    /// duplicates.
    /// </summary>
    private void updateItems()
    {
      this._typeCheckTypes.Clear();
      this._fileCheckTypes.Clear();
      foreach (var tc in MainWindow.FileTypeManager.TypeChecks.Values)
      {
        this._typeCheckTypes.Add(tc);
      }

      foreach (var fc in MainWindow.FileTypeManager.NonTypeCheckTypes)
      {
        this._fileCheckTypes.Add(fc);
      }
    }

    /// <summary>
    /// updateItems runs only after the WaitWindow dialog closes, so the lists are refilled once
    /// UpdateFileTypes has finished.
    /// </summary>
    private void bUpdate_Click(object sender, EventArgs e)
    {
      using (var ww = new WaitWindow())
      {
        ww.AddWork(
          _ =>
          {
            MainWindow.FileTypeManager.UpdateFileTypes();
            return DialogResult.OK;
          },
          false);
        ww.ShowDialog();
      }

      this.updateItems();
    }

    private void bTest_Click(object sender, EventArgs e)
    {
      using (var ofd = new OpenFileDialog())
      {
        ofd.RestoreDirectory = true;
        ofd.Filter = LanguageManaging.Eng("Todos os Arquivos|*.*", "All Files|*.*");
        if (ofd.ShowDialog() == DialogResult.OK)
        {
          var fName = ofd.FileName;
          // An extension the manager does not contain never reaches the loading window; the
          // warning names the extension, e.g. ".xyz".
          if (MainWindow.FileTypeManager.ContainsExtension(fName))
          {
            using (var lw = new LoadingWindow())
            {
              FileCheck returnType = null;
              InputFile iFile = null;
              // iFile is captured so the result produced inside the work lambda is available after
              // ShowDialog returns.
              lw.AddWork(
                (args) => {
                  var fcp = new FileCheckPars(lw)
                  {
                    ProgressNotifier = args
                  };
                  var retCode = MainWindow.FileTypeManager.CheckFile(fName, fcp, out var gIFile);
                  returnType = gIFile?.SourceCheck;
                  iFile = gIFile;
                  if (iFile != null)
                  {
                    // The file at iFile.FilePath is deleted whenever a result object came back,
                    // whether or not the check succeeded.
                    Directories.DeleteFileIfAvailable(iFile.FilePath);
                  }

                  fcp.Session?.Dispose();
                  // A false result becomes Abort, which shows the not-supported warning even if
                  // iFile was set.
                  if (!retCode)
                  {
                    return DialogResult.Abort;
                  }

                  return DialogResult.OK;
                },
                false);
              var dr = lw.ShowDialog();
              if (dr == DialogResult.Abort)
              {
                LocalMethods.ShowGenericWarning(
                  LanguageManaging.Eng("Este tipo de arquivo não possui suporte neste programa.", "This file type is not supported in this software version."),
                  LanguageManaging.Eng("Arquivo Não Identificado", "File not identified."));
                return;
              }
              else if (dr == DialogResult.OK)
              {
                // OK with no result file closes silently, without a dialog.
                if (iFile != null)
                {
                  using (var cfd = new Dialogs.Checking.CheckedFileDialog(iFile))
                  {
                    cfd.ShowDialog();
                  }
                }

                return;
              }
            }
          }
          else
          {
            LocalMethods.ShowGenericWarning(
              string.Format(
                LanguageManaging.Eng(
                  "A extensão deste arquivo ({0}) não possui suporte na versão atual deste programa.",
                  "This file extension ({0}) is not supported in this software version."), Path.GetExtension(fName)),
              LanguageManaging.Eng("Extensão Não Suportada", "Extension Not Supported"));
          }
        }
      }
    }

    private void cmsTypeCheck_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Cancelling the opening on an empty selection means the delete item can only run with
      // something selected.
      e.Cancel = this.lsbTypeCheckTypes.SelectedItems.Count == 0;
    }

    private void deletarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.lsbTypeCheckTypes.SelectedItems.Count != 0)
      {
        // Indices are removed from highest to lowest so earlier removals don't shift later ones,
        // e.g. selection {1, 3} removes 3 and then 1.
        var validIndexes = this.lsbTypeCheckTypes.SelectedIndices.Cast<int>().OrderByDescending(i => i).ToArray();
        // Only non-empty paths that exist on disk count; if none do, nothing is removed from the
        // list either.
        var filesToDelete = this.lsbTypeCheckTypes.SelectedItems.OfType<TypeCheck>().Select(tc => tc.FileName).
          Where(f => !string.IsNullOrEmpty(f) && File.Exists(f)).ToList();
        if (filesToDelete.Any())
        {
          try
          {
            var fileMsg =
              filesToDelete.Count == 1 ?
              LanguageManaging.Eng("o arquivo", "the file") + " '" + Path.GetFileName(filesToDelete[0]) + "'" :
              $"{filesToDelete.Count} " + LanguageManaging.Eng("arquivos", "files");
            if (MessageBox.Show(
              LanguageManaging.Eng(
                "Tem certeza que deseja excluir permanentemente " + fileMsg + "?",
                "Delete permanently " + fileMsg + "?"),
              LanguageManaging.Eng("Deletar arquivos Type Checker", "Delete Type Checker files"),
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Warning) == DialogResult.Yes
              )
            {
              foreach (var f in filesToDelete)
              {
                Directories.DeleteFileIfAvailable(f);
              }

              foreach (var i in validIndexes)
              {
                this._typeCheckTypes.RemoveAt(i);
              }

              // Reuses the reload handler so the list is rebuilt from the manager after the files
              // are gone.
              this.bUpdate_Click(sender, e);
            }
          }
          catch (Exception ex)
          {
            // Errors from deletion or reload land here; files already deleted before the failure
            // stay deleted.
            LocalMethods.ShowGenericError(ex);
          }
        }
      }
    }
    #endregion Methods
  }
}
