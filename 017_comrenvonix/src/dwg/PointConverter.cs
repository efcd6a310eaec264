/*
 * Converts DWG point entities into NodeUV nodes by projecting their 3D position onto the viewport
 * plane. Exporting a NodeUV writes nothing.
 */
using com.renvonix.geometry;
using com.renvonix.engineering;


namespace com.renvonix.dwg
{
	public sealed class PointConverter : EntityConverter
	{
		public PointConverter() : base(DwgConstants.POINT, java.lang.Class.FromType(typeof(com.renvonix.geometry.NodeUV)))
		{
		}
		public sealed override object importEntity(DwgEntity entity)
		{
			double[] xCoord = new double[1];
			double[] yCoord = new double[1];
			double[] zCoord = new double[1];
			double[] extent = new double[1];
			// The coordinates and the extent come back through ref arguments into one-element
			// holders.
			getDatabase().getPointData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref xCoord[0], ref yCoord[0], ref zCoord[0], ref extent[0]);
			//create our point
			TransformUV projTransform = entity.getParentSpace().getViewportTransform();
			PlaneXYZ projPlane = entity.getParentSpace().getViewportProjectionPlane();
			return new NodeUV(getProjectedPoint(xCoord[0], yCoord[0], zCoord[0], projTransform, projPlane));
		}
		public sealed override void exportEntity(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle,
			DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex,
			double lineTypeScale, object exportObject)
		{
			// Returns at once, so no DWG entity is created for a node.
			return;
		}
	}
}
