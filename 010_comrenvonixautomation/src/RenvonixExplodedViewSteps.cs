/*
 * Wraps an ordered sequence of exploded-view step objects as an automation collection. Enumeration
 * through GetEnumerator, get_NewEnum or get_Enum walks the sequence and converts each element
 * through session.getAutomationWrapper into a fresh snapshot. Later changes to the sequence
 * therefore do not affect an enumerator already handed out. Item resolves a position or a step
 * name to a wrapped step; it checks session validity first and routes failures through
 * ExceptionMap.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.renvonix;
using com.renvonix.design;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADExplodedViewSteps;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixExplodedViewSteps : com.ms.com.IUnknown, ValreVo.IADExplodedViewSteps, com.ms.vjsharp.com.ICOMAccessable
	{
        private RenvonixAssemblySession session;
		/// <summary>
		/// The underlying steps in order. Item indexes into it from zero, and Count reports its
		/// size, or 0 when it is null.
		/// </summary>
		private com.fenvovio.jgl.Sequence explodedSteps;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;
		
		public RenvonixExplodedViewSteps(RenvonixAssemblySession session, com.fenvovio.jgl.Sequence explodedSteps)
		{
			this.session = session;
			this.explodedSteps = explodedSteps;
		}
			
		//
		// DIExplodedViewSteps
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
			// Builds the whole list up front, so each call costs one wrapper lookup per step.
			System.Collections.ArrayList list = new System.Collections.ArrayList(explodedSteps.size());
			java.util.Enumeration e = explodedSteps.elements();
			while (e.hasMoreElements())
			{
				list.Add(session.getAutomationWrapper(e.nextElement()));
			}
			return list.GetEnumerator();
		}

		//
		// IADExplodedViewSteps
		//

		public virtual int get_Count()
		{
			return (explodedSteps!=null) ? explodedSteps.size() : 0;
		}

		public virtual ValreVo.IADExplodedViewStep Item(System.Object vIndex)
		{
			// Stays -1 until a numeric case sets it; only the Int16 and Int32 cases reach the
			// range check below.
			int index = -1;
			System.Type type = vIndex.GetType();

			// With an invalid session no lookup is tried and the method returns null.
			if (session.isSessionValid()) 
			{
				switch (System.Type.GetTypeCode(type))
				{
					case System.TypeCode.Int16:
						index = (short)vIndex;
						break;

					case System.TypeCode.Int32:
						index = (int)vIndex;
						break;
						
					// Names are matched with an ordinal, case-sensitive comparison and the first
					// matching step wins; when nothing matches, the method returns null rather
					// than throwing.
					case System.TypeCode.String:
						string name = (string)vIndex;
						try
						{
							java.util.Enumeration e = explodedSteps.elements();
							while (e.hasMoreElements()) 
							{
								IExplodedStepInfoHolder explodedStep = (IExplodedStepInfoHolder)e.nextElement();
								if (System.String.CompareOrdinal(name, explodedStep.getStepName()) == 0) 
								{
									return (RenvonixExplodedViewStep)session.getAutomationWrapper(explodedStep);
								}
							}
						}
						catch (System.Exception ex)
						{
							java.lang.Throwable thr;
							thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
							ExceptionMap.getSingleton().handleException(thr);
						}
						return null;
					// Any other argument type, such as a long or a double, throws the custom
					// exception for this code.
					default:
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int) 0x80040205));
				}
				// Indexes are zero-based: with 3 steps, indexes 0 to 2 are accepted, while 3 or -1
				// throw.
				if (index < 0 || index >= explodedSteps.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) 0x80040206));
				}
				try
				{
					IExplodedStepInfoHolder explodedStep = (IExplodedStepInfoHolder)explodedSteps.at(index);
                    return (RenvonixExplodedViewStep)session.getAutomationWrapper(explodedStep);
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
		// JAVA METHODS
		//

		private EnumVariant getAutoEnum()
		{
			// Copies the wrappers into a new array, which EnumVariant then walks.
			com.fenvovio.jgl.Array enumArray = new com.fenvovio.jgl.Array();
			java.util.Enumeration enum2 = explodedSteps.elements();
			while (enum2.hasMoreElements())
			{
				enumArray.add(session.getAutomationWrapper(enum2.nextElement()));
			}
			return new EnumVariant(enumArray);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			if (_ncw_obj == null) _ncw_obj = new RenvonixExplodedViewSteps_NCW(this);
			return _ncw_obj;
		}
		int ValreVo.IADExplodedViewSteps.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADExplodedViewSteps.Enum { get { return get_Enum(); } }
	}
}
