/*
 * Splits a service property of the form className;marker followed by space-separated parameters
 * into its three parts, and builds such strings from parts. The constructor parses at once and
 * throws on malformed input, so a constructed instance always has className, marker and a non-null
 * parameters array set, and the getters hand those back. A parameter is either a bare word or
 * double-quoted text that may hold spaces, and buildProperty writes every parameter in quoted
 * form.
 */
using System;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.server
{
	public class ServerPropertyParser
	{
		#region public fields

		public const System.Char MARKER_SEPERATOR = ';';

		#endregion
		#region private fields

		private System.String className;
		private System.String marker;
		private System.String[] parameters;

		#endregion
		#region protected fields

		private const System.String INVALID_SERVICE_STRING = "Invalid service string";

		#endregion
		#region public methods

		/// <exception cref="java.lang.Exception" />
		public ServerPropertyParser(System.String serviceProperty)
		{
			this.parseServiceString(serviceProperty);
		}
		/// <summary>
		/// Trims each part and quotes each parameter: ("Foo ", "bar", ["a b"]) gives Foo;bar "a b",
		/// and an empty parameters array gives just Foo;bar. The quotes keep a space inside a
		/// parameter from splitting it when the string is parsed again.
		/// </summary>
		public static System.String buildProperty(System.String className, System.String marker, System.String[] parameters)
		{
			System.String result = new System.Text.StringBuilder().Append(className.Trim()).Append(';').Append(marker.Trim()).ToString();
			for (System.Int32 i = 0; i < parameters.Length; i++)
			{
				result = new System.Text.StringBuilder().Append(result).Append(" \"").Append(parameters[i].Trim()).Append("\"").ToString();
			}
			return result;
		}
		public virtual System.String getClassName()
		{
			System.String _return;
			_return = this.className;
			return _return;
		}
		public virtual System.String getMarker()
		{
			System.String _return;
			_return = this.marker;
			return _return;
		}
		public virtual System.String[] getParameters()
		{
			System.String[] _return;
			_return = this.parameters;
			return _return;
		}
		/// <exception cref="java.lang.Exception" />
		private void  parseServiceString(System.String serviceString)
		{
			System.Int32 stop;
			System.Int32 i;
			serviceString = serviceString.Trim();
			// A missing ';' is the only check made before the parameters; the class name is
			// everything before the first ';' and may be empty.
			stop = serviceString.IndexOf(';');
			if (stop == - 1)
			{
				throw new System.Exception(new System.Text.StringBuilder().Append(INVALID_SERVICE_STRING).Append(": ").Append(serviceString).ToString());
			}
			this.className = serviceString.Substring(0, (stop) - (0));
			System.Int32 paramSeperator = serviceString.IndexOf(' ');
			System.Int32 stop1 = (paramSeperator != - 1)?paramSeperator:serviceString.Length;
			// The marker runs from just after ';' to the first space, or to the end when there is
			// none; with no space the parameter list is empty.
			this.marker = serviceString.Substring(stop + 1, (stop1) - (stop + 1));
			if (paramSeperator == - 1)
			{
				this.parameters = new System.String[0];
			}
			else
			{
				com.fenvovio.jgl.Array paramList = new com.fenvovio.jgl.Array();
				// foundQuote is true inside quotes, wordStart is the index where the word in
				// progress began (-1 for none), and first is true right after a space, where a new
				// word may begin.
				System.Boolean foundQuote = false;
				System.Boolean first = true;
				System.Int32 wordStart = - 1;
				for (i = paramSeperator + 1; i < serviceString.Length; i++)
				{
					switch (serviceString[i])
					{
						
						// Outside quotes a space ends the current word; a run of spaces adds
						// nothing, while inside quotes the space stays part of the word.
						case ' ' :  {
							if (wordStart != - 1 && !foundQuote)
							{
								System.String param = serviceString.Substring(wordStart, (i) - (wordStart));
								paramList.add(param);
								wordStart = - 1;
							}
							first = true;
							break;
						}
						
						case '"' :  {
							if (!foundQuote)
							{
								// An opening quote must directly follow a space, so x"y" or a
								// quote right after a closing quote throws.
								if (wordStart != - 1 || !first)
								{
									throw new System.Exception(new System.Text.StringBuilder().Append(INVALID_SERVICE_STRING).Append(": ").Append(serviceString).ToString());
								}
								foundQuote = true;
								wordStart = i + 1;
							}
							else
							{
								// The text between the quotes becomes one parameter, so "" gives
								// an empty parameter.
								System.String param = serviceString.Substring(wordStart, (i) - (wordStart));
								paramList.add(param);
								foundQuote = false;
								wordStart = - 1;
							}
							first = false;
							break;
						}
						
						default : 
							if (wordStart == - 1)
							{
								// A character right after a closing quote, as in "a"b, lands here
								// with first false and throws.
								if (!first)
								{
									throw new System.Exception(new System.Text.StringBuilder().Append(INVALID_SERVICE_STRING).Append(": ").Append(serviceString).ToString());
								}
								wordStart = i;
							}
							first = false;
							break;
						
					}
				}
				// An unclosed quote throws, and a trailing bare word is added below; for example
				// Foo;bar a "b c" gives className Foo, marker bar and parameters a and b c.
				if (foundQuote)
				{
					throw new System.Exception(new System.Text.StringBuilder().Append(INVALID_SERVICE_STRING).Append(": ").Append(serviceString).ToString());
				}
				if (wordStart != - 1)
				{
					System.String param = serviceString.Substring(wordStart, (serviceString.Length) - (wordStart));
					paramList.add(param);
				}
				this.parameters = new System.String[paramList.size()];
				for (i = 0; i < paramList.size(); i++)
				{
					parameters[i] = ((String) paramList.at(i));
				}
			}
		}

		#endregion
	}
}
