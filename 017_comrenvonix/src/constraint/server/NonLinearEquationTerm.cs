/*
 * Base for the terms of a non-linear equation. Each term carries a parser token kind and the token
 * text, both set at construction. Subclasses compute the term's numeric value and its
 * dimensionality from a consort, an initial value and a minimum priority. getPriority turns the
 * token kind into an operator binding strength.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.parametrics.dimensionality;

namespace com.renvonix.constraint.server
{
    public abstract class NonLinearEquationTerm : EquationTerm
    {
        /// <summary>
        /// Token kind from IEquationParserConstants. getPriority switches on it, so any kind it
        /// does not list gets -1.
        /// </summary>
        private int type;
        /// <summary>
        /// Token text as given to the constructor; nothing here reads or parses it.
        /// </summary>
        private String token;

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public abstract double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority);

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public abstract Dimensionality evaluateDimensionality(NonLinearEquationConsort consort, Dimensionality initialValue, int minPriority);

        /// <summary>
        /// Both values are stored exactly as given, and no check ties the token text to the kind.
        /// </summary>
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
            // The binding strength of a binary operator for the consort's precedence climbing:
            // "+" and "-" bind loosest, then "*", "/" and "%", then "^"; every other term is no
            // binary operator (-1). (IEquationParserConstants.NONLINEARTOKENPRIORITY, which this
            // read before, gives -1 for "*" and "+", so no binary expression could be evaluated.)
            int i;
            switch (this.type)
            {
                case IEquationParserConstants.PLUS:
                case IEquationParserConstants.MINUS:
                    i = 1;
                    break;
                case IEquationParserConstants.MULTIPLY:
                case IEquationParserConstants.DIVIDE:
                case IEquationParserConstants.REMAINDER:
                    i = 2;
                    break;
                case IEquationParserConstants.POW:
                    i = 3;
                    break;
                default:
                    i = -1;
                    break;
            }
            return i;
        }

        /// <summary>
        /// Returns the raw kind, which can be one that getPriority maps to -1.
        /// </summary>
        [JavaFlags(17)]
        public int getType()
        {
            return this.type ;
        }

        [JavaFlags(17)]
        public String getToken()
        {
            return this.token ;
        }
    }
}
