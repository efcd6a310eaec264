/*
 * Exposes a helix part feature from the design engine to COM and .NET automation clients. Most
 * getters first ask the shared session whether this wrapper is still valid. They then read the
 * IHelixOperation held by the stored design state, and hand engine sketches and parameters to the
 * session to get their automation wrappers. Integer codes from the operation are mapped onto
 * ValreVo enums. When a read throws, the exception is wrapped, reported through the ExceptionMap
 * singleton, and the getter returns null or -1 instead.
 */
using System;
namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADHelicalFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixHelicalFeature : RenvonixPartFeature, com.ms.com.IUnknown, ValreVo.IADHelicalFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		private RenvonixRoot root;
		/// <summary>
		/// Answers validity checks and maps engine objects to their automation wrappers; most
		/// getters depend on it.
		/// </summary>
		private RenvonixPartSession session;
		/// <summary>
		/// Engine design state: getOperation casts its operation to IHelixOperation, and getSource
		/// returns it.
		/// </summary>
		private com.renvonix.design.IDesignState state;
		/// <summary>
		/// The same three objects go to the base and are also kept here so the private helpers can
		/// reach them.
		/// </summary>
		public RenvonixHelicalFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) : base(root , session, state)
		{
			this.root = root;
			this.session = session;
			this.state = state;
		}
		public override ValreVo.ADPartFeatureType get_FeatureType()
		{
			return ValreVo.ADPartFeatureType.AD_PART_FEATURE_HELIX;
		}
		/// <summary>
		/// Returns null when the wrapper is invalid or when fetching or wrapping the sketch throws,
		/// including a wrapper that is not a RenvonixSketch and so fails the cast.
		/// </summary>
		public virtual ValreVo.IADSketch get_Sketch()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADSketch ret_ = null;
			if (this_.isObjectValid())
			{
				try
				{
					// The operation is cast to IDesignSketchProducer to reach its sketch. The
					// session supplies the automation wrapper for that engine object, which is
					// expected to be a RenvonixSketch.
					ret_ = (RenvonixSketch)(object)this.session.getAutomationWrapper(this_.getOperation().getSketch());
				}
				catch (System.Exception e_)
				{
					// ExceptionMap takes a Throwable, so the .NET exception is wrapped first;
					// every report-and-return-null block below follows this same pattern.
					java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
					ExceptionMap.getSingleton().handleException(t_);
					ret_ = null;
				}
			}
			return ret_;
		}
		/// <summary>
		/// The three flag getters return false for an invalid wrapper, so false cannot tell a
		/// cleared flag from a stale object; they have no catch, so engine exceptions reach the
		/// caller.
		/// </summary>
		public virtual bool get_IsClockwise()
		{
			RenvonixHelicalFeature this_ = this;
			return this_.isObjectValid() ? this_.getOperation().getClockwise() : false;
		}
		public virtual bool get_IsParallelOriented()
		{
			RenvonixHelicalFeature this_ = this;
			return this_.isObjectValid() ? this_.getOperation().getParallelOrientation() : false;
		}
		public virtual bool get_IsReverse()
		{
			RenvonixHelicalFeature this_ = this;
			return this_.isObjectValid() ? this_.getOperation().getReverse() : false;
		}
		/// <summary>
		/// A missing engine parameter yields null without asking the session; a wrapper that is not
		/// a RenvonixParameter fails the cast, and the catch turns that into null. Revolutions,
		/// PitchRatio, PitchEnd, the angles and Height follow the same shape.
		/// </summary>
		public virtual ValreVo.IADParameter get_Pitch()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IDoubleParameter p_ = this_.getOperation().getPitch();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual bool get_IsCutout()
		{
			RenvonixHelicalFeature this_ = this;
			// Operation code 1 counts as a cutout; any other code does not.
			return this_.getOperation().getOperator().operationCode == 1 ? true : false;
		}
		/// <summary>
		/// Returns a line only when the axis comes from an ISketchLineAxisProducer that has a
		/// primitive; any other producer, or a null primitive, gives null.
		/// </summary>
		public virtual ValreVo.IADSketchLine get_Axis()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADSketchLine ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.geometry.IRemoteAxisProducerXYZ ap_ = this_.getOperation().getAxisProducer();
					if (ap_ is com.renvonix.design.ISketchLineAxisProducer)
					{
						com.renvonix.engineering.IBlockPrimitive prim_ = ((com.renvonix.design.ISketchLineAxisProducer)(object)ap_).getPrimitive();
						if (prim_ != null)
						{
							// The primitive is looked up through the sketch wrapper from
							// get_Sketch rather than through the session; if get_Sketch returned
							// null, the call throws and the catch returns null.
							RenvonixSketch sketch_ = (RenvonixSketch)(object)this_.get_Sketch();
							ret_ = (RenvonixSketchLine)(object)sketch_.getAutomationWrapper(prim_);
						}
					}
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_Revolutions()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IDoubleParameter p_ = this_.getOperation().getRevolutions();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_PitchRatio()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IDoubleParameter p_ = this_.getOperation().getPitchRatio();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_PitchEnd()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IDoubleParameter p_ = this_.getOperation().getPitchEnd();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_Taper()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					// Angle parameters go through the same session lookup as the double
					// parameters.
					com.renvonix.parametrics.IAngleParameter p_ = this_.getOperation().getTaper();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_StartTransitionAngle()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IAngleParameter p_ = this_.getOperation().getStartTransitionAngle();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_EndTransitionAngle()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IAngleParameter p_ = this_.getOperation().getEndTransitionAngle();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_StartFlatAngle()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IAngleParameter p_ = this_.getOperation().getStartFlatAngle();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_EndFlatAngle()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IAngleParameter p_ = this_.getOperation().getEndFlatAngle();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.IADParameter get_Height()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.IADParameter ret_ = null;
			try
			{
				if (this_.isObjectValid())
				{
					com.renvonix.parametrics.IDoubleParameter p_ = this_.getOperation().getHeight();
					ret_ = p_ == null ? null : (RenvonixParameter)(object)this.session.getAutomationWrapper(p_);
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
				ret_ = null;
			}
			return ret_;
		}
		public virtual ValreVo.ADHelixType get_HelixType()
		{
			RenvonixHelicalFeature this_ = this;
			// Starts at -1. Callers get -1 when the wrapper is invalid, when the engine call
			// throws, or when the code is outside 0 to 3. Example: code 2 gives
			// AD_HELIX_TAPERED_RATIO, while code 5 leaves -1.
			ValreVo.ADHelixType ret_ = (ValreVo.ADHelixType)(-1);
			try
			{
				if (this_.isObjectValid())
				{
					int type_ = this_.getOperation().getHelixType();
					if (type_ == 0)
					{
						// The literal 0 converts implicitly to the enum, giving its zero-valued
						// member.
						ret_ = 0;
					}
					else
					{
						if (1 == type_)
						{
							ret_ = ValreVo.ADHelixType.AD_HELIX_TAPERED;
						}
						else
						{
							if (2 == type_)
							{
								ret_ = ValreVo.ADHelixType.AD_HELIX_TAPERED_RATIO;
							}
							else
							{
								if (3 == type_)
								{
									ret_ = ValreVo.ADHelixType.AD_HELIX_VARIABLE_PITCH;
								}
							}
						}
					}
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
			}
			return ret_;
		}
		public virtual ValreVo.ADPitchType get_PitchType()
		{
			RenvonixHelicalFeature this_ = this;
			// Uses the same scheme as get_HelixType with codes 0 to 2. Code 1 maps to
			// AD_PITCH_END_RATIO and code 2 to AD_PITCH_END; any other code, or a failure, leaves
			// -1.
			ValreVo.ADPitchType ret_ = (ValreVo.ADPitchType)(-1);
			try
			{
				if (this_.isObjectValid())
				{
					int type_ = this_.getOperation().getPitchType();
					if (type_ == 0)
					{
						ret_ = 0;
					}
					else
					{
						if (1 == type_)
						{
							ret_ = ValreVo.ADPitchType.AD_PITCH_END_RATIO;
						}
						else
						{
							if (2 == type_)
							{
								ret_ = ValreVo.ADPitchType.AD_PITCH_END;
							}
						}
					}
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
			}
			return ret_;
		}
		public virtual ValreVo.ADHelixConditionType get_StartConditionType()
		{
			RenvonixHelicalFeature this_ = this;
			// Start and end conditions accept only codes 0 and 1, and 1 maps to
			// AD_HELIX_CONDITION_FLAT. Other codes, an invalid wrapper or a throw leave -1.
			ValreVo.ADHelixConditionType ret_ = (ValreVo.ADHelixConditionType)(-1);
			try
			{
				if (this_.isObjectValid())
				{
					int type_ = this_.getOperation().getStartConditionType();
					if (type_ == 0)
					{
						ret_ = 0;
					}
					else
					{
						if (1 == type_)
						{
							ret_ = ValreVo.ADHelixConditionType.AD_HELIX_CONDITION_FLAT;
						}
					}
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
			}
			return ret_;
		}
		public virtual ValreVo.ADHelixConditionType get_EndConditionType()
		{
			RenvonixHelicalFeature this_ = this;
			ValreVo.ADHelixConditionType ret_ = (ValreVo.ADHelixConditionType)(-1);
			try
			{
				if (this_.isObjectValid())
				{
					int type_ = this_.getOperation().getEndConditionType();
					if (type_ == 0)
					{
						ret_ = 0;
					}
					else
					{
						if (1 == type_)
						{
							ret_ = ValreVo.ADHelixConditionType.AD_HELIX_CONDITION_FLAT;
						}
					}
				}
			}
			catch (System.Exception e_)
			{
				java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
				ExceptionMap.getSingleton().handleException(t_);
			}
			return ret_;
		}
		public override object getSource()
		{
			// The adapter source is the design state itself, not its operation.
			return this.state;
		}
		public override string getText()
		{
			return null;
		}
		private com.renvonix.design.IHelixOperation getOperation()
		{
			RenvonixHelicalFeature this_ = this;
			// Returns null for an invalid wrapper. The guarded getters also check validity first,
			// so the session is asked twice per read. The cast throws if the state's operation is
			// not an IHelixOperation.
			return this_.isObjectValid() ? (com.renvonix.design.IHelixOperation)(object)this.state.getOperation() : null;
		}
		private bool isObjectValid()
		{
			// Validity is decided by the session for this wrapper instance, not by the state.
			return this.session.isObjectValid(this);
		}
		/// <summary>
		/// Holds the .NET callable wrapper, cached per instance. NonSerialized keeps it out of
		/// serialized form, so after deserialization it is rebuilt on demand.
		/// </summary>
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override object getNETCallableWrapper()
		{
			// The first call creates the wrapper, and later calls return that same object.
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixHelicalFeature_NCW(this);
			}
			return this._ncw_obj;
		}
		/// <summary>
		/// The explicit IADPartFeature property forwards to get_FeatureType, so clients reading
		/// FeatureType through that interface see AD_PART_FEATURE_HELIX.
		/// </summary>
		ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
	}
}
