/*
 * Keeps a named library of symbols read from a stream tokenizer and finds symbols in it by ID.
 * Each Symbol reads its own part of the stream in its constructor. loadSymbolCollection keeps
 * creating symbols until the stream ends or a symbol comes back without an ID.
 */
using System;
using java.io;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{

	public partial class SymbolLibrary
	{
		private Sequence symbols;

		private StreamTokenizer symbolStreamTokenizer;

		private string id;

		private string name;

		public SymbolLibrary(StreamTokenizer symbolStreamTokenizer)
		{
			symbols = new Array();
			this.symbolStreamTokenizer = symbolStreamTokenizer;
			retreiveLibrary(symbolStreamTokenizer);
		}

		public virtual string getID()
		{
			return id;
		}

		public virtual string getName()
		{
			return name;
		}

		/// <summary>
		/// Linear search by ID; when nothing matches it writes a message to standard error and
		/// returns null.
		/// </summary>
		public virtual Symbol getSymbol(string id)
		{
			Enumeration symbols = this.symbols.elements();
			while (symbols.hasMoreElements())
			{
				Symbol symbolItem = (Symbol) symbols.nextElement();
				if (StringImpl.equals(symbolItem.getID(), id))
				{
					return symbolItem;
				}
			}
			java.lang.System.err.println(new StringBuffer().append("No symbol matched for symbol id: ").append(id).ToString());
			return null;
		}

		public virtual Sequence getSymbols()
		{
			// Callers get the result of the sequence's MemberwiseClone, not the field itself.
			return (Sequence) symbols.MemberwiseClone();
		}

		public virtual void setID(string id)
		{
			this.id = id;
		}

		/// <summary>
		/// A leading lowercase 'n' is dropped, so "nPipes" becomes "Pipes", while an empty name is
		/// kept unchanged.
		/// </summary>
		public virtual void setName(string name)
		{
			string temp = name;
			if (StringImpl.length(name) > 0 && StringImpl.charAt(name, 0) == 'n')
			{
				temp = StringImpl.substring(temp, 1);
			}
			this.name = temp;
		}

		private void loadSymbolCollection(StreamTokenizer symbolStreamTokenizer)
		{
			// -1 is StreamTokenizer.TT_EOF. A symbol without an ID ends the loop and is not added.
			while (symbolStreamTokenizer.ttype != - 1)
			{
				Symbol newSymbol = new Symbol(symbolStreamTokenizer);
				if (newSymbol.getID() != null)
				{
					symbols.add((Object) newSymbol);
				}
				else
				{
					break;
				}
			}
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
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
