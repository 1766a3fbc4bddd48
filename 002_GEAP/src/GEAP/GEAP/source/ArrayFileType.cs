/*
 * Works out which kind of microarray-related file a path holds by picking content checks from its
 * extension. It returns a FileTypeIntegrity that records the matching entry from the _types table,
 * whether the content passed, and extra findings in AdditionalInfo such as sampled probe names,
 * accessions and channel counts. CheckTypeAndIntegrity is the only public entry point: directories
 * and unpacked tar archives go to the R package check, most extensions map to a single check, and
 * .txt files are tried against a fixed chain of text checks until one validates. Several checks
 * run commands in the shared R session through RCommands, so their results depend on that
 * session's state. The Translate extension methods give Portuguese labels for GeoType and
 * FileCheck.InfoType values.
 */
using System.IO;

using System.Linq;

using System.Text.RegularExpressions;

using TrAnSys.Extensions.Text;

using GEAP.FileChecking;

namespace GEAP
{
    /// <summary>
    /// Classe estática cuja função é definir nomes de tipos de arquivos relacionados à microarray.
    /// </summary>
    internal static class ArrayFileTypes
    {
        /// <summary>
        /// These strings are the names given to the FileType entries in _types; UseCases compares
        /// FileTypeIntegrity.TypeName against GSEMATRIX and SOFT, so changing a value changes what
        /// those checks accept.
        /// </summary>
        public const string CEL = "Cell Intensity File";

        public const string AGILENTDATA = "Agilent Raw Data";

        public const string TIFF = "Arquivo de Imagem";

        public const string GPR = "GenePix Results";

        public const string BEADATA = "Bead Level Data";

        public const string PAIR = "Pair Report";

        public const string CDFPACK = "Chip Definition File Package";

        public const string GAL = "GenePix Array List";

        public const string SOFT = "Simple Omnibus Format in Text";

        public const string FILELIST = "Descritor de Arquivos";

        public const string BGX = "Manifest File";

        public const string MATRIZ = "Matriz de Dados";

        public const string GSEMATRIX = "Matriz de Série";

        public const string IDAT = "Intensity Data";

        public const string ILLUMMATRIX = "Illumina Data Matrix";

        /// <summary>
        /// Analisa arquivo e categoriza-o lhe dando um <see cref="FileTypeIntegrity"/>.
        /// </summary>
        /// <param name="filePath">Caminho do arquivo.</param>
        /// <returns>Descrição de arquivo verificado com informações sobre integridade e identidade.</returns>
        public static FileTypeIntegrity CheckTypeAndIntegrity(string filePath)
        {
            // A directory is taken to be an unpacked R annotation package and goes straight to the
            // package check; File.GetAttributes throws if the path does not exist.
            if (File.GetAttributes(filePath).HasFlag(FileAttributes.Directory))
                return checkCDFAnnot(filePath);

            FileTypeIntegrity fileIntegrity;

            // The extension is lowercased and stripped of its dot, so "Sample.TXT" selects the
            // "txt" case.
            string extensionName = Path.GetExtension(filePath).ToLower().Trim('.');

            switch(extensionName)
            {
                case "cel":
                    return checkCEL(filePath);
                case "soft":
                    return checkSoft(filePath);
                case "txt":
                    // Each check re-reads the file from the start and the first one that validates
                    // wins, so order matters: the specific formats come first and the loose
                    // checkExtra and checkGenericMatrix come last. If nothing validates, break
                    // leads to the null return.
                    if (!(fileIntegrity = checkSoft(filePath)).Validated)
                        if (!(fileIntegrity = checkGSEMatrix(filePath)).Validated)
                            if (!(fileIntegrity = checkAgilentSample(filePath)).Validated)
                                if (!(fileIntegrity = checkIllumBGX(filePath)).Validated)
                                    if (!(fileIntegrity = checkIllumDataMat(filePath)).Validated)
                                        if (!(fileIntegrity = checkIllumBeads(filePath)).Validated)
                                            if (!(fileIntegrity = checkExtra(filePath)).Validated)
                                                if (!(fileIntegrity = checkGenericMatrix(filePath)).Validated)
                                                    break;
                    // Reached only when one check in the chain validated, so the value returned
                    // always has Validated set.
                    return fileIntegrity;
                case "tar":
                    // filePath is passed by ref, so UnTar can change it before checkCDFAnnot
                    // receives it; a failed untar falls through to the null return.
                    if (RCommands.UnTar(ref filePath))
                        return checkCDFAnnot(filePath);
                    else
                        break;
                case "idat":
                    return checkIllumIDAT(filePath);
                case "pair":
                    return checkNimblePair(filePath);
                case "gpr":
                    return checkGenePixGPR(filePath);
                case "bgx":
                    return checkIllumBGX(filePath);
                case "tif":
                case "tiff":
                    return checkTiffImage(filePath);
                default:
                    // An extension with no case of its own is accepted only as a generic
                    // tab-separated matrix.
                    if ((fileIntegrity = checkGenericMatrix(filePath)).Validated)
                        return fileIntegrity;
                    break;
            }
            // Null means no check recognised the file; UseCases.CheckGSEMatrix turns null into its
            // "Arquivo inválido" error.
            return null;
        }

