/*
 * Redraws the preview of a specified axis. When the producer's axis is valid, the frame is placed
 * under the design's transform and the axis is drawn as a wire line. The line comes from the
 * producer unless the default-size option is set or the producer has no line.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.design.app;
using com.renvonix.design.ui;


namespace com.renvonix.design.app
{
	public sealed class AxisSpecificationListener : GeometrySpecificationListener
	{
		public AxisSpecificationListener(DesignSceneViewer viewer) : 
			base(viewer, viewer.getContext().getAxisSpecificationMediator(), "ACTION_AxisSpecificationListener") { }
		

		public override void updateGeometry()
		{
			AxisXYZ data = (AxisXYZ)getMediator().getGeometryProducer().calculateValidGeometry();
			TransformXYZ xform = getDesign().getTransform();

			// With no valid axis the frame is left unchanged.
			if (data != null && data.isValid())
			{
				getGeometryFrame().getParent().updateVisualPlacement(getGeometryFrame());
				getGeometryFrame().addTransformBefore(xform);
				com.renvonix.geometry.LineXYZ line = null;
				com.renvonix.utils.Profile profile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
				com.renvonix.utils.Profile genProfile = (com.renvonix.utils.Profile) profile.getValue(
					com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				bool bDefSize = java.lang.Boolean.TRUE.Equals(genProfile.getValue(
					"Default size reference geometries"));
				if (!bDefSize)
				{
					line = getMediator().getGeometryProducer().getLine();
				}
				if (line == null)
				{
					// Falls back to a segment as long as the scene's axis extent, centred on the
					// origin: an extent of 10 puts the ends 5 units either side along the
					// direction.
					double planeOffset = getViewer().getDesignSceneBuilder().getAxisExtent();
					PointXYZ direction = data.direction.normalize().scale(planeOffset / 2.0).asPoint();
					getGeometryFrame().newWireMesh(new com.renvonix.geometry.LineXYZ(data.origin.add(direction), data.origin.subtract(direction)));
				}
				else
				{
					getGeometryFrame().newWireMesh(line);
				}
			}
		}
	}
}
