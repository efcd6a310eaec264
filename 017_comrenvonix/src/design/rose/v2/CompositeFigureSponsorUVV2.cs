/*
 * Converts CompositeFigureUV as an aggregate of member figures. Export writes the figures list as
 * a FigureUV aggregate named figures. Import collects each converted member into a new Array
 * before constructing the composite.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class CompositeFigureSponsorUVV2:ConversionSponsor
	{
		public CompositeFigureSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CompositeFigureUV)), "CompositeFigureUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			CompositeFigureUV compositeFigure = (CompositeFigureUV) source;
			entity.putAggregate(newExportAggregate("FigureUV", compositeFigure.getFigures()), "figures");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			Sequence figures = new com.fenvovio.jgl.Array();
			// getImportAggregate fills the passed sequence in place, so the Array must exist
			// before the call.
			getImportAggregate(entity.getAggregate("figures"), figures);
			return new CompositeFigureUV(figures);
		}
	}
}