        /// <summary>
        /// Gives the Portuguese label shown to the user for a GeoType; any value not listed gives
        /// an empty string.
        /// </summary>
        public static string Translate(this GeoType type)
        {
            switch (type) {
                case GeoType.Annotation:
                    return "Anotação";
                case GeoType.Series:
                    return "Série";
                case GeoType.Sample:
                    return "Amostra";
                case GeoType.Extra:
                    return "Complemento";
                case GeoType.Platform:
                    return "Plataforma";
                case GeoType.Unknown:
                    return "Desconhecido";
                default: return "";
            }
        }

        /// <summary>
        /// Gives the Portuguese label for a FileCheck.InfoType, with an empty string for unlisted
        /// values.
        /// </summary>
        public static string Translate(this FileCheck.InfoType type) {
            switch (type) {
                case FileCheck.InfoType.Anotação:
                    return "Anotação";
                case FileCheck.InfoType.Série:
                    return "Série";
                case FileCheck.InfoType.Amostra:
                    return "Amostra";
                case FileCheck.InfoType.Outros:
                    return "Outros";
                case FileCheck.InfoType.Plataforma:
                    return "Plataforma";
                default: return "";
            }
        }

        private static FileTypeIntegrity checkCEL(string filePath)
        {
            // The file counts as a valid CEL file only when the header name R reads from it is
            // longer than 4 characters; that name is kept under "header".
            string tipSec = RCommands.GetAffyCELAnnotName(filePath);
            bool b = (tipSec.Length > 4);
            return new FileTypeIntegrity(filePath, _types[0], b)
            {
                AdditionalInfo =
                {
                    { "header", tipSec }
                }
            };
        }

        private static FileTypeIntegrity checkAgilentSample(string filePath)
        {
            System.Collections.Generic.IEnumerable<string> lines = File.ReadLines(filePath);
            
            FileType type = _types[1];
            
            if (lines.Count() > 50)
            {
                string[] initialLines = lines.Take(10).ToArray();

                string typesHead = initialLines[0];
                string statsLine = initialLines[5];
                string featuresHead = initialLines[9];

                bool header = Regex.IsMatch(typesHead, @"^TYPE\t((text|integer|float)\t?)+?$", RegexOptions.Singleline) && featuresHead.StartsWithIgCase("FEATURES\t");

                FileTypeIntegrity fti = new FileTypeIntegrity(filePath, type, header);

                //Inclusão das sondas presentes no arquivo, caso ele tenha o cabeçalho correto.
                if (header)
                {
                    // Collects the STATS column names. The channel type is "dual" when some names
                    // start with lowercase r and others with lowercase g, for example rMeanSignal
                    // and gMeanSignal; otherwise it is "single".
                    string[] statsChannels = Regex.Match(statsLine, @"^STATS\t(?<channel>\w+\t?)+?$", RegexOptions.Singleline).Groups["channel"].Captures.Cast<Capture>().Select(c => c.Value).ToArray();
                    if (statsChannels.Where((s) => s.StartsWith("r")).Any() && statsChannels.Where((s) => s.StartsWith("g")).Any())
                        fti.AdditionalInfo.Add("channelType", "dual");
                    else
                        fti.AdditionalInfo.Add("channelType", "single");

                    // Probe names are taken from the ProbeName column of the FEATURES header.
                    int probeColumn = System.Array.IndexOf(featuresHead.Split('\t'), "ProbeName");
                    int pSensor = 10;

                    System.Collections.Generic.List<string> probes = new System.Collections.Generic.List<string>();
                    foreach (string probesLines in lines.Skip(10))
                    {
                        if (pSensor < 0)
                        {
                            pSensor = 10;
                            probes.Add(probesLines.Split('\t')[probeColumn]);
                        }
                        pSensor--;
                    }

                    // The sampled probe names are stored as one tab-joined string, the same format
                    // the other checks use for "probes".
                    fti.AdditionalInfo["probes"] = string.Join("\t", probes);
                }

                return fti;
            }
            // A file of 50 lines or fewer is rejected with no extra info.
            return new FileTypeIntegrity(filePath, type, false);
        }

