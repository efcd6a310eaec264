/*
 * Keeps a set of Symbol entries sorted by their symbol text and finds one by text with a binary
 * search. The constructor sorts the given entries with SymbolPredicate's less-than test and copies
 * the result into sortedSymbols. lookup then upper-cases the query before comparing, so it finds
 * only entries whose stored text equals the upper-cased form.
 */
namespace com.renvonix.database
{
	using System;
	
	using Array = com.fenvovio.jgl.Array;
	using Sequence = com.fenvovio.jgl.Sequence;
	using Sorting = com.fenvovio.jgl.algorithms.Sorting;
	using BinaryPredicate = com.fenvovio.jgl.BinaryPredicate;
	
	public class SymbolMap
	{
		/// <summary>
		/// Ascending by ordinal comparison of each entry's symbol text; lookup depends on this
		/// order.
		/// </summary>
		private Symbol[] sortedSymbols;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SymbolMap(Symbol[] symbols)
		{
			Array symbolsArray = new Array(symbols);
			Sorting.sort(symbolsArray, new SymbolMap.SymbolPredicate(this));

			int count = symbols.Length;

			// Every entry is kept, duplicates included; when two entries share the same text,
			// lookup may return either one.
			sortedSymbols = new Symbol[count];

			symbolsArray.copyTo(sortedSymbols);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual Symbol lookup(string symbol)
		{
			symbol = com.ms.vjsharp.lang.StringImpl.toUpperCase(symbol);
			int left = 0;
			int right = sortedSymbols.Length - 1;
			Symbol result;

			for (;;)
			{
				// left and right bound the part still to search and never cross. Example with five
				// entries A to E and query "d": it is upper-cased to "D", middle 2 is "C", compare
				// is above 0 so left becomes 3; middle 3 is "D" and is returned.
				int middle = left + ((right - left) >> 1);
				Symbol middleSymbol = sortedSymbols[middle];
				int compare = com.ms.vjsharp.lang.StringImpl.compareTo(symbol, middleSymbol.symbol);
				if (compare == 0)
				{
					result = middleSymbol;
					break;
				}
				
				if (left == right)
				{
					result = null;
					break;
				}
				
				// With only two entries left, middle equals left, so setting right to middle - 1
				// would drop below left; stepping left on by one checks the right entry next. For
				// example, left 3 and right 4 give middle 3.
				if (middle == left)
				{
					++left;
					continue;
				}
				
				if (compare > 0)
				{
					left = middle + 1;
				}
				else
				{
					right = middle - 1;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Returns the shallow copy made by the base MemberwiseClone, which shares sortedSymbols
		/// with this map.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			object thisCloned = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object clone;
			clone = base.MemberwiseClone();
			return clone;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			string description;
			description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return description;
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SymbolPredicate:BinaryPredicate
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SymbolMap outerMap;
			/// <summary>
			/// True only when the left text sorts strictly before the right text, which is the
			/// less-than test the sort needs; equal texts give false.
			/// </summary>
			public virtual bool execute(System.Object left, System.Object right)
			{
				bool result;
				Symbol leftSymbol = (Symbol) left;
				Symbol rightSymbol = (Symbol) right;
				result = (com.ms.vjsharp.lang.StringImpl.compareTo(leftSymbol.symbol, rightSymbol.symbol) < 0);
				return result;
			}
			
			public SymbolPredicate(SymbolMap outer)
			{
				outerMap = outer;
				if (outer == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				object thisCloned = com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone;
				clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				string description;
				description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return description;
			}
		}
	}
}
