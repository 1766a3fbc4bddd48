/*
 * Shows gene ontology results as a set of tables, with a graph image of one result beside them.
 * The GOResults setter must run before InitializeTables. Until then DataTables and TableNames are
 * null and InitializeTables binds nothing. InitializeTables picks the first result and its table,
 * binds that table to the grid and draws that result's image. OnRefreshPlots redraws the same
 * image later.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.SysBio;
using GEAP.Controls.Improved;
using GeapSDK.Data;

namespace GEAP.Forms.Dialog.GO
{
    internal class ResultsGOAnalysis : FullResultsTable
    {
        /// <summary>
        /// Source for both table projections below; stays null until GOResults is set.
        /// </summary>
        GOResultsCollection _goResults;
        GOResult _currResult;
        private System.ComponentModel.IContainer components;
        private MetaPictureBox mpbGOGraph;

        internal GOResultsCollection GOResults
        {
            set => _goResults = value;
        }

        public ResultsGOAnalysis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null, not an empty sequence, while no results are set; InitializeTables checks
        /// for that before touching the tables.
        /// </summary>
        protected override IEnumerable<IFormattedTable> DataTables => _goResults?.Results.Select(gores => gores.ResultsTable);
        protected override IEnumerable<string> TableNames => _goResults?.Results.Select(gores => gores.Name);

        internal override void InitializeTables()
        {
            base.InitializeTables();
            if (DataTables != null && DataTables.Any())
            {
                if (_goResults != null && _goResults.Results.Any())
                    _currResult = _goResults.Results.First();
                CurrentTable = DataTables.First();
                dataFrameView.BindToSource(CurrentTable);
                refreshCurrPlot();
            }
        }

        protected override void OnRefreshPlots()
        {
            base.OnRefreshPlots();
            refreshCurrPlot();
        }

        private void refreshCurrPlot()
        {
            // Does nothing until InitializeTables has picked a result, so an earlier refresh
            // leaves the picture box empty.
            if(_currResult != null)
            {
                mpbGOGraph.AssignMetaFile(_currResult.Image, "Gene Ontology Graph");
                mpbGOGraph.SizeMode = PictureBoxSizeMode.Zoom;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DocLegend legendTable = new DocLegend();
            DocLegend legendGraph = new DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsGOAnalysis));
            mpbGOGraph = new MetaPictureBox();
            tabControl.SuspendLayout();
            tpgOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)docControlDlg).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mpbGOGraph).BeginInit();
            SuspendLayout();
            // 
            // tpgOverview
            // 
            tpgOverview.Controls.Add(mpbGOGraph);
            tpgOverview.Controls.SetChildIndex(labelGeneral, 0);
            tpgOverview.Controls.SetChildIndex(mpbGOGraph, 0);
            // 
            // labelGeneral
            // 
            resources.ApplyResources(labelGeneral, "labelGeneral");
            // 
            // bExport
            // 
            resources.ApplyResources(bExport, "bExport");
            // 
            // docControlDlg
            // 
            docControlDlg.CustomID = "go-results";
            docControlDlg.DocTitle.English = "Full Table Dialog";
            docControlDlg.DocTitle.Portuguese = "Full Table Dialog";
            docControlDlg.DocumentPath = "refguide/goanalysis/go-input";
            legendTable.AssociatedControl = null;
            legendTable.Description.English = "Contains the primary results for gene ontologies applied to the selected genes";
            legendTable.Description.Portuguese = "Contém os resultados primários de ontologias gênicas aplicadas aos genes selecionados";
            legendTable.Height = 334;
            legendTable.LabelBorderColor = Color.White;
            legendTable.Name = null;
            legendTable.Title.English = "Gene ontology results table";
            legendTable.Title.Portuguese = "Tabela de resultados de ontologias gênicas";
            legendTable.Width = 395;
            legendTable.X = 51;
            legendTable.Y = 40;
            legendGraph.AssociatedControl = null;
            legendGraph.Description.English = "Illustrates the hierarchy accross the identified ontologies. The lower the hierarchy, the more specific is the ontology";
            legendGraph.Description.Portuguese = "Ilustra a hierarquia ao longo das ontologias identificadas. Quanto mais abaixo na hierarquia, mais específica será a ontologia";
            legendGraph.Height = 288;
            legendGraph.LabelBorderColor = Color.White;
            legendGraph.Name = null;
            legendGraph.Title.English = "Ontology hierarchy graph";
            legendGraph.Title.Portuguese = "Árvore com a hierarquia das ontologias";
            legendGraph.Width = 376;
            legendGraph.X = 472;
            legendGraph.Y = 109;
            docControlDlg.Elements.Add(legendTable);
            docControlDlg.Elements.Add(legendGraph);
            // 
            // mpbGOGraph
            // 
            resources.ApplyResources(mpbGOGraph, "mpbGOGraph");
            mpbGOGraph.ContextMenuStrip = cmsImageSave;
            mpbGOGraph.EnableViewer = true;
            mpbGOGraph.Name = "mpbGOGraph";
            mpbGOGraph.OriginalProportion = new Size(0, 0);
            mpbGOGraph.PaintOffset = new Padding(0);
            mpbGOGraph.TabStop = false;
            // 
            // ResultsGOAnalysis
            // 
            resources.ApplyResources(this, "$this");
            Name = "ResultsGOAnalysis";
            Controls.SetChildIndex(tspResults, 0);
            Controls.SetChildIndex(splitContainer, 0);
            tabControl.ResumeLayout(false);
            tpgOverview.ResumeLayout(false);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)docControlDlg).EndInit();
            ((System.ComponentModel.ISupportInitialize)mpbGOGraph).EndInit();
            ResumeLayout(false);
        }
    }
}
