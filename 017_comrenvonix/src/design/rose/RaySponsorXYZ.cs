/*
 * Converts a RayXYZ to and from a STEP entity as two points, startPoint and endPoint. Each point
 * is converted by its own sponsor through getExportObject and getImportObject.
 */
namespace com.renvonix.design.rose
{
	using System;

	public sealed class RaySponsorXYZ : com.renvonix.rose.ConversionSponsor
	{
		public RaySponsorXYZ(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.geometry.RayXYZ)), "RayXYZ")
		{
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.geometry.RayXYZ ray = (com.renvonix.geometry.RayXYZ) source;
			entity.putObject(getExportObject(ray.start), "startPoint");
			entity.putObject(getExportObject(ray.end), "endPoint");
		}
		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.geometry.PointXYZ start = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("startPoint"));
			com.renvonix.geometry.PointXYZ end = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("endPoint"));
			// The ray is rebuilt only from the two points that export wrote, so these two
			// attributes fully define it.
			return new com.renvonix.geometry.RayXYZ(start, end);
		}
	}
}
