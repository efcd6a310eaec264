/*
 * Records the chain of occurrences from an assembly root down to a given occurrence, ordered root
 * first, and exposes it as an automation collection. The constructor walks the ParentOccurrence
 * links once, so the path is fixed at construction and every accessor reads the stored sequence.
 * Item looks up by zero-based position or by case-insensitive name. It raises an error, rather
 * than returning null, when nothing matches.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using ValreVo;
using com.fenvovio.jgl;
using java.lang;
using java.util;
using com.renvonix.utils;

namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixAssemblyPath : com.ms.com.IUnknown, IADAssemblyPath
	{
		/// <summary>
		/// Holds the root at index 0 and the occurrence given to the constructor at the back.
		/// </summary>
		private Sequence occurrences = null;

		/// <summary>
		/// For C, whose parent is B, whose parent is the root A, pushing each to the front yields
		/// [A, B, C]. A null occurrence gives an empty path.
		/// </summary>
		public RenvonixAssemblyPath(IADOccurrence occurrence)
		{
			occurrences = new com.fenvovio.jgl.Array();
			while (occurrence != null)
			{
				occurrences.pushFront(occurrence);
				occurrence = occurrence.ParentOccurrence;
			}
		}

		/// <summary>
		/// Searches linearly by each occurrence's own NestLevel rather than its position and
		/// returns the first match, or null if none matches.
		/// </summary>
		public virtual IADOccurrence getItemOfNestLevel(int nestLevel)
		{
			IADOccurrence rc = null;
			Enumeration enumeration = occurrences.elements();
			while (enumeration.hasMoreElements())
			{
				IADOccurrence occ = (IADOccurrence) enumeration.nextElement();
				if (occ.NestLevel == nestLevel)
				{
					rc = occ;
					break;
				}
			}
			
			return rc;
		}

		/// <summary>
		/// Returns index 1, the first level below the root: [A, B, C] gives B, and a path of one or
		/// zero entries gives null.
		/// </summary>
		public virtual IADOccurrence getFirstOccurrence()
		{
			IADOccurrence rc = null;
			rc = (occurrences.size() <= 1) ? null : (IADOccurrence) occurrences.at(1);

			return rc;
		}

		/// <summary>
		/// Returns the deepest occurrence, the one passed to the constructor: C for [A, B, C], or
		/// null when the path is empty.
		/// </summary>
		public virtual IADOccurrence getLastOccurrence()
		{
			IADOccurrence rc = null;
			rc = (occurrences.size() <= 0) ? null : (IADOccurrence) occurrences.back();

			return rc;
		}

		/// <summary>
		/// Returns the top of the chain: A for [A, B, C], or null when the path is empty.
		/// </summary>
		public virtual IADOccurrence getRootOccurrence()
		{
			IADOccurrence rc = null;
			rc = (occurrences.size() <= 0) ? null : (IADOccurrence) occurrences.front();

			return rc;
		}

		#region IADAssemblyPath methods
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			EnumVariant enumerator = this.getAutoEnum();
			com.ms.com.IUnknown rc = com.ms.com.JCW.__IUnknown_Helper.AttemptQI(enumerator);

			return rc;
		}

		public virtual IEnumerator GetEnumerator()
		{
			// Returns an IEnumerator for the entire collection.
			System.Collections.ArrayList list = new System.Collections.ArrayList(occurrences.size());
			Enumeration enumeration = occurrences.elements();
			while (enumeration.hasMoreElements())
			{
				list.Add(enumeration.nextElement());
			}

			IEnumerator rc = list.GetEnumerator();
            return rc;
		}

		public virtual int get_Count()
		{
			int rc = occurrences.size();

            return rc;
		}

		public virtual DIEnum get_Enum()
		{
			EnumVariant enumerator = this.getAutoEnum();

            return enumerator;
		}

		/// <summary>
		/// An integer index outside 0 to Count-1 raises the out-of-range custom error. A string is
		/// compared with each occurrence's Name ignoring case, and the first hit wins. Any other
		/// type raises a second custom error, and no match raises a third. A null vIndex fails at
		/// GetType.
		/// </summary>
		public virtual IADOccurrence Item(object vIndex)
		{
			bool allowCI = true;
			IADOccurrence rc = null;
			int index = -1;

			Type argType = vIndex.GetType();
			switch (Type.GetTypeCode(argType))
			{
				case TypeCode.Int16:
					/* add any countable types to this list */
				case TypeCode.Int32:
					// Both widths are converted from the boxed value; indexes count from the root
					// at zero.
					index = System.Convert.ToInt32(vIndex);

					// is it out of range
					if (index < 0 || index >= (occurrences.size()))
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220986);
					}

					rc =  (IADOccurrence) occurrences.at(index);
					break;

				case TypeCode.String:
					string key = (string) vIndex;
					try
					{
						Enumeration enumeration = occurrences.elements();
						while (enumeration.hasMoreElements())
						{
							IADOccurrence occ = (IADOccurrence) enumeration.nextElement();
							// Because allowCI is true, this holds exactly when the names are equal
							// ignoring case.
							if (string.Equals(key, occ.Name, StringComparison.OrdinalIgnoreCase) == allowCI)
							{
								rc = occ;
								break;
							}
						}
					}
					catch(System.Exception ex)
					{
						Throwable jex;
						ExceptionMap.getSingleton().handleException(jex = ThrowableWrapper.wrapThrowable(ex));
					}

					break;

				default:
					throw ExceptionMap.getSingleton().getCustomException(-2147220987);
			}

			if (rc == null)
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220982);
			}
			return rc;
		}
		#endregion


		/// <summary>
		/// Copies the occurrences into a fresh array, so the enumerator works on its own list
		/// rather than the stored sequence.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
				com.fenvovio.jgl.Array occurrenceList = new com.fenvovio.jgl.Array();
				Enumeration enumeration = occurrences.elements();
				while (enumeration.hasMoreElements())
				{
					occurrenceList.add(enumeration.nextElement());
				}

				EnumVariant rc = new EnumVariant(occurrenceList);
                return rc;
		}
		/// <summary>
		/// Explicit interface properties that forward to get_Count and get_Enum.
		/// </summary>
		int ValreVo.IADAssemblyPath.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADAssemblyPath.Enum { get { return get_Enum(); } }
	}
}
