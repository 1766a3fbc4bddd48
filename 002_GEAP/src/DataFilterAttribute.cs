using System;
using System.Linq;
using System.Runtime.Serialization;
using GeapSDK.Data;

namespace GEAP.Classes.Base.DataFrames{

    /// <summary>
    /// Represents a data frame column attribute filter.
    /// </summary>
    [DataContract(Name = "DataFilterAttr", Namespace = "http://geap/serial/v03")]
    [KnownType(typeof(DataFilterAttributeType))]
    public class DataFilterAttribute : DataFilter<string>, IDataFilter<IndexArray>{
        
        /// <summary>
        /// These fields are not serialized, so after deserialization they are rebuilt by initialize
        /// and initializeTestMethod.
        /// </summary>
        [IgnoreDataMember]
        private StringComparison _stringCompareType;
        [IgnoreDataMember]
        private string _evaluatorBuffer;

        /// <summary>
        /// Restores the comparison mode from the deserialized IgnoreCase value.
        /// </summary>
        [OnDeserialized]
        private void deserialized(StreamingContext context){
            initialize();
        }

        private void initialize(){
            _stringCompareType = IgnoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture;
        }
        
        /// <summary>
        /// Placeholder values: null evaluator, column -1, Equals, case-sensitive, OR logic.
        /// </summary>
        private DataFilterAttribute() : this(null, -1, DataFilterAttributeType.Equals, false, false){}

        /// <summary>
        /// Represents a data frame column attribute filter.
        /// </summary>
        /// <param name="evaluator">An evaluator that is compared to the data in the filtered column.</param>
        /// <param name="columnIndex">The index of the column that this data filter will be applied.</param>
        /// <param name="filterType">The type of attribute test the data evaluator will be compared.</param>
        /// <param name="ignoreCase">Ignores the letter or number cases when doing attribute tests with strings.</param>
        /// <param name="andLogic">The logical operator applied in presence of other equal filters.</param>
        public DataFilterAttribute(string evaluator, int columnIndex, DataFilterAttributeType filterType, bool ignoreCase, bool andLogic) :
                                   base(evaluator, columnIndex, andLogic){
            // IgnoreCase must be assigned before initialize reads it.
            FilterType = filterType;
            IgnoreCase = ignoreCase;
            initialize();
            // When IgnoreCase is set, initializeTestMethod replaces this with the upper-cased
            // evaluator.
            _evaluatorBuffer = Evaluator;
        }

        /// <summary>
        /// Gets the filter type that determines the absence or presence of characters from the data evaluator.
        /// </summary>
        [DataMember(Name = "filtertype")]
        public DataFilterAttributeType FilterType{ get; private set; }

        /// <summary>
        /// Gets a value indicating if letter cases are ignored.
        /// </summary>
        [DataMember(Name = "igcase")]
        public bool IgnoreCase{ get; private set; }
        
        /// <summary>
        /// Performs a test on <paramref name="value"/> using the default method. This method is not supposed to
        /// perform test on all data input, but instead test entries inside column attributes.
        /// </summary>
        /// <param name="value">A string that represents an attribute entry of a data frame column.</param>
        /// <returns>Returns true, if the test result is successful. That means the data evaluator,
        /// reached the filter test type result with the attribute entry</returns>
        public override bool DefaultTest(string value){
            if (_testMethod == null) {
                initializeTestMethod();
            }
            return _testMethod(value);
        }

        /// <summary>
        /// Performs a test on all data entries of an <paramref name="value"/>.
        /// </summary>
        /// <param name="value">A collection of possible string attributes to performs the test with, such as 
        /// category names, group names, element names and others.</param>
        /// <returns>Returns true, if the test result is successful with any attribute in <paramref name="value"/>.</returns>
        public bool DefaultTest(IndexArray value){
            if (_testMethod == null) {
                initializeTestMethod();
            }
            // Passes if at least one entry passes, and an empty collection gives false. With
            // NotEquals this means any entry differing from the evaluator is enough.
            return value.Any(v => _testMethod(v));
        }

        /// <summary>
        /// Verifies if this data filter can be applied to a data frame column.
        /// </summary>
        /// <param name="column">The data frame column that is the target of this data filter.</param>
        /// <returns>True, if this data filter can be applied to the data frame column.</returns>
        internal override bool CanApplyFilter(IDataFrameColumn column){
            // Columns offering element tests are accepted in addition to whatever the base
            // accepts.
            return column is IFilterApplicable<IndexArray> || base.CanApplyFilter(column);
        }

