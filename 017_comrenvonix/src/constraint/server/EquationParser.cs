/*
 * Reads an equation string with a small hand-written tokenizer and classifies it by trying two
 * readers over the same text. The linear reader folds the text into coefficient-times-variable
 * terms plus one constant. The general reader records every operand, operator, function and
 * bracket in input order. Both readers pull tokens through getNextToken, which shares the scan
 * position and the last token with them through fields, so each reader restarts the scan with
 * getFirstToken. parse runs both readers, swallows each reader's ParserException and sets the
 * linear, non-linear and constant flags; parseRightSide runs only the general reader and lets
 * errors out, and replaceVariableName reuses the tokenizer to rebuild the text with one identifier
 * renamed.
 */
using System;

namespace com.renvonix.constraint.server
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/server/IEquationParserConstants;")]
	public partial class EquationParser:IEquationParserConstants
	{
		/// <summary>
		/// Terms found by the latest linear attempt, one LinearEquationTerm per variable term;
		/// cleared when a linear parse starts, but left as is when only the general reader runs.
		/// </summary>
		private com.fenvovio.jgl.Array linearTerms;
		/// <summary>
		/// Every operand, operator, function and bracket of the latest general parse, in input
		/// order; a failed attempt may leave a partial list here.
		/// </summary>
		private com.fenvovio.jgl.Array nonLinearTerms;
		/// <summary>
		/// Resolves identifier text to Variable objects; a null result is reported as an undefined
		/// variable.
		/// </summary>
		private IVariableSource source;
		/// <summary>
		/// Unread suffix of the input; each token reader removes the characters it consumes from
		/// its front.
		/// </summary>
		private System.String remainingEquation;
		/// <summary>
		/// Text of the last identifier read, whether it turned out to be a variable or a function
		/// name.
		/// </summary>
		private System.String tokenVariable;
		/// <summary>
		/// Exact source text of the current token, including any spaces skipped before it;
		/// replaceVariableName concatenates these to rebuild the input.
		/// </summary>
		private System.String strippedHeader;
		/// <summary>
		/// Value of the last number token; it keeps that value while other tokens are read, so it
		/// only means something right after token 21.
		/// </summary>
		private double tokenValue;
		/// <summary>
		/// Sum of the constant parts of the linear form, with right-side values negated, so the
		/// equation reads as terms plus constant equal to zero; for "x = 5" it ends at -5.
		/// </summary>
		private double constant;
		/// <summary>
		/// Kind of token the general reader accepts next: 20 for an operand, 30 for an operator, 15
		/// for the opening bracket that must follow a function name.
		/// </summary>
		private int nextType;
		/// <summary>
		/// Current token code; 7 marks the end of input, and 8 means "no match, try the next
		/// reader" inside the tokenizer.
		/// </summary>
		private int token;
		private bool linearEquation;
		private bool nonLinearEquation;
		private bool constantEquation;
		public EquationParser(IVariableSource source)
		{
			linearTerms = new com.fenvovio.jgl.Array();
			nonLinearTerms = new com.fenvovio.jgl.Array();
			this.source = source;
		}
		public virtual bool isConstant()
		{
			return constantEquation;
		}
		public virtual bool isLinear()
		{
			return linearEquation;
		}
		public virtual bool isNonLinear()
		{
			return nonLinearEquation;
		}
		public virtual double getConstant()
		{
			return constant;
		}
		public virtual com.fenvovio.jgl.Sequence getLinearTerms()
		{
			return (com.fenvovio.jgl.Sequence)linearTerms.MemberwiseClone();
		}
		public virtual com.fenvovio.jgl.Sequence getNonLinearTerms()
		{
			return (com.fenvovio.jgl.Sequence)nonLinearTerms.MemberwiseClone();
		}
		public virtual void  parse(System.String equation)
		{
			EquationParser a = this;
			if (equation != null)
			{
				// Trimming matters because the tokenizer only skips spaces in front of a token, so
				// a trailing space would be left over and rejected as a syntax error.
				equation = com.ms.vjsharp.lang.StringImpl.trim(equation);
			}
			a.resetStates();
			try
			{
				// The linear attempt fills linearTerms and constant first; the general reader then
				// rescans the same text from the start, because getFirstToken resets the shared
				// position.
				a.parseLinearEquation(equation);
				linearEquation = true;
			}
			catch (EquationParser.ParserException)
			{
				// not a linear equation
			}
			try
			{
				a.parseNonLinearEquation(equation);
				nonLinearEquation = true;
			}
			catch (EquationParser.ParserException)
			{
				// not a valid non-linear equation
			}
			// Counts variable operands in the general term list and stops at two; when the general
			// reader failed, this counts whatever partial list it left.
			int varCount = 0;
			com.fenvovio.jgl.ForwardIterator iterator = nonLinearTerms.start();
			while (!iterator.atEnd())
			{
				NonLinearEquationTerm term = (NonLinearEquationTerm) iterator.nextElement();
				if (term.getVariable() != null)
				{
					varCount = varCount + 1;
					if (varCount > 1)
					{
						break;
					}
				}
			}
			// At most one variable marks the equation as constant, except for a single linear term
			// with a positive constant: "x = -5" moves -5 left as +5 and gives false, while "x =
			// 5" gives constant -5 and stays true.
			if (varCount <= 1)
			{
				constantEquation = true;
				if (linearTerms.size() == 1 && getConstant() > 0.0)
				{
					constantEquation = false;
				}
			}
			else
			{
				constantEquation = false;
			}
		}
		
		/// <summary>
		/// Unlike parse, any ParserException from the general reader reaches the caller, and the
		/// linear and constant flags stay false after the reset.
		/// </summary>
		public virtual void  parseRightSide(System.String equation)
		{
			EquationParser a = this;
			if (equation != null)
			{
				equation = com.ms.vjsharp.lang.StringImpl.trim(equation);
			}
			a.resetStates();
			a.parseNonLinearEquation(equation);
			a.checkNonLinearTerms();
			nonLinearEquation = true;
		}
		/// <summary>
		/// Rebuilds the trimmed text token by token from strippedHeader and swaps each identifier
		/// equal to oldName, ignoring case; for "a+A*2" with oldName "a" and newName "b" the result
		/// is "b+b*2". Names are not looked up in source, so undefined variables are renamed too.
		/// </summary>
		public virtual System.String replaceVariableName(System.String equation, System.String oldName, System.String newName)
		{
			EquationParser a = this;
			System.String b = "";
			if (equation != null)
			{
				equation = com.ms.vjsharp.lang.StringImpl.trim(equation);
			}
			a.getFirstToken(equation);
			// Only token 39 is matched, so function names such as sin, which get their own token
			// codes, are never renamed. Tokenizer errors, such as a character no reader accepts,
			// propagate as ParserException.
			while (token != 7)
			{
				if (token == 39 && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(tokenVariable, oldName))
				{
					b += newName;
				}
				else
				{
					b += strippedHeader;
				}
				a.getNextToken();
			}
			return b;
		}
		private void  checkLinearTerms()
		{
			// The linear form needs at least one variable term; a text such as "3 = 3" is rejected
			// here.
			if (linearTerms.size() == 0)
			{
				throw new EquationParser.ParserException("SERVER_NO_TERMS_DEFINED", true);
			}
			// Throws when the same term object appears twice in the list, with terms compared by
			// ==; each term counts itself once in the inner scan.
			com.fenvovio.jgl.ForwardIterator outerIterator = linearTerms.start();
			while (!outerIterator.atEnd())
			{
				LinearEquationTerm outerTerm = (LinearEquationTerm) outerIterator.nextElement();
				int occurrenceCounter = 0;
				com.fenvovio.jgl.ForwardIterator innerIterator = linearTerms.start();
				while (!innerIterator.atEnd())
				{
					LinearEquationTerm innerTerm = (LinearEquationTerm) innerIterator.nextElement();
					if (innerTerm == outerTerm)
					{
						occurrenceCounter = occurrenceCounter + 1;
						if (occurrenceCounter >= 2)
						{
							throw new EquationParser.ParserException("SERVER_VARIABLES_USED_TWICE", true);
						}
					}
				}
			}
		}
		private void  checkNonLinearTerms()
		{
			if (nonLinearTerms.isEmpty())
			{
				throw new EquationParser.ParserException("SERVER_NO_TERMS_FOUND", true);
			}
			// Scans once, tracking bracket depth and the number of "?" still waiting for a ":"; "a
			// = (b" ends at depth 1 and fails.
			int bracketCounter = 0;
			int conditionCounter = 0;
			com.fenvovio.jgl.ForwardIterator iterator = nonLinearTerms.start();
			NonLinearEquationTerm term;
			int type;
			while (!iterator.atEnd())
			{
				term = (NonLinearEquationTerm) iterator.nextElement();
				type = term.getType();
				// An assignment inside brackets, as in "(a = b)", is a syntax error.
				if (type == 3)
				{
					if (bracketCounter != 0)
					{
						throw new EquationParser.ParserException("SERVER_SYNTAX_ERROR", true);
					}
				}
				else if (type == 15)
				{
					bracketCounter = bracketCounter + 1;
				}
				else if (type == 34)
				{
					// A closing bracket with no open one, as in "a)", is rejected at once instead
					// of letting the depth go negative.
					if (bracketCounter == 0)
					{
						throw new EquationParser.ParserException("SERVER_SYNTAX_ERROR", true);
					}
					bracketCounter = bracketCounter - 1;
				}
				else if (type == 29)
				{
					conditionCounter = conditionCounter + 1;
				}
				else if (type == 22)
				{
					// A ":" needs an earlier unmatched "?", so "a = b : c" fails.
					if (conditionCounter == 0)
					{
						throw new EquationParser.ParserException("SERVER_SYNTAX_ERROR", true);
					}
					conditionCounter = conditionCounter - 1;
				}
			}
			if (bracketCounter != 0)
			{
				throw new EquationParser.ParserException("SERVER_SYNTAX_ERROR", true);
			}

			if( conditionCounter != 0 )	{
				throw new EquationParser.ParserException("SERVER_SYNTAX_ERROR", true);
			}

			// The last term must be able to end an expression (types 21, 39, 34, 40 or 43: number,
			// variable, closing bracket, pi or the dimensionality constant), so "a = b +" fails;
			// the emptiness check above makes index valid.
			int index = nonLinearTerms.size() - 1;
			int type1 = ((NonLinearEquationTerm) nonLinearTerms.at(index)).getType();
			switch (type1)
			{
					
				case 21: 
				case 39: 
				case 34: 
				case 40: 
				case 43: 
					break;
				
				default: 
					throw new EquationParser.ParserException("SERVER_SYNTAX_ERROR", true);
					
			}
		}
		private void  addLinearTerm(double coefficient)
		{
			// A division by zero, as in "3*x/0", arrives here as an infinity and is rejected
			// before the variable lookup.
			if (coefficient == System.Double.NegativeInfinity || coefficient == System.Double.PositiveInfinity)
			{
				throw new EquationParser.ParserException("SERVER_DIVIDE_BY_ZERO_0", remainingEquation);
			}
			// Uses tokenVariable, so callers add the term before another identifier is read;
			// number tokens read after the name leave it intact.
			Variable variable = source.findVariable(tokenVariable);
			if (variable == null)
			{
				throw new EquationParser.ParserException("SERVER_VARIABLE_NOT_DEFINED_0", tokenVariable);
			}
			linearTerms.add(new LinearEquationTerm(variable, coefficient));
		}

		/// <summary>
		/// Maps an identifier to a function or named-constant token, ignoring case; any other name
		/// returns 8, and the caller then treats it as a variable.
		/// </summary>
		private int getBasicFunctionToken(System.String string_Renamed)
		{
			int token;
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "sin"))
			{
				token = 35;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "cos"))
			{
				token = 5;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "tan"))
			{
				token = 37;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "atan"))
			{
				token = 4;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "asin"))
			{
				token = 2;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "acos"))
			{
				token = 1;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "sqrt"))
			{
				token = 36;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "log"))
			{
				token = 16;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "log10"))
			{
				token = 17;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "exp"))
			{
				token = 9;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "abs"))
			{
				token = 10;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "sign"))
			{
				token = 14;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "int"))
			{
				token = 12;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "frac"))
			{
				token = 11;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "pi"))
			{
				token = 40;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, IEquationParserConstants.LINEAR_DIMENSIONALITY))
			{
				token = 43;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, IEquationParserConstants.ANGULAR_DIMENSIONALITY))
			{
				token = 44;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(string_Renamed, "rad"))
			{
				token = 42;
			}
			else
			{
				token = 8;
			}
			return token;
		}
		/// <summary>
		/// Recognises an operator at the head of remainingEquation and consumes one or two
		/// characters; it returns 8 without consuming anything when the head is not an operator.
		/// </summary>
		private int getBasicOperatorToken(char nextChar)
		{
			int length = com.ms.vjsharp.lang.StringImpl.length(remainingEquation);
			// Lookahead for the two-character forms ==, >=, <= and !=; it is NUL when no second
			// character exists.
			char charAfterNext = (nextChar == 0 || com.ms.vjsharp.lang.StringImpl.length(remainingEquation) == 1)?'\x0000':com.ms.vjsharp.lang.StringImpl.charAt(remainingEquation, 1);
			System.String ownStrippedHeader = strippedHeader;
			if (nextChar != 0)
			{
				// The character is appended before the code knows it is an operator; the
				// non-operator cases restore the saved header so that the next reader appends the
				// text itself.
				strippedHeader = strippedHeader + nextChar;
			}
			int operatorToken;
			switch (nextChar)
			{
				// A NUL character is reported as end of input and is not consumed.
				case '\x0000':
					operatorToken = 7;
					break;
				// "==" consumes both characters; a single "=" is the assignment token 3, which the
				// linear reader uses to switch sides.
				case '=':
					if (charAfterNext == '=')
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 2, length);
						strippedHeader = strippedHeader + charAfterNext;
						operatorToken = 23;
					}
					else
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
						operatorToken = 3;
					}
					break;
				case '+':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 31;
					break;
				case '-':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 18;
					break;
				case '*':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 19;
					break;
				case '/':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 6;
					break;
				case '%':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 33;
					break;
				case '^':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 32;
					break;
				case '(':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 15;
					break;
				case ')':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 34;
					break;
				case '>':
					if (charAfterNext == '=')
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 2, length);
						strippedHeader = strippedHeader + charAfterNext;
						operatorToken = 25;
					}
					else
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
						operatorToken = 24;
					}
					break;
				case '<':
					if (charAfterNext == '=')
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 2, length);
						strippedHeader = strippedHeader + charAfterNext;
						operatorToken = 27;
					}
					else
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
						operatorToken = 26;
					}
					break;
				case '?':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 29;
					break;
				case ':':
					remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
					operatorToken = 22;
					break;
				// A lone "!" is no operator; nothing is consumed, and the identifier and number
				// readers then both reject it, so it ends as a syntax error.
				case '!':
					if (charAfterNext == '=')
					{
						remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 2, length);
						strippedHeader = strippedHeader + charAfterNext;
						operatorToken = 28;
					}
					else
					{
						strippedHeader = ownStrippedHeader;
						operatorToken = 8;
					}
					break;
				default:
					strippedHeader = ownStrippedHeader;
					operatorToken = 8;
					break;
			}
			return operatorToken;
		}
		/// <summary>
		/// Points the scanner at new text and reads its first token; each reader calls this first
		/// because the scan position is shared.
		/// </summary>
		private void  getFirstToken(System.String equation)
		{
			EquationParser a = this;
			a.remainingEquation = equation;
			a.getNextToken();
		}
		/// <summary>
		/// Reads one term of the linear form, folds it into linearTerms or constant, and leaves the
		/// token after it current. isPositive is false to the right of "=", which negates the term;
		/// signRequired makes a leading + or - mandatory between terms.
		/// </summary>
		private void  getLinearTerm(bool isPositive, bool signRequired)
		{
			EquationParser a = this;
			int sign = !isPositive?- 1:1;
			if (token == 31)
			{
				a.getNextToken();
			}
			else if (token == 18)
			{
				sign = - sign;
				a.getNextToken();
			}
			else if (signRequired)
			{
				throw new EquationParser.ParserException("SERVER_SIGN_REQUIRED_0", remainingEquation);
			}
			// Number-first forms: "3" adds to the constant, "3*x" and "3*x/2" add a term, "3*4"
			// adds 12 to the constant, and "3/4" must go on as "3/4*x".
			if (token == 21)
			{
				double baseNumber = sign * tokenValue;
				if (a.getNextToken() == 19)
				{
					if (a.getNextToken() == 39)
					{
						if (a.getNextToken() == 6)
						{
							int nextToken = a.getNextToken();
							if (nextToken == 21)
							{
								a.addLinearTerm(baseNumber / tokenValue);
								a.getNextToken();
							}
							else if (nextToken == 7)
							{
								throw new EquationParser.ParserException("SERVER_INCOMPLETE_EQUATION", true);
							}
						}
						else
						{
							a.addLinearTerm(baseNumber);
						}
					}
					else if (token == 21)
					{
						constant += baseNumber * tokenValue;
						a.getNextToken();
					}
					else
					{
						throw new EquationParser.ParserException("SERVER_INCOMPLETE_EQUATION", true);
					}
				}
				else if (token == 6)
				{
					int nextToken = a.getNextToken();
					if (nextToken == 21)
					{
						// The quotient goes into the constant provisionally and moves into a term
						// when "* variable" follows, as in "3/4*x", which gives coefficient 0.75.
						double test = baseNumber / tokenValue;
						constant += test;
						if (a.getNextToken() == 19 && a.getNextToken() == 39)
						{
							constant -= test;
							a.addLinearTerm(test);
						}
						else
						{
							throw new EquationParser.ParserException("SERVER_INVALID_EXPRESSION", true);
						}
						a.getNextToken();
					}
					else if (nextToken == 7)
					{
						throw new EquationParser.ParserException("SERVER_INCOMPLETE_EQUATION", true);
					}
				}
				else
				{
					constant += baseNumber;
				}
			}
			else if (token == 39)
			{
				int test = a.getNextToken();
				if (test == 19)
				{
					int nextToken = a.getNextToken();
					if (nextToken == 21)
					{
						double baseNumber = sign * tokenValue;
						if (a.getNextToken() == 6)
						{
							int temp = a.getNextToken();
							if (temp == 21)
							{
								a.addLinearTerm(baseNumber / tokenValue);
								a.getNextToken();
							}
							else if (temp == 7)
							{
								throw new EquationParser.ParserException("SERVER_INCOMPLETE_EQUATION", true);
							}
						}
						else
						{
							a.addLinearTerm(baseNumber);
						}
					}
					else if (nextToken == 7)
					{
						throw new EquationParser.ParserException("SERVER_INCOMPLETE_MULTIPLICA", true);
					}
				}
				else
				{
					// An operator right after the variable with nothing behind it, as in "x+", is
					// reported as incomplete.
					if (test == 6 || test == 31 || test == 18)
					{
						if (com.ms.vjsharp.lang.StringImpl.length(remainingEquation) == 0)
						{
							throw new EquationParser.ParserException("SERVER_INCOMPLETE_EQUATION", true);
						}
					}
					if (token == 6)
					{
						int nextToken = a.getNextToken();
						if (nextToken == 21)
						{
							// "x/4" gives coefficient sign/4, which is 0.25 on the left side.
							a.addLinearTerm(sign / tokenValue);
							a.getNextToken();
						}
						else if (nextToken == 7)
						{
							throw new EquationParser.ParserException("SERVER_INCOMPLETE_EQUATION", true);
						}
					}
					else
					{
						a.addLinearTerm(sign);
					}
				}
			}
		}
		/// <summary>
		/// Reads the next token into token and returns it, resetting strippedHeader so that it
		/// holds just this token's source text.
		/// </summary>
		private int getNextToken()
		{
			EquationParser a = this;
			strippedHeader = "";
			int equationLength = com.ms.vjsharp.lang.StringImpl.length(remainingEquation);
			int result;
if (equationLength == 0)
{
	a.token = 7;
	result = a.token;
} else {
	char nextChar = com.ms.vjsharp.lang.StringImpl.charAt(remainingEquation, 0);
	// Only the space character is skipped, and a final lone space is left for the readers, which
	// reject it.
	while (nextChar == ' ' && equationLength > 1)
	{
		strippedHeader = strippedHeader + nextChar;
		remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, equationLength);
		nextChar = com.ms.vjsharp.lang.StringImpl.charAt(remainingEquation, 0);
		equationLength = com.ms.vjsharp.lang.StringImpl.length(remainingEquation);
	}
	// Readers are tried in a fixed order: operators, then identifiers, then numbers. Each returns
	// 8 when the text does not start with its kind, but the number reader throws instead, so no
	// token stays 8.
	if ((a.token = a.getBasicOperatorToken(nextChar)) != 8)
	{
		result = a.token;
	}
	else if ((a.token = a.getVariableOrFunctionToken(nextChar)) != 8)
	{
		result = a.token;
	}
	else
	{
		result = a.token = a.getNumberToken(nextChar);
	}
}
return result;
	}
		/// <summary>
		/// Dispatches the current token by what the grammar expects next and then advances. Tracing
		/// "sin(x)*2": sin sets 15, "(" sets 20, x sets 30, ")" keeps 30, "*" sets 20 and 2 sets
		/// 30.
		/// </summary>
		private void  getNonLinearEquationTerm()
		{
			EquationParser a = this;
			switch (nextType)
			{
					
				case 20:  {
						a.getNonOperator();
						break;
					}
					
					
				case 30:  {
						a.getOperator();
						break;
					}
					
					
				case 15:  {
						a.getLeftBracket();
						break;
					}
					
					
				default:  {
						throw new EquationParser.ParserException("SERVER_INVALID_SYNTAX_0", a.remainingEquation);
						
					}
					
			}
			a.getNextToken();
		}

