/*
 * Drives a lofted sheet-metal transition between two rectangular profiles. On activation it either
 * adopts the width, height and round-radius parameters of the edited transition's two rectangle
 * profile producers, or creates fresh parameters from stored defaults and builds both producers on
 * the base plane. Width edits re-run the link step, so a linked profile's height follows its
 * width. canCommit checks these six parameters before deferring to the base checks. newTransition
 * builds a new transition from the two profiles only when none is being edited.
 */
using java.@lang;
using com.renvonix.design.SM;
using com.renvonix.parametrics;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.client.SM
{
	public class RectangleRectangleTransitionMediator : com.renvonix.design.client.SM.TransitionMediator
	{
		/// <summary>
		/// Default values that onActivate turns into parameters when no transition exists yet;
		/// nothing else in this class reads them.
		/// </summary>
		private object profile1WidthValue;
		private object profile2WidthValue;
		private object profile1HeightValue;
		private object profile2HeightValue;
		private object profile1RadiusValue;
		private object profile2RadiusValue;
		/// <summary>
		/// Live parameters, null until onActivate runs; canCommit reports false while any of the
		/// six profile parameters is null.
		/// </summary>
		private IDoubleParameter profile1Width;
		private IDoubleParameter profile2Width;
		private IDoubleParameter profile1Height;
		private IDoubleParameter profile2Height;
		private IDoubleParameter profile1Radius;
		private IDoubleParameter profile2Radius;
		/// <summary>
		/// onActivate sets this to null in both branches, and it is passed on unchanged to the
		/// profile producers and the transition factory.
		/// </summary>
		private IDoubleParameter seamWidth;

		public RectangleRectangleTransitionMediator(DesignContext context):base(context)
		{
			this.profile1WidthValue = new Double(12.7D);
			this.profile2WidthValue = new Double(7.62D);
			this.profile1HeightValue = new Double(12.7D);
			this.profile2HeightValue = new Double(7.62D);
			this.profile1RadiusValue = new Double(2.54D);
			this.profile2RadiusValue = new Double(1.27D);
		}

		/// <summary>
		/// Checks the six rectangle parameters in order and stops at the first that is missing,
		/// invalid or out of range. Widths and heights must be positive and non-zero, and radii
		/// must pass the radius check. Only when all six pass does the base check of profiles,
		/// offsets and angle decide the result.
		/// </summary>
		public override bool canCommit()
		{
			bool bool_Renamed;
			if (this.profile1Width == null || !this.profile1Width.isValid() || !BoundsChecker.checkDistancePositiveNonZero(this.profile1Width.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.profile2Width == null || !this.profile2Width.isValid() || !BoundsChecker.checkDistancePositiveNonZero(this.profile2Width.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.profile1Height == null || !this.profile1Height.isValid() || !BoundsChecker.checkDistancePositiveNonZero(this.profile1Height.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.profile2Height == null || !this.profile2Height.isValid() || !BoundsChecker.checkDistancePositiveNonZero(this.profile2Height.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.profile1Radius == null || !this.profile1Radius.isValid() || !BoundsChecker.checkRadius(this.profile1Radius.getDouble()))
			{
				bool_Renamed = false;
			}
			else if (this.profile2Radius == null || !this.profile2Radius.isValid() || !BoundsChecker.checkRadius(this.profile2Radius.getDouble()))
			{
				bool_Renamed = false;
			}
			else
			{
				bool_Renamed = base.canCommit();
			}
			return bool_Renamed;
		}

		public virtual IDoubleParameter getProfile1Width()
		{
			IDoubleParameter dbl;
			dbl = this.profile1Width;
			return dbl;
		}

		public virtual IDoubleParameter getProfile2Width()
		{
			IDoubleParameter dbl;
			dbl = this.profile2Width;
			return dbl;
		}

		public virtual IDoubleParameter getProfile1Height()
		{
			IDoubleParameter dbl;
			dbl = this.profile1Height;
			return dbl;
		}

		public virtual IDoubleParameter getProfile2Height()
		{
			IDoubleParameter dbl;
			dbl = this.profile2Height;
			return dbl;
		}

		public virtual IDoubleParameter getProfile1Radius()
		{
			IDoubleParameter dbl;
			dbl = this.profile1Radius;
			return dbl;
		}

		public virtual IDoubleParameter getProfile2Radius()
		{
			IDoubleParameter dbl;
			dbl = this.profile2Radius;
			return dbl;
		}

		public virtual IDoubleParameter getSeamWidth()
		{
			IDoubleParameter dbl;
			dbl = this.seamWidth;
			return dbl;
		}

		/// <summary>
		/// Reuses the transition being edited when there is one. Otherwise it asks the factory for
		/// a new rectangle-to-rectangle transition from the current profiles and seam width, so
		/// onActivate must have set both profiles first.
		/// </summary>
		public override ILoftedTransition newTransition()
		{
			DesignContext context;
			context = base.getLoftMediator().getContext();
			ILoftedTransition loftedTransition;
			if (this.getCurrentTransition() == null)
			{
				loftedTransition = context.getSheetMetalOperationFactory().newLoftedTransition(this.getProfile1(), this.getProfile2(), this.seamWidth, ILoftedFlangeOperation.TRANSITION_RECTANGLE_RECTANGLE);
			}
			else
			{
				loftedTransition = this.getCurrentTransition();
			}
			return loftedTransition;
		}

		/// <summary>
		/// The width edit is applied first so the link step below copies the new width into the
		/// height, not the old one.
		/// </summary>
		public virtual void setProfile1Width(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.profile1Width, value);
			this.updateDimensionsLinkInProfile1();
		}

		public virtual void setProfile2Width(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.profile2Width, value);
			this.updateDimensionsLinkInProfile2();
		}

		/// <summary>
		/// Height edits do not flow back to the width. Unlike the width setters, this one does not
		/// reach noteChanges.
		/// </summary>
		public virtual void setProfile1Height(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.profile1Height, value);
		}

		public virtual void setProfile2Height(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.profile2Height, value);
		}

		public virtual void setProfile1Radius(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.profile1Radius, value);
		}

		public virtual void setProfile2Radius(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.profile2Radius, value);
		}

		/// <summary>
		/// When profile 1 is linked, copies its width's value onto its height; a width of 10 sets
		/// the height to 10 as well. noteChanges runs whether or not the link is on.
		/// </summary>
		public override void updateDimensionsLinkInProfile1()
		{
			if (this.getLinkDimensionsInProfile1())
			{
				object value;
				value = this.profile1Width.getValue();
				base.getLoftMediator().modifyTransitionParameter(this.profile1Height, value);
			}
			base.getLoftMediator().noteChanges();
		}

		/// <summary>
		/// Same as the profile 1 step, for profile 2's width and height.
		/// </summary>
		public override void updateDimensionsLinkInProfile2()
		{
			if (this.getLinkDimensionsInProfile2())
			{
				object value;
				value = this.profile2Width.getValue();
				base.getLoftMediator().modifyTransitionParameter(this.profile2Height, value);
			}
			base.getLoftMediator().noteChanges();
		}

		public virtual void setSeamWidth(object value)
		{
			base.getLoftMediator().modifyTransitionParameter(this.seamWidth, value);
		}

		/// <summary>
		/// base.onActivate must run first: it sets the base plane and creates the offset and angle
		/// parameters that the new profile 2 producer reads below.
		/// </summary>
		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			DesignContext context;
			context = base.getLoftMediator().getContext();
			ILoftedTransition currentTransition;
			currentTransition = this.getCurrentTransition();
			if (currentTransition != null)
			{
				IRectangleProfileProducer profile1;
				// The casts assume the edited transition's profiles are rectangle profile
				// producers; any other kind throws here.
				profile1 = (IRectangleProfileProducer)currentTransition.getProfile1();
				IRectangleProfileProducer profile2;
				profile2 = (IRectangleProfileProducer)currentTransition.getProfile2();
				this.profile1Width = profile1.getRectangleWidth();
				this.profile2Width = profile2.getRectangleWidth();
				this.profile1Height = profile1.getRectangleHeight();
				this.profile2Height = profile2.getRectangleHeight();
				this.profile1Radius = profile1.getRoundRadius();
				this.profile2Radius = profile2.getRoundRadius();
				this.seamWidth = null;
				// A profile whose width and height are equal is treated as linked. The link
				// setters call the update methods, which dereference the width, so the parameters
				// must be assigned above first.
				if (this.profile1Width.getDoubleValue() == this.profile1Height.getDoubleValue())
				{
					this.setLinkDimensionsInProfile1(true);
				}
				else
				{
					this.setLinkDimensionsInProfile1(false);
				}
				if (this.profile2Width.getDoubleValue() == this.profile2Height.getDoubleValue())
				{
					this.setLinkDimensionsInProfile2(true);
				}
				else
				{
					this.setLinkDimensionsInProfile2(false);
				}
			}
			else
			{
				// No transition yet: each parameter is made from its default value, and the
				// defaults give each profile an equal width and height.
				this.profile1Width = (IDoubleParameter)base.getLoftMediator().newParameter(1, this.profile1WidthValue);
				this.profile2Width = (IDoubleParameter)base.getLoftMediator().newParameter(1, this.profile2WidthValue);
				this.profile1Height = (IDoubleParameter)base.getLoftMediator().newParameter(1, this.profile1HeightValue);
				this.profile2Height = (IDoubleParameter)base.getLoftMediator().newParameter(1, this.profile2HeightValue);
				this.profile1Radius = (IDoubleParameter)base.getLoftMediator().newParameter(1, this.profile1RadiusValue);
				this.profile2Radius = (IDoubleParameter)base.getLoftMediator().newParameter(1, this.profile2RadiusValue);
				this.seamWidth = null;
				IRectangleProfileProducer profile1;
				// Profile 1 sits on the base plane with null offset, centre offsets and angle.
				// Profile 2 takes the shared offset and angle parameters from the base class.
				profile1 = context.getSheetMetalOperationFactory().newRectangleProfileProducer(this.getBasePlane().getTarget(), this.getBasePlane().getMember(), null, null, null, null, this.profile1Width, this.profile1Height, this.profile1Radius, this.seamWidth);
				IRectangleProfileProducer profile2;
				profile2 = context.getSheetMetalOperationFactory().newRectangleProfileProducer(this.getBasePlane().getTarget(), this.getBasePlane().getMember(), this.getNormalOffset(), this.getCenterOffsetU(), this.getCenterOffsetV(), this.getAngle(), this.profile2Width, this.profile2Height, this.profile2Radius, this.seamWidth);
				this.setProfile1((com.renvonix.topology.ILoftable)profile1);
				this.setProfile2((com.renvonix.topology.ILoftable)profile2);
				// Linking here copies each width onto its height, which already match the
				// defaults, and notes the change with the loft mediator.
				this.setLinkDimensionsInProfile1(true);
				this.setLinkDimensionsInProfile2(true);
			}
		}

		[JavaFlags(4)]
		public override void updateCurrentTransition()
		{
		}
	}
}
