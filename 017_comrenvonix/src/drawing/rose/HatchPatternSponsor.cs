/*
 * Converts a HatchPattern to and from a "HatchPattern" Rose entity. Export writes the segments as
 * an aggregate of "HatchSegment" entities, plus the name and id strings. Import resolves each
 * aggregate entry through the converter and passes the resulting sequence, the name and the id to
 * the HatchPattern constructor.
 */
using System;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	
	public sealed class HatchPatternSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HatchPatternSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.geometry.HatchPattern)), "HatchPattern")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			com.renvonix.geometry.HatchPattern hatchPattern = (com.renvonix.geometry.HatchPattern) source;
			// Each segment becomes one member of the aggregate and is exported by the sponsor
			// registered for "HatchSegment".
			entity.putAggregate(newExportAggregate("HatchSegment", hatchPattern.getHatchSegments()), "hatchSegments");
			entity.putString(hatchPattern.getName(), "name");
			entity.putString(hatchPattern.getID(), "id");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			com.fenvovio.jgl.Sequence hatchSegments = getImportedHatchSegments(entity);
			String name = entity.getString("name");
			String id = entity.getString("id");
			
			com.renvonix.geometry.HatchPattern hatchPattern = new com.renvonix.geometry.HatchPattern(name, id, hatchSegments);
			
			return hatchPattern;
		}
		
		private com.fenvovio.jgl.Sequence getImportedHatchSegments(com.renvonix.rose.RoseObject entity)
		{
			// Segments keep the aggregate's order, and an empty aggregate yields an empty
			// sequence.
			com.fenvovio.jgl.Sequence hatchSegments = new fenvovio.jgl.Array();
			com.renvonix.rose.RoseAggregate agg = entity.getAggregate("hatchSegments");

			int length = agg.getCount();
			for (int i = 0; i < length; i++)
			{
				// Every entry is cast to HatchSegment, so an aggregate member that resolves to
				// another type fails the cast.
				hatchSegments.add((com.renvonix.geometry.HatchSegment) getImportObject(agg.getObject(i)));
			}
			return hatchSegments;
		}
	}
}
