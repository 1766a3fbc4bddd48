/*
 * Keeps a designable list of documentation elements laid over a window, draws them through any
 * drawing handler, and exports the host window as an HTML page. The page holds an SVG screenshot,
 * a legend table, remarks and references. The nested element collection ties each item's
 * ParentControl and PropertyChanged subscription to membership. On every change it drops its
 * per-type index cache and calls Update, which clears the cached bounds and raises Updated. Update
 * does nothing until EndInit runs, nor after BeginInit or Dispose. Export runs ExportHTML, then
 * exportHtmlDoc, then exportHtmlContents per related DocControl. The exporting, exported and
 * print-screen events let handlers take over or adjust each stage.
 */
using GeapCommon.Extensions;
using GeapSDK.Language;
using GeapUI.Drawing;
using GEAP.StaticMethods.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Documentation.Designers;
using System.Reflection;
using MathHelper = GeapCommon.Extensions.MathHelper;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System.Text;
using System.Text.RegularExpressions;

namespace GEAP.Classes.Base.Documentation
{
    [DesignerCategory("Code")]
    [Designer(typeof(DocControlDesigner))]
    public partial class DocControl : Component, ISupportInitialize
    {
        /// <summary>
        /// Owned by one DocControl. Every membership change re-points the item's ParentControl and
        /// subscription, clears the per-type index cache and asks the parent to update.
        /// </summary>
        [TypeConverter(typeof(DocElementCollectionConverter))]
        [Editor(typeof(DocElementCollectionEditor), typeof(UITypeEditor))]
        public class DocElementCollection : Collection<DocElement>
        {
            /// <summary>
            /// Returned when an element is not in the collection or not an instance of the
            /// requested type.
            /// </summary>
            public const int NoIndex = -1;
            /// <summary>
            /// Lazily built cache from a type to each matching element's position among matching
            /// elements only. For items [legendA, areaB, legendC], where only A and C are
            /// DocLegend, the DocLegend entry maps A to 0 and C to 1.
            /// </summary>
            readonly Dictionary<Type, Dictionary<DocElement, int>> _elemTypeMap;
            readonly DocControl _parent;

            internal DocElementCollection(DocControl parent)
            {
                _parent = parent;
                _elemTypeMap = new Dictionary<Type, Dictionary<DocElement, int>>();
            }

            /// <summary>
            /// Returns NoIndex when type does not pass InheritsFrom&lt;DocElement&gt;. Otherwise it
            /// looks the element up in the cached index for that type.
            /// </summary>
            public int IndexByType(DocElement docElem, Type type)
            {
                if (!type.InheritsFrom<DocElement>()) return NoIndex;

                return indexByTypeBase(docElem, type);
            }
            /// <summary>
            /// The index is counted over the static type T. A legend passed as DocElement is
            /// therefore numbered among all elements, not only among legends.
            /// </summary>
            public int IndexByType<T>(T docElem) where T : DocElement
                => indexByTypeBase(docElem, typeof(T));

            /// <summary>
            /// Each element is detached first: its ParentControl is cleared and its subscription
            /// removed, so cleared elements stop forwarding changes to this control.
            /// </summary>
            protected override void ClearItems()
            {
                foreach (var elem in Items)
                {
                    elem.PropertyChanged -= itemPropertyChanged;
                    elem.ParentControl = null;
                }
                base.ClearItems();
                updateCollection();
            }

            /// <summary>
            /// Null items are dropped silently. The handler is removed before it is added, so an
            /// element inserted again still holds a single subscription.
            /// </summary>
            protected override void InsertItem(int index, DocElement item)
            {
                if (item != null)
                {
                    base.InsertItem(index, item);
                    item.ParentControl = _parent;
                    item.PropertyChanged -= itemPropertyChanged;
                    item.PropertyChanged += itemPropertyChanged;
                    updateCollection();
                }
            }

            /// <summary>
            /// An out-of-range index is ignored instead of throwing. The element is detached and
            /// unsubscribed around the base removal.
            /// </summary>
            protected override void RemoveItem(int index)
            {
                if (!this.HasIndex(index)) return;

                var item = this[index];
                item.ParentControl = null;
                base.RemoveItem(index);
                item.PropertyChanged -= itemPropertyChanged;

                updateCollection();
            }

            /// <summary>
            /// Setting at index == Count appends through InsertItem, and any other out-of-range
            /// index is ignored. Assigning null removes the item at that index. Otherwise the new
            /// item is attached like an insert.
            /// </summary>
            protected override void SetItem(int index, DocElement item)
            {
                if (!this.HasIndex(index))
                {
                    if (index == Count)
                        InsertItem(index, item);

                    return;
                }

                if (item == null)
                {
                    RemoveItem(index);
                    return;
                }

                base.SetItem(index, item);
                item.ParentControl = _parent;
                item.PropertyChanged -= itemPropertyChanged;
                item.PropertyChanged += itemPropertyChanged;
                updateCollection();
            }

            /// <summary>
            /// Where runs before Select, so the index counts only matching elements. The map is
            /// stored until updateCollection clears it.
            /// </summary>
            Dictionary<DocElement, int> getIndexerByType(Type type)
            {
                if (!_elemTypeMap.TryGetValue(type, out var indexer))
                {
                    indexer = Items.Where(type.IsInstanceOfType)
                        .Select((e, i) => (e, i))
                        .ToDictionary(kv => kv.e, kv => kv.i);
                    _elemTypeMap[type] = indexer;
                }
                return indexer;
            }

            int indexByTypeBase(DocElement docElem, Type type)
            {
                if (!getIndexerByType(type).TryGetValue(docElem, out var index))
                    return NoIndex;
                return index;
            }

            /// <summary>
            /// Forwards the element's change through the parent's internal PropertyChanged with the
            /// element as sender, then updates. The type cache stays, because positions have not
            /// changed.
            /// </summary>
            private void itemPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                _parent.PropertyChanged?.Invoke(sender, e);
                updateParent();
            }

            /// <summary>
            /// Any membership change can shift positions, so every cached per-type index is
            /// discarded before the parent updates.
            /// </summary>
            private void updateCollection()
            {
                _elemTypeMap.Clear();
                updateParent();
            }

            private void updateParent()
            {
                _parent.Update();
            }
        }

        /// <summary>
        /// Plain list of references, edited through DocReferenceCollectionEditor. Its contents feed
        /// the references list of the HTML export.
        /// </summary>
        [Editor(typeof(DocReferenceCollectionEditor), typeof(UITypeEditor))]
        public class DocReferenceCollection : Collection<DocReference>
        {
            public DocReferenceCollection(DocControl parentControl)
            { }
        }

