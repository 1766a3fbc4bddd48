using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TypeChecker;

namespace TypeCheckerCore
{
    /// <summary>
    /// Helpers shared by the TypeChecker blocks, dialogs and editor.
    /// </summary>
    public static class HelperMethods
    {
        /// <summary>
        /// Prefix of the names of the block definitions embedded in the assembly (Resources folder of the TypeChecker).
        /// </summary>
        private const string RESOURCEPREFIX = "TypeChecker.Resources.";

        public static void ShowAsError(Exception ex)
        {
            string message = ex.Message;
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                message += Environment.NewLine + inner.Message;

            MessageBox.Show(message, LanguageManaging.Eng("Erro", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Writes the contents of <paramref name="block"/> in <paramref name="textBox"/>: its values as links whose key is their index in <see cref="AbstractBlock.Data"/>.
        /// </summary>
        public static void RefreshTextBox(AbstractBlock block, RichTextBoxEx textBox)
        {
            textBox.Clear();
            if (block == null) return;

            int dataIndex = 0;
            foreach (var content in block.Contents)
            {
                switch (content)
                {
                    case VariableBlock value:
                        textBox.AppendLink(getValueText(value, 0), (dataIndex++).ToString(), value.DisplayColor);
                        break;

                    case DescriptionBlock text when text.IsNote:
                        textBox.AppendText(text.Description, Color.Gray, FontStyle.Italic);
                        break;

                    default:
                        textBox.AppendText(content.Description);
                        break;
                }
            }
        }

        /// <summary>
        /// Edits the value of <paramref name="block"/> whose link was clicked (see <see cref="RefreshTextBox"/>).
        /// </summary>
        /// <returns>Whether the value was changed.</returns>
        public static bool LinkClickedEvent(AbstractBlock block, LinkClickedEventArgs e)
        {
            if (block != null && int.TryParse(e.LinkText, out int index))
            {
                var data = block.Data;
                if (index >= 0 && index < data.Count)
                    return data[index].ShowEditDialogBox();
            }

            return false;
        }

        /// <summary>
        /// The text of an instruction block as one line: its texts and the values it holds, or only its name.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <param name="showValues">Whether the whole text with the values is returned (otherwise the name of the block).</param>
        /// <param name="maxValueLength">The length at which each value is cut.</param>
        public static string GetBlockDisplayText(CheckerBlock block, bool showValues, int maxValueLength)
        {
            if (block == null) return string.Empty;
            if (!showValues || block.Contents.Count == 0) return block.Name;

            var text = string.Concat(block.Contents.Select(c => c is VariableBlock value ? getValueText(value, maxValueLength) : c.Description));

            return string.Join(" ", text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Reads a block definition file of the TypeChecker.
        /// </summary>
        public static XElement GetResourceXMLFile(string fileName)
        {
            return loadResource(RESOURCEPREFIX + fileName);
        }

        /// <summary>
        /// Reads a block definition file of the TypeChecker, in the given folder (Values, Instructions).
        /// </summary>
        public static XElement GetResourceXMLFile(string domain, string fileName)
        {
            return loadResource(RESOURCEPREFIX + domain + "." + fileName);
        }

        public static int IndexOfFirst<T>(IList<T> list, Func<T, bool> predicate)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (predicate(list[i])) return i;
            }

            return -1;
        }

        /// <summary>
        /// Shows the editor of the variables of the type checker being edited.
        /// </summary>
        public static DialogResult EditVariables()
        {
            using (var dialog = new VariablesDialog(TypeCheckerMainForm.CurrentData))
            {
                return dialog.ShowDialog();
            }
        }

        private static string getValueText(VariableBlock value, int maxLength)
        {
            // values never set show their type (deserialized values are always set)
            string text = value.IsSet ? value.DisplayValue : value.TypeLabel;
            if (maxLength > 0 && text.Length > maxLength)
                text = text.Substring(0, maxLength) + "…";

            return "[" + text + "]";
        }

        private static XElement loadResource(string name)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                if (stream == null)
                    throw new FileNotFoundException(LanguageManaging.Eng("Definição de blocos não encontrada: ", "Block definition not found: ") + name);

                return XElement.Load(stream, LoadOptions.PreserveWhitespace);
            }
        }
    }
}
