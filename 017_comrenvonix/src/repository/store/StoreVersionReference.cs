/*
 * Holds a readonly pair of item reference and version number, and defines equality, hashing and a
 * bracketed text form over both.
 */
using System;

namespace com.renvonix.repository.store
{
	
	
	public sealed class StoreVersionReference:StoreObjectReference
	{
		private readonly StoreItemReference itemReference;
		private readonly int versionNumber;
		
		public StoreVersionReference(StoreItemReference itemReference, int versionNumber)
		{
			
			this.itemReference = itemReference;
			this.versionNumber = versionNumber;
		}
		public override bool Equals(System.Object that)
		{
			StoreVersionReference thatVersionRef;
			
			if (!(that is StoreVersionReference))
				return false;
			thatVersionRef = (StoreVersionReference) that;
			// References are equal only when both the item references and the version numbers
			// match; any other type, or null, gives false.
			return thatVersionRef.itemReference.Equals(itemReference) && thatVersionRef.versionNumber == versionNumber;
		}

		public StoreItemReference getItemReference()
		{
			
			return itemReference;
		}

		public int getVersionNumber()
		{
			
			return versionNumber;
		}

		public override int GetHashCode()
		{
			
			// Sums the same two fields that Equals compares, so equal references hash alike; the
			// sum wraps on overflow in the default unchecked context.
			return itemReference.GetHashCode() + versionNumber;
		}
		
		public override System.String ToString()
		{
			System.String tmpString;
			// For an item whose text form is doc, version 3 gives doc[3].
			tmpString = new System.Text.StringBuilder().Append(itemReference.ToString() + '[').Append(versionNumber).ToString() + ']';
			return tmpString;
		}
	}
}
