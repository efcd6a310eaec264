/*
 * A parameter whose value is a boxed java.lang.Double, together with an integer type that is
 * passed through to the base class. The numeric accessors unbox the stored value.
 * getEquationResult boxes a computed result, and isValueValid admits only Double values, which
 * keeps the casts in the accessors valid.
 */
namespace com.renvonix.parametrics.server {
    using System;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.win32;
    using java.lang;

    [JavaInterfaces("2;com/renvonix/parametrics/IDoubleParameter;com/renvonix/parametrics/IParametricsConstants;")]
    public sealed class DoubleParameter : Parameter, IDoubleParameter, IParametricsConstants {
        [JavaFlags(0x0)]
        public DoubleParameter(ParameterTable table, 
                String name, 
                String equation, 
                java.lang.Double value, 
                int type) : 
                base(table, name, equation, value, type) {
        }
        
        [JavaFlags(0x0)]
        public DoubleParameter(ParameterTable table, 
                String name, 
                String equation, 
                java.lang.Double value, 
                String expressionEnteredByUser, 
                int type) : 
                base(table, name, equation, value, expressionEnteredByUser, 
                    type) {
        }
        
        /// <summary>
        /// The cast depends on the stored value being a Double, which isValueValid enforces for
        /// values it checks.
        /// </summary>
        public override double getDoubleValue() {
            return ((java.lang.Double)(this.getValue())).doubleValue();
        }
        
        public java.lang.Double getDouble() {
            return ((java.lang.Double)(this.getValue()));
        }
        
        /// <summary>
        /// Only the value and the type carry over; the copy has no table, name or equation.
        /// </summary>
        public DoubleParameter copy() {
            DoubleParameter cloned = new DoubleParameter(null, null, null, 
                    this.getDouble(), this.getType());
            return cloned;
        }
        
        [JavaFlags(0x0)]
        public override double asDoubleValue() {
            return this.getDoubleValue();
        }
        
        /// <summary>
        /// A computed result such as 2.5 is stored as a new Double(2.5), with no unit conversion
        /// applied.
        /// </summary>
        [JavaFlags(0x4)]
        public override Object getEquationResult(double result) {
            return new java.lang.Double(result);
        }
        
        [JavaFlags(0x4)]
        public override bool isValueValid(Object value) {
            // A null value or any other numeric wrapper, such as Integer, is rejected.
            return (value is java.lang.Double);
        }
    }
}
