/*
 * Text box for plain numbers: a MeasurementEdit that ignores the parser provider and parses with
 * its own DoubleMeasurementParser. All instances share one static MeasurementFactory built on a
 * DoubleDelimiterSet. Each parser sets that factory's precision to its owner's value every time
 * the factory is requested, so edits with different precisions can share it. The spinner increment
 * is whatever was set, 0 by default, and values are validated against the allow-negative and
 * allow-zero settings.
 */
using System;
using System.ComponentModel;

using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.ms.wfc.core;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
    public class DoubleEdit:MeasurementEdit
    {
        [JavaFlags(41)]
        public class ClassInfo:MeasurementEdit.ClassInfo
        {
            public static readonly PropertyInfo spinnerIncrement;
            
            public static readonly PropertyInfo precision;
            
            public override void  getEvents(IEvents events)
            {
                base.getEvents(events);
            }
            
            public override void  getProperties(IProperties props)
            {
                base.getProperties(props);
                props.add(precision);
                props.add(spinnerIncrement);
            }
        }
        
        [JavaFlags(41)]
        public class DoubleDelimiterSet:DelimiterSet
        {
            /// <summary>
            /// Starts from an empty string and calls resetDelimiters with null.
            /// </summary>
            [JavaFlags(0)]
            public DoubleDelimiterSet():base("")
            {
                resetDelimiters(null);
            }
            
            [JavaFlags(4)]
            public override void  initializeSet(System.String defaultUnitString)
            {
                // Registers the given default unit string with the value 1.
                addDelimiter(defaultUnitString, 1);
            }
            
            public override DelimiterSet copy()
            {
                // Returns a new set rather than copying this one's delimiters.
                return new DoubleEdit.DoubleDelimiterSet();
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public new virtual Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        [InnerAttribute()]
        [JavaFlags(32)]
        public class DoubleMeasurementParser:MeasurementParser
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DoubleEdit owner;
            
            public override MeasurementFactory getFactory()
            {
                // doubleFactory is shared, so its precision is overwritten with this owner's
                // precision on every call. A caller still holding the factory after another edit
                // calls getFactory sees that other edit's precision.
                DoubleEdit.doubleFactory.setCurrentPrecision(owner.getPrecision());
                return DoubleEdit.doubleFactory;
            }
            
            public DoubleMeasurementParser(DoubleEdit b)
            {
                owner = b;
                if (b == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Static, so every DoubleEdit and its parser use this one factory.
        /// </summary>
        private static MeasurementFactory doubleFactory = new MeasurementFactory(new DoubleDelimiterSet());
        private MeasurementParser doubleParser;
        /// <summary>
        /// Unlike DistanceEdit, no unit default is looked up; 0 is returned until
        /// setSpinnerIncrement is called.
        /// </summary>
        private double spinnerIncrement = 0.0;
        private int precision;
        
        public DoubleEdit()
        {
            // Each edit gets its own parser bound to it; the default precision is 3.
            doubleParser = new DoubleEdit.DoubleMeasurementParser(this);
            setPrecision(3);
        }
        
        public override double getDoubleValue()
        {
            System.Object value_Renamed = getValue();
            // Non-Double values, including null, read as 0.
            return (value_Renamed is java.lang.Double)?((java.lang.Double) value_Renamed).doubleValue():0;
        }
        
        public virtual int getPrecision()
        {
            return this.precision;
        }
        
        public override double getSpinnerIncrement()
        {
            return this.spinnerIncrement;
        }
        
        public virtual void  setPrecision(int precision)
        {
            // Also pushes the precision to the shared factory, which affects every other
            // DoubleEdit until its own parser next calls getFactory.
            this.precision = precision;
            doubleFactory.setCurrentPrecision(precision);
        }
        
        public virtual void  setSpinnerIncrement(double spinnerIncrement)
        {
            this.spinnerIncrement = spinnerIncrement;
        }
        
        public override void  setValue(double value)
        {
            // Stored as java.lang.Double, the only type getDoubleValue and isChangedValueValid
            // read as a number.
            base.setValue(new java.lang.Double(value));
        }
        
        public override bool isChangedValueValid()
        {
            bool tmp;
            // Every value passes when negatives and zero are both allowed. Otherwise a non-Double
            // fails, a negative fails if negatives are disallowed, and zero fails if zero is
            // disallowed. With only zero forbidden, 0.5 passes and 0 fails.
            if (!getAllowNegativeValues() || !getAllowZeroValues())
            {
                System.Object value_Renamed = getValue();
                if (value_Renamed is java.lang.Double)
                {
                    double val = ((java.lang.Double) value_Renamed).doubleValue();
                    if (val < 0 && !getAllowNegativeValues())
                    {
                        tmp = false;
                    }
                    else if (val == 0 && !getAllowZeroValues())
                    {
                        tmp = false;
                    }
                    else
                    {
                        tmp = true;
                    }
                }
                else
                {
                    tmp = false;
                }
            }
            else
            {
                tmp = true;
            }
            return tmp;
        }
        
        [JavaFlags(4)]
        public override MeasurementParser getParser(IParserProvider parserProvider)
        {
            // The provider argument is ignored; the same parser is always returned.
            return doubleParser;
        }
    }
}
