/*
 * Presents a part's solid bodies to COM as an IADBodies collection over a jgl Sequence of engine
 * objects supplied at construction. Each access turns engine bodies into automation objects
 * through the part session's getAutomationWrapper, one at a time in Item or all at once when an
 * enumerator is built. Enumerators are therefore snapshots of the sequence taken at the moment
 * they are requested. Count treats a null sequence as zero bodies.
 */
#region Using directives

using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using System.Collections;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.com;
#endregion

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[JavaInterfacesAttribute("1;ValreVo/IADBodies;")]
	public class RenvonixBodies : ValreVo.IADBodies
	{

		private RenvonixRoot root;

		private RenvonixPartSession session;

		/// <summary>
		/// Holds engine bodies, not wrappers, and is kept by reference, so Count and later
		/// enumerations reflect the sequence as it is at each call.
		/// </summary>
		private com.fenvovio.jgl.Sequence bodies;

		[JavaFlags(0)]
		public RenvonixBodies(RenvonixRoot root, RenvonixPartSession session, com.fenvovio.jgl.Sequence bodies)
		{
			this.root = root;
			this.session = session;
			this.bodies = bodies;
		}

		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			RenvonixBodies renvonixBody = this;
			// Builds a fresh EnumVariant snapshot and returns it as a COM IUnknown through
			// AttemptQI.
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(renvonixBody.getAutoEnum());
		}

		public virtual IEnumerator GetEnumerator()
		{
			// Capacity is preset to the sequence size, and every element is wrapped before the
			// enumerator is returned, so later changes to the sequence do not reach it.
			ArrayList arrayList = new ArrayList(bodies.size());
			java.util.Enumeration enumeration = bodies.elements();
			while (enumeration.hasMoreElements())
			{
				arrayList.Add(session.getAutomationWrapper(enumeration.nextElement()));
			}
			return arrayList.GetEnumerator();
		}

		public virtual int get_Count()
		{
			int bodyCount;
			if (bodies == null)
			{
				bodyCount = 0;
			}
			else
			{
				bodyCount = bodies.size();
			}
			return bodyCount;
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			RenvonixBodies renvonixBody = this;
			return renvonixBody.getAutoEnum();
		}

		public virtual ValreVo.IADBody Item(int index)
		{
			RenvonixBody renvonixBody = null;
			// With an invalid session, no range check or lookup is done and null is returned.
			if (session.isSessionValid())
			{
				// Valid indexes run from 0 to size minus 1; with three bodies, index 3 or -1
				// raises the range exception.
				if ((index < 0) || (index >= bodies.size()))
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220986);
				}
				try
				{
					// The cast expects the part session to wrap each body as a RenvonixBody; a
					// failed cast goes to the catch below.
					renvonixBody = (RenvonixBody)session.getAutomationWrapper(bodies.at(index));
				}
				catch (Exception throwable)
				{
					java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(throwable);
					ExceptionMap.getSingleton().handleException(throwable1);
				}
				// Null here means the lookup returned null or an error was handled without
				// rethrowing, and both cases become one custom exception.
				if (renvonixBody == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220976);
				}
			}
			return renvonixBody;
		}

		public virtual ValreVo.IADPartSession get_Session()
		{
			return session;
		}

		private EnumVariant getAutoEnum()
		{
			// Every call walks the whole sequence and returns a new EnumVariant over the collected
			// wrappers.
			com.fenvovio.jgl.Array bodyWrappers = new com.fenvovio.jgl.Array();
			java.util.Enumeration enumeration = bodies.elements();
			while (enumeration.hasMoreElements())
			{
				bodyWrappers.add(session.getAutomationWrapper(enumeration.nextElement()));
			}
			return new EnumVariant(bodyWrappers);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		int ValreVo.IADBodies.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADBodies.Enum { get { return get_Enum(); } }
		ValreVo.IADPartSession ValreVo.IADBodies.Session { get { return get_Session(); } }
	}
}