        /// <summary>
        /// Defines a filter handler for this data filter.
        /// </summary>
        /// <param name="column">The column the filter will be applied to.</param>
        /// <returns>Returns a test handler to be applied to the <paramref name="column"/> when accessing data.</returns>
        protected override FilterTest DefineApplyFilterHandler(IDataFrameColumn column){
            // A column-specific element test takes precedence over the base handler. The handler
            // keeps references to this filter and the column.
            if (column is IFilterApplicable<IndexArray> filterApplicable) {
                return applyFilterSpecific(filterApplicable);
            }
            return base.DefineApplyFilterHandler(column);
        }

        /// <summary>
        /// Applies the filter to any data frame column that supports attribute filtering.
        /// </summary>
        /// <param name="column">A data frame column that supports filtering on a specific element.</param>
        /// <returns>Returns a filter that will performs a test using the filter tests.</returns>
        private FilterTest applyFilterSpecific(IFilterApplicable<IndexArray> column){
            return (int index) => column.TestElement(this, index);
        }

        /// <summary>
        /// Performs a "contains" test based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool contains(string target){
            // string.Contains compares ordinally, unlike equals, startsWith and endsWith, which
            // use invariant-culture rules.
            return target.Contains(Evaluator);
        }

        /// <summary>
        /// Performs a "contains" test ignoring letter cases based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool containsIgCase(string target){
            // Both sides are upper-cased invariantly. For evaluator "abc" and target "xABCx",
            // "XABCX" contains "ABC" and passes.
            return target.ToUpperInvariant().Contains(_evaluatorBuffer);
        }
        
        /// <summary>
        /// Performs a "ends with" test based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool endsWith(string target){
            return target.EndsWith(Evaluator, _stringCompareType);
        }

        /// <summary>
        /// Performs a "equals" test based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool equals(string target){
            return target.Equals(Evaluator, _stringCompareType);
        }

        /// <summary>
        /// Initializes the test method based on the selected filter type.
        /// </summary>
        private void initializeTestMethod(){
            // The buffer is refreshed here so the case-insensitive tests see an upper-cased
            // evaluator even after deserialization.
            _evaluatorBuffer = IgnoreCase ? Evaluator.ToUpperInvariant() : Evaluator;
            switch (FilterType){
                case DataFilterAttributeType.NotEquals:
                    _testMethod = notEquals;
                    break;
                case DataFilterAttributeType.StartsWith:
                    _testMethod = startsWith;
                    break;
                case DataFilterAttributeType.EndsWith:
                    _testMethod = endsWith;
                    break;
                case DataFilterAttributeType.Contains:
                    // Only Contains and Inside have separate case-insensitive methods. The other
                    // types use _stringCompareType.
                    _testMethod = IgnoreCase ? (Func<string, bool>) containsIgCase : contains;
                    break;
                case DataFilterAttributeType.Inside:
                    _testMethod = IgnoreCase ? (Func<string, bool>) insideIgCase : inside;
                    break;
                // Equals and any unlisted filter type fall back to an equality test.
                default:
                    _testMethod = equals;
                    break;
            }
        }

        /// <summary>
        /// Performs a "target inside value" test based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool inside(string target){
            // Reverse containment: the target must be a substring of the evaluator. For evaluator
            // "Wall,Door", target "Door" passes, and an empty target always passes.
            return Evaluator.Contains(target);
        }

        /// <summary>
        /// Performs a "target inside value" test ignoring letter cases based on the data filter type being applied. 
        /// This test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool insideIgCase(string target){
            // The upper-cased buffer is matched against the upper-cased target. For evaluator
            // "Wall,Door", target "door" passes.
            return _evaluatorBuffer.Contains(target.ToUpperInvariant());
        }

        /// <summary>
        /// Performs a "does not equals" test based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool notEquals(string target){
            return !target.Equals(Evaluator, _stringCompareType);
        }

        /// <summary>
        /// Performs a "starts with" test based on the data filter type being applied. The test is valid for strings.
        /// </summary>
        /// <param name="target">A string to be tested by the data evaluator.</param>
        private bool startsWith(string target){
            return target.StartsWith(Evaluator, _stringCompareType);
        }
    }
}
