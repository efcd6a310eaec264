/*
 * Exposes an ordered sequence of part edges as an automation collection. Items are converted to
 * edge wrappers through the owning part session only when they are requested. Enumeration builds a
 * snapshot of the wrapped items, either as a .NET list or as a COM enum variant. Indexing checks
 * the range and raises custom automation exceptions for a bad index or a failed wrapping.
 */
using System;
using ValreVo;
using com.ms.com;
using com.ms.com.JCW;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using System.Collections;

namespace com.renvonix.automation
{

	/**
	 * The Class RenvonixEdges
	 */
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADEdges;")]
	public class RenvonixEdges : ValreVo.IADEdges
	{
		private RenvonixRoot root;
		private RenvonixPartSession session;
		/// <summary>
		/// The sequence holds underlying edges, not wrappers. Each access wraps them again through
		/// the session.
		/// </summary>
		private Sequence edges;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixEdges(RenvonixRoot root, RenvonixPartSession session, Sequence edges)
		{
			this.root = root;
			this.session = session;
			this.edges = edges;
		}

		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			return __IUnknown_Helper.AttemptQI(getAutoEnum());
		}

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			// The snapshot is taken when enumeration starts, so later changes to the sequence are
			// not seen by that enumerator.
			ArrayList List = new ArrayList(edges.size());
			for (java.util.Enumeration enumeration = edges.elements(); enumeration.hasMoreElements(); )
			{
				List.Add(session.getAutomationWrapper(enumeration.nextElement()));
			}
			
			return List.GetEnumerator();
		}

		public virtual int get_Count()
		{
			// A null sequence counts as empty.
			return ((edges) != null ? edges.size() : 0);
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			return getAutoEnum();
		}

		public virtual ValreVo.IADEdge Item(int index)
		{
			ValreVo.IADEdge RetVal = null;
			// While the session is invalid, null is returned with no index check and no exception.
			if (session.isSessionValid())
			{
				// Valid indexes run from 0 to size - 1. With three edges, index 3 or -1 throws.
				if (index < 0 || index >= edges.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220986);
				}
				try
				{
					RetVal = (RenvonixEdge) session.getAutomationWrapper(edges.at(index));
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(e);
				}
				// If wrapping fails or yields null, the caller gets a separate exception instead
				// of a null edge.
				if (RetVal == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220976);
				}
			}
			return RetVal;
		}

		public virtual ValreVo.IADPartSession get_Session()
		{
			ValreVo.IADPartSession ret;
			if (session.isSessionValid())
			{
				ret = session;
			}
			else
			{
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// The COM enumerator is filled with wrappers up front, in sequence order.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
			com.fenvovio.jgl.Array autoContainer = new com.fenvovio.jgl.Array();
			for (java.util.Enumeration enumeration = edges.elements(); enumeration.hasMoreElements(); )
			{
				autoContainer.add(session.getAutomationWrapper(enumeration.nextElement()));
			}
			
			return new EnumVariant(autoContainer);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		int ValreVo.IADEdges.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADEdges.Enum { get { return get_Enum(); } }
		ValreVo.IADPartSession ValreVo.IADEdges.Session { get { return get_Session(); } }
	}

}
