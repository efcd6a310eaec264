/*
 * Abstract base for 3D circular figures built on PlanarFigureSponsorXYZ. Export adds the center,
 * as an exported object, and the radius, as a plain double, after the planar data. Import reads
 * both values into instance fields and then lets the subclass create the concrete figure through
 * newImportCircularFigure.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.rose;
namespace com.renvonix.design.rose
{
	public abstract class CircularFigureSponsorXYZ:PlanarFigureSponsorXYZ
	{
		[JavaFlags(0)]
		public CircularFigureSponsorXYZ(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CircularFigureXYZ figure = (CircularFigureXYZ) source;
			entity.putObject(getExportObject(figure.getCenter()), "centerHolder");
			entity.putDouble(figure.getRadius(), "radiusHolder");
		}
		
		/// <summary>
		/// Scratch fields shared by the import steps. Each call to newImportPlanarFigure overwrites
		/// them, so they only hold the values of the entity currently being imported.
		/// </summary>
		private PointXYZ center;
		private double radius;
		
		[JavaFlags(0x4)]
		public override PlanarFigureXYZ newImportPlanarFigure(RoseObject entity, PlaneXYZ basePlane)
		{
			// The data must be read before the factory call, because the factory receives the
			// center and radius from the fields that importCircularFigureData sets.
			importCircularFigureData(entity);
			return newImportCircularFigure(entity, basePlane, center, radius);
		}
		
		private void  importCircularFigureData(RoseObject entity)
		{
			center = (PointXYZ) getImportObject(entity.getObject("centerHolder"));
			radius = entity.getDouble("radiusHolder");
		}
		
		/// <summary>
		/// Subclasses build the concrete figure from the already-resolved center and radius.
		/// </summary>
		[JavaFlags(0x404)]
		public abstract CircularFigureXYZ newImportCircularFigure(RoseObject entity, PlaneXYZ basePlane, PointXYZ center, double radius);
	}
}
