/*
 * Imports a CircularDimensionUV built on a local copy of the workspace dimension style. It reads
 * the center, radius and text-offset references and picks radial or diametric mode. It then lets
 * the dimension base attach the annotation and the driver. Export writes nothing.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.util;
using System;
namespace com.renvonix.design.rose.v2
{
	public class CircularDimensionSponsorUVV2:DimensionSponsorUVV2
	{
		public CircularDimensionSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CircularDimensionUV)), "CircularDimension")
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
			localDimStyle.setEqualTo(parentDimStyle);
			CircularDimensionUV dimension = new CircularDimensionUV(localDimStyle, new EntityHeaderProperties(0, null));
			
			dimension.setCenterHolder((OwnedPointHolderUV) getImportObject(entity.getObject("centerHolder")));
			dimension.setRadiusHolder((OwnedDoubleValueHolder) getImportObject(entity.getObject("radiusHolder")));
			dimension.setTextOffset((PointUV) getImportObject(entity.getObject("textOffset")));
			// A true isRadial flag selects radial mode. Otherwise the diametric option comes from
			// the parent style, and when no workspace sponsor supplied a style the option is not
			// set at all.
			if (entity.getBoolean("isRadial"))
			{
				dimension.setRadial();
			}
			else
			{
				if (parentDimStyle != null)
					dimension.setDiametricOption(parentDimStyle.diametricDimensionOption);
			}
			
			base.importObject(entity, dimension);
			
			return dimension;
		}
	}
}
