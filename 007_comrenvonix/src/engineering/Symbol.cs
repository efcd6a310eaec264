/*
 * Holds one symbol read from a stream: its ID, name, GUID and a composite figure. The constructor
 * stores the tokenizer in a field before it calls retrieveSymbol. That lets methods such as
 * isTokenInvalid read and advance the same stream while the symbol is being parsed.
 */
using System;
using java.io;
using java.lang;
using java.util;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;

namespace com.renvonix.engineering
{

	public partial class Symbol
	{
		private CompositeFigureUV symbolFigure;

		private StreamTokenizer symbolStreamTokenizer;

		private string id;

		private string name;

		private com.renvonix.utils.Guid guid;

		public Symbol(StreamTokenizer symbolStreamTokenizer)
		{
			// The figure starts as an empty composite, so it is not null when retrieveSymbol runs.
			symbolFigure = new CompositeFigureUV();
			this.symbolStreamTokenizer = symbolStreamTokenizer;
			retrieveSymbol(symbolStreamTokenizer);
		}

		public virtual com.renvonix.utils.Guid getGuid()
		{
			return guid;
		}

		public virtual string getID()
		{
			return id;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual CompositeFigureUV getSymbolFigure()
		{
			return symbolFigure;
		}

		public virtual void setID(string id)
		{
			this.id = id;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual void setSymbolFigure(CompositeFigureUV symbolFigure)
		{
			this.symbolFigure = symbolFigure;
		}
		/// <summary>
		/// Returns true unless the token is a word (-3). On a bad token it logs the error and skips
		/// to the end of the line (10) or end of file, so parsing can resume on the next line.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private bool isTokenInvalid(string tokenType, int tokenReturn)
		{
			bool invalidToken;
			if (tokenReturn != StreamTokenizer.TT_WORD)
			{
				java.lang.System.err.println(new StringBuffer().append("Invalid token for ").append(tokenType).append(":").append(symbolStreamTokenizer.sval).ToString());
				// This skip stops at a newline only if the tokenizer reports end of line as a
				// token; otherwise it reads on to end of file.
				while (tokenReturn != 10 && tokenReturn != StreamTokenizer.TT_EOF)
				{
					tokenReturn = symbolStreamTokenizer.nextToken();
				}
				invalidToken = true;
			}
			else
			{
				invalidToken = false;
			}
			return invalidToken;
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object) this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object) this);
		}
	}
}
