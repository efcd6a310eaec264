/*
 * Exposes a cosmetic external thread feature of a part to automation clients. Each getter checks
 * validity through the part session for this wrapper. It then fetches the feature's operation from
 * the design state, cast to IExternalCosmeticThreadOperation, and reads one value from it.
 * Parameter values come back as session wrappers, and the callout is offered both as stored RTF
 * and as plain text decoded from it. Any exception is wrapped as a Java throwable and handed to
 * ExceptionMap; if that returns, the getter falls back to -1, null or false, the same values
 * returned for an invalid object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADExternalThreadFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixExternalThreadFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADExternalThreadFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		// references for this object
		private RenvonixRoot root;
		private RenvonixPartSession session;  // a ref to part in the session
		/// <summary>
		/// The design state whose operation supplies every value; getSource also returns it.
		/// </summary>
		private com.renvonix.design.IDesignState state;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;

		//
		// special constructor
		//
		
		public RenvonixExternalThreadFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) :
		base(root, session, state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}

		//
		// IADFeature
		//

		public override ValreVo.ADPartFeatureType get_FeatureType()
		{
			return ValreVo.ADPartFeatureType.AD_PARTFEATURE_EXTERNAL_THREAD;
		}

		public virtual double get_MajorDiameter()
		{
			if (isObjectValid())
			{
				try
				{
					// The major diameter is returned as a plain number, whereas the minor diameter
					// and the thread length come back as parameter wrappers.
					return getOperation().getMajorDiameter();
				}
				catch(System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			// -1 is returned both when the object is invalid and when the read failed and the
			// exception handler returned.
			return -1;
		}

		//
		// IADExternalThreadFeature
		//

		public virtual ValreVo.IADParameter get_MinorDiameter()
		{
			if (isObjectValid())
			{
				try
				{
					com.renvonix.parametrics.IDoubleParameter parameter;
					parameter = getOperation().getMinorDiameter();
					// A null parameter from the operation maps to null rather than to a wrapper.
					return (parameter == null) ? null : (RenvonixParameter)session.getAutomationWrapper(parameter);
				}
				catch(System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			return null;
		}

		public virtual ValreVo.IADParameter get_ThreadLength()
		{
			if (isObjectValid())
			{
				try
				{
					com.renvonix.parametrics.IDoubleParameter parameter;
					parameter = getOperation().getThreadLength();
					return (parameter == null) ? null : (RenvonixParameter)session.getAutomationWrapper(parameter);
				}
				catch(System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			return null;
		}

		public virtual bool get_HasEdgeChamfer()
		{
			if (isObjectValid())
			{
				try
				{
					// Reports the operation's create-chamfer flag directly.
					return getOperation().getCreateChamfer();
				}
				catch(System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			return false;
		}

		public virtual string get_Callout()
		{
			if (isObjectValid())
			{
				try
				{
					// Reads the same stored string that get_CalloutRTF returns, converted to plain
					// text by RtfToPlainText.decode.
					return com.renvonix.utils.RtfToPlainText.decode(getOperation().getCalloutString());
				}
				catch(System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			return null;
		}
		
		public virtual string get_CalloutRTF()
		{
			if (isObjectValid())
			{
				try
				{
					return getOperation().getCalloutString();
				}
				catch(System.Exception ex)
				{
					java.lang.Throwable thr;
					thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
			// A null result here means either an invalid object or a failure that ExceptionMap
			// handled without throwing.
			return null;
		}

		//
		// IAdapter
		//

		public override System.Object getSource()
		{
			return state;
		}

		public override System.String getText()
		{
			return null;
		}

		private com.renvonix.design.IExternalCosmeticThreadOperation getOperation()
		{
			if (isObjectValid())
			{
				// The cast throws if the state's operation is of another kind; every caller makes
				// this call inside a try, so that exception goes to ExceptionMap.
				return (com.renvonix.design.IExternalCosmeticThreadOperation)state.getOperation();
			}
			// Returns null for an invalid object.
			return null;
		}

		private bool isObjectValid()
		{
			// Validity is asked of the part session, passing this wrapper.
			return session.isObjectValid(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Object getNETCallableWrapper()
		{
			// Created once on the first request; this override returns this class's own wrapper
			// type.
			if (_ncw_obj == null) _ncw_obj = new RenvonixExternalThreadFeature_NCW(this);
			return _ncw_obj;
		}
		string ValreVo.IADExternalThreadFeature.Callout { get { return get_Callout(); } }
		string ValreVo.IADExternalThreadFeature.CalloutRTF { get { return get_CalloutRTF(); } }
		bool ValreVo.IADExternalThreadFeature.HasEdgeChamfer { get { return get_HasEdgeChamfer(); } }
		double ValreVo.IADExternalThreadFeature.MajorDiameter { get { return get_MajorDiameter(); } }
		ValreVo.IADParameter ValreVo.IADExternalThreadFeature.MinorDiameter { get { return get_MinorDiameter(); } }
		ValreVo.IADParameter ValreVo.IADExternalThreadFeature.ThreadLength { get { return get_ThreadLength(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	} // class RenvonixExternalThreadFeature 
} // namespace com.renvonix.automation
