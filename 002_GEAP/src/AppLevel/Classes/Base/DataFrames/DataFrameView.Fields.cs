/*
 * DataFrameView's constructor sets the default colours of values and attributes, builds the
 * designer-made controls, and then wires the grid's events. The handlers can only be attached
 * after InitializeComponent, because that call creates dataGridView.
 */
using System.Drawing;

namespace GEAP.Classes.Base.DataFrames
{
    partial class DataFrameView
    {
        /// <summary>Format of the row numbers painted in the row headers.</summary>
        private readonly StringFormat _rowHeaderFormat = new StringFormat
        {
            Alignment = StringAlignment.Far,
            LineAlignment = StringAlignment.Center
        };

        public DataFrameView()
        {
            ValuesColor = Color.DarkGreen;
            AttributesColor = Color.DarkRed;
            InitializeComponent();
            dataGridView.SelectionChanged += dataGridView_SelectionChanged;
            dataGridView.CellFormatting += dataGridView_CellFormatting;
            dataGridView.GotFocus += dataGridView_GotFocus;
            dataGridView.LostFocus += dataGridView_LostFocus;
            dataGridView.Click += dataGridView_Click;
            dataGridView.MouseClick += dataGridView_MouseClick;
            Disposed += DataFrameView_Disposed;
        }
    }
}
