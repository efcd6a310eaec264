using System;

namespace com.renvonix.ui.grid
{
	/// <summary> <code>ArrayEx</code> is a static class that contains helper
	/// methods for arrays.
	/// <p>
	/// In short: It helps me redimension arrays.<p>
	/// </summary>

	public class ArrayEx
	{

		/// This static method inserts a number of items at pos
		public static System.Object[] insert(System.Object[] objects, int pos, int numItems)
		{
			// Requires 0 <= pos <= length. New slots are null; e.g. length 3, pos 1, numItems 2
			// gives [a,null,null,b,c].
			System.Object[] newObjects = newArray(objects, objects.Length + numItems);
			System.Array.Copy(objects, 0, newObjects, 0, pos);
			System.Array.Copy(objects, pos, newObjects, pos + numItems, objects.Length - pos);
			return newObjects;
		} // insert(...)

		/// This static method removes a number of items at startPos .. endPos
		public static System.Object[] remove(System.Object[] objects, int startPos, int endPos)
		{
			// Both ends are inclusive: removing 1..2 from 5 items leaves 3 items.
			System.Object[] newObjects = newArray(objects, objects.Length - (endPos - startPos + 1));
			// Copy 0..newStart - 1
			System.Array.Copy(objects, 0, newObjects, 0, startPos);
			// Copy oldEnd+1..end - 1
			System.Array.Copy(objects, endPos + 1, newObjects, startPos, objects.Length - endPos - 1);
			return newObjects;
		} // remove(...)

		/// This static method redimensions an array,
		/// JDK 1.0.2 style: creates a new array, copies all old objects
		/// to the new array and returns it.
		public static System.Object[] redimension(System.Object[] objects, int newLength)
		{
			// Same length returns the same instance, not a copy, so callers may share it.
			if(newLength == objects.Length)
				return objects;
			System.Object[] newObjects = newArray(objects, newLength);
			// Shrinking drops trailing items; growing leaves the new tail null.
			System.Array.Copy(objects, 0, newObjects, 0, System.Math.Min(newLength, objects.Length));
			return newObjects;
		} // redimension(...)

		/// Returns a new array with the same type as objects.
		private static System.Object[] newArray(System.Object[] objects, int newLength)
		{
			// Keeps the runtime element type so callers can cast the result back to the specific
			// array type.
			return (System.Object[])System.Array.CreateInstance(objects.GetType().GetElementType(), newLength);
		} // newArray(...)


		/// Moves item in array from curPos to newPos.
		public static void  moveItem(System.Object[] objects, int curPos, int newPos)
		{
			if(curPos == newPos)
				return;
			System.Object temp = objects[curPos];
			// Moving forward shifts the items after curPos left by one; moving back shifts
			// newPos..curPos-1 right by one.
			int fromStart = ((curPos<=newPos)?(curPos+1):newPos);
			int toStart = ((curPos<=newPos)?curPos:newPos+1);
			// Example: curPos 1, newPos 4 copies 3 items from 2 to 1, then puts the item at 4.
			int l = System.Math.Abs(curPos - newPos);
			System.Array.Copy(objects, fromStart, objects, toStart, l);
			objects[newPos] = temp;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} // MemberwiseClone()

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} // ToString()
	} // com.renvonix.ui.grid.ArrayEx
} // end of namespace com.renvonix.ui.grid
