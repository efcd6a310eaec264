/*
 * Supplies the rectangle-to-circle variant of a lofted transition preview. It provides image names
 * for the background and each icon state, says which profile offers a dimension link, and defines
 * the editable dimensions drawn on the preview. initializeDimensions casts the inherited mediator
 * to RectangleCircleTransitionMediator and registers one DimensionData subclass per dimension,
 * each with a name, a type number and a position. Every nested data class keeps that mediator and
 * forwards reads and writes of one parameter to the matching getter and setter on it.
 * updateLinkStatus addresses the rectangle height box by the same name string used at
 * registration, so the two must stay equal.
 */
using System;

using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.win32;

using com.renvonix.parametrics;
using com.renvonix.client;
using com.renvonix.engineering.ui;
using com.renvonix.design.client.SM;
using com.renvonix.design.SM;

using com.renvonix.addon;

namespace com.renvonix.design.app.SM
{
	public class RectangleCirclePreviewConsort : LoftedTransitionPreviewConsort
	{

		/// <summary>
		/// Each image getter returns a fixed name string; the four icon getters cover the active,
		/// inactive, hover and disabled states.
		/// </summary>
		public override String getBackGroundImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_CIRCLE_BACKGROUND";
		}

		public override String getActiveIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_CIRCLE_ICON_ACTIVE";
		}

		public override String getInactiveIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_CIRCLE_ICON";
		}

		public override String getHoverIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_CIRCLE_ICON_HOVER";
		}

		public override String getDisabledIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_CIRCLE_ICON_DISABLED";
		}

		/// <summary>
		/// Profile 1 is the rectangle side, since the Rectangle1 data classes read the mediator's
		/// profile 1 parameters. Only that profile offers a link: profile 2 returns false, and only
		/// the first link button position is overridden.
		/// </summary>
		public override bool linkDimensionsInProfile1()
		{
			return true;
		}

		public override bool linkDimensionsInProfile2()
		{
			return false;
		}
	
		public override Point getLinkButton1Position()
		{
			return new Point(524,7);
		}

		/// <summary>
		/// When the mediator reports profile 1 as linked, the rectangle height box is disabled
		/// while width stays editable; otherwise it is enabled again. The box name must match the
		/// one given to Rectangle1HeightData in initializeDimensions.
		/// </summary>
		public override void updateLinkStatus(DimensionEditPanel panel, TransitionMediator mediator)
		{
			if (mediator.getLinkDimensionsInProfile1())
				panel.enableEditBox("Rectangle1Height", false);
			else
				panel.enableEditBox("Rectangle1Height", true);
		}

		/// <summary>
		/// Returns the rectangle-to-circle constant from ILoftedFlangeOperation, typed as
		/// java.lang.Integer.
		/// </summary>
		public override java.lang.Integer getTransitionType()
		{
			return ILoftedFlangeOperation.TRANSITION_RECTANGLE_CIRCLE;
		}

		public override void initializeDimensions()
		{
			// The cast throws InvalidCastException if getMediator returns another mediator type,
			// so this consort must be paired with a RectangleCircleTransitionMediator.
			RectangleCircleTransitionMediator mediator = (RectangleCircleTransitionMediator)getMediator();

			// table dimensions
			addDimension(new CircleDiameterData(this, "CircleDiameter", 1, new Point( 165, 70), mediator ));

			addDimension(new Rectangle1WidthData(this, "Rectangle1Width", 1, new Point( 396, 9), mediator ));

			addDimension(new Rectangle1HeightData(this, "Rectangle1Height", 1, new Point( 528, 82), mediator ));

			addDimension(new Rectangle1RadiusData(this, "Rectangle1Radius", 1, new Point(431, 152), mediator ));

			// flange dimensions
			addDimension(new OffsetXData(this, "Offset X", 1, new Point( 141, 174), mediator ));

			// The "Offset X" and "Offset Y" dimensions are stored through the mediator's center
			// offsets U and V respectively.
			addDimension(new OffsetYData(this, "Offset Y", 1, new Point( 205, 262), mediator ));

			// Angle is the only dimension here registered with type 2; every other one passes 1.
			addDimension(new AngleData(this, "Angle", 2, new Point( 274, 234), mediator ));

			// "Height" is bound to the mediator's normal offset, not to a profile height.
			addDimension(new HeightData(this, "Height", 1, new Point( 495, 245), mediator ));


		}

		/// <summary>
		/// Binds the "CircleDiameter" dimension to the mediator's circle diameter.
		/// setParameterValue passes the incoming object to the setter without converting it.
		/// </summary>
		public class CircleDiameterData : LoftedTransitionPreviewConsort.DimensionData
		{
			/// <summary>
			/// Mediator shared by every dimension of this consort. It is set once in the
			/// constructor and read on each get or set.
			/// </summary>
			public readonly RectangleCircleTransitionMediator mediator;

			public CircleDiameterData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getCircleDiameter();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setCircleDiameter( value );
			}
		}

		/// <summary>
		/// Rectangle width reads and writes the mediator's profile 1 width.
		/// </summary>
		public class Rectangle1WidthData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public Rectangle1WidthData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getProfile1Width();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setProfile1Width( value );
			}
		}

		/// <summary>
		/// Profile 1 height; its edit box is the one updateLinkStatus enables or disables.
		/// </summary>
		public class Rectangle1HeightData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public Rectangle1HeightData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getProfile1Height();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setProfile1Height( value );
			}
		}

		/// <summary>
		/// Radius of profile 1 on the mediator.
		/// </summary>
		public class Rectangle1RadiusData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public Rectangle1RadiusData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getProfile1Radius();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setProfile1Radius( value );
			}
		}

		/// <summary>
		/// Maps "Offset X" to the mediator's center offset U.
		/// </summary>
		public class OffsetXData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public OffsetXData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getCenterOffsetU();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setCenterOffsetU( value );
			}
		}

		/// <summary>
		/// Maps "Offset Y" to the mediator's center offset V.
		/// </summary>
		public class OffsetYData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public OffsetYData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getCenterOffsetV();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setCenterOffsetV( value );
			}
		}

		/// <summary>
		/// Reads and writes the mediator's angle; registered with type 2.
		/// </summary>
		public class AngleData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public AngleData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getAngle();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setAngle( value );
			}
		}

		/// <summary>
		/// Despite the name, reads and writes the mediator's normal offset.
		/// </summary>
		public class HeightData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleCircleTransitionMediator mediator;

			public HeightData(RectangleCirclePreviewConsort consort, String name, int type, Point position, RectangleCircleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getNormalOffset();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setNormalOffset( value );
			}
		}

	}
}
