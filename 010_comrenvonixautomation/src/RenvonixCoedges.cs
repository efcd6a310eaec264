/*
 * Presents a sequence of coedge topology references as a COM automation collection. It offers a
 * count, indexed access and three enumeration paths: get_NewEnum, get_Enum and GetEnumerator. Each
 * enumeration walks the sequence when called, maps every element to its automation wrapper through
 * the session and builds a fresh array. A later change to the sequence is therefore not seen by an
 * enumerator that already exists.
 */
using ValreVo;
using Enumeration = java.util.Enumeration;
using System.Collections;

namespace com.renvonix.automation
{
	/** @com.interface(iid="{FDEB725D-F61A-41BB-97FD-C0BAE905E5F8}", thread="Apartment", type="Dual")
		*/
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class RenvonixCoedges : IADCoedges
	{
		private RenvonixRoot root;
		private RenvonixPartSession session;
		/// <summary>
		/// get_Count treats a null sequence as empty.
		/// </summary>
		private com.fenvovio.jgl.Sequence coedges;
		public RenvonixCoedges(RenvonixRoot root, RenvonixPartSession session, com.fenvovio.jgl.Sequence coedges)
		{
			this.root = root;
			this.session = session;
			this.coedges = coedges;
		}
		/** @com.method(vtoffset=1000, dispinterface="DISPATCH_METHOD | DISPATCH_PROPERTYGET", dispid="DISPID_NEWENUM")
			*/
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			RenvonixCoedges me = this;
			// Takes the EnumVariant from getAutoEnum and queries it for IUnknown, which is the
			// form the COM new-enum member returns.
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(me.getAutoEnum());
		}
		/** @com.method(vtoffset=1000, dispid="DISPID_NEWENUM", name="GetEnumerator")
			*/
		public virtual IEnumerator GetEnumerator()
		{
			// Capacity is preset to the sequence size, and each element is replaced by its session
			// wrapper before enumeration starts.
			ArrayList arr = new ArrayList(coedges.size());
			Enumeration elements = coedges.elements();
			while (elements.hasMoreElements())
			{
				arr.Add(session.getAutomationWrapper(elements.nextElement()));
			}
			return arr.GetEnumerator();
		}
		/** @com.method(vtoffset=3, dispid=1000, name="get_Count", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual int get_Count()
		{
			// A null sequence counts as 0 items.
			return coedges != null ? coedges.size() : 0;
		}
		/** @com.method(vtoffset=4, dispid=1001, name="get_Enum", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual DIEnum get_Enum()
		{
			RenvonixCoedges me = this;
			return me.getAutoEnum();
		}
		/** @com.method(vtoffset=5, dispid=1003, name="Item", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADCoedge Item(int index)
		{
			RenvonixCoedge coedge = null;
			// When the session is invalid, no range check is done and null is returned.
			if (session.isSessionValid())
			{
				// Valid indexes are 0 to size minus 1. For a sequence of 3, index 3 or -1 raises
				// the custom exception for this code.
				if (index < 0 || index >= coedges.size())
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)0x80040206));
				try
				{
					// Reads the element at the index and casts its session wrapper to
					// RenvonixCoedge; a failed cast or lookup goes to ExceptionMap.
					coedge = (RenvonixCoedge)session.getAutomationWrapper(coedges.at(index));
				}
				catch (System.Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
				// If handleException returns, or the session gives no wrapper, coedge is still
				// null and a second custom exception is raised instead of returning null.
				if (coedge == null)
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)0x80040210));
			}
			return coedge;
		}
		/** @com.method(vtoffset=6, dispid=1002, name="get_Session", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADPartSession get_Session()
		{
			return session;
		}
		private EnumVariant getAutoEnum()
		{
			// Builds a snapshot array of wrappers for the EnumVariant, which both get_NewEnum and
			// get_Enum use.
			com.fenvovio.jgl.Array arr = new com.fenvovio.jgl.Array();
			Enumeration elements = coedges.elements();
			while (elements.hasMoreElements())
			{
				arr.add(session.getAutomationWrapper(elements.nextElement()));
			}
			return new EnumVariant(arr);
		}
		/**
		 * Clone method comment.
		 * @com.method(vtoffset=1000)
		 *
		 * @com.exclude
		 *
		 * @com.register ( clsid=3CCC22FD-864B-4D27-B032-DFD45399B9F1, typelib=B5D65692-0093-4E8E-9429-821A487E34A4 )
		 */
		public new virtual object MemberwiseClone()
		{
			// Calls ObjectImpl.clone and discards its result, then returns a shallow copy that
			// shares root, session and the sequence.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/**
		 * toString method comment.
		 */
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Explicit IADCoedges properties forward to the get_ methods.
		/// </summary>
		int ValreVo.IADCoedges.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADCoedges.Enum { get { return get_Enum(); } }
		ValreVo.IADPartSession ValreVo.IADCoedges.Session { get { return get_Session(); } }
	}
}
