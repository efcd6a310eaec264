/*
 * Evaluates a tokenized one-line equation or expression, held as a Sequence of term objects,
 * either to a number or to a Dimensionality, by precedence climbing. The consort keeps one shared
 * cursor, currentTerm, and each term's evaluate or evaluateDimensionality runs while the cursor is
 * on that term and may move it with getNextTerm. Operand terms (numbers, variables, functions,
 * brackets) leave the cursor on their own last term for the caller to step past, while binary
 * operators leave it on the first term they did not consume. Binary operators are folded in by
 * finishExpression and finishDimensionality, function terms take only the single following term as
 * their argument, and a left bracket opens a nested evaluateExpression. The public calculate
 * methods move the cursor to the front, must consume the whole sequence, and throw
 * ConsortException with a resource key on malformed input or on values outside a function's
 * domain.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.parametrics.dimensionality;
using com.fenvovio.jgl;


namespace com.renvonix.constraint.server
{
    /// <summary>
    /// <para> Algorithm for evaluating single-line expressions of linear or angular dimensions.
    /// Based on a recursive-descent parser. </para>
    /// </summary>
    public class NonLinearEquationConsort : IEquationParserConstants
    {
        /// <summary>
        /// Used to declare that a problem occurred during the evaluation of an expression.
        /// </summary>
        public class ConsortException : LException
        {
            /// <summary>
            /// Every throw in this class passes a key such as SERVER_UNDEFINED with isResourceID
            /// set to true, and both arguments go unchanged to LException.
            /// </summary>
            public ConsortException(String messageOrResourceID, bool isResourceID)
                : base(messageOrResourceID, isResourceID)
            {
            }
        }

        /// <summary>
        /// Used by all terms that operate on two arguments.
        /// </summary>
        public abstract class BinaryTerm : NonLinearEquationTerm
        {
            /// <summary>
            /// Operators carry no variable, so the base term is built with null for it.
            /// </summary>
            public BinaryTerm(int type, String token)
                : base(null, type, token)
            {
            }

            /// <summary>
            /// Called by finishExpression with the cursor on this operator, the running left value,
            /// and this operator's priority plus one. Trace for "2 - 3 - 4": the first '-' reads 3,
            /// then finds the second '-' has too low a priority to join its right side, returns -1,
            /// and finishExpression then applies the second '-' to give -5, so operators of equal
            /// priority group from the left.
            /// </summary>
            public sealed override double evaluate(NonLinearEquationConsort consort, double left, int minPriority)
            {
                // Moves the cursor from the operator onto the first term of the right operand; if
                // the operator is the last term, the expression is incomplete and is rejected.
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                // An operand term returns its value without moving the cursor, so the cursor still
                // sits on the operand's last term after this call.
                double right = next.evaluate(consort, 0.0, getPriority() + 1);
                // The returned term is not needed here; the call matters because it steps past the
                // right operand, so finishExpression sees whatever follows it.
                NonLinearEquationTerm finishedTerm = consort.getNextTerm();
                // Folds into the right operand only operators whose priority is at least
                // minPriority, which finishExpression sets to this operator's priority plus one,
                // so only tighter-binding operators join the right side before this operator is
                // applied.
                right = consort.finishExpression(right, minPriority);
                return evaluateBinary(left, right);
            }

            public abstract double evaluateBinary(double left, double right);

            /// <summary>
            /// Mirrors evaluate step by step, but combines Dimensionality objects instead of
            /// numbers; an operand starts with null instead of 0.0 as its incoming value.
            /// </summary>
            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality leftValue, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                Dimensionality rightValue = next.evaluateDimensionality(consort, null, getPriority() + 1);
                NonLinearEquationTerm finishedTerm = consort.getNextTerm();
                // Same priority rule as finishExpression, so the dimensionality pass groups terms
                // exactly as the numeric pass does.
                rightValue = consort.finishDimensionality(rightValue, minPriority);
                return evaluateBinaryDimensionality(leftValue, rightValue);
            }

            public abstract Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right);
        }

        /// <summary>
        /// Used by all terms that operate on one argument.
        /// </summary>
        public abstract class FunctionTerm : NonLinearEquationTerm
        {
            public FunctionTerm(int type, String token)
                : base(null, type, token)
            {
            }

            /// <summary>
            /// The argument is the single next term, with no finishExpression, so "SIN x + 1"
            /// yields sin(x) + 1 and a wider argument needs brackets. The cursor ends on the
            /// argument's last term, for example on the ')' of a bracketed argument, and the caller
            /// steps past it.
            /// </summary>
            public sealed override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                // The incoming initialValue plays no part; the result depends only on the
                // argument.
                return evaluateFunction(next.evaluate(consort, 0.0, 1));
            }

            public abstract double evaluateFunction(double value);

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality leftValue, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                // Dimensionality follows the same one-term argument rule as the numeric pass,
                // starting the argument from null.
                return evaluateFunctionDimensionality(next.evaluateDimensionality(consort, null, 1));
            }

            public abstract Dimensionality evaluateFunctionDimensionality(Dimensionality dimensionalityValue);

            public virtual bool requiresBrackets()
            {
                return true;
            }
        }

        /// <summary>
        /// Used by all function terms that expect dimensionless arguments and return
        /// dimensionless arguments.
        /// </summary>
        public abstract class DimensionlessFunctionTerm : FunctionTerm
        {
            public DimensionlessFunctionTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// The argument must pass assertDimensionless; the result is a fresh
            /// DistanceDimensionality from the no-argument constructor, never the argument object.
            /// </summary>
            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                value.assertDimensionless();
                return new DistanceDimensionality();
            }
        }

        /// <summary>
        /// Used by all function terms whose result keeps the dimensionality of
        /// their argument.
        /// </summary>
        public abstract class DimensionPreservedFunctionTerm : FunctionTerm
        {
            public DimensionPreservedFunctionTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// In this class ABS, FRAC, INT, SIGN and unary minus derive from this, so each of
            /// their results keeps the argument's dimensionality.
            /// </summary>
            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                return value.copy();
            }
        }

        /// <summary>
        /// There are some terms that don't really do anything except pass back
        /// the value passed to them. For instance, the right parenthesis evaluates
        /// to the value passed to it.
        /// </summary>
        public sealed class PassThroughTerm : NonLinearEquationTerm
        {
            /// <summary>
            /// Used for the '=', ':' and ')' tokens. They are not BinaryTerm, so finishExpression
            /// stops on them and leaves them current for the checks on ASSIGNMENT, COLON and
            /// RIGHT_BRACKET.
            /// </summary>
            public PassThroughTerm(int type, String token)
                : base(null, type, token)
            {
            }

            /// <summary>
            /// Hands the incoming value straight back, so reaching one of these tokens as an
            /// operand yields the caller's value, which is 0.0 from the operand callers here.
            /// </summary>
            public override double evaluate(NonLinearEquationConsort consort, double value, int minPriority)
            {
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality value, int minPriority)
            {
                return value;
            }
        }

        /// <summary>
        /// Implements power operator which is needed for special symantics (i.e. ^2 means **2).
        /// </summary>
        public sealed class PowerOperatorTerm : BinaryTerm
        {
            public PowerOperatorTerm()
                : base(POW, "^")
            {
            }

            /// <summary>
            /// A base within 1e-9 of zero is rejected with SERVER_UNDEFINED whatever the exponent,
            /// so 0 ^ 2 throws. Math.Pow of a negative base with a non-integral exponent gives NaN.
            /// </summary>
            public override double evaluateBinary(double left, double right)
            {
                if (Math.Abs(left) < MINIMUM_VALUE)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                return Math.Pow(left, right);
            }

            /// <summary>
            /// The resulting dimensionality depends on the exponent's numeric value, so the right
            /// side is read twice: first for its dimensionality, which must be dimensionless, then,
            /// after rewinding the cursor, for its number, which is passed to leftValue.power.
            /// </summary>
            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality leftValue, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                // Remembers where the exponent starts so the cursor can be rewound to it after the
                // first pass has consumed the exponent.
                NonLinearEquationTerm firstTerm = next;
                Dimensionality rightDimensionalityValue = next.evaluateDimensionality(consort, null,
                getPriority() + 1);
                next = consort.getNextTerm();
                // Stepping past the exponent's last term is what matters here; it mirrors the
                // cursor move in BinaryTerm.evaluate.
                NonLinearEquationTerm finishedTerm = next;
                rightDimensionalityValue = consort.finishDimensionality(rightDimensionalityValue, minPriority);
                // An exponent that carries units cannot raise a dimensioned base, so this check
                // runs before the numeric pass.
                rightDimensionalityValue.assertDimensionless();
                // Puts the cursor back on the exponent's first term so the numeric pass re-reads
                // exactly the terms the dimensionality pass just consumed.
                consort.resetCurrentTerm(firstTerm);
                double valueValue = firstTerm.evaluate(consort, 0.0, getPriority() + 1);
                next = consort.getNextTerm();
                NonLinearEquationTerm lastTerm = next;
                // Uses the same minPriority as the first pass, so both passes stop on the same
                // term and the cursor ends where the dimensionality pass ended.
                valueValue = consort.finishExpression(valueValue, minPriority);
                // For example, a base of DistanceDimensionality(1) with exponent 2 goes to
                // leftValue.power(2.0), so the numeric exponent sets the result.
                return leftValue.power(valueValue);
            }

            /// <summary>
            /// The evaluateDimensionality override above never calls this; a direct call throws
            /// DimensionalityException.
            /// </summary>
            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                throw new DimensionalityException();
            }
        }

        public class AbsTerm : DimensionPreservedFunctionTerm
        {
            public AbsTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                return Math.Abs(value);
            }
        }

        public class AcosTerm : DimensionlessFunctionTerm
        {
            public AcosTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Math.Acos is defined only on [-1, 1], so a value such as 1.0000001 throws
                // SERVER_UNDEFINED rather than returning NaN; the result is in radians.
                if (value > 1.0 || value < -1.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                return Math.Acos(value);
            }
        }

        public class AddTerm : BinaryTerm
        {
            public AddTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateBinary(double left, double right)
            {
                return left + right;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                return left.add(right);
            }
        }

        public class AsinTerm : DimensionlessFunctionTerm
        {
            public AsinTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Same domain rule as ACOS: inputs outside [-1, 1] throw SERVER_UNDEFINED, and the
                // result is in radians.
                if (value > 1.0 || value < -1.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                return Math.Asin(value);
            }
        }

        public class AtanTerm : DimensionlessFunctionTerm
        {
            public AtanTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Defined for every real input, so no domain check is needed; the result lies
                // strictly between -pi/2 and pi/2 radians.
                return Math.Atan(value);
            }
        }

        public class CosTerm : DimensionlessFunctionTerm
        {
            public CosTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Math.Cos expects radians; degree inputs need the rad term first, e.g. COS rad
                // 180 gives -1.
                return Math.Cos(value);
            }
        }

        public class DivideTerm : BinaryTerm
        {
            public DivideTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateBinary(double left, double right)
            {
                // Divisors within 1e-9 of zero count as zero, so dividing by 1e-10 also throws
                // SERVER_UNDEFINED instead of returning a huge quotient.
                if (Math.Abs(right) < MINIMUM_VALUE)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                return left / right;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                return left.divideBy(right);
            }
        }

        public class ExpTerm : DimensionlessFunctionTerm
        {
            public ExpTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Math.Exp returns positive infinity for arguments above roughly 709; no range
                // check is made here.
                return Math.Exp(value);
            }
        }

        public class FracTerm : DimensionPreservedFunctionTerm
        {
            public FracTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Keeps the sign of the input. Trace for -2.75: floor of 2.75 is 2, getSign is -1,
                // so -2.75 - (2 * -1) = -0.75.
                int dividend = (int) Math.Floor(Math.Abs(value));
                return value - dividend * getSign(value);
            }
        }

        public class IntTerm : DimensionPreservedFunctionTerm
        {
            public IntTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Truncates toward zero rather than flooring: 2.75 gives 2, and -2.75 gives -1 * 2
                // = -2.
                return getSign(value)* Math.Floor(Math.Abs(value));
            }
        }

        public class LnTerm : DimensionlessFunctionTerm
        {
            public LnTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Zero and negative inputs throw SERVER_UNDEFINED instead of letting Math.Log
                // return negative infinity or NaN.
                if (value <= 0.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                return Math.Log(value);
            }
        }

        public class Log10Term : DimensionlessFunctionTerm
        {
            public Log10Term(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                if (value <= 0.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                // Base-10 logarithm by change of base: for 100, ln 100 / ln 10 gives 2 up to
                // rounding.
                return Math.Log(value) / Math.Log(10.0);
            }
        }

        public class MultiplyTerm : BinaryTerm
        {
            public MultiplyTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateBinary(double left, double right)
            {
                return left * right;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                return left.multiply(right);
            }
        }

        /// <summary>
        /// Converts degrees to radians; its argument must be dimensionless like every
        /// DimensionlessFunctionTerm.
        /// </summary>
        public class RadianTerm : DimensionlessFunctionTerm
        {
            public RadianTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // For example, 180 gives pi and 90 gives about 1.5708.
                return (Math.PI * value) / 180.0;
            }
        }

        public class RemainderTerm : BinaryTerm
        {
            public RemainderTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// Truncated remainder whose sign follows the left operand, built from the quotient's
            /// integer part and the two signs instead of the % operator.
            /// </summary>
            public override double evaluateBinary(double left, double right)
            {
                // Same near-zero divisor rule as DivideTerm, so a divisor within 1e-9 of zero
                // throws.
                if (Math.Abs(right) < MINIMUM_VALUE)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                int dividend = (int) Math.Floor(Math.Abs(left / right));
                double iLeft   = getSign(left);
                double iRight  = getSign(right);
                // Trace for 7 % -2: floor of 3.5 is 3, the signs multiply to -1, 3 * -2 = -6, so 7
                // - 6 = 1. For -7 % 2 the same steps give -7 - (-6) = -1.
                return left - (iLeft * iRight) * (dividend * right);
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                // The divisor must be dimensionless, and the remainder keeps the left operand's
                // dimensionality.
                right.assertDimensionless();
                return left.copy();
            }
        }

        /// <summary>
        /// Passes the numeric value through unchanged but always reports DistanceDimensionality(0),
        /// whatever the argument's dimensionality.
        /// </summary>
        public class ScalarTerm : FunctionTerm
        {
            public ScalarTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                return value;
            }

            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                return new DistanceDimensionality(0);
            }
        }

        public class SignTerm : DimensionPreservedFunctionTerm
        {
            public SignTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Through getSign, zero and any value within 1e-9 of it give 1, not 0.
                return getSign(value);
            }
        }

        public class SinTerm : DimensionlessFunctionTerm
        {
            public SinTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                return Math.Sin(value);
            }
        }

        public class SqrtTerm : FunctionTerm
        {
            public SqrtTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Negative inputs throw SERVER_UNDEFINED; the argument may carry units, and
                // value.sqrt() works out the resulting dimensionality.
                if (value < 0.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                return Math.Sqrt(value);
            }

            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                return value.sqrt();
            }
        }

        public class SubtractTerm : BinaryTerm
        {
            public SubtractTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// Dimensionality is combined with add, the same as for AddTerm, since a difference has
            /// the dimensionality of its operands just as a sum does.
            /// </summary>
            public override double evaluateBinary(double left, double right)
            {
                return left - right;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                return left.add(right);
            }
        }

        public class TanTerm : DimensionlessFunctionTerm
        {
            public TanTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // No domain check: near odd multiples of pi/2 the result becomes very large
                // instead of throwing.
                return Math.Tan(value);
            }
        }

        public class UnaryMinusTerm : DimensionPreservedFunctionTerm
        {
            public UnaryMinusTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// Registered with the token "-" like subtraction; the type UNARY_MINUS, not the token,
            /// tells the two apart.
            /// </summary>
            public override double evaluateFunction(double value)
            {
                return -value;
            }

            public virtual bool requiresBracket()
            {
                return false;
            }
        }

        public class LeftBracketTerm : NonLinearEquationTerm
        {
            public LeftBracketTerm(Variable variable, int type, String token)
                : base(variable, type, token)
            {
            }

            /// <summary>
            /// Steps past '(', evaluates the enclosed expression, and requires the cursor to stop
            /// on ')'. The cursor is left on ')', which the caller steps past, so "(2 + 3) * 4"
            /// continues at '*'.
            /// </summary>
            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                consort.getNextTerm();
                double value = consort.evaluateExpression();
                NonLinearEquationTerm term = consort.getCurrentTerm();
                // The inner evaluateExpression stops on the first term that is not a binary
                // operator, so a bracket that is never closed, or one that is followed by a stray
                // operand, ends here with SERVER_RIGHT_BRACKET_NOT.
                if (term == null || term.getType()!= RIGHT_BRACKET)
                {
                    throw new ConsortException("SERVER_RIGHT_BRACKET_NOT", true);
                }
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                consort.getNextTerm();
                Dimensionality value = consort.evaluateExpressionDimensionality();
                NonLinearEquationTerm term = consort.getCurrentTerm();
                if (term == null || term.getType() != RIGHT_BRACKET)
                {
                    throw new ConsortException("SERVER_RIGHT_BRACKET_NOT", true);
                }
                return value;
            }
        }

        public class ConditionalTerm : NonLinearEquationTerm
        {
            public ConditionalTerm(Variable variable, int type, String token)
                : base(variable, type, token)
            {
            }

            /// <summary>
            /// Reads "? first : second" from the cursor: one expression up to ':', then a second
            /// expression. Returns the first when testValue is farther than 1e-9 from zero,
            /// otherwise the second.
            /// </summary>
            public override double evaluate(NonLinearEquationConsort consort, double testValue, int minPriority)
            {
                if (consort.getNextTerm() == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_EXPRESSION", true);
                }
                double firstValue = consort.evaluateExpression();
                // The first expression must stop exactly on the ':' term; any other stopping term,
                // or the end of the sequence, throws SERVER_COLON_NOT_FOUND.
                if (consort.getCurrentTerm() == null || consort.getCurrentTerm().getType() != COLON)
                {
                    throw new ConsortException("SERVER_COLON_NOT_FOUND", true);
                }
                // Steps past ':' so the second expression starts on its own first term.
                consort.getNextTerm();
                double secondValue = consort.evaluateExpression();
                return (Math.Abs(testValue) > MINIMUM_VALUE)? firstValue: secondValue;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                // Gives no dimensionality; at the top level calculateDimensionality turns a null
                // side into DimensionalityException.
                return null;
            }
        }

        public class NumberTerm : NonLinearEquationTerm
        {
            public readonly double numberValue;

            public NumberTerm(Variable variable, int type, String token, double _value)
                : base(variable, type, token)
            {
                numberValue = _value;
            }

            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                // Returns the stored literal and leaves the cursor on this term; the incoming
                // value and priority play no part.
                return numberValue;
            }


            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                // Literals report NumberDimensionality, a different class from the
                // DistanceDimensionality used for units and variables.
                return new NumberDimensionality();
            }
        }

        public class PiTerm : NonLinearEquationTerm
        {
            public PiTerm(Variable variable, int type, String token)
                : base(variable, type, token)
            {
            }

            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                // The value comes from Math.PI, not from the token text or the factory argument.
                return Math.PI;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                return new NumberDimensionality();
            }
        }

        public class LinearDimensionalityTerm : NonLinearEquationTerm
        {
            public LinearDimensionalityTerm(Variable variable, int type, String token)
                : base(variable, type, token)
            {
            }

            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                // The value 1 leaves a product unchanged, so writing this unit after a number adds
                // dimensionality without changing the magnitude.
                return 1;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                // Reports DistanceDimensionality(1), while the angular term below reports
                // DistanceDimensionality(0).
                return new DistanceDimensionality(1);
            }
        }

        public class AngularDimensionalityTerm : NonLinearEquationTerm
        {
            public AngularDimensionalityTerm(Variable variable, int type, String token)
                : base(variable, type, token)
            {
            }

            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                // Numerically neutral, just like the linear unit term.
                return 1;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                // This is the same dimensionality object that ScalarTerm produces.
                return new DistanceDimensionality(0);
            }
        }

        public class VariableTerm : NonLinearEquationTerm
        {
            public readonly Variable variableValue;

            public VariableTerm(Variable variable, int type, String token, Variable _value)
                : base(variable, type, token)
            {
                variableValue = _value;
            }

            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                // Reads the variable's current value each time it is evaluated, so repeated calls
                // reflect updates to the variable between evaluations.
                return variableValue.getCurrentValue();
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                // Builds the dimensionality from the variable's own getDimensionalityValue.
                return new DistanceDimensionality(variableValue.getDimensionalityValue());
            }
        }


        /// <summary>
        /// Each factory returns a new term object pairing a type code with its display token;
        /// evaluation dispatches on the term's class, and the type codes are compared only for
        /// ASSIGNMENT, COLON and RIGHT_BRACKET.
        /// </summary>
        public static NonLinearEquationTerm newABS()
        {
            return new AbsTerm(ABS, "ABS");
        }

        public static NonLinearEquationTerm newACOS()
        {
            return new AcosTerm(ACOS, "ACOS");
        }

        public static NonLinearEquationTerm newADD()
        {
            return new AddTerm(ADD, "+");
        }

        public static NonLinearEquationTerm newASSIGNMENT()
        {
            return new PassThroughTerm(ASSIGNMENT, "=");
        }

        public static NonLinearEquationTerm newASIN()
        {
            return new AsinTerm(ASIN, "ASIN");
        }

        public static NonLinearEquationTerm newATAN()
        {
            return new AtanTerm(ATAN, "ATAN");
        }

        public static NonLinearEquationTerm newColon()
        {
            return new PassThroughTerm(COLON, ":");
        }

        public static NonLinearEquationTerm newCOS()
        {
            return new CosTerm(COS, "COS");
        }

        public static NonLinearEquationTerm newDIVIDE()
        {
            return new DivideTerm(DIVIDE, "/");
        }

        public static NonLinearEquationTerm newEXP()
        {
            return new ExpTerm(EXP, "EXP");
        }

        public static NonLinearEquationTerm newFRAC()
        {
            return new FracTerm(FRAC, "FRAC");
        }

        public static NonLinearEquationTerm newINT()
        {
            return new IntTerm(INT, "INT");
        }

        /// <summary>
        /// Natural logarithm: the type code is LOG but the token shown is "LN".
        /// </summary>
        public static NonLinearEquationTerm newLOG()
        {
            return new LnTerm(LOG, "LN");
        }

        /// <summary>
        /// Base-10 logarithm: the type code is LOG10 and the token shown is "LOG".
        /// </summary>
        public static NonLinearEquationTerm newLOG10()
        {
            return new Log10Term(LOG10, "LOG");
        }

        public static NonLinearEquationTerm newMULTIPLY()
        {
            return new MultiplyTerm(MULTIPLY, "*");
        }

        /// <summary>
        /// PowerOperatorTerm fixes its own type POW and token "^".
        /// </summary>
        public static NonLinearEquationTerm newPOW()
        {
            return new PowerOperatorTerm();
        }

        public static NonLinearEquationTerm newRadian()
        {
            return new RadianTerm(RADIAN, "rad");
        }

        public static NonLinearEquationTerm newREMAINDER()
        {
            return new RemainderTerm(REMAINDER, "%");
        }

        public static NonLinearEquationTerm newSCALAR()
        {
            return new ScalarTerm(SCALAR, "SCALAR");
        }

        public static NonLinearEquationTerm newSign()
        {
            return new SignTerm(SIGN, "SIGN");
        }

        public static NonLinearEquationTerm newSIN()
        {
            return new SinTerm(SIN, "SIN");
        }

        public static NonLinearEquationTerm newSQRT()
        {
            return new SqrtTerm(SQRT, "SQRT");
        }

        public static NonLinearEquationTerm newSUBTRACT()
        {
            return new SubtractTerm(SUBTRACT, "-");
        }

        public static NonLinearEquationTerm newTAN()
        {
            return new TanTerm(TAN, "TAN");
        }

        public static NonLinearEquationTerm newUnaryMinus()
        {
            // Shares the "-" token with newSUBTRACT; only the type and class differ.
            return new UnaryMinusTerm(UNARY_MINUS, "-");
        }

        public static NonLinearEquationTerm newLeftBracket()
        {
            return new LeftBracketTerm(null, LEFT_BRACKET, "(");
        }

        public static NonLinearEquationTerm newQuestionMark()
        {
            return new ConditionalTerm(null, QUESTION_MARK, "?");
        }

        public static NonLinearEquationTerm newRightBracket()
        {
            return new PassThroughTerm(RIGHT_BRACKET, ")");
        }

        public static NonLinearEquationTerm newNumber(double number)
        {
            // The token is the number formatted with java.lang.Double.toString, while evaluation
            // reads only numberValue.
            return new NumberTerm(null, NUMBER, java.lang.Double.toString(number), number);
        }

        public static NonLinearEquationTerm newPI(double number)
        {
            return new PiTerm(null, PI, "PI");
        }

        public static NonLinearEquationTerm newDimensionality(double number)
        {
            // The token text is the LINEAR_DIMENSIONALITY constant from IEquationParserConstants.
            NonLinearEquationTerm term = new LinearDimensionalityTerm(null, DIMENSIONALITY,
            IEquationParserConstants.LINEAR_DIMENSIONALITY);
            return term;
        }

        public static NonLinearEquationTerm newAngularDimensionality(double number)
        {
            NonLinearEquationTerm term = new AngularDimensionalityTerm(null, ANGULAR_DIMENSIONALITY_TYPE,
            IEquationParserConstants.ANGULAR_DIMENSIONALITY);
            return term;
        }

        public static NonLinearEquationTerm newVariable(Variable newVariable)
        {
            // The variable serves both as the term's variable and as its value, and its ToString
            // becomes the token; newVariable must not be null, because ToString is called on it
            // here.
            return new VariableTerm(newVariable, VARIABLE, newVariable.ToString(), newVariable);
        }

        /// <summary>
        /// Zero tolerance used by division, remainder, the power base check, the conditional test
        /// and getSign.
        /// </summary>
        private const double MINIMUM_VALUE = 1e-09;

        /// <summary>
        /// Type codes passed to the term constructors; only ASSIGNMENT, COLON and RIGHT_BRACKET are
        /// compared against getType in this class.
        /// </summary>
        private const int ACOS = 1;
        private const int ASIN = 2;
        private const int ASSIGNMENT = 3;
        private const int ATAN = 4;
        private const int COS = 5;
        private const int DIVIDE = 6;
        private const int EXP = 9;
        private const int ABS = 10;
        private const int FRAC = 11;
        private const int INT = 12;
        private const int SIGN = 14;
        private const int LEFT_BRACKET = 15;
        private const int LOG = 16;
        private const int LOG10 = 17;
        private const int SUBTRACT = 18;
        private const int MULTIPLY = 19;
        private const int NUMBER = 21;
        private const int COLON = 22;
        private const int QUESTION_MARK = 29;
        private const int ADD = 31;
        private const int POW = 32;
        private const int REMAINDER = 33;
        private const int RIGHT_BRACKET = 34;
        private const int SIN = 35;
        private const int SQRT = 36;
        private const int TAN = 37;
        private const int UNARY_MINUS = 38;
        private const int VARIABLE = 39;
        private const int PI = 40;
        private const int RADIAN = 42;
        private const int DIMENSIONALITY = 43;
        private const int ANGULAR_DIMENSIONALITY_TYPE = 44;
        private const int SCALAR = 45;

        /// <summary>
        /// The shared cursor into terms; null means the end of the sequence has been reached, and
        /// every calculate method requires it to be null when it finishes.
        /// </summary>
        private NonLinearEquationTerm currentTerm;
        /// <summary>
        /// The tokens of one equation or expression in reading order; they are read through front,
        /// indexOf, size and at, and this class never changes the sequence.
        /// </summary>
        private Sequence terms;


        /// <summary>
        /// Stores the sequence without evaluating anything; a single instance can be evaluated
        /// repeatedly, since each calculate method moves the cursor back to the front.
        /// </summary>
        public NonLinearEquationConsort(Sequence terms)
        {
            this.terms = terms;
        }

        /// <summary>
        /// Evaluates "left = right" and returns right minus left: the left side is subtracted first
        /// and the right side is added after '='. For "x = 5" with x at 3 the residual is 2.
        /// </summary>
        public virtual double calculateResidual()
        {
            double result = 0;
            currentTerm = (NonLinearEquationTerm) terms.front();
            // Reads the variable from the first term before the null test below, so an empty
            // sequence is never handled by the null branch. The integer rounding further down
            // applies only when this variable is non-null.
            Variable isInteger = currentTerm.getVariable();
            if (currentTerm != null)
            {
                // The left side stops on the first term that is not a binary operator, which must
                // be the '=' term.
                result -= evaluateExpression();
                if (currentTerm == null || currentTerm.getType() != ASSIGNMENT)
                {
                    throw new ConsortException("SERVER_INVALID_EXPRESSION", true);
                }
                // Steps past '='; if '=' is the last term, the right side evaluates to 0.0, so "x
                // =" gives -x.
                getNextTerm();
                if (isInteger != null && isInteger.getIsInteger())
                {
                    double dblValue = evaluateExpression();
                    // Truncates toward zero: 3.7 adds 3 and -3.7 adds -3, so with x at 2, "x =
                    // 3.7" gives -2 + 3 = 1.
                    result += (dblValue >= 0.0)? Math.Floor(dblValue): Math.Ceiling(dblValue);
                }
                else
                {
                    result += evaluateExpression();
                }
            }
            // Anything left after the right side, such as a second operand in "x = 2 3", is
            // rejected here.
            if (currentTerm != null)
            {
                throw new ConsortException("SERVER_UNTERMINAT_EXPRESSION", true);
            }
            return result;
        }


        /// <summary>
        /// Evaluates the whole sequence as one expression with no '='; if front() yields null, the
        /// result is 0.
        /// </summary>
        public virtual double calculateRightSide()
        {
            double result = 0;
            currentTerm = (NonLinearEquationTerm) terms.front();
            if (currentTerm != null)
            {
                result += evaluateExpression();
            }
            if (currentTerm != null)
            {
                throw new ConsortException("SERVER_UNTERMINAT_EXPRESSION", true);
            }
            return result;
        }


        /// <summary>
        /// Dimensionality counterpart of calculateRightSide; if front() yields null, the result is
        /// null.
        /// </summary>
        public virtual Dimensionality calculateRightSideDimensionality()
        {
            Dimensionality result = null;
            currentTerm = (NonLinearEquationTerm) terms.front();
            if (currentTerm != null)
            {
                result = evaluateExpressionDimensionality();
            }
            if (currentTerm != null)
            {
                throw new ConsortException("SERVER_UNTERMINAT_EXPRESSION", true);
            }
            return result;
        }


        /// <summary>
        /// Works out the dimensionality of both sides of '=', requires them to match through
        /// assertEqual, and returns the left side's dimensionality.
        /// </summary>
        public virtual Dimensionality calculateDimensionality()
        {
            Dimensionality result = null;
            Dimensionality testResult = null;
            currentTerm = (NonLinearEquationTerm) terms.front();
            if (currentTerm != null)
            {
                result = evaluateExpressionDimensionality();
                if (currentTerm == null || currentTerm.getType() != ASSIGNMENT)
                {
                    throw new ConsortException("SERVER_INVALID_EXPRESSION", true);
                }
                getNextTerm();
                testResult = evaluateExpressionDimensionality();
            }
            if (currentTerm != null)
            {
                throw new ConsortException("SERVER_UNTERMINAT_EXPRESSION", true);
            }
            // Either side can be null: the conditional term yields null, and an empty right side
            // after '=' also gives null.
            if (result == null || testResult == null)
            {
                throw new DimensionalityException();
            }
            result.assertEqual(testResult);
            return result;
        }


        /// <summary>
        /// Dimensionality counterpart of evaluateExpression: one operand, a step past it, then
        /// every binary operator that follows. At the end of the sequence it returns null.
        /// </summary>
        private Dimensionality evaluateExpressionDimensionality()
        {
            Dimensionality value;
            Dimensionality result;
            if (currentTerm == null)
            {
                result = null;
            }
            else
            {
                value = currentTerm.evaluateDimensionality(this, null, 1);
                getNextTerm();
                result = finishDimensionality(value, 1);
            }
            return result;
        }

        private Dimensionality finishDimensionality(Dimensionality value, int minPriority)
        {
            // Same loop as finishExpression, so both passes group the terms identically.
            while (currentTerm is BinaryTerm && currentTerm.getPriority() >= minPriority)
            {
                value = currentTerm.evaluateDimensionality(this, value, currentTerm.getPriority() + 1);
            }
            return value;
        }

        /// <summary>
        /// Reads one operand from the cursor, steps past its last term, then folds in the following
        /// binary operators. The cursor ends on the first term it could not use, which is ')', ':',
        /// '=' or null, for the caller to check.
        /// </summary>
        private double evaluateExpression()
        {
            double value;
            double result;
            if (currentTerm == null)
            {
                // An empty expression counts as 0.0.
                result = 0.0;
            }
            else
            {
                // Starting with minPriority 1 lets every binary operator whose priority is at
                // least 1 join the top-level expression.
                value = currentTerm.evaluate(this, 0.0, 1);
                getNextTerm();
                result = finishExpression(value, 1);
            }
            return result;
        }

        /// <summary>
        /// Loops while the current term is a binary operator of at least minPriority; each operator
        /// moves the cursor past its right operand, so the loop resumes on the next operator or
        /// stops on anything else.
        /// </summary>
        private double finishExpression(double value, int minPriority)
        {
            while (currentTerm is BinaryTerm && currentTerm.getPriority() >= minPriority)
            {
                value = currentTerm.evaluate(this, value, currentTerm.getPriority() + 1);
            }
            return value;
        }

        public virtual NonLinearEquationTerm getCurrentTerm()
        {
            return currentTerm;
        }

        /// <summary>
        /// Finds the current term's position in terms and moves to the next entry; past the last
        /// entry, or when the term is not found (index below zero), the cursor becomes null and
        /// stays null on later calls.
        /// </summary>
        public virtual NonLinearEquationTerm getNextTerm()
        {
            if (currentTerm != null)
            {
                int index = terms.indexOf(currentTerm);
                int nextIndex = index + 1;
                currentTerm = (index >= 0 && nextIndex < terms.size())? (NonLinearEquationTerm) terms.at(nextIndex): null;
            }
            return currentTerm;
        }

        /// <summary>
        /// Only PowerOperatorTerm uses this, to rewind the cursor to the first term of an exponent
        /// that has already been read.
        /// </summary>
        private void resetCurrentTerm(NonLinearEquationTerm currentTerm)
        {
            this.currentTerm = currentTerm;
        }

        /// <summary>
        /// Treats zero and any value within 1e-9 of it as positive: getSign(0) and getSign(-1e-10)
        /// are both 1, and getSign(-0.5) is -1.
        /// </summary>
        public static double getSign(double x)
        {
            return (x > 0.0 || (Math.Abs(x) < MINIMUM_VALUE))? 1: -1;
        }
    }
}