        /// <summary>
        /// Initial DefaultFontSize, also used as its designer default value.
        /// </summary>
        const float DEFFONTSIZEVAL = 24f;
        /// <summary>
        /// Union of area element bounds, computed on first read of LocalBounds and reset to null by
        /// Update.
        /// </summary>
        Rectangle? _boundsBuffer;
        /// <summary>
        /// Stays false until EndInit. BeginInit and Dispose set it back to false, so Update is
        /// ignored during designer initialization and after disposal.
        /// </summary>
        bool _canUpdate;
        float _defFontSize = DEFFONTSIZEVAL;
        int _gridSnapAmount;
        /// <summary>
        /// True while the current font was made by generateDefaultFont. It decides whether the
        /// designer serializes DefaultFont.
        /// </summary>
        bool _isDefaultFont;
        bool _isDisposed;
        int _legendsLabelOffset;
        DocControl _parentDocControl;
        /// <summary>
        /// Set after a debug key is handled, so the next KeyDown is skipped once and the flag is
        /// cleared.
        /// </summary>
        private bool lastKeyDownAttempt;


        /// <summary>
        /// The collections are created before anything else, and the brush, pen and format are
        /// owned and disposed by this component. generateDefaultFont fills the font field and marks
        /// it as the default font.
        /// </summary>
        public DocControl()
        {
            References = new DocReferenceCollection(this);
            Elements = new DocElementCollection(this);
            FillBrush = new SolidBrush(DefaultAreaColor);
            StrokePen = new Pen(DefaultStrokeColor);
            StringFormat = new StringFormat(StringFormat.GenericTypographic.FormatFlags);
            
            generateDefaultFont();
        }
        public DocControl(IContainer container) : this()
        {
        }

        #region Events

        [Category("Documentation")]
        public event DocContentsExportedEventHandler ContentsExported;
        [Category("Documentation")]
        public event DocContentsExportingEventHandler ContentsExporting;
        [Category("Documentation")]
        public event InstanceDocProviderHandler DocProviderCreateInstance;
        [Category("Documentation")]
        public event PrintScreenEventHandler PrintedScreen;
        [Category("Documentation")]
        public event PrintScreenEventHandler PrintingScreen;
        public event SelectedElementChangedHandler SelectedElementChanged;
        [Category("Behavior")]
        public event EventHandler Updated;

        /// <summary>
        /// Raised by the element collection with the changed element as sender.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Properties

        /// <summary>
        /// The window being documented. The Site setter fills it from the designer host's root
        /// component. Export, help-button wiring and debug keys all start from it.
        /// </summary>
        [Browsable(false)]
        public ContainerControl ContainerControl { get; set; }

        [Category("Behavior")]
        [TypeConverter(typeof(ComponentSelectorConverter))]
        [DefaultValue(null)]
        public TabPage ContainingTabPage { get; set; }

        [Editor(typeof(LargeTextEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LargeTextConverter))]
        [Category("Documentation")]
        [DefaultValue("")]
        public string CSS { get; set; } = "";

        [Category("Documentation")]
        public string CustomID { get; set; } = "";

        [Category("Documentation")]
        [DefaultValue(false)]
        public bool RemarksBelowFigure { get; set; } = false;

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0x80BABAE0")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [NotifyParentProperty(true)]
        public Color DefaultAreaColor { get; set; } = Color.FromArgb(128, 186, 186, 224);

        [Category("Appearance")]
        [TypeConverter(typeof(FontConverter))]
        public Font DefaultFont
        {
            // Reading never returns null: a missing font is regenerated on demand.
            get => _defFont ?? generateDefaultFont();
            set
            {
                // Assigning null while the generated font is in use keeps that font. Otherwise the
                // old font is disposed, even one the caller supplied, and null regenerates the
                // default.
                if (Equals(value, _defFont)) return;
                if (_isDefaultFont && value == null) return;

                _defFont?.Dispose();

                _isDefaultFont = false;
                _defFont = value ?? generateDefaultFont();

                Update();
            }
        }

