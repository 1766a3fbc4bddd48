/*
 * Loads help documentation and shows it in browser controls, and can also check every
 * documentation provider type. LoadAllGuiDocs reads the docs directory: each "pathnames" index
 * fills the title and order maps, and each doc-section of every HTML file becomes an HTMLReferer
 * keyed by the section id. The first section of a file refers to the file itself. Later sections
 * become standalone generated pages. The other lookups here return nothing or fallbacks until that
 * load has run. Help dialogs pick or create a referer by id and cache it, either in this
 * instance's map or in a static map that every instance shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GeapCommon.Collections;
using GeapCommon.Conversion;
using GeapCommon.Extensions;
using GeapUI.Paging;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.StaticMethods.Locals;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace GEAP.Classes.Base.Documentation
{
    internal class DocsManager
    {
        /// <summary>
        /// Section ids gathered by LoadAllGuiDocs; empty before it runs.
        /// </summary>
        public IReadOnlyCollection<string> LoadedDocs => _guiDocs.Keys;

        /// <summary>
        /// HTML file paths that contain at least one qualifying section, each mapped to the id of
        /// its first such section.
        /// </summary>
        public IReadOnlyCollection<string> LoadedPaths => _pathToID.Keys;

        /// <summary>
        /// Stays false if the docs directory is missing, so a later call retries; once true,
        /// further loads return at once.
        /// </summary>
        public bool LoadedEntireDocumentation { get; private set; }

        /// <summary>
        ///     These are the documents loaded from entire namespaces - the HTML inside these namespaces are read and
        ///     <see cref="HtmlDocument" />s are created of them.
        /// </summary>
        private Dictionary<string, HtmlDocument> _embeddedDocs;

        /// <summary>
        /// Section id to referer; when two files use one id, the file read later replaces the
        /// earlier entry.
        /// </summary>
        private readonly Dictionary<string, HTMLReferer> _guiDocs;

        private readonly Dictionary<string, string> _pathToID;
        /// <summary>
        /// Filled first from pathnames indexes, then overwritten by an HTML file's own title
        /// element when the keys match.
        /// </summary>
        private readonly Dictionary<string, string> _pathToTitle;
        /// <summary>
        /// Zero-based position of a path among the accepted lines of its own pathnames file.
        /// </summary>
        private readonly Dictionary<string, int> _pathOrder;

        private readonly PageControl _parentPageCtrl;

        public DocsManager(PageControl parentPageCtrl)
        {
            _parentPageCtrl = parentPageCtrl;
            _guiDocs = new Dictionary<string, HTMLReferer>();
            _pathToTitle = new Dictionary<string, string>();
            _pathToID = new Dictionary<string, string>();
            _pathOrder = new Dictionary<string, int>();
        }

        /// <summary>
        /// Built on first access by scanning the assembly's resources, then reused.
        /// </summary>
        public IReadOnlyDictionary<string, HtmlDocument> EmbeddedDocs => _embeddedDocs ?? initEmbeddedDocs();

        /// <summary>
        /// Returns a new document made by saving the cached one to memory and loading it back, so
        /// the caller can change it without touching the cache; an unknown key yields an empty
        /// document.
        /// </summary>
        public HtmlDocument GetEmbeddedDocCopy(string key)
        {
            var doc = new HtmlDocument {OptionUseIdAttribute = true};

            if (EmbeddedDocs.TryGetValue(key, out var @ref))
            {
                using (var stream = new MemoryStream())
                {
                    @ref.Save(stream, @ref.StreamEncoding);

                    // Save leaves the stream at its end, so it must be rewound before loading or
                    // nothing would be read.
                    stream.Seek(0, SeekOrigin.Begin);
                    doc.Load(stream, @ref.StreamEncoding);
                }
            }

            return doc;
        }

        public void RenderDocToWebBrowserByPath(WebBrowser browser, string path)
        {
            // An unknown path, or one whose id has no referer, leaves the browser unchanged.
            if (!_pathToID.TryGetValue(path, out var id))
                return;

            if (!_guiDocs.TryGetValue(id, out var referer))
                return;

            referer.Use(browser);
        }

        private Dictionary<string, HtmlDocument> initEmbeddedDocs()
        {
            string nmspacepref = "GEAP.EmbeddedDocs.";
            var manifested = Assembly
                .GetExecutingAssembly()
                .GetManifestResourceNames()
                .Where(nm => nm.StartsWith(nmspacepref))
                .ToList();

            _embeddedDocs = new Dictionary<string, HtmlDocument>(manifested.Count);

            foreach (string res in manifested)
            {
                // Keys drop the namespace prefix and a trailing .html ending in any letter case;
                // two resources that trim to the same key leave only the later one.
                string trimdRes = res.ReplaceStart(nmspacepref, "", StringComparison.Ordinal)
                                     .ReplaceEnd(".html", "", StringComparison.OrdinalIgnoreCase);
                using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream(res))
                {
                    using (TextReader tr = new StreamReader(s))
                    {
                        var orig = new HtmlDocument {OptionUseIdAttribute = true};
                        orig.Load(tr);

                        _embeddedDocs[trimdRes] = orig;
                    }
                }
            }

            return _embeddedDocs;
        }

        public void LoadAllGuiDocs()
        {
            if (LoadedEntireDocumentation)
                return;

            string dir = Directories.DocsDir;
            if (!Directory.Exists(dir))
            {
                MessageBox.Show("The documents directory does not exist!\nPerhaps it was deleted?");
                return;
            }

            // Shared by both loops, so each load shows at most one error dialog; every other
            // failure is only written to the console.
            bool nowarnings = false;

            // Each index line holds a relative path, a tab and a title. Splitting into at most two
            // parts with empty entries removed drops lines that yield fewer than two parts. For
            // example, "intro.html<TAB>Introduction" in folder D maps D\intro.html to
            // "Introduction".
            foreach (string pathfl in Directory.GetFiles(dir, "pathnames", SearchOption.AllDirectories))
            {
                try
                {
                    string dirname = Path.GetDirectoryName(pathfl) ?? "";
                    var paired = File.ReadLines(pathfl)
                                     .Select(l => l.Split(new[] {'\t'}, 2, StringSplitOptions.RemoveEmptyEntries))
                                     .Where(ls => ls.Length == 2)
                                     .Select(ls => (Key: Path.Combine(dirname, ls[0]), Name: ls[1]));

                    // Counts only accepted lines and restarts at zero for every pathnames file.
                    int paircounter = 0;
                    foreach (var pair in paired)
                    {
                        _pathToTitle[pair.Key] = pair.Name;
                        _pathOrder[pair.Key] = paircounter;

                        paircounter++;
                    }
                }
                catch (Exception ex)
                {
                    if (!nowarnings)
                    {
                        LocalMethods.ShowGenericError(ex);
                        nowarnings = true;
                    }

                    System.Console.WriteLine($"{ex.GetType().Name}: {ex.Message}");
                }
            }

            // Only stylesheets that exist in the docs root are linked into generated pages.
            var cssPaths = new[] {"bootstrap.css", "doc-base.css"}
                           .Select(cssp => Path.Combine(dir, cssp))
                           .Where(File.Exists)
                           .ToArray();

            foreach (string file in Directory.GetFiles(dir, "*.html", SearchOption.AllDirectories))
            {
                try
                {
                    var doc = new HtmlDocument();
                    doc.Load(file);

                    string filedir = Path.GetDirectoryName(file);


                    // Runs after the pathnames loop, so a title element wins over the index title
                    // for the same path.
                    var titleNode = doc.DocumentNode.Descendants("title").FirstOrDefault();
                    if (titleNode != null)
                        _pathToTitle[file] = titleNode.InnerText;

                    // Only section elements with class doc-section and a non-empty id are indexed.
                    foreach (var sect in doc.DocumentNode.Descendants("section")
                                            .Where(d => d.HasClass("doc-section") && !d.Id.IsNullOrEmpty()))
                    {
                        string subsectId = sect.Id;
                        HTMLReferer referer;

                        // The first section of a file is shown by loading the file itself. Every
                        // later section of that file is copied into its own generated page with
                        // the stylesheets and the same id.
                        if (!_pathToID.ContainsKey(file))
                        {
                            _pathToID[file] = subsectId;
                            referer = new HTMLAddress(file);
                        }
                        else
                        {
                            var never = DocControl.CreateEmptyDocument();
                            var body = DocControl
                                       .GenerateDocumentNodeDefaultBody(never, cssPaths)
                                       .AppendChild("section", ("id", subsectId), ("class", "doc-section"));

                            body.CopyFrom(sect);

                            // A generated page is not loaded from the file's folder, so relative
                            // .png references in image elements get that folder prepended. ToList
                            // takes the matches before any attribute is changed.
                            foreach (var img in body.Descendants("image")
                                                    .Where(imgd => imgd.GetAttributeValue("xlink:href", "")
                                                                       .EndsWith(".png"))
                                                    .ToList())
                                    img.SetAttributeValue(
                                        "xlink:href",
                                        Path.Combine(filedir, img.GetAttributeValue("xlink:href", "")));

                            referer = new HTMLDoc(never);
                        }

                        _guiDocs[subsectId] = referer;

                        // The static map keeps the first referer seen for an id, even when the
                        // instance map is later overwritten.
                        if (!_guiDocsStatic.ContainsKey(subsectId))
                            _guiDocsStatic[subsectId] = referer;
                    }
                }
                catch (Exception ex)
                {
                    // A failure drops the rest of that file, but sections registered before it
                    // stay.
                    if (!nowarnings)
                    {
                        MessageBox.Show($@"Could not parse {Path.GetFileName(file)}");
                        nowarnings = true;
                    }

                    System.Console.WriteLine(ex.GetType().Name + $@": {ex.Message}");
                }
            }

            // Set even when some files failed to parse.
            LoadedEntireDocumentation = true;
        }

        public string TranslatePath(string pathName)
        {
            if (_pathToTitle.TryGetValue(pathName, out string title))
                return title;

            // Fallback for unlisted paths, e.g. "C:\docs\intro.html" gives "intro".
            title = Path.GetFileNameWithoutExtension(pathName);
            return title;
        }

        public int GetPathOrder(string pathName)
        {
            // -1 marks a path not listed in any pathnames file.
            if (!_pathOrder.TryGetValue(pathName, out int order))
                return -1;

            return order;
        }

        public void VerifyAllDocs()
        {
            if (MessageBox.Show(@"Verify all documents?", @"Verification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            var doc = new HtmlDocument();
            // Every other Control type implementing IDocProvider is built and checked, and the
            // results are gathered into one HTML report.
            var supportedTypes = getAllSupportedDocTypes().Exclude(typeof(Page), typeof(PageControl));
            // Appending head and then stepping back to its parent adds body as a sibling of head
            // under html.
            var bodyNd = doc.DocumentNode.AppendChild("html").AppendChild("head").ParentNode.AppendChild("body");
            foreach (var tp in supportedTypes)
                verifyDocType(bodyNd, tp);

            using (var dlg = new WebBrowserDialog())
            {
                dlg.SetHtml(doc.DocumentNode.InnerHtml);
                dlg.ShowDialog(_parentPageCtrl);
            }
        }

        /// <summary>
        /// Any exception thrown while reading the properties is written into the report instead of
        /// ending the run.
        /// </summary>
        private static void verifyDocCtrl(HtmlNode parentNd, DocControl dctrl)
        {
            try
            {
                notifyIfEmpty(parentNd, nameof(DocControl.DocumentPath), dctrl.DocumentPath);
                notifyIfEmpty(parentNd, nameof(DocControl.DocTitle), dctrl.DocTitle);
            }
            catch (Exception ex)
            {
                parentNd.AppendChild("p").AppendInnerText("Error during fields checking");
                parentNd.AppendChild("pre").AppendInnerText(ex.GetType().Name + $": {ex.Message}");
            }
        }

        private static void notifyIfEmpty(HtmlNode nd, string propName, GeapSDK.Language.LanguageText tgtTxt)
        {
            // Only the English text is checked.
            if (tgtTxt.GetText(GeapSDK.Language.SupportedLanguages.English).IsNullOrEmpty())
                nd.AppendInnerText($"<p>Warning: {propName} is Empty</p>");
        }

        private void verifyDocType(HtmlNode parentNd, Type type)
        {
            string typeName = type.Name;
            // Rebinding parentNd nests all of this type's output inside its own section, whose id
            // is "type-" plus the type name.
            parentNd = parentNd.AppendChild("section", ("id", $"type-{typeName}"));
            parentNd.AppendChild("h1").AppendInnerText(typeName);

            try
            {
                var prov = instantiateType(parentNd, type);

                int itemcounter = 0;
                // The primary documentation is checked together with the rest, and Distinct
                // removes any repeats.
                foreach (var dctrl in new[] {prov.PrimaryDocumentation}.Concat(prov.GetDocumentations()).Distinct())
                {
                    parentNd.AppendChild("h5").AppendInnerText($"ITem{itemcounter}");
                    notifyIfEmpty(parentNd, typeName ?? "", dctrl.CustomID);
                    verifyDocCtrl(parentNd, dctrl);

                    itemcounter++;
                }
            }
            catch (NotImplementedException ex)
            {
                parentNd.AppendChild("p").AppendInnerText("Type does not implement the provider methods correctly");
                parentNd.AppendChild("pre").AppendInnerText(ex.GetType().Name + $": {ex.Message}");
            }
            catch (Exception ex)
            {
                parentNd.AppendChild("p").AppendInnerText("Cannot instantiate type");
                parentNd.AppendChild("pre").AppendInnerText(ex.GetType().Name + $": {ex.Message}");
            }
        }

        private object[] selectCorrectClassArgs(Type type)
        {
            // Page types get their type name twice plus the owning page control; the sort dialog
            // gets sample columns; every other type needs a parameterless constructor.
            if (type.InheritsFrom<PageBase>())
            {
                string typename = type.Name;
                return new object[] {typename, typename, _parentPageCtrl};
            }

            if (type.InheritsFrom<SortColumnsDialog>())
                return new object[] {new[] {"Gene", "Probe", "Name"}, "Gene", false};

            return new object[0];
        }

        private IDocProvider instantiateType(HtmlNode node, Type type)
        {
            object[] ctorArgs = selectCorrectClassArgs(type);
            // Public and non-public constructors are matched exactly on the runtime types of the
            // arguments; when none matches, a MissingMethodException is thrown and reported as
            // "Cannot instantiate type".
            return (IDocProvider)(type.GetConstructor(
                                         BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                         null,
                                         ctorArgs.Select(arg => arg?.GetType()).ToArray(),
                                         null) ??
                                 throw new MissingMethodException(type.FullName))
                .Invoke(ctorArgs);
        }

        public void OpenHelp(DocControl dctrl) => createHelpDialogStatic(dctrl, _guiDocs);

        /// <summary>
        /// Uses the static map, so it works without a DocsManager instance and shares its cache
        /// with every instance.
        /// </summary>
        public static void CreateHelpDialog(DocControl dctrl) => createHelpDialogStatic(dctrl, _guiDocsStatic);

        private static readonly Dictionary<string, HTMLReferer> _guiDocsStatic = new Dictionary<string, HTMLReferer>();

        private static void createHelpDialogStatic(DocControl dctrl, Dictionary<string, HTMLReferer> dict)
        {
            string getId(bool tellContainer)
            {
                // The id falls back from CustomID to the container's full type name, then to a
                // random 12-character string, which gives an entry that later calls will not find.
                return !dctrl.CustomID.IsNullOrEmpty()
                           ? dctrl.CustomID
                           : dctrl.ContainerControl?.GetType().FullName ?? StringEdition.GenerateRandomString(12);
            }

            if (dctrl == null)
                throw new ArgumentNullException(nameof(dctrl), "cannot be null");

            string filepath = Directories.DocsDir + "/" + dctrl.DocumentPath + ".html";
            HTMLReferer referer;
            // Order of choice: a cached referer under CustomID; otherwise the control's exported
            // HTML when it has no document path or the file is missing; otherwise the file's
            // address. For example, DocumentPath "intro" resolves to DocsDir/intro.html.
            if (!dctrl.CustomID.IsNullOrEmpty() && dict.ContainsKey(dctrl.CustomID))
                referer = dict[dctrl.CustomID];

            else if (dctrl.DocumentPath.IsNullOrEmpty() || !File.Exists(filepath))
            {
                string id = getId(!dctrl.DocumentPath.IsNullOrEmpty());
                // New referers are stored under the id, so later requests for the same id reuse
                // them.
                if (!dict.TryGetValue(id, out referer))
                    dict[id] = referer = new HTMLDoc(dctrl.ExportHTML());
            }
            else
            {
                string id = getId(true);
                if (!dict.TryGetValue(id, out referer))
                    dict[id] = referer = new HTMLAddress(filepath);
            }

            using (var dlg = new DocViewerDialog())
            {
                referer.Use(dlg);
                dlg.ShowDialog();
            }
        }

        private IEnumerable<Type> getAllSupportedDocTypes()
        {
            // Generic types are left out because they are never built.
            return new InheritanceConverter<Control, IDocProvider>().GetInheritedTypes()
                                                                    .Exclude(typeof(byte))
                                                                    .Where(t => !t.IsGenericType);
        }

        /// <summary>
        /// Hides whether help is shown from a file address or from generated HTML; the private
        /// protected constructor limits subclasses to this assembly.
        /// </summary>
        internal abstract class HTMLReferer
        {
            public abstract void Use(DocViewerDialog browserDlg);
            public abstract void Use(WebBrowser browser);

            private protected HTMLReferer() { }
        }

        /// <summary>
        /// Allows navigation so that links within the loaded file can be followed.
        /// </summary>
        private class HTMLAddress : HTMLReferer
        {
            private readonly string _path;

            public override void Use(DocViewerDialog browserDlg)
            {
                browserDlg.AllowNavigating = true;
                browserDlg.SetUrl(_path);
            }

            public override void Use(WebBrowser browser)
            {
                browser.AllowNavigation = true;
                // Uri needs an absolute path here; a relative one throws.
                browser.Url = new Uri(_path);
            }

            public HTMLAddress(string path)
            {
                _path = path;
            }
        }

        /// <summary>
        /// Navigation is turned off because the markup is shown as text rather than loaded from a
        /// location.
        /// </summary>
        private class HTMLDoc : HTMLReferer
        {
            private readonly string _htmlContents;

            public override void Use(DocViewerDialog browserDlg)
            {
                browserDlg.AllowNavigating = false;
                browserDlg.SetHtml(_htmlContents);
            }

            public override void Use(WebBrowser browser)
            {
                browser.AllowNavigation = false;
                browser.DocumentText = _htmlContents;
            }

            public HTMLDoc(HtmlDocument doc)
            {
                // The markup is captured once, so later changes to the source document are not
                // shown.
                _htmlContents = doc.DocumentNode.WriteContentTo();
            }
        }
    }
}
