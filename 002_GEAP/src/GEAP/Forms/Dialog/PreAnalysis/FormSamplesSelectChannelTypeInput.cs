namespace GEAP.Forms.Dialog.PreAnalysis;

using GEAP.Classes.Base.Documentation;

using GeapCommon.Extensions;
using static GeapCommon.Extensions.Collections;
using GeapCommon.Extensions.Math;

using GeapSDK.Arffing;
using GeapSDK.Language;
using GeapSDK.Mathematics;
using GeapSDK.Mathematics.Values;

using GeapUI.Controls;
using GeapUI.Controls.ImageButtons;
using GEAP.StaticMethods.Extensions;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Representa uma janela para selecionar os tipos de canais nas amostra.
/// </summary>
public partial class ChannelSelectDialog : DialogFormBase, IDocProvider
{
	#region Construtores

	/// <summary>
	/// Inicializa uma instância de <see cref="ChannelSelectDialog"/>.
	/// </summary>
	/// <param name="samples"> Coleção inicial de amostras disponíveis para uso. </param>
	public ChannelSelectDialog(IEnumerable<string> samples) : this()
	{
		// Each list gets its own copy of the samples. Foreground and channel 1 both start with the
		// full set, while background and channel 2 stay empty from the chained constructor.
		_samplesForeground = new(samples.ToList());
		_samplesChannel1 = new(samples.ToList());

		// Binding has to wait until the chained constructor has run InitializeComponent, because
		// the list boxes do not exist before that.
		lsbSamplesForeground.BindToSource(_samplesForeground);
		lsbSamplesBackground.BindToSource(_samplesBackground);

		lsbChannel1.BindToSource(_samplesChannel1);
		lsbChannel2.BindToSource(_samplesChannel2);
	}

	/// <summary>
	/// Inicializa uma instância de <see cref="ChannelSelectDialog"/>.
	/// </summary>
	internal ChannelSelectDialog()
	{
		// All four lists are created here so the designer path also gets empty lists rather than
		// null, and the count checks never dereference null.
		_samplesForeground = new();
		_samplesBackground = new();

		_samplesChannel1 = new();
		_samplesChannel2 = new();

		// One brush and one pen are reused for every item drawn. Their colors are reassigned per
		// list box, and both are released in dispose.
		_brush = new SolidBrush(Color.White);
		_pen = new Pen(Color.Black);

		Disposed += dispose;

		InitializeComponent();

		// In the designer none of the runtime wiring below runs, so FocusedSamplesListBox stays
		// null there.
		if (DesignMode || ControlsUsage.IsDesignMode(this))
		{
			return;
		}

		// This gives the menu and sort handlers a target before any list box has received focus.
		FocusedSamplesListBox = lsbSamplesForeground;

		// KeyDown and KeyUp share one handler so the menu caption follows a modifier both when it
		// is pressed and when it is released.
		cmsSamples.KeyDown += cmsSamples_KeyUp;
		cmsSamples.KeyUp += cmsSamples_KeyUp;

		selectToolStripMenuItem.DropDown.KeyDown += cmsSamples_KeyUp;
		selectToolStripMenuItem.DropDown.KeyUp += cmsSamples_KeyUp;

		// Closed uses the same refresh as Opened, so the caption is rebuilt from the modifiers
		// held at that moment.
		selectToolStripMenuItem.DropDown.Opened += selectToolStripMenuItem_DropDown_Opened;
		selectToolStripMenuItem.DropDown.Closed += selectToolStripMenuItem_DropDown_Opened;
	}

	#endregion Construtores

	#region Propriedades

