/*
 * Declares the COM-visible dual interface for a stored view of a design session. It gives the
 * view's name, owning session, orientation, screen extents and camera setup. The camera setup
 * includes camera and target positions, near and far clipping distances, and the projection mode.
 * IsPerspective decides which of the two projection values applies: the orthographic scale factor
 * or the field-of-view angle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace ValreVo
{
	[Description("IADSavedView interface")]
	[Guid("360D4250-1EB7-4784-AAA3-4310624A47C0")]
	[ComVisible(true)]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IADSavedView
	{
		[Description("Gets the type of this object")]
		[DispId(1)]
		ADObjectType Type{[DispId(1)] get;}
		
		[Description("Gets the name of this Saved view")]
		[DispId(2)]
		string Name{[DispId(2)] get;}

		[Description("Gets the design session for this saved view")]
		[DispId(3)]
		IADDesignSession DesignSession{[DispId(3)] get;}

		[Description("Gets the orientation of this view")]
		[DispId(4)]
		IADTransformation Orientation{[DispId(4)] get;}

		/// <summary>
		/// Both corners are in/out ref IAD2DPoint values in screen coordinates, not model
		/// coordinates.
		/// </summary>
		[Description("Gets the extents of the view, in screen co-ordinates")]
		[DispId(5)]
		void GetExtents([In, Out]ref IAD2DPoint pUpperLeft, [In, Out]ref IAD2DPoint pBottomRight);

		/// <summary>
		/// The camera position is in world coordinates. With TargetPosition, it gives the viewing
		/// direction.
		/// </summary>
		[Description("Returns position of the camera for this view, in world coordinate system.")]
		[DispId(6)]
		IADPoint CameraPosition{[DispId(6)] get;}

		[Description("Returns position of the target that is being looked at by the camera.")]
		[DispId(7)]
		IADPoint TargetPosition{[DispId(7)] get;}

		/// <summary>
		/// Measured from the camera. It pairs with FarClippingDistanceFromCamera to bound the view
		/// frustum.
		/// </summary>
		[Description("Returns distance of near clipping plane of view frustrum from camera")]
		[DispId(8)]
		double NearClippingDistanceFromCamera{[DispId(8)] get;}

		[Description("Returns distance of far clipping plane of view frustrum from camera")]
		[DispId(9)]
		double FarClippingDistanceFromCamera{[DispId(9)] get;}

		/// <summary>
		/// When this is true, FieldOfView describes the projection. When it is false,
		/// OrthographicScaleFactor does.
		/// </summary>
		[Description("Returns true if projection is set to perspective for this view.")]
		[DispId(10)]
		bool IsPerspective{[DispId(10)] get;}

		/// <summary>
		/// Expressed as screen pixels per model unit. For example, a factor of 2 shows a 10-unit
		/// span as 20 pixels.
		/// </summary>
		[Description("Returns the scale factor for the orthographic projection. Scale factor is the ratio of screen pixels/model units.")]
		[DispId(11)]
		double OrthographicScaleFactor{[DispId(11)] get;}

		/// <summary>
		/// Only meaningful when IsPerspective is true.
		/// </summary>
		[Description("Returns field of view angle for perspective projection.")]
		[DispId(12)]
		double FieldOfView{[DispId(12)] get;}
	}
}
