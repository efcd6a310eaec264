/*
 * Keeps a list of symbol libraries and looks up libraries, or symbols inside them, by ID, writing
 * to standard error whenever a lookup fails. The constructor prepares a stream tokenizer through
 * setupStreamTokenizer, and symbolFileName holds the starting file name.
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

	public partial class SymbolManager
	{
		private Sequence libraries;

		private string symbolFileName = "Symbols.sym";

		private StreamTokenizer symbolStreamTokenizer;

		public SymbolManager()
		{
			libraries = new Array();
			setupStreamTokenizer();
		}

		public virtual SymbolLibrary getLibrary(string libraryID)
		{
			Enumeration libraries = this.libraries.elements();
			while (libraries.hasMoreElements())
			{
				SymbolLibrary currentLibrary = (SymbolLibrary) libraries.nextElement();
				// Every pass marks the space character as whitespace on the shared tokenizer,
				// whether or not this library matches.
				symbolStreamTokenizer.whitespaceChars(32, 32);
				if (StringImpl.equals(currentLibrary.getID(), libraryID))
				{
					return currentLibrary;
				}
			}
			java.lang.System.err.println(new StringBuffer().append("No symbol library found with library id: ").append(libraryID).ToString());
			return null;
		}

		public virtual Sequence getLibraries()
		{
			return (Sequence) libraries.MemberwiseClone();
		}

		/// <summary>
		/// Only the first library with a matching ID is searched. A symbol that is found is looked
		/// up twice. A missing one makes the library print its own message and then this method
		/// prints another, so one miss writes two lines.
		/// </summary>
		public virtual Symbol getSymbol(string libraryID, string symbolID)
		{
			Enumeration libraries = this.libraries.elements();
			while (libraries.hasMoreElements())
			{
				SymbolLibrary currentLibrary = (SymbolLibrary) libraries.nextElement();
				if (StringImpl.equals(currentLibrary.getID(), libraryID))
				{
					if (currentLibrary.getSymbol(symbolID) != null)
					{
						return currentLibrary.getSymbol(symbolID);
					}
					break;
				}
			}
			java.lang.System.err.println(new StringBuffer().append("No symbol found in library ").append(libraryID).append(" with symbol id ").append(symbolID).ToString());
			return null;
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
