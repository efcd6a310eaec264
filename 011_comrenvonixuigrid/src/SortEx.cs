/*
 * Sorts a range of records stably, using a quicksort that is not stable by itself. stableSort
 * first stamps each record's pos with its index and then quicksorts by the comparer. It then scans
 * for runs of neighbours the comparer calls equal and quicksorts each run again by pos, which puts
 * equal records back in their input order. partition serves both passes, and a flag chooses
 * whether it compares through the comparer or by pos.
 */
namespace com.renvonix.ui.grid
{
	public sealed class SortEx
	{
		
		public static void  stableSort(Record[] records, ICompareRecord comparer)
		{
			// An empty array gives a right of -1, so no loop or sort runs.
			stableSort(records, 0, records.Length - 1, comparer);
		}
		
		public static void  stableSort(Record[] records, int left, int right, ICompareRecord comparer)
		{
			for (int i = left; i <= right; i++)
			{
				// pos must be set before the first sort, because the second pass orders ties by
				// it.
				records[i].pos = i;
			}
			quickSort(records, left, right, comparer, true);
			
			int first = left;
			
			// For keys A, A, B: at i = 1, A differs from B, so indexes 0..1 are re-sorted by pos
			// and first becomes 2.
			for (int i = left; i < right; i++)
			{
				if (comparer.compare(records[i], records[i + 1]) != 0)
				{
					if (i - first > 0)
					{
						quickSort(records, first, i, comparer, false);
					}
					first = i + 1;
				}
			}
			
			// Closes the last run, which the loop never ends.
			if (right - first > 0)
			{
				quickSort(records, first, right, comparer, false);
			}
		}
		
		private static void  quickSort(Record[] records, int left, int right, ICompareRecord comparer, bool sortByValue)
		{
			if (left < right)
			{
				int pivot = partition(records, left, right, comparer, sortByValue);
				quickSort(records, left, pivot - 1, comparer, sortByValue);
				quickSort(records, pivot + 1, right, comparer, sortByValue);
			}
		}
		
		private static int partition(Record[] records, int left, int right, ICompareRecord comparer, bool sortByValue)
		{
			// The pivot record is held aside and records[left] fills its slot; the left slot is
			// filled from high at the end.
			int pivotValueIndex = left + MathEx.random(right - left);
			Record pivotValue = records[pivotValueIndex];
			records[pivotValueIndex] = records[left];
			int low = left + 1;
			int high = right;
			while (true)
			{
				bool movingLeft = true, movingRight = true;
				
				if (sortByValue)
				{
					while (movingLeft || movingRight)
					{
						if (movingLeft && comparer.compare(records[low], pivotValue) < 0 && low < high)
							low++;
						else
							movingLeft = false;
						if (movingRight && comparer.compare(records[high], pivotValue) > 0 && high >= low)
							high--;
						else
							movingRight = false;
					}
				}
				else
				{
					while (movingLeft || movingRight)
					{
						if (movingLeft && records[low].pos - pivotValue.pos < 0 && low < high)
							low++;
						else
							movingLeft = false;
						if (movingRight && records[high].pos - pivotValue.pos > 0 && high >= low)
							high--;
						else
							movingRight = false;
					}
				}
				
				// The pointers have crossed, so high is the pivot's final index.
				if (low >= high)
				{
					records[left] = records[high];
					records[high] = pivotValue;
					return high;
				}
				else
				{
					Record temp = records[low];
					records[low] = records[high];
					records[high] = temp;
					low++;
					high--;
				}
			}
		}
	}
}
