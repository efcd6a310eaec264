/*
 * Converts LineUV as a pair of owned point holders. Export writes startHolder and endHolder as
 * referenced entities, and import builds an empty line and sets both holders from the same
 * attributes.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class LineSponsorUVV2:ConversionSponsor
	{
		public LineSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(LineUV)), "LineUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			LineUV line = (LineUV) source;
			entity.putObject(getExportObject(line.getStartHolder()), "startHolder");
			entity.putObject(getExportObject(line.getEndHolder()), "endHolder");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			LineUV line = new LineUV();
			// Each cast requires the referenced entity to import as an OwnedPointHolderUV.
			line.setStartHolder((OwnedPointHolderUV) getImportObject(entity.getObject("startHolder")));
			line.setEndHolder((OwnedPointHolderUV) getImportObject(entity.getObject("endHolder")));
			
			return line;
		}
	}
}
