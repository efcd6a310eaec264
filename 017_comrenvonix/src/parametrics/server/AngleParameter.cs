/*
 * A parameter whose value is an AngleUV, stored as an object and converted to radians for numeric
 * work. getDoubleValue and asDoubleValue both report radians. getEquationResult turns a numeric
 * equation result back into an angle, and isValueValid accepts only AngleUV values.
 */
namespace com.renvonix.parametrics.server {
    using System;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.win32;
    using com.renvonix.utils;
    using com.renvonix.geometry;

    [JavaInterfaces("2;com/renvonix/parametrics/IAngleParameter;com/renvonix/parametrics/IParametricsConstants;")]
    public sealed class AngleParameter : Parameter, IAngleParameter, IParametricsConstants {
        /// <summary>
        /// Builds a parameter with no table, name or equation, holding only the angle.
        /// </summary>
        public AngleParameter(AngleUV value) : 
                this(null, null, null, value) {
        }
        
        [JavaFlags(0x0)]
        public AngleParameter(ParameterTable table, 
                String name, 
                String equation, 
                AngleUV value) : 
                base(table, name, equation, value, 
                    1) {
        }
        
        [JavaFlags(0x0)]
        public AngleParameter(ParameterTable table, 
                String name, 
                String equation, 
                AngleUV value, String equationEnteredByUser) : 
                base(table, name, equation, value, equationEnteredByUser, 
                    1) {
        }
        
        public override double getDoubleValue() {
            return this.getAngle().getRadians();
        }
        
        public AngleUV getAngle() {
            return ((AngleUV)(this.getValue()));
        }
        
        /// <summary>
        /// The copy keeps only the angle value; its table, name and equation are null. It is given
        /// the current AngleUV reference.
        /// </summary>
        public AngleParameter copy() {
            AngleParameter cloned = new AngleParameter(null, null, null, 
                    this.getAngle());
            return cloned;
        }
        
        [JavaFlags(0x0)]
        public override double asDoubleValue() {
            return this.getAngle().getRadians();
        }
        
        /// <summary>
        /// Equation results are read as radians, so a result of 1.5707963 becomes an AngleUV of
        /// that many radians, which is a right angle.
        /// </summary>
        [JavaFlags(0x4)]
        public override Object getEquationResult(double result) {
            return AngleUV.fromRadians(result);
        }
        
        /// <summary>
        /// A null value fails the type test and is reported as invalid.
        /// </summary>
        [JavaFlags(0x4)]
        public override bool isValueValid(Object value) {
            return (value is AngleUV);
        }
    }
}