        private static FileTypeIntegrity checkTiffImage(string filePath)
        {
            // The stream is disposed once the header test returns.
            using (Stream stm = File.OpenRead(filePath)) {
                bool b = isTiff(stm);
                return new FileTypeIntegrity(filePath, _types[2], b);
            }
        }

        private static FileTypeIntegrity checkGenePixGPR(string filePath)
        {
            // The third line (index 2), with surrounding quotes removed, must start with the
            // expected Type= marker, ignoring case; a file shorter than three lines makes
            // FirstOrDefault return null.
            bool b = File.ReadLines(filePath).Skip(2).Take(1).FirstOrDefault().Trim('"').StartsWith("Type=GenePix", System.StringComparison.InvariantCultureIgnoreCase);
            return new FileTypeIntegrity(filePath, _types[3], b);
        }
        private static FileTypeIntegrity checkIllumBeads(string filePath)
        {
            // The first line must be "Code" followed by two channel columns, each one of Grn, Red
            // or GrnX.
            bool b = Regex.IsMatch(File.ReadLines(filePath).Take(1).FirstOrDefault(), @"^Code\t(Grn|Red|GrnX)\t(Grn|Red|GrnX).*?$");
            return new FileTypeIntegrity(filePath, _types[4], b);
        }

        private static FileTypeIntegrity checkNimblePair(string filePath)
        {
            // Only the first line is checked; it must start with the "# software=" marker shown,
            // compared case-sensitively.
            bool b = File.ReadLines(filePath).Take(1).FirstOrDefault().StartsWith("# software=NimbleScan");
            return new FileTypeIntegrity(filePath, _types[5], b);
        }

        private static FileTypeIntegrity checkCDFAnnot(string directoryPath)
        {
            // A bare name with a version suffix is cut back to the package name, for example
            // "mypkg_2.18.0" becomes "mypkg". The pattern is anchored and \w does not match path
            // separators, so a full path is left unchanged.
            directoryPath = Regex.Replace(directoryPath, @"^(?<name>\w*?)(?:[_]\d[.].*?)$", (Match m) => m.Groups["name"].Value);
            // The R queries below read loadedPkg in the R session and run only after LoadPackage
            // reports success.
            bool b = RCommands.LoadPackage(directoryPath);

            System.Collections.Generic.Dictionary<string, string> pairAdditionalInfo = new System.Collections.Generic.Dictionary<string, string>();

            if (b)
            {
                pairAdditionalInfo.Add("pkgName", RCommands.RConsole.GetConsoleCommandOutput("loadedPkg$env$.packageName"));

                // Up to the first 100 object names in the package environment are taken as probe
                // identifiers; fewer than 10 returned values marks the package invalid.
                string[] probes = RCommands.RConsole.GetConsoleCommandOutput<string>("ls(get(loadedPkg$env$.packageName, envir = loadedPkg$env))[1:100]", true);

                RCommands.RConsole.GetConsoleCommandOutput("length(ls(get(loadedPkg$env$.packageName, envir = loadedPkg$env)))");
                if (probes.Length < 10)
                    b = false;
                else {
                    pairAdditionalInfo.Add("probes", string.Join("\t", probes));
                }
            }

            // The result records the possibly shortened name from the regex above, not the path
            // that was passed in.
            FileTypeIntegrity fileIntegrity = new FileTypeIntegrity(directoryPath, _types[6], b);
            foreach (var key in pairAdditionalInfo.Keys)
            {
                fileIntegrity.AdditionalInfo.Add(key, pairAdditionalInfo[key]);
            }

            return fileIntegrity;
        }

        private static FileTypeIntegrity checkGenePixGAL(string filePath)
        {
            return new FileTypeIntegrity(filePath, _types[7], false);
        }

