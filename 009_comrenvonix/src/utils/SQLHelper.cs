using com.renvonix.executive.locale;
using System;

namespace com.renvonix.utils
{
	/// <summary>Helper functions for application using a databases with a SQL connection.</summary>
	public class SQLHelper
	{
		public const int MAX_COMMAND_LENGTH = 8192;
		/// <summary>
		/// Only the first whitespace-separated token is tested, case-insensitively; an empty or
		/// blank command throws from nextToken.
		/// </summary>
		public static bool isQueryCommand(System.String sqlCommand)
		{
			java.util.StringTokenizer queueToken = new java.util.StringTokenizer(sqlCommand);
			System.String actionToken = queueToken.nextToken();
			return System.String.Equals(actionToken, "SELECT", System.StringComparison.OrdinalIgnoreCase);
		}
		/// <summary>Returns the argument as a quoted string literal. Also quotes "'" substrings with "''"
		/// inside the unquoted string.
		/// @param value Unquoted value
		/// @return Null if argument is null, otherwise quoted string literal of the unquoted value
		///</summary>
		public static System.String quoteString(System.String value)
		{
			System.String processed;
			if (value == null)
			{
				processed = value;
			}
			else
			{
				// The characters are copied so that each can be tested for a single quote.
				char[] characters = new char[value.Length];
				value.CopyTo(0, characters, 0, characters.Length);
				
				System.Text.StringBuilder stringLiteral = new System.Text.StringBuilder();
				stringLiteral.Append('\'');
				for (int index = 0; index < characters.Length; index++)
				{
					if (characters[index] == '\'')
					{
						// Each quote is doubled, so O'Brien becomes 'O''Brien' and an empty string
						// becomes ''.
						stringLiteral.Append("''"); // double the single quote for each single quote
					}
					else
					{
						stringLiteral.Append(characters[index]);
					}
				}
				stringLiteral.Append('\'');
				processed = stringLiteral.ToString();
			}
			return processed;
		}
	}
}
