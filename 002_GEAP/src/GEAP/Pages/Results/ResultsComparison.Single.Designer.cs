namespace GEAP.Pages.Results
{
    partial class ResultsComparisonSingle
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsComparisonSingle));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.dgResultsSummary = new System.Windows.Forms.DataGridView();
            this.colProbes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLogFC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bSaveChartAs = new System.Windows.Forms.Button();
            this.chartResultsOverview = new GeapUI.Charts.DataCharts.PieChart();
            this.docControlRes = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.tbctrlGraphAndActions.SuspendLayout();
            this.tpgGraph.SuspendLayout();
            this.tpgActions.SuspendLayout();
            this.gbGeneOntology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).BeginInit();
            this.gbProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlRes)).BeginInit();
            this.SuspendLayout();
            // 
            // tpgGraph
            // 
            this.tpgGraph.Controls.Add(this.bSaveChartAs);
            this.tpgGraph.Controls.Add(this.chartResultsOverview);
            // 
            // imglsGraphAndActions
            // 
            this.imglsGraphAndActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsGraphAndActions.ImageStream")));
            this.imglsGraphAndActions.Images.SetKeyName(0, "InfoIcon.png");
            this.imglsGraphAndActions.Images.SetKeyName(1, "Actions.png");
            // 
            // bGeneOntology
            // 
            this.bGeneOntology.NewPageShortTitle.English = "Pg.";
            this.bGeneOntology.NewPageShortTitle.Portuguese = "Pg.";
            this.bGeneOntology.NewPageTitle.English = "Page";
            this.bGeneOntology.NewPageTitle.Portuguese = "Page";
            // 
            // bSaveInNewProject
            // 
            this.bSaveInNewProject.NewPageShortTitle.English = "Pg.";
            this.bSaveInNewProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bSaveInNewProject.NewPageTitle.English = "Page";
            this.bSaveInNewProject.NewPageTitle.Portuguese = "Page";
            // 
            // bRegisterForCurrentProject
            // 
            this.bRegisterForCurrentProject.NewPageShortTitle.English = "Pg.";
            this.bRegisterForCurrentProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bRegisterForCurrentProject.NewPageTitle.English = "Page";
            this.bRegisterForCurrentProject.NewPageTitle.Portuguese = "Page";
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.DocTitle.English = "Differential Expression - Results";
            this.pageDocCtrl.DocTitle.Portuguese = "Differential Expression - Results";
            this.pageDocCtrl.DocumentPath = "refguide/diffexp/deresults-single";
            // 
            // dgResultsSummary
            // 
            this.dgResultsSummary.AllowUserToAddRows = false;
            this.dgResultsSummary.AllowUserToDeleteRows = false;
            this.dgResultsSummary.AllowUserToResizeRows = false;
            this.dgResultsSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResultsSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProbes,
            this.colLogFC});
            // 
            // dgResultsSummary
            // 
            this.SetHelpTextEnglish(this.dgResultsSummary, "");
            this.SetHelpTextPtBR(this.dgResultsSummary, "");
            resources.ApplyResources(this.dgResultsSummary, "dgResultsSummary");
            this.dgResultsSummary.Name = "dgResultsSummary";
            this.dgResultsSummary.ReadOnly = true;
            this.dgResultsSummary.RowHeadersVisible = false;
            // 
            // colProbes
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Teal;
            this.colProbes.DefaultCellStyle = dataGridViewCellStyle1;
            this.colProbes.FillWeight = 50F;
            resources.ApplyResources(this.colProbes, "colProbes");
            this.colProbes.Name = "colProbes";
            this.colProbes.ReadOnly = true;
            // 
            // colLogFC
            // 
            this.colLogFC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Format = "N4";
            dataGridViewCellStyle2.NullValue = "0";
            this.colLogFC.DefaultCellStyle = dataGridViewCellStyle2;
            this.colLogFC.FillWeight = 50F;
            resources.ApplyResources(this.colLogFC, "colLogFC");
            this.colLogFC.Name = "colLogFC";
            this.colLogFC.ReadOnly = true;
            // 
            // bSaveChartAs
            // 
            this.bSaveChartAs.BackgroundImage = global::GEAP.Properties.Resources.SaveIcon;
            resources.ApplyResources(this.bSaveChartAs, "bSaveChartAs");
            this.SetHelpTextEnglish(this.bSaveChartAs, "Saves this chart");
            this.SetHelpTextPtBR(this.bSaveChartAs, "Salva este gráfico");
            this.bSaveChartAs.Name = "bSaveChartAs";
            this.bSaveChartAs.UseVisualStyleBackColor = true;
            this.bSaveChartAs.Click += new System.EventHandler(this.bSaveChartAs_Click);
            // 
            // chartResultsOverview
            // 
            this.chartResultsOverview.BackColor = System.Drawing.Color.White;
            this.chartResultsOverview.DefaultSliceTextColor = System.Drawing.Color.Black;
            this.SetHelpTextEnglish(this.chartResultsOverview, "");
            this.SetHelpTextPtBR(this.chartResultsOverview, "");
            this.chartResultsOverview.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.chartResultsOverview, "chartResultsOverview");
            this.chartResultsOverview.Name = "chartResultsOverview";
            this.chartResultsOverview.SliceBorderWidth = 2F;
            this.chartResultsOverview.SliceTextFont = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartResultsOverview.StartingAngle = 180F;
            // 
            // docControlRes
            // 
            this.docControlRes.ContainerControl = this;
            this.docControlRes.ContainingTabPage = this.tpgGraph;
            this.docControlRes.CustomID = "deresults-single";
            this.docControlRes.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlRes.DocTitle.English = "Differential Expression Results";
            this.docControlRes.DocumentPath = "refguide/diffexp/deresults-single";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Table of top differentially expressed genes ordered by absolute logFC.";
            docLegend1.Height = 332;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Summary table";
            docLegend1.Width = 301;
            docLegend1.X = 7;
            docLegend1.Y = 6;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Displays the full table of DE analysis results in a new window.";
            docLegend2.Height = 42;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Redirect.AppendContents = true;
            docLegend2.Redirect.Target = typeof(GEAP.Forms.Dialog.DiffExp.DiffExpResultsDialog);
            docLegend2.Title.English = "Full table";
            docLegend2.Width = 301;
            docLegend2.X = 7;
            docLegend2.Y = 344;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Presents the proportion between over- and under-expressed genes according to the" +
    " applied filters.";
            docLegend3.Height = 262;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Results summary in pie chart";
            docLegend3.Width = 357;
            docLegend3.X = 324;
            docLegend3.Y = 61;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Plot description legend.";
            docLegend4.Height = 48;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Plot legend";
            docLegend4.Width = 312;
            docLegend4.X = 328;
            docLegend4.Y = 328;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Saves the pie chart to an external image.";
            docLegend5.Height = 32;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Save plot image";
            docLegend5.Width = 32;
            docLegend5.X = 648;
            docLegend5.Y = 346;
            this.docControlRes.Elements.Add(docLegend1);
            this.docControlRes.Elements.Add(docLegend2);
            this.docControlRes.Elements.Add(docLegend3);
            this.docControlRes.Elements.Add(docLegend4);
            this.docControlRes.Elements.Add(docLegend5);
            // 
            // ResultsComparisonSingle
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dgResultsSummary);
            this.Name = "ResultsComparisonSingle";
            this.Controls.SetChildIndex(this.dgResultsSummary, 0);
            this.Controls.SetChildIndex(this.lbOverview, 0);
            this.Controls.SetChildIndex(this.bFullTable, 0);
            this.Controls.SetChildIndex(this.bStatistics, 0);
            this.Controls.SetChildIndex(this.tbctrlGraphAndActions, 0);
            this.tbctrlGraphAndActions.ResumeLayout(false);
            this.tpgGraph.ResumeLayout(false);
            this.tpgActions.ResumeLayout(false);
            this.gbGeneOntology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).EndInit();
            this.gbProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlRes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgResultsSummary;
        private GeapUI.Charts.DataCharts.PieChart chartResultsOverview;
        private System.Windows.Forms.Button bSaveChartAs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProbes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLogFC;
        private GEAP.Classes.Base.Documentation.DocControl docControlRes;
    }
}