        /// <summary>
        /// Parses a GEO SOFT file. The first line must be a "^SERIES = …", "^SAMPLE = …" or
        /// "^PLATFORM = …" accession line. After that, "!Type_info = value" metadata lines are
        /// counted and data rows are sampled for probe names. The "ammount" value grades how
        /// complete the file is.
        /// </summary>
        private static FileTypeIntegrity checkSoft(string filePath)
        {
            System.Collections.Generic.IEnumerable<string> lines = File.ReadLines(filePath);

            GeoType type = GeoType.Unknown;

            Regex geoAccCheck = new Regex(@"^\^(?<type>SERIES|SAMPLE|PLATFORM) = (?<geo_accession>\w+?)$");
            bool validation = geoAccCheck.IsMatch(lines.First());

            string source = string.Empty;

            System.Collections.Generic.Dictionary<string, string> additionalInfo = new System.Collections.Generic.Dictionary<string, string>();

            if (validation)
            {
                // The upper-case keyword is lowercased and passed through SemiCapitalize before
                // Enum.Parse, so it must come out as a GeoType member name such as Series.
                type = (GeoType)System.Enum.Parse(typeof(GeoType), geoAccCheck.Match(lines.First()).Groups["type"].Value.ToLower().SemiCapitalize());
                additionalInfo.Add("geo_accession", geoAccCheck.Match(lines.First()).Groups["geo_accession"].Value);

                Regex type_info_check = new Regex(@"^\!(?<type>Series|Sample|Platform)_(?<info>[^\t\r\n]+?) = (?<value>.+?)$", RegexOptions.Multiline);

                // A data row is a first field followed by one or more tab fields made only of
                // digits, dots or commas, for example "p1\t5.2\t6,1".
                Regex probeMatch = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t[\d.,]+?)+?$", RegexOptions.Multiline);
                
                // Platform tables can hold text columns, so any row with at least one tab that
                // does not start with ID counts as a data row.
                Regex probeMatchPlatform = new Regex(@"^(?!ID)(?<probe>[^\t\r\n]+?)(?:\t[^\t\r\n]*?)+?$", RegexOptions.Multiline);

                Regex probeMatchAgilent = (type == GeoType.Platform) ? probeMatchPlatform : probeMatch;

                Regex feAgilentMatch = new Regex(@"^#ID = Agilent[^\r\n]*?$", RegexOptions.Singleline);
                // Matches a feature-table header that begins ID, COL, ROW and has a SPOT_ID column
                // somewhere after them.
                Regex feHeadMatch = new Regex(@"^(?:ID\tCOL\tROW)(?:\t[^\t\r\n]*?)+?(?:\tSPOT_ID)(?:\t[^\t\r\n]*?)+?$", RegexOptions.Singleline);

                int gseLines = 0;
                int probeLines = 0;

                int probeSensor = 10;

                System.Collections.Generic.List<string> probes = new System.Collections.Generic.List<string>();

                bool agilentFE = false;

                // Once the first data row has been seen, agilentFE is set and the metadata and
                // header patterns are no longer tried, so every later line is tested only as a
                // data row.
                foreach (string line in lines)
                {
                    if (!agilentFE && type_info_check.IsMatch(line))
                    {
                        gseLines++;
                        Match gmatch = type_info_check.Match(line);
                        string type_el = gmatch.Groups["type"].Value;
                        string info = gmatch.Groups["info"].Value;
                        string value = gmatch.Groups["value"].Value;

                        if (type_el.EqualsIgCase("Series") || type_el.EqualsIgCase("Sample"))
                            if (info.EqualsIgCase("platform_id"))
                            {
                                // continue skips the early-exit test below, which is harmless
                                // because that test only changes after data rows.
                                additionalInfo["platform_id"] = value;
                                continue;
                            }

                        if (type_el.EqualsIgCase("Platform"))
                            if (info.EqualsIgCase("manufacturer"))
                                source = value;
                    }
                    else if (!agilentFE && feAgilentMatch.IsMatch(line))
                    {
                        source = "Agilent";
                    }
                    else if (!agilentFE && feHeadMatch.IsMatch(line)) {
                        // The row pattern is rebuilt to capture the SPOT_ID column instead of the
                        // first field. For example, with SPOT_ID at index 3 it skips three tab
                        // fields and captures the fourth.
                        probeMatchAgilent = new Regex(@"^(?:[^\t\r\n]*?\t){" + System.Array.IndexOf(line.Split('\t'), "SPOT_ID") + "}(?<probe>[^\t\r\n]+?)(?:\t[^\t\r\n]*?)*?$", RegexOptions.Multiline);
                    }
                    else if (probeMatchAgilent.IsMatch(line))
                    {
                        agilentFE = true;
                        // Same one-in-eleven sampling as checkAgilentSample: the first sample is
                        // data row 11 (counting from 0), then rows 22, 33 and so on.
                        if (probeSensor < 0)
                        {
                            probes.Add(probeMatchAgilent.Match(line).Groups["probe"].Value);
                            probeSensor = 10;
                        }
                        probeLines++;
                        probeSensor--;
                    }
                    // Stops once more than 50 data rows and at least 10 samples exist; the tenth
                    // sample comes at data row 110, so the loop usually ends there.
                    if (probeLines > 50 && probes.Count >= 10)
                        break;
                }

                // Probes are recorded only when exactly 10 were sampled, which needs at least 111
                // data rows.
                if (probes.Count == 10)
                    additionalInfo.Add("probes", string.Join("\t", probes));
                
                // With more than 3 metadata lines, the grade is "full" above 50 data rows, "quick"
                // above 10 and "brief" otherwise. With 3 or fewer metadata lines, the file passes
                // as "data" only with more than 50 rows; otherwise it fails.
                if (gseLines > 3)
                    if (probeLines > 50)
                        additionalInfo.Add("ammount", "full");
                    else if (probeLines > 10)
                        additionalInfo.Add("ammount", "quick");
                    else
                        additionalInfo.Add("ammount", "brief");
                else if (probeLines > 50)
                    additionalInfo.Add("ammount", "data");
                else
                    validation = false;
            }

