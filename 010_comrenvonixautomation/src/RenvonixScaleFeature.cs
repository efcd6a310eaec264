/*
 * Exposes a part's scale feature to COM automation. Each getter first asks the part session
 * whether this wrapper is still valid and returns false or null when it is not. Otherwise it reads
 * the scale operation from the design state, and the factor getters have the session wrap the
 * chosen parameter. Exceptions in the factor getters go to the exception map singleton, and the
 * getter then returns null.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.com;

namespace com.renvonix.automation
{
	/// <summary>
	/// Keeps its own references to the root, session and state that are also passed to the base
	/// constructor; the state is the source this adapter reports.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADScaleFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixScaleFeature : com.renvonix.automation.RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADScaleFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		private com.renvonix.automation.RenvonixRoot root;
		private com.renvonix.automation.RenvonixPartSession session;
		private com.renvonix.design.IDesignState state;
		[NonSerialized()]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;

		/// <summary>
		/// An invalid wrapper reports false rather than raising an error; the same holds for
		/// get_IsUniformScaling.
		/// </summary>
		public virtual bool get_ScaleAboutCenteroid()
		{
			bool _retval;
			if (this.isObjectValid())
			{
				_retval = this.getOperation().isAboutCentroid();
			}
			else
			{
				_retval = false;
			}
			return _retval;
		}

		public virtual bool get_IsUniformScaling()
		{
			bool _retval;
			if (this.isObjectValid())
			{
				_retval = this.getOperation().isUniform();
			}
			else
			{
				_retval = false;
			}
			return _retval;
		}

		public virtual ValreVo.IADParameter get_UniformScaleFactor()
		{
			if (this.isObjectValid())
			{
				try
				{
					// Reads the X factor parameter, the same one get_UniformScaleFactorX returns.
					com.renvonix.parametrics.IDoubleParameter scaleFactorX = this.getOperation().getScaleFactorX();
					// A missing factor parameter gives null rather than a wrapper. The session
					// provides the parameter wrapper, and the result is cast to RenvonixParameter.
					return (scaleFactorX == null) ? null : (RenvonixParameter)this.session.getAutomationWrapper(scaleFactorX);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable wrap = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					// The exception is wrapped and handed to the exception map; if handleException
					// returns, the method falls through and returns null.
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(wrap);
				}
			}
			return null;
		}

		public virtual ValreVo.IADParameter get_UniformScaleFactorX()
		{
			if (this.isObjectValid())
			{
				try
				{
					com.renvonix.parametrics.IDoubleParameter scaleFactorX = this.getOperation().getScaleFactorX();
					return (scaleFactorX == null) ? null : (RenvonixParameter)this.session.getAutomationWrapper(scaleFactorX);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable wrap = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(wrap);
				}
			}
			return null;
		}

		public virtual ValreVo.IADParameter get_UniformScaleFactorY()
		{
			if (this.isObjectValid())
			{
				try
				{
					com.renvonix.parametrics.IDoubleParameter scaleFactorY = this.getOperation().getScaleFactorY();
					return (scaleFactorY == null) ? null : (RenvonixParameter)this.session.getAutomationWrapper(scaleFactorY);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable wrap = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(wrap);
				}
			}
			return null;
		}

		public virtual ValreVo.IADParameter get_UniformScaleFactorZ()
		{
			if (this.isObjectValid())
			{
				try
				{
					com.renvonix.parametrics.IDoubleParameter scaleFactorZ = this.getOperation().getScaleFactorZ();
					return (scaleFactorZ == null) ? null : (RenvonixParameter)this.session.getAutomationWrapper(scaleFactorZ);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable wrap = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(wrap);
				}
			}
			return null;
		}

		public RenvonixScaleFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state)
			: base(root, session, state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}

		public override ValreVo.ADPartFeatureType get_FeatureType()
		{
			return ValreVo.ADPartFeatureType.AD_PART_SCALE_FEATURE;
		}

		private bool isObjectValid()
		{
			// Validity is decided by the session, which receives this wrapper to check.
			return this.session.isObjectValid(this);
		}

		/// <summary>
		/// Checks validity again and returns null when invalid, so callers test first to avoid
		/// dereferencing null. The cast requires the state's operation to be a scale operation.
		/// </summary>
		private com.renvonix.design.IScaleOperation getOperation()
		{
			com.renvonix.design.IScaleOperation _retval;
			if (this.isObjectValid())
			{
				_retval = (com.renvonix.design.IScaleOperation)this.state.getOperation();
			}
			else
			{
				_retval = null;
			}
			return _retval;
		}

		public override System.Object getSource()
		{
			return this.state;
		}

		public override System.String getText()
		{
			// The adapter supplies no display text for this feature.
			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public override System.Object getNETCallableWrapper()
		{
			// The wrapper is created on first request and reused afterwards.
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new RenvonixScaleFeature_NCW(this);
			}
			return this._ncw_obj;
		}
		/// <summary>
		/// Explicit interface properties forward to the get_ methods; FeatureType is reached
		/// through IADPartFeature.
		/// </summary>
		bool ValreVo.IADScaleFeature.IsUniformScaling { get { return get_IsUniformScaling(); } }
		bool ValreVo.IADScaleFeature.ScaleAboutCenteroid { get { return get_ScaleAboutCenteroid(); } }
		ValreVo.IADParameter ValreVo.IADScaleFeature.UniformScaleFactor { get { return get_UniformScaleFactor(); } }
		ValreVo.IADParameter ValreVo.IADScaleFeature.UniformScaleFactorX { get { return get_UniformScaleFactorX(); } }
		ValreVo.IADParameter ValreVo.IADScaleFeature.UniformScaleFactorY { get { return get_UniformScaleFactorY(); } }
		ValreVo.IADParameter ValreVo.IADScaleFeature.UniformScaleFactorZ { get { return get_UniformScaleFactorZ(); } }
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
