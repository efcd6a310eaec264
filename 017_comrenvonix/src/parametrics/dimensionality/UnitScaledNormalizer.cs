/*
 * Replaces unit names in an equation string with text supplied by a caller, inserting '*' where a
 * unit follows a number, a closing parenthesis or a space-separated word. normalize drives one
 * left-to-right pass: nextUnitToken cuts a word with getWord, looks it up in the delimiter set,
 * and lets validate judge the unit's neighbours. The scan cursor, the start of the current word
 * and the end of the last copied span are fields shared by these methods, so an instance serves
 * one expression in one pass.
 */
namespace com.renvonix.parametrics.dimensionality
{
	using com.renvonix.design;
	using com.renvonix.engineering;
	using com.renvonix.engineering.server;
	using com.renvonix.executive;
	using com.renvonix.parametrics.server;
	using com.renvonix.rose;
	
	public class UnitScaledNormalizer
	{
		
		private DelimiterSet currentDelimiterSet;
		
		private System.String sourceExpression;
		
		/// <summary>
		/// First character of the word being examined; it is set from scanIndex before each getWord
		/// call.
		/// </summary>
		private int startIndex;
		
		private int scanIndex;
		
		/// <summary>
		/// End of the last span already written to the output; text from here up to the next unit
		/// is copied unchanged.
		/// </summary>
		private int previousScanStop;
		
		private System.String unitTokenValue;
		
		private int state;
		
		public UnitScaledNormalizer(System.String sourceExpression, DelimiterSet inputDelimiterSet)
		{
			state = 0;
			this.sourceExpression = sourceExpression.Trim();
			currentDelimiterSet = inputDelimiterSet;
			return ;
		}
		
		/// <summary>
		/// Non-unit words and rejected units are never rewritten, only copied as part of the next
		/// prefix or the final tail. Example: in "10mm" the word "10" is skipped, then "mm", if it
		/// is in the delimiter set, gets 1 from validate, so the result is "10*" followed by the
		/// getter's text for "mm".
		/// </summary>
		public virtual System.String normalize(EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter)
		{
			System.Text.StringBuilder theExpression = new System.Text.StringBuilder();
			int tokenRetValue;
			while (canScanMore())
			{
				tokenRetValue = nextUnitToken();
				if (tokenRetValue >= 0)
				{
					System.String prefix = sourceExpression.Substring(previousScanStop, startIndex - previousScanStop);
					theExpression.Append(prefix);
					// Skipping past the unit drops its raw text from the output, including any
					// space that getWord consumed after it.
					resetStartIndex();
					previousScanStop = startIndex;
					if (tokenRetValue == 1)
						theExpression.Append('*');
					System.String unitBuffer = scaledUnitStringGetter.scaledUnitString(unitTokenValue);
					theExpression.Append(unitBuffer);
					unitTokenValue = "";
				}
			}
			theExpression.Append(sourceExpression.Substring(previousScanStop, scanIndex - previousScanStop));
			return theExpression.ToString();
		}
		
		/// <summary>
		/// Returns the next word, lower-cased for the lookup. A word starting with a digit or '.'
		/// takes only digits and dots; after a letter start, digits are also taken, but a letter
		/// after them ends the word. A letter, operator or bracket that ends a non-empty word is
		/// pushed back for the next call, and is consumed if the word is still empty; a space
		/// always ends the word and is consumed.
		/// </summary>
		private System.String getWord()
		{
			System.String word = "";
			char scannedChar;
			bool keepGoing = true;
			int hasDot = 0;
			bool isStartedFromNumber = false;
			while (canScanMore() && keepGoing != false)
			{
				scannedChar = getScanChar();
				if (isNumber(scannedChar) && hasDot == 0)
					isStartedFromNumber = true;
				if (isStartedFromNumber && isNumber(scannedChar))
					word += System.Convert.ToChar(scannedChar);
				else if (!isStartedFromNumber && (isAlphaNumber(scannedChar) || isSpecialUnitChar(scannedChar)))
					word += System.Convert.ToChar(scannedChar);
				else if (isStartedFromNumber && (isAlphaNumber(scannedChar) || isSpecialUnitChar(scannedChar)))
				{
					if (System.Convert.ToString(word).Length > 0)
						unGetScanChar();
					keepGoing = false;
				}
				else if (isOperator(scannedChar))
				{
					if (System.Convert.ToString(word).Length > 0)
						unGetScanChar();
					keepGoing = false;
				}
				else if (isParenthesis(scannedChar))
				{
					if (System.Convert.ToString(word).Length > 0)
						unGetScanChar();
					keepGoing = false;
				}
				else if (scannedChar == ' ')
				{
					keepGoing = false;
				}
			}
			word = word.ToLower();
			return word;
		}
		
