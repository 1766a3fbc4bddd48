/*
 * Loads block templates from XML resources, caches one list per block kind, and hands out copies
 * of them on request. Each template property builds its list on first read: value kinds go through
 * initializeValueBlocks and command kinds through initializeCommandBlocks, and both share
 * initializeBlocks. initializeBlocks reads the categories, creates one block per element, fills in
 * its bilingual name and content, and then sorts the list. loadBlockContent walks the ptBR and eng
 * description nodes side by side by index, so the two languages must have matching node sequences.
 * Enum placeholders in descriptions look up Enums, so reading one can also load EnumList.xml.
 */
using GeapSDK.UI.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml;
using System.Linq;
using System.Text.RegularExpressions;
using GeapSDK.Language;

namespace TypeCheckerCore.Managers
{
    public class BlocksManager
    {
        /// <summary>
        /// Matches a space or tab followed by one or more spaces or tabs. Replacing a match with ""
        /// deletes the whole run, so "a \t b" becomes "ab", while a single space as in "a b" is
        /// kept.
        /// </summary>
        private static readonly Regex _spacesPatt = new Regex(@"([\ \t])[\ \t]+", RegexOptions.Compiled);

        /// <summary>
        /// Null until Enums is first read, then keyed by each select element's ID.
        /// </summary>
        private Dictionary<String, EnumList> _enums;
        /// <summary>
        /// Each of these list fields stays null until its property is first read, and afterwards
        /// holds that kind's sorted templates.
        /// </summary>
        private List<ActionBlock> _actionBlocks;
        private List<LoopBlock> _loopBlocks;
        private List<TestBlock> _testBlocks;
        private List<BoolBlock> _boolBlocks;
        private List<IntegerBlock> _intBlocks;
        private List<ListTextBlock> _lsTextBlocks;
        private List<ListNumericBlock> _lsNumBlocks;
        private List<NumericBlock> _numBlocks;
        private List<RegexBlock> _regBlocks;
        private List<TextBlock> _textBlocks;

        #region Properties

        public IReadOnlyDictionary<String, EnumList> Enums
        {
            // Builds the dictionary once with ??, then returns the same instance behind a
            // read-only interface on every later read.
            get { return _enums ?? (_enums = initializeEnumBlocks()); }
        }

        public IReadOnlyList<ActionBlock> ActionBlockTemplates
        {
            get { return _actionBlocks ?? (_actionBlocks = initializeActionBlocks()); }
        }

        public IReadOnlyList<TestBlock> TestBlockTemplates
        {
            get { return _testBlocks ?? (_testBlocks = initializeTestBlocks()); }
        }

        public IReadOnlyList<LoopBlock> LoopBlockTemplates
        {
            get { return _loopBlocks ?? (_loopBlocks = initializeLoopBlocks()); }
        }

        public IReadOnlyList<BoolBlock> ValueBoolBlockTemplates
        {
            get { return _boolBlocks ?? (_boolBlocks = initializeValueBlocks<BoolBlock>("Bools.xml")); }
        }

        public IReadOnlyList<IntegerBlock> ValueIntBlockTemplates
        {
            get { return _intBlocks ?? (_intBlocks = initializeValueBlocks<IntegerBlock>("Integers.xml")); }
        }

        public IReadOnlyList<ListTextBlock> ValueListTextBlockTemplates
        {
            get { return _lsTextBlocks ?? (_lsTextBlocks = initializeValueBlocks<ListTextBlock>("ListsText.xml")); }
        }

        public IReadOnlyList<ListNumericBlock> ValueListNumericBlockTemplates
        {
            get { return _lsNumBlocks ?? (_lsNumBlocks = initializeValueBlocks<ListNumericBlock>("ListsNumeric.xml")); }
        }

        public IReadOnlyList<NumericBlock> ValueNumBlockTemplates
        {
            get { return _numBlocks ?? (_numBlocks = initializeValueBlocks<NumericBlock>("Numerics.xml")); }
        }

