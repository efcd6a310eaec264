/*
 * Writes a 3D dimension as three nested objects: the 2D dimension, its plane and its driving
 * parameter. On import it rebuilds them into a DesignDimension rather than a DimensionXYZ, so the
 * stored shape and the returned type differ.
 */
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public sealed class DimensionSponsorXYZ : com.renvonix.rose.ConversionSponsor
	{
		public DimensionSponsorXYZ(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.DimensionXYZ)), "DimensionXYZ")
		{
		}
		
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			com.renvonix.engineering.DimensionXYZ dimension = (com.renvonix.engineering.DimensionXYZ) source;
			entity.putObject(getExportObject(dimension.getDimension()), "dimension");
			entity.putObject(getExportObject(dimension.getPlane()), "plane");
			entity.putObject(getExportObject(dimension.getParameter()), "parameter");
		}
		
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.engineering.DimensionUV dimension = (com.renvonix.engineering.DimensionUV) getImportObject(entity.getObject("dimension"));

			// Any angular dimension read here is allowed to exceed 180 degrees before it is
			// wrapped together with the plane and the parameter.
			if (dimension is com.renvonix.engineering.AngularDimensionUV)
				((com.renvonix.engineering.AngularDimensionUV)dimension).setAllowAngleGreaterThan180(true);

			com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ) getImportObject(entity.getObject("plane"));
			IParameter driver = (IParameter) getImportObject(entity.getObject("parameter"));
			return new DesignDimension(dimension, plane, driver);
		}
	}
}