	/// <summary>
	/// Obtém se uma das caixas de listagem é válida para carregamento.
	/// </summary>
	public bool CanLoadSamples
	{
		get
		{
			// Foreground is required, and background is optional but must match foreground in
			// count when present. Channel 1 and channel 2 follow the same rule.
			bool samplesForeGroundValid = _samplesForeground.Count != 0;
			bool samplesBackGroundValid = _samplesBackground.Count == 0 || _samplesForeground.Count == _samplesBackground.Count;

			bool samplesChannel1Valid = _samplesChannel1.Count != 0;
			bool samplesChannel2Valid = _samplesChannel2.Count == 0 || _samplesChannel1.Count == _samplesChannel2.Count;

			// && binds tighter than ||. Either background and channel 2 are both empty, or channel
			// 2 must differ in order and content from both background and foreground. Example:
			// fore [a,b], back [c,d], ch1 [a,c], ch2 [c,d] fails because ch2 equals back.
			bool samplesForeChannelsValid = _samplesBackground.Count == 0 && _samplesChannel2.Count == 0
				|| !_samplesBackground.SequenceEqual(_samplesChannel2) && !_samplesForeground.SequenceEqual(_samplesChannel2);

			return samplesForeGroundValid && samplesBackGroundValid && samplesChannel1Valid && samplesChannel2Valid && samplesForeChannelsValid;
		}
	}

	/// <summary>
	/// Obtém se as amostras são compostas de principal/background.
	/// </summary>
	public bool HasBackground => _samplesForeground.Count != 0 && _samplesForeground.Count == _samplesBackground.Count;

	/// <summary>
	/// Obtém se as amostras são compostas de canais 1/2.
	/// </summary>
	public bool IsDualChannel => _samplesChannel1.Count != 0 && _samplesChannel1.Count == _samplesChannel2.Count;

	/// <summary>
	/// Obtém a lista readonly de amostras de background.
	/// </summary>
	public IReadOnlyList<string> SamplesBackground => _samplesBackground;

	/// <summary>
	/// Obtém a lista readonly de amostras de channel 1.
	/// </summary>
	public IReadOnlyList<string> SamplesChannel1 => _samplesChannel1;

	/// <summary>
	/// Obtém a lista readonly de amostras de channel 2.
	/// </summary>
	public IReadOnlyList<string> SamplesChannel2 => _samplesChannel2;

	/// <summary>
	/// Obtém a lista readonly de amostras de foreground.
	/// </summary>
	public IReadOnlyList<string> SamplesForeground => _samplesForeground;

	#endregion Propriedades

	#region Campos

	/// <summary>
	/// Lista de amostras de background.
	/// </summary>
	private readonly BindingList<string> _samplesBackground;

	/// <summary>
	/// Lista de amostras de channel 1.
	/// </summary>
	private readonly BindingList<string> _samplesChannel1;

	/// <summary>
	/// Lista de amostras de channel 2.
	/// </summary>
	private readonly BindingList<string> _samplesChannel2;

	/// <summary>
	/// Lista de amostras de foreground.
	/// </summary>
	private readonly BindingList<string> _samplesForeground;

	#endregion Campos

	#region Propriedades

	/// <summary>
	/// Obtém a lista que receberá as seleções de índices.
	/// </summary>
	protected BindingListBox FocusedSamplesListBox
	{
		get;
		private set;
	}

	#endregion Propriedades

	#region Métodos

	/// <summary>
	/// Evento de carregamento da janela.
	/// </summary>
	/// <param name="e"> Argumentos do evento. </param>
	protected override void OnLoad(EventArgs e)
	{
		// A disabled list box never becomes the target of the selection menu.
		void focusLsbEvent(object? s, EventArgs e2)
		{
			if (s is BindingListBox lsb && lsb.Enabled)
			{ FocusedSamplesListBox = lsb; }
		}

		base.OnLoad(e);

		if (DesignMode || ControlsUsage.IsDesignMode(this))
		{
			return;
		}

		foreach (var lsb in getListBoxes())
		{
			var ctl = (Control)lsb;
			// Removing before adding keeps a single subscription per list box if OnLoad runs
			// again.
			ctl.GotFocus -= focusLsbEvent;
			ctl.GotFocus += focusLsbEvent;
			ctl.KeyDown -= keyShortCut_KeyDown;
			ctl.KeyDown += keyShortCut_KeyDown;
		}
	}

	/// <summary>
	/// Seletor default de items de lista.
	/// </summary>
	/// <param name="item"> Item atual da lista. </param>
	/// <returns> O item atual. </returns>
	private static string defSortSelector(string item)
	{ return item; }

