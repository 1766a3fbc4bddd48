using System.Windows.Forms;

namespace GEAP.Forms.Dialog
{
    partial class ChartsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tbctrlStatistics;
        private System.Windows.Forms.TabPage tpgOverview;
        private System.Windows.Forms.TabPage tpgComparionResultSample;
        private System.Windows.Forms.SplitContainer splitContainerOverview;
        private System.Windows.Forms.RichTextBox rtxbStatistics;
        private System.Windows.Forms.Label lbTitleStatistics;
        private System.Windows.Forms.Label lbChartsTitle;
        private System.Windows.Forms.TabControl tbctrlOverviewCharts;
        private System.Windows.Forms.TabPage tpgBarChart;
        private System.Windows.Forms.TabPage tpgHeatMap;
        private System.Windows.Forms.SplitContainer splitContainerComparison;
        private System.Windows.Forms.Label lbTitleStatisticsComparison;
        private System.Windows.Forms.RichTextBox rtxbStatisticsComparison;
        private System.Windows.Forms.TabControl tbctrlComparisonCharts;
        private System.Windows.Forms.TabPage tpgScatterPlot;
        private System.Windows.Forms.TabPage tpgVolcanoPlot;
        private System.Windows.Forms.Label lbChartsTitleComparison;
        private System.Windows.Forms.TabPage tpgPieChart;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartsView));
            this.tbctrlStatistics = new System.Windows.Forms.TabControl();
            this.tpgOverview = new System.Windows.Forms.TabPage();
            this.tpgComparionResultSample = new System.Windows.Forms.TabPage();
            this.splitContainerOverview = new System.Windows.Forms.SplitContainer();
            this.rtxbStatistics = new System.Windows.Forms.RichTextBox();
            this.lbTitleStatistics = new System.Windows.Forms.Label();
            this.lbChartsTitle = new System.Windows.Forms.Label();
            this.tbctrlOverviewCharts = new System.Windows.Forms.TabControl();
            this.tpgBarChart = new System.Windows.Forms.TabPage();
            this.tpgHeatMap = new System.Windows.Forms.TabPage();
            this.splitContainerComparison = new System.Windows.Forms.SplitContainer();
            this.lbTitleStatisticsComparison = new System.Windows.Forms.Label();
            this.rtxbStatisticsComparison = new System.Windows.Forms.RichTextBox();
            this.tbctrlComparisonCharts = new System.Windows.Forms.TabControl();
            this.tpgScatterPlot = new System.Windows.Forms.TabPage();
            this.tpgVolcanoPlot = new System.Windows.Forms.TabPage();
            this.lbChartsTitleComparison = new System.Windows.Forms.Label();
            this.tpgPieChart = new System.Windows.Forms.TabPage();
            this.tbctrlStatistics.SuspendLayout();
            this.tpgOverview.SuspendLayout();
            this.tpgComparionResultSample.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerOverview)).BeginInit();
            this.splitContainerOverview.Panel1.SuspendLayout();
            this.splitContainerOverview.Panel2.SuspendLayout();
            this.splitContainerOverview.SuspendLayout();
            this.tbctrlOverviewCharts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerComparison)).BeginInit();
            this.splitContainerComparison.Panel1.SuspendLayout();
            this.splitContainerComparison.Panel2.SuspendLayout();
            this.splitContainerComparison.SuspendLayout();
            this.tbctrlComparisonCharts.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbctrlStatistics
            // 
            this.tbctrlStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbctrlStatistics.Controls.Add(this.tpgOverview);
            this.tbctrlStatistics.Controls.Add(this.tpgComparionResultSample);
            this.tbctrlStatistics.Location = new System.Drawing.Point(12, 12);
            this.tbctrlStatistics.Name = "tbctrlStatistics";
            this.tbctrlStatistics.SelectedIndex = 0;
            this.tbctrlStatistics.Size = new System.Drawing.Size(600, 417);
            this.tbctrlStatistics.TabIndex = 0;
            // 
            // tpgOverview
            // 
            this.tpgOverview.Controls.Add(this.splitContainerOverview);
            this.tpgOverview.Location = new System.Drawing.Point(4, 22);
            this.tpgOverview.Name = "tpgOverview";
            this.tpgOverview.Padding = new System.Windows.Forms.Padding(3);
            this.tpgOverview.Size = new System.Drawing.Size(592, 391);
            this.tpgOverview.TabIndex = 0;
            this.tpgOverview.Text = "Visão Geral";
            this.tpgOverview.UseVisualStyleBackColor = true;
            // 
            // tpgComparionResultSample
            // 
            this.tpgComparionResultSample.Controls.Add(this.splitContainerComparison);
            this.tpgComparionResultSample.Location = new System.Drawing.Point(4, 22);
            this.tpgComparionResultSample.Name = "tpgComparionResultSample";
            this.tpgComparionResultSample.Padding = new System.Windows.Forms.Padding(3);
            this.tpgComparionResultSample.Size = new System.Drawing.Size(592, 391);
            this.tpgComparionResultSample.TabIndex = 1;
            this.tpgComparionResultSample.Text = "Resultados da Comparação";
            this.tpgComparionResultSample.UseVisualStyleBackColor = true;
            // 
            // splitContainerOverview
            // 
            this.splitContainerOverview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerOverview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerOverview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerOverview.Location = new System.Drawing.Point(0, 0);
            this.splitContainerOverview.Name = "splitContainerOverview";
            // 
            // splitContainerOverview.Panel1
            // 
            this.splitContainerOverview.Panel1.Controls.Add(this.lbTitleStatistics);
            this.splitContainerOverview.Panel1.Controls.Add(this.rtxbStatistics);
            this.splitContainerOverview.Panel1MinSize = 50;
            // 
            // splitContainerOverview.Panel2
            // 
            this.splitContainerOverview.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerOverview.Panel2.Controls.Add(this.tbctrlOverviewCharts);
            this.splitContainerOverview.Panel2.Controls.Add(this.lbChartsTitle);
            this.splitContainerOverview.Panel2MinSize = 400;
            this.splitContainerOverview.Size = new System.Drawing.Size(592, 391);
            this.splitContainerOverview.SplitterDistance = 187;
            this.splitContainerOverview.TabIndex = 0;
            // 
            // lbTitleStatistics
            // 
            this.lbTitleStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitleStatistics.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitleStatistics.Location = new System.Drawing.Point(4, 1);
            this.lbTitleStatistics.Name = "lbTitleStatistics";
            this.lbTitleStatistics.Size = new System.Drawing.Size(176, 25);
            this.lbTitleStatistics.TabIndex = 26;
            this.lbTitleStatistics.Text = "Estatísticas";
            this.lbTitleStatistics.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rtxbStatistics
            // 
            this.rtxbStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxbStatistics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxbStatistics.BulletIndent = 5;
            this.rtxbStatistics.Location = new System.Drawing.Point(3, 29);
            this.rtxbStatistics.Name = "rtxbStatistics";
            this.rtxbStatistics.ReadOnly = true;
            this.rtxbStatistics.ScrollBars = RichTextBoxScrollBars.Vertical; 
            this.rtxbStatistics.Size = new System.Drawing.Size(177, 355);
            this.rtxbStatistics.TabIndex = 0;
            this.rtxbStatistics.Text = resources.GetString("rtxbStatistics.Text"); 
            // 
            // lbChartsTitle
            // 
            this.lbChartsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbChartsTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbChartsTitle.Location = new System.Drawing.Point(3, 1);
            this.lbChartsTitle.Name = "lbChartsTitle";
            this.lbChartsTitle.Size = new System.Drawing.Size(391, 30);
            this.lbChartsTitle.TabIndex = 26;
            this.lbChartsTitle.Text = "Gráficos e Representações";
            this.lbChartsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbctrlOverviewCharts
            // 
            this.tbctrlOverviewCharts.Alignment = TabAlignment.Left;
            this.tbctrlOverviewCharts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbctrlOverviewCharts.Controls.Add(this.tpgBarChart);
            this.tbctrlOverviewCharts.Controls.Add(this.tpgHeatMap);
            this.tbctrlOverviewCharts.ItemSize = new System.Drawing.Size(58, 40);
            this.tbctrlOverviewCharts.Location = new System.Drawing.Point(7, 34);
            this.tbctrlOverviewCharts.Name = "tbctrlOverviewCharts";
            this.tbctrlOverviewCharts.SelectedIndex = 0;
            this.tbctrlOverviewCharts.Size = new System.Drawing.Size(386, 355);
            this.tbctrlOverviewCharts.TabIndex = 27;
            // 
            // tpgBarChart
            // 
            this.tpgBarChart.Location = new System.Drawing.Point(4, 4);
            this.tpgBarChart.Name = "tpgBarChart";
            this.tpgBarChart.Padding = new System.Windows.Forms.Padding(3);
            this.tpgBarChart.Size = new System.Drawing.Size(378, 307);
            this.tpgBarChart.TabIndex = 1;
            this.tpgBarChart.Text = " Gráfico em Barras ";
            this.tpgBarChart.UseVisualStyleBackColor = true;
            // 
            // tpgHeatMap
            // 
            this.tpgHeatMap.Location = new System.Drawing.Point(4, 4);
            this.tpgHeatMap.Name = "tpgHeatMap";
            this.tpgHeatMap.Padding = new System.Windows.Forms.Padding(3);
            this.tpgHeatMap.Size = new System.Drawing.Size(378, 307);
            this.tpgHeatMap.TabIndex = 2;
            this.tpgHeatMap.Text = " Mapa de Calor ";
            this.tpgHeatMap.UseVisualStyleBackColor = true;
            // 
            // splitContainerComparison
            // 
            this.splitContainerComparison.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerComparison.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerComparison.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerComparison.Location = new System.Drawing.Point(0, 0);
            this.splitContainerComparison.Name = "splitContainerComparison";
            // 
            // splitContainerComparison.Panel1
            // 
            this.splitContainerComparison.Panel1.Controls.Add(this.lbTitleStatisticsComparison);
            this.splitContainerComparison.Panel1.Controls.Add(this.rtxbStatisticsComparison);
            this.splitContainerComparison.Panel1MinSize = 50;
            // 
            // splitContainerComparison.Panel2
            // 
            this.splitContainerComparison.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerComparison.Panel2.Controls.Add(this.tbctrlComparisonCharts);
            this.splitContainerComparison.Panel2.Controls.Add(this.lbChartsTitleComparison);
            this.splitContainerComparison.Panel2MinSize = 400;
            this.splitContainerComparison.Size = new System.Drawing.Size(592, 391);
            this.splitContainerComparison.SplitterDistance = 187;
            this.splitContainerComparison.TabIndex = 1;
            // 
            // lbTitleStatisticsComparison
            // 
            this.lbTitleStatisticsComparison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitleStatisticsComparison.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitleStatisticsComparison.Location = new System.Drawing.Point(4, 1);
            this.lbTitleStatisticsComparison.Name = "lbTitleStatisticsComparison";
            this.lbTitleStatisticsComparison.Size = new System.Drawing.Size(176, 25);
            this.lbTitleStatisticsComparison.TabIndex = 26;
            this.lbTitleStatisticsComparison.Text = "Estatísticas";
            this.lbTitleStatisticsComparison.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rtxbStatisticsComparison
            // 
            this.rtxbStatisticsComparison.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxbStatisticsComparison.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxbStatisticsComparison.BulletIndent = 5;
            this.rtxbStatisticsComparison.Location = new System.Drawing.Point(3, 29);
            this.rtxbStatisticsComparison.Name = "rtxbStatisticsComparison";
            this.rtxbStatisticsComparison.ReadOnly = true;
            this.rtxbStatisticsComparison.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.rtxbStatisticsComparison.Size = new System.Drawing.Size(177, 355);
            this.rtxbStatisticsComparison.TabIndex = 0;
            this.rtxbStatisticsComparison.Text = resources.GetString("rtxbStatisticsComparison.Text"); 
            // 
            // tbctrlComparisonCharts
            // 
            this.tbctrlComparisonCharts.Alignment = TabAlignment.Left;
            this.tbctrlComparisonCharts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbctrlComparisonCharts.Controls.Add(this.tpgPieChart);
            this.tbctrlComparisonCharts.Controls.Add(this.tpgScatterPlot);
            this.tbctrlComparisonCharts.Controls.Add(this.tpgVolcanoPlot);
            this.tbctrlComparisonCharts.ItemSize = new System.Drawing.Size(58, 40);
            this.tbctrlComparisonCharts.Location = new System.Drawing.Point(7, 34);
            this.tbctrlComparisonCharts.Name = "tbctrlComparisonCharts";
            this.tbctrlComparisonCharts.SelectedIndex = 0;
            this.tbctrlComparisonCharts.Size = new System.Drawing.Size(386, 355);
            this.tbctrlComparisonCharts.TabIndex = 27;
            // 
            // tpgScatterPlot
            // 
            this.tpgScatterPlot.Location = new System.Drawing.Point(4, 4);
            this.tpgScatterPlot.Name = "tpgScatterPlot";
            this.tpgScatterPlot.Padding = new System.Windows.Forms.Padding(3);
            this.tpgScatterPlot.Size = new System.Drawing.Size(378, 307);
            this.tpgScatterPlot.TabIndex = 0;
            this.tpgScatterPlot.Text = " Scatter Plot ";
            this.tpgScatterPlot.UseVisualStyleBackColor = true;
            // 
            // tpgVolcanoPlot
            // 
            this.tpgVolcanoPlot.Location = new System.Drawing.Point(4, 4);
            this.tpgVolcanoPlot.Name = "tpgVolcanoPlot";
            this.tpgVolcanoPlot.Padding = new System.Windows.Forms.Padding(3);
            this.tpgVolcanoPlot.Size = new System.Drawing.Size(378, 307);
            this.tpgVolcanoPlot.TabIndex = 1;
            this.tpgVolcanoPlot.Text = " Volcano Plot ";
            this.tpgVolcanoPlot.UseVisualStyleBackColor = true;
            // 
            // lbChartsTitleComparison
            // 
            this.lbChartsTitleComparison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbChartsTitleComparison.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbChartsTitleComparison.Location = new System.Drawing.Point(3, 1);
            this.lbChartsTitleComparison.Name = "lbChartsTitleComparison";
            this.lbChartsTitleComparison.Size = new System.Drawing.Size(391, 30);
            this.lbChartsTitleComparison.TabIndex = 26;
            this.lbChartsTitleComparison.Text = "Gráficos e Representações";
            this.lbChartsTitleComparison.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpgPieChart
            // 
            this.tpgPieChart.Location = new System.Drawing.Point(4, 4);
            this.tpgPieChart.Name = "tpgPieChart";
            this.tpgPieChart.Padding = new System.Windows.Forms.Padding(3);
            this.tpgPieChart.Size = new System.Drawing.Size(378, 307);
            this.tpgPieChart.TabIndex = 3;
            this.tpgPieChart.Text = " Gráfico de Pizza ";
            this.tpgPieChart.UseVisualStyleBackColor = true;
            // 
            // ChartsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.tbctrlStatistics);
            this.Name = "ChartsView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gráficos e Estatísticas";
            this.tbctrlStatistics.ResumeLayout(false);
            this.tpgOverview.ResumeLayout(false);
            this.tpgComparionResultSample.ResumeLayout(false);
            this.splitContainerOverview.Panel1.ResumeLayout(false);
            this.splitContainerOverview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerOverview)).EndInit();
            this.splitContainerOverview.ResumeLayout(false);
            this.tbctrlOverviewCharts.ResumeLayout(false);
            this.splitContainerComparison.Panel1.ResumeLayout(false);
            this.splitContainerComparison.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerComparison)).EndInit();
            this.splitContainerComparison.ResumeLayout(false);
            this.tbctrlComparisonCharts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
