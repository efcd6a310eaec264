using System;

using com.ms.vjsharp.cor;

using DWGUTILSLib;


namespace com.renvonix.dwg
{
	/// <summary>
	/// Exports CircularArcUV as an arc entity with angles taken from atan; on import it returns a
	/// circular arc, or an elliptical arc when the arc's plane is tilted against the view.
	/// </summary>
	sealed public class CircularArcConverter:EntityConverter
	{
		public CircularArcConverter():base(8, java.lang.Class.FromType(typeof(com.renvonix.geometry.CircularArcUV)))
		{
		}
		
		[JavaFlags(17)]
		public sealed override void  exportEntity(IDWGPlaceHolder blockHandle, IDWGPlaceHolder layerHandle, IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object exportObject)
		{
			com.renvonix.geometry.CircularArcUV arc = (com.renvonix.geometry.CircularArcUV) exportObject;
			// Arcs shorter than 1e-6 in length are dropped without any output.
			if (arc.getLength() < .000001)
			{
				// not to export tiny arc
				return ;
			}
			
			double circularArcCenterX = arc.getCenter().u;
			double circularArcCenterY = arc.getCenter().v;
			double circularArcRadius = arc.getRadius();
			
			// AM 3801; For arc drawn on the XY plane, AutoCAD stores start angle in -PI to PI, hence atan().
			// However, AutoCAD also allows arcs to be drawn not on XY plane and those are elliptical arcs,
			// hence arc normals are also stored along with arc center, start and end angle. On those arcs,
			// start angle is stored in 0 to 2PI.
			com.renvonix.geometry.PointUV startPoint = arc.getStart();
			double startPointX = startPoint.u - circularArcCenterX;
			double startPointY = startPoint.v - circularArcCenterY;
			// Atan of y/x lies in (-PI/2, PI/2); adding PI when x < 0 gives the full-circle angle.
			// For example, the offset (-1, 1) gives -PI/4 + PI = 3PI/4.
			double @as = System.Math.Atan(startPointY / startPointX);
			if (startPointX < 0)
			{
				// atan() is a bit confusing, so need to do this to avoid weird results
				@as += System.Math.PI;
			}
			com.renvonix.geometry.PointUV endPoint = arc.getEnd();
			double endPointX = endPoint.u - circularArcCenterX;
			double endPointY = endPoint.v - circularArcCenterY;
			double ae = System.Math.Atan(endPointY / endPointX);
			if (endPointX < 0)
			{
				ae += System.Math.PI;
			}
			
			// The file stores arcs counter-clockwise from start to end, so a clockwise arc has its
			// start and end angles swapped.
			if (!arc.isRightHandRule())
			{
				// depending on rotation, start and end angle must be swapped.
				// Since atan() is in [-PI/2, +PI/2], cannot distinguish ccw/cw hence this check needed.
				double tempAngle = @as;
				@as = ae;
				ae = tempAngle;
			}
			
			DwgAdapter.getDatabase().addCircularArcEntityToBlock((DWGPlaceHolder) blockHandle, (DWGPlaceHolder) layerHandle, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, circularArcCenterX, circularArcCenterY, circularArcRadius, @as, ae);
		}
		
