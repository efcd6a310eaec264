/*
 * Converts UV splines, extending the poly-point sponsor with a separate aggregate of mesh points
 * that is written on export and restored on import.
 */
namespace com.renvonix.design.rose
{

	
	public class SplineSponsorUV : PolyPointSponsorUV
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SplineSponsorUV(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.SplineUV)), "SplineUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The base export runs first, and the mesh points are then added as cartesian_point
			// entities.
			base.exportObject(entity, source);
			com.renvonix.geometry.SplineUV spline = (com.renvonix.geometry.SplineUV) source;
			
			entity.putAggregate(newExportAggregate("cartesian_point", spline.getMeshPoints()), "meshPoints");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.geometry.SplineUV res = new com.renvonix.geometry.SplineUV();
			// Control points are read from the points aggregate and added through the base helper
			// addPointsToPolyPoint before the mesh points are set.
			com.renvonix.rose.RoseAggregate pointsAggregate = entity.getAggregate("points");
			addPointsToPolyPoint(res, pointsAggregate);
			com.fenvovio.jgl.Sequence meshPoints = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("meshPoints"), meshPoints);
			// Mesh points are handed over as a sequence in aggregate order.
			res.setMeshPoints(meshPoints);
			System.Object tmpObject;
			tmpObject = res;
			
			return tmpObject;
		}
	}
}
