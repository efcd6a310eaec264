/*
 * Records the typed sublinks between one pair of web objects, objectA and objectB, as rows of an
 * IntMatrix whose three columns hold link class ID, direction and qualifier. A row is found by
 * class ID and direction together: setLink overwrites or appends it, while getLinkQualifier,
 * removeLink and setLinkQualifier raise ObjectWebException error 3 through assert when it is
 * missing. Directions are stored relative to objectA, and fillInSubLinks turns them into TO or
 * FROM as seen from either end. A class-wide counter tracks how many links have been constructed.
 */
namespace com.renvonix.objectWeb
{
	using System;
	public sealed class ObjectLink:ObjectWebComponent
	{
		public const int TO = 0;
		public const int FROM = 1;
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int A_TO_B = 0;
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int B_TO_A = 1;
		private const int INDEX_CLASS = 0;
		private const int INDEX_DIRECTION = 1;
		private const int INDEX_QUALIFIER = 2;
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly WebObject objectA;
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly WebObject objectB;
		private static int instanceCount = 0;
		private readonly com.renvonix.utils.IntMatrix sublinks;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ObjectLink(WebObject objectA, WebObject objectB)
		{
			int dimensionCount = 2;
			if (dimensionCount < 0)
				throw new java.lang.NegativeArraySizeException();
			// Dimensions {0, 3} start the matrix with no rows and three columns, one per INDEX_
			// constant.
			int[] dimensions = new int[dimensionCount];
			dimensions[0] = 0;
			dimensions[1] = 3;
			sublinks = new com.renvonix.utils.IntMatrix(dimensions, 4);
			{
				// Locking the class object keeps concurrent constructors from losing increments of
				// the shared counter.
				lock (java.lang.Class.FromType(typeof(ObjectLink)))
				{
					ObjectLink.instanceCount++;
				}
			}
			this.objectA = objectA;
			this.objectB = objectB;
		}
		public static int getInstanceCount()
		{
			int currentCount = instanceCount;
			return currentCount;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool doesLinkExist(int linkClassID, int direction)
		{
			bool linkExists = indexOfSublink(linkClassID, direction) != -1;
			return linkExists;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void fillInSubLinks(WebObject withRespectTo, int[] linkClassIDs, int[] linkDirections, int[] linkQualifiers)
		{
			// Any object other than objectA is treated as the B side. Example: seen from objectB,
			// parms is B_TO_A (1), so a row stored as B_TO_A yields 0 and one stored as A_TO_B
			// yields 1.
			int parms = (withRespectTo.Equals(objectA)) ? ObjectLink.A_TO_B : ObjectLink.B_TO_A;
			
			// Rows are read by the same index i for as many entries as linkClassIDs has, so that
			// array should be no longer than getSublinkCount() and the other two arrays at least
			// as long.
			for (int i = 0; i < linkClassIDs.Length; i++)
			{
				{
					linkClassIDs[i] = sublinks.at(i, INDEX_CLASS); // Never varies.
					// Direction is 0 when the direction column equals the side constant, otherwise 1.
					linkDirections[i] = (sublinks.at(i, INDEX_DIRECTION) == parms) ? 0 : 1;
					linkQualifiers[i] = sublinks.at(i, INDEX_QUALIFIER);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getSublinkCount()
		{
			int sublinkCount = sublinks.length();
			return sublinkCount;
		}

        [com.ms.vjsharp.cor.JavaFlags(0)]
		public int[] getABLinkClassIDs()
		{
			// Two passes: class IDs of rows whose direction column is A_TO_B go into a buffer
			// sized for every row, then the first numLinks are copied into an exact-size result,
			// which is empty when no row matches.
			int numLinks = 0;
			int[] links1;
			int i0 = 0;
			int length0 = sublinks.length();
			if (length0 < 0)
				throw new java.lang.NegativeArraySizeException();
			links1 = new int[length0];
			while (i0 < sublinks.length())
			{
				if (sublinks.at(i0, INDEX_DIRECTION) == A_TO_B)
				{
                    links1[numLinks] = sublinks.at(i0, INDEX_CLASS);
                    numLinks++;
				}
				i0++;
			}
			int[] links2;
			int i1 = 0;
			int length1 = numLinks;
			if (length1 < 0)
				throw new java.lang.NegativeArraySizeException();
			links2 = new int[length1];
			while (i1 < numLinks)
			{
				links2[i1] = links1[i1];
				i1++;
			}
			int[] selectedIDs = links2; 
			return selectedIDs;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int[] getBALinkClassIDs()
		{
			// Same two-pass filter as getABLinkClassIDs, keeping rows stored as B_TO_A.
			int numLinks = 0;
			int[] links1;
			int i0 = 0;
			int length0 = sublinks.length();
			if (length0 < 0)
				throw new java.lang.NegativeArraySizeException();
			links1 = new int[length0];
			while (i0 < sublinks.length())
			{
				if (sublinks.at(i0, INDEX_DIRECTION) == B_TO_A)
				{
                    links1[numLinks] = sublinks.at(i0, INDEX_CLASS);
                    numLinks++;
				}
				i0++;
			}
			int[] links2;
			int i1 = 0;
			int length1 = numLinks;
			if (length1 < 0)
				throw new java.lang.NegativeArraySizeException();
			links2 = new int[length1];
			while (i1 < numLinks)
			{
				links2[i1] = links1[i1];
				i1++;
			}
			int[] selectedIDs = links2; 
			return selectedIDs;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public int getLinkQualifier(int linkClassID, int direction)
		{
			int index = indexOfSublink(linkClassID, direction);
			assert(index != -1, "getLinkQualifier", 3);
			int qualifier = sublinks.at(index, INDEX_QUALIFIER);
			return qualifier;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public int removeLink(int linkClassID, int direction)
		{
			int index = indexOfSublink(linkClassID, direction);
			assert(index != -1, "removeLink", 3);
			int oldQualifier = sublinks.at(index, INDEX_QUALIFIER);
			sublinks.remove(index);
			return oldQualifier;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setLink(int linkClassID, int direction, int linkQualifier)
		{
			int index = indexOfSublink(linkClassID, direction);
			// A new row is appended by growing the matrix by one; an existing row keeps its place
			// and is overwritten, so each class and direction pair occupies at most one row.
			if (index == -1)
			{
				index = sublinks.length();
				sublinks.setLength(index + 1);
			}
			sublinks.set(index, INDEX_CLASS, linkClassID);
			sublinks.set(index, INDEX_DIRECTION, direction);
			sublinks.set(index, INDEX_QUALIFIER, linkQualifier);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public int setLinkQualifier(int linkClassID, int direction, int mask, int value)
		{
			int index = indexOfSublink(linkClassID, direction);
			assert(index != -1, "setLinkQualifier", 3);
			int newQualifier = sublinks.at(index, INDEX_QUALIFIER);
			// Only bits set in mask change: value is cut to the mask, the old bits under the mask
			// are cleared (mask ^ -1 is its complement) and the two are merged. Example: old 0xA2,
			// mask 0x0F, value 0x35 gives 0xA0 | 0x05 = 0xA5.
			value &= mask;
			newQualifier &= mask ^ -1;
			newQualifier |= value;
			sublinks.set(index, INDEX_QUALIFIER, newQualifier);
			return newQualifier;
		}
		/// <summary>
		/// Linear scan returning the first row that matches both class ID and direction, or -1 when
		/// none does.
		/// </summary>
		private int indexOfSublink(int linkClassID, int direction)
		{
			int sublinkIndex;
			for (int i = 0; i < sublinks.length(); i++)
			{
				if (sublinks.at(i, INDEX_CLASS) == linkClassID && sublinks.at(i, INDEX_DIRECTION) == direction)
				{
					sublinkIndex = i;
					return sublinkIndex;
				}
			}
			sublinkIndex = -1;
			return sublinkIndex;
		}
	}
}
