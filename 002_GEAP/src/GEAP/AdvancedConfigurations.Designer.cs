namespace GEAP
{
    partial class AdvancedConfigurations
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedConfigurations));
			this.imglsTabs = new System.Windows.Forms.ImageList(this.components);
			this.tbctrlMain = new System.Windows.Forms.TabControl();
			this.tpgGeneral = new System.Windows.Forms.TabPage();
			this.gbGenPlots = new System.Windows.Forms.GroupBox();
			this.pbGrExample = new System.Windows.Forms.PictureBox();
			this.cmbGrTextHint = new System.Windows.Forms.ComboBox();
			this.cmbGrSmooth = new System.Windows.Forms.ComboBox();
			this.cmbGrInterpol = new System.Windows.Forms.ComboBox();
			this.lbGrTextHint = new System.Windows.Forms.Label();
			this.lbGrSmooth = new System.Windows.Forms.Label();
			this.lbGrInterpol = new System.Windows.Forms.Label();
			this.bRestoreAll = new System.Windows.Forms.Button();
			this.tpgWeb = new System.Windows.Forms.TabPage();
			this.gbWebGEO = new System.Windows.Forms.GroupBox();
			this.lbGEOSupportedTypes = new System.Windows.Forms.Label();
			this.chbLimitGEOArrayTypes = new System.Windows.Forms.CheckBox();
			this.gbWebDowns = new System.Windows.Forms.GroupBox();
			this.lbDownsCount = new System.Windows.Forms.Label();
			this.numDownsCount = new System.Windows.Forms.NumericUpDown();
			this.gbWebConnection = new System.Windows.Forms.GroupBox();
			this.numWebConDuration = new System.Windows.Forms.NumericUpDown();
			this.numWebConTries = new System.Windows.Forms.NumericUpDown();
			this.lbWebConDuration = new System.Windows.Forms.Label();
			this.lbWebConTries = new System.Windows.Forms.Label();
			this.gbProxy = new System.Windows.Forms.GroupBox();
			this.panelProxy = new System.Windows.Forms.Panel();
			this.numProxyPort = new System.Windows.Forms.NumericUpDown();
			this.lbProxyPort = new System.Windows.Forms.Label();
			this.lbProxyAddress = new System.Windows.Forms.Label();
			this.txbProxyAddress = new System.Windows.Forms.TextBox();
			this.chbUseProxy = new System.Windows.Forms.CheckBox();
			this.tpgR = new System.Windows.Forms.TabPage();
			this.gbRPackages = new System.Windows.Forms.GroupBox();
			this.panelUpPkgs = new System.Windows.Forms.Panel();
			this.chbRPkgSelectAll = new System.Windows.Forms.CheckBox();
			this.bRPkgUpdate = new System.Windows.Forms.Button();
			this.lbRPendingUpdates = new System.Windows.Forms.Label();
			this.lsbRPendingUpdates = new System.Windows.Forms.CheckedListBox();
			this.bRVerifyUpdates = new System.Windows.Forms.Button();
			this.lbInstalledRPackages = new System.Windows.Forms.Label();
			this.lsbInstalledRPackages = new System.Windows.Forms.ListBox();
			this.tpgLib = new System.Windows.Forms.TabPage();
			this.bPCLibrary = new System.Windows.Forms.Button();
			this.rbLibPC = new System.Windows.Forms.RadioButton();
			this.txbPCLibrary = new System.Windows.Forms.TextBox();
			this.rbLibLocal = new System.Windows.Forms.RadioButton();
			this.tpgProjs = new System.Windows.Forms.TabPage();
			this.bPCProj = new System.Windows.Forms.Button();
			this.rbPCProj = new System.Windows.Forms.RadioButton();
			this.txbPCPRoj = new System.Windows.Forms.TextBox();
			this.rbLocalProj = new System.Windows.Forms.RadioButton();
			this.tbctrlMain.SuspendLayout();
			this.tpgGeneral.SuspendLayout();
			this.gbGenPlots.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbGrExample)).BeginInit();
			this.tpgWeb.SuspendLayout();
			this.gbWebGEO.SuspendLayout();
			this.gbWebDowns.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDownsCount)).BeginInit();
			this.gbWebConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numWebConDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numWebConTries)).BeginInit();
			this.gbProxy.SuspendLayout();
			this.panelProxy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
			this.tpgR.SuspendLayout();
			this.gbRPackages.SuspendLayout();
			this.panelUpPkgs.SuspendLayout();
			this.tpgLib.SuspendLayout();
			this.tpgProjs.SuspendLayout();
			this.SuspendLayout();
			// 
			// imglsTabs
			// 
			this.imglsTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsTabs.ImageStream")));
			this.imglsTabs.TransparentColor = System.Drawing.Color.Transparent;
			this.imglsTabs.Images.SetKeyName(0, "PropertiesMini");
			this.imglsTabs.Images.SetKeyName(1, "R");
			this.imglsTabs.Images.SetKeyName(2, "BibMini");
			this.imglsTabs.Images.SetKeyName(3, "ProjsMini");
			this.imglsTabs.Images.SetKeyName(4, "Web");
			// 
			// tbctrlMain
			// 
			resources.ApplyResources(this.tbctrlMain, "tbctrlMain");
			this.tbctrlMain.Controls.Add(this.tpgGeneral);
			this.tbctrlMain.Controls.Add(this.tpgWeb);
			this.tbctrlMain.Controls.Add(this.tpgR);
			this.tbctrlMain.Controls.Add(this.tpgLib);
			this.tbctrlMain.Controls.Add(this.tpgProjs);
			this.tbctrlMain.ImageList = this.imglsTabs;
			this.tbctrlMain.Name = "tbctrlMain";
			this.tbctrlMain.SelectedIndex = 0;
			this.tbctrlMain.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			// 
			// tpgGeneral
			// 
			resources.ApplyResources(this.tpgGeneral, "tpgGeneral");
			this.tpgGeneral.Controls.Add(this.gbGenPlots);
			this.tpgGeneral.Controls.Add(this.bRestoreAll);
			this.tpgGeneral.Name = "tpgGeneral";
			this.tpgGeneral.UseVisualStyleBackColor = true;
			// 
			// gbGenPlots
			// 
			resources.ApplyResources(this.gbGenPlots, "gbGenPlots");
			this.gbGenPlots.Controls.Add(this.pbGrExample);
			this.gbGenPlots.Controls.Add(this.cmbGrTextHint);
			this.gbGenPlots.Controls.Add(this.cmbGrSmooth);
			this.gbGenPlots.Controls.Add(this.cmbGrInterpol);
			this.gbGenPlots.Controls.Add(this.lbGrTextHint);
			this.gbGenPlots.Controls.Add(this.lbGrSmooth);
			this.gbGenPlots.Controls.Add(this.lbGrInterpol);
			this.SetHelpTextEnglish(this.gbGenPlots, resources.GetString("gbGenPlots.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.gbGenPlots, resources.GetString("gbGenPlots.HelpTextPtBR"));
			this.gbGenPlots.Name = "gbGenPlots";
			this.gbGenPlots.TabStop = false;
			// 
			// pbGrExample
			// 
			resources.ApplyResources(this.pbGrExample, "pbGrExample");
			this.SetHelpTextEnglish(this.pbGrExample, resources.GetString("pbGrExample.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.pbGrExample, resources.GetString("pbGrExample.HelpTextPtBR"));
			this.pbGrExample.Name = "pbGrExample";
			this.pbGrExample.TabStop = false;
			this.pbGrExample.Paint += new System.Windows.Forms.PaintEventHandler(this.pbGrExample_Paint);
			// 
			// cmbGrTextHint
			// 
			resources.ApplyResources(this.cmbGrTextHint, "cmbGrTextHint");
			this.cmbGrTextHint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGrTextHint.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.cmbGrTextHint, resources.GetString("cmbGrTextHint.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.cmbGrTextHint, resources.GetString("cmbGrTextHint.HelpTextPtBR"));
			this.cmbGrTextHint.Items.AddRange(new object[] {
            resources.GetString("cmbGrTextHint.Items"),
            resources.GetString("cmbGrTextHint.Items1"),
            resources.GetString("cmbGrTextHint.Items2"),
            resources.GetString("cmbGrTextHint.Items3"),
            resources.GetString("cmbGrTextHint.Items4"),
            resources.GetString("cmbGrTextHint.Items5")});
			this.cmbGrTextHint.Name = "cmbGrTextHint";
			this.cmbGrTextHint.SelectedIndexChanged += new System.EventHandler(this.cmbGrTextHint_SelectedIndexChanged);
			// 
			// cmbGrSmooth
			// 
			resources.ApplyResources(this.cmbGrSmooth, "cmbGrSmooth");
			this.cmbGrSmooth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGrSmooth.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.cmbGrSmooth, resources.GetString("cmbGrSmooth.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.cmbGrSmooth, resources.GetString("cmbGrSmooth.HelpTextPtBR"));
			this.cmbGrSmooth.Items.AddRange(new object[] {
            resources.GetString("cmbGrSmooth.Items"),
            resources.GetString("cmbGrSmooth.Items1"),
            resources.GetString("cmbGrSmooth.Items2"),
            resources.GetString("cmbGrSmooth.Items3"),
            resources.GetString("cmbGrSmooth.Items4")});
			this.cmbGrSmooth.Name = "cmbGrSmooth";
			this.cmbGrSmooth.SelectedIndexChanged += new System.EventHandler(this.cmbGrSmooth_SelectedIndexChanged);
			// 
			// cmbGrInterpol
			// 
			resources.ApplyResources(this.cmbGrInterpol, "cmbGrInterpol");
			this.cmbGrInterpol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGrInterpol.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.cmbGrInterpol, resources.GetString("cmbGrInterpol.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.cmbGrInterpol, resources.GetString("cmbGrInterpol.HelpTextPtBR"));
			this.cmbGrInterpol.Items.AddRange(new object[] {
            resources.GetString("cmbGrInterpol.Items"),
            resources.GetString("cmbGrInterpol.Items1"),
            resources.GetString("cmbGrInterpol.Items2"),
            resources.GetString("cmbGrInterpol.Items3"),
            resources.GetString("cmbGrInterpol.Items4"),
            resources.GetString("cmbGrInterpol.Items5"),
            resources.GetString("cmbGrInterpol.Items6"),
            resources.GetString("cmbGrInterpol.Items7")});
			this.cmbGrInterpol.Name = "cmbGrInterpol";
			this.cmbGrInterpol.SelectedIndexChanged += new System.EventHandler(this.cmbGrInterpol_SelectedIndexChanged);
			// 
			// lbGrTextHint
			// 
			resources.ApplyResources(this.lbGrTextHint, "lbGrTextHint");
			this.SetHelpTextEnglish(this.lbGrTextHint, resources.GetString("lbGrTextHint.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbGrTextHint, resources.GetString("lbGrTextHint.HelpTextPtBR"));
			this.lbGrTextHint.Name = "lbGrTextHint";
			// 
			// lbGrSmooth
			// 
			resources.ApplyResources(this.lbGrSmooth, "lbGrSmooth");
			this.SetHelpTextEnglish(this.lbGrSmooth, resources.GetString("lbGrSmooth.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbGrSmooth, resources.GetString("lbGrSmooth.HelpTextPtBR"));
			this.lbGrSmooth.Name = "lbGrSmooth";
			// 
			// lbGrInterpol
			// 
			resources.ApplyResources(this.lbGrInterpol, "lbGrInterpol");
			this.SetHelpTextEnglish(this.lbGrInterpol, resources.GetString("lbGrInterpol.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbGrInterpol, resources.GetString("lbGrInterpol.HelpTextPtBR"));
			this.lbGrInterpol.Name = "lbGrInterpol";
			// 
			// bRestoreAll
			// 
			resources.ApplyResources(this.bRestoreAll, "bRestoreAll");
			this.SetHelpTextEnglish(this.bRestoreAll, resources.GetString("bRestoreAll.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.bRestoreAll, resources.GetString("bRestoreAll.HelpTextPtBR"));
			this.bRestoreAll.Name = "bRestoreAll";
			this.bRestoreAll.UseVisualStyleBackColor = true;
			this.bRestoreAll.Click += new System.EventHandler(this.bRestoreAll_Click);
			// 
			// tpgWeb
			// 
			resources.ApplyResources(this.tpgWeb, "tpgWeb");
			this.tpgWeb.Controls.Add(this.gbWebGEO);
			this.tpgWeb.Controls.Add(this.gbWebDowns);
			this.tpgWeb.Controls.Add(this.gbWebConnection);
			this.tpgWeb.Controls.Add(this.gbProxy);
			this.tpgWeb.Name = "tpgWeb";
			this.tpgWeb.UseVisualStyleBackColor = true;
			// 
			// gbWebGEO
			// 
			resources.ApplyResources(this.gbWebGEO, "gbWebGEO");
			this.gbWebGEO.Controls.Add(this.lbGEOSupportedTypes);
			this.gbWebGEO.Controls.Add(this.chbLimitGEOArrayTypes);
			this.SetHelpTextEnglish(this.gbWebGEO, resources.GetString("gbWebGEO.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.gbWebGEO, resources.GetString("gbWebGEO.HelpTextPtBR"));
			this.gbWebGEO.Name = "gbWebGEO";
			this.gbWebGEO.TabStop = false;
			// 
			// lbGEOSupportedTypes
			// 
			resources.ApplyResources(this.lbGEOSupportedTypes, "lbGEOSupportedTypes");
			this.lbGEOSupportedTypes.AutoEllipsis = true;
			this.SetHelpTextEnglish(this.lbGEOSupportedTypes, resources.GetString("lbGEOSupportedTypes.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbGEOSupportedTypes, resources.GetString("lbGEOSupportedTypes.HelpTextPtBR"));
			this.lbGEOSupportedTypes.Name = "lbGEOSupportedTypes";
			// 
			// chbLimitGEOArrayTypes
			// 
			resources.ApplyResources(this.chbLimitGEOArrayTypes, "chbLimitGEOArrayTypes");
			this.chbLimitGEOArrayTypes.Checked = global::GEAP.Properties.Settings.Default.RestrictArrayTypes;
			this.chbLimitGEOArrayTypes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbLimitGEOArrayTypes.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::GEAP.Properties.Settings.Default, "RestrictArrayTypes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.chbLimitGEOArrayTypes, resources.GetString("chbLimitGEOArrayTypes.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.chbLimitGEOArrayTypes, resources.GetString("chbLimitGEOArrayTypes.HelpTextPtBR"));
			this.chbLimitGEOArrayTypes.Name = "chbLimitGEOArrayTypes";
			this.chbLimitGEOArrayTypes.UseVisualStyleBackColor = true;
			// 
			// gbWebDowns
			// 
			resources.ApplyResources(this.gbWebDowns, "gbWebDowns");
			this.gbWebDowns.Controls.Add(this.lbDownsCount);
			this.gbWebDowns.Controls.Add(this.numDownsCount);
			this.SetHelpTextEnglish(this.gbWebDowns, resources.GetString("gbWebDowns.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.gbWebDowns, resources.GetString("gbWebDowns.HelpTextPtBR"));
			this.gbWebDowns.Name = "gbWebDowns";
			this.gbWebDowns.TabStop = false;
			// 
			// lbDownsCount
			// 
			resources.ApplyResources(this.lbDownsCount, "lbDownsCount");
			this.SetHelpTextEnglish(this.lbDownsCount, resources.GetString("lbDownsCount.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbDownsCount, resources.GetString("lbDownsCount.HelpTextPtBR"));
			this.lbDownsCount.Name = "lbDownsCount";
			// 
			// numDownsCount
			// 
			resources.ApplyResources(this.numDownsCount, "numDownsCount");
			this.numDownsCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numDownsCount.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::GEAP.Properties.Settings.Default, "MaxSimultaneousDownloads", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.numDownsCount, resources.GetString("numDownsCount.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.numDownsCount, resources.GetString("numDownsCount.HelpTextPtBR"));
			this.numDownsCount.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.numDownsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numDownsCount.Name = "numDownsCount";
			this.numDownsCount.Value = global::GEAP.Properties.Settings.Default.MaxSimultaneousDownloads;
			// 
			// gbWebConnection
			// 
			resources.ApplyResources(this.gbWebConnection, "gbWebConnection");
			this.gbWebConnection.Controls.Add(this.numWebConDuration);
			this.gbWebConnection.Controls.Add(this.numWebConTries);
			this.gbWebConnection.Controls.Add(this.lbWebConDuration);
			this.gbWebConnection.Controls.Add(this.lbWebConTries);
			this.SetHelpTextEnglish(this.gbWebConnection, resources.GetString("gbWebConnection.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.gbWebConnection, resources.GetString("gbWebConnection.HelpTextPtBR"));
			this.gbWebConnection.Name = "gbWebConnection";
			this.gbWebConnection.TabStop = false;
			// 
			// numWebConDuration
			// 
			resources.ApplyResources(this.numWebConDuration, "numWebConDuration");
			this.numWebConDuration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numWebConDuration.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::GEAP.Properties.Settings.Default, "WebConDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.numWebConDuration, resources.GetString("numWebConDuration.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.numWebConDuration, resources.GetString("numWebConDuration.HelpTextPtBR"));
			this.numWebConDuration.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.numWebConDuration.Name = "numWebConDuration";
			this.numWebConDuration.Value = global::GEAP.Properties.Settings.Default.WebConDuration;
			// 
			// numWebConTries
			// 
			resources.ApplyResources(this.numWebConTries, "numWebConTries");
			this.numWebConTries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numWebConTries.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::GEAP.Properties.Settings.Default, "WebConTries", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.numWebConTries, resources.GetString("numWebConTries.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.numWebConTries, resources.GetString("numWebConTries.HelpTextPtBR"));
			this.numWebConTries.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.numWebConTries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numWebConTries.Name = "numWebConTries";
			this.numWebConTries.Value = global::GEAP.Properties.Settings.Default.WebConTries;
			// 
			// lbWebConDuration
			// 
			resources.ApplyResources(this.lbWebConDuration, "lbWebConDuration");
			this.SetHelpTextEnglish(this.lbWebConDuration, resources.GetString("lbWebConDuration.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbWebConDuration, resources.GetString("lbWebConDuration.HelpTextPtBR"));
			this.lbWebConDuration.Name = "lbWebConDuration";
			// 
			// lbWebConTries
			// 
			resources.ApplyResources(this.lbWebConTries, "lbWebConTries");
			this.SetHelpTextEnglish(this.lbWebConTries, resources.GetString("lbWebConTries.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbWebConTries, resources.GetString("lbWebConTries.HelpTextPtBR"));
			this.lbWebConTries.Name = "lbWebConTries";
			// 
			// gbProxy
			// 
			resources.ApplyResources(this.gbProxy, "gbProxy");
			this.gbProxy.Controls.Add(this.panelProxy);
			this.gbProxy.Controls.Add(this.chbUseProxy);
			this.SetHelpTextEnglish(this.gbProxy, resources.GetString("gbProxy.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.gbProxy, resources.GetString("gbProxy.HelpTextPtBR"));
			this.gbProxy.Name = "gbProxy";
			this.gbProxy.TabStop = false;
			// 
			// panelProxy
			// 
			resources.ApplyResources(this.panelProxy, "panelProxy");
			this.panelProxy.Controls.Add(this.numProxyPort);
			this.panelProxy.Controls.Add(this.lbProxyPort);
			this.panelProxy.Controls.Add(this.lbProxyAddress);
			this.panelProxy.Controls.Add(this.txbProxyAddress);
			this.panelProxy.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::GEAP.Properties.Settings.Default, "UseProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.panelProxy.Enabled = global::GEAP.Properties.Settings.Default.UseProxy;
			this.panelProxy.Name = "panelProxy";
			// 
			// numProxyPort
			// 
			resources.ApplyResources(this.numProxyPort, "numProxyPort");
			this.numProxyPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::GEAP.Properties.Settings.Default, "ProxyPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.numProxyPort, resources.GetString("numProxyPort.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.numProxyPort, resources.GetString("numProxyPort.HelpTextPtBR"));
			this.numProxyPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
			this.numProxyPort.Name = "numProxyPort";
			this.numProxyPort.Value = global::GEAP.Properties.Settings.Default.ProxyPort;
			// 
			// lbProxyPort
			// 
			resources.ApplyResources(this.lbProxyPort, "lbProxyPort");
			this.SetHelpTextEnglish(this.lbProxyPort, resources.GetString("lbProxyPort.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbProxyPort, resources.GetString("lbProxyPort.HelpTextPtBR"));
			this.lbProxyPort.Name = "lbProxyPort";
			// 
			// lbProxyAddress
			// 
			resources.ApplyResources(this.lbProxyAddress, "lbProxyAddress");
			this.SetHelpTextEnglish(this.lbProxyAddress, resources.GetString("lbProxyAddress.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbProxyAddress, resources.GetString("lbProxyAddress.HelpTextPtBR"));
			this.lbProxyAddress.Name = "lbProxyAddress";
			// 
			// txbProxyAddress
			// 
			resources.ApplyResources(this.txbProxyAddress, "txbProxyAddress");
			this.txbProxyAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::GEAP.Properties.Settings.Default, "ProxyAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.txbProxyAddress, resources.GetString("txbProxyAddress.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.txbProxyAddress, resources.GetString("txbProxyAddress.HelpTextPtBR"));
			this.txbProxyAddress.Name = "txbProxyAddress";
			this.txbProxyAddress.Text = global::GEAP.Properties.Settings.Default.ProxyAddress;
			this.txbProxyAddress.TextChanged += new System.EventHandler(this.txbProxyAddress_TextChanged);
			// 
			// chbUseProxy
			// 
			resources.ApplyResources(this.chbUseProxy, "chbUseProxy");
			this.chbUseProxy.Checked = global::GEAP.Properties.Settings.Default.UseProxy;
			this.chbUseProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::GEAP.Properties.Settings.Default, "UseProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.chbUseProxy, resources.GetString("chbUseProxy.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.chbUseProxy, resources.GetString("chbUseProxy.HelpTextPtBR"));
			this.chbUseProxy.Name = "chbUseProxy";
			this.chbUseProxy.UseVisualStyleBackColor = true;
			// 
			// tpgR
			// 
			resources.ApplyResources(this.tpgR, "tpgR");
			this.tpgR.Controls.Add(this.gbRPackages);
			this.tpgR.Name = "tpgR";
			this.tpgR.UseVisualStyleBackColor = true;
			this.tpgR.Enter += new System.EventHandler(this.tpgR_Enter);
			// 
			// gbRPackages
			// 
			resources.ApplyResources(this.gbRPackages, "gbRPackages");
			this.gbRPackages.Controls.Add(this.panelUpPkgs);
			this.gbRPackages.Controls.Add(this.bRVerifyUpdates);
			this.gbRPackages.Controls.Add(this.lbInstalledRPackages);
			this.gbRPackages.Controls.Add(this.lsbInstalledRPackages);
			this.SetHelpTextEnglish(this.gbRPackages, resources.GetString("gbRPackages.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.gbRPackages, resources.GetString("gbRPackages.HelpTextPtBR"));
			this.gbRPackages.Name = "gbRPackages";
			this.gbRPackages.TabStop = false;
			// 
			// panelUpPkgs
			// 
			resources.ApplyResources(this.panelUpPkgs, "panelUpPkgs");
			this.panelUpPkgs.Controls.Add(this.chbRPkgSelectAll);
			this.panelUpPkgs.Controls.Add(this.bRPkgUpdate);
			this.panelUpPkgs.Controls.Add(this.lbRPendingUpdates);
			this.panelUpPkgs.Controls.Add(this.lsbRPendingUpdates);
			this.panelUpPkgs.Name = "panelUpPkgs";
			// 
			// chbRPkgSelectAll
			// 
			resources.ApplyResources(this.chbRPkgSelectAll, "chbRPkgSelectAll");
			this.SetHelpTextEnglish(this.chbRPkgSelectAll, resources.GetString("chbRPkgSelectAll.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.chbRPkgSelectAll, resources.GetString("chbRPkgSelectAll.HelpTextPtBR"));
			this.chbRPkgSelectAll.Name = "chbRPkgSelectAll";
			this.chbRPkgSelectAll.UseVisualStyleBackColor = true;
			this.chbRPkgSelectAll.CheckedChanged += new System.EventHandler(this.chbRPkgSelectAll_CheckedChanged);
			// 
			// bRPkgUpdate
			// 
			resources.ApplyResources(this.bRPkgUpdate, "bRPkgUpdate");
			this.SetHelpTextEnglish(this.bRPkgUpdate, resources.GetString("bRPkgUpdate.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.bRPkgUpdate, resources.GetString("bRPkgUpdate.HelpTextPtBR"));
			this.bRPkgUpdate.Name = "bRPkgUpdate";
			this.bRPkgUpdate.UseVisualStyleBackColor = true;
			this.bRPkgUpdate.Click += new System.EventHandler(this.bRPkgUpdate_Click);
			// 
			// lbRPendingUpdates
			// 
			resources.ApplyResources(this.lbRPendingUpdates, "lbRPendingUpdates");
			this.SetHelpTextEnglish(this.lbRPendingUpdates, resources.GetString("lbRPendingUpdates.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbRPendingUpdates, resources.GetString("lbRPendingUpdates.HelpTextPtBR"));
			this.lbRPendingUpdates.Name = "lbRPendingUpdates";
			// 
			// lsbRPendingUpdates
			// 
			resources.ApplyResources(this.lsbRPendingUpdates, "lsbRPendingUpdates");
			this.lsbRPendingUpdates.CheckOnClick = true;
			this.lsbRPendingUpdates.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.lsbRPendingUpdates, resources.GetString("lsbRPendingUpdates.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lsbRPendingUpdates, resources.GetString("lsbRPendingUpdates.HelpTextPtBR"));
			this.lsbRPendingUpdates.Name = "lsbRPendingUpdates";
			this.lsbRPendingUpdates.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lsbRPendingUpdates_ItemCheck);
			this.lsbRPendingUpdates.SelectedIndexChanged += new System.EventHandler(this.lsbRPendingUpdates_SelectedIndexChanged);
			// 
			// bRVerifyUpdates
			// 
			resources.ApplyResources(this.bRVerifyUpdates, "bRVerifyUpdates");
			this.SetHelpTextEnglish(this.bRVerifyUpdates, resources.GetString("bRVerifyUpdates.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.bRVerifyUpdates, resources.GetString("bRVerifyUpdates.HelpTextPtBR"));
			this.bRVerifyUpdates.Image = global::GEAP.Properties.Resources.Search_Mini;
			this.bRVerifyUpdates.Name = "bRVerifyUpdates";
			this.bRVerifyUpdates.UseVisualStyleBackColor = true;
			this.bRVerifyUpdates.Click += new System.EventHandler(this.bRVerifyUpdates_Click);
			// 
			// lbInstalledRPackages
			// 
			resources.ApplyResources(this.lbInstalledRPackages, "lbInstalledRPackages");
			this.SetHelpTextEnglish(this.lbInstalledRPackages, resources.GetString("lbInstalledRPackages.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lbInstalledRPackages, resources.GetString("lbInstalledRPackages.HelpTextPtBR"));
			this.lbInstalledRPackages.Name = "lbInstalledRPackages";
			// 
			// lsbInstalledRPackages
			// 
			resources.ApplyResources(this.lsbInstalledRPackages, "lsbInstalledRPackages");
			this.lsbInstalledRPackages.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.lsbInstalledRPackages, resources.GetString("lsbInstalledRPackages.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.lsbInstalledRPackages, resources.GetString("lsbInstalledRPackages.HelpTextPtBR"));
			this.lsbInstalledRPackages.Name = "lsbInstalledRPackages";
			this.lsbInstalledRPackages.SelectionMode = System.Windows.Forms.SelectionMode.None;
			// 
			// tpgLib
			// 
			resources.ApplyResources(this.tpgLib, "tpgLib");
			this.tpgLib.Controls.Add(this.bPCLibrary);
			this.tpgLib.Controls.Add(this.rbLibPC);
			this.tpgLib.Controls.Add(this.txbPCLibrary);
			this.tpgLib.Controls.Add(this.rbLibLocal);
			this.tpgLib.Name = "tpgLib";
			this.tpgLib.UseVisualStyleBackColor = true;
			// 
			// bPCLibrary
			// 
			resources.ApplyResources(this.bPCLibrary, "bPCLibrary");
			this.SetHelpTextEnglish(this.bPCLibrary, resources.GetString("bPCLibrary.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.bPCLibrary, resources.GetString("bPCLibrary.HelpTextPtBR"));
			this.bPCLibrary.Image = global::GEAP.Properties.Resources.OpenFile;
			this.bPCLibrary.Name = "bPCLibrary";
			this.bPCLibrary.UseVisualStyleBackColor = true;
			this.bPCLibrary.Click += new System.EventHandler(this.bPCLibrary_Click);
			// 
			// rbLibPC
			// 
			resources.ApplyResources(this.rbLibPC, "rbLibPC");
			this.SetHelpTextEnglish(this.rbLibPC, resources.GetString("rbLibPC.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.rbLibPC, resources.GetString("rbLibPC.HelpTextPtBR"));
			this.rbLibPC.Name = "rbLibPC";
			this.rbLibPC.UseVisualStyleBackColor = true;
			// 
			// txbPCLibrary
			// 
			resources.ApplyResources(this.txbPCLibrary, "txbPCLibrary");
			this.txbPCLibrary.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::GEAP.Properties.Settings.Default, "LibPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.txbPCLibrary, resources.GetString("txbPCLibrary.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.txbPCLibrary, resources.GetString("txbPCLibrary.HelpTextPtBR"));
			this.txbPCLibrary.Name = "txbPCLibrary";
			this.txbPCLibrary.Text = global::GEAP.Properties.Settings.Default.LibPath;
			// 
			// rbLibLocal
			// 
			resources.ApplyResources(this.rbLibLocal, "rbLibLocal");
			this.rbLibLocal.Checked = global::GEAP.Properties.Settings.Default.UseLocalLib;
			this.rbLibLocal.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::GEAP.Properties.Settings.Default, "UseLocalLib", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.rbLibLocal, resources.GetString("rbLibLocal.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.rbLibLocal, resources.GetString("rbLibLocal.HelpTextPtBR"));
			this.rbLibLocal.Name = "rbLibLocal";
			this.rbLibLocal.TabStop = true;
			this.rbLibLocal.UseVisualStyleBackColor = true;
			// 
			// tpgProjs
			// 
			resources.ApplyResources(this.tpgProjs, "tpgProjs");
			this.tpgProjs.Controls.Add(this.bPCProj);
			this.tpgProjs.Controls.Add(this.rbPCProj);
			this.tpgProjs.Controls.Add(this.txbPCPRoj);
			this.tpgProjs.Controls.Add(this.rbLocalProj);
			this.tpgProjs.Name = "tpgProjs";
			this.tpgProjs.UseVisualStyleBackColor = true;
			// 
			// bPCProj
			// 
			resources.ApplyResources(this.bPCProj, "bPCProj");
			this.SetHelpTextEnglish(this.bPCProj, resources.GetString("bPCProj.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.bPCProj, resources.GetString("bPCProj.HelpTextPtBR"));
			this.bPCProj.Image = global::GEAP.Properties.Resources.OpenFile;
			this.bPCProj.Name = "bPCProj";
			this.bPCProj.UseVisualStyleBackColor = true;
			this.bPCProj.Click += new System.EventHandler(this.bPCProj_Click);
			// 
			// rbPCProj
			// 
			resources.ApplyResources(this.rbPCProj, "rbPCProj");
			this.SetHelpTextEnglish(this.rbPCProj, resources.GetString("rbPCProj.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.rbPCProj, resources.GetString("rbPCProj.HelpTextPtBR"));
			this.rbPCProj.Name = "rbPCProj";
			this.rbPCProj.UseVisualStyleBackColor = true;
			// 
			// txbPCPRoj
			// 
			resources.ApplyResources(this.txbPCPRoj, "txbPCPRoj");
			this.txbPCPRoj.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::GEAP.Properties.Settings.Default, "ProjsPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.txbPCPRoj, resources.GetString("txbPCPRoj.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.txbPCPRoj, resources.GetString("txbPCPRoj.HelpTextPtBR"));
			this.txbPCPRoj.Name = "txbPCPRoj";
			this.txbPCPRoj.Text = global::GEAP.Properties.Settings.Default.ProjsPath;
			// 
			// rbLocalProj
			// 
			resources.ApplyResources(this.rbLocalProj, "rbLocalProj");
			this.rbLocalProj.Checked = global::GEAP.Properties.Settings.Default.UseLocalProjs;
			this.rbLocalProj.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::GEAP.Properties.Settings.Default, "UseLocalProjs", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.SetHelpTextEnglish(this.rbLocalProj, resources.GetString("rbLocalProj.HelpTextEnglish"));
			this.SetHelpTextPtBR(this.rbLocalProj, resources.GetString("rbLocalProj.HelpTextPtBR"));
			this.rbLocalProj.Name = "rbLocalProj";
			this.rbLocalProj.TabStop = true;
			this.rbLocalProj.UseVisualStyleBackColor = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tbctrlMain);
			this.Name = "AdvancedConfigurations";
			this.tbctrlMain.ResumeLayout(false);
			this.tpgGeneral.ResumeLayout(false);
			this.gbGenPlots.ResumeLayout(false);
			this.gbGenPlots.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbGrExample)).EndInit();
			this.tpgWeb.ResumeLayout(false);
			this.gbWebGEO.ResumeLayout(false);
			this.gbWebGEO.PerformLayout();
			this.gbWebDowns.ResumeLayout(false);
			this.gbWebDowns.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDownsCount)).EndInit();
			this.gbWebConnection.ResumeLayout(false);
			this.gbWebConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numWebConDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numWebConTries)).EndInit();
			this.gbProxy.ResumeLayout(false);
			this.gbProxy.PerformLayout();
			this.panelProxy.ResumeLayout(false);
			this.panelProxy.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
			this.tpgR.ResumeLayout(false);
			this.gbRPackages.ResumeLayout(false);
			this.gbRPackages.PerformLayout();
			this.panelUpPkgs.ResumeLayout(false);
			this.panelUpPkgs.PerformLayout();
			this.tpgLib.ResumeLayout(false);
			this.tpgLib.PerformLayout();
			this.tpgProjs.ResumeLayout(false);
			this.tpgProjs.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.ImageList imglsTabs;
		private System.Windows.Forms.TabControl tbctrlMain;
		private System.Windows.Forms.TabPage tpgGeneral;
		private System.Windows.Forms.TabPage tpgR;
		private System.Windows.Forms.TabPage tpgLib;
		private System.Windows.Forms.TabPage tpgProjs;
		private System.Windows.Forms.RadioButton rbLibPC;
		private System.Windows.Forms.RadioButton rbLibLocal;
		private System.Windows.Forms.Button bPCLibrary;
		private System.Windows.Forms.TextBox txbPCLibrary;
		private System.Windows.Forms.Button bPCProj;
		private System.Windows.Forms.TextBox txbPCPRoj;
		private System.Windows.Forms.RadioButton rbPCProj;
		private System.Windows.Forms.RadioButton rbLocalProj;
		private System.Windows.Forms.GroupBox gbRPackages;
		private System.Windows.Forms.Label lbInstalledRPackages;
		private System.Windows.Forms.ListBox lsbInstalledRPackages;
		private System.Windows.Forms.Label lbRPendingUpdates;
		private System.Windows.Forms.CheckedListBox lsbRPendingUpdates;
		private System.Windows.Forms.Button bRPkgUpdate;
		private System.Windows.Forms.Button bRVerifyUpdates;
		private System.Windows.Forms.Panel panelUpPkgs;
		private System.Windows.Forms.CheckBox chbRPkgSelectAll;
		private System.Windows.Forms.TabPage tpgWeb;
		private System.Windows.Forms.GroupBox gbProxy;
		private System.Windows.Forms.CheckBox chbUseProxy;
		private System.Windows.Forms.TextBox txbProxyAddress;
		private System.Windows.Forms.Label lbProxyAddress;
		private System.Windows.Forms.NumericUpDown numProxyPort;
		private System.Windows.Forms.Label lbProxyPort;
		private System.Windows.Forms.Panel panelProxy;
		private System.Windows.Forms.GroupBox gbWebConnection;
		private System.Windows.Forms.NumericUpDown numWebConDuration;
		private System.Windows.Forms.NumericUpDown numWebConTries;
		private System.Windows.Forms.Label lbWebConDuration;
		private System.Windows.Forms.Label lbWebConTries;
		private System.Windows.Forms.GroupBox gbWebDowns;
		private System.Windows.Forms.Label lbDownsCount;
		private System.Windows.Forms.NumericUpDown numDownsCount;
		private System.Windows.Forms.GroupBox gbWebGEO;
		private System.Windows.Forms.Label lbGEOSupportedTypes;
		private System.Windows.Forms.CheckBox chbLimitGEOArrayTypes;
		private System.Windows.Forms.Button bRestoreAll;
		private System.Windows.Forms.GroupBox gbGenPlots;
		private System.Windows.Forms.ComboBox cmbGrInterpol;
		private System.Windows.Forms.Label lbGrInterpol;
		private System.Windows.Forms.ComboBox cmbGrTextHint;
		private System.Windows.Forms.ComboBox cmbGrSmooth;
		private System.Windows.Forms.Label lbGrTextHint;
		private System.Windows.Forms.Label lbGrSmooth;
		private System.Windows.Forms.PictureBox pbGrExample;
    }
}
