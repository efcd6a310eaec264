/*
 * Keeps a growable int array with a separate count of used slots, appending at the end and
 * multiplying capacity by growFactor when full. getIntArray copies the used part, while
 * getRawIntArray hands out the buffer itself, whose length can exceed size(). Sorting and
 * duplicate removal work in place on the first count entries through Sorter.
 */
using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;
using java.io;


namespace com.renvonix.ui.grid
{
    /**
     * A resizable array of ints.  This class has better performance than java.util.Vector
     * because it does not copy wrapper objects.  It can also return the raw int array, avoiding
     * the extra array copy in getIntArray.
     */
    public class Ints
    {
        private		int[]		buffer;
        private		int		    count;
        private     int growFactor = 2;

        public Ints()
        {
            buffer = new int[10];
        }
        public Ints(int initialSize)
        {
            buffer = new int[initialSize];
        }
        [JavaFlags(17)]
        public void  add(int x)
        {
            if (count >= buffer.Length)
            {
                // A zero-length buffer, from Ints(0) or clear(0), grows to 1, because multiplying
                // 0 would never make room.
                int[] newBuf = new int[buffer.Length == 0 ? 1 : buffer.Length * growFactor];
                java.lang.System.arraycopy(buffer, 0, newBuf, 0, buffer.Length);
                buffer = newBuf;
            }
            buffer[count++] = x;
        }
        public virtual void  clear()
        {
            buffer = new int[10];
            count = 0;
        }
        [JavaFlags(17)]
        public void  clear(int initialSize)
        {
            buffer = new int[initialSize];
            count = 0;
        }
        public virtual  int[] getIntArray()
        {
            int[] nums = new int[count];
            java.lang.System.arraycopy(buffer, 0, nums, 0, count);
            return nums;
        }
        public virtual  int[] getRawIntArray()
        {
            // Callers share this array: entries from size() onward are leftovers, and an add that
            // grows replaces buffer, so the returned reference no longer sees new values.
            return buffer;
        }
        public virtual void  trim()
        {
            int[] newBuf = new int[count];
            java.lang.System.arraycopy(buffer, 0, newBuf, 0, count);
            buffer = newBuf;
        }
        public virtual  int getGrowFactor()
        {
            return growFactor;
        }
        public virtual void  setGrowFactor(int growFactor)
        {
            // Factors of 1 or less are ignored because the buffer would then not grow.
            if (growFactor > 1)
            {
                this.growFactor = growFactor;
            }
        }
        [JavaFlags(17)]
        public int size()
        {
            return count;
        }
        public virtual void  sort()
        {
            Sorter.quickSort(buffer, 0, count - 1);
        }
        public virtual void  sortAndRemoveDuplicates()
        {
            sort();
            // i marks the last kept value and each new value at j is copied to i+1. Example:
            // sorted [1,1,2,3,3] becomes [1,2,3] in front with remove 2, so count goes from 5 to
            // 3.
            int i = 0;
            int remove = 0;
            for (int j = 1; j < count; j++)
            {
                if (buffer[i] != buffer[j])
                {
                    buffer[++i] = buffer[j];
                }
                else
                {
                    remove++;
                }
            }
            count -= remove;
        }
        public virtual int get(int index)
        {
            return buffer[index];
        }
    }
}
