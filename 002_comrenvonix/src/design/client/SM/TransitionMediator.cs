/*
 * Abstract base for lofted-flange transition mediators: it owns the two loftable profiles, the
 * base plane and the shared normal offset, centre U/V offsets and angle parameters. The owning
 * LoftedFlangeMediator must be attached with setLoftMediator before activate, since onActivate and
 * the setters go through it. onActivate either takes profiles and parameters from the transition
 * being edited or creates default parameters, and subclasses extend it to build the profiles.
 * canCommit validates the shared parameters, and the link flags call update hooks that subclasses
 * override.
 */
using java.lang;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.SM;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.client.SM
{
	public abstract class TransitionMediator
	{
		private LoftedFlangeMediator mediator;
		private MatingInstance plane;
		private ILoftedTransition transition;
		private DesignContext context;
		private ILoftable profile1;
		private ILoftable profile2;
		private bool linkDimensionsInProfile1;
		private bool linkDimensionsInProfile2;
		private IDoubleParameter normalOffset;
		private IDoubleParameter centerOffsetU;
		private IDoubleParameter centerOffsetV;
		private IAngleParameter angle;
		/// <summary>
		/// Defaults used only when onActivate creates parameters for a new transition.
		/// </summary>
		private object normalOffsetValue;
		private object centerOffsetUValue;
		private object centerOffsetVValue;
		private object angleValue;

		public TransitionMediator(DesignContext context)
		{
			this.profile1 = null;
			this.profile2 = null;
			this.linkDimensionsInProfile1 = false;
			this.linkDimensionsInProfile2 = false;
			this.normalOffsetValue = new Double(7.62D);
			this.centerOffsetUValue = new Double(0D);
			this.centerOffsetVValue = new Double(0D);
			this.angleValue = AngleUV.fromDegrees(0D);
			this.context = context;
		}

		public virtual LoftedFlangeMediator getLoftMediator()
		{
			LoftedFlangeMediator loftMediator;
			loftMediator = this.mediator;
			return loftMediator;
		}

		public virtual ILoftable getProfile1()
		{
			ILoftable profile1;
			profile1 = this.profile1;
			return profile1;
		}

		public virtual ILoftable getProfile2()
		{
			ILoftable profile2;
			profile2 = this.profile2;
			return profile2;
		}

		public virtual ILoftedTransition getCurrentTransition()
		{
			ILoftedTransition current;
			current = this.transition;
			return current;
		}

		public abstract ILoftedTransition newTransition();

		[JavaFlags(1028)]
		public abstract void updateCurrentTransition();

		public virtual OperationTargetProxy getPlaneProxy()
		{
			OperationTargetProxy plane;
			plane = null;
			return plane;
		}

		public virtual MatingInstance getBasePlane()
		{
			MatingInstance plane;
			plane = this.plane;
			return plane;
		}

		public virtual IDoubleParameter getNormalOffset()
		{
			IDoubleParameter normalOffset;
			normalOffset = this.normalOffset;
			return normalOffset;
		}

		public virtual IDoubleParameter getCenterOffsetU()
		{
			IDoubleParameter centerOffsetU;
			centerOffsetU = this.centerOffsetU;
			return centerOffsetU;
		}

		public virtual IDoubleParameter getCenterOffsetV()
		{
			IDoubleParameter centerOffsetV;
			centerOffsetV = this.centerOffsetV;
			return centerOffsetV;
		}

		public virtual IAngleParameter getAngle()
		{
			IAngleParameter angle;
			angle = this.angle;
			return angle;
		}

		public virtual void  setLoftMediator(LoftedFlangeMediator mediator)
		{
			this.mediator = mediator;
		}

		/// <summary>
		/// Existing profiles are moved onto the new plane's target and member before the plane is
		/// stored. This casts them to lofted-flange profile producers and needs the loft mediator
		/// to be set.
		/// </summary>
		public virtual void  setBasePlane(MatingInstance plane)
		{
			ISheetMetalOperationFactory opFactory;
			opFactory = this.getLoftMediator().getContext().getSheetMetalOperationFactory();
			if (this.getProfile1() != null)
			{
				opFactory.updateProfilePlane((ILoftedFlangeProfileProducer)this.getProfile1(), plane.getTarget(), plane.getMember());
			}
			if (this.getProfile2() != null)
			{
				opFactory.updateProfilePlane((ILoftedFlangeProfileProducer)this.getProfile2(), plane.getTarget(), plane.getMember());
			}
			this.plane = plane;
		}

		public virtual void  setNormalOffset(object value)
		{
			this.getLoftMediator().modifyTransitionParameter(this.normalOffset, value);
		}

		public virtual void  setCenterOffsetU(object value)
		{
			this.getLoftMediator().modifyTransitionParameter(this.centerOffsetU, value);
		}

		public virtual void  setCenterOffsetV(object value)
		{
			this.getLoftMediator().modifyTransitionParameter(this.centerOffsetV, value);
		}

		public virtual void  setTransition(ILoftedTransition transition)
		{
			this.transition = transition;
		}

		public virtual void  setAngle(object value)
		{
			this.getLoftMediator().modifyTransitionParameter(this.angle, value);
		}

		/// <summary>
		/// Rejects missing profiles, then checks in order. The normal offset must be present,
		/// valid, within distance bounds and non-zero. Both centre offsets must be present, valid
		/// and within bounds. The angle must be present and valid, with a magnitude under 180
		/// degrees; -179.9 passes while 180 or -180 fails.
		/// </summary>
		public virtual bool canCommit()
		{
			bool bool_Renamed;
			if (this.profile1 == null || this.profile2 == null)
			{
				bool_Renamed = false;
			}
			else if (this.normalOffset == null || !this.normalOffset.isValid() || !BoundsChecker.checkDistance(this.normalOffset.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.normalOffset.getDoubleValue() == 0D)
			{
				bool_Renamed = false;
			}
			else if (this.centerOffsetU == null || !this.centerOffsetU.isValid() || !BoundsChecker.checkDistance(this.centerOffsetU.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.centerOffsetV == null || !this.centerOffsetV.isValid() || !BoundsChecker.checkDistance(this.centerOffsetV.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.angle == null || !this.angle.isValid())
			{
				bool_Renamed = false;
			}
			else
			{
				double angleMagnitude;
				angleMagnitude = Math.abs(this.angle.getAngle().getDegrees());
				if (angleMagnitude >= 180D)
				{
					bool_Renamed = false;
				}
				else
				{
					bool_Renamed = true;
				}
			}
			return bool_Renamed;
		}

		public virtual void  activate()
		{
			this.onActivate();
		}

		/// <summary>
		/// For an existing transition, the shared parameters are read from profile 2, which must be
		/// an offset-angle profile producer or the cast throws; otherwise fresh parameters are made
		/// from the defaults. Either way, the base plane is then taken from the loft mediator.
		/// </summary>
		[JavaFlags(4)]
		public virtual void  onActivate()
		{
			ILoftedTransition transition;
			transition = this.getCurrentTransition();
			if (transition != null)
			{
				this.profile1 = transition.getProfile1();
				this.profile2 = transition.getProfile2();
				this.normalOffset = ((IOffsetAngleProfileProducer)this.profile2).getOffset();
				this.centerOffsetU = ((IOffsetAngleProfileProducer)this.profile2).getCenterOffsetU();
				this.centerOffsetV = ((IOffsetAngleProfileProducer)this.profile2).getCenterOffsetV();
				this.angle = ((IOffsetAngleProfileProducer)this.profile2).getAngle();
			}
			else
			{
				this.normalOffset = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.normalOffsetValue);
				this.centerOffsetU = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.centerOffsetUValue);
				this.centerOffsetV = (IDoubleParameter)this.getLoftMediator().newParameter(1, this.centerOffsetVValue);
				this.angle = (IAngleParameter)this.getLoftMediator().newParameter(2, this.angleValue);
			}
			this.plane = this.mediator.getBasePlaneInstance();
		}

		[JavaFlags(4)]
		public virtual void  setProfile1(ILoftable profile)
		{
			this.profile1 = profile;
		}

		[JavaFlags(4)]
		public virtual void  setProfile2(ILoftable profile)
		{
			this.profile2 = profile;
		}

		public virtual bool getLinkDimensionsInProfile1()
		{
			bool linkDimensionsInProfile;
			linkDimensionsInProfile = this.linkDimensionsInProfile1;
			return linkDimensionsInProfile;
		}

		public virtual bool getLinkDimensionsInProfile2()
		{
			bool linkDimensionsInProfile;
			linkDimensionsInProfile = this.linkDimensionsInProfile2;
			return linkDimensionsInProfile;
		}

		/// <summary>
		/// The flag is stored before the hook runs because the subclass hook reads it to decide
		/// whether to copy width onto height.
		/// </summary>
		public virtual void  setLinkDimensionsInProfile1(bool value)
		{
			this.linkDimensionsInProfile1 = value;
			this.updateDimensionsLinkInProfile1();
		}

		public virtual void  setLinkDimensionsInProfile2(bool value)
		{
			this.linkDimensionsInProfile2 = value;
			this.updateDimensionsLinkInProfile2();
		}

		/// <summary>
		/// Empty hooks here; subclasses with linked dimensions override them.
		/// </summary>
		public virtual void  updateDimensionsLinkInProfile1()
		{
		}

		public virtual void  updateDimensionsLinkInProfile2()
		{
		}
	}
}