            FileTypeIntegrity fileIntegrity = new FileTypeIntegrity(filePath, _types[8], validation);
            
            // Source is set only when a manufacturer line or the feature marker line supplied one.
            if (!string.IsNullOrWhiteSpace(source))
                fileIntegrity.Source = source;
            
            fileIntegrity.GeoType = type;
            foreach (string key in additionalInfo.Keys)
                fileIntegrity.AdditionalInfo.Add(key, additionalInfo[key]);

            return fileIntegrity;
        }

        private static FileTypeIntegrity checkExtra(string filePath)
        {
            // Passes only when the first line is exactly the five-column tab-separated file-list
            // header shown.
            bool b = Regex.IsMatch(File.ReadLines(filePath).Take(1).First(), @"^\#Archive/File\tName\tTime\tSize\tType$");
            return new FileTypeIntegrity(filePath, _types[9], b);
        }

        private static FileTypeIntegrity checkIllumBGX(string filePath)
        {
            System.Collections.Generic.IEnumerable<string> lines = File.ReadLines(filePath);
            
            string[] readLines = lines.Take(2).ToArray();
            
            // The first two lines must equal the vendor line and "[Heading]", ignoring case; a
            // file with one line compares that single line against both.
            bool valid = readLines.FirstOrDefault().Trim('\r', '\n').Equals("? Illumina, Inc.",System.StringComparison.InvariantCultureIgnoreCase) && readLines.LastOrDefault().Trim('\r', '\n').Equals("[Heading]",System.StringComparison.InvariantCultureIgnoreCase);

            FileTypeIntegrity fti = new FileTypeIntegrity(filePath, _types[10], valid);

            System.Collections.Generic.Dictionary<string, string> contents = new System.Collections.Generic.Dictionary<string, string>();

            System.Collections.Generic.List<string> probes = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> arrayIds = new System.Collections.Generic.List<string>();

            if (valid)
            {
                // Works as a small state machine over the non-blank lines. Heading lines are
                // stored as key and value (first and last tab field) until "[Probes]". The next
                // line is the column header, and after that data rows are sampled. A one-field
                // line such as "[Heading]" is stored with itself as both key and value.
                bool heading = true;
                bool probesCatch = false;
                
                int probeSensor = 0;
                int probeColumn = 0;
                int arrayColumn = 0;
                int colAmount = 1;
                
                foreach (string line in lines)
                {
                    if (!string.IsNullOrWhiteSpace(line)) {
                        if (heading) {
                            if (line.Equals("[Probes]", System.StringComparison.InvariantCultureIgnoreCase)) {
                                heading = false;
                                probesCatch = true;
                            }
                            else {
                                contents.Add(line.Split('\t').First(), line.Split('\t').Last());
                            }
                        }
                        else if (probesCatch) {
                            // If Probe_Id or Array_Address_Id is missing, FindIndex gives -1 and
                            // Math.Max moves that column to 0.
                            probeColumn = System.Math.Max(System.Array.FindIndex(line.Split('\t'), (col) => col.Equals("Probe_Id", System.StringComparison.InvariantCultureIgnoreCase)), 0);
                            arrayColumn = System.Math.Max(System.Array.FindIndex(line.Split('\t'), (col) => col.Equals("Array_Address_Id", System.StringComparison.InvariantCultureIgnoreCase)), 0);
                            colAmount = line.Split('\t').Length;

                            probesCatch = false;
                        }
                        else if (probeSensor <= 0)
                        {
                            probeSensor = 10;
                            string[] cols = line.Split('\t');
                            if (cols.Length == colAmount) {
                                probes.Add(cols[probeColumn]);
                                // Leading zeros are removed from array addresses, so "0012345" is
                                // stored as "12345".
                                arrayIds.Add(cols[arrayColumn].TrimStart('0'));
                            }
                        }
                        else
                            probeSensor--;
                    }
                }
            }

            // "probes" and "array_ids" are always added, as empty strings when the file failed the
            // check.
            contents.Add("probes", string.Join("\t", probes));
            contents.Add("array_ids", string.Join("\t", arrayIds));

            foreach (string key in contents.Keys) {
                fti.AdditionalInfo.Add(key, contents[key]);
            }

            return fti;
        }

