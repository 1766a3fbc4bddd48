namespace GEAP.Forms.Dialog.PreAnalysis
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	using GEAP.Classes.Base.Documentation;

	using GEAP.StaticMethods.Extensions;

	using GeapUI.Controls;
	using System.Drawing;

	public partial class ChannelSelectDialog
	{
		private SplitContainer splitContainer;

		/// <summary>
		/// Necessário do Designer.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Ref para o botão de Carregamento de dados.
		/// </summary>
		private Button bLoad;

		/// <summary>
		/// Ref para o botão de Cancelamento de dados.
		/// </summary>
		private Button bCancel;
		private GroupBox gbForeBackGround;
		private GroupBox gbChannels;
		private TableLayoutPanel tlpForeBack;
		protected Label lbSamplesBackground;
		protected Label lbSamplesForeground;
		private Panel panelForeBack;

		/// <summary>
		/// Controle de documentação da janela.
		/// </summary>
		private DocControl docControl;

		#region Componentes Visuais

		#region ForeBack

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbSamplesForeground"/> para <see cref="lsbSamplesBackground"/>.
		/// </summary>
		protected BindingListBoxButton bFore2Back;

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbSamplesBackground"/> para <see cref="lsbSamplesForeground"/>.
		/// </summary>
		protected BindingListBoxButton bBack2ForeAll;

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbSamplesForeground"/> para <see cref="lsbSamplesBackground"/>.
		/// </summary>
		protected BindingListBoxButton bFore2BackAll;

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbSamplesBackground"/> para <see cref="lsbSamplesForeground"/>.
		/// </summary>
		protected BindingListBoxButton bBack2Fore;

		/// <summary>
		/// Ref para o controle que exibe as amostras de background.
		/// </summary>
		protected BindingListBox lsbSamplesBackground;

		/// <summary>
		/// Ref para o controle que exibe as amostras foreground.
		/// </summary>
		protected BindingListBox lsbSamplesForeground;

		#endregion ForeBack

		#region Channels

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbChannel1"/> para <see cref="lsbChannel2"/>.
		/// </summary>
		protected BindingListBoxButton bCh1ToCh2;

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbChannel2"/> para <see cref="lsbChannel1"/>.
		/// </summary>
		protected BindingListBoxButton bCh2ToCh1All;

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbChannel1"/> para <see cref="lsbChannel2"/>.
		/// </summary>
		protected BindingListBoxButton bCh1ToCh2All;

		/// <summary>
		/// Botão que realiza transferência da <see cref="lsbChannel2"/> para <see cref="lsbChannel1"/>.
		/// </summary>
		protected BindingListBoxButton bCh2ToCh1;

		/// <summary>
		/// Ref para o controle que exibe as amostras de Channel 2.
		/// </summary>
		protected BindingListBox lsbChannel2;

		/// <summary>
		/// Ref para o controle que exibe as amostras de Channel 1.
		/// </summary>
		protected BindingListBox lsbChannel1;

		/// <summary>
		/// Ref para o controle que exibe os labels de Channel 2.
		/// </summary>
		protected Label label1;

		/// <summary>
		/// Ref para o controle que exibe os labels de Channel 1.
		/// </summary>
		protected Label label3;

		#endregion Channels

		/// <summary>
		/// Ref para o controle de painel compartilhado que conterá os botões das amostras de canais 1/2.
		/// </summary>
		private TableLayoutPanel tlpChannels;

		/// <summary>
		/// Ref para o controle de painel compartilhado que conterá os botões das amostras de canais 1/2.
		/// </summary>
		private Panel panelChannels;

		/// <summary>
		/// Controle que define os menus de opções para as smps.
		/// </summary>
		protected ContextMenuStrip cmsSamples;

		/// <summary>
		/// Objeto de menu que determina opções de seleção.
		/// </summary>
		private ToolStripMenuItem selectToolStripMenuItem;

		/// <summary>
		/// Objeto de menu que determina opções de menu para seleção padrão.
		/// </summary>
		private ToolStripMenuItem selectAllToolStripMenuItem;

		/// <summary>
		/// Objeto de menu que determina opções de menu para seleção inversa.
		/// </summary>
		private ToolStripMenuItem selectInverseToolStripMenuItem;

		/// <summary>
		/// Objeto de menu que determina opções de menu para seleção de ímpares.
		/// </summary>
		private ToolStripMenuItem alternateOddToolStripMenuItem;

		/// <summary>
		/// Objeto de menu que determina opções de menu para seleção de pares.
		/// </summary>
		private ToolStripMenuItem alternateEvenToolStripMenuItem;

		/// <summary>
		/// Objeto de menu que determina opções de menu para seleção por padrão.
		/// </summary>
		private ToolStripMenuItem selectPatternToolStripMenuItem;

		/// <summary>
		/// Objeto de menu que determina opções de menu para seleção de reordenamento.
		/// </summary>
		private ToolStripMenuItem reorderToolStripMenuItem;

		/// <summary>
		/// Item de menu para ordenamento ascendente.
		/// </summary>
		private ToolStripMenuItem orderByAscendingToolStripMenuItem;

		/// <summary>
		/// Item de menu para ordenamento descendente.
		/// </summary>
		private ToolStripMenuItem orderByDescendingToolStripMenuItem;

		#endregion Componentes Visuais

		#region Métodos

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Configura os componentes do formulário na janela.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelSelectDialog));
			splitContainer = new SplitContainer();
			gbForeBackGround = new GroupBox();
			tlpForeBack = new TableLayoutPanel();
			panelForeBack = new Panel();
			bFore2Back = new BindingListBoxButton();
			lsbSamplesForeground = new BindingListBox();
			cmsSamples = new ContextMenuStrip(components);
			selectToolStripMenuItem = new ToolStripMenuItem();
			selectAllToolStripMenuItem = new ToolStripMenuItem();
			selectInverseToolStripMenuItem = new ToolStripMenuItem();
			alternateOddToolStripMenuItem = new ToolStripMenuItem();
			alternateEvenToolStripMenuItem = new ToolStripMenuItem();
			selectPatternToolStripMenuItem = new ToolStripMenuItem();
			reorderToolStripMenuItem = new ToolStripMenuItem();
			orderByAscendingToolStripMenuItem = new ToolStripMenuItem();
			orderByDescendingToolStripMenuItem = new ToolStripMenuItem();
			bFore2BackAll = new BindingListBoxButton();
			lsbSamplesBackground = new BindingListBox();
			bBack2ForeAll = new BindingListBoxButton();
			bBack2Fore = new BindingListBoxButton();
			lbSamplesBackground = new Label();
			lbSamplesForeground = new Label();
			gbChannels = new GroupBox();
			tlpChannels = new TableLayoutPanel();
			panelChannels = new Panel();
			bCh1ToCh2 = new BindingListBoxButton();
			lsbChannel1 = new BindingListBox();
			bCh1ToCh2All = new BindingListBoxButton();
			lsbChannel2 = new BindingListBox();
			bCh2ToCh1All = new BindingListBoxButton();
			bCh2ToCh1 = new BindingListBoxButton();
			label1 = new Label();
			label3 = new Label();
			bLoad = new Button();
			bCancel = new Button();
			docControl = new DocControl(components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			gbForeBackGround.SuspendLayout();
			tlpForeBack.SuspendLayout();
			panelForeBack.SuspendLayout();
			cmsSamples.SuspendLayout();
			gbChannels.SuspendLayout();
			tlpChannels.SuspendLayout();
			panelChannels.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(docControl)).BeginInit();
			SuspendLayout();
			// 
			// splitContainer
			// 
			resources.ApplyResources(splitContainer, "splitContainer");
			splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			splitContainer.Panel1.Controls.Add(gbForeBackGround);
			// 
			// splitContainer.Panel2
			// 
			splitContainer.Panel2.Controls.Add(gbChannels);
			// 
			// gbForeBackGround
			// 
			gbForeBackGround.Controls.Add(tlpForeBack);
			resources.ApplyResources(gbForeBackGround, "gbForeBackGround");
			gbForeBackGround.Name = "gbForeBackGround";
			gbForeBackGround.TabStop = false;
			// 
			// tlpForeBack
			// 
			resources.ApplyResources(tlpForeBack, "tlpForeBack");
			tlpForeBack.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpForeBack.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
			tlpForeBack.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpForeBack.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tlpForeBack.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpForeBack.Controls.Add(panelForeBack, 1, 1);
			tlpForeBack.Controls.Add(lsbSamplesBackground, 2, 1);
			tlpForeBack.Controls.Add(lbSamplesBackground, 2, 0);
			tlpForeBack.Controls.Add(lbSamplesForeground, 0, 0);
			tlpForeBack.Controls.Add(lsbSamplesForeground, 0, 1);
			tlpForeBack.Name = "tlpForeBack";
			// 
			// panelForeBack
			// 
			panelForeBack.Controls.Add(bFore2Back);
			panelForeBack.Controls.Add(bBack2ForeAll);
			panelForeBack.Controls.Add(bFore2BackAll);
			panelForeBack.Controls.Add(bBack2Fore);
			resources.ApplyResources(panelForeBack, "panelForeBack");
			panelForeBack.Name = "panelForeBack";
			// 
			// bFore2Back
			// 
			resources.ApplyResources(bFore2Back, "bFore2Back");
			bFore2Back.ForeColor = Color.DarkSlateGray;
			bFore2Back.Name = "bFore2Back";
			bFore2Back.NotifyingListBox = lsbSamplesForeground;
			bFore2Back.TransferDirection = LeftRightAlignment.Right;
			bFore2Back.UseVisualStyleBackColor = true;
			// 
			// lsbSamplesForeground
			// 
			lsbSamplesForeground.ContextMenuStrip = cmsSamples;
			resources.ApplyResources(lsbSamplesForeground, "lsbSamplesForeground");
			lsbSamplesForeground.DrawMode = DrawMode.OwnerDrawFixed;
			lsbSamplesForeground.FormattingEnabled = true;
			lsbSamplesForeground.HighlightBackColor = Color.FromArgb(0, 32, 32);
			lsbSamplesForeground.InterleavedRowsColor = SystemColors.Control;
			lsbSamplesForeground.Name = "lsbSamplesForeground";
			lsbSamplesForeground.RightFullTransferButton = bFore2BackAll;
			lsbSamplesForeground.RightListBox = lsbSamplesBackground;
			lsbSamplesForeground.RightTransferButton = bFore2Back;
			lsbSamplesForeground.SelectionMode = SelectionMode.MultiExtended;
			lsbSamplesForeground.ItemsTransferred += lsbSamples_ItemsTransferred;
			lsbSamplesForeground.DrawItemHandling += drawItemHandling_handler;
			// 
			// cmsSamples
			// 
			cmsSamples.Items.AddRange(new ToolStripItem[] { selectToolStripMenuItem, reorderToolStripMenuItem });
			cmsSamples.Name = "cmsSamples";
			resources.ApplyResources(cmsSamples, "cmsSamples");
			cmsSamples.Opening += cmsSamples_Opening;
			cmsSamples.Opened += selectToolStripMenuItem_DropDown_Opened;
			// 
			// selectToolStripMenuItem
			// 
			selectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { selectAllToolStripMenuItem, selectInverseToolStripMenuItem, alternateOddToolStripMenuItem, alternateEvenToolStripMenuItem, selectPatternToolStripMenuItem });
			selectToolStripMenuItem.Name = "selectToolStripMenuItem";
			resources.ApplyResources(selectToolStripMenuItem, "selectToolStripMenuItem");
			// 
			// selectAllToolStripMenuItem
			// 
			selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			resources.ApplyResources(selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
			selectAllToolStripMenuItem.Click += selectAllToolStripMenuItem_Click;
			// 
			// selectInverseToolStripMenuItem
			// 
			selectInverseToolStripMenuItem.Name = "selectInverseToolStripMenuItem";
			resources.ApplyResources(selectInverseToolStripMenuItem, "selectInverseToolStripMenuItem");
			selectInverseToolStripMenuItem.Click += selectInverseToolStripMenuItem_Click;
			// 
			// alternateOddToolStripMenuItem
			// 
			alternateOddToolStripMenuItem.Name = "alternateOddToolStripMenuItem";
			resources.ApplyResources(alternateOddToolStripMenuItem, "alternateOddToolStripMenuItem");
			alternateOddToolStripMenuItem.Click += alternateOddToolStripMenuItem_Click;
			// 
			// alternateEvenToolStripMenuItem
			// 
			alternateEvenToolStripMenuItem.Name = "alternateEvenToolStripMenuItem";
			resources.ApplyResources(alternateEvenToolStripMenuItem, "alternateEvenToolStripMenuItem");
			alternateEvenToolStripMenuItem.Click += alternateEvenToolStripMenuItem_Click;
			// 
			// selectPatternToolStripMenuItem
			// 
			selectPatternToolStripMenuItem.Name = "selectPatternToolStripMenuItem";
			resources.ApplyResources(selectPatternToolStripMenuItem, "selectPatternToolStripMenuItem");
			selectPatternToolStripMenuItem.Click += selectPatternToolStripMenuItem_Click;
			// 
			// reorderToolStripMenuItem
			// 
			reorderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { orderByAscendingToolStripMenuItem, orderByDescendingToolStripMenuItem });
			reorderToolStripMenuItem.Name = "reorderToolStripMenuItem";
			resources.ApplyResources(reorderToolStripMenuItem, "reorderToolStripMenuItem");
			// 
			// orderByAscendingToolStripMenuItem
			// 
			orderByAscendingToolStripMenuItem.Name = "orderByAscendingToolStripMenuItem";
			resources.ApplyResources(orderByAscendingToolStripMenuItem, "orderByAscendingToolStripMenuItem");
			orderByAscendingToolStripMenuItem.Click += orderByAscendingToolStripMenuItem_Click;
			// 
			// orderByDescendingToolStripMenuItem
			// 
			orderByDescendingToolStripMenuItem.Name = "orderByDescendingToolStripMenuItem";
			resources.ApplyResources(orderByDescendingToolStripMenuItem, "orderByDescendingToolStripMenuItem");
			orderByDescendingToolStripMenuItem.Click += orderByDescendingToolStripMenuItem_Click;
			// 
			// bFore2BackAll
			// 
			resources.ApplyResources(bFore2BackAll, "bFore2BackAll");
			bFore2BackAll.ForeColor = Color.FromArgb(0, 64, 64);
			bFore2BackAll.FullTransfer = true;
			bFore2BackAll.Name = "bFore2BackAll";
			bFore2BackAll.NotifyingListBox = lsbSamplesForeground;
			bFore2BackAll.TransferDirection = LeftRightAlignment.Right;
			bFore2BackAll.UseVisualStyleBackColor = true;
			// 
			// lsbSamplesBackground
			// 
			lsbSamplesBackground.ContextMenuStrip = cmsSamples;
			resources.ApplyResources(lsbSamplesBackground, "lsbSamplesBackground");
			lsbSamplesBackground.DrawMode = DrawMode.OwnerDrawFixed;
			lsbSamplesBackground.FormattingEnabled = true;
			lsbSamplesBackground.HighlightBackColor = Color.FromArgb(16, 24, 24);
			lsbSamplesBackground.InterleavedRowsColor = SystemColors.Control;
			lsbSamplesBackground.LeftFullTransferButton = bBack2ForeAll;
			lsbSamplesBackground.LeftListBox = lsbSamplesForeground;
			lsbSamplesBackground.LeftTransferButton = bBack2Fore;
			lsbSamplesBackground.Name = "lsbSamplesBackground";
			lsbSamplesBackground.SelectionMode = SelectionMode.MultiExtended;
			lsbSamplesBackground.ItemsTransferred += lsbSamples_ItemsTransferred;
			lsbSamplesBackground.DrawItemHandling += drawItemHandling_handler;
			// 
			// bBack2ForeAll
			// 
			resources.ApplyResources(bBack2ForeAll, "bBack2ForeAll");
			bBack2ForeAll.ForeColor = Color.DarkCyan;
			bBack2ForeAll.FullTransfer = true;
			bBack2ForeAll.Name = "bBack2ForeAll";
			bBack2ForeAll.NotifyingListBox = lsbSamplesBackground;
			bBack2ForeAll.UseVisualStyleBackColor = true;
			// 
			// bBack2Fore
			// 
			resources.ApplyResources(bBack2Fore, "bBack2Fore");
			bBack2Fore.ForeColor = Color.FromArgb(0, 144, 144);
			bBack2Fore.Name = "bBack2Fore";
			bBack2Fore.NotifyingListBox = lsbSamplesBackground;
			bBack2Fore.UseVisualStyleBackColor = true;
			// 
			// lbSamplesBackground
			// 
			lbSamplesBackground.BackColor = SystemColors.ControlLight;
			lbSamplesBackground.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(lbSamplesBackground, "lbSamplesBackground");
			lbSamplesBackground.ForeColor = Color.FromArgb(64, 64, 64);
			lbSamplesBackground.Name = "lbSamplesBackground";
			// 
			// lbSamplesForeground
			// 
			lbSamplesForeground.BackColor = SystemColors.ControlLight;
			lbSamplesForeground.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(lbSamplesForeground, "lbSamplesForeground");
			lbSamplesForeground.Name = "lbSamplesForeground";
			// 
			// gbChannels
			// 
			gbChannels.Controls.Add(tlpChannels);
			resources.ApplyResources(gbChannels, "gbChannels");
			gbChannels.Name = "gbChannels";
			gbChannels.TabStop = false;
			// 
			// tlpChannels
			// 
			resources.ApplyResources(tlpChannels, "tlpChannels");
			tlpChannels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpChannels.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
			tlpChannels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpChannels.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tlpChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpChannels.Controls.Add(panelChannels, 1, 1);
			tlpChannels.Controls.Add(lsbChannel2, 2, 1);
			tlpChannels.Controls.Add(label1, 2, 0);
			tlpChannels.Controls.Add(label3, 0, 0);
			tlpChannels.Controls.Add(lsbChannel1, 0, 1);
			tlpChannels.Name = "tlpChannels";
			// 
			// panelChannels
			// 
			panelChannels.Controls.Add(bCh1ToCh2);
			panelChannels.Controls.Add(bCh2ToCh1All);
			panelChannels.Controls.Add(bCh1ToCh2All);
			panelChannels.Controls.Add(bCh2ToCh1);
			resources.ApplyResources(panelChannels, "panelChannels");
			panelChannels.Name = "panelChannels";
			// 
			// bCh1ToCh2
			// 
			resources.ApplyResources(bCh1ToCh2, "bCh1ToCh2");
			bCh1ToCh2.ForeColor = Color.Maroon;
			bCh1ToCh2.Name = "bCh1ToCh2";
			bCh1ToCh2.NotifyingListBox = lsbChannel1;
			bCh1ToCh2.TransferDirection = LeftRightAlignment.Right;
			bCh1ToCh2.UseVisualStyleBackColor = true;
			// 
			// lsbChannel1
			// 
			lsbChannel1.ContextMenuStrip = cmsSamples;
			resources.ApplyResources(lsbChannel1, "lsbChannel1");
			lsbChannel1.DrawMode = DrawMode.OwnerDrawFixed;
			lsbChannel1.FormattingEnabled = true;
			lsbChannel1.HighlightBackColor = Color.FromArgb(16, 48, 16);
			lsbChannel1.InterleavedRowsColor = SystemColors.Control;
			lsbChannel1.Name = "lsbChannel1";
			lsbChannel1.RightFullTransferButton = bCh1ToCh2All;
			lsbChannel1.RightListBox = lsbChannel2;
			lsbChannel1.RightTransferButton = bCh1ToCh2;
			lsbChannel1.SelectionMode = SelectionMode.MultiExtended;
			lsbChannel1.ItemsTransferred += lsbSamples_ItemsTransferred;
			lsbChannel1.DrawItemHandling += drawItemHandling_handler;
			// 
			// bCh1ToCh2All
			// 
			resources.ApplyResources(bCh1ToCh2All, "bCh1ToCh2All");
			bCh1ToCh2All.ForeColor = Color.FromArgb(169, 0, 0);
			bCh1ToCh2All.FullTransfer = true;
			bCh1ToCh2All.Name = "bCh1ToCh2All";
			bCh1ToCh2All.NotifyingListBox = lsbChannel1;
			bCh1ToCh2All.TransferDirection = LeftRightAlignment.Right;
			bCh1ToCh2All.UseVisualStyleBackColor = true;
			// 
			// lsbChannel2
			// 
			lsbChannel2.ContextMenuStrip = cmsSamples;
			resources.ApplyResources(lsbChannel2, "lsbChannel2");
			lsbChannel2.DrawMode = DrawMode.OwnerDrawFixed;
			lsbChannel2.FormattingEnabled = true;
			lsbChannel2.HighlightBackColor = Color.FromArgb(48, 16, 16);
			lsbChannel2.InterleavedRowsColor = SystemColors.Control;
			lsbChannel2.LeftFullTransferButton = bCh2ToCh1All;
			lsbChannel2.LeftListBox = lsbChannel1;
			lsbChannel2.LeftTransferButton = bCh2ToCh1;
			lsbChannel2.Name = "lsbChannel2";
			lsbChannel2.SelectionMode = SelectionMode.MultiExtended;
			lsbChannel2.ItemsTransferred += lsbSamples_ItemsTransferred;
			lsbChannel2.DrawItemHandling += drawItemHandling_handler;
			// 
			// bCh2ToCh1All
			// 
			resources.ApplyResources(bCh2ToCh1All, "bCh2ToCh1All");
			bCh2ToCh1All.ForeColor = Color.FromArgb(0, 148, 0);
			bCh2ToCh1All.FullTransfer = true;
			bCh2ToCh1All.Name = "bCh2ToCh1All";
			bCh2ToCh1All.NotifyingListBox = lsbChannel2;
			bCh2ToCh1All.UseVisualStyleBackColor = true;
			// 
			// bCh2ToCh1
			// 
			resources.ApplyResources(bCh2ToCh1, "bCh2ToCh1");
			bCh2ToCh1.ForeColor = Color.Green;
			bCh2ToCh1.Name = "bCh2ToCh1";
			bCh2ToCh1.NotifyingListBox = lsbChannel2;
			bCh2ToCh1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			label1.BackColor = SystemColors.ControlLight;
			label1.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(label1, "label1");
			label1.ForeColor = Color.FromArgb(96, 0, 0);
			label1.Name = "label1";
			// 
			// label3
			// 
			label3.BackColor = SystemColors.ControlLight;
			label3.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(label3, "label3");
			label3.ForeColor = Color.FromArgb(0, 64, 0);
			label3.Name = "label3";
			// 
			// bLoad
			// 
			resources.ApplyResources(bLoad, "bLoad");
			bLoad.DialogResult = DialogResult.OK;
			bLoad.Name = "bLoad";
			bLoad.UseVisualStyleBackColor = true;
			// 
			// bCancel
			// 
			resources.ApplyResources(bCancel, "bCancel");
			bCancel.DialogResult = DialogResult.Cancel;
			bCancel.Name = "bCancel";
			bCancel.UseVisualStyleBackColor = true;
			// 
			// docControl
			// 
			docControl.ContainerControl = this;
			docControl.CustomID = "prean-custom-channelselector";
			docControl.DefocusMargin = new Padding(3);
			docControl.DocTitle.English = "Channel Selection";
			docControl.DocTitle.Portuguese = "Seleção de Canais (Channels)";
			docControl.DocumentPath = "refguide/preanalysis/prean-custom";
			var docElement1 = new DocLegend();
			var docElement2 = new DocLegend();
			var docElement3 = new DocLegend();
			var docElement4 = new DocLegend();
			var docElement5 = new DocLegend();
			docElement1.AssociatedControl = null;
			docElement1.Description.English = "List of columns representing the main part of the detected values";
			docElement1.Description.Portuguese = "Lista de colunas representando a porção principal dos valores detectados";
			docElement1.Height = 332;
			docElement1.LabelBorderColor = Color.White;
			docElement1.Name = null;
			docElement1.Title.English = "Foreground channel";
			docElement1.Title.Portuguese = "Canal principal";
			docElement1.Width = 160;
			docElement1.X = 27;
			docElement1.Y = 57;
			docElement2.AssociatedControl = null;
			docElement2.Description.English = "List of columns representing the background part of the detected values";
			docElement2.Description.Portuguese = "Lista de colunas representando a porção de fundo dos valores detectados";
			docElement2.Height = 332;
			docElement2.LabelBorderColor = Color.White;
			docElement2.Name = null;
			docElement2.Title.English = "Background channel";
			docElement2.Title.Portuguese = "Canal de fundo";
			docElement2.Width = 160;
			docElement2.X = 229;
			docElement2.Y = 57;
			docElement3.AssociatedControl = null;
			docElement3.Description.English = "List of columns that belong the channel 1 of their corresponding samples";
			docElement3.Description.Portuguese = "Lista de colunas que pertencem ao canal 1 de suas amostras correspondentes";
			docElement3.Height = 332;
			docElement3.LabelBorderColor = Color.White;
			docElement3.Name = null;
			docElement3.Title.English = "Channel 1";
			docElement3.Title.Portuguese = "Canal 1 (Channel 1)";
			docElement3.Width = 160;
			docElement3.X = 413;
			docElement3.Y = 57;
			docElement4.AssociatedControl = null;
			docElement4.Description.English = "List of columns that belong the channel 2 of their corresponding samples";
			docElement4.Description.Portuguese = "Lista de colunas que pertencem ao canal 2 de suas amostras correspondentes";
			docElement4.Height = 332;
			docElement4.LabelBorderColor = Color.White;
			docElement4.Name = null;
			docElement4.Title.English = "Channel 2";
			docElement4.Title.Portuguese = "Canal 2 (Channel 2)";
			docElement4.Width = 160;
			docElement4.X = 615;
			docElement4.Y = 57;
			docElement5.AssociatedControl = null;
			docElement5.Description.English = "Applies the channels defines and redirects to the treatment options";
			docElement5.Description.Portuguese = "Aplica as definições de canais e redireciona às opções de tratamento";
			docElement5.Height = 32;
			docElement5.LabelBorderColor = Color.White;
			docElement5.Name = null;
			docElement5.Redirect.Target = typeof(GEAP.Forms.Dialog.RawTreatment.TreatmentLimmaSingle);
			docElement5.Title.English = "Load";
			docElement5.Title.Portuguese = "Carregar";
			docElement5.Width = 104;
			docElement5.X = 292;
			docElement5.Y = 408;
			docControl.Elements.Add(docElement1);
			docControl.Elements.Add(docElement2);
			docControl.Elements.Add(docElement3);
			docControl.Elements.Add(docElement4);
			docControl.Elements.Add(docElement5);
			docControl.Remarks.English = resources.GetString("resource.English");
			docControl.Remarks.Portuguese = resources.GetString("resource.Portuguese");
			docControl.RemarksBelowFigure = true;
			// 
			// ChannelSelectDialog
			// 
			AcceptButton = bLoad;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = bCancel;
			Controls.Add(splitContainer);
			Controls.Add(bCancel);
			Controls.Add(bLoad);
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ChannelSelectDialog";
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			splitContainer.ResumeLayout(false);
			gbForeBackGround.ResumeLayout(false);
			tlpForeBack.ResumeLayout(false);
			panelForeBack.ResumeLayout(false);
			cmsSamples.ResumeLayout(false);
			gbChannels.ResumeLayout(false);
			tlpChannels.ResumeLayout(false);
			panelChannels.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(docControl)).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
