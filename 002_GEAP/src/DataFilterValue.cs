using System;
using System.Runtime.Serialization;

namespace GEAP.Classes.Base.DataFrames{
    /// <summary>
    /// Represents a data frame numeric values filter.
    /// </summary>
    [DataContract(Name = "DataFilterVal", Namespace = "http://geap/serial/v03")]
    [KnownType(typeof(DataFilterValueType))]
    public class DataFilterValue : DataFilter<double>{

        /// <summary>
        /// Placeholder values: evaluator 0, column -1, Equals, no absolute value, OR logic.
        /// </summary>
        private DataFilterValue() : this(0, -1, DataFilterValueType.Equals, false, false){}

        /// <summary>
        /// Represents a data frame numeric values filter.
        /// </summary>
        /// <param name="evaluator">An evaluator that is compared to the data in the filtered column.</param>
        /// <param name="columnIndex">The index of the column that this data filter will be applied.</param>
        /// <param name="filterType">The type of comparison the data evaluator will be compared with.</param>
        /// <param name="checkAbsolute">Performs the test with the absolute values of the tested data.</param>
        /// <param name="andLogic">The logical operator applied in presence of other equal filters.</param>
        public DataFilterValue(double evaluator, int columnIndex, DataFilterValueType filterType, bool checkAbsolute, bool andLogic) : 
                               base(evaluator, columnIndex, andLogic){
            FilterType = filterType;
            CheckAbsolute = checkAbsolute;
        }

        /// <summary>
        /// Gets a value indicating if the absolute value will be performed on the data that will be tested.
        /// </summary>
        [DataMember(Name = "isabs")]
        public bool CheckAbsolute{ get; private set; }

        /// <summary>
        /// Gets the filter type that determines the comparison made with the data evaluator.
        /// </summary>
        [DataMember(Name = "filtertype")]
        public DataFilterValueType FilterType{ get; private set; }

        /// <summary>
        /// Performs a test on <paramref name="value"/> using the default method.
        /// </summary>
        /// <param name="value">A value that represents an element of a data frame column.</param>
        /// <returns>Returns true, if the test result is successful. That means the data evaluator,
        /// reached the filter test type result with the attribute entry</returns>
        public override bool DefaultTest(double value){
            // Only the tested value is made absolute, never the evaluator. With evaluator 3 and
            // GreaterThan, -5 becomes 5 and passes. A negative evaluator is compared against
            // non-negative values only.
            if (CheckAbsolute){
                value = Math.Abs(value);
            }
            // The test method is chosen once and cached, so later FilterType changes are not
            // picked up.
            if (_testMethod == null){
                switch (FilterType){
                    case DataFilterValueType.NotEquals:
                        _testMethod = notEquals;
                        break;
                    case DataFilterValueType.GreaterThan:
                        _testMethod = greaterThan;
                        break;
                    case DataFilterValueType.LessThan:
                        _testMethod = lessThan;
                        break;
                    case DataFilterValueType.GreaterEqualThan:
                        _testMethod = greaterEqualThan;
                        break;
                    case DataFilterValueType.LessEqualThan:
                        _testMethod = lessEqualThan;
                        break;
                    // Equals and any unlisted filter type fall back to an equality test.
                    default:
                        _testMethod = equals;
                        break;
                }
            }
            return _testMethod(value);
        }

        /// <summary>
        /// Performs a "equal to" test based on the data filter type being applied. The test is valid for numbers.
        /// </summary>
        /// <param name="target">A value to be tested by the data evaluator.</param>
        private bool equals(double target){
            // This is an exact comparison with no tolerance, so 0.1 + 0.2 does not equal 0.3.
            // Unlike ==, double.Equals treats NaN as equal to NaN.
            return target.Equals(Evaluator);
        }

        /// <summary>
        /// Performs a "greater equal than" test based on the data filter type being applied. The test is valid for numbers.
        /// </summary>
        /// <param name="target">A value to be tested by the data evaluator.</param>
        private bool greaterEqualThan(double target){
            // Any comparison involving NaN is false, so NaN never passes the ordering tests.
            return target >= Evaluator;
        }

        /// <summary>
        /// Performs a "greater than" test based on the data filter type being applied. The test is valid for numbers.
        /// </summary>
        /// <param name="target">A value to be tested by the data evaluator.</param>
        private bool greaterThan(double target){
            return target > Evaluator;
        }

        /// <summary>
        /// Performs a "less equal than" test based on the data filter type being applied. The test is valid for numbers.
        /// </summary>
        /// <param name="target">A value to be tested by the data evaluator.</param>
        private bool lessEqualThan(double target){
            return target <= Evaluator;
        }

        /// <summary>
        /// Performs a "less than" test based on the data filter type being applied. The test is valid for numbers.
        /// </summary>
        /// <param name="target">A value to be tested by the data evaluator.</param>
        private bool lessThan(double target){
            return target < Evaluator;
        }

        /// <summary>
        /// Performs a "different from" test based on the data filter type being applied. The test is valid for numbers.
        /// </summary>
        /// <param name="target">A value to be tested by the data evaluator.</param>
        private bool notEquals(double target){
            // Because this negates double.Equals, NaN does not pass when the evaluator is also
            // NaN.
            return !target.Equals(Evaluator);
        }
    }
}
