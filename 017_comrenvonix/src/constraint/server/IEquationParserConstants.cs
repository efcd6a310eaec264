using System;

namespace com.renvonix.constraint.server
{
	/// <summary>
	/// Token codes for the equation parser. Each code must stay distinct because parsed tokens are
	/// compared against these values; 13, 41 and 46 are not assigned here.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
    public interface IEquationParserConstants
	{
        const int ACOS = 1;
        const int ASIN = 2;
        const int ASSIGNMENT = 3;
        const int ATAN = 4;
        const int COS = 5;
        const int DIVIDE = 6;
        const int END = 7;
        const int ERROR = 8;
        const int EXP = 9;
        const int FN_ABS = 10;
        const int FN_FRAC = 11;
        const int FN_INT = 12;
        const int FN_SIGN = 14;
        const int LEFT_BRACKET = 15;
        const int LOG = 16;
        const int LOG10 = 17;
        const int MINUS = 18;
        const int MULTIPLY = 19;
        const int NON_OPERATOR = 20;
        const int NUMBER = 21;
        const int OP_CO = 22;
        const int OP_EQ = 23;
        const int OP_GT = 24;
        const int OP_GTE = 25;
        const int OP_LT = 26;
        const int OP_LTE = 27;
        const int OP_NE = 28;
        const int OP_QM = 29;
        const int OPERATOR = 30;
        const int PLUS = 31;
        const int POW = 32;
        const int REMAINDER = 33;
        const int RIGHT_BRACKET = 34;
        const int SIN = 35;
        const int SQRT = 36;
        const int TAN = 37;
        const int UNARY_MINUS = 38;
        const int VAR = 39;

        /// <summary>
        /// FN_PI, FN_DIM and FN_ANG_DIM continue the token numbering above 39, so they do not clash
        /// with the older codes.
        /// </summary>
        const int FN_PI = 40;
        const int FN_DIM = 43;
        const int FN_ANG_DIM = 44;

        const int RAD = 42;
        const int SCALAR = 45;

    // Included for constant identification of valid numeric bit pattern
    // and Scientific Notation
        const String EQUATION_NUMBER = "0123456789.";
        /// <summary>
        /// An exponent marker in scientific notation, as in 1.5E3 or 2e-4.
        /// </summary>
        const String EQUATION_NUMBER_SCIENTIFIC_E = "Ee";
        /// <summary>
        /// The exponent may carry one of these signs, as in 1.5E+3.
        /// </summary>
        const String EQUATION_NUMBER_SCIENTIFIC_SIGN = "+-";

        /// <summary>
        /// Tags for the dimensionality of a value, linear or angular.
        /// </summary>
        static readonly String LINEAR_DIMENSIONALITY = "L";
        static readonly String  ANGULAR_DIMENSIONALITY = "A";

        /// <summary>
        /// The array is indexed by token code, so its order must follow the codes above. A 3 marks
        /// a token as nonlinear and -1 marks it as not, so index 1 (ACOS) is 3 and index 3
        /// (ASSIGNMENT) is -1. It covers only indexes 0 to 37, so a code of 38 or higher is out of
        /// range for it.
        /// </summary>
        static readonly int[] NONLINEARTOKENPRIORITY = { -1, 3, 3, -1, 3, 3, -1, -1, 3, 3, 3, -1, 3, 3,
                                        -1, -1, 3, 3, -1, -1, 3, -1, -1, -1, -1, -1, -1,
                                        -1, -1, -1, 3, -1, 3, 3, -1, 3, 3, 3 };

        /// <summary>
        /// Tolerances of 1.0E-9. A residual whose magnitude is below this is treated as zero.
        /// </summary>
        const double ZERORESABS = 1.0E-9;
        const double RESNOR     = 1.0E-9;
    // Constant for use in numerical algorithms checking value of a single expression or pair of expressions
        const double RESABS = 1.0E-9;
		
	}
}