        public IReadOnlyList<RegexBlock> ValueRegexBlockTemplates
        {
            get { return _regBlocks ?? (_regBlocks = initializeValueBlocks<RegexBlock>("Regexes.xml")); }
        }

        public IReadOnlyList<TextBlock> ValueTextBlockTemplates
        {
            get { return _textBlocks ?? (_textBlocks = initializeValueBlocks<TextBlock>("Texts.xml")); }
        }

        #endregion Properties

        #region Populating methods

        /// <summary>
        /// Passes every cached template through GetCopy and collects the results in a new list, so
        /// the caller never receives the cached list itself.
        /// </summary>
        public List<AbstractBlock> GetBlocksByType<TBlock>() where TBlock : AbstractBlock
        {
            return getBlocksByTypeCore<TBlock>().Select(b => b.GetCopy()).ToList();
        }

        public List<CheckerBlock> GetCheckerBlocksByType<TBlock>() where TBlock : CheckerBlock
        {
            return getBlocksByTypeCore<TBlock>().Select(b => (CheckerBlock)b.GetCopy()).ToList();
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when a copy is not a TReturn, for example
        /// when TReturn does not match the kind of template that TBlock selects.
        /// </summary>
        public List<TReturn> GetBlocksByType<TBlock, TReturn>() where TBlock : AbstractBlock where TReturn : VariableBlock
        {
            return getBlocksByTypeCore<TBlock>().Select(b => (TReturn)b.GetCopy()).ToList();
        }

        private IReadOnlyList<AbstractBlock> getBlocksByTypeCore<TBlock>()
            where TBlock : AbstractBlock
        {
            Type t = typeof(TBlock);
            // Activator.CreateInstance cannot build an abstract type, so the call is refused early
            // with a clearer message; TBlock also needs a public parameterless constructor.
            if (t.IsAbstract)
                throw new InvalidOperationException("Type is " + t.Name + ", but cannot be abstract.");
            TBlock example = (TBlock)Activator.CreateInstance(typeof(TBlock));

            IReadOnlyList<AbstractBlock> getBlocks()
            {
                // The first matching case wins. If one listed type derives from another, the
                // earlier case takes instances of both, so the order of these cases decides which
                // cache is returned.
                switch (example)
                {
                    case ActionBlock _:
                        return ActionBlockTemplates;
                    case TestBlock _:
                        return TestBlockTemplates;
                    case LoopBlock _:
                        return LoopBlockTemplates;
                    case BoolBlock _:
                        return ValueBoolBlockTemplates;
                    case IntegerBlock _:
                        return ValueIntBlockTemplates;
                    case ListTextBlock _:
                        return ValueListTextBlockTemplates;
                    case ListNumericBlock _:
                        return ValueListNumericBlockTemplates;
                    case NumericBlock _:
                        return ValueNumBlockTemplates;
                    case RegexBlock _:
                        return ValueRegexBlockTemplates;
                    case TextBlock _:
                        return ValueTextBlockTemplates;
                }
                // Any concrete AbstractBlock type not matched above reaches this throw.
                throw new InvalidOperationException("Operation with this type (" + t.Name + ") not supported in this version.");
            }

            return getBlocks();
        }

        #endregion Populating methods

        public BlocksManager()
        {
            // When LazyLoad is off, the XML is parsed here, so malformed resources fail at
            // construction rather than on first use.
            if (!Properties.Settings.Default.LazyLoad)
                ForceLoadAllBlocks();
        }

        public void ForceLoadAllBlocks()
        {
            // GetHashCode is called only to run each property getter, which fills its cache; the
            // hash values themselves are discarded.
            Enums.GetHashCode();

            ActionBlockTemplates.GetHashCode();
            TestBlockTemplates.GetHashCode();
            LoopBlockTemplates.GetHashCode();

            ValueBoolBlockTemplates.GetHashCode();
            ValueIntBlockTemplates.GetHashCode();
            ValueListTextBlockTemplates.GetHashCode();
            ValueNumBlockTemplates.GetHashCode();
            ValueRegexBlockTemplates.GetHashCode();
            ValueTextBlockTemplates.GetHashCode();
        }

        /// <summary>
        /// Each select element needs an ID attribute, a title with ptBR and eng attributes, and
        /// option elements with both attributes; a missing element or attribute causes a
        /// NullReferenceException.
        /// </summary>
        private Dictionary<String, EnumList> initializeEnumBlocks()
        {
            var enums = new Dictionary<String, EnumList>();

            foreach (var sel in HelperMethods.GetResourceXMLFile("EnumList.xml").Elements("select"))
            {
                String id = sel.Attribute("ID").Value;

                var titleElem = sel.Element("title");
                var title = new LanguageText(titleElem.Attribute("ptBR").Value,
                                                 titleElem.Attribute("eng").Value);

                var options = new List<LanguageText>();

                foreach (var op in sel.Elements("option"))
                {
                    options.Add(new LanguageText(op.Attribute("ptBR").Value,
                                                  op.Attribute("eng").Value));
                }

                // Uses the indexer rather than Add, so a repeated select ID replaces the earlier
                // entry instead of throwing.
                enums[id] = new EnumList(title, options);
            }

            return enums;
        }

        #region Blocks

        /// <summary>
        /// Value files are read from the "Values" domain, under valueblocks/valueblock elements.
        /// </summary>
        private List<T> initializeValueBlocks<T>(String xmlFile) where T : VariableBlock
        {
            return initializeBlocks<T>("valueblocks", "valueblock", "Values", xmlFile);
        }

        private List<T> initializeCommandBlocks<T>(String xmlFile) where T : AbstractBlock
        {
            // Command files come from the "Instructions" domain, under instructions/command
            // elements.
            return initializeBlocks<T>("instructions", "command", "Instructions", xmlFile);
        }

        private List<T> initializeBlocks<T>(string rootTag, string elemTag, string domain, string xmlFile) where T : AbstractBlock
        {
            var blocks = new List<T>();
            XElement root = HelperMethods.GetResourceXMLFile(domain, xmlFile);

            // ToDictionary throws ArgumentException on a repeated category ID, and a missing
            // categories element causes a NullReferenceException.
            Dictionary<String, LanguageText> categories = root.Element("categories").Elements("cat").ToDictionary(
                e => e.Attribute("ID").Value,
                e => new LanguageText(e.Attribute("ptBR").Value, e.Attribute("eng").Value)
            );

            foreach (var cmd in root.Element(rootTag).Elements(elemTag))
            {
                // Requires T to have a public parameterless constructor.
                var block = Activator.CreateInstance<T>();
                block.ID = cmd.Attribute("ID").Value;

                // The category is optional; a block without one keeps whatever Category its
                // constructor gives it. An ID that is not among the declared categories throws
                // KeyNotFoundException.
                if (cmd.Element("category") != null)
                {
                    String cat = cmd.Element("category").Attribute("ID").Value;
                    block.Category = categories[cat];
                }

                block.Name = getCommandTitle(cmd);
                loadBlockContent(block, cmd);
                blocks.Add(block);
            }

            // Orders the templates by NameWithCategory so that lists handed out later keep that
            // order.
            blocks.Sort((T b1, T b2) => b1.NameWithCategory.CompareTo(b2.NameWithCategory));
            return blocks;
        }

        private List<ActionBlock> initializeActionBlocks()
        {
            return initializeCommandBlocks<ActionBlock>("Actions.xml");
        }

        private List<TestBlock> initializeTestBlocks()
        {
            return initializeCommandBlocks<TestBlock>("Tests.xml");
        }

        private List<LoopBlock> initializeLoopBlocks()
        {
            return initializeCommandBlocks<LoopBlock>("Loops.xml");
        }

        /// <summary>
        /// Picks title elements by their lang attribute; if a language has no title, that text is
        /// left as an empty string.
        /// </summary>
        private LanguageText getCommandTitle(XElement com)
        {
            var langElems = com.Elements("title");
            var ptBRElem = firstElementWithAttribute(langElems, "lang", "ptBR");
            var engElem = firstElementWithAttribute(langElems, "lang", "eng");
            String ptBR = ptBRElem?.Value ?? "";
            String eng = engElem?.Value ?? "";
            return new LanguageText(ptBR, eng);
        }

        /// <summary>
        /// Converts the ptBR and eng description elements into a sequence of content parts: text
        /// runs become DescriptionBlocks and child elements become value, enum, line-break or note
        /// parts, each added to block in document order.
        /// </summary>
        private void loadBlockContent(AbstractBlock block, XElement com)
        {
            var descriptions = com.Elements("description");
            var localeElem = firstElementWithAttribute(descriptions, "lang", "ptBR");
            var engElem = firstElementWithAttribute(descriptions, "lang", "eng");

            // Pads each description so that it starts and ends with a text node even when it opens
            // or closes with a placeholder. This edits the loaded XElement in place. A missing
            // description, or an empty one with no FirstNode, causes a NullReferenceException.
            addSafeNodes(localeElem);
            addSafeNodes(engElem);

            void addSafeNodes(XElement xelem)
            {
                if (xelem.FirstNode.NodeType == XmlNodeType.Element)
                    xelem.AddFirst(new XText(""));
                if (xelem.LastNode.NodeType == XmlNodeType.Element)
                    xelem.Add(new XText(""));
            }

            // Takes the node arrays after padding, so that the empty text nodes are included and
            // indexes line up between the two languages.
            var ptBRNodes = localeElem.Nodes().ToArray();
            var engNodes = engElem.Nodes().ToArray();

            DescriptionBlock parseTextBlock(XText ptBRNode, XText engNode)
            {
                // Collapses whitespace runs in each language with _spacesPatt before pairing the
                // two texts.
                String ptBRStr = _spacesPatt.Replace(ptBRNode.Value, "");
                String engStr = _spacesPatt.Replace(engNode.Value, "");
                return new DescriptionBlock() { Text = new LanguageText(ptBRStr, engStr) };
            }

            IDescriptionBlock parseValueBlock(XElement valElem, int index)
            {
                XAttribute defaultVal = null;
                // Maps the element name to a content part. "value" and "var" become typed variable
                // blocks, "enum" becomes an enum block, "br" becomes a newline, "note" becomes a
                // bilingual note, and any other name throws.
                switch (valElem.Name.LocalName)
                {
                    case "value":
                        // Only "value" elements carry a default; execution then jumps into the
                        // shared "var" branch with defaultVal already set.
                        defaultVal = valElem.Attribute("default");
                        goto case "var";
                    case "var":
                        // The kind is taken from the element name: "var" gives Variable with
                        // IsVariableOnly true, and "value" gives Value with IsVariableOnly false.
                        VariableBlock.ValueType vType = valElem.Name.LocalName.Equals("var", StringComparison.Ordinal) ?
                            VariableBlock.ValueType.Variable : VariableBlock.ValueType.Value;
                        bool varOnly = (vType == VariableBlock.ValueType.Variable);
                        String type = valElem.Attribute("type").Value;
                        switch (type)
                        {
                            case "bool":
                                return new BoolBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };

                            case "num":
                                return new NumericBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };

                            // "percent" uses NumericBlock with IsPercentage set, just as "nat"
                            // below uses IntegerBlock with IsNatural set.
                            case "percent":
                                return new NumericBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal,
                                    IsPercentage = true
                                };

                            case "int":
                                return new IntegerBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };

                            case "nat":
                                return new IntegerBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal,
                                    IsNatural = true
                                };

