/*
 * Shows the selected library entry as a name heading over a two-column list of label and value
 * rows. Setting LibFile clears the list and refills it from getInfo. getInfo yields rows that
 * depend on the entry's runtime type, then two rows that every entry has. Rows with empty values
 * are dropped and line breaks are flattened, so each value fits on one row.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GeapSDK.Language;

namespace GEAP.Pages.Library
{
    /// <summary>
    /// Panel of the library page that shows the information of the selected library entry.
    /// </summary>
    public class EntryBase : UserControl
    {
        /// <summary>
        /// Backing field; the setter also refreshes the heading and the list.
        /// </summary>
        private LibFile _libFile;

        public EntryBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The colour of the entry's name, usually the one of its node in the library tree.
        /// </summary>
        public Color LabelColor
        {
            get => lbName.ForeColor;
            set => lbName.ForeColor = value;
        }

        /// <summary>
        /// The entry shown; null clears the panel.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LibFile LibFile
        {
            get => _libFile;
            set
            {
                _libFile = value;
                // A null entry leaves an empty heading.
                lbName.Text = value?.EntryName ?? "";
                // Cleared before the null check, so a null entry leaves the panel empty.
                lvInfo.Items.Clear();
                if (value == null)
                    return;

                foreach (var (name, text) in getInfo(value))
                {
                    // Null or empty values give no row, such as an array with no description.
                    if (!string.IsNullOrEmpty(text))
                        lvInfo.Items.Add(new ListViewItem(new[] { name, text.Replace("\n", "; ") })); // a row holds one line
                }
            }
        }

        /// <summary>
        /// Iterator that yields the rows lazily in display order; the setter enumerates it once.
        /// </summary>
        private static IEnumerable<(string, string)> getInfo(LibFile entry)
        {
            // The first matching case wins; GeoEntryFile is handled inside the array case, where
            // its formats come after the common array rows.
            switch (entry)
            {
                case FormatEntryFile format:
                    // The name of the entry this format belongs to.
                    yield return (LanguageManaging.Eng("Registro", "Entry"), format.Parent.EntryName);
                    yield return (LanguageManaging.Eng("Formato", "Format"), format.FormatName);
                    break;
                case ArrayEntryFile array:
                    yield return (LanguageManaging.Eng("Título", "Title"), array.Title);
                    yield return (LanguageManaging.Eng("Organismo", "Organism"), array.Organism);
                    // Dates are shown in the current culture's short date form.
                    yield return (LanguageManaging.Eng("Submissão", "Submitted"), array.DateSub.ToShortDateString());
                    yield return (LanguageManaging.Eng("Atualização", "Updated"), array.DateUp.ToShortDateString());
                    yield return (LanguageManaging.Eng("Informação", "Information"), array.ComplInfo);
                    yield return (LanguageManaging.Eng("Descrição", "Description"), array.Description);
                    if (array is GeoEntryFile geo)
                        yield return (LanguageManaging.Eng("Formatos", "Formats"), string.Join(", ", geo.Formats.Values.Select(f => f.FormatName)));
                    break;
                case RawEntryFile raw:
                    yield return (LanguageManaging.Eng("Tipo", "Type"), raw.DataType.ToString());
                    yield return (LanguageManaging.Eng("Série", "Series"), raw.SeriesID);
                    yield return (LanguageManaging.Eng("Plataforma", "Platform"), raw.PlatformID);
                    break;
                case AnnotEntryFile annot:
                    yield return (LanguageManaging.Eng("Tipo", "Type"), annot.EntryType.ToString());
                    yield return (LanguageManaging.Eng("Associações", "Associations"), string.Join(", ", annot.Associations));
                    break;
            }
            // These two rows come after the type rows for every entry, including types that have
            // no case above.
            yield return (LanguageManaging.Eng("Objeto R", "R object"), entry.RObjectName);
            // An empty probe list joins to an empty string, so the setter drops the row.
            yield return (LanguageManaging.Eng("Sondas (amostra)", "Probes (sample)"), string.Join(", ", entry.ProbeIdListNames));
        }

        #region Designer

        private Label lbName;
        private ListView lvInfo;
        private ColumnHeader chName;
        private ColumnHeader chValue;

        /// <summary>
        /// lbName is added after lvInfo, so it is docked first at the top and the Fill list takes
        /// the rest of the space.
        /// </summary>
        private void InitializeComponent()
        {
            lbName = new Label();
            lvInfo = new ListView();
            chName = new ColumnHeader();
            chValue = new ColumnHeader();
            SuspendLayout();
            // 
            // lbName
            // 
            lbName.Dock = DockStyle.Top;
            lbName.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold);
            lbName.Name = "lbName";
            lbName.Size = new Size(736, 26);
            lbName.TabIndex = 0;
            // 
            // lvInfo
            // 
            lvInfo.BorderStyle = BorderStyle.None;
            lvInfo.Columns.AddRange(new[] { chName, chValue });
            lvInfo.Dock = DockStyle.Fill;
            lvInfo.FullRowSelect = true;
            lvInfo.HeaderStyle = ColumnHeaderStyle.None;
            lvInfo.Name = "lvInfo";
            lvInfo.TabIndex = 1;
            lvInfo.View = View.Details;
            chName.Width = 150;
            chValue.Width = 560;
            // 
            // EntryBase
            // 
            Controls.Add(lvInfo);
            Controls.Add(lbName);
            Name = "EntryBase";
            Size = new Size(736, 160);
            ResumeLayout(false);
        }

        #endregion
    }
}
