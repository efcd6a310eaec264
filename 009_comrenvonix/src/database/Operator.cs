/*
 * Defines the comparison and logical operators as symbols with integer codes, and marks AND, OR
 * and NOT as logical. getOperator resolves an exact symbol through a SymbolMap.
 * getEmbeddedOperator finds an operator inside a longer string, such as a comparison written
 * without spaces.
 */
namespace com.renvonix.database {
public sealed class Operator : Symbol {
	public const int EQUAL         = 1;
	public const int NOT_EQUAL     = 2;
	public const int GREATER       = 3;
	public const int GREATER_EQUAL = 4;
	public const int LESS          = 5;
	public const int LESS_EQUAL    = 6;
	public const int AND           = 7;
	public const int OR            = 8;
	public const int NOT           = 9;

	private static readonly Operator notEqualOperator = new Operator("<>", NOT_EQUAL, false);
	private static readonly Operator greaterEqualOperator = new Operator(">=", GREATER_EQUAL, false);
	private static readonly Operator lessEqualOperator = new Operator("<=", LESS_EQUAL, false);
	private static readonly Operator equalOperator = new Operator("=", EQUAL, false);
	private static readonly Operator greaterOperator = new Operator(">", GREATER, false);
	private static readonly Operator lessOperator = new Operator("<", LESS, false);
	private static readonly Operator andOperator = new Operator("AND", AND, true);
	private static readonly Operator orOperator = new Operator("OR", OR, true);
	private static readonly Operator notOperator = new Operator("NOT", NOT, true);

	private static readonly SymbolMap symbolMap = new SymbolMap(new Symbol[] { notEqualOperator, greaterEqualOperator, lessEqualOperator, equalOperator, greaterOperator, lessOperator, andOperator, orOperator, notOperator });
	
	/// <summary>
	/// Order matters here: the two-character symbols come before =, &gt; and &lt;, so in a&lt;=b
	/// the search finds &lt;= at index 1 instead of &lt; at index 1.
	/// </summary>
	private static readonly Operator[] embeddedOperators =
		{ 
			notEqualOperator, 
			greaterEqualOperator, 
			lessEqualOperator, 
			equalOperator, 
			greaterOperator, 
			lessOperator, 
			andOperator, 
			orOperator, 
			notOperator 
		};

	public readonly bool isLogical;

	public Operator(string symbol, int enumValue, bool isLogical)
		: base(symbol, enumValue) {
		this.isLogical = isLogical;
	}
	
	public static Operator getOperator(string symbol) {
		Symbol symbol_ = symbolMap.lookup(symbol);
		return ((Operator)symbol_);
	}
	
	// returns the operator, starting at position [0]
	
	public static Operator getEmbeddedOperator(string symbol, int[] operatorStartsAtOut) {
		// Tries the operators in array order and returns the first one whose symbol occurs
		// anywhere in the string, using a case-sensitive ordinal search. It stores the match index
		// in operatorStartsAtOut[0]. The earliest operator in array order wins, not the leftmost
		// match. If nothing occurs, it returns null and leaves the out value unchanged.
		for (int i = 0; (i < embeddedOperators.Length); i++) {
			Operator @operator = embeddedOperators[i]; 
			string operatorSymbol = @operator.symbol; 
			int startsAt = symbol.IndexOf(operatorSymbol, System.StringComparison.Ordinal);
			if (startsAt != -1) {
				operatorStartsAtOut[0] = startsAt;
				return (@operator);
			}
		}
		return (null);
	}
}
} // package database
