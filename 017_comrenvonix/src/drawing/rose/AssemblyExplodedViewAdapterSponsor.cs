/*
 * Converts an assembly exploded-view adapter to and from a stored entity. Export writes the
 * adapter's ID as text and its projected trail segments as an aggregate. Import parses the text
 * back into a Guid and rebuilds the segment sequence before constructing the adapter.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.drawing.server;
namespace com.renvonix.drawing.rose
{
	
	/// <summary> 
	/// </summary>
	public class AssemblyExplodedViewAdapterSponsor:ConversionSponsor
	{
		public AssemblyExplodedViewAdapterSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(AssemblyExplodedViewAdapter)), "AssemblyExplodedViewAdapter")
		{
		}
		
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			AssemblyExplodedViewAdapter av = (AssemblyExplodedViewAdapter)source;
			
			entity.putString(av.getAssemblyExplodedViewID().ToString(), "assemblyExplodedViewId");
			entity.putAggregate(newExportAggregate("ProjectedTrailSegment", av.getProjectedTrailSegments()), "projectedTrailSegments");
		}
		
		public override System.Object importObject(RoseObject entity)
		{
			com.renvonix.utils.Guid explodedViewId = new com.renvonix.utils.Guid(entity.getString("assemblyExplodedViewId"));
			
			com.fenvovio.jgl.Sequence projectedTrailSegments = new com.fenvovio.jgl.Array();
			RoseAggregate ra = entity.getAggregate("projectedTrailSegments");
			// Segments are added in aggregate order, so the stored order is kept. An empty
			// aggregate yields an empty sequence.
			for (int i = 0; i < ra.getCount(); i++)
				projectedTrailSegments.add((ProjectedTrailSegment) getImportObject(ra.getObject(i)));
			
			return new AssemblyExplodedViewAdapter(explodedViewId, projectedTrailSegments);
		}
	}
}
