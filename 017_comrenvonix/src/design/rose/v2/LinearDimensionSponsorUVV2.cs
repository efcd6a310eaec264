/*
 * Imports a LinearDimensionUV built on a local style seeded from the workspace dimension style. It
 * reads the start, end and axis holders and the text point, then the dimension base attaches the
 * annotation and the driver. Export writes nothing.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class LinearDimensionSponsorUVV2:DimensionSponsorUVV2
	{
		public LinearDimensionSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(LinearDimensionUV)), "LinearDimension")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			DimensionStyle parentDimStyle = getDimensionStyle();
			DimensionStyle localDimStyle = new DimensionStyle(null, "localDimStyle");
			// A new style named localDimStyle is created for each dimension and seeded from the
			// parent with setEqualTo; the parent is null when the root sponsor is not a workspace.
			localDimStyle.setEqualTo(parentDimStyle);
			LinearDimensionUV dimension = new LinearDimensionUV(localDimStyle, new EntityHeaderProperties(0, null));
			
			dimension.setStartHolder((OwnedPointHolderUV) getImportObject(entity.getObject("startHolder")));
			dimension.setEndHolder((OwnedPointHolderUV) getImportObject(entity.getObject("endHolder")));
			dimension.setAxisHolder((OwnedAxisHolderUV) getImportObject(entity.getObject("axisHolder")));
			dimension.setTextPoint((PointUV) getImportObject(entity.getObject("textPoint")));
			base.importObject(entity, dimension);
			
			return dimension;
		}
	}
}
