// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
using System.Collections.Generic;

namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Sorts a sequence in place; the predicate tells whether its first argument comes before its second.</summary>
	public sealed class Sorting
	{
		private Sorting()
		{
		}

		public static void sort(Sequence sequence, BinaryPredicate comparator)
		{
			List<object> items = new List<object>(sequence.size());
			for (int i = 0; i < sequence.size(); i++)
			{
				items.Add(sequence.at(i));
			}
			object[] sorted = mergeSort(items.ToArray(), comparator);
			int index = 0;
			for (ForwardIterator position = sequence.start(); !position.atEnd(); position.advance())
			{
				position.put(sorted[index++]);
			}
		}

		/// <summary>A merge sort, so that a predicate that is not a strict order still ends.</summary>
		private static object[] mergeSort(object[] items, BinaryPredicate comparator)
		{
			if (items.Length < 2)
			{
				return items;
			}
			int middle = items.Length / 2;
			object[] left = mergeSort(items[..middle], comparator);
			object[] right = mergeSort(items[middle..], comparator);
			object[] merged = new object[items.Length];
			int l = 0, r = 0;
			for (int i = 0; i < merged.Length; i++)
			{
				merged[i] = r == right.Length || (l < left.Length && !comparator.execute(right[r], left[l])) ? left[l++] : right[r++];
			}
			return merged;
		}
	}
}
