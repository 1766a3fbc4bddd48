/*
 * Builds a read-only model of a treatment block from an XML element: its ID, name, Base64 image,
 * an ordered list of fields and an ordered list of weighted scripts.
 * TreatmentBlock.CreateFromElement reads the block's attributes, passes each Field element to
 * FieldList.CreateFromElement or FieldCheck.CreateFromElement, then turns each Script element into
 * a ScriptBlock. TreatmentBlock, FieldList and FieldCheck have private constructors, so they are
 * built through these static factories. If a required attribute or child element is missing,
 * Attribute or Element returns null and the following .Value access throws, so no partly built
 * block is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GEAP
{
    /// <summary>
    /// Holds one parsed block; all state is set once by the private constructor and exposed only
    /// through getters.
    /// </summary>
    public class TreatmentBlock
    {
        private string _id;
        private string _name;
        //Image is Base64-Encoded
        private string _base64Img;
        /// <summary>
        /// Mixes FieldList and FieldCheck instances, kept in the order their Field elements appear
        /// in the XML.
        /// </summary>
        private List<TreatmentField> _fields;
        private List<ScriptBlock> _scripts;

        public string ID { get { return _id; } }
        public string Name { get { return _name; } }
        public string Base64Img { get { return _base64Img; } }
        /// <summary>
        /// Read-only view over the same list the factory filled.
        /// </summary>
        public IReadOnlyList<TreatmentField> Fields { get { return _fields; } }
        public IReadOnlyList<ScriptBlock> Scripts { get { return _scripts; } }

        private TreatmentBlock(string id, string name,
            string base64Img, List<TreatmentField> fields, List<ScriptBlock> scripts)
        {
            _id = id;
            _name = name;
            _base64Img = base64Img;
            _fields = fields;
            _scripts = scripts;
        }

        /// <summary>
        /// Expects ID, Name and Image attributes plus Fields and Scripts child elements; either
        /// child may be empty, which gives an empty list.
        /// </summary>
        public static TreatmentBlock CreateFromElement(XElement element)
        {
            string id = element.Attribute("ID").Value;
            string name = element.Attribute("Name").Value;
            string image = element.Attribute("Image").Value;

            //read the fields of this element
            List<TreatmentField> fields = new List<TreatmentField>();

            foreach (var fField in element.Element("Fields").Elements("Field"))
            {
                // Plain string equality, so only the exact lowercase "true" yields a combo box;
                // "True" or "false" falls through to a checkbox.
                if (fField.Attribute("IsAlternativeList").Value == "true")
                {
                    fields.Add(FieldList.CreateFromElement(fField));
                }
                else
                {
                    //any other field type is created as a checkbox
                    fields.Add(FieldCheck.CreateFromElement(fField));
                }
            }

            //read the scripts of this element
            List<ScriptBlock> scripts = new List<ScriptBlock>();
            // Weight is parsed with the invariant culture, so "0.75" reads as 0.75 even on a
            // machine whose locale uses a comma decimal separator; a malformed weight throws a
            // FormatException.
            foreach (var sScript in element.Element("Scripts").Elements("Script"))
                scripts.Add(new ScriptBlock(sScript.Attribute("Text").Value,
                    float.Parse(sScript.Attribute("Weight").Value, System.Globalization.CultureInfo.InvariantCulture)));

            return new TreatmentBlock(id, name, image, fields, scripts);
        }

        /// <summary>
        /// Shared data for both field kinds: identity, label text and the dependency settings; the
        /// constructor is protected, so instances come only from subclasses.
        /// </summary>
        public abstract class TreatmentField
        {
            private string id;
            private string text;
            //key to the "Dynamic Variable" object that will be conferred to "FieldDependency"
            private string dependsOnKey;
            //index that identifies a item of a list (if the "FieldDependency" is a list)
            private int dependencyListIndex;
            //true when the field is required if the variable is NOT met,
            //simply the inverse of the original dependency
            private bool inverseDependency;

            protected TreatmentField(
                string id,
                string text,
                string dependsOnKey,
                int dependencyListIndex,
                bool inverseDependency)
            {
                this.id = id;
                this.text = text;
                this.dependsOnKey = dependsOnKey;
                this.dependencyListIndex = dependencyListIndex;
                this.inverseDependency = inverseDependency;
            }

            public string ID { get { return id; } }
            public string Text { get { return text; } }
            public string DependsOnKey { get { return dependsOnKey; } }
            public int DependencyListIndex { get { return dependencyListIndex; } }
            public bool InverseDependency { get { return inverseDependency; } }
        }

        /// <summary>
        /// Combo box type field
        /// </summary>
        public class FieldList : TreatmentField
        {
            private List<string> _fields;

            private FieldList(
                string id,
                string text,
                string dependsOnKey,
                int dependencyListIndex,
                bool inverseDependency,
                List<string> fields) : base(id, text,
                     dependsOnKey, dependencyListIndex, inverseDependency)
            {
                _fields = fields;

            }

            /// <summary>
            /// Option texts in document order, as read from the AlternativeList element.
            /// </summary>
            public IReadOnlyList<string> Fields { get { return _fields; } }

            /// <summary>
            /// Reads the same five dependency attributes as FieldCheck, then collects every Element
            /// child of the required AlternativeList child.
            /// </summary>
            public static FieldList CreateFromElement(XElement element)
            {
                string id = element.Attribute("ID").Value;
                string text = element.Attribute("Text").Value;
                string fieldDependency = element.Attribute("FieldDependency").Value;
                int dependencyItemIndex = int.Parse(element.Attribute("DependencyItemIndex").Value);
                // bool.Parse ignores case and surrounding whitespace, so "True" and "true" both
                // work, while "1" or "yes" throws.
                bool inverseDependency = bool.Parse(element.Attribute("InverseDependency").Value);
                List<string> fields = new List<string>();
                //create the fields within element "AlternativeList"
                foreach (var fField in element.Element("AlternativeList").Elements("Element"))
                {
                    // Value is the element's full text content, including text of any nested
                    // elements.
                    fields.Add(fField.Value);
                }

                return new FieldList(id, text, fieldDependency,
                    dependencyItemIndex, inverseDependency, fields);
            }
        }

        /// <summary>
        /// Checkbox type field
        /// </summary>
        public class FieldCheck : TreatmentField
        {
            private bool _defaultValue;

            private FieldCheck(
                string id,
                string text,
                string dependsOnKey,
                int dependencyListIndex,
                bool inverseDependency,
                bool defaultValue) : base(id, text,
                     dependsOnKey, dependencyListIndex, inverseDependency)
            {
                _defaultValue = defaultValue;
            }

            public bool DefaultValue { get { return _defaultValue; } }

            /// <summary>
            /// Besides the shared attributes, requires TrueFalseDefault to hold a
            /// bool.Parse-compatible value for the initial checked state.
            /// </summary>
            public static FieldCheck CreateFromElement(XElement element)
            {
                string id = element.Attribute("ID").Value;
                string text = element.Attribute("Text").Value;
                string fieldDependency = element.Attribute("FieldDependency").Value;
                int dependencyItemIndex = int.Parse(element.Attribute("DependencyItemIndex").Value);
                bool inverseDependency = bool.Parse(element.Attribute("InverseDependency").Value);
                bool defaultValue = bool.Parse(element.Attribute("TrueFalseDefault").Value);
                return new FieldCheck(id, text, fieldDependency,
                        dependencyItemIndex, inverseDependency, defaultValue);
            }
        }

        /// <summary>
        /// One script's text and its weight, taken from a Script element's Text and Weight
        /// attributes.
        /// </summary>
        public class ScriptBlock
        {
            public string Code { get; private set; }
            public float Weight { get; private set; }

            public ScriptBlock(string code, float weight)
            {
                this.Code = code;
                this.Weight = weight;
            }
        }
    }
}
