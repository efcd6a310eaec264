/*
 * Wraps an ordered sequence of assembly exploded views as an automation collection tied to one
 * session and root. Enumeration converts each element through session.getAutomationWrapper into a
 * new list or EnumVariant on each call. Item accepts a zero-based Int16 or Int32 position, or a
 * string. A string is compared with each view's getId() text rather than with its name, so clients
 * look views up by identifier. get_CurrentExplodedView asks the session which view is current and
 * wraps it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.renvonix;
using com.renvonix.design;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADExplodedViews;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixExplodedViews : com.ms.com.IUnknown, ValreVo.IADExplodedViews, com.ms.vjsharp.com.ICOMAccessable
	{
        private RenvonixRoot root;
        private RenvonixAssemblySession session;
		/// <summary>
		/// The views in order; this may be null, in which case get_Count reports 0.
		/// </summary>
		private com.fenvovio.jgl.Sequence explodedViews;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;
		
		public RenvonixExplodedViews(RenvonixRoot root, RenvonixAssemblySession session, com.fenvovio.jgl.Sequence explodedViews)
		{
			this.root = root;
			this.session = session;
			this.explodedViews = explodedViews;
		}
		
		//
		// DIExplodedViews
		//

		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(getAutoEnum());
		}

		//
		// System.Collections.IEnumerable
		//

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			// Works as a snapshot: the list is filled completely before the enumerator is
			// returned.
			System.Collections.ArrayList list = new System.Collections.ArrayList(explodedViews.size());
			java.util.Enumeration e = explodedViews.elements();
			while (e.hasMoreElements())
			{
				list.Add(session.getAutomationWrapper(e.nextElement()));
			}
			return list.GetEnumerator();
		}

		//
		// IADExplodedViews
		//

		public virtual int get_Count()
		{
			return (explodedViews!=null) ? explodedViews.size() : 0;
		}

		public virtual ValreVo.IADExplodedView Item(System.Object vIndex)
		{
			int index = -1;
			System.Type type = vIndex.GetType();
			
			// Lookups only run on a valid session; otherwise the method ends with null.
			if (session.isSessionValid()) 
			{
				switch (System.Type.GetTypeCode(type))
				{
					case System.TypeCode.Int16:
						index = (short) vIndex;
						break;

					case System.TypeCode.Int32:
						index = (int) vIndex;
						break;
						
					case System.TypeCode.String:
						// The string is matched ordinally against getId().ToString(), so case and
						// the exact text of the identifier matter, and the first match is
						// returned.
						string name = (string)vIndex;
						try
						{
							java.util.Enumeration e = explodedViews.elements();
							while (e.hasMoreElements()) 
							{
								IAssemblyExplodedView exView = (IAssemblyExplodedView)e.nextElement();
								if (System.String.CompareOrdinal(name, exView.getId().ToString()) == 0) 
								{
                                    return (RenvonixExplodedView)session.getAutomationWrapper(exView);
								}
							}
						}
						catch (System.Exception ex)
						{
							// Exceptions from the walk or the cast are converted to a Java
							// throwable and passed to ExceptionMap; if that call returns, the
							// lookup yields null.
							java.lang.Throwable thr;
							thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
							ExceptionMap.getSingleton().handleException(thr);
						}
						return null;
					default:
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int) 0x80040205));
				}
				// For example, with 2 views, index 1 returns the second view and index 2 throws
				// the range exception.
				if (index < 0 || index >= explodedViews.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) 0x80040206));
				}
				try
				{
					// The element is cast to IAssemblyExplodedView; a failed cast lands in the
					// catch below and goes to ExceptionMap.
					IAssemblyExplodedView exView = (IAssemblyExplodedView)explodedViews.at(index);
                    return (RenvonixExplodedView)session.getAutomationWrapper(exView);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			return null;
		}

        public virtual ValreVo.DIEnum get_Enum()
        {
            return getAutoEnum();
        }

		//
		// IADExplodedViews
		//

        public virtual ValreVo.IADExplodedView get_CurrentExplodedView()
        {
            // A null session, or a session with no current view, gives null.
            if (session != null) 
			{
				IAssemblyExplodedView ex = null;
				ex = session.getCurrentExplodedView();
				if (ex!=null)
				{
                    return (RenvonixExplodedView)session.getAutomationWrapper(ex);
				}
			}
           return null;
        }

        //
        // JAVA METHODS
        //
		
        private EnumVariant getAutoEnum()
        {
            // Each call builds a new array of wrappers for EnumVariant.
            com.fenvovio.jgl.Array enumArray = new com.fenvovio.jgl.Array();
            java.util.Enumeration enum2 = explodedViews.elements();
            while (enum2.hasMoreElements())
            {
                enumArray.add(session.getAutomationWrapper(enum2.nextElement()));
            }
            return new EnumVariant(enumArray);
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			if (_ncw_obj == null) _ncw_obj = new RenvonixExplodedViews_NCW(this);
			return _ncw_obj;
		}
		int ValreVo.IADExplodedViews.Count { get { return get_Count(); } }
		ValreVo.IADExplodedView ValreVo.IADExplodedViews.CurrentExplodedView { get { return get_CurrentExplodedView(); } }
		ValreVo.DIEnum ValreVo.IADExplodedViews.Enum { get { return get_Enum(); } }
	}
}
