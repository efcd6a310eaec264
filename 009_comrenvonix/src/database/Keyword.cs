/*
 * Defines the SQL keywords the tokenizer recognizes. Each is a Keyword symbol that pairs its text
 * with an integer code, and parsers such as InsertCommand compare that code through enumValue.
 * Every keyword is created once as a static instance and registered in a single SymbolMap.
 * getKeyword resolves a word to its shared instance through that map, so callers never construct
 * keywords themselves.
 */
namespace com.renvonix.database {
public sealed class Keyword : Symbol {
	/// <summary>
	/// These codes are compared through enumValue. They are not contiguous: 29 is unused and
	/// DISTINCT is 30, so code cannot treat them as a dense range or as array indexes.
	/// </summary>
	public const int INSERT       =  1;
	public const int INTO         =  2;
	public const int VALUES       =  3;
	public const int DELETE       =  4;
	public const int FROM         =  5;
	public const int WHERE        =  6;
	public const int UPDATE       =  7;
	public const int SET          =  8;
	public const int SELECT       =  9;
	public const int BEGIN        = 10;
	public const int TRANSACTION  = 11;
	public const int COMMIT       = 12;
	public const int ROLLBACK     = 13;
	public const int MAX          = 14;
	public const int IN           = 15;
	public const int CREATE       = 16;
	public const int TABLE        = 17;
	public const int VARCHAR      = 18;
	public const int INT          = 19;
	public const int NULL         = 20;
	public const int TEXT         = 21;
	public const int FLOAT        = 22;
	public const int UNIQUEIDENTIFIER = 23;
	public const int PRIMARY      = 24;
	public const int KEY          = 25;
	public const int UNIQUE       = 26;
	public const int REFERENCES   = 27;
	public const int FOREIGN      = 28;
	public const int DISTINCT     = 30;
	/// <summary>
	/// DOUBLE PRECISION, the SQL name of the double column type (the repository index's
	/// FloatPropertyTable uses it); the same column type as FLOAT.
	/// </summary>
	public const int DOUBLE       = 31;
	/// <summary>
	/// The second word of DOUBLE PRECISION is a separate keyword with its own code, distinct from
	/// DOUBLE.
	/// </summary>
	public const int PRECISION    = 32;

	/// <summary>
	/// The INSERT, INTO and VALUES instances are public. All the others are private and can be
	/// reached only through getKeyword.
	/// </summary>
	public static readonly Keyword insertKeyword  = new Keyword("insert",  INSERT,  false);
	public static readonly Keyword intoKeyword    = new Keyword("into",    INTO,    false);
	public static readonly Keyword valuesKeyword  = new Keyword("values",  VALUES,  false);
	private static readonly Keyword deleteKeyword = new Keyword("delete",  DELETE,  false);
	private static readonly Keyword fromKeyword   = new Keyword("from",    FROM,    false);
	private static readonly Keyword whereKeyword  = new Keyword("where",   WHERE,   false);
	private static readonly Keyword updateKeyword = new Keyword("update",  UPDATE,  false);
	private static readonly Keyword setKeyword    = new Keyword("set",     SET,     false);
	private static readonly Keyword selectKeyword = new Keyword("select",  SELECT,  false);
	private static readonly Keyword beginKeyword  = new Keyword("begin",   BEGIN,   false);
	private static readonly Keyword transactionKeyword 
	 = new Keyword("transaction", TRANSACTION, false);
	private static readonly Keyword commitKeyword = new Keyword("commit",  COMMIT,  false);
	private static readonly Keyword rollbackKeyword 
	 = new Keyword("rollback",    ROLLBACK,   false);
	private static readonly Keyword maxKeyword    = new Keyword("max",     MAX,     false);
	private static readonly Keyword inKeyword     = new Keyword("in",      IN,      false);
	private static readonly Keyword createKeyword = new Keyword("create",  CREATE,  false);
	private static readonly Keyword tableKeyword  = new Keyword("table",   TABLE,   false);
	private static readonly Keyword varcharKeyword
	 = new Keyword("VARCHAR", VARCHAR, false);
	private static readonly Keyword intKeyword
	 = new Keyword("INT", INT, false);
	private static readonly Keyword nullKeyword
	 = new Keyword("NULL", NULL, false);
	private static readonly Keyword textKeyword
	 = new Keyword("TEXT", TEXT, false);
	private static readonly Keyword floatKeyword
	 = new Keyword("FLOAT", FLOAT, false);
	private static readonly Keyword uniqueIdentifierKeyword 
	 = new Keyword("UNIQUEIDENTIFIER", UNIQUEIDENTIFIER, false);
	private static readonly Keyword primaryKeyword
	 = new Keyword("PRIMARY", PRIMARY, false);
	private static readonly Keyword keyKeyword
	 = new Keyword("KEY", KEY, false);
	private static readonly Keyword uniqueKeyword
	 = new Keyword("UNIQUE", UNIQUE, false);
	private static readonly Keyword referencesKeyword
	 = new Keyword("REFERENCES", REFERENCES, false);
	private static readonly Keyword foreignKeyword
	 = new Keyword("FOREIGN", FOREIGN, false);
	private static readonly Keyword distinctKeyword = new Keyword("distinct",  DISTINCT,  false);
	private static readonly Keyword doubleKeyword = new Keyword("DOUBLE", DOUBLE, false);
	private static readonly Keyword precisionKeyword = new Keyword("PRECISION", PRECISION, false);

	/// <summary>
	/// Registers all 31 keyword instances declared above. A keyword constructed above but left out
	/// of this array could not be returned by getKeyword.
	/// </summary>
	private static readonly SymbolMap symbolMap = new SymbolMap(new Symbol[] { insertKeyword, intoKeyword, valuesKeyword, deleteKeyword, fromKeyword, whereKeyword, updateKeyword, setKeyword, selectKeyword, beginKeyword, transactionKeyword, commitKeyword, rollbackKeyword, maxKeyword, inKeyword, createKeyword, tableKeyword, varcharKeyword, intKeyword, nullKeyword, textKeyword, floatKeyword, uniqueIdentifierKeyword, primaryKeyword, keyKeyword, uniqueKeyword, referencesKeyword, foreignKeyword, distinctKeyword, doubleKeyword, precisionKeyword });

	/// <summary>
	/// Every keyword in this class is constructed with isFunction set to false.
	/// </summary>
	public readonly bool isFunction;

	
	public Keyword(string symbol, int enumValue, bool isFunction)
		: base(symbol, enumValue) {
		this.isFunction = isFunction;
	}
	
	/// <summary>
	/// Looks the word up in the keyword map and casts the result to Keyword. The cast holds because
	/// the map is built only from Keyword instances.
	/// </summary>
	public static Keyword getKeyword(string symbol) {
		Symbol symbol_ = symbolMap.lookup(symbol);
		return ((Keyword)symbol_);
	}
}
} // package database
