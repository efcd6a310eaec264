/*
 * Redraws the plane being specified in the design scene as a wire mesh each time updateGeometry
 * runs. It asks the plane mediator's producer for a valid plane and repositions the geometry
 * frame. It then applies the plane's transform combined with the design transform. Finally it
 * picks UV extents from the producer, the design or a unit-based square, pads them slightly and
 * builds a rectangular mesh.
 */
namespace com.renvonix.design.app
{
	using System;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.renvonix.client;
	using com.renvonix.design.ui;
	using com.renvonix.ui;
	using com.renvonix.ui.directX;
	
	public sealed class PlaneSpecificationListener : GeometrySpecificationListener
	{
		
		/// <summary>
		/// Binds the listener to the viewer's plane specification mediator under this action name.
		/// </summary>
		public PlaneSpecificationListener(DesignSceneViewer viewer)
			: base(viewer, viewer.getContext().getPlaneSpecificationMediator(), "ACTION_PlaneSpecificationListener")
		{
			
		} //PlaneSpecificationListener
		
		[JavaFlags(/*ACC_PROTECTED*/0x04)]
		public override void  updateGeometry()
		{
			PlaneXYZ geometry = (PlaneXYZ) getMediator().getGeometryProducer().calculateValidGeometry();
			// A null or invalid plane leaves the frame untouched.
			if (geometry != null && geometry.isValid())
			{
				FrameAdapter containerAdapter = getGeometryFrame();
				containerAdapter.getParent().updateVisualPlacement(getGeometryFrame());
				
				// Now set the frame with the correct transformation
				FrameAdapter frame = getGeometryFrame();
				frame.addTransformBefore(TransformXYZ.newConcatenation(new TransformXYZ [] {geometry.asTransform(), getDesign().getTransform()}));
				ExtentUV extents = null;
				
				// Don't do the following if no default extents defined in preferences.
				Profile userP = ClientContext.getSingleton().getUserProfile();
				Profile account = (Profile) (userP.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY));
				// Equals on Boolean.TRUE gives false for a missing or non-true preference, so by
				// default the producer's own extents are tried first.
				bool showDefaultExtents = java.lang.Boolean.TRUE.Equals(account.getValue("Default size reference geometries"));
				if (!showDefaultExtents)
					extents = getMediator().getGeometryProducer().getExtents();
				if (showDefaultExtents || extents == null || extents.isEmpty())
				{
					ExtentXYZ dsextents = getViewer().getDesignSceneBuilder().getDesignExtents();
					if (dsextents != null && !dsextents.isEmpty())
					{
						extents = geometry.mapXYZtoUV(dsextents);
						double height = extents.getHeight(), width = extents.getWidth();
						// A design that is flat in u gets a width equal to its height. For
						// example, width 0 and height 10 widens u by 5 on each side, giving a 10
						// by 10 extent.
						if (Math.Abs(width) < 0.0000000001)
						{
							PointUV lower = new PointUV(extents.lower.u-height/2.0, extents.lower.v);
							PointUV upper = new PointUV(extents.upper.u+height/2.0, extents.upper.v);
							extents = new ExtentUV(lower, upper);
						}
						else if (Math.Abs(height) < 0.0000000001)
						{
							// Likewise, a zero height is padded out to the width, half on each
							// side.
							PointUV lower = new PointUV(extents.lower.u, extents.lower.v-width/2.0);
							PointUV upper = new PointUV(extents.upper.u, extents.upper.v+width/2.0);
							extents = new ExtentUV(lower, upper);
						}
					}
					else
					{
						double size = getViewer().getDesignSceneBuilder().getUnitBasedExtents();
						// With no design extents, a square of side size centred on the origin is
						// used.
						extents = new ExtentUV(-size/2.0, -size/2.0, size/2.0, size/2.0);
					}
				}
				
				// make the mesh
				double uSize = extents.getWidth(), vSize = extents.getHeight();
				// Expands by 2.5% of the smaller dimension, so a 10 by 4 extent is expanded by
				// 0.1.
				extents = extents.expand((uSize < vSize ? uSize : vSize)*0.025);
				getGeometryFrame().newWireMesh(new RectangleUV(extents));
			}
		} //updateGeometry
	} //PlaneSpecifactionListener
}