                            case "text":
                                return new TextBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };

                            case "regex":
                                return new RegexBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };

                            case "listtext":
                                return new ListTextBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };

                            case "listnum":
                                return new ListNumericBlock()
                                {
                                    ReturnValueType = vType,
                                    IsVariableOnly = varOnly,
                                    DefaultValueAttribute = defaultVal
                                };
                        }
                        // A type attribute outside the listed names falls through to the default
                        // case and throws.
                        goto default;

                    case "enum":
                        String enumId = valElem.Attribute("src").Value;
                        var enumDefAtt = valElem.Attribute("default");
                        String enumDefValue = enumDefAtt?.Value;
                        var sel = 0;
                        bool isDef = false;
                        // TryParse fails on a missing or non-numeric default and leaves sel at 0.
                        // For example, default="2" gives SelectedIndex 2 with IsSet true, while no
                        // default gives SelectedIndex 0 with IsSet false.
                        if (Int32.TryParse(enumDefValue, out sel)) isDef = true;

                        // Only the presence of a params attribute is checked, not its value.
                        // Enums[enumId] throws KeyNotFoundException for an unknown src and loads
                        // EnumList.xml on first use.
                        if (valElem.Attribute("params") != null)
                            return new EnumParamsBlock() { ID = enumId, Name = Enums[enumId].Name, ReturnValueType = VariableBlock.ValueType.Value, CurrentBlockIndex = 0 };
                        else
                            return new EnumBlock() { ID = enumId, Name = Enums[enumId].Name, ReturnValueType = VariableBlock.ValueType.Value, SelectedIndex = sel, IsSet = isDef };

                    case "br":
                        return new DescriptionBlock() { Text = "\n" };

                    case "note":
                        // Takes the English note from the same index in the eng nodes; if that
                        // node is not an element, as yields null and reading its Value throws.
                        var engElem2 = engNodes[index] as XElement;
                        return new DescriptionBlock()
                        {
                            Text = new LanguageText(_spacesPatt.Replace(valElem.Value, ""), _spacesPatt.Replace(engElem2.Value, "")),
                            IsNote = true
                        };
                    default:
                        throw new InvalidOperationException("Invalid data type (" + valElem.Name.LocalName + ") being parsed.\n"
                            + "Are you using a different TypeChecker version?");
                }
            }

            // Pairs nodes by position and stops at the shorter array, so any extra nodes in the
            // other language are ignored.
            for (int i = 0; i < ptBRNodes.Length && i < engNodes.Length; i++)
            {
                XNode node = ptBRNodes[i];
                switch (node)
                {
                    case XElement valueElem:
                        LanguageText label = LanguageText.Empty;
                        // The element's index is passed along so that a note can find its English
                        // counterpart at the same position.
                        block.AddContent(parseValueBlock(valueElem, i));
                        label.Portuguese = valueElem.Attribute("label")?.Value ?? "";
                        if (engNodes[i] is XElement engValElem)
                            label.English = engValElem.Attribute("label")?.Value ?? "";
                        break;

                    case XText ptBRTextNode:
                        // Throws InvalidCastException if the English node at this index is an
                        // element while the Portuguese one is text.
                        var engTextNode = (XText)(engNodes[i]);

                        // Only the first text node has its leading whitespace trimmed, and it is
                        // changed in place on both XText nodes before they are parsed.
                        if (i == 0) // must be leading or trailing spaces
                        {
                            ptBRTextNode.Value = ptBRTextNode.Value.TrimStart();
                            engTextNode.Value = engTextNode.Value.TrimStart();
                        }

                        block.AddContent(parseTextBlock(ptBRTextNode, engTextNode));
                        break;
                }
            }
        }

        private XElement firstElementWithAttribute(IEnumerable<XElement> elems, string attrName, string attrValue)
        {
            // A missing attribute counts as "", and the match is exact and ordinal. The result is
            // null when no element matches, which callers handle with ?. or by failing later.
            return elems.FirstOrDefault(e => (e.Attribute(attrName)?.Value ?? "").Equals(attrValue, StringComparison.Ordinal));
        }

        #endregion Blocks
    }
}
