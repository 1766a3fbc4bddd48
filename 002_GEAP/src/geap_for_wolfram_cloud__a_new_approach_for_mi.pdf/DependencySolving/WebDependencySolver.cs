/*
 * Supplies a download URL, file name and size for a dependency, either from a fixed URL or from a
 * handler that produces the URL on first request. Answers are cached in fields: GetSourceURL keeps
 * the resolved URL, WebContentExists keeps the existence check, and GetFileName and GetFileSize
 * share one info query that runs SolveSizeHandler or, if none is set, asks GeoWeb about the source
 * URL.
 */
using GEAP.StaticMethods.Locals.Biobase;
using GeapCommon.Extensions;
using System;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Contains methods to solve a dependency from the web.
    /// </summary>
    public class WebDependencySolver : IWebDependency
    {
        /// <summary>
        /// Set only by the handler constructor; with a fixed URL it stays null.
        /// </summary>
        private readonly WebDependencySolveUrlHandler _urlSolver;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebDependencySolver"/> class.
        /// </summary>
        /// <param name="url">The url that will be used to download the asset.</param>
        public WebDependencySolver(string url)
        {
            _url = url ?? throw new ArgumentNullException("url");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebDependencySolver"/> class.
        /// </summary>
        /// <param name="urlSolver">The method that will provide the url.</param>
        public WebDependencySolver(WebDependencySolveUrlHandler urlSolver)
        {
            _urlSolver = urlSolver ?? throw new ArgumentNullException("urlSolver");
        }

        public bool MustDownloadDependencies { get; set; }

        private bool? _contentExists;
        private string _url;

        public string GetSourceURL()
        {
            if (!string.IsNullOrEmpty(_url))
                return _url;

            // can't solve url and content does not exist
            if (_contentExists == false)
                return string.Empty;

            if (_urlSolver == null)
                return string.Empty;

            // The handler's result is stored, so it runs once unless it returns null or empty.
            return _url = _urlSolver.Invoke();
        }

        private long? _fileSize;
        private string _fileName;

        public string GetFileName()
        {
            // queryInfo stores a null name as empty, so an empty name makes each call query again.
            return string.IsNullOrEmpty(_fileName)
                ? queryInfo().FileName
                : _fileName;
        }

        public long GetFileSize()
        {
            // A cached size is reported as at least 1, so a stored 0 gives 1; the call that runs
            // the query returns the queried value unchanged.
            return _fileSize.HasValue
                ? _fileSize.Value.ClampMin(1L)
                : queryInfo().FileSize;
        }

        /// <summary>
        /// Reopens the protected getters of the base args as public, so queryInfo can read what a
        /// handler wrote.
        /// </summary>
        sealed class InnerWebDependencySolveSizeArgs
            : WebDependencySolveSizeArgs
        {
            public new long FileSize
            {
                get => base.FileSize;
                set => base.FileSize = value;
            }

            public new string FileName
            {
                get => base.FileName;
                set => base.FileName = value;
            }

            internal InnerWebDependencySolveSizeArgs(IWebDependency sender)
                : base(sender) { }
        }

        private InnerWebDependencySolveSizeArgs queryInfo()
        {
            var args = new InnerWebDependencySolveSizeArgs(this);

            var sizeQueryAction =
                SolveSizeHandler ?? new WebDependencySolveSizeHandler(solveSizeDefault);
            sizeQueryAction.Invoke(args);

            // Both values are cached even if the handler set neither: the size then stays 0 and
            // the name becomes empty.
            _fileSize = args.FileSize;
            _fileName = args.FileName ?? string.Empty;
            return args;
        }

        public WebDependencySolveSizeHandler SolveSizeHandler { get; set; }

        private static void solveSizeDefault(WebDependencySolveSizeArgs e)
        {
            GeoWeb.GetDownloadFileInfo(e.Sender.GetSourceURL(), out string name, out long length);
            e.FileName = name;
            e.FileSize = length;
        }

        public bool WebContentExists()
        {
            if (_contentExists.HasValue)
                return _contentExists.Value;

            var url = GetSourceURL();
            // The first answer is kept; a false one also makes later GetSourceURL calls return
            // empty while no URL is resolved.
            _contentExists = GeoWeb.CheckURLExists(url);
            return _contentExists.Value;
        }

    }

}
