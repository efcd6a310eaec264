using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.parametrics.dimensionality;

namespace com.renvonix.constraint.server
{
    /// <summary>
    /// Base for equation terms that carry an operator type and its source token. The type indexes
    /// the parser's priority table.
    /// </summary>
    public abstract class NonLinearEquationTerm : EquationTerm
    {
        private int type;
        private String token;

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public abstract double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority);

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public abstract Dimensionality evaluateDimensionality(NonLinearEquationConsort consort, Dimensionality initialValue, int minPriority);

        [JavaFlags(0)]
        public NonLinearEquationTerm(Variable variable, int type, String token)
            : base(variable)
        {
            this.type = type;
            this.token = token;
        }

        [JavaFlags(17)]
        public int getPriority()
        {
            // The type must be a valid index into NONLINEARTOKENPRIORITY, or this throws.
            int nonlineartokenpriority = IEquationParserConstants.NONLINEARTOKENPRIORITY[this.type];
            int i = nonlineartokenpriority;
            return i;
        }

        [JavaFlags(17)]
        public int getType()
        {
            int i = this.type ;
            return i;
        }

        [JavaFlags(17)]
        public String getToken()
        {
            String str = this.token ;
            return str;
        }
    }
}