		private int nextUnitToken()
		{
			int tokenType = - 1;
			resetStartIndex();
			System.String aWord = getWord();
			int retValue = - 1;
			if (isWordAUnitString(aWord))
			{
				if ((retValue = validate(startIndex, scanIndex, sourceExpression)) > 0)
				{
					tokenType = retValue;
				}
				else
				{
					tokenType = retValue;
				}
			}
			else
			{
				tokenType = retValue;
			}
			return tokenType;
		}
		
		private bool isWordAUnitString(System.String inputString)
		{
			bool retValue;
			if (inputString == null)
				retValue = false;
			else if (inputString.Equals("") == true)
				retValue = false;
			else
			{
				if (currentDelimiterSet != null)
				{
					Delimiter foundDelimiter = currentDelimiterSet.findDelimiter(inputString);
					if (foundDelimiter != null)
					{
						return true;
					}
				}
				retValue = false;
			}
			return retValue;
		}
		
		/// <summary>
		/// Returns -1 if the next non-space character is a letter, digit or '_'. Looking back: the
		/// text start, only spaces, an operator or '(' give 0; ')' gives 1; a letter gives 1 when
		/// spaces separate it and -1 when it touches; a digit or '.' is handed to
		/// checkPrefixByNumber.
		/// </summary>
		private int validate(int start, int end, System.String sourceString)
		{
			unitTokenValue = sourceString.Substring(start, end - start);
			int retValue = - 1;
			if (end <= System.Convert.ToString(sourceString).Length - 1)
			{
				int i = end;
				while (i <= System.Convert.ToString(sourceString).Length - 1)
				{
					char neighborChar = sourceString[i++];
					if (isAlphaNumber(neighborChar))
					{
						return - 1;
					}
					else if (neighborChar == ' ')
					{
						continue;
					}
					else
						break;
				}
			}
			if (start <= 0)
			{
				retValue = 0;
			}
			else
			{
				int ii = start - 1;
				bool hasWhiteSpace = false;
				while (ii >= 0)
				{
					char neighborChar = sourceString[ii--];
					if (neighborChar == ' ')
						hasWhiteSpace = true;
					else if (isOperator(neighborChar) || neighborChar == '(')
					{
						return 0;
					}
					else if (neighborChar == ')')
					{
						return 1;
					}
					else if (isAlpha(neighborChar))
					{
						return (hasWhiteSpace != false)?1:- 1;
					}
					else if (isNumber(neighborChar))
					{
						return checkPrefixByNumber(ii, sourceString);
					}
				}
				retValue = 0;
			}
			return retValue;
		}
		
		/// <summary>
		/// Walks back over the digits, dots and spaces before the unit: a letter gives -1 because
		/// the digits end a name, an operator, '(' or the text start give 1, and anything else
		/// gives 0.
		/// </summary>
		private int checkPrefixByNumber(int position, System.String sourceString)
		{
			int retValue;
			if (position < 0)
			{
				retValue = 1;
			}
			else
			{
				int i = position;
				while (i >= 0)
				{
					char prefixchar = sourceString[i--];
					if (isAlpha(prefixchar))
					{
						return - 1;
					}
					else if (prefixchar == ' ' || isNumber(prefixchar))
					{
					}
					else if (isOperator(prefixchar) || prefixchar == '(')
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
				retValue = 1;
			}
			return retValue;
		}
		
		private bool isAlpha(char aChar)
		{
			System.String chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_";
			return EquationPreprocessor.isCharIn(aChar, chars);
		}
		
		private bool isAlphaNumber(char aChar)
		{
			System.String chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_";
			return EquationPreprocessor.isCharIn(aChar, chars);
		}
		
		private bool isNumber(char aChar)
		{
			System.String chars = "0123456789.";
			return EquationPreprocessor.isCharIn(aChar, chars);
		}
		
		private bool isOperator(char aChar)
		{
			System.String chars = "=+-*/%^><:!";
			return EquationPreprocessor.isCharIn(aChar, chars);
		}
		
		private bool isParenthesis(char aChar)
		{
			System.String chars = "([{)]}";
			return EquationPreprocessor.isCharIn(aChar, chars);
		}
		
		private bool isSpecialUnitChar(char aChar)
		{
			System.String chars = new System.String(new char[]{aChar});
			return !(currentDelimiterSet.findDelimiter(chars) == null);
		}
		
		public virtual char getScanChar()
		{
			char retValue;
			if (scanIndex < System.Convert.ToString(sourceExpression).Length && scanIndex >= 0)
				retValue = sourceExpression[scanIndex++];
			else
				throw new System.Exception("index out of bound in getScanChar () index;  " + scanIndex + " for UnitNormalizer   " + sourceExpression);
			return retValue;
		}
		
		public virtual void  unGetScanChar()
		{
			scanIndex += - 1;
		}
		
		public virtual bool canScanMore()
		{
			return (scanIndex < System.Convert.ToString(sourceExpression).Length)?true:false;
		}
		
		private void  resetStartIndex()
		{
			startIndex = scanIndex;
		}
	}
}