	/// <summary>
	/// Obtém uma string de operação de seleção de acordo com uma combinação de teclas.
	/// </summary>
	/// <param name="keys">Combinação de tecla e modificador.</param>
	/// <returns>Uma string de acordo com a operação realizada.</returns>
	private static string getModKeysAppendText(Keys keys)
	{
		// Any other combination, including no modifier or Alt, yields an empty suffix. Shift
		// yields " (Include)" in English.
		string text = "";
		switch (keys)
		{
			case Keys.Shift: text = LanguageManaging.Eng("Incluir", "Include"); break;

			case Keys.Control: text = LanguageManaging.Eng("Omitir", "Exclude"); break;

			case Keys.Control | Keys.Shift: text = LanguageManaging.Eng("Interseção", "Intersect"); break;
		}

		if (!text.IsNullOrEmpty()) { text = $" ({text})"; }

		return text;
	}

	/// <summary>
	/// Método que lida com o pressioanmento do CTRL+A para seleção global.
	/// </summary>
	/// <param name="sender">O objeto que envia a solicitação.</param>
	/// <param name="e">Informações sobre o evento.</param>
	private static void keyShortCut_KeyDown(object? sender, KeyEventArgs e)
	{
		// The Focused check keeps the shortcut limited to the list box that holds the keyboard
		// focus.
		if (sender is BindingListBox lsb && lsb.Focused && e.Control && e.KeyCode == Keys.A)
		{
			lsb.SelectItemsByIndex(Enumerable.Range(0, lsb.Items.Count));
		}
	}

	/// <summary>
	/// Evento de seleção dos itens em posição "par".
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"><see cref="EventArgs"/> do item.</param>
	private void alternateEvenToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// "Even" counts positions from one, so it takes indices 1, 3, 5… With 5 items it selects
		// indices 1 and 3.
		var smpIndexes = Enumerable.Range(0, FocusedSamplesListBox.Items.Count)
			.Where(i => i % 2 == 1);

		smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);

		FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
	}

	/// <summary>
	/// Evento de seleção dos itens em posição "ímpar".
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"><see cref="EventArgs"/> do item.</param>
	private void alternateOddToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// "Odd" counts positions from one, so it takes indices 0, 2, 4…
		var smpIndexes = Enumerable.Range(0, FocusedSamplesListBox.Items.Count)
			.Where(i => i % 2 == 0);

		smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);

		FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
	}

	/// <summary>
	/// Evento para lidar com algum pressionamento de teclas.
	/// </summary>
	/// <param name="s"><see cref="ContextMenuStrip"/> que acionou o evento.</param>
	/// <param name="e">Info do evento.</param>
	private void cmsSamples_KeyUp(object? s, KeyEventArgs e)
	{ updateSelectCmsText(e.Modifiers); }

	/// <summary>
	/// Evento acionado quando o <see cref="cmsSamples"/> se prepara à abertura.
	/// </summary>
	/// <param name="sender"><see cref="ContextMenuStrip"/> que solicitou a operação.</param>
	/// <param name="e">Argumentos do evento de solicitação.</param>
	private void cmsSamples_Opening(object? sender, CancelEventArgs e)
	{ if (sender is ContextMenuStrip cms && cms.SourceControl is BindingListBox lsbFrom) { FocusedSamplesListBox = lsbFrom; } }

	/// <summary>
	/// Evento que realiza limpeza dos recursos utilizados.
	/// </summary>
	/// <param name="sender">O objeto que envia a solicitação.</param>
	/// <param name="e">Informações sobre o evento.</param>
	private void dispose(object? sender, EventArgs e)
	{
		// Unsubscribing first keeps the handler from running a second time for the same instance.
		Disposed -= dispose;

		_brush?.Dispose();
		_pen?.Dispose();
	}

	/// <summary>
	/// Determina um modo personalizado de desenho de itens.
	/// </summary>
	/// <param name="sender">O objeto que envia a solicitação.</param>
	/// <param name="e">Informações sobre o evento.</param>
	private void drawItemHandling_handler(object? sender, DrawableListBox.DrawItemHandledEventArgs e)
	{
		if (sender is not BindingListBox lsb) { return; }

		// These are the fallback colors for any list box other than the four known ones.
		var (bgCircleFrom, fgCircleTo) = (Color.White, Color.Black);

		if (lsb == lsbSamplesForeground) { (bgCircleFrom, fgCircleTo) = (Color.GreenYellow, Color.DarkSlateGray); }
		else if (lsb == lsbSamplesBackground) { (bgCircleFrom, fgCircleTo) = (Color.FromArgb(64, 96, 16), Color.FromArgb(32, 32, 64)); }
		else if (lsb == lsbChannel1) { (bgCircleFrom, fgCircleTo) = (Color.FromArgb(0, 196, 0), Color.DarkGreen); }
		else if (lsb == lsbChannel2) { (bgCircleFrom, fgCircleTo) = (Color.FromArgb(196, 0, 0), Color.FromArgb(64, 0, 0)); }

		e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

		var circleBounds = new Rectangle(
			e.Bounds.X,
			e.Bounds.Y,
			6, 6);

		// The circle is centered vertically using integer division. With a 16 px row the offset is
		// 16/2 - 6/2 = 5, so it spans y+5 to y+11, starting 2 px from the left edge.
		circleBounds.Offset(2, e.Bounds.Height / 2 - circleBounds.Height / 2);

		(var brush, var pen) = (_brush, _pen);

		(brush.Color, pen.Color) = (bgCircleFrom, fgCircleTo);

		// The 10 px indent clears the circle, which ends at x+8.
		e.TextIndentation = 10;
		e.StringFormat.Trimming = StringTrimming.EllipsisPath;

		// The default item is drawn first so the circle is painted on top of the row background
		// and highlight.
		e.DefaultDrawItem();
		e.Graphics.FillEllipse(brush, circleBounds);
		e.Graphics.DrawEllipse(pen, circleBounds);

		e.Handled = true;
	}

	/// <summary>
	/// Obtém uma coleção que retorna os controles que lista as amostras.
	/// </summary>
	/// <returns>Coleção que retorna os controles que lista as amostras.</returns>
	private IEnumerable<BindingListBox> getListBoxes()
	{
		yield return lsbSamplesForeground;
		yield return lsbSamplesBackground;

		yield return lsbChannel1;
		yield return lsbChannel2;
	}

	/// <summary>
	/// <inheritdoc cref="includeIfShiftOrexcludeIfCtrl(IEnumerable{int}, Keys)"/>
	/// </summary>
	/// <param name="smpIndexes">
	///		<inheritdoc cref="includeIfShiftOrexcludeIfCtrl(IEnumerable{int}, Keys)"
	///			path="/param[@name='smpIndexes']"/>
	/// </param>
	/// <returns>
	///		<inheritdoc cref="includeIfShiftOrexcludeIfCtrl(IEnumerable{int}, Keys)"
	///		path="/returns"/>
	/// </returns>
	private IEnumerable<int> includeIfShiftOrexcludeIfCtrl(IEnumerable<int> smpIndexes)
	{ return includeIfShiftOrexcludeIfCtrl(smpIndexes, ModifierKeys); }

	/// <summary>
	/// Inclui ou exclui itens com base em teclas modificadoras (<see cref="Keys.Shift"/> e <see cref="Keys.Control"/>).
	/// </summary>
	/// <param name="smpIndexes">Índices referentes às amostras.</param>
	/// <param name="modKeys">
	///		Teclas modificadoras.
	///		<br/>
	///		Mantenha <see cref="ModifierKeys"/> para aguardar do usuário, ou
	///		mude para qualquer <see cref="Keys"/> para forçar um padrão de operação.
	/// </param>
	/// <returns>
	///		A se aplicar, itens excluídos das operações de atualização.
	///		<br/>
	///		Caso não, apenas retorna <paramref name="smpIndexes"/>.
	/// </returns>
	private IEnumerable<int> includeIfShiftOrexcludeIfCtrl(IEnumerable<int> smpIndexes, Keys modKeys)
	{
		// The input is materialized once so a lazy query is not re-enumerated. With no matching
		// modifier, the given indices replace the selection as they are.
		smpIndexes = smpIndexes.ToList();

		switch (modKeys)
		{
			case Keys.Shift:
				// Example with selected {0,1,2} and given {1,3}: Shift gives {0,1,2,1,3}, and the
				// duplicates are kept. Control gives {0,2}. Control+Shift gives {1}.
				smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().Concat(smpIndexes).ToList();
				break;

			case Keys.Control:
				smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().Except(smpIndexes).ToList();
				break;

			case Keys.Control | Keys.Shift:
				smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().Intersect(smpIndexes).ToList();
				break;
		}

		return smpIndexes;
	}

	/// <summary>
	/// Executa quando uma lista de amostra sofre modificações.
	/// </summary>
	/// <param name="sender">O objeto que aciona o evento.</param>
	/// <param name="e">Info do evento.</param>
	private void lsbSamples_ItemsTransferred(object? sender, BindingListBox.TransferredEventArgs e)
	{ bLoad.Enabled = CanLoadSamples; }

	/// <summary>
	/// Evento de seleção de ordenamento ascendente.
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"><see cref="EventArgs"/> do item.</param>
	private void orderByAscendingToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// Repainting is held off while the items are reordered.
		FocusedSamplesListBox.BeginUpdate();
		FocusedSamplesListBox.SortItems(defSortSelector, descending: false);
		FocusedSamplesListBox.EndUpdate();
	}

	/// <summary>
	/// Evento de seleção de ordenamento descendente.
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"><see cref="EventArgs"/> do item.</param>
	private void orderByDescendingToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		FocusedSamplesListBox.BeginUpdate();
		FocusedSamplesListBox.SortItems(defSortSelector, descending: true);
		FocusedSamplesListBox.EndUpdate();
	}

	/// <summary>
	/// Evento de seleção direta de todos os itens da <see cref="FocusedSamplesListBox"/>.
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"> Informações / argumentos do evento. </param>
	private void selectAllToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// Under Control this yields an empty selection, and under Control+Shift it keeps the
		// current selection.
		var smpIndexes = Enumerable.Range(0, FocusedSamplesListBox.Items.Count);
		smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);

		FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
	}

	/// <summary>
	/// Evento de seleção direta de todos os itensinversos da <see cref="FocusedSamplesListBox"/>.
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"><see cref="EventArgs"/> do item.</param>
	private void selectInverseToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// The current selection is snapshotted before it is replaced, because SelectedIndices
		// changes as soon as the selection changes.
		var smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().ToList();

		FocusedSamplesListBox.SelectItemsByIndex(Enumerable.Range(0, FocusedSamplesListBox.Items.Count).Except(smpIndexes));
	}

	/// <summary>
	/// Evento de seleção de itens por padrão.
	/// </summary>
	/// <param name="sender"><see cref="ToolStripMenuItem"/> que solicitou a operação.</param>
	/// <param name="e"><see cref="EventArgs"/> do item.</param>
	private void selectPatternToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// Modifiers are captured before the pattern dialog opens, since they are usually released
		// while it is shown. The same value drives both the title suffix and how the result is
		// combined.
		var startKeyMods = ModifierKeys;

		using var selectPatForm = new SampleSelectPatternForm(FocusedSamplesListBox.Items.OfType<string>());
		selectPatForm.Text += getModKeysAppendText(startKeyMods);

		if (selectPatForm.ShowDialog() == DialogResult.OK)
		{
			// Nothing changes unless the pattern dialog returns OK.
			FocusedSamplesListBox.SelectItemsByIndex(
				includeIfShiftOrexcludeIfCtrl(selectPatForm.SelectedIndexes, startKeyMods)
			);
		}
	}

	/// <summary>
	/// Evento executado quando o menu <see cref="selectToolStripMenuItem"/> é aberto.
	/// </summary>
	/// <param name="s">Origem do evento.</param>
	/// <param name="e">Argumentos do evento.</param>
	private void selectToolStripMenuItem_DropDown_Opened(object? s, EventArgs e)
	{ updateSelectCmsText(ModifierKeys); }

	/// <summary>
	/// Realiza modificações no texto do menu de seleção <see cref="selectToolStripMenuItem"/> para adquirir o informativo adequado.
	/// </summary>
	/// <param name="keys">Teclas pressionadas no momento.</param>
	private void updateSelectCmsText(Keys keys)
	{
		string modAppend = getModKeysAppendText(keys);
		selectToolStripMenuItem.Text = LanguageManaging.Eng("Selecionar", "Select") + modAppend;
	}

	/// <inheritdoc/>
	public DocControl PrimaryDocumentation => docControl;

	/// <inheritdoc/>
	public IEnumerable<DocControl> GetDocumentations()
	{
		yield return docControl;
	}

	#endregion Métodos
}
