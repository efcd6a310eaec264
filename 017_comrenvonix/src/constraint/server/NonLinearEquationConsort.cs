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
            public BinaryTerm(int type, String token)
                : base(null, type, token)
            {
            }

            /// <summary>
            /// Called with the cursor on the operator and the already computed left operand.
            /// </summary>
            public sealed override double evaluate(NonLinearEquationConsort consort, double left, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                // Parsing the right side at this operator's priority + 1 means a tighter operator
                // such as "*" inside "a - b * c" is folded before the subtraction happens.
                double right = next.evaluate(consort, 0.0, getPriority() + 1);
                // Advances past the right operand's primary term; the result is not used.
                NonLinearEquationTerm finishedTerm = consort.getNextTerm();
                // Lets operators that bind tighter than minPriority extend the right operand
                // before this operator is applied.
                right = consort.finishExpression(right, minPriority);
                double value = evaluateBinary(left, right);
                return value;
            }

            public abstract double evaluateBinary(double left, double right);

            /// <summary>
            /// Uses the same cursor steps as evaluate, so both passes consume the terms
            /// identically.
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
                rightValue = consort.finishDimensionality(rightValue, minPriority);
                Dimensionality value = evaluateBinaryDimensionality(leftValue, rightValue);
                return value;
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
            /// Functions take their argument at priority 1, so the argument is a full expression.
            /// This works because the next term is normally a left bracket, which reads up to the
            /// matching ")".
            /// </summary>
            public sealed override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                // The cursor is not advanced here; the caller's getNextTerm steps past the
                // argument's last term, for example the closing ")".
                double value = evaluateFunction(next.evaluate(consort, 0.0, 1));
                return value;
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
                Dimensionality value = evaluateFunctionDimensionality(next.evaluateDimensionality(consort, null, 1));
                return value;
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
            /// Requires a dimensionless argument. The result is a fresh DistanceDimensionality.
            /// </summary>
            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                value.assertDimensionless();
                Dimensionality result = new DistanceDimensionality();
                return result;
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

            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                Dimensionality result = value.copy();
                return result;
            }
        }

        /// <summary>
        /// There are some terms that don't really do anything except pass back
        /// the value passed to them. For instance, the right parenthesis evaluates
        /// to the value passed to it.
        /// </summary>
        public sealed class PassThroughTerm : NonLinearEquationTerm
        {
            public PassThroughTerm(int type, String token)
                : base(null, type, token)
            {
            }

            /// <summary>
            /// Returns its input unchanged. Used for "=", ":" and ")", which act only as stop
            /// markers for the parser.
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
            /// A base near zero is rejected even for positive exponents, so 0^2 throws instead of
            /// giving 0.
            /// </summary>
            public override double evaluateBinary(double left, double right)
            {
                if (Math.Abs(left) < MINIMUM_VALUE)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                double value = Math.Pow(left, right);
                return value;
            }

            /// <summary>
            /// Reads the exponent twice. The first pass checks that the exponent is dimensionless.
            /// The cursor is then rewound to the exponent's first term, and the second pass
            /// computes its numeric value, so the left side's units can be raised to that power.
            /// For example, a length squared needs the number 2, not just its units.
            /// </summary>
            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality leftValue, int minPriority)
            {
                NonLinearEquationTerm next = consort.getNextTerm();
                if (next == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_BINARY_EXPRESSION", true);
                }
                NonLinearEquationTerm firstTerm = next;
                Dimensionality rightDimensionalityValue = next.evaluateDimensionality(consort, null,
                getPriority() + 1);
                next = consort.getNextTerm();
                NonLinearEquationTerm finishedTerm = next;
                rightDimensionalityValue = consort.finishDimensionality(rightDimensionalityValue, minPriority);
                rightDimensionalityValue.assertDimensionless();
                // The rewind puts the cursor back on the exponent's first term so the second pass
                // reads exactly the terms the first pass read.
                consort.resetCurrentTerm(firstTerm);
                double valueValue = firstTerm.evaluate(consort, 0.0, getPriority() + 1);
                next = consort.getNextTerm();
                NonLinearEquationTerm lastTerm = next;
                valueValue = consort.finishExpression(valueValue, minPriority);
                Dimensionality value = leftValue.power(valueValue);
                return value;
            }

            /// <summary>
            /// Never reached, because evaluateDimensionality above is overridden and does not call
            /// it.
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
                double result = Math.Abs(value);
                return result;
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
                // Inputs outside [-1, 1] are rejected instead of returning NaN.
                if (value > 1.0 || value < -1.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                double result = Math.Acos(value);
                return result;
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
                double evaluateValue = left + right;
                return evaluateValue;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                Dimensionality evaluateValue = left.add(right);
                return evaluateValue;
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
                if (value > 1.0 || value < -1.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                double result = Math.Asin(value);
                return result;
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
                double result = Math.Atan(value);
                return result;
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
                double result = Math.Cos(value);
                return result;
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
                // Divisors smaller than 1e-9 in magnitude count as zero and throw.
                if (Math.Abs(right) < MINIMUM_VALUE)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                double evaluateValue = left / right;
                return evaluateValue;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                Dimensionality evaluateValue = left.divideBy(right);
                return evaluateValue;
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
                double evaluateValue = Math.Exp(value);
                return evaluateValue;
            }
        }

        public class FracTerm : DimensionPreservedFunctionTerm
        {
            public FracTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// Gives the fractional part and keeps the sign of the input. For example, 3.75 gives
            /// 0.75 and -3.75 gives -0.75. The integer cast limits the input to the int range.
            /// </summary>
            public override double evaluateFunction(double value)
            {
                int dividend = (int) Math.Floor(Math.Abs(value));
                double evaluateValue = value - dividend * getSign(value);
                return evaluateValue;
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
                // Truncates toward zero. For example, -3.75 gives -3.
                double evaluateValue = getSign(value)* Math.Floor(Math.Abs(value));
                return evaluateValue;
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
                // Zero and negative arguments throw instead of giving -Infinity or NaN.
                if (value <= 0.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                double evaluateValue = Math.Log(value);
                return evaluateValue;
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
                // Base-10 logarithm via the change-of-base rule. For example, 1000 gives 3.
                double evaluateValue = Math.Log(value) / Math.Log(10.0);
                return evaluateValue;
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
                double evaluateValue = left * right;
                return evaluateValue;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                Dimensionality evaluateValue = left.multiply(right);
                return evaluateValue;
            }
        }

        public class RadianTerm : DimensionlessFunctionTerm
        {
            public RadianTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                // Converts degrees to radians. For example, 180 gives pi.
                double evaluateValue = (Math.PI * value) / 180.0;
                return evaluateValue;
            }
        }

        public class RemainderTerm : BinaryTerm
        {
            public RemainderTerm(int type, String token)
                : base(type, token)
            {
            }

            /// <summary>
            /// Remainder with the same sign as the left operand. For example, 7 % 3 gives 1, -7 % 3
            /// gives -1, and 7 % -3 gives 1.
            /// </summary>
            public override double evaluateBinary(double left, double right)
            {
                if (Math.Abs(right) < MINIMUM_VALUE)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                int dividend = (int) Math.Floor(Math.Abs(left / right));
                double iLeft   = getSign(left);
                double iRight  = getSign(right);
                double evaluateValue = left - (iLeft * iRight) * (dividend * right);
                return evaluateValue;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                // The divisor must be dimensionless; the result keeps the units of the left
                // operand.
                right.assertDimensionless();
                Dimensionality evaluateValue = left.copy();
                return evaluateValue;
            }
        }

        public class ScalarTerm : FunctionTerm
        {
            public ScalarTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                double evaluateValue = value;
                return evaluateValue;
            }

            /// <summary>
            /// Turns the argument's units into dimensionless ones while keeping its numeric value.
            /// </summary>
            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                Dimensionality evaluateValue = new DistanceDimensionality(0);
                return evaluateValue;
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
                double evaluateValue = getSign(value);
                return evaluateValue;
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
                double evaluateValue = Math.Sin(value);
                return evaluateValue;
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
                // Negative arguments throw; zero is allowed.
                if (value < 0.0)
                {
                    throw new ConsortException("SERVER_UNDEFINED", true);
                }
                double evaluateValue = Math.Sqrt(value);
                return evaluateValue;
            }

            public override Dimensionality evaluateFunctionDimensionality(Dimensionality value)
            {
                Dimensionality evaluateValue = value.sqrt();
                return evaluateValue;
            }
        }

        public class SubtractTerm : BinaryTerm
        {
            public SubtractTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateBinary(double left, double right)
            {
                double evaluateValue = left - right;
                return evaluateValue;
            }

            public override Dimensionality evaluateBinaryDimensionality(Dimensionality left, Dimensionality right)
            {
                // Uses add, the same as AddTerm, so both operands must have matching units.
                Dimensionality evaluateValue = left.add(right);
                return evaluateValue;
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
                double evaluateValue = Math.Tan(value);
                return evaluateValue;
            }
        }

        public class UnaryMinusTerm : DimensionPreservedFunctionTerm
        {
            public UnaryMinusTerm(int type, String token)
                : base(type, token)
            {
            }

            public override double evaluateFunction(double value)
            {
                double evaluateValue = -value;
                return evaluateValue;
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
            /// Steps past "(", reads a full expression, and requires the cursor to stop on ")". The
            /// ")" itself is consumed by the caller's getNextTerm.
            /// </summary>
            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                consort.getNextTerm();
                double value = consort.evaluateExpression();
                NonLinearEquationTerm term = consort.getCurrentTerm();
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
            /// Called as "test ? a : b", with the test value arriving as testValue. Both branches
            /// are always evaluated, so an error in the branch not chosen still throws.
            /// </summary>
            public override double evaluate(NonLinearEquationConsort consort, double testValue, int minPriority)
            {
                if (consort.getNextTerm() == null)
                {
                    throw new ConsortException("SERVER_INCOMPLETE_EXPRESSION", true);
                }
                double firstValue = consort.evaluateExpression();
                if (consort.getCurrentTerm() == null || consort.getCurrentTerm().getType() != COLON)
                {
                    throw new ConsortException("SERVER_COLON_NOT_FOUND", true);
                }
                consort.getNextTerm();
                double secondValue = consort.evaluateExpression();
                // A test within 1e-9 of zero counts as false.
                double value = (Math.Abs(testValue) > MINIMUM_VALUE)? firstValue: secondValue;
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                // Returns null, so any equation that contains a conditional fails the unit check
                // in calculateDimensionality.
                Dimensionality value = null;
                return value;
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
                double value = numberValue;
                return value;
            }


            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                Dimensionality value = new NumberDimensionality();
                return value;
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
                double value = Math.PI;
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                Dimensionality value = new NumberDimensionality();
                return value;
            }
        }

        public class LinearDimensionalityTerm : NonLinearEquationTerm
        {
            public LinearDimensionalityTerm(Variable variable, int type, String token)
                : base(variable, type, token)
            {
            }

            /// <summary>
            /// Stands for a unit marker: its value is 1, so it does not change the numeric result
            /// and only adds length units.
            /// </summary>
            public override double evaluate(NonLinearEquationConsort consort, double initialValue, int minPriority)
            {
                double value = 1;
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                Dimensionality value = new DistanceDimensionality(1);
                return value;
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
                double value = 1;
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                Dimensionality value = new DistanceDimensionality(0);
                return value;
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
                // Reads the variable's value at the time of evaluation, so each new residual
                // computation sees the solver's latest value.
                double value = variableValue.getCurrentValue();
                return value;
            }

            public override Dimensionality evaluateDimensionality(NonLinearEquationConsort consort,
            Dimensionality initialValue, int minPriority)
            {
                Dimensionality value = new DistanceDimensionality(variableValue.getDimensionalityValue());
                return value;
            }
        }


        public static NonLinearEquationTerm newABS()
        {
            NonLinearEquationTerm term = new AbsTerm(ABS, "ABS");
            return term;
        }

        public static NonLinearEquationTerm newACOS()
        {
            NonLinearEquationTerm term = new AcosTerm(ACOS, "ACOS");
            return term;
        }

        public static NonLinearEquationTerm newADD()
        {
            NonLinearEquationTerm term = new AddTerm(ADD, "+");
            return term;
        }

        public static NonLinearEquationTerm newASSIGNMENT()
        {
            NonLinearEquationTerm term = new PassThroughTerm(ASSIGNMENT, "=");
            return term;
        }

        public static NonLinearEquationTerm newASIN()
        {
            NonLinearEquationTerm term = new AsinTerm(ASIN, "ASIN");
            return term;
        }

        public static NonLinearEquationTerm newATAN()
        {
            NonLinearEquationTerm term = new AtanTerm(ATAN, "ATAN");
            return term;
        }

        public static NonLinearEquationTerm newColon()
        {
            NonLinearEquationTerm term = new PassThroughTerm(COLON, ":");
            return term;
        }

        public static NonLinearEquationTerm newCOS()
        {
            NonLinearEquationTerm term = new CosTerm(COS, "COS");
            return term;
        }

        public static NonLinearEquationTerm newDIVIDE()
        {
            NonLinearEquationTerm term = new DivideTerm(DIVIDE, "/");
            return term;
        }

        public static NonLinearEquationTerm newEXP()
        {
            NonLinearEquationTerm term = new ExpTerm(EXP, "EXP");
            return term;
        }

        public static NonLinearEquationTerm newFRAC()
        {
            NonLinearEquationTerm term = new FracTerm(FRAC, "FRAC");
            return term;
        }

        public static NonLinearEquationTerm newINT()
        {
            NonLinearEquationTerm term = new IntTerm(INT, "INT");
            return term;
        }

        public static NonLinearEquationTerm newLOG()
        {
            NonLinearEquationTerm term = new LnTerm(LOG, "LN");
            return term;
        }

        public static NonLinearEquationTerm newLOG10()
        {
            NonLinearEquationTerm term = new Log10Term(LOG10, "LOG");
            return term;
        }

        public static NonLinearEquationTerm newMULTIPLY()
        {
            NonLinearEquationTerm term = new MultiplyTerm(MULTIPLY, "*");
            return term;
        }

        public static NonLinearEquationTerm newPOW()
        {
            NonLinearEquationTerm term = new PowerOperatorTerm();
            return term;
        }

        public static NonLinearEquationTerm newRadian()
        {
            NonLinearEquationTerm term = new RadianTerm(RADIAN, "rad");
            return term;
        }

        public static NonLinearEquationTerm newREMAINDER()
        {
            NonLinearEquationTerm term = new RemainderTerm(REMAINDER, "%");
            return term;
        }

        public static NonLinearEquationTerm newSCALAR()
        {
            NonLinearEquationTerm term = new ScalarTerm(SCALAR, "SCALAR");
            return term;
        }

        public static NonLinearEquationTerm newSign()
        {
            NonLinearEquationTerm term = new SignTerm(SIGN, "SIGN");
            return term;
        }

        public static NonLinearEquationTerm newSIN()
        {
            NonLinearEquationTerm term = new SinTerm(SIN, "SIN");
            return term;
        }

        public static NonLinearEquationTerm newSQRT()
        {
            NonLinearEquationTerm term = new SqrtTerm(SQRT, "SQRT");
            return term;
        }

        public static NonLinearEquationTerm newSUBTRACT()
        {
            NonLinearEquationTerm term = new SubtractTerm(SUBTRACT, "-");
            return term;
        }

        public static NonLinearEquationTerm newTAN()
        {
            NonLinearEquationTerm term = new TanTerm(TAN, "TAN");
            return term;
        }

        public static NonLinearEquationTerm newUnaryMinus()
        {
            NonLinearEquationTerm term = new UnaryMinusTerm(UNARY_MINUS, "-");
            return term;
        }

        public static NonLinearEquationTerm newLeftBracket()
        {
            NonLinearEquationTerm term = new LeftBracketTerm(null, LEFT_BRACKET, "(");
            return term;
        }

        public static NonLinearEquationTerm newQuestionMark()
        {
            NonLinearEquationTerm term = new ConditionalTerm(null, QUESTION_MARK, "?");
            return term;
        }

        public static NonLinearEquationTerm newRightBracket()
        {
            NonLinearEquationTerm term = new PassThroughTerm(RIGHT_BRACKET, ")");
            return term;
        }

        public static NonLinearEquationTerm newNumber(double number)
        {
            NonLinearEquationTerm term = new NumberTerm(null, NUMBER, java.lang.Double.toString(number), number);
            return term;
        }

        public static NonLinearEquationTerm newPI(double number)
        {
            NonLinearEquationTerm term = new PiTerm(null, PI, "PI");
            return term;
        }

        public static NonLinearEquationTerm newDimensionality(double number)
        {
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
            NonLinearEquationTerm term = new VariableTerm(newVariable, VARIABLE, newVariable.ToString(), newVariable);
            return term;
        }

        /// <summary>
        /// Tolerance used for tests against zero: division and remainder by zero, a power with a
        /// zero base, the conditional test, and getSign.
        /// </summary>
        private const double MINIMUM_VALUE = 1e-09;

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

        private NonLinearEquationTerm currentTerm;
        private Sequence terms;


        public NonLinearEquationConsort(Sequence terms)
        {
            this.terms = terms;
        }

        /// <summary>
        /// Returns the right-hand value minus the left-hand value for an equation of the form "lhs
        /// = rhs". The whole sequence must be used up, or it throws.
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
                result -= evaluateExpression();
                // The left side must stop exactly at "="; anything else before it makes the
                // expression invalid.
                if (currentTerm == null || currentTerm.getType() != ASSIGNMENT)
                {
                    throw new ConsortException("SERVER_INVALID_EXPRESSION", true);
                }
                getNextTerm();
                // For an integer variable, the right side is truncated toward zero. For example,
                // 2.7 becomes 2 and -2.7 becomes -2.
                if (isInteger != null && isInteger.getIsInteger())
                {
                    double dblValue = evaluateExpression();
                    result += (dblValue >= 0.0)? Math.Floor(dblValue): Math.Ceiling(dblValue);
                }
                else
                {
                    result += evaluateExpression();
                }
            }
            // Leftover terms, for example a stray ")", mean the expression was not fully used.
            if (currentTerm != null)
            {
                throw new ConsortException("SERVER_UNTERMINAT_EXPRESSION", true);
            }
            return result;
        }


        /// <summary>
        /// Evaluates the whole sequence as a single expression with no "=". An empty sequence gives
        /// 0.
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
        /// Gives the units of the whole sequence as one expression, or null when it is empty.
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
        /// Checks that both sides of "=" have the same units and returns the units of the left
        /// side. A missing side, including one that gives null because it holds a conditional,
        /// raises DimensionalityException.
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
            if (result == null || testResult == null)
            {
                throw new DimensionalityException();
            }
            result.assertEqual(testResult);
            return result;
        }


        /// <summary>
        /// Works out units for one expression. It returns null when no terms remain, and callers
        /// treat that as a failure.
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

        /// <summary>
        /// Mirrors finishExpression, but works on units instead of numbers. The two methods must
        /// keep the same loop so that both passes walk the terms the same way.
        /// </summary>
        private Dimensionality finishDimensionality(Dimensionality value, int minPriority)
        {
            while (currentTerm is BinaryTerm && currentTerm.getPriority() >= minPriority)
            {
                value = currentTerm.evaluateDimensionality(this, value, currentTerm.getPriority() + 1);
            }
            return value;
        }

        /// <summary>
        /// Parses one expression starting at the current term and leaves the cursor on the first
        /// term it could not use, such as "=", ":" or ")". An empty remainder evaluates to 0.
        /// </summary>
        private double evaluateExpression()
        {
            double value;
            double result;
            if (currentTerm == null)
            {
                result = 0.0;
            }
            else
            {
                // The primary term reads only itself; the cursor is advanced past it here, before
                // any binary operators are folded in.
                value = currentTerm.evaluate(this, 0.0, 1);
                getNextTerm();
                result = finishExpression(value, 1);
            }
            return result;
        }

        /// <summary>
        /// Precedence climbing: it keeps folding binary operators into the value while their
        /// priority is at least minPriority. Each operator evaluates its right side with its own
        /// priority + 1, which makes operators of equal priority group to the left.
        /// </summary>
        private double finishExpression(double value, int minPriority)
        {
            while (currentTerm is BinaryTerm && currentTerm.getPriority() >= minPriority)
            {
                // The binary term moves the cursor itself, so this loop does not advance. The loop
                // ends when the next term is not binary or binds more loosely than minPriority.
                value = currentTerm.evaluate(this, value, currentTerm.getPriority() + 1);
            }
            return value;
        }

        public virtual NonLinearEquationTerm getCurrentTerm()
        {
            NonLinearEquationTerm result = currentTerm;
            return result;
        }

        /// <summary>
        /// Moves to the term after the current one. It finds the position by searching with
        /// indexOf, so the sequence must not hold the same term object twice, or the cursor jumps
        /// back to the first copy. Once the cursor is null it stays null, which is how callers
        /// detect the end of input.
        /// </summary>
        public virtual NonLinearEquationTerm getNextTerm()
        {
            if (currentTerm != null)
            {
                int index = terms.indexOf(currentTerm);
                int nextIndex = index + 1;
                // Past the last element, or when the current term is not in the sequence, the
                // cursor becomes null.
                currentTerm = (index >= 0 && nextIndex < terms.size())? (NonLinearEquationTerm) terms.at(nextIndex): null;
            }
            NonLinearEquationTerm result = currentTerm;
            return result;
        }

        private void resetCurrentTerm(NonLinearEquationTerm currentTerm)
        {
            this.currentTerm = currentTerm;
        }

        /// <summary>
        /// Returns +1 for positive values and also for values within MINIMUM_VALUE of zero, and -1
        /// otherwise. For example, getSign(-5e-10) is 1 and getSign(-0.5) is -1. IntTerm, FracTerm,
        /// RemainderTerm and SignTerm all rely on zero counting as positive.
        /// </summary>
        public static double getSign(double x)
        {
            double result = (x > 0.0 || (Math.Abs(x) < MINIMUM_VALUE))? 1: -1;
            return result;
        }
    }
}
