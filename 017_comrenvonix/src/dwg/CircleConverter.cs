using System;

using com.ms.vjsharp.cor;

using DWGUTILSLib;


namespace com.renvonix.dwg
{
	/// <summary>
	/// Exports CircleUV as a circle entity; on import it returns a circle, or an ellipse when the
	/// circle's plane is tilted against the view.
	/// </summary>
	sealed public class CircleConverter:EntityConverter
	{
		public CircleConverter():base(3, java.lang.Class.FromType(typeof(com.renvonix.geometry.CircleUV)))
		{
		}
		
		[JavaFlags(17)]
		public sealed override void  exportEntity(IDWGPlaceHolder blockHandle, IDWGPlaceHolder layerHandle, IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object exportObject)
		{
			com.renvonix.geometry.CircleUV circle = (com.renvonix.geometry.CircleUV) exportObject;
			double x = circle.getCenter().u;
			double y = circle.getCenter().v;
			double radius = circle.getRadius();
			// The center and radius are written unchanged; any block offset and scale must already
			// be applied to the circle.
			DwgAdapter.getDatabase().addCircleEntityToBlock((DWGPlaceHolder) blockHandle, (DWGPlaceHolder) layerHandle, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, x, y, radius);
		}
		
		[JavaFlags(17)]
		public sealed override System.Object importEntity(DwgEntity entity)
		{
			double[] cenX = new double[1];
			double[] cenY = new double[1];
			double[] viewportRadius = new double[1];
			DwgAdapter.getDatabase().getCircleData((DWGPlaceHolder) entity.entityID, ref cenX[0], ref cenY[0], ref viewportRadius[0]);
			
			// the plane of the circle entity
			com.renvonix.geometry.PlaneXYZ subjectPlane = entity.getEntityHeader().getOCSPlane();
			
			// 'map' the circle center on the subjectPlane (plane of circle entity) back into space
			com.renvonix.geometry.PointUV surfacePoint = new com.renvonix.geometry.PointUV(cenX[0], cenY[0]);
			com.renvonix.geometry.PointXYZ spacePoint = subjectPlane.mapUVtoXYZ(surfacePoint);
			
			// Now project that surfacePoint onto the plane of view and get its position.
			com.renvonix.geometry.PlaneXYZ viewPlane = entity.getParentSpace().getViewportProjectionPlane();
			com.renvonix.geometry.TransformUV viewportTransform = entity.getParentSpace().getViewportTransform();
			com.renvonix.geometry.PointUV projectedCenterSurfacePt = getProjectedPoint(spacePoint, viewportTransform, viewPlane);
			
			// calculate the radius
			double viewportRadiusVal = viewportRadius[0] * entity.getParentSpace().getViewportScale();
			
			// check to see if we are viewing it from an angle or perpendular
			if (subjectPlane.normal.isParallel(viewPlane.normal))
			{
				// With parallel normals the projection is a true circle.
				return new com.renvonix.geometry.CircleUV(projectedCenterSurfacePt, viewportRadiusVal);
			}
			
			else
			{
				// We are looking at it from an angle, so we must be
				// asking for an ellipse.
				// Now to create our ellipse, we need to know its major axis
				// in screen points.  This axis is the projection of the
				// circle's normal, which is just the circle's plane normal.

				com.renvonix.geometry.AngleUV angle = viewPlane.normal.findAngle(subjectPlane.normal);

				// establish a direction by placing a spacepoint 
				// a unit distance from the view plane origin.

				com.renvonix.geometry.PointXYZ majorAxisDirSpacePoint = viewPlane.origin.add(subjectPlane.normal.normalize().asPoint());
				com.renvonix.geometry.PointUV majorAxisDirViewportPoint = getProjectedPoint(majorAxisDirSpacePoint, viewportTransform, viewPlane);
				
				// the major axis is the distance projected onto the 2d viewport plane.
				double majorLengthValue = angle.getCosine() * viewportRadiusVal;
				// The projected normal gives the foreshortened direction, so the full radius lies
				// at 90° from it.
				com.renvonix.geometry.AngleUV majorAngle = getProjectedPoint(viewPlane.origin, viewportTransform, viewPlane).findAngle(majorAxisDirViewportPoint).add(com.renvonix.geometry.AngleUV.HALF_PI);
				return new com.renvonix.geometry.EllipseUV(projectedCenterSurfacePt, viewportRadiusVal, majorLengthValue, majorAngle);
			}
		}
	}
}
