/*
 * Walks a jgl Sequence for COM clients in two ways: the IEnumVariant Next/Skip/Reset protocol and
 * the HasMoreElements/NextElement pair. Both share the one java.util.Enumeration held in enum1, so
 * the calls interleave, and an element taken by NextElement is not returned by Next. Reset
 * replaces the enumeration with a fresh one from the stored list, which restarts at the first
 * element. Clone always throws.
 */
#pragma warning disable 1591

namespace com.renvonix.automation
{
	
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;com/ms/com/IEnumVariant;ValreVo/DIEnum;com/ms/vjsharp/com/ICOMAccessable;")]
	public class EnumVariant : com.ms.com.IUnknown, com.ms.com.IEnumVariant, ValreVo.DIEnum, com.ms.vjsharp.com.ICOMAccessable
	{
		private com.fenvovio.jgl.Sequence list;
		private java.util.Enumeration enum1;
		
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public EnumVariant(com.fenvovio.jgl.Sequence list)
		{
			// The list is kept so Reset can start a new enumeration; a null list throws on the
			// elements() call.
			this.list = list;
			enum1 = list.elements();
		}
		
		public virtual com.ms.com.IEnumVariant Clone()
		{
			throw new com.ms.com.ComFailException(-2147467263);
		}
		
		public virtual void Next(int numItems, com.ms.com.Variant[] items, int[] numFetched)
		{
			// Without a numFetched array only single-item requests are allowed; a request for more
			// than one throws ComFailException.
			if (numFetched != null)
			{
				numFetched[0] = 0;
			}
			else
			{
				bool isMultiple = numItems > 1;
				if (isMultiple)
				{
					throw new com.ms.com.ComFailException();
				}
			}
			
			int fetchedCount;
			// items must hold at least numItems slots. For example, numItems 3 with two elements
			// left fills items[0] and items[1], sets numFetched[0] to 2, then throws
			// ComSuccessException to report the short read.
			for (fetchedCount = 0; fetchedCount < numItems && enum1.hasMoreElements(); fetchedCount++)
			{
				com.ms.com.Variant variant = new com.ms.com.Variant(enum1.nextElement());
				items[fetchedCount] = variant;
			}
			
			bool reportsCount = numFetched != null;
			if (reportsCount)
			{
				numFetched[0] = fetchedCount;
			}
			
			bool fetchedFewer = fetchedCount < numItems;
			if (fetchedFewer)
			{
				throw new com.ms.com.ComSuccessException();
			}
		}
		
		public virtual void Reset()
		{
			enum1 = list.elements();
		}
		
		public virtual void Skip(int numItems)
		{
			// numItems is decremented before hasMoreElements is tested, so it reaches -1 only when
			// every requested element was skipped. For example, 2 requested with 1 left stops at 0
			// and throws ComSuccessException.
			while (numItems-- > 0 && enum1.hasMoreElements())
			{
				enum1.nextElement();
			}
			
			bool notAllSkipped = numItems >= 0;
			if (notAllSkipped)
			{
				throw new com.ms.com.ComSuccessException();
			}
		}
		
		public virtual bool HasMoreElements()
		{
			return enum1.hasMoreElements();
		}
		
		public virtual object NextElement()
		{
			object result;
			if (enum1.hasMoreElements())
			{
				result = enum1.nextElement();
			}
			else
			{
				// Past the end, this throws the exception that ExceptionMap returns for a fixed
				// code instead of returning null.
				throw ExceptionMap.getSingleton().getCustomException(-2147220715);
			}
			
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new EnumVariant_NCW(this);
			}
			
			return _ncw_obj;
		}
	}
}
