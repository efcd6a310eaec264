/*
 * Text box for distance values: a MeasurementEdit whose value is held as a java.lang.Double.
 * Parsing and formatting come from the parser provider. Its distance parser is used, and a zero
 * measurement is built from that parser's factory. When the provider is an EngineeringContext, its
 * distance format and default spinner step are applied. With no provider, the failsafe parser is
 * used instead.
 */
using System;

using com.renvonix.engineering.client;
using com.ms.wfc.core;
using com.ms.vjsharp.cor;

using com.renvonix.engineering.app;

namespace com.renvonix.engineering.ui
{
    public class DistanceEdit:MeasurementEdit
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
            
            /// <summary>
            /// Adds the precision and spinner-increment descriptors after the ones the base class
            /// lists.
            /// </summary>
            public override void  getProperties(IProperties props)
            {
                base.getProperties(props);
                props.add(precision);
                props.add(spinnerIncrement);
            }
        }
        
        /// <summary>
        /// Zero or negative means not set; getSpinnerIncrement then looks up the unit default.
        /// </summary>
        private double spinnerIncrement;
        
        public DistanceEdit()
        {
        }
        
        public override double getDoubleValue()
        {
            System.Object value_Renamed = getValue();
            // Any value that is not a java.lang.Double, including null, reads as 0.
            return (value_Renamed is java.lang.Double)?((java.lang.Double) value_Renamed).doubleValue():0;
        }
        
        public override double getSpinnerIncrement()
        {
            double tmp;
            // A positive stored increment is returned as is. Otherwise the default distance
            // increment from the context's unit options is cached in the field. If the provider is
            // not an EngineeringContext, the stored value, possibly 0, is returned unchanged.
            if (this.spinnerIncrement > 0)
            {
                tmp = this.spinnerIncrement;
            }
            else
            {
                IParserProvider parserProvider = getParserProvider();
                if (parserProvider is EngineeringContext)
                {
                    EngineeringContext ctx = (EngineeringContext) parserProvider;
                    
                    if (ctx != null)
                    {
                        UnitOptions uo = ctx.getUnitOptions();
                        this.spinnerIncrement = uo.getDefaultDistanceIncrement();
                    }
                }
                tmp = this.spinnerIncrement;
            }
            return tmp;
        }
        
        public override bool isChangedValueValid()
        {
            bool tmp;
            // When negatives and zero are both allowed, every value passes, even a non-number.
            // Otherwise a non-Double fails; with only zero forbidden, -2 passes while 0 fails.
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
            MeasurementParser tmp;
            if (parserProvider == null)
            {
                tmp = MeasurementEdit.FAILSAFE_PARSER;
            }
            else
            {
                tmp = parserProvider.getDistanceParser();
            }
            return tmp;
        }
        
        public override void  setParserProvider(IParserProvider parserProvider)
        {
            // Setting the same provider again keeps the current parser and measurement.
            if (this.parserProvider == parserProvider)
            {
                return ;
            }
            this.parserProvider = parserProvider;
            parser = getParser(parserProvider);
            if (parser != null)
            {
                // A fresh zero-valued measurement is made from the new parser's factory so that
                // its format can be prepared for distances.
                measurement = parser.getFactory().newMeasurement(0);
                if (parserProvider is EngineeringContext)
                {
                    EngineeringContext ctx = (EngineeringContext) parserProvider;
                    ctx.prepareDistanceMeasurementFormat(measurement.getFormat());
                }
            }
        }
        
        public virtual void  setSpinnerIncrement(double spinnerIncrement)
        {
            this.spinnerIncrement = spinnerIncrement;
        }
        
        public override void  setValue(double value)
        {
            // Boxing the value as java.lang.Double is what lets getDoubleValue and
            // isChangedValueValid recognize it.
            base.setValue(new java.lang.Double(value));
        }
    }
}
