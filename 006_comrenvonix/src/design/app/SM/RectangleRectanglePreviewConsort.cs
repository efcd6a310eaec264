/*
 * Supplies the rectangle-to-rectangle variant of a lofted transition preview. It provides image
 * names for the background and each icon state, link buttons for both profiles, and nine editable
 * dimensions. initializeDimensions casts the inherited mediator to
 * RectangleRectangleTransitionMediator and registers each dimension with a name, a type number and
 * a position, adding profile 2 dimensions before profile 1. Each nested data class forwards reads
 * and writes of one parameter pair on that mediator. updateLinkStatus toggles each profile's
 * height box by the names used at registration, so renaming a dimension on one side silently stops
 * its toggle. The nested class names repeat those of the rectangle-to-circle consort, but these
 * are distinct types bound to this mediator type.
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


namespace com.renvonix.design.app.SM
{
	public class RectangleRectanglePreviewConsort : LoftedTransitionPreviewConsort
	{

		/// <summary>
		/// Each image getter returns a fixed name string; the four icon getters cover the active,
		/// inactive, hover and disabled states.
		/// </summary>
		public override String getBackGroundImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_RECTANGLE_BACKGROUND";
		}

		public override String getActiveIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_RECTANGLE_ICON_ACTIVE";
		}

		public override String getInactiveIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_RECTANGLE_ICON";
		}

		public override String getHoverIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_RECTANGLE_ICON_HOVER";
		}

		public override String getDisabledIconImage()
		{
			return "LOFTED_FLANGE_RECTANGLE_TO_RECTANGLE_ICON_DISABLED";
		}
		/// <summary>
		/// Both profiles offer a link, so both link button positions are overridden below.
		/// </summary>
		public override bool linkDimensionsInProfile1()
		{
			return true;
		}

		public override bool linkDimensionsInProfile2()
		{
			return true;
		}
	
		/// <summary>
		/// Fixed position of the profile 1 link button.
		/// </summary>
		public override Point getLinkButton1Position()
		{
			return new Point(523,8);
		}

		/// <summary>
		/// Fixed position of the profile 2 link button.
		/// </summary>
		public override Point getLinkButton2Position()
		{
			return new Point(185,8);
		}

		/// <summary>
		/// The two checks are independent. For example, with profile 1 linked and profile 2
		/// unlinked, Rectangle1Height is disabled and Rectangle2Height is enabled. Both names must
		/// match those passed in initializeDimensions.
		/// </summary>
		public override void updateLinkStatus(DimensionEditPanel panel, TransitionMediator mediator)
		{
			if (mediator.getLinkDimensionsInProfile1())
				panel.enableEditBox("Rectangle1Height", false);
			else
				panel.enableEditBox("Rectangle1Height", true);

			if (mediator.getLinkDimensionsInProfile2())
				panel.enableEditBox("Rectangle2Height", false);
			else
				panel.enableEditBox("Rectangle2Height", true);
		}

		/// <summary>
		/// Returns the rectangle-to-rectangle constant from ILoftedFlangeOperation, typed as
		/// java.lang.Integer.
		/// </summary>
		public override java.lang.Integer getTransitionType()
		{
			return ILoftedFlangeOperation.TRANSITION_RECTANGLE_RECTANGLE;
		}

		public override void initializeDimensions()
		{
			// The cast throws InvalidCastException if getMediator returns another mediator type,
			// so this consort must be paired with a RectangleRectangleTransitionMediator.
			RectangleRectangleTransitionMediator mediator = (RectangleRectangleTransitionMediator)getMediator();

			// table dimensions
			addDimension(new Rectangle2WidthData(this, "Rectangle2Width", 1, new Point(  77,   7), mediator ));

			addDimension(new Rectangle2HeightData(this, "Rectangle2Height", 1, new Point( 190,  66), mediator ));

			addDimension(new Rectangle2RadiusData(this, "Rectangle2Radius", 1, new Point(  95, 118), mediator ));

			addDimension(new Rectangle1WidthData(this, "Rectangle1Width", 1, new Point( 396,   8), mediator ));

			addDimension(new Rectangle1HeightData(this, "Rectangle1Height", 1, new Point( 528,  78), mediator ));

			addDimension(new Rectangle1RadiusData(this, "Rectangle1Radius", 1, new Point( 438, 154), mediator ));

			// flange dimensions
			addDimension(new OffsetXData(this, "Offset X", 1, new Point( 142, 174), mediator ));

			// "Offset X" and "Offset Y" are stored through the mediator's center offsets U and V.
			addDimension(new OffsetYData(this, "Offset Y", 1, new Point( 205, 262), mediator ));

			// "Height" is bound to the mediator's normal offset, not to either profile's height.
			addDimension(new HeightData(this, "Height", 1, new Point( 506, 239), mediator ));
		}

		/// <summary>
		/// Profile 2 width on the mediator.
		/// </summary>
		public class Rectangle2WidthData : LoftedTransitionPreviewConsort.DimensionData
		{
			/// <summary>
			/// Mediator shared by every dimension of this consort. It is set once in the
			/// constructor and used on each get or set.
			/// </summary>
			public readonly RectangleRectangleTransitionMediator mediator;

			public Rectangle2WidthData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getProfile2Width();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setProfile2Width( value );
			}
		}

		/// <summary>
		/// Profile 2 height; its edit box is disabled by updateLinkStatus while profile 2 is
		/// linked.
		/// </summary>
		public class Rectangle2HeightData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleRectangleTransitionMediator mediator;

			public Rectangle2HeightData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getProfile2Height();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setProfile2Height( value );
			}
		}

		/// <summary>
		/// Radius of profile 2 on the mediator.
		/// </summary>
		public class Rectangle2RadiusData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleRectangleTransitionMediator mediator;

			public Rectangle2RadiusData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
				: base(consort, name, type, position)
			{
				this.mediator = mediator;
			}

			public override IParameter getParameter() 
			{
				return mediator.getProfile2Radius();
			}

			public override void setParameterValue(Object value) 
			{
				mediator.setProfile2Radius( value );
			}
		}

		/// <summary>
		/// Profile 1 width, typed against RectangleRectangleTransitionMediator. It is a different
		/// class from the rectangle-to-circle consort's Rectangle1WidthData.
		/// </summary>
		public class Rectangle1WidthData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleRectangleTransitionMediator mediator;

			public Rectangle1WidthData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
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
		/// Profile 1 height; its edit box is disabled by updateLinkStatus while profile 1 is
		/// linked.
		/// </summary>
		public class Rectangle1HeightData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleRectangleTransitionMediator mediator;

			public Rectangle1HeightData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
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
			public readonly RectangleRectangleTransitionMediator mediator;

			public Rectangle1RadiusData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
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
			public readonly RectangleRectangleTransitionMediator mediator;

			public OffsetXData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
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
			public readonly RectangleRectangleTransitionMediator mediator;

			public OffsetYData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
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
		/// Despite the name, reads and writes the mediator's normal offset.
		/// </summary>
		public class HeightData : LoftedTransitionPreviewConsort.DimensionData
		{
			public readonly RectangleRectangleTransitionMediator mediator;

			public HeightData(RectangleRectanglePreviewConsort consort, String name, int type, Point position, RectangleRectangleTransitionMediator mediator)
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
} // namespace