        [Category("Appearance")]
        [TypeConverter(typeof(SingleConverter))]
        [DefaultValue(DEFFONTSIZEVAL)]
        public float DefaultFontSize
        {
            get => _defFontSize;
            set
            {
                // Sizes below 2 are raised to 2, so 0.5 becomes 2.
                _defFontSize = value.ClampMin(2f);
                Update();
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0x80231FFF")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [NotifyParentProperty(true)]
        public Color DefaultStrokeColor { get; set; } = Color.FromArgb(128, 35, 31, 255);

        [Category("Appearance")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        public Padding DefocusMargin { get; set; } = new Padding(3);

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool DefocusNonContentArea { get; set; }

        [Browsable(true)]
        [DisplayName("Document Title")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(LegendTextEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LegendTextPropertyConverter))]
        [DefaultValue(typeof(LanguageText), "")]
        [Category("Legend")]
        public LanguageText DocTitle { get; set; } = (LanguageText)"";

        [Category("Documentation")]
        [DefaultValue("")]
        public string DocumentPath { get; set; } = "";

        [Category("Collection")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DocElementCollection Elements { get; }

        [Category("Designer")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DisplayName("Snap Grid Amount")]
        public int GridSnapAmount
        {
            get => _gridSnapAmount;
            // Values below 1 become 1. The value is hidden from designer serialization.
            set => _gridSnapAmount = value.ClampMin(1);
        }

        [Browsable(false)]
        public bool HasContainerTabPage => ContainingTabPage != null;

        [Category("Documentation")]
        [Editor(typeof(LargeTextEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LargeTextConverter))]
        [DefaultValue("")]
        public string HtmlHeaders { get; set; } = "";

        /// <summary>
        /// Without a tab page the container always counts as visible. With one, it is visible only
        /// when its parent TabControl has it selected. If the parent is not a TabControl, the
        /// comparison with null yields false.
        /// </summary>
        [Browsable(false)]
        public bool IsContainerVisible
            => HasContainerTabPage ?
                (ContainingTabPage.Parent as TabControl)?.SelectedTab == ContainingTabPage :
                true;

        [Category("Documentation")]
        [DefaultValue(0)]
        public int LegendsLabelOffset
        {
            get => _legendsLabelOffset;
            // Negative offsets are clamped to 0.
            set => _legendsLabelOffset = value.ClampMin(0);
        }

        /// <summary>
        /// Cached union of every area element's bounds. GetTotalBounds is given a 32×32 rectangle
        /// at the origin. Used for hit testing and for the defocus rectangle.
        /// </summary>
        [Browsable(false)]
        public Rectangle LocalBounds => _boundsBuffer ?? (_boundsBuffer = AreaElements.Select(ae => ae.Bounds)
               .GetTotalBounds(new Rectangle(0, 0, 32, 32))).GetValueOrDefault();

        [Category("Documentation")]
        [TypeConverter(typeof(ComponentSelectorConverter))]
        [DefaultValue(null)]
        public DocControl ParentDocControl
        {
            get => _parentDocControl;
            set
            {
                // Assigning the same control again, or this control itself, is ignored. Children
                // set here are gathered by getRecursiveDocs.
                if (ReferenceEquals(_parentDocControl, value) || ReferenceEquals(value, this)) return;

                _parentDocControl = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DocReferenceCollection References { get; }

        [Category("Documentation")]
        [Editor(typeof(LegendTextEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LegendTextPropertyConverter))]
        [DefaultValue(typeof(LanguageText), "")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public LanguageText Remarks { get; set; } = LanguageText.Empty;

        /// <summary>
        /// None turns off border repainting in GetPrintScreen.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(RenderWindowBordersStyle.Auto)]
        [Browsable(true)]
        public RenderWindowBordersStyle RenderBorderStyle { get; set; }

        /// <summary>
        /// Changed only through SetSelectedElement, which raises SelectedElementChanged.
        /// </summary>
        [Category("Documentation")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        public DocElement SelectedElement { get; private set; }

        public override ISite Site
        {
            get => base.Site;
            set
            {
                // The base site is stored first. Then, if a designer host is available,
                // ContainerControl becomes the root component being designed, or null when that
                // root is not a ContainerControl.
                base.Site = value;

                if (value == null) return;
                if (!TryGetService(out IDesignerHost host)) return;

                ContainerControl = host.RootComponent as ContainerControl;
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Point), "0, 0")]
        public Point WindowBordersOffset { get; set; }

        [Category("Appearance")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        [Browsable(true)]
        public Padding WindowBordersPadding { get; set; } = new Padding(0);

        #endregion
        #region Private Properties

        /// <summary>
        /// Keeps collection order, so the first area element in the list wins hit tests.
        /// </summary>
        IEnumerable<DocAreaElement> AreaElements => Elements.OfType<DocAreaElement>();

        /// <summary>
        /// A blank or whitespace CustomID counts as none, and no id attributes are produced for it.
        /// </summary>
        bool HasCustomID => !string.IsNullOrWhiteSpace(CustomID);

        #endregion

        public void BeginInit()
        {
            if (!_isDisposed)
                _canUpdate = false;
        }

        /// <summary>
        /// Update must run first: it clears the bounds cache and raises Updated before the host
        /// form gets its default title and help button. Both later steps need ContainerControl,
        /// which designer code has set by this point.
        /// </summary>
        public void EndInit()
        {
            if (!_isDisposed)
            {
                _canUpdate = true;
                Update();
                initDefaultProps();
                initHelpDlg();
            }
        }

        private void initDefaultProps()
        {
            // The title is copied from the form's caption only when the host is both a Form and an
            // IDocProvider, this control is its primary documentation, and no title is set yet.
            if (!(ContainerControl is Form form)) return;

            if (ContainerControl is IDocProvider provider)
            {
                if (this != provider.PrimaryDocumentation) return;
                if (DocTitle.IsNullOrEmpty()) DocTitle = (LanguageText)form.Text;
            }
        }

        /// <summary>
        /// Gets the first occurence of a defined element by its CustomID.
        /// </summary>
        public DocElement GetElementByCustomID(string customID)
            => Elements.FirstOrDefault(elem => elem.CustomID?.Equals(customID) ?? false);

        public T PointToAreaElement<T>(Point pt)
            where T : DocAreaElement
        {
            // A point outside the total bounds is rejected before any element is tested. Otherwise
            // the first element of type T that contains the point is returned, or null.
            if (!LocalBounds.Contains(pt)) return null;
            return AreaElements.OfType<T>()
                .FirstOrDefault(
                    areaElem => areaElem.Contains(pt)
                );
        }
        public DocAreaElement PointToAreaElement(Point pt)
        {
            if (!LocalBounds.Contains(pt)) return null;
            return AreaElements
                .FirstOrDefault(
                    areaElem => areaElem.Contains(pt)
                );
        }
        /// <summary>
        /// Without explicit bounds, the union of area element bounds is used.
        /// </summary>
        public void Print(PaintEventArgs pe) => Print(pe, LocalBounds);
        public void Print(PaintEventArgs pe, Rectangle bounds)
            => Print(new PaintEventArgsToken(pe, bounds));
        public void Print(IDrawingHandler handler)
        {
            // Nothing is drawn when the handler's bounds fail IsDrawable. All elements share one
            // render args object and are rendered in collection order.
            if (!handler.Bounds.IsDrawable()) return;

            var renderArgs = new DocRenderElementArgs(handler, this);
            foreach (var docElem in Elements)
                docElem.RenderElement(renderArgs);
        }

        /// <summary>
        /// Goes through the setter, which regenerates the generated font unless it is already in
        /// use.
        /// </summary>
        public void ResetDefaultFont() => DefaultFont = null;

        public void ResetRemarks() => Remarks = LanguageText.Empty;

        /// <summary>
        /// The designer persists only a user-chosen font, never the generated one.
        /// </summary>
        public bool ShouldSerializeDefaultFont() => !_isDefaultFont;

        public bool ShouldSerializeRemarks() => !Remarks.IsNullOrEmpty();

        public void Update()
        {
            // Ignored before EndInit and after disposal. Otherwise LocalBounds is recomputed on
            // its next read, and listeners are told to refresh.
            if (!_canUpdate) return;

            _boundsBuffer = null;
            Updated?.Invoke(this, EventArgs.Empty);
        }

        internal void SetSelectedElement(DocElement element)
        {
            // Selecting the current element again raises nothing. An element that is not in
            // Elements is ignored. Null clears the selection, and the event carries both the new
            // and the previous selection.
            if (ReferenceEquals(element, SelectedElement)) return;

            var oldSel = SelectedElement;

            if (element == null)
                SelectedElement = null;
            else if (Elements.Contains(element))
                SelectedElement = element;
            else return;

            SelectedElementChanged?.Invoke(this, new SelectedElementChangedArgs(element, oldSel));
        }

        protected override void Dispose(bool disposing)
        {
            // A second Dispose returns at once. Only elements that implement IDisposable are
            // disposed, and later Update calls are blocked by clearing _canUpdate.
            if (_isDisposed) return;

            if (disposing)
            {
                foreach (var disp in Elements.OfType<IDisposable>())
                    disp.Dispose();

                FillBrush.Dispose();
                StrokePen.Dispose();
                StringFormat.Dispose();
                _defFont?.Dispose();

                _canUpdate = false;
                _isDisposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns false with a default value when there is no site or the site cannot supply T.
        /// </summary>
        protected bool TryGetService<T>(out T service)
        {
            if (Site != null && Site.GetService(typeof(T)) is T t)
            {
                service = t;
                return true;
            }
            service = default;
            return false;
        }

        private Font generateDefaultFont()
        {
            // A bold copy of the system caption font. The flag marks it as generated, so
            // ShouldSerializeDefaultFont skips it.
            _defFont = new Font(SystemFonts.CaptionFont, FontStyle.Bold);

            _isDefaultFont = true;
            return _defFont;
        }

        private void initHelpDlg()
        {
            // Only a Form that is not MainWindow, implements IDocProvider and has no help button
            // yet gets the button. The handler is removed before it is added, so it is attached at
            // most once.
            if (!(ContainerControl is Form dlg)) return;
            if (dlg is MainWindow) return;
            if (!(ContainerControl is IDocProvider)) return;
            if (dlg.HelpButton) return;

            dlg.HelpButton = true;
            dlg.HelpButtonClicked -= giveHelpEvent;
            dlg.HelpButtonClicked += giveHelpEvent;
        }
        private void giveHelpEvent(object s, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the default help-cursor behaviour. The dialog opens for the
            // sender's primary documentation, which may differ from this control.
            e.Cancel = true;
            if (s is IDocProvider provider)
            {
                if (provider.PrimaryDocumentation is DocControl doc)
                    DocsManager.CreateHelpDialog(doc);
            }
        }

        #region Debug

        /// <summary>
        /// Calls are removed from builds without the DEBUG symbol. Page controls are skipped. On a
        /// Form, KeyPreview makes the form see keys before its child controls.
        /// </summary>
        [Conditional("DEBUG")]
        void initDebugSaveLib()
        {
            Control ctrl = ContainerControl;
            if (!(ctrl is null))
            {
                if (ctrl is GEAP.Controls.Improved.Page) return;
                if (ctrl is Form form)
                    form.KeyPreview = true;

                ctrl.KeyDown -= debugKeyDown;
                ctrl.KeyDown += debugKeyDown;
            }

            void debugKeyDown(object s, KeyEventArgs e)
            {
                if (lastKeyDownAttempt)
                {
                    lastKeyDownAttempt = false;

                    return;
                }
                // Shift+F3 saves a screenshot of the container and F3 saves the HTML export. Other
                // keys are left unhandled and do not set the skip flag.
                switch (e.KeyData)
                {
                    case Keys.Shift | Keys.F3:
                        savePrintScreen();
                        break;

                    case Keys.F3:
                        SaveHTMLDialog();
                        break;
                    default:
                        return;
                }

                lastKeyDownAttempt = true;
                e.Handled = true;

                void savePrintScreen()
                {
                    // The bitmap is disposed after the dialog closes, whether or not the user
                    // saves.
                    using (var printBmp = GetPrintScreen(ctrl))
                    using (var sfd = new SaveFileDialog())
                    {
                        sfd.RestoreDirectory = true;
                        sfd.FileName = ctrl.GetType().Name + ".png";
                        sfd.Filter = "PNG|*.png";

                        if (sfd.ShowDialog() == DialogResult.OK)
                            printBmp.Save(sfd.FileName, ImageFormat.Png);
                    }
                }
            }
        }

        #endregion

        #region Dynamic Render Generation

        #region Static Members

        public static HtmlDocument ExportHTMLFrom(IDocProvider provider)
        {
            // Both static helpers work on the provider's primary documentation, not on the
            // provider's other documentation controls.
            return provider.PrimaryDocumentation.ExportHTML();
        }
        public static void SaveHTMLFrom(IDocProvider provider, string fileName)
        {
            provider.PrimaryDocumentation.SaveHTMLToFile(fileName);
        }

        #endregion

        public HtmlDocument ExportHTML()
            => ExportHTML(ContainerControl as IDocProvider);

        public HtmlDocument ExportHTML(IDocProvider provider)
        {
            var htmlDoc = CreateEmptyDocument();
            // With no container, an empty document is returned.
            if (!(getParentContainer() is Control parentCtrl)) return htmlDoc;

            // Layout is suspended while the export may switch tab pages and take screenshots. The
            // finally block resumes it even when an export step throws.
            parentCtrl.SuspendLayout();
            try
            {
                // The two fresh div nodes gather remarks and references from every exported
                // control. exportHtmlDoc appends them once at the end.
                var args = new DocContentsExportingEventArgs(
                    this, parentCtrl, htmlDoc, htmlDoc.DocumentNode,
                    htmlDoc.CreateElement("div"),
                    htmlDoc.CreateElement("div"), provider
                );
                exportHtmlDoc(args);
            }
            finally
            {
                parentCtrl.ResumeLayout();
                parentCtrl.ResumeDrawing();
            }
            return htmlDoc;
        }

        public void SaveHTMLDialog()
        {
            using (var sfd = new System.Windows.Forms.SaveFileDialog())
            {
                sfd.RestoreDirectory = true;
                sfd.Filter = "HTML File|*.html";
                // With no CustomID, the suggested name is just ".html".
                sfd.FileName = $"{CustomID}.html";
                
                if (sfd.ShowDialog() == DialogResult.OK)
                    SaveHTMLToFile(sfd.FileName);
            }
        }

        /// <summary>
        /// Exports the page, then moves each inline PNG screenshot into its own file beside the
        /// HTML and points the image at that relative file name. For example, an image with id
        /// "img-main" is written to "img-main.png" in the same folder.
        /// </summary>
        public void SaveHTMLToFile(string fileName)
        {
            var dirName = Path.GetDirectoryName(fileName);
            var htmlDoc = ExportHTML();

            foreach (var blockNode in htmlDoc.DocumentNode.Descendants("image"))
                saveBlock(blockNode);

            htmlDoc.Save(fileName, Encoding.UTF8);

            void saveBlock(HtmlNode imgNode)
            {
                // Images with no attributes or no id stay inline. The data prefix must match
                // exactly, including the space after the comma that getSvgPrintImg writes.
                if (!imgNode.HasAttributes) return;
                if (imgNode.Id.IsNullOrEmpty()) return;
                if (!imgNode.GetAttributeValue("xlink:href", "").StartsWith("data:image/png;base64, ")) return;

                var imgFileName = imgNode.Id + ".png";
                var path = Path.Combine(dirName, imgFileName);

                using (var baseImg = imgNode.GetAttributeValue("xlink:href", "")
                    .ReplaceStart("data:image/png;base64, ", "", StringComparison.Ordinal)
                    .Base64ToImage())
                {
                    baseImg.Save(path, ImageFormat.Png);
                }

                imgNode.SetAttributeValue("xlink:href", imgFileName);
            }
        }

        /// <summary>
        /// Places the window screenshot at the back of an SVG, then prints this control and each
        /// child documentation control in its own group on top. The SVG is then sized to scale with
        /// the page width.
        /// </summary>
        private Svg.SvgDocument exportSVG(Control parentCtrl)
        {
            Svg.SvgDocument doc = new Svg.SvgDocument();
            SvgDrawHandler svgDraw = new SvgDrawHandler(doc);

            var parentCtrlRctgl = parentCtrl.Bounds.Size.ToRectangle();
            svgDraw.Bounds = parentCtrlRctgl;

            var image = getSvgPrintImg(parentCtrl);
            // The id comes from CustomID, and SaveHTMLToFile uses it as the image file name.
            if (HasCustomID) image.SetAndForceUniqueID("img-" + CustomID, true);
            doc.OwnerDocument.Children.Add(image);

            var windowOffset = getWindowOffset();
            // Element coordinates are relative to the client area. This offset moves them into
            // window coordinates, less the configured border offset.
            svgDraw.DrawingOffset = (PointF)windowOffset.GetOffset(WindowBordersOffset.Inverse());

            foreach (var doc2 in getRecursiveDocs())
            {
                using (svgDraw.OpenTag<Svg.SvgGroup>())
                {
                    doc2.Print(svgDraw);
                }
            }

            // Height over width to two decimals, with both clamped to at least 1 to avoid dividing
            // by zero. An 800×600 window gives "0.75", so max-height becomes calc(92vw * 0.75).
            var viewBoxHeightRatio = (
                (float)parentCtrlRctgl.Height.ClampMin(1) /
                (float)parentCtrlRctgl.Width.ClampMin(1))
                .ToString("0.00", CultureInfo.InvariantCulture);
            doc.AddStyle("max-height", $"calc(92vw * {viewBoxHeightRatio})", 0);
            doc.CustomAttributes["height"] = string.Format("{0}px", parentCtrlRctgl.Height);
            doc.ViewBox = new Svg.SvgViewBox(0, 0, parentCtrlRctgl.Width, parentCtrlRctgl.Height);
            doc.CustomAttributes["class"] = "geap-print-svg";
            return doc;

            // For a Form, combines the window location with the inverted screen position of its
            // client origin. The result is then shifted by the negative horizontal and vertical
            // totals of WindowBordersPadding. Non-form controls start from Point.Empty.
            Point getWindowOffset()
                => (parentCtrl is Form ?
                    parentCtrl.Bounds.Location.GetOffset(parentCtrl.PointToScreen(Point.Empty).Inverse()) :
                    Point.Empty)
                .GetOffset(-WindowBordersPadding.Horizontal, -WindowBordersPadding.Vertical);
        }

        /// <summary>
        /// Appends one section for a documentation control to the shared contents node. Title, CSS
        /// and headers, figure, remarks and references are each controlled by the args flags.
        /// Remarks and references usually go to shared nodes emitted later.
        /// </summary>
        private void exportHtmlContents(DocContentsExportingEventArgs args)
        {
            var parentCtrl = args.ParentControl;
            var htmlDoc = args.HtmlDoc;
            var htmlContents = args.ContentsNode;

            // With a CustomID the section id is the CustomID itself, because TrimEnd removes the
            // trailing dash left by the empty suffix.
            var sectionNode = htmlContents.AppendChild("section", ("class", "doc-section"), idAttribute(""));
            
            if (args.IncludeTitle && !DocTitle.IsNullOrWhiteSpace())
                sectionNode.AppendChild("h4", ("class", "doc-section-header"))
                    .AppendInnerText((string)DocTitle);

            if(args.IncludeHTMLHeaders)
            {
                if (!args.DocControl.CSS.IsNullSpaceQuoteTab())
                    args.AppendCSS(args.DocControl.CSS);
                if (!args.DocControl.HtmlHeaders.IsNullSpaceQuoteTab())
                    args.AppendHeaders(args.DocControl.HtmlHeaders);
            }

            if (args.IncludeFigure)
            {
                // The tab page must be visible while the screenshot is taken, and is restored
                // right after.
                args.ShowContainerTabPage();

                var svg = exportSVG(parentCtrl);

                args.RestoreContainerTabPage();

                var svgFigNode = sectionNode.AppendChild("div", ("class", "doc-figure-wrap d-sm-flex d-block"), idAttribute("figure-container")).AppendChild("figure", idAttribute("figure"));
                svgFigNode.InnerHtml = Svg.SvgExtentions.GetXML(svg);
                // Leading comment nodes and text nodes that hold only line breaks are removed from
                // the figure. The loop stops at the first other node. Trim removes only CR and LF,
                // so a text node containing spaces also stops it.
                while(true)
                {
                    var firstChild = svgFigNode.FirstChild;
                    HtmlNode node;
                    if (firstChild is null ||
                        ((!((node = firstChild) is HtmlCommentNode) &&
                          (!(node is HtmlTextNode n) ||
                            n.InnerText.Trim(new[] { '\r', '\n' }).Length > 0))))
                        break;
                    else svgFigNode.ChildNodes.RemoveAt(0);
                }

                appendLegendTable(svgFigNode);
            }

            if (args.IncludeRemarks && !Remarks.IsNullOrWhiteSpace())
            {
                var usableRemarksNode = args.RemarksNode;
                // With a figure and RemarksBelowFigure, remarks get their own section right after
                // this control's figure. Otherwise they go into the shared remarks node.
                if (args.IncludeFigure && RemarksBelowFigure)
                {
                    usableRemarksNode = htmlContents.AppendChild("section", ("class", "doc-remarks-section"));
                    usableRemarksNode.AppendChild("h4").AppendInnerText("Remarks");
                }

                var subsectionNode = usableRemarksNode.AppendChild("section", ("class", "doc-remarks-subsection"), idAttribute("remarks"));

                // Entry is gated on this control's remarks only. The remarks of every child
                // documentation control are then written too, each in its own paragraph.
                var remarkTexts = getRecursiveDocs().Select(rdoc => ((string)rdoc.Remarks, doc: rdoc));
                foreach (var (remarkText, rdoc) in remarkTexts)
                {
                    subsectionNode.AppendChild("p")
                        .AppendInnerText(formatLongTextHTML(remarkText));
                }

                // Blank lines split paragraphs and single line breaks become br tags. For example,
                // "A\r\n\r\nB\nC" gives "<p>A</p>\n<p>B<br/>C</p>".
                string formatLongTextHTML(string text)
                {
                    const string pattern = @"\r?\n\r?\n";
                    IEnumerable<string> sets = 
                        Regex.Split(text, pattern)
                        .Select(par => Regex.Replace(par, @"\r?\n", "<br/>"))
                        .Select(par => "<p>" + par + "</p>");

                    return string.Join("\n", sets);
                }
            }

            // Entry is gated on this control having references. The list then holds the references
            // of all child controls, sorted by authors, or by title when authors are empty.
            if (args.IncludeReferences && References.Any())
            {
                var refsNode = args.ReferencesNode.AppendChild("ul", ("class", "doc-refs-list"), idAttribute("references"));
                var references = getRecursiveDocs().SelectMany(rdoc => rdoc.References).OrderBy(rf => rf.Authors.OrIfEmpty(rf.Title));
                foreach (var reference in references)
                {
                    refsNode.AppendChild("li")
                        .AppendInnerText(reference.GetHtml());
                }
            }

            HtmlNode createNode(string tag, (string attrName, string attrValue)[] attrs)
            {
                var node = htmlDoc.CreateElement(tag);
                foreach (var (attrName, attrValue) in attrs)
                    node.SetAttributeValue(attrName, attrValue);
                return node;
            }

            // Adds a figcaption table with one row per legend across this control and its child
            // controls, sorted by label. Each row header gets the legend's id and an optional
            // inline colour style.
            void appendLegendTable(HtmlNode figNode)
            {
                var tableNode = figNode
                    .AppendChild("figcaption")
                    .AppendChild("table", ("class", "table table-fig-legend"));
                tableNode
                    .AppendChild("thead")
                    .AppendChild("tr")
                    .AppendChildren(
                        createNode("th", new[] { ("scope", "col") }).AppendInnerText("Legend"),
                        createNode("th", new[] { ("scope", "col") }).AppendInnerText("Name"),
                        createNode("th", new[] { ("scope", "col") }).AppendInnerText("Description")
                    );

                var tBody = tableNode.AppendChild("tbody");

                foreach (var legend in getAllLegends())
                {
                    tBody
                        .AppendChild(createNode("tr",
                            new (string attrName, string attrValue)[0]))
                        .AppendChildren(
                            createNode("th", new[] {
                                ("id", legend.GetLegendID()),
                                ("scope", "row"),
                                legendStyleAttribute(legend)
                            }).AppendInnerText(legend.Label),
                            createNode("td", new (string attrName, string attrValue)[0]).AppendInnerText((string)legend.Title),
                            createNode("td", new (string attrName, string attrValue)[0]).AppendInnerText((string)legend.Description)
                        );
                }
            }
        }

        /// <summary>
        /// Yields this control first, then, depth first, every documentation control from the
        /// provider whose ParentDocControl is this one, with their own children. When no control
        /// has a parent set, the walk stops after this control.
        /// </summary>
        IEnumerable<DocControl> getRecursiveDocs()
        {
            yield return this;
            if (ContainerControl is IDocProvider provider)
            {
                if (provider.GetDocumentations().All(dc => dc.ParentDocControl == null)) yield break;

                foreach (var doc in provider.GetDocumentations()
                    .Exclude(this)
                    .Where(dc => dc.ParentDocControl == this)
                    .SelectMany(dc => dc.getRecursiveDocs()))
                {
                    yield return doc;
                }
            }
        }

        /// <summary>
        /// Loads a fixed template and then clears the root's children. The document is returned
        /// with an empty root node.
        /// </summary>
        internal static HtmlDocument CreateEmptyDocument()
        {
            var htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(@"<html><head><meta charset=""UTF-8""></head><body><div id=""x""></div></body></html>");

            htmlDoc.DocumentNode.ChildNodes.Clear();

            return htmlDoc;
        }

        internal static HtmlNode GenerateDocumentNodeDefaultBody(HtmlDocument htmlDoc,
            params string[] cssHrefs)
        {
            // Returns the body container div that content should be appended to.
            var htmlNode = htmlDoc.DocumentNode.AppendChild("html");
            var headNode = htmlNode.AppendChild("head");
            
            return populateDefaultDoc(htmlNode, headNode, cssHrefs);
        }

        static HtmlNode populateDefaultDoc(HtmlNode htmlNode, HtmlNode headNode,
            params string[] cssHrefs)
        {
            // Stylesheet links are added in the order given, after the charset and compatibility
            // meta tags.
            headNode.AppendChild("meta", ("charset", "UTF-8"));
            headNode.AppendChild("meta", ("http-equiv", "X-UA-Compatible"), ("content", "IE=edge"));
            foreach(var href in cssHrefs)
                headNode.AppendChild("link", ("rel", "stylesheet"), ("type", "text/css"), ("href", href));

            return htmlNode.AppendChild("body")
                .AppendChild("div", ("class", "container"));
        }

        /// <summary>
        /// Raises ContentsExporting and, when headers are requested, wraps the page in html, head
        /// and body. It exports this control unless a handler marked it handled, raises
        /// ContentsExported, then exports sibling and redirect-target controls. The shared remarks
        /// and references sections go after all of them, and the head is filled last so it holds
        /// CSS and headers from every control.
        /// </summary>
        private void exportHtmlDoc(DocContentsExportingEventArgs args)
        {
            var parentCtrl = args.ParentControl;
            var contentNode = args.ContentsNode;

            ContentsExporting?.Invoke(this, args);
            #region LoadDocument
            var headNode = args.HtmlDoc.CreateElement("head");

            var exportHeaders = args.IncludeHTMLHeaders;
            if (args.IncludeHTMLHeaders)
            {
                var htmlNode = contentNode.AppendChild("html");
                if(!DocTitle.IsNullOrEmpty())
                    headNode.AppendChild("title").AppendInnerText((string)DocTitle);

                htmlNode.AppendChild(headNode);

                contentNode = populateDefaultDoc(htmlNode, headNode, "../../bootstrap.css", "../../docs-base.css");
            }

            // The args are rebuilt around the body container. Only Handled is carried over from
            // the args seen by ContentsExporting, and the title is switched off for this control's
            // section.
            args = new DocContentsExportingEventArgs(args.DocControl, args.ParentControl, args.HtmlDoc, contentNode, args.RemarksNode, args.ReferencesNode, args.DocProvider)
            {
                Handled = args.Handled,
                SourceContents = args,
            };
            args.IncludeTitle = false;

            if (!args.Handled) exportHtmlContents(args);

            var postExportArgs = new DocContentsExportedEventArgs(this, parentCtrl, args.HtmlDoc, args.DocProvider);
            ContentsExported?.Invoke(this, postExportArgs);
            
            #region Export Other Controls

            if (postExportArgs.ContinueExportingExternalContents)
            {
                var docProvider = args.DocProvider;
                if (docProvider != null)
                {
                    // Child controls were already included through getRecursiveDocs, so only
                    // siblings whose ParentDocControl is not this control are exported here. A
                    // ContentsExported handler can stop the loop.
                    foreach (var doc in docProvider.GetDocumentations().Exclude(this).Where(dc => dc.ParentDocControl != this))
                    {
                        tryExportControlContents(doc, docProvider, out var cancel);
                        if (cancel) break;
                    }
                }

                // Candidates are area elements that redirect to a concrete IDocProvider type other
                // than the host's own type and ask for their contents to be appended. ToList takes
                // a snapshot before providers are created.
                foreach (var ae in AreaElements.Where(ae => ae.Redirect.AppendContents
                    && ae.Redirect.Target is Type target
                    && target.IsClass && !target.IsAbstract
                    && target.Implements<IDocProvider>()
                    && target != ContainerControl.GetType()).ToList())
                {
                    var redCtrlType = ae.Redirect.Target;
                    // A provider comes from DocProviderCreateInstance or a parameterless
                    // constructor. Elements with neither are skipped, and each provider is
                    // disposed after its contents are exported.
                    using (var provider = createDocProviderInstance(redCtrlType))
                    {
                        if (provider is null) continue;

                        // When the target has a CustomID, the legend's existing anchor is pointed
                        // at the target's section.
                        if (provider.PrimaryDocumentation.HasCustomID
                            && ae is DocLegend leg
                            && args.HtmlDoc.GetElementbyId("linkto-" + leg.GetLegendID()) is HtmlNode anchorNode)
                        {
                            anchorNode.SetAttributeValue("href", "#" + provider.PrimaryDocumentation.CustomID);
                        }
                        foreach (var doc in provider.GetDocumentations())
                        {
                            // Documentation in a page-based provider is given the exporting window
                            // as its container, so getParentContainer resolves to a real control.
                            if(provider is GeapUI.Paging.PageBase && parentCtrl is ContainerControl containerCtrl)
                                doc.ContainerControl = containerCtrl;

                            bool cancel;
                            tryExportControlContents(doc, provider, out cancel);
                            if (cancel) break;
                        }
                    }
                }
            }
            #endregion

            #region ExportRemarksRefs
            // Gathered remarks and references go after every exported control, each under a single
            // heading.
            if (args.RemarksNode.HasChildNodes)
                contentNode.AppendChild("section", ("class", "doc-remarks-section"))
                    .AppendChild("h3")
                    .AppendInnerText("Remarks")
                    .ParentNode.AppendChild(args.RemarksNode);

            if (args.ReferencesNode.HasChildNodes)
                contentNode.AppendChild("section", ("class", "doc-refs-section"))
                    .AppendChild("h3")
                    .AppendInnerText("References")
                    .ParentNode.AppendChild(args.ReferencesNode);
            #endregion

            // Written last so CSS and headers added by every exported control end up in the head.
            if (exportHeaders)
            {
                args.WriteHeaderNodes(headNode);
                headNode.AppendChild(args.CreateCSSNode());
            }
            #endregion

            // Exports one other documentation control into the same page with headers switched
            // off, raising both export events around it. Controls without a container are skipped
            // without cancelling. The control is refreshed first so its screenshot is current. The
            // cancel flag reports whether a handler cleared ContinueExportingExternalContents.
            void tryExportControlContents(DocControl docCtrl, IDocProvider provider, out bool cancel)
            {
                cancel = false;

                if (!(docCtrl?.getParentContainer() is Control otherCtrl)) return;

                var recursiveArgs = new DocContentsExportingEventArgs(docCtrl, otherCtrl, args.HtmlDoc,
                    contentNode, args.RemarksNode, args.ReferencesNode, provider)
                {
                    IncludeHTMLHeaders = false,
                    SourceContents = args,
                };
                ContentsExporting?.Invoke(this, recursiveArgs);

                if (!recursiveArgs.Handled)
                {
                    otherCtrl.Refresh();
                    docCtrl.exportHtmlContents(recursiveArgs);

                    args.SourceContents = recursiveArgs;
                }

                var recursiveFinishArgs = new DocContentsExportedEventArgs(docCtrl, otherCtrl, args.HtmlDoc, provider);
                ContentsExported?.Invoke(this, recursiveFinishArgs);

                cancel = !recursiveFinishArgs.ContinueExportingExternalContents;
            }
        }

        #endregion

        #region Static Rendering Actions

        /// <summary>
        /// Climbs to the topmost parent. For a Page whose page control sits in a form, the result
        /// is that form instead, so the screenshot covers the whole dialog.
        /// </summary>
        private Control getParentContainer()
        {
            Control parentCtrl = ContainerControl;
            if (parentCtrl == null) return null;

            while (parentCtrl.Parent != null)
                parentCtrl = parentCtrl.Parent;

            if (parentCtrl is GEAP.Controls.Improved.Page page &&
                (page.ParentPageControl as ContainerControl)?.ParentForm is Form pgDlg)
            {
                parentCtrl = pgDlg;
            }

            return parentCtrl;
        }
        private Svg.SvgImage getSvgPrintImg(Control ctrl)
        {
            // The bitmap is disposed once it is encoded, and the SVG image keeps only the base64
            // text. The ", " separator is the one SaveHTMLToFile matches.
            var r = new Rectangle(Point.Empty, ctrl.Bounds.Size);
            using (var pBmp = GetPrintScreen(ctrl))
            {
                return new Svg.SvgImage()
                {
                    Href = "data:image/png;base64, " + pBmp.ImageToBase64(ImageFormat.Png),
                    Width = r.Width,
                    Height = r.Height,
                    CustomAttributes =
                    {
                        ["class"] = "geap-print-screen",
                    }
                };
            }
        }

        /// <summary>
        /// The caller owns the returned bitmap and must dispose it. PrintingScreen handlers may
        /// draw the image themselves and switch off DrawControlContents. The image is then dimmed
        /// and, for forms, given repainted borders unless the handlers or RenderBorderStyle turn
        /// that off. PrintedScreen sees the result.
        /// </summary>
        internal Bitmap GetPrintScreen(Control ctrl)
        {
            var r = new Rectangle(Point.Empty, ctrl.Bounds.Size);
            var printBmp = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb);
            var args = new PrintScreenEventArgs(printBmp, ctrl, this);

            PrintingScreen?.Invoke(this, args);

            if (args.DrawControlContents)
                ctrl.DrawControl(printBmp);

            if (DefocusNonContentArea)
                defocusNonContents(printBmp, ctrl);

            if (args.RenderSchematicBorders && ctrl is Form f)
            {
                if (RenderBorderStyle != RenderWindowBordersStyle.None)
                    repaintFormBorders(printBmp, f);
            }

            PrintedScreen?.Invoke(this, args);
            return printBmp;
        }


        internal void SavePrintScreenDialog(Control ctrl, bool useCtrlScreen)
        {
            try
            {
                // The handler is added to the public event for this call only, so other
                // subscribers still run. The finally block removes it even if the dialog throws.
                PrintingScreen += usePrintScreen;

                using (var printBmp = GetPrintScreen(ctrl))
                using (var sfd = new System.Windows.Forms.SaveFileDialog())
                {
                    sfd.RestoreDirectory = true;
                    sfd.FileName = CustomID.OrIfEmpty(ctrl.GetType().Name) + ".png";
                    sfd.Filter = "PNG|*.png";

                    if (sfd.ShowDialog() == DialogResult.OK)
                        printBmp.Save(sfd.FileName, ImageFormat.Png);
                }
            }
            finally
            {
                PrintingScreen -= usePrintScreen;
            }
            // Replaces the normal control drawing with a screen capture of the control.
            void usePrintScreen(object sender, PrintScreenEventArgs e)
            {
                e.DrawControlContents = false;
                ctrl.ScreenShotControl(e.Image);
            };
        }

        /// <summary>
        /// Dims everything outside the content rectangle, and also any empty areas marked
        /// CauseDefocus. The content rectangle is the element bounds moved into the client area,
        /// grown by DefocusMargin and a 2-pixel tolerance.
        /// </summary>
        void defocusNonContents(Bitmap printBmp, Control ctrl)
        {
            if (!AreaElements.Any()) return;
            var clientRect = getMainCtrlClientRectangle(ctrl);

            const int TOLERANCE = 2;
            var thisRect = LocalBounds.GetOffset(clientRect.Location)
                .GetOffset(WindowBordersOffset)
                .ExpandAllSides(DefocusMargin).ExpandAllSides(TOLERANCE);

            var emptyAreaRects = AreaElements.OfType<DocEmptyArea>().Where(ae => ae.CauseDefocus).Select(ae => ae.Bounds.GetOffset(clientRect.Location));

            using(var g = Graphics.FromImage(printBmp))
            using(var brush = new SolidBrush(Color.FromArgb(32, Color.White)))
            {
                // The starting clip is unbounded, so excluding the content rectangle leaves
                // everything else. The marked empty areas are then added back.
                g.SetClip(thisRect, CombineMode.Exclude);
                foreach(var rect in emptyAreaRects)
                {
                    g.SetClip(rect, CombineMode.Union);
                }

                // The white fill at alpha 32 is applied eight times with the clip shifted 2 pixels
                // toward each neighbour. Pixels deep inside the dimmed region get all eight
                // passes, while pixels near its edge get fewer, which softens the border.
                var directions = new[] { (x: 0, y: -1), (x: 0, y: 1), (x: 1, y: -1), (x: 1, y: 0), (x: 1, y: 1), (x: -1, y: -1), (x: -1, y: 0), (x: -1, y: 1) };
                foreach(var (x, y) in directions)
                {
                    g.TranslateClip(x * TOLERANCE, y * TOLERANCE);
                    g.FillRectangle(brush, printBmp.Size.ToRectangle());
                    g.TranslateClip(-x * TOLERANCE, -y * TOLERANCE);
                }
            }
        }

        /// <summary>
        /// Client area position relative to the window's outer origin, sized to the client size and
        /// then expanded by WindowBordersPadding.
        /// </summary>
        Rectangle getMainCtrlClientRectangle(Control form)
        {
            var formRect = form.Bounds;
            var formClientSize = form.ClientSize;
            var formPt = formRect.Location;
            var rect = new Rectangle(form.PointToScreen(Point.Empty).GetOffset(formPt.Inverse()), formClientSize);
            return rect.ExpandAllSides(WindowBordersPadding, true);
        }

        #endregion

        #region HTML Helper Methods

        private IDocProvider createDocProviderInstance(Type type)
        {
            // A DocProviderCreateInstance handler can supply the instance. Otherwise any
            // parameterless constructor, public or not, is used. Null is returned when neither is
            // available.
            var provider = DocProviderCreateInstance?.Invoke(this, type);
            if (provider is null)
            {
                if(type.GetConstructor(BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance, null, Type.EmptyTypes, null) is ConstructorInfo parameterlessCtor)
                {
                    provider = (IDocProvider)parameterlessCtor.Invoke(new object[0]);
                }
            }
            return provider;
        }

        (string attrName, string attrValue) idAttribute(string suffix) => (
            HasCustomID ? "id" : "",
            HasCustomID ? (CustomID + "-" + suffix).TrimEnd('-') : "");

        internal static string toHtmlColor(Color color)
            => ColorTranslator.ToHtml(color);

        internal static (string attrName, string atttrValue) legendStyleAttribute(DocLegend leg)
        {
            // Only colours the legend would serialize, plus a label colour other than black, are
            // added. When none apply, an empty name and value pair is returned.
            var styleString = "";
            if (leg.ShouldSerializeAreaColor())
                styleString += "background-color:" + toHtmlColor(leg.AreaColor) + ";";
            if (leg.ShouldSerializeStrokeColor())
                styleString += "border-color:" + toHtmlColor(leg.StrokeColor) + ";";
            if(leg.LabelColor != Color.Black)
                styleString += "color:" + toHtmlColor(leg.LabelColor);

            return string.IsNullOrEmpty(styleString) ?
                ("", "") :
                ("style", styleString);
        }
        IEnumerable<DocLegend> getAllLegends()
            => getRecursiveDocs()
            .SelectMany(doc => doc.Elements.OfType<DocLegend>())
            .OrderBy(l => l.Label);

        #endregion

        #region Windows Forms

        /// <summary>
        /// Lets the designer pick a component for a property while excluding the edited instance
        /// itself, so a control cannot reference itself. No sub-properties are shown.
        /// </summary>
        private class ComponentSelectorConverter: ComponentConverter
        {
            public ComponentSelectorConverter(Type type) : base(type)
            {
            }

            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return false;
            }

            public override bool IsValid(ITypeDescriptorContext context, object value)
                => base.IsValid(context, value) && !ReferenceEquals(context.Instance, value);

            protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
                => base.IsValueAllowed(context, value) && !ReferenceEquals(context.Instance, value);
        }

        internal class DocElementCollectionEditor : CollectionEditor
        {
            static IReadOnlyList<Type> _types;

            public DocElementCollectionEditor(Type type) : base(type)
            {
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Offers every concrete DocElement subclass with a default constructor from
            /// DocElement's assembly. The list is built by reflection once and kept in a static
            /// field.
            /// </summary>
            protected override Type[] CreateNewItemTypes()
            {
                if (_types == null)
                {
                    var docElemType = typeof(DocElement);
                    _types = Assembly.GetAssembly(docElemType)
                        .GetTypes()
                        .Where(
                            t => t.IsClass && !t.IsAbstract &&
                                t.InheritsFrom(docElemType) &&
                                t.HasDefaultConstructor()
                        ).ToList();
                }

                return _types.ToArray();
            }
        }

        /// <summary>
        /// Converter for the Elements collection. It keeps the base converter's property support.
        /// </summary>
        private class DocElementCollectionConverter : CollectionConverter
        {
            private static bool _podeUsar = true;

            public DocElementCollectionConverter()
            { }

            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return base.GetPropertiesSupported(context);
            }
        }

        private class DocReferenceCollectionEditor : CollectionEditor
        {
            static IReadOnlyList<Type> _types;

            public DocReferenceCollectionEditor(Type type) : base(type)
            {
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Without an existing value, a new DocReference is returned and no editor is
                // opened.
                if (value == null)
                    return new DocReference();

                return base.EditValue(context, provider, value);
            }

            /// <summary>
            /// Every new item is a DocReference, whatever type the base editor would infer.
            /// </summary>
            protected override Type CreateCollectionItemType()
                => typeof(DocReference);

            protected override object CreateInstance(Type itemType)
                => new DocReference();
        }
        #endregion
    }
}
