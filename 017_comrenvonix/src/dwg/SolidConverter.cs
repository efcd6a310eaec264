/*
 * Imports a DWG solid as a closed PolyLineUV. importEntity reads four corners and projects each
 * onto the viewport plane. It adds them in the order 0, 1, 3, 2 and then corner 0 again to close
 * the outline.
 */
using System;
using com.renvonix.geometry;

namespace com.renvonix.dwg
{
	public class SolidConverter : EntityConverter
	{
		public SolidConverter() : base(DwgConstants.SOLID)
		{
		}
		public sealed override object importEntity(DwgEntity entity)
		{
			double[] x0 = new double[1];
			double[] y0 = new double[1];
			double[] z0 = new double[1];
			double[] x1 = new double[1];
			double[] y1 = new double[1];
			double[] z1 = new double[1];
			double[] x2 = new double[1];
			double[] y2 = new double[1];
			double[] z2 = new double[1];
			double[] x3 = new double[1];
			double[] y3 = new double[1];
			double[] z3 = new double[1];
			// The corner coordinates come back through ref arguments into one-element holders.
			getDatabase().getSolidData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref x0[0], ref y0[0], ref z0[0],
				ref x1[0], ref y1[0], ref z1[0], ref x2[0], ref y2[0], ref z2[0], 
				ref x3[0], ref y3[0], ref z3[0]);
			TransformUV projTransform = entity.getParentSpace().getViewportTransform();
			PlaneXYZ projPlane = entity.getParentSpace().getViewportProjectionPlane();
			com.fenvovio.jgl.Sequence pointHolders = new com.fenvovio.jgl.Array();
			PointUV projPoint = getProjectedPoint(x0[0], y0[0], z0[0], projTransform, projPlane);
			pointHolders.add(projPoint);
			projPoint = getProjectedPoint(x1[0], y1[0], z1[0], projTransform, projPlane);
			pointHolders.add(projPoint);
			// With stored corners (0,0), (1,0), (0,1) and (1,1), this order gives (0,0), (1,0),
			// (1,1), (0,1), (0,0), which traces a square.
			projPoint = getProjectedPoint(x3[0], y3[0], z3[0], projTransform, projPlane);
			pointHolders.add(projPoint);  // this is the third point!  (threat as such for points exporter)
			projPoint = getProjectedPoint(x2[0], y2[0], z2[0], projTransform, projPlane);
			pointHolders.add(projPoint);
			projPoint = getProjectedPoint(x0[0], y0[0], z0[0], projTransform, projPlane);
			pointHolders.add(projPoint);  // close polyline
			// The polyline itself is the imported object, and nothing is added to a block here.
			PolyLineUV poly = new PolyLineUV();
			poly.addPoints(pointHolders);
			return poly;
		}
	}
}
