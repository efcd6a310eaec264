/*
 * Describes one pass over a table's rows for a client, optionally narrowed by index lookups.
 * Callers first record value hash codes per column through addValueHashCode. prepareForIndexing
 * then asks the table manager's Index for each column's candidate row positions and merges them
 * into one ascending set. getNextRow hands this iterator to TableManager.getNextRow.
 * getCurrentIndexPosition walks that candidate set one position per call, or returns the position
 * last stored with setCurrentIndexPosition when no candidate set exists.
 */
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.database
{
	public sealed class RowIterator
	{
		[JavaFlags(16)]
		public readonly DatabaseClient client;

		private readonly TableManager tableManager;

		private readonly bool includeTransactionData;

		/// <summary>
		/// Maps an Integer column index to an Array of distinct Long hash codes; stays null until
		/// the first addValueHashCode call.
		/// </summary>
		private HashMap indexColumnMap;

		/// <summary>
		/// Union of candidate row positions from every indexed column, ordered ascending by
		/// AscendingLongPredicate; null unless prepareForIndexing has run.
		/// </summary>
		private OrderedSet possibleRows;

		private int possibleIndex;

		private long currentIndexPosition;

		/// <summary>
		/// Enumeration over possibleRows, created lazily on the first getCurrentIndexPosition call
		/// and never reset afterwards.
		/// </summary>
		private java.util.Enumeration position;

		[JavaFlags(0)]
		public RowIterator(DatabaseClient client, TableManager tableManager, bool includeTransactionData)
		{
			this.client = client;
			this.tableManager = tableManager;
			this.includeTransactionData = includeTransactionData;
		}

		[JavaFlags(0)]
		public void addValueHashCode(int columnIndex, long valueHashCode)
		{
			// The map and each column's Array are created on first use; a hash code already
			// recorded for the same column is not added twice.
			bool noColumnMap = indexColumnMap == null;
			if (noColumnMap)
			{
				indexColumnMap = new HashMap();
			}
			Integer key = new Integer(columnIndex);
			Array objToPut = (Array) indexColumnMap.get(key);
			bool isNewColumn = objToPut == null;
			if (isNewColumn)
			{
				objToPut = new Array();
				indexColumnMap.put(key, objToPut);
			}
			Long hashValue = new Long(valueHashCode);
			bool isNewHash = !objToPut.contains(hashValue);
			if (isNewHash)
			{
				objToPut.add(hashValue);
			}
		}

		[JavaFlags(0)]
		public long getCurrentIndexPosition()
		{
			// With a candidate set, every call consumes one position, so two calls advance twice.
			// Once the set is exhausted the result becomes -1 if transaction data is included;
			// otherwise the last candidate keeps being returned.
			bool hasPossibleRows = possibleRows != null;
			if (hasPossibleRows)
			{
				bool notStarted = position == null;
				if (notStarted)
				{
					position = possibleRows.elements();
				}
				bool hasMore = position.hasMoreElements();
				if (hasMore)
				{
					currentIndexPosition = ((Long)position.nextElement()).longValue();
				}
				else
				{
					bool transactionDataIncluded = includeTransactionData;
					if (transactionDataIncluded)
					{
						currentIndexPosition = -1L;
					}
				}
			}
			return currentIndexPosition;
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public Row getNextRow()
		{
			return this.tableManager.getNextRow(this);
		}

		[JavaFlags(0)]
		public object getTransactionData()
		{
			// Outside a transaction there is no per-table transaction data and null is returned.
			return this.client.inTransaction() ? this.client.getTransactionData(this.tableManager.identifier) : null;
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public void prepareForIndexing()
		{
			// addValueHashCode must have been called at least once before this, since
			// indexColumnMap is otherwise null.
			ForwardIterator enumeration = this.indexColumnMap.begin();
			while (!enumeration.atEnd())
			{
				Pair pair = (Pair)enumeration.get();
				int columnIndex = ((Integer)pair.first).intValue();
				Array columnMap = (Array)pair.second;
				Index index = this.tableManager.getIndex(this.client, columnIndex);
				Sequence matchingIndex = index.determinePossibleRows(columnMap);
				// Positions from all columns go into the same set, so the result is the union of
				// each column's matches, not their intersection.
				bool noPossibleRows = this.possibleRows == null;
				if (noPossibleRows)
				{
					this.possibleRows = new OrderedSet(new RowIterator.AscendingLongPredicate(this));
				}
				java.util.Enumeration matchingElements = matchingIndex.elements();
				while (matchingElements.hasMoreElements())
				{
					this.possibleRows.add(matchingElements.nextElement());
				}
				enumeration.advance();
			}
			Database.log("+++ limitIteration: possibleRows.length = " + this.possibleRows.size());
		}

		[JavaFlags(0)]
		public void setCurrentIndexPosition(long currentIndexPosition)
		{
			this.currentIndexPosition = currentIndexPosition;
		}

		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		public class AscendingLongPredicate : BinaryPredicate
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private RowIterator outer;

			/// <summary>
			/// Strict less-than on the long values gives an ascending order; equal values compare
			/// false both ways.
			/// </summary>
			public bool execute(object left, object right)
			{
				return ((Long)left).longValue() < ((Long)right).longValue();
			}

			public AscendingLongPredicate(RowIterator rowIterator)
			{
				this.outer = rowIterator;
			}
		}
	}
}
