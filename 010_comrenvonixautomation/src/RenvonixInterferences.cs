/*
 * Presents a Sequence of InterferenceData results as a COM collection of RenvonixInterference
 * objects. Count and Item read the sequence directly. GetEnumerator, get_NewEnum and get_Enum each
 * walk the sequence and wrap every element afresh. The two COM enumerators share getAutoEnum to
 * build an EnumVariant in sequence order.
 */
using System;
using System.Collections.Generic;

namespace com.renvonix.automation
{
    #region Imports
    using com.renvonix.automation;
    using com.renvonix.topology;
    using com.fenvovio.jgl;
    using System.Collections;
    using System.Runtime.InteropServices;
    using com.ms.com;
    using com.ms.vjsharp.lang;
    using java.lang;
    using ValreVo;
    #endregion

    /// <summary>
    /// COM collection of interference results. Each access builds new RenvonixInterference wrappers,
    /// so wrappers obtained separately are distinct objects with separate extent caches.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixInterferences : IADInterferences
	{
		private RenvonixRoot root;
		private RenvonixAssemblySession session;
        private Sequence interferenceArray;
		// Constructor for array type
        public RenvonixInterferences(RenvonixRoot root, RenvonixAssemblySession session, Sequence interferenceArray)
		{
			// A null argument leaves an empty Array in place, so size() and elements() can be
			// called without a null check.
			this.interferenceArray = new Array();
			this.root = root;
			this.session = session;
			if (interferenceArray != null)
			{
				this.interferenceArray = interferenceArray;
			}
		}
		public virtual IUnknown get_NewEnum()
		{
			RenvonixInterferences @this = this;
            // Returns the IUnknown of the same kind of EnumVariant that get_Enum returns. If
            // getAutoEnum fails, it is the null result that reaches AttemptQI.
            IUnknown result = com.ms.com.JCW.__IUnknown_Helper.AttemptQI(@this.getAutoEnum());
			return result;
		}
		public virtual IEnumerator GetEnumerator()
		{
			// Serves .NET foreach callers by copying new wrappers into an ArrayList sized to the
			// sequence, then enumerating that list.
			ArrayList arr = new ArrayList(interferenceArray.size());
			java.util.Enumeration e = interferenceArray.elements();
			InterferenceData data;
			while (e.hasMoreElements())
			{
                data = (InterferenceData)e.nextElement();
				arr.Add(new RenvonixInterference(root, session, data));
			}
			return arr.GetEnumerator();
		}
		virtual public int get_Count()
		{
			int empty_Count = 0;
			empty_Count = interferenceArray != null ? interferenceArray.size():0;
			return empty_Count;
		}
		virtual public IADInterference Item(int iIndex)
		{
			// The index goes to at() unchanged, with no base conversion or range check. An empty
			// sequence yields null instead of an element.
			int index = - 1;
			index = iIndex;
			if (interferenceArray.size() > 0)
			{
                InterferenceData data = (InterferenceData)interferenceArray.at(index);
				return new RenvonixInterference(root, session, data);
			}
			return null;
		}
		virtual public DIEnum get_Enum()
		{
			RenvonixInterferences @this = this;
            DIEnum telem = @this.getAutoEnum();
			return telem;
		}
        /// <summary>
        /// Builds an Array of wrappers and hands it to EnumVariant. On failure, the exception goes
        /// to ExceptionMap and null is returned.
        /// </summary>
        private EnumVariant getAutoEnum()
		{
			try
			{
                Array col = new Array();
				java.util.Enumeration e = interferenceArray.elements();
                InterferenceData data;
				while (e.hasMoreElements())
				{
                   data = (InterferenceData)e.nextElement();
				   col.add(new RenvonixInterference(root, session, data)) ;
				}
                EnumVariant ev = new EnumVariant(col);				
				return ev;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return null;
		}
		int ValreVo.IADInterferences.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADInterferences.Enum { get { return get_Enum(); } }
	} //  end of class RenvonixInterferences
} // end of namespace com.renvonix.automation
