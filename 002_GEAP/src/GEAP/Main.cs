/*
 * Builds and runs the application's borderless main window. The constructor steps through loading
 * saved settings, language, the R console and its parse handlers, fonts, the GUI, the file-type
 * and plugin managers, and an R package check, while keeping a splash screen's status text
 * current. Static properties expose the R console, session, fonts and managers to the rest of the
 * program. Closing the window saves settings, shuts down R and deletes the temp folder. Title-bar
 * handlers move the window through the OS on Windows and by hand elsewhere; key handlers open
 * debug and documentation tools.
 */
using Rext;
using GeapSDK.Language;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Base.TypeChecker;
using GEAP.Classes.Extensions;
using GEAP.Classes.Helpers;
using GEAP.Controls.Improved;
using GEAP.Forms;
using GEAP.Forms.Credits;
using GEAP.Pages.MainMenu;
using GEAP.Properties;
using GEAP.RMachinery;
using GEAP.RMachinery.Dialogs;
using GEAP.RMachinery.RObjects;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GeapUI.Paging;
using HtmlAgilityPack;
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GEAP {
	/// <summary>
	/// Janela principal do programa GEAP
	/// </summary>
	///
	internal partial class MainWindow : Form {
		#region Consts
		/// <summary>
		/// Sent together by the title-bar mouse-down handler, these make a press on the fake title
		/// bar look like a press on a real caption, so Windows itself moves the window.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION       = 0x2;
		private const int WS_SYSMENU      = 0x00080000;
		private const int WS_MINIMIZEBOX  = 0x00020000;
		/// <summary>
		/// Sent on right click with the cursor position to open the window's system menu there.
		/// </summary>
		private const int WM_POPUPSYSTEMMENU = 0x0313;
		#endregion
		/// <summary>
		/// Debug windows are kept so a second request reuses an open one instead of making another.
		/// </summary>
		private RDebug _rDebug;
		private UIDebugModeForm _uiDebugForm;
		/// <summary>
		/// Set by F3 and cleared once the next F9 picks a control under the cursor.
		/// </summary>
		private bool _askingForDebug;
		private static AnalysisSession _currentSession;
		/// <summary>
		/// Used only off Windows: while true, mouse moves reposition the window by the stored
		/// cursor-to-window offset.
		/// </summary>
		private bool _unixDragMode = false;
		private Size _unixMousePosDiff;

		#region Methods
		private void setCustomFonts() {
		}
		#endregion

		#region Properties
		/// <summary>
		/// Semblante de execução do TypeChecker, tal que propriedades de sessão inteira deveriam ser obtidas através deste.
		/// </summary>
		public static TypeCheckerForm CheckerApp { get; set; }
		/// <summary>
		/// True only when a checker form exists and is not disposed; a null CheckerApp gives null
		/// from the ?. chain, and ?? turns it into false.
		/// </summary>
		public static bool CheckerActive => !CheckerApp?.IsDisposed ?? false;
		/// <summary>
		/// Instância do <see href="https://stat.ethz.ch/R-manual/R-devel/library/base/html/connections.html">Console de Linguagem R</see>, tal que todos os comandos R sejam dados por ela.
		/// </summary>
		public static RGeapConsole RConsole { get; private set; }
		/// <summary>
		/// Provê acesso à sessão de arquivos do GEAP atual.
		/// <br></br>
		/// Não pode ser vazia (null).
		/// </summary>
		public static AnalysisSession CurrentSession {
			// Created lazily on first read, so callers never get null unless they assign null
			// themselves.
			get => _currentSession ?? (_currentSession = new AnalysisSession());
			set => _currentSession = value;
		}
		/// <summary>
		/// Provê fontes customizadas do GEAP, disponíveis para as <see cref="PageControl"/> somente.
		/// </summary>
		public static CustomFontFamily CustomFonts { get; set; }
		public static FileTypeManager FileTypeManager { get; set; }
		public static PluginManager PluginManager { get; set; }
		protected System.Configuration.Configuration CurrentConfig { get; private set; }
		protected System.Configuration.KeyValueConfigurationCollection CurrentSettings { get; private set; }
		#endregion

		#region Constructors
		#region Public
		public MainWindow(Forms.Credits.SplashScreen splashScreen, bool disposeSplashAfter = true) {
			if (DesignMode) { InitializeComponent(); return; };
			// Holds the current startup step so the error box can say where loading failed.
			string status = LanguageManaging.Eng("AntesDeCarregar","BeforeLoadBug");
			try {
				if (splashScreen == null) 
					splashScreen = new SplashScreen();

				if (!splashScreen.Visible)
					splashScreen.Show();
				
				splashScreen.Status = status = LanguageManaging.Eng("Carregando configurações",
				                                                    "Loading configurations");
				// Runs first because the language handler below reads its index from
				// Settings.Default, which this call fills from the config file.
				loadConfigs();
				splashScreen.Status = status = LanguageManaging.Eng("Definindo idiomas",
				                                                    "Setting languages");
				LanguageManaging.InitializingLanguage += initializingLanguage;
				LanguageManaging.SettingLanguage      += settingLanguage;
				LanguageManaging.InitializeLanguage();

				splashScreen.Status = status = LanguageManaging.Eng("Inicializando o R",
				                                                    "Starting R");
				// The console must exist before initializeRConfigs and before the package check,
				// both of which talk to R.
				RConsole = new RGeapConsole() { WorkingDirectory = Directories.RDefinesDir };
				RConsole.Start(Directories.RDirExe);
				
				splashScreen.Status = status = LanguageManaging.Eng("Processando configurações do R",
				                                                    "Processing R configuration");
				initializeRConfigs(); //Precisa que RConsole esteja criado.


				splashScreen.Status = status = LanguageManaging.Eng("Carregando fontes",
				                                                    "Loading fonts");

				setCustomFonts();

				splashScreen.Status = status = LanguageManaging.Eng("Inicializando interface gráfica",
				                                                    "Initializing GUI");
				


				_backImage = Resources.MainBackground;
				// These styles and AllowTransparency are set before InitializeComponent so the
				// designer's controls are built on a form that already paints its background
				// transparently.
				SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
				AllowTransparency = true;
				InitializeComponent();
				initializeBackColor();

				//Inicializa Página Inicial
				pageControl.SetPage(new MainMenuPage(LanguageManaging.Eng("Menu Inicial", "Main Menu"),"Menu", pageControl));
				// Needs pageControl, so it can only come after InitializeComponent.
				FileTypeManager = new FileTypeManager(Directories.DataDir+"typecheck/", pageControl);
				PluginManager = new PluginManager();
				
				splashScreen.Status = status = LanguageManaging.Eng("Carregando pacotes do R",
				                                                    "Loading R packages");
				checkStartingPackages(splashScreen);

				splashScreen.Status = status = LanguageManaging.Eng("Carregando plugins",
				                                                    "Loading plugins");

				
				PluginManager.SearchForPlugins();
			} catch (Exception e) {
				// Shows the exception, its inner message if any, and the step from status, then
				// ends the message loop; the window is not usable after this.
				MessageBox.Show($"{e.Message}\n{e.InnerException?.Message}\nStatus: \"{status}\"",
				                $"{e.GetType().Name}",
				                MessageBoxButtons.OK, MessageBoxIcon.Error
				               );
				Application.Exit();
                
				
			} finally {
				// Runs on success and failure alike, so the splash never outlives startup when
				// asked to be disposed.
				if (disposeSplashAfter) splashScreen?.Dispose();
			}
		}

		/// <summary>
		/// Passing null makes the main constructor create and show its own splash screen.
		/// </summary>
		public MainWindow() : this(null) { } //Nunca será usado, no caso do splshScreen.


		public void SetOverview(object sender, System.ComponentModel.DoWorkEventArgs e) { }
		#endregion
		#region Private
		private void checkStartingPackages(Form topMostForm) {
			var installed = RCommands.GetRPackages();
			// Set difference: required packages not in the installed list. For example, required
			// {A, B, C} and installed {A, C} give missing {B}.
			var missing = InternalOptions.AllowedAssays.RequiredRPackages.Except(installed).ToArray();
			if (missing.Any()) {
				var s = string.Join(", ", missing);
				// Lowered so the warning box is not hidden behind the topmost splash screen.
				topMostForm.TopMost = false;
				LocalMethods.ShowGenericWarning(
					LanguageManaging.Eng("Na instalação atual do R, estão faltando os seguintes pacotes:\n" +
					                     s +
					                     "\n\n" +
					                     "Estes pacotes precisam ser instalados para garantir o funcionamento básico do GEAP.",
										 "There are missing packages in current R version:\n" +
					                     s +
					                     "\n\n" +
					                     "These packages must be installed to enable the basic behaviors in GEAP."),
					LanguageManaging.Eng("Faltam Pacotes do R", "Missing Packages")
				);
			}
		}
		#endregion

		#region Initializing
		private void initializingLanguage(ref SupportedLanguages language) {
			// The saved integer index is cast straight to the enum, so it must match a
			// SupportedLanguages value.
			language = (SupportedLanguages) Settings.Default.LanguageIndex;
		}

		private void initializeBackColor() {
			bool win = Compatibility.IsWindows;
			// On Windows magenta is used as the TransparencyKey, so areas painted magenta become
			// see-through; elsewhere Transparent is used for both.
			BackColor             = win ? Color.Magenta : Color.Transparent;
			TransparencyKey       = win ? Color.Magenta : Color.Transparent;
			bTitleBar.BackColor   = Color.Transparent;
		}

		private void initializeRConfigs() {
			RConsole.UpdateLanguage(LanguageManaging.CurrentTwoLetterLanguage);
			#region RObject Plugins
			
			// Gets the multi-factor type's parse handler and R class names and registers them on
			// the console, so R values of that class can be turned into .NET objects.
			RMultiFactor.GetDefaultDelegate(out var handler,out var toRClassName,out var valueTypeFullRName);
			RConsole.AddRObjectParseHandler(toRClassName,valueTypeFullRName,handler);
			#endregion
		}
		#endregion

        private void settingLanguage(ref SupportedLanguages language) {
			// Mirrors initializingLanguage: the enum is stored as its integer index.
			Settings.Default.LanguageIndex = (int) language;
		}

		#region Events
		private void MainWindow_Load(object sender, EventArgs e) {
			// Off Windows the title buttons' image lists are drawn by hand on each paint.
			if (!Compatibility.IsWindows) {
				bExit.Paint += onPaintTopIcon;
				bMinimize.Paint += onPaintTopIcon;
			}
		}

		private void onPaintTopIcon(object sender, PaintEventArgs pe) {
			if (sender is ButtonBase b) {
				// Draws the button's current ImageIndex image at its top-left corner.
				b.ImageList?.Draw(pe.Graphics, b.ClientRectangle.Location, b.ImageIndex);
			}
		}

		private void saveConfigs() {
			try {
				// Any failure to write or refresh the config is swallowed, so closing goes on even
				// when settings cannot be saved.
				CurrentConfig.Save();
				ConfigurationManager.RefreshSection(CurrentConfig.AppSettings.SectionInformation.Name);
			} catch { }
		}

		private void loadConfigs() {
			// Get the current configuration file.
			CurrentConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			CurrentSettings = CurrentConfig.AppSettings.Settings;
			try {
				// Maps each setting name to its type so the string values in appSettings can be
				// converted back to typed values.
				var propertyTypes = Settings.Default.Properties.Cast<System.Configuration.SettingsProperty>().ToDictionary(x => x.Name, x => x.PropertyType);
				foreach (KeyValueConfigurationElement item in CurrentSettings) {
					// Config keys without a matching setting are ignored.
					if (propertyTypes.ContainsKey(item.Key)) {
						var converter = System.ComponentModel.TypeDescriptor.GetConverter(propertyTypes[item.Key]);
						Settings.Default[item.Key] = converter.ConvertFromString(item.Value);
					}
				}
			} catch (ArgumentNullException ane) { } catch (ConfigurationErrorsException cee) { } catch (NotSupportedException nse) { }
			// From here on, each setting change is copied into appSettings as a string; a key not
			// yet present is added, and a null value is stored as an empty string.
			Settings.Default.SettingChanging += (s, e) => {
				if (CurrentSettings[e.SettingName] == null)
					CurrentSettings.Add(e.SettingName, e.NewValue?.ToString() ?? "");
				else CurrentSettings[e.SettingName].Value = e.NewValue?.ToString() ?? "";
			};
			Settings.Default.PropertyChanged += (s, e) => { // Configurations' 'Restore all' (Settings.Reset) changes values without SettingChanging
				if (CurrentSettings[e.PropertyName] != null)
					CurrentSettings[e.PropertyName].Value = Settings.Default[e.PropertyName]?.ToString() ?? "";
			};
		}

		/// <summary>
		/// Conditional("DEBUG"): calls to this method are removed from builds without DEBUG
		/// defined.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		private void attachDebugMouseHook()
		{
			var menu = new ContextMenuStrip();
			var testDebugUI = new ToolStripMenuItem("Print This") {ShortcutKeys = Keys.Control|Keys.Shift|Keys.W};
			testDebugUI.Click += (s, e) => this.savePrintScreen();
			menu.Items.Add(testDebugUI);
			ContextMenuStrip = menu;
			ContextMenuStripChanged += (s,e) => {
				Console.WriteLine("Mudou aqui");
			};

			
		}


		private void debugUISeqHandler(object s, EventArgs e)
		{
			if (_askingForDebug)
			{
				var p = PointToClient(Cursor.Position);
				uiDebugTest(p);
			}
			// Cleared whether or not a test ran, so one F9 ends the request.
			_askingForDebug = false;
		}

		private void MainWindow_FormClosing(object sender, FormClosingEventArgs e) {
			Text = LanguageManaging.Eng("Fechando o GEAP...", "Closing GEAP...");
			// The window is hidden at once while the slower cleanup in FormClosed runs.
			Hide();
		}

		private void MainWindow_FormClosed(object sender, FormClosedEventArgs e) {
			saveConfigs();
			//Finalize componentes
			GC.Collect(); GC.WaitForPendingFinalizers();
			if (RConsole != null)
			{
				RCommands.CloseAllStreams();
				RCommands.UnloadAllLoadedPackages();
				RConsole.Dispose();
			}

			// Deleted last, after R has closed its streams.
			Directories.DeleteDirectory(Directories.TempDir);
		}

		private void Janela_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				// ReleaseCapture frees the mouse so the WM_NCLBUTTONDOWN below can start the OS's
				// own window drag.
				if (Compatibility.IsWindows) NativeMethods.ReleaseCapture();
				else 
				{
					var mouse = Cursor.Position;
					// Stores the cursor's offset from the window corner. For example, window at
					// (100,50) and cursor at (130,60) give (30,10); MouseMove then keeps that
					// offset.
					_unixMousePosDiff = new Size(mouse.X - Location.X,mouse.Y - Location.Y);
					_unixDragMode = true;
				}
				NativeMethods.SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
				return;
			} 
			if (e.Button == MouseButtons.Right) {
				// Packs X in the low 16 bits and Y in the high 16 bits. For example, X=100 and
				// Y=200 give 100 + 200*65536 = 13107300.
				int lParam = MousePosition.X + (MousePosition.Y * 0x10000);
				NativeMethods.SendMessage(
					this.Handle, WM_POPUPSYSTEMMENU, IntPtr.Zero,                                                         (IntPtr) lParam
				);
			}
		}

		private void Janela_MouseUp(object sender, MouseEventArgs e) => _unixDragMode = false;

		private void Janela_MouseMove(object sender, MouseEventArgs e) {
			if (_unixDragMode) {
				var loc = Cursor.Position;
				// Cursor minus stored offset: with offset (30,10) and cursor at (200,100), the
				// window moves to (170,90).
				var dif = Point.Subtract(loc, _unixMousePosDiff);
				Location = dif;
				Update();
			}
		}
		

		private void titleBarIconMouseEnter(object sender, EventArgs e) {
			// Image lists hold normal, hover and pressed images at indexes 0, 1 and 2; mouse enter
			// and release show hover.
			if (((Button) sender).ImageList != null) ((Button) sender).ImageIndex = 1;
		}

		private void titleBarIconMouseLeave(object sender, EventArgs e) {
			if (((Button) sender).ImageList != null) ((Button) sender).ImageIndex = 0;
		}

		private void titleBarIconMouseDown(object sender, MouseEventArgs e) {
			if (((Button) sender).ImageList != null) ((Button) sender).ImageIndex = 2;
		}

		private void titleBarIconMouseUp(object sender, MouseEventArgs e) {
			if (((Button) sender).ImageList != null) ((Button) sender).ImageIndex = 1;
		}

		private void bExit_Click(object sender, EventArgs e) {
			// Close, not Application.Exit, so FormClosed runs its cleanup on every platform.
			Close(); // Mono's Application.Exit raises no FormClosed, where the settings are saved and R and the temp folder are ended
		}

		private void bMinimize_Click(object sender, EventArgs e) {
			WindowState = FormWindowState.Minimized;
		}

		protected override void OnPaintBackground(PaintEventArgs e) {
			base.OnPaintBackground(e);
			// Drawn at its own size from the origin, over the base background.
			if (_backImage != null)
				e.Graphics.DrawImage(_backImage, 0, 0, _backImage.Width, _backImage.Height);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams baseParams = base.CreateParams;

				// Overwrites the base style rather than adding to it, so the borderless window
				// keeps only a system menu and a minimize box.
				baseParams.Style = WS_MINIMIZEBOX | WS_SYSMENU;    

				return baseParams;
			}
		}
		

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			Keys modifiers = e.KeyData;
			
			// Matches the whole KeyData, so a shortcut fires only with exactly its listed
			// modifiers. KeyPreview lets the form see keys before its child controls.
			switch ((int)modifiers)
			{
				case (int)(Keys.Control | Keys.D): //Ctrl+D
					rDebugToggle();
					break;
				case (int)Keys.F3:
					uiDebugAsk();
					break;
				case (int)Keys.F9:
				{
					if (_askingForDebug)
						debugUISeqHandler(this, e);
					break;
				}
				case (int)(Keys.Shift | Keys.F3): //Shift+F3
					saveDocumentation();
					break;
				
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F8) {
				// F8 and Ctrl+D are caught here too, before child controls can consume them.
				savePrintScreen();
			}
			else if (keyData == (Keys.Control | Keys.D)) //Ctrl+D
				rDebugToggle();
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void rDebugToggle() {
			// Opens a new debug window only when none exists or the last was closed; otherwise
			// brings the open one forward.
			if (_rDebug == null || _rDebug.IsDisposed) {
				_rDebug = new RDebug();
				_rDebug.Show();
			} else _rDebug.BringToFront();
		}
		
		[System.Diagnostics.Conditional("DEBUG")]
		private void uiDebugAsk()
		{
			if (DesignMode) return;
			_askingForDebug = true;
			Cursor.Current  = Cursors.UpArrow;
			
		}
		private void uiDebugTest(Point location)
		{
			if (!_askingForDebug) return;
			
			// Returns when no visible child lies under the point, leaving the request open.
			if (this.FindChildFromClientPoint(location
											 ,GetChildAtPointSkip.Invisible
											 ) is var ctrl && ctrl == null) return;

			
			Cursor.Current = Cursors.Default;
			_askingForDebug = false;
			try
			{
				if (_uiDebugForm == null || _uiDebugForm.IsDisposed)
					_uiDebugForm = new UIDebugModeForm();

				_uiDebugForm.SelectObject(ctrl);
				_uiDebugForm.Show();
			}
			catch (Exception error)
			{
				LocalMethods.ShowGenericError(error);
			}
		}

		/// <summary>
		/// Salva conteúdo da PageControl atual, caso IDocProvider.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		private void saveDocumentation()
		{
			
			// Another active form that provides documentation wins over the page control's own
			// documentation.
			if (ActiveForm != this && ActiveForm is IDocProvider dForm)
			{
				dForm.PrimaryDocumentation.SaveHTMLDialog();
				return;
			}
			if (pageControl.PrimaryDocumentation is var doc && doc == null) return;
			doc.SaveHTMLDialog();
		}

		/// <summary>
		/// Salva o print screen do form atual em <see cref="DocControl"/>, se existir.
		/// Se não, salva o DataPath localmente.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		private void savePrintScreen(bool useControlScreen = false)
		{
			// Same priority as saveDocumentation: a different active documentation form first,
			// then the page control's documentation.
			if (ActiveForm != this && ActiveForm is IDocProvider dForm)  {
				dForm.PrimaryDocumentation?.SavePrintScreenDialog(ActiveForm, useControlScreen);
				return;
			}
			if (pageControl.PrimaryDocumentation is var doc && doc == null) return;
			doc.SavePrintScreenDialog(ActiveForm, useControlScreen);
		}
		#endregion
		#endregion



		#region Designer
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				// The static fonts are disposed along with this window, so they are gone for any
				// code that runs after it.
				CustomFonts?.Dispose();
				components.Dispose();
			}

			base.Dispose(disposing);
		}
        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bTitleBar;
        private PageControl pageControl;
        private Button bExit;
        private Button bMinimize;
        private ImageList imageListExitButton;
        private ImageList imageListMinimizeButton;

        /// <summary>
        /// Builds the fixed 720x540 layout and wires the title bar to the drag handlers and both
        /// buttons to the hover and press image handlers.
        /// </summary>
        private void InitializeComponent() {
	        this.components = new System.ComponentModel.Container();
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
	        this.bTitleBar = new System.Windows.Forms.Button();
	        this.imageListMinimizeButton = new System.Windows.Forms.ImageList(this.components);
	        this.imageListExitButton = new System.Windows.Forms.ImageList(this.components);
	        this.bMinimize = new System.Windows.Forms.Button();
	        this.bExit = new System.Windows.Forms.Button();
	        this.pageControl = new GEAP.Controls.Improved.PageControl();
	        this.SuspendLayout();
	        // 
	        // bTitleBar
	        // 
	        this.bTitleBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
	        this.bTitleBar.BackColor = System.Drawing.Color.Black;
	        this.bTitleBar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
	        this.bTitleBar.FlatAppearance.BorderSize = 0;
	        this.bTitleBar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
	        this.bTitleBar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
	        this.bTitleBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        this.bTitleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.749999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.bTitleBar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
	        this.bTitleBar.Location = new System.Drawing.Point(6, 0);
	        this.bTitleBar.MaximumSize = new System.Drawing.Size(708, 30);
	        this.bTitleBar.Name = "bTitleBar";
	        this.bTitleBar.Size = new System.Drawing.Size(708, 30);
	        this.bTitleBar.TabIndex = 1;
	        this.bTitleBar.Text = "GEAP";
	        this.bTitleBar.UseVisualStyleBackColor = false;
	        this.bTitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Janela_MouseDown);
	        this.bTitleBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Janela_MouseMove);
	        this.bTitleBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Janela_MouseUp);
	        // 
	        // imageListMinimizeButton
	        // 
	        this.imageListMinimizeButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMinimizeButton.ImageStream")));
	        this.imageListMinimizeButton.TransparentColor = System.Drawing.Color.Transparent;
	        this.imageListMinimizeButton.Images.SetKeyName(0, "ButtonMinimizeNormal.png");
	        this.imageListMinimizeButton.Images.SetKeyName(1, "ButtonMinimizeHover.png");
	        this.imageListMinimizeButton.Images.SetKeyName(2, "ButtonMinimizeDown.png");
	        // 
	        // imageListExitButton
	        // 
	        this.imageListExitButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExitButton.ImageStream")));
	        this.imageListExitButton.TransparentColor = System.Drawing.Color.Transparent;
	        this.imageListExitButton.Images.SetKeyName(0, "ButtonExitNormal.png");
	        this.imageListExitButton.Images.SetKeyName(1, "ButtonExitHover.png");
	        this.imageListExitButton.Images.SetKeyName(2, "ButtonExitDown.png");
	        // 
	        // bMinimize
	        // 
	        this.bMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	        this.bMinimize.BackColor = System.Drawing.Color.Black;
	        this.bMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        this.bMinimize.ImageIndex = 0;
	        this.bMinimize.ImageList = this.imageListMinimizeButton;
	        this.bMinimize.Location = new System.Drawing.Point(658, 3);
	        this.bMinimize.Name = "bMinimize";
	        this.bMinimize.Size = new System.Drawing.Size(22, 22);
	        this.bMinimize.TabIndex = 3;
	        this.bMinimize.UseVisualStyleBackColor = false;
	        this.bMinimize.Click += new System.EventHandler(this.bMinimize_Click);
	        this.bMinimize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titleBarIconMouseDown);
	        this.bMinimize.MouseEnter += new System.EventHandler(this.titleBarIconMouseEnter);
	        this.bMinimize.MouseLeave += new System.EventHandler(this.titleBarIconMouseLeave);
	        this.bMinimize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.titleBarIconMouseUp);
	        // 
	        // bExit
	        // 
	        this.bExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	        this.bExit.BackColor = System.Drawing.Color.Black;
	        this.bExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        this.bExit.ImageIndex = 0;
	        this.bExit.ImageList = this.imageListExitButton;
	        this.bExit.Location = new System.Drawing.Point(686, 3);
	        this.bExit.Name = "bExit";
	        this.bExit.Size = new System.Drawing.Size(22, 22);
	        this.bExit.TabIndex = 3;
	        this.bExit.UseVisualStyleBackColor = false;
	        this.bExit.Click += new System.EventHandler(this.bExit_Click);
	        this.bExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titleBarIconMouseDown);
	        this.bExit.MouseEnter += new System.EventHandler(this.titleBarIconMouseEnter);
	        this.bExit.MouseLeave += new System.EventHandler(this.titleBarIconMouseLeave);
	        this.bExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.titleBarIconMouseUp);
	        // 
	        // pageControl
	        // 
	        this.pageControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
	        this.pageControl.FooterControlsVisible = false;
	        this.pageControl.Location = new System.Drawing.Point(6, 30);
	        this.pageControl.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
	        this.pageControl.MaximumSize = new System.Drawing.Size(708, 502);
	        this.pageControl.MinimumSize = new System.Drawing.Size(707, 502);
	        this.pageControl.Name = "pageControl";
	        this.pageControl.Size = new System.Drawing.Size(708, 502);
	        this.pageControl.StatusInfo = "";
	        this.pageControl.TabIndex = 2;
	        this.pageControl.TitleVisible = false;
	        // 
	        // MainWindow
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
	        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.BackColor = System.Drawing.Color.Black;
	        this.ClientSize = new System.Drawing.Size(720, 540);
	        this.Controls.Add(this.bMinimize);
	        this.Controls.Add(this.bExit);
	        this.Controls.Add(this.bTitleBar);
	        this.Controls.Add(this.pageControl);
	        this.DoubleBuffered = true;
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	        this.KeyPreview = true;
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "MainWindow";
	        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	        this.Text = "GEAP";
	        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
	        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_FormClosed);
	        this.Load += new System.EventHandler(this.MainWindow_Load);
	        this.ResumeLayout(false);

        }

		#endregion
		#endregion
	}
}