        private static FileTypeIntegrity checkGenericMatrix(string filePath)
        {
            System.Collections.Generic.IEnumerable<string> lines = File.ReadLines(filePath);

            // The column count comes from the first line, treated as the header.
            int columns = lines.First().Split('\t').Length;

            string[] contentTest = lines.Skip(1).Take(50).ToArray();

            // Needs at least 50 lines after the header, each with exactly the header's tab count;
            // a shorter file fails even if every line matches.
            bool valid = contentTest.All((l) => l.Split('\t').Length == columns) && (contentTest.Length >= 50);
            
            FileTypeIntegrity fileIntegrity = new FileTypeIntegrity(filePath, _types[11], valid);

            Regex probeMatch = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t[\d.,]+?)+?$", RegexOptions.Multiline);

            if (valid)
            {
                // If all 50 sampled rows are an ID followed by numeric fields, the file is taken
                // as series data and "rows" holds the total line count including the header;
                // otherwise it is treated as annotation.
                if (contentTest.All((l) => probeMatch.IsMatch(l)))
                {
                    fileIntegrity.GeoType = GeoType.Series;
                    fileIntegrity.AdditionalInfo["rows"] = File.ReadLines(filePath).Count().ToString();
                }
                else
                    fileIntegrity.GeoType = GeoType.Annotation;
            }
            return fileIntegrity;
        }

        private static FileTypeIntegrity checkGSEMatrix(string filePath)
        {
            System.Collections.Generic.IEnumerable<string> lines = File.ReadLines(filePath);
            
            // Metadata lines look like !Series_title or !Sample_x, then a tab and a quoted value;
            // the key is stored with its leading "!" included.
            Regex infoMatch = new Regex(@"^(?<info>\!(?:(?:Series_)|(?:Sample_))[^\t\r\n]+?)\t\""(?<value>.+?)\""$", RegexOptions.Multiline);
            // Quotes around the probe ID are allowed, as in "\"p1\"\t5.2".
            Regex probeMatch = new Regex(@"^\""*?(?<probe>[^\t\r\n]+?)\""*?(?:\t[\d.,]+?)+?$", RegexOptions.Multiline);

            System.Collections.Generic.Dictionary<string, string> additionalInfo = new System.Collections.Generic.Dictionary<string, string>();

            System.Collections.Generic.List<string> probes = new System.Collections.Generic.List<string>();

            int gseLines = 0;
            int probeLines = 0;

            bool valid = false;

            foreach (string line in lines)
            {
                if (infoMatch.IsMatch(line))
                {
                    gseLines++;
                    Match gmatch = infoMatch.Match(line);
                    // Later lines with the same key overwrite earlier ones. "!Series_platform_id"
                    // is also copied to "platform_id", the same key checkSoft fills.
                    additionalInfo[gmatch.Groups["info"].Value] = gmatch.Groups["value"].Value.Trim('"');
                    if (gmatch.Groups["info"].Value.Equals("!Series_platform_id"))
                        additionalInfo["platform_id"] = gmatch.Groups["value"].Value.Trim('"');
                }
                else if (probeMatch.IsMatch(line))
                {
                    probeLines++;
                    probes.Add(probeMatch.Match(line).Groups["probe"].Value);
                }
                // The scan stops at the tenth data row, so the probes list never holds more than
                // 10 names.
                if (probeLines == 10)
                    break;
            }

            // Valid only with exactly 10 data rows and more than 3 metadata lines; "probes" is
            // added only in that case.
            valid = ((probes.Count == 10) && (gseLines > 3));
            if (valid)
                additionalInfo.Add("probes", string.Join("\t", probes));

            FileTypeIntegrity fileIntegrity = new FileTypeIntegrity(filePath, _types[12], valid);
            foreach (string key in additionalInfo.Keys)
                fileIntegrity.AdditionalInfo.Add(key, additionalInfo[key]);
            return fileIntegrity;
        }
        private static FileTypeIntegrity checkIllumIDAT(string filePath)
        {
            using (Stream stm = File.OpenRead(filePath))
            {
                byte[] tipSec = new byte[4];

                stm.Read(tipSec, 0, 4);

                // The first four bytes must read "IDAT" in ASCII.
                bool b = System.Text.Encoding.ASCII.GetString(tipSec).Equals("IDAT");

                // The text "null" is what "array_ids" holds whenever no codes were read.
                string arrayIds = "null";

                // The R package is loaded before the check result is looked at, so this R call
                // runs even for files that fail the signature test.
                RCommands.RConsole.GetConsoleCommandOutput(@"library(""illuminaio"")");

                if (b)
                {
                    // Backslashes and quotes are escaped so the path can sit inside an R string
                    // literal, for example C:\a\b.idat becomes C:\\a\\b.idat.
                    string rPath = filePath.Replace("\\", "\\\\").Replace("\"", "\\\"");
                    string[] readBin = RCommands.RConsole.GetConsoleCommandOutput<string>($@"head(readIDAT(""{rPath}"")$Quants[, ""IllumicodeBinData""], n = 4000)", true);
                    // Reads up to 4000 codes; the file passes only if R returns more than one
                    // value.
                    if (b = readBin.Length > 1)
                        arrayIds = string.Join("\t", readBin);
                }
                return new FileTypeIntegrity(filePath, _types[13], b)
                {
                    AdditionalInfo =
                    {
                        ["array_ids"] = arrayIds
                    }
                };
            }
        }

        private static FileTypeIntegrity checkIllumDataMat(string filePath)
        {
            System.Collections.Generic.IEnumerable<string> lines = File.ReadLines(filePath);
            bool valid = false;

            int skipCount = 0;

            System.Collections.Generic.List<string> probes = new System.Collections.Generic.List<string>();

            // The header line must have a first column containing "ID" and an AVG_Signal column
            // somewhere after it; that first column's name is kept as "idCol".
            Regex idColInfo = new Regex(@"^(?<idCol>[^\t\r\n]*?ID[^\t\r\n]*?)\t[^\r\n]*?AVG_Signal[^\r\n]*?$", RegexOptions.Singleline);
            Regex probeVal = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t[\d.,]+?)+?$", RegexOptions.Multiline);

            System.Collections.Generic.Dictionary<string, string> additionalInfo = new System.Collections.Generic.Dictionary<string, string>();

            foreach (string line in lines)
            {
                if (valid)
                {
                    if (!probeVal.IsMatch(line))
                        continue;

                    probes.Add(probeVal.Match(line).Groups["probe"].Value);
                    
                    // "probes" is stored only when exactly 500 numeric data rows follow the
                    // header; with fewer, the key is absent even though the file is valid.
                    if (probes.Count != 500)
                        continue;

                    additionalInfo.Add("probes", string.Join("\t", probes));
                    break;
                }
                else {
                    Match result;
                    if ((result = idColInfo.Match(line)).Success) {
                        valid = true;
                        additionalInfo.Add("idCol", result.Groups["idCol"].Value);
                    }
                    else {
                        // The header must be within the first 101 lines: each earlier line adds to
                        // skipCount, and a non-header line seen when skipCount is already 100 ends
                        // the scan.
                        if (skipCount >= 100)
                            break;
                        skipCount++;
                    }
                }
            }
            FileTypeIntegrity fileType = new FileTypeIntegrity(filePath, _types[14], valid);
            // "skipLines" is the number of lines before the header and is always added, even when
            // the file failed.
            additionalInfo["skipLines"] = skipCount.ToString();
            foreach (string key in additionalInfo.Keys)
                fileType.AdditionalInfo.Add(key, additionalInfo[key]);
            return fileType;
        }

        const int kTiffTagLength = 12;

        #region Tiff Check

        const int kHeaderSize = 2;
        const int kMinimumTiffSize = 8;

        const byte kIntelMark = (byte)'I';
        const byte kMotorolaMark = (byte)'M';
        const ushort kTiffMagicNumber = 42;

        private static bool isTiff(Stream stm)
        {
            stm.Seek(0, SeekOrigin.Begin);
            // Fewer than 8 bytes cannot hold a TIFF header, so the file is rejected before
            // reading.
            if (stm.Length < kMinimumTiffSize)
                return false;
            byte[] header = new byte[2];
            stm.Read(header, 0, header.Length);
            // The first two bytes must be "II" (little-endian) or "MM" (big-endian), and both must
            // be the same.
            if (header[0] != header[1] ||
                (header[0] != kIntelMark && header[0] != kMotorolaMark))
                return false;
            bool intel = (header[0] == kIntelMark);
            // The next 16 bits must equal 42 in the stated byte order: 2A 00 after "II", or 00 2A
            // after "MM".
            if (readShort(stm, intel) != kTiffMagicNumber)
                return false;
            return true;
        }

        private static ushort readShort(Stream stm, bool isIntel)
        {
            byte[] data = new byte[2];
            stm.Read(data, 0, data.Length);
            return toShort(isIntel, data[0], data[1]);
        }

        private static ushort toShort(bool isIntel, byte b0, byte b1)
        {
            // In the little-endian case the second byte is the high byte, so bytes 0x2A, 0x00 give
            // 42.
            if (isIntel) return (ushort)((b1 << 8) + b0);
            else return (ushort)((b0 << 8) + b1);
        }
        #endregion

        /// <summary>
        /// The checks index this table by position (0 CEL through 14 ILLUMMATRIX), so inserting or
        /// reordering entries changes which type every check reports. Each entry gives the accepted
        /// extensions, the GEO category and the source.
        /// </summary>
        private static readonly FileType[] _types = new FileType[]
        {
            new FileType(CEL, new System.Collections.Generic.Dictionary<string, string>{{"cel", "CEL"}}, GeoType.Sample, "Affymetrix"),
            new FileType(AGILENTDATA, new System.Collections.Generic.Dictionary<string, string>{{"txt", "Texto" } }, GeoType.Sample, "Agilent"),
            new FileType(TIFF, new System.Collections.Generic.Dictionary<string, string>{{"tif", "TIFF"}, {"tiff", "TIFF"} }, GeoType.Sample, "Agilent|Illumina"),
            new FileType(GPR, new System.Collections.Generic.Dictionary<string, string>{{"gpr", "GPR"}}, GeoType.Sample, "GenePix"),
            new FileType(BEADATA, new System.Collections.Generic.Dictionary<string, string>{{"txt", "Texto" }}, GeoType.Sample, "Illumina"),
            new FileType(PAIR, new System.Collections.Generic.Dictionary<string, string>{{"pair", "PAIR"}}, GeoType.Sample, "NimbleGen"),
            new FileType(CDFPACK, new System.Collections.Generic.Dictionary<string, string>{{"tar", "Pacote R"}}, GeoType.Annotation, "Bioconductor"),
            new FileType(GAL, new System.Collections.Generic.Dictionary<string, string>{{"gal", "GAL"}}, GeoType.Annotation, "GenePix"),
            new FileType(SOFT, new System.Collections.Generic.Dictionary<string, string>{{"soft", "SOFT"}, {"txt", "Texto"} }, GeoType.Series|GeoType.Sample|GeoType.Platform, "GEO"),
            new FileType(FILELIST, new System.Collections.Generic.Dictionary<string, string>{{"txt", "Texto"}}, GeoType.Extra, "GEO"),
            new FileType(BGX, new System.Collections.Generic.Dictionary<string, string>{{"bgx", "BGX"}, {"txt", "Texto"} }, GeoType.Annotation, "Illumina"),
            new FileType(MATRIZ, new System.Collections.Generic.Dictionary<string, string>{{"*", "Qualquer"} }, GeoType.Series|GeoType.Annotation, "Usuário"),
            new FileType(GSEMATRIX, new System.Collections.Generic.Dictionary<string, string>{{"txt", "Texto"}}, GeoType.Series, "GEO"),
            new FileType(IDAT, new System.Collections.Generic.Dictionary<string, string>{{"idat", "IDAT"}}, GeoType.Sample, "Illumina"),
            new FileType(ILLUMMATRIX, new System.Collections.Generic.Dictionary<string, string>{{"txt", "Texto"}}, GeoType.Series, "Illumina")
        };
    }
}
