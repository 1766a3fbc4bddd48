using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GEAP.Controls.Improved;

namespace GEAP.Pages.Comparisons
{
    public sealed partial class ComparisonTypes : Page
    {
        private System.ComponentModel.IContainer components;
        private GEAP.Controls.Improved.ButtonForPages bTemp;
        private GEAP.Controls.Improved.ButtonForPages bMulti;
        private GEAP.Controls.Improved.ButtonForPages bSingle;
        private System.Windows.Forms.PictureBox pbComparisonType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonTypes));
            this.pbComparisonType = new System.Windows.Forms.PictureBox();
            this.bTemp = new GEAP.Controls.Improved.ButtonForPages();
            this.bMulti = new GEAP.Controls.Improved.ButtonForPages();
            this.bSingle = new GEAP.Controls.Improved.ButtonForPages();
            ((System.ComponentModel.ISupportInitialize)(this.pbComparisonType)).BeginInit();
            this.SuspendLayout();
            // 
            // pbComparisonType
            // 
            resources.ApplyResources(this.pbComparisonType, "pbComparisonType");
            this.SetHelpTextEnglish(this.pbComparisonType, "");
            this.SetHelpTextPtBR(this.pbComparisonType, "");
            this.pbComparisonType.Name = "pbComparisonType";
            this.pbComparisonType.TabStop = false;
            this.pbComparisonType.Paint += new System.Windows.Forms.PaintEventHandler(this.pbComparisonType_Paint);
            // 
            // bTemp
            // 
            resources.ApplyResources(this.bTemp, "bTemp");
            this.bTemp.BorderColorBlendType = GEAP.Controls.Improved.ButtonForPages.BlendType.Darken;
            this.bTemp.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bTemp.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bTemp.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bTemp.BorderColorNormal = System.Drawing.Color.White;
            this.bTemp.BorderColorPushed = System.Drawing.Color.Gray;
            this.bTemp.BorderTexture = ((System.Drawing.Image)(resources.GetObject("bTemp.BorderTexture")));
            this.bTemp.FillWithBorderTemplate = true;
            this.SetHelpTextEnglish(this.bTemp, "");
            this.SetHelpTextPtBR(this.bTemp, "");
            this.bTemp.Name = "bTemp";
            this.bTemp.NewPageShortTitle.English = "Diff. Expression";
            this.bTemp.NewPageShortTitle.Portuguese = "Expressão Dif.";
            this.bTemp.NewPageTitle.English = "Differential Expression Analysis";
            this.bTemp.NewPageTitle.Portuguese = "Análise de Expressão Diferencial";
            this.bTemp.PageChangeActive = true;
            this.bTemp.PageChangeType = typeof(ComparisonTemporal);
            this.bTemp.PagesBefore = 1;
            this.bTemp.ShowBordersIfFocused = true;
            this.bTemp.Transparency = 0;
            this.bTemp.UseVisualStyleBackColor = true;
            this.bTemp.MouseEnter += new System.EventHandler(this.bCustom_MouseEnter);
            // 
            // bMulti
            // 
            resources.ApplyResources(this.bMulti, "bMulti");
            this.bMulti.BorderColorBlendType = GEAP.Controls.Improved.ButtonForPages.BlendType.Darken;
            this.bMulti.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bMulti.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bMulti.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bMulti.BorderColorNormal = System.Drawing.Color.White;
            this.bMulti.BorderColorPushed = System.Drawing.Color.Gray;
            this.bMulti.BorderTexture = ((System.Drawing.Image)(resources.GetObject("bMulti.BorderTexture")));
            this.bMulti.FillWithBorderTemplate = true;
            this.SetHelpTextEnglish(this.bMulti, "");
            this.SetHelpTextPtBR(this.bMulti, "");
            this.bMulti.Name = "bMulti";
            this.bMulti.NewPageShortTitle.English = "Diff. Expression";
            this.bMulti.NewPageShortTitle.Portuguese = "Expressão Dif.";
            this.bMulti.NewPageTitle.English = "Differential Expression Analysis";
            this.bMulti.NewPageTitle.Portuguese = "Análise de Expressão Diferencial";
            this.bMulti.PageChangeActive = true;
            this.bMulti.PageChangeType = typeof(ComparisonMultiple);
            this.bMulti.PagesBefore = 1;
            this.bMulti.ShowBordersIfFocused = true;
            this.bMulti.Tag = "";
            this.bMulti.Transparency = 0;
            this.bMulti.UseVisualStyleBackColor = true;
            this.bMulti.MouseEnter += new System.EventHandler(this.bSamples_MouseEnter);
            // 
            // bSingle
            // 
            resources.ApplyResources(this.bSingle, "bSingle");
            this.bSingle.BorderColorBlendType = GEAP.Controls.Improved.ButtonForPages.BlendType.Darken;
            this.bSingle.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bSingle.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSingle.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSingle.BorderColorNormal = System.Drawing.Color.White;
            this.bSingle.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSingle.BorderTexture = ((System.Drawing.Image)(resources.GetObject("bSingle.BorderTexture")));
            this.bSingle.FillWithBorderTemplate = true;
            this.SetHelpTextEnglish(this.bSingle, "");
            this.SetHelpTextPtBR(this.bSingle, "");
            this.bSingle.Name = "bSingle";
            this.bSingle.NewPageShortTitle.English = "Diff. Expression";
            this.bSingle.NewPageShortTitle.Portuguese = "Expressão Dif.";
            this.bSingle.NewPageTitle.English = "Differential Expression Analysis";
            this.bSingle.NewPageTitle.Portuguese = "Análise de Expressão Diferencial";
            this.bSingle.PageChangeActive = true;
            this.bSingle.PageChangeType = typeof(ComparisonSingle);
            this.bSingle.PagesBefore = 1;
            this.bSingle.ShowBordersIfFocused = true;
            this.bSingle.Tag = "";
            this.bSingle.Transparency = 0;
            this.bSingle.UseVisualStyleBackColor = true;
            this.bSingle.MouseEnter += new System.EventHandler(this.bSeries_MouseEnter);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pbComparisonType);
            this.Controls.Add(this.bTemp);
            this.Controls.Add(this.bMulti);
            this.Controls.Add(this.bSingle);
            this.Name = "ComparisonTypes";
            ((System.ComponentModel.ISupportInitialize)(this.pbComparisonType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
