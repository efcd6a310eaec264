/*
 * Converts a HatchSegment to and from a "HatchSegment" Rose entity. The angle, start point and
 * line pattern are stored as nested entities through their own sponsors, while the two deltas are
 * plain doubles. Import resolves the nested entities with the three private helpers and reads the
 * deltas. It then passes all five values to the constructor in the order angle, point, dx, dy,
 * pattern.
 */
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	
	public sealed class HatchSegmentSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HatchSegmentSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.geometry.HatchSegment)), "HatchSegment")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			com.renvonix.geometry.HatchSegment hatchSegment = (com.renvonix.geometry.HatchSegment) source;
			// These attribute names must match the ones read by the import helpers below.
			entity.putObject(getExportObject(hatchSegment.getAngle()), "angle");
			entity.putObject(getExportObject(hatchSegment.getStartPoint()), "startPoint");
			entity.putObject(getExportObject(hatchSegment.getLinePattern()), "linePattern");
			entity.putDouble(hatchSegment.getDeltaX(), "deltaX");
			entity.putDouble(hatchSegment.getDeltaY(), "deltaY");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			com.renvonix.geometry.AngleUV angle = getImportedAngle(entity);
			com.renvonix.geometry.PointUV point = getImportedStartPoint(entity);
			// The deltas are read straight from the doubles written by exportObject, with no
			// nested lookup.
			double dx = entity.getDouble("deltaX");
			double dy = entity.getDouble("deltaY");
			com.renvonix.geometry.LinePattern pattern = getImportedLinePattern(entity);
			
			com.renvonix.geometry.HatchSegment hatchSegment = new com.renvonix.geometry.HatchSegment(angle, point, dx, dy, pattern);
			
			return hatchSegment;
		}
		
		/// <summary>
		/// Each helper resolves one nested entity through the converter and casts it to the
		/// expected geometry type, so a different stored type fails the cast.
		/// </summary>
		private com.renvonix.geometry.AngleUV getImportedAngle(com.renvonix.rose.RoseObject entity)
		{
			return (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("angle"));
		}
		
		private com.renvonix.geometry.PointUV getImportedStartPoint(com.renvonix.rose.RoseObject entity)
		{
			return (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("startPoint"));
		}
		
		private com.renvonix.geometry.LinePattern getImportedLinePattern(com.renvonix.rose.RoseObject entity)
		{
			return (com.renvonix.geometry.LinePattern) getImportObject(entity.getObject("linePattern"));
		}
	}
}
