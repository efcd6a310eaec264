/*
 * Sorts an int range in place by recursive quicksort. Each range is partitioned around a pivot at
 * a random offset from left, chosen through MathEx.random, and the sort recurses on each side of
 * the returned pivot index.
 */
using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;


namespace com.renvonix.ui.grid
{
    /**
     * Quick sort.
     */
    public class Sorter
    {
        public static void  quickSort(int[] array)
        {
            quickSort(array, 0, array.Length - 1);
        }
        public static void  quickSort(int[] array, int left, int right)
        {
            if (left < right)
            {
                int pivot = partition(array, left, right);
                quickSort(array, left, pivot - 1);
                quickSort(array, pivot + 1, right);
            }
        }
        private static int  partition(int[] array, int left, int right)
        {
            int p = left + MathEx.random(right - left);
            int pivot = array[p];
            // The pivot value is kept in a variable and array[left] is copied into its slot, which
            // frees slot left for the final swap.
            array[p] = array[left];

            int l = left + 1;
            int r = right;
            while (true)
            {
                bool moveLeft = true;
                bool moveRight = true;
                while (moveLeft || moveRight)
                {
                    if (moveLeft && array[l] < pivot && l < r)
                    {
                        l ++;
                    }
                    else
                    {
                        moveLeft = false;
                    }
                    if (moveRight && array[r] > pivot && r >= l)
                    {
                        r --;
                    }
                    else
                    {
                        moveRight = false;
                    }
                }
                // Once the scans meet, the value at r moves to slot left and the pivot takes r.
                // Example: [5,2,8,1] with offset 0 swaps 8 and 1, ends as [1,2,5,8] and returns 2.
                if (l >= r)
                {
                    array[left] = array[r];
                    array[r] = pivot;
                    return r;
                }
                else
                {
                    int t = array[l];
                    array[l] = array[r];
                    array[r] = t;
                    l ++;
                    r --;
                }
            }
        }
    }
}