/// <summary>
/// Handles a token in operand position. Values and variables switch to expecting an operator,
/// function names demand a bracket, and "(", unary minus and rad still expect an operand.
/// </summary>
private void getNonOperator()
{
	EquationParser a = this;
		switch (token)
{
			
			case 21:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newNumber(a.tokenValue));
					a.nextType = 30;
					break;
				}
				
				
			case 40:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newPI(a.tokenValue));
					a.nextType = 30;
					break;
				}
				
				
			case 43:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newDimensionality(a.tokenValue));
					a.nextType = 30;
					break;
				}
				
				
			case 44:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newAngularDimensionality(a.tokenValue));
					a.nextType = 30;
					break;
				}
				
				
			// A name must resolve through source here; an unknown name aborts the general parse.
			case 39:  {
					Variable variable = a.source.findVariable(a.tokenVariable);
					if (variable == null)
					{
						throw new EquationParser.ParserException("SERVER_VARIABLE_NOT_DEFINED_0", a.tokenVariable);
					}
					a.nonLinearTerms.add(NonLinearEquationConsort.newVariable(variable));
					a.nextType = 30;
					break;
				}
				
				
			case 15:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newLeftBracket());
					a.nextType = 20;
					break;
				}
				
				
			// Function names must be followed by "(", which getLeftBracket enforces on the next
			// token.
			case 1:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newACOS());
					a.nextType = 15;
					break;
				}
				
				
			case 2:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newASIN());
					a.nextType = 15;
					break;
				}
				
				
			case 4:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newATAN());
					a.nextType = 15;
					break;
				}
				
				
			case 5:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newCOS());
					a.nextType = 15;
					break;
				}
				
				
			case 9:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newEXP());
					a.nextType = 15;
					break;
				}
				
				
			case 10:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newABS());
					a.nextType = 15;
					break;
				}
				
				
			case 11:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newFRAC());
					a.nextType = 15;
					break;
				}
				
				
			case 12:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newINT());
					a.nextType = 15;
					break;
				}
				
				
			case 14:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newSign());
					a.nextType = 15;
					break;
				}
				
				
			case 16:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newLOG());
					a.nextType = 15;
					break;
				}
				
				
			case 17:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newLOG10());
					a.nextType = 15;
					break;
				}
				
				
			case 45: {
				a.nonLinearTerms.add(NonLinearEquationConsort.newSCALAR());
				a.nextType = 15;
				break;
			}
				
			case 35:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newSIN());
					a.nextType = 15;
					break;
				}
				
				
			case 36:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newSQRT());
					a.nextType = 15;
					break;
				}
				
				
			case 37:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newTAN());
					a.nextType = 15;
					break;
				}
				
				
			// A minus in operand position becomes unary minus and another operand is still
			// expected, so "-x" and "2*-x" are both accepted.
			case 18:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newUnaryMinus());
					a.nextType = 20;
					break;
				}
				
				
			// rad acts as a prefix, so an operand must follow it.
			case 42:  {
					a.nonLinearTerms.add(NonLinearEquationConsort.newRadian());
					a.nextType = 20;
					break;
				}
				
				
			default:  {
					throw new EquationParser.ParserException("SERVER_INVALID_SYNTAX_0", a.remainingEquation);
					
				}
				
		}
}
		/// <summary>
		/// Handles a token in operator position: binary operators, "=", "?" and ":" expect an
		/// operand next, while ")" keeps expecting an operator. Comparison tokens such as "==" or
		/// "&lt;" reach the default and are rejected.
		/// </summary>
		private void  getOperator()
		{
			switch (token)
			{
					
				case 3:  {
						nonLinearTerms.add(NonLinearEquationConsort.newASSIGNMENT());
						nextType = 20;
						break;
					}
					
					
				case 6:  {
						nonLinearTerms.add(NonLinearEquationConsort.newDIVIDE());
						nextType = 20;
						break;
					}
					
					
				case 18:  {
						nonLinearTerms.add(NonLinearEquationConsort.newSUBTRACT());
						nextType = 20;
						break;
					}
					
					
				case 19:  {
						nonLinearTerms.add(NonLinearEquationConsort.newMULTIPLY());
						nextType = 20;
						break;
					}
					
					
				case 22:  {
						nonLinearTerms.add(NonLinearEquationConsort.newColon());
						nextType = 20;
						break;
					}
					
					
				case 29:  {
						nonLinearTerms.add(NonLinearEquationConsort.newQuestionMark());
						nextType = 20;
						break;
					}
					
					
				case 31:  {
						nonLinearTerms.add(NonLinearEquationConsort.newADD());
						nextType = 20;
						break;
					}
					
					
				case 32:  {
						nonLinearTerms.add(NonLinearEquationConsort.newPOW());
						nextType = 20;
						break;
					}
					
					
				case 33:  {
						nonLinearTerms.add(NonLinearEquationConsort.newREMAINDER());
						nextType = 20;
						break;
					}
					
					
				case 34:  {
						nonLinearTerms.add(NonLinearEquationConsort.newRightBracket());
						nextType = 30;
						break;
					}
					
					
				default:  {
						throw new EquationParser.ParserException("SERVER_INVALID_SYNTAX_0", remainingEquation);
						
					}
					
			}
		}
		/// <summary>
		/// Accepts only "(" after a function name, so "sin x" fails here.
		/// </summary>
		private void  getLeftBracket()
		{
			switch (token)
			{
					
				case 15:  {
						nonLinearTerms.add(NonLinearEquationConsort.newLeftBracket());
						nextType = 20;
						break;
					}
					
					
				default:  {
						throw new EquationParser.ParserException("SERVER_INVALID_SYNTAX_0", remainingEquation);
						
					}
					
			}
		}
		private int getNumber(System.String aString, double[] result)
		{
			EquationParser a = this;
			int scanPos = 0;
			System.String number = "";
			bool scanForSign = false;
			bool validToken = false;
			bool scanFurther = false;
			while (a.isCharContained("0123456789.", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos)) || (scanFurther && a.isCharContained("Ee", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos))) || scanForSign && !validToken && a.isCharContained("+-", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos)))
			{
				if (a.isCharContained("0123456789.", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos)))
				{
					scanFurther = true;
				}
				if (scanForSign)
				{
					if (a.isCharContained("+-", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos)))
					{
						validToken = true;
					}
					else if (a.isCharContained("0123456789.", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos)))
					{
						validToken = true;
					}
				}
				if (a.isCharContained("Ee", com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos)))
				{
					scanForSign = true;
				}
				number = number + com.ms.vjsharp.lang.StringImpl.charAt(aString, scanPos);
				scanPos++;
				if (scanPos == com.ms.vjsharp.lang.StringImpl.length(aString))
					break;
			}
			a.strippedHeader = a.strippedHeader + number;
			result[0] = java.lang.Double.valueOf(number).doubleValue();
			
			int test = scanPos;
			
			return test;
		}
		/// <summary>
		/// Consumes the longest number at the head of the text, such as "12", "0.5" or "1.5e-3",
		/// into tokenValue and gives the number token (21); text that starts no number is a
		/// syntax error.
		/// </summary>
		private int getNumberToken(char nextChar)
		{
			// Leading digits with an optional fraction, or a fraction starting with '.', then an
			// exponent only if digits follow: "2e" reads as 2 and leaves "e" to be read as an
			// identifier. A sign is never part of the number, so "-3" is a minus token followed by
			// 3.
			System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(remainingEquation, @"^(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
			if (!match.Success)
			{
				throw new EquationParser.ParserException("SERVER_INVALID_SYNTAX_0", remainingEquation);
			}
			// The invariant culture keeps '.' as the decimal separator whatever the server locale.
			tokenValue = System.Double.Parse(match.Value, System.Globalization.CultureInfo.InvariantCulture);
			strippedHeader = strippedHeader + match.Value;
			remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, match.Length, com.ms.vjsharp.lang.StringImpl.length(remainingEquation));
			return 21;
		}
		/// <summary>
		/// Reads an identifier and reclassifies it when getBasicFunctionToken knows the name: "sin"
		/// gives 35, "x" gives 39, and text that does not start with an identifier gives 8.
		/// </summary>
		private int getVariableOrFunctionToken(char nextChar)
		{
			EquationParser a = this;
			int token = a.getVariableToken(nextChar);
			int test;
if (token == 39 && (token = a.getBasicFunctionToken(a.tokenVariable)) == 8)
{
	token = 39;
	test = token;
} else {
	test = token;
}
			
			return test;
		}
		/// <summary>
		/// Consumes the longest run of identifier characters, so "x1+y" yields tokenVariable "x1"
		/// and leaves "+y".
		/// </summary>
		private int getVariableToken(char nextChar)
		{
			int length;
if (!java.lang.Character.isUnicodeIdentifierStart(nextChar))
{
	return 8;
}
else
{
	tokenVariable = "";
	while (java.lang.Character.isUnicodeIdentifierPart(com.ms.vjsharp.lang.StringImpl.charAt(remainingEquation, 0)))
	{
		length = com.ms.vjsharp.lang.StringImpl.length(remainingEquation);
		tokenVariable = tokenVariable + com.ms.vjsharp.lang.StringImpl.charAt(remainingEquation, 0);
		remainingEquation = com.ms.vjsharp.lang.StringImpl.substring(remainingEquation, 1, length);
		// The break avoids calling charAt on an empty remainder when the identifier ends the
		// input.
		if (com.ms.vjsharp.lang.StringImpl.length(remainingEquation) == 0)
			break;
	}
	strippedHeader = strippedHeader + tokenVariable;
	return 39;
}
		}
		/// <summary>
		/// Drives getLinearTerm across the whole text and produces terms and a constant for left
		/// side minus right side; "2*x + 3 = y" gives x:2, y:-1 and constant 3.
		/// </summary>
		private void  parseLinearEquation(System.String equation)
		{
			EquationParser a = this;
			constant = 0;
			linearTerms.clear();
			a.getFirstToken(equation);
			bool isPositive = true;
			bool signRequired = false;
			while (true)
			{
				a.getLinearTerm(isPositive, signRequired);
				if (a.token == 7)
				{
					a.checkLinearTerms();
					return ;
				}
				else if (a.token == 3)
				{
					// A second "=" is rejected, because the right side is already being negated.
					if (!isPositive)
					{
						throw new EquationParser.ParserException("SERVER_MULTIPLE_ASSIGNMENT", true);
					}
					isPositive = false;
					signRequired = false;
					a.getNextToken();
				}
				else
				{
					// Any other token after a term means the next term must open with + or -, so
					// "x y" fails with a sign error.
					signRequired = true;
				}
			}
		}
		/// <summary>
		/// Records every token as a term, starting in operand position, then validates brackets,
		/// conditionals and the final term.
		/// </summary>
		private void  parseNonLinearEquation(System.String equation)
		{
			EquationParser a = this;
			nonLinearTerms.clear();
			a.getFirstToken(equation);
			a.nextType = 20;
			while (a.token != 7)
			{
				a.getNonLinearEquationTerm();
			}
			a.checkNonLinearTerms();
		}
		private bool isCharContained(System.String aString, char aChar)
		{
int index;
for (index = 0; index < com.ms.vjsharp.lang.StringImpl.length(aString); index++)
{
	if (aChar == com.ms.vjsharp.lang.StringImpl.charAt(aString, index))
	{
		return true;
	}
}
return false;
		}
		/// <summary>
		/// Clears only the classification flags; each reader clears its own term list, and the
		/// linear reader also clears the constant.
		/// </summary>
		private void  resetStates()
		{
			constantEquation = false;
			linearEquation = false;
			nonLinearEquation = false;
		}
		
		/// <summary>
		/// Raised by every reader and check in this class; parse catches it per attempt, while
		/// parseRightSide and replaceVariableName pass it to their caller.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ParserException:com.renvonix.executive.locale.LException
		{
			/// <summary>
			/// Every call in this class that uses this constructor passes a resource id with true.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ParserException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
			{
			}
			/// <summary>
			/// Used with the resource ids ending in _0, with the remaining text or the variable
			/// name as the one argument.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ParserException(System.String resourceID, System.Object positionalArgument):base(resourceID, positionalArgument)
			{
			}
		}
	}
}
