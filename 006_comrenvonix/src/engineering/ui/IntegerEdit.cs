/*
 * Specialises the measurement edit for whole numbers, stored as java.lang.Integer values. The read
 * methods return the stored value as an int or a double and treat any non-Integer value, including
 * null, as zero. setValue converts incoming doubles with doubleToInt and stores the result as an
 * Integer. Every instance parses through one shared static parser. That parser's factory uses a
 * delimiter set holding a single unit delimiter with factor 1.0, and the factory is reset to zero
 * precision each time it is fetched. The spinner steps by 1.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using jlInteger = java.lang.Integer;
using jlException = java.lang.Exception;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.ui
{
    public class IntegerEdit : com.renvonix.engineering.ui.MeasurementEdit {
        /// <summary>
        /// Both fields are static, so every IntegerEdit shares one factory and one parser; the
        /// factory is built once from a new IntegerDelimiterSet.
        /// </summary>
        private static com.renvonix.engineering.MeasurementFactory integerFactory = new com.renvonix.engineering.MeasurementFactory(new IntegerDelimiterSet());
        private static com.renvonix.engineering.MeasurementParser integerParser = new IntegerMeasurementParser();
        
        public override double getDoubleValue() {
            double returnDouble;
            object value = this.getValue();
            returnDouble = (!(value is jlInteger)) ? (double)0.0 : 
                ((jlInteger)this.getValue()).doubleValue();
            return returnDouble;
        }
        
        public virtual int getIntValue() {
            int returnInt;
            object value = this.getValue();
            returnInt = (!(value is jlInteger)) ? 0 : 
                ((jlInteger)this.getValue()).intValue();
            return returnInt;
        }
        
        public override double getSpinnerIncrement() {
            return (double)1.0;
        }
        
        public override bool isChangedValueValid() {
            // The checks run only when negatives or zeros are disallowed. When both are allowed,
            // every value passes, even a non-Integer one. Once the checks run, a non-Integer value
            // fails. For example, with negatives disallowed, -3 fails; with zeros allowed, 0
            // passes.
            if ((!this.getAllowNegativeValues()) || (!this.getAllowZeroValues())) {
                object value = this.getValue();
                if (value is jlInteger) {
                    int intValue = ((jlInteger)value).intValue();
                    if ((intValue < 0) && (!this.getAllowNegativeValues())) {
                        return false;
                    }
                    if ((intValue == 0) && (!this.getAllowZeroValues())) {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            return true;
        }
        
        public override void setValue(double value) {
            base.setValue(new jlInteger(com.ms.vjsharp.util.Utilities.doubleToInt(value)));
        }
        
        [JavaFlags(4)]
        public override com.renvonix.engineering.MeasurementParser getParser(IParserProvider parserProvider) {
            return com.renvonix.engineering.ui.IntegerEdit.integerParser;
        }
        
        public IntegerEdit() {
        }
        
        [JavaFlags(41)]
        public class ClassInfo : MeasurementEdit.ClassInfo {
            
            public ClassInfo() {
            }
        }
        
        [JavaFlags(41)]
        public class IntegerDelimiterSet : com.renvonix.engineering.DelimiterSet {
            [JavaFlags(0)]
            public IntegerDelimiterSet():base("") {
                this.resetDelimiters(null);
            }
            
            [JavaFlags(4)]
            public override void initializeSet(string defaultUnitString) {
                this.addDelimiter(defaultUnitString, 1.0);
            }
            
            /// <summary>
            /// Builds a new set through the constructor instead of copying this set's state.
            /// </summary>
            public override com.renvonix.engineering.DelimiterSet copy() {
                return new com.renvonix.engineering.ui.IntegerEdit.IntegerDelimiterSet();
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        [InnerAttribute]
        [JavaFlags(32)]
        public class IntegerMeasurementParser : com.renvonix.engineering.MeasurementParser {
            public override com.renvonix.engineering.MeasurementFactory getFactory() {
                // The factory is shared, so its precision is set back to 0 on every call,
                // overwriting any setting another caller left before it is returned.
                com.renvonix.engineering.ui.IntegerEdit.integerFactory.setCurrentPrecision(0);
                return com.renvonix.engineering.ui.IntegerEdit.integerFactory;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            public IntegerMeasurementParser() {
            }
        }
    }
}