		[JavaFlags(17)]
		public sealed override System.Object importEntity(DwgEntity entity)
		{
			com.renvonix.geometry.PlaneXYZ viewPlane = entity.getParentSpace().getViewportProjectionPlane();
			com.renvonix.geometry.TransformUV viewportTransform = entity.getParentSpace().getViewportTransform();
			
			// The arc passed in was computed on the INSERT-level coordinates.  (final screen position)
			// its ocs is aligned to the XY plane.
			// when we import it back we need to take into account that there is scale, rotation
			// and translation introduced.
			
			com.renvonix.geometry.PlaneXYZ arcPlane = entity.getEntityHeader().getOCSPlane();
			// This uses an exact floating-point comparison; an arc whose normal is perpendicular
			// to the view projects to a line and yields nothing.
			if (arcPlane.normal.dotProduct(viewPlane.normal) == 0)
			{
				// an arc with a normal perpendicular to the viewing plane, so there is
				// no need to create geometry from it.
				return null;
			}
			
			double[] c_x = new double[1];
			double[] c_y = new double[1];
			double[] c_z = new double[1];
			double[] s_x = new double[1];
			double[] s_y = new double[1];
			double[] s_z = new double[1];
			double[] e_x = new double[1];
			double[] e_y = new double[1];
			double[] e_z = new double[1];
			double[] radius = new double[1];
			
			DwgAdapter.getDatabase().getArcData((DWGPlaceHolder) entity.entityID, ref c_x[0], ref c_y[0], ref c_z[0], ref s_x[0], ref s_y[0], ref s_z[0], ref e_x[0], ref e_y[0], ref e_z[0], ref radius[0]);
			
			com.renvonix.geometry.PointXYZ centerSubj = new com.renvonix.geometry.PointXYZ(c_x[0], c_y[0], c_z[0]);
			com.renvonix.geometry.PointXYZ startSubj = new com.renvonix.geometry.PointXYZ(s_x[0], s_y[0], s_z[0]);
			com.renvonix.geometry.PointXYZ endSubj = new com.renvonix.geometry.PointXYZ(e_x[0], e_y[0], e_z[0]);
			
			com.renvonix.geometry.PointUV mappedCenterPoint = getProjectedPoint(centerSubj, viewportTransform, viewPlane);
			com.renvonix.geometry.PointUV mappedStart = getProjectedPoint(startSubj, viewportTransform, viewPlane);
			com.renvonix.geometry.PointUV mappedEnd = getProjectedPoint(endSubj, viewportTransform, viewPlane);
			
			bool rightHandRule = true;
			com.renvonix.geometry.AngleUV offsetFromViewerAxis = viewPlane.normal.findAngle(arcPlane.normal);
			// A quadrant above 1 means the normals are more than PI/2 apart, so the arc is seen
			// from behind and its direction flips.
			if (offsetFromViewerAxis.getQuadrant() > 1)
			{
				// have to reverse it.  pi/2 - 3pi/2 belong to the left-hand rule
				rightHandRule = false;
			}
			// lets look and see what would be the result of its projection
			if (arcPlane.normal.isParallel(viewPlane.normal))
			{
				// clockwise vs.  counter-clockwise
				return new com.renvonix.geometry.CircularArcUV(mappedCenterPoint, mappedStart, mappedEnd, rightHandRule);
			}
			
			// note that by now we have taken the viewport scale into account; 
			// arcs are always in WCS coordinates
			double rad = radius[0] * entity.getParentSpace().getViewportScale();
			
			// the radius along the other axis is the original radius
			// foreshortened by the angle to the viewer.
			double longRadius = offsetFromViewerAxis.getCosine() * rad;
			
			// Now we have the dimensions of the ellipse, cross our fingers
			// and hope that the major axis (equal to the original normal projected
			// onto the viewing plane) is oriented as the the PointUV.ORIGIN_UV to offsetPoint
			// vector.  this is VERY likely to be true since the arc is aligned with
			// the WCS
			com.renvonix.geometry.PointXYZ offsetPointSubject = viewPlane.origin.add(arcPlane.normal.asPoint());
			com.renvonix.geometry.PointUV offsetPointMapped = getProjectedPoint(offsetPointSubject, viewportTransform, viewPlane);
			com.renvonix.geometry.AngleUV longAxisAngle = com.renvonix.geometry.PointUV.ORIGIN_UV.findAngle(offsetPointMapped);
			// The full radius lies perpendicular to the projected normal, and the foreshortened
			// radius lies along it.
			com.renvonix.geometry.PointUV majorAxisEndPointViewer = mappedCenterPoint.getRadialPoint(longAxisAngle.add(com.renvonix.geometry.AngleUV.HALF_PI), rad);
			com.renvonix.geometry.PointUV minorAxisEndPointViewer = mappedCenterPoint.getRadialPoint(longAxisAngle, longRadius);
			return new com.renvonix.geometry.EllipticalArcUV(mappedCenterPoint, majorAxisEndPointViewer, minorAxisEndPointViewer, mappedStart, mappedEnd, rightHandRule);
		}
	}
}
