/*
 * Chooses a concrete SQL command from the statement's first word. It then scans the text with a
 * three-state tokenizer and feeds each token to that command as a separator, literal, keyword,
 * operator or identifier event between onBeginParsing and onEndParsing. All of this happens in the
 * constructor; execute later prepares and runs the same command to produce a RowSet. Unquoted
 * symbols go through processSymbol, which splits out embedded operators and sends the pieces back
 * through itself.
 */
using System;

using com.ms.com;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.database
{
	public sealed class CommandProcessor : com.renvonix.database.SQLParser
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool haveInsert;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool haveInto;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool haveValues;

		private const int STATE_NULL = 0;

		private const int STATE_TEXT = 1;

		private const int STATE_QUOTED = 2;

		private readonly com.renvonix.database.SQLCommand command;

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CommandProcessor(com.renvonix.database.DatabaseConnection connection, com.renvonix.database.TableFactory tableFactory, string commandText)
			: base(connection, tableFactory, commandText)
		{
			this.haveInsert = false;
			this.haveInto = false;
			this.haveValues = false;
			// The verb is the text before the first space (code 32), compared without regard to
			// case. A statement with no space, or one whose first word ends in a tab or newline,
			// matches no verb.
			int spaceIndex = com.ms.vjsharp.lang.StringImpl.indexOf(commandText, 32);
			if (spaceIndex != -1)
			{
				string verb = com.ms.vjsharp.lang.StringImpl.substring(commandText, 0, spaceIndex);
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(verb, "INSERT"))
				{
					command = new com.renvonix.database.InsertCommand(connection, tableFactory, commandText);
				}
				else
				{
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(verb, "DELETE"))
					{
						command = new com.renvonix.database.DeleteCommand(connection, tableFactory, commandText);
					}
					else
					{
						if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(verb, "UPDATE"))
						{
							command = new com.renvonix.database.UpdateCommand(connection, tableFactory, commandText);
						}
						else
						{
							if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(verb, "SELECT"))
							{
								command = new com.renvonix.database.SelectCommand(connection, tableFactory, commandText);
							}
							else
							{
								if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(verb, "CREATE"))
								{
									command = new com.renvonix.database.CreateTableCommand(connection, tableFactory, commandText);
								}
								else
								{
									command = null;
								}
							}
						}
					}
				}
			}
			else
			{
				command = null;
			}
			if (command == null)
			{
				throw new java.lang.Exception(new java.lang.StringBuffer().append("Unsupported statement: ").append(commandText).ToString());
			}
			// Parsing runs inside the constructor, so errors thrown by the command's event
			// handlers surface as constructor exceptions.
			this.parse();
		}

		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static bool isReadOnlyCommand(string commandText)
		{
			// This uses the same first-word rule as the constructor: only SELECT counts as
			// read-only, and text with no space counts as not read-only.
			int spaceIndex = com.ms.vjsharp.lang.StringImpl.indexOf(commandText, 32);
			string verb;
			bool readOnly;
			if (spaceIndex != -1)
			{
				verb = com.ms.vjsharp.lang.StringImpl.substring(commandText, 0, spaceIndex);
				readOnly = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(verb, "SELECT");
			}
			else
			{
				readOnly = false;
			}
			return readOnly;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public com.renvonix.database.RowSet execute()
		{
			command.prepare();
			return command.execute();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void parse()
		{
			command.onBeginParsing();
			int state = STATE_NULL;
			int length = com.ms.vjsharp.lang.StringImpl.length(commandText);
			char[] chars = new char[length];
			com.ms.vjsharp.lang.StringImpl.getChars(commandText, 0, length, chars, 0);
			char[] token = new char[length];
			int tokenLength = 0;
			for (int index = 0; index < length; index++)
			{
				char c = chars[index];
				com.renvonix.database.Separator separator = com.renvonix.database.Separator.getSeparator(c);
				bool blank = c == ' ' || c == '\t' || c == '\r' || c == '\n';
				switch (state)
				{
					case STATE_NULL:
					{
						// tokenLength is reset so the literal collects only the text after the
						// opening quote.
						if (c == '\'')
						{
							state = STATE_QUOTED;
							tokenLength = 0;
						}
						else if (separator != null)
						{
							command.onSeparator(separator);
						}
						else if (!blank)
						{
							tokenLength = 0;
							token[tokenLength++] = c;
							// A lone non-blank character at the very end is flushed here, because
							// the loop ends before STATE_TEXT could see it.
							if (index == length - 1)
							{
								processSymbol(com.ms.vjsharp.lang.StringImpl.createString(token, 0, tokenLength));
							}
							else
							{
								state = STATE_TEXT;
							}
						}
						break;
					}
					case STATE_TEXT:
					{
						// A token ends at a blank, a separator, a quote or the last character, and
						// the last character is kept only if it belongs to the token. For "ab cd"
						// the space flushes ab, and d, being last, is appended before cd is
						// flushed.
						if (blank || index == length - 1 || separator != null || c == '\'')
						{
							if (!blank && separator == null && c != '\'')
							{
								token[tokenLength++] = c;
							}
							processSymbol(com.ms.vjsharp.lang.StringImpl.createString(token, 0, tokenLength));
							if (separator != null)
							{
								command.onSeparator(separator);
							}
							if (c == '\'')
							{
								state = STATE_QUOTED;
								tokenLength = 0;
							}
							else
							{
								state = STATE_NULL;
							}
						}
						else
						{
							token[tokenLength++] = c;
						}
						break;
					}
					case STATE_QUOTED:
					{
						if (c == '\'')
						{
							// A doubled quote stands for one quote and the second is skipped, so
							// 'it''s' yields it's. The pair counts as escaped only when another
							// character follows it.
							if (index + 2 < length && chars[index + 1] == '\'')
							{
								token[tokenLength++] = c;
								index++;
							}
							else
							{
								// Quoted literals are flagged true, while numeric ones from
								// processSymbol pass false. A literal still open when the text
								// ends is never emitted.
								command.onLiteral(new com.renvonix.database.Literal(com.ms.vjsharp.lang.StringImpl.createString(token, 0, tokenLength), true));
								state = STATE_NULL;
							}
						}
						else
						{
							token[tokenLength++] = c;
						}
						break;
					}
				}
			}
			command.onEndParsing();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void processSymbol(string symbol)
		{
			// Numeric text becomes a literal before any keyword, operator or identifier lookup is
			// tried.
			if (isNumeric(symbol))
			{
				command.onLiteral(new com.renvonix.database.Literal(symbol, false));
				return;
			}
			com.renvonix.database.Keyword keyword = null;
			// INSERT, INTO and VALUES get this special match only the first time each is seen;
			// repeats fall through to the general keyword lookup.
			if (!haveInsert && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(symbol, com.renvonix.database.Keyword.insertKeyword.symbol))
			{
				keyword = com.renvonix.database.Keyword.insertKeyword;
				haveInsert = true;
			}
			else
			{
				if (!haveInto && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(symbol, com.renvonix.database.Keyword.intoKeyword.symbol))
				{
					keyword = com.renvonix.database.Keyword.intoKeyword;
					haveInto = true;
				}
				else
				{
					if (!haveValues && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(symbol, com.renvonix.database.Keyword.valuesKeyword.symbol))
					{
						keyword = com.renvonix.database.Keyword.valuesKeyword;
						haveValues = true;
					}
					else
					{
						keyword = com.renvonix.database.Keyword.getKeyword(symbol);
					}
				}
			}
			if (keyword != null)
			{
				command.onKeyword(keyword);
				return;
			}
			com.renvonix.database.Operator sqlOperator = com.renvonix.database.Operator.getOperator(symbol);
			if (sqlOperator != null)
			{
				command.onOperator(sqlOperator);
				return;
			}
			// The one-element array acts as an out-parameter that receives the operator's start
			// index.
			int[] position = new int[1];
			com.renvonix.database.Operator embeddedOperator = com.renvonix.database.Operator.getEmbeddedOperator(symbol, position);
			if (embeddedOperator != null)
			{
				// The text before the operator, the operator itself and the text after it are each
				// processed recursively. If an operator is found at index 1 in x=5, the pieces are
				// x, = and 5.
				int start = position[0];
				if (start != 0)
				{
					processSymbol(com.ms.vjsharp.lang.StringImpl.substring(symbol, 0, start));
				}
				int end = start + com.ms.vjsharp.lang.StringImpl.length(embeddedOperator.symbol);
				processSymbol(com.ms.vjsharp.lang.StringImpl.substring(symbol, start, end));
				if (end != com.ms.vjsharp.lang.StringImpl.length(symbol))
				{
					processSymbol(com.ms.vjsharp.lang.StringImpl.substring(symbol, end));
				}
			}
			else
			{
				command.onIdentifier(new com.renvonix.database.Identifier(symbol));
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private bool isNumeric(string symbol)
		{
			int length = com.ms.vjsharp.lang.StringImpl.length(symbol);
			char[] chars = new char[length];
			com.ms.vjsharp.lang.StringImpl.getChars(symbol, 0, length, chars, 0);
			for (int index = 0; index < length; index++)
			{
				char c = chars[index];
				// The character filter rejects words quickly; text such as e or - passes it but
				// fails both parses below, so the method returns false.
				if ((c < '0' || c > '9') && c != '-' && c != '+' && c != 'e' && c != 'E' && c != '.')
				{
					return false;
				}
			}
			try
			{
				// Whole numbers parse as Long; forms such as 1.5 or 1e5 fail that parse and are
				// accepted by Double.valueOf.
				java.lang.Long.parseLong(symbol);
				return true;
			}
			catch (System.Exception)
			{
			}
			try
			{
				java.lang.Double.valueOf(symbol);
				return true;
			}
			catch (System.Exception)
			{
			}
			return false;
		}
	}
}
