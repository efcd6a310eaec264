/*
 * Imports a CircularDimension entity as a CircularDimensionUV. After the shared importDimension
 * step, it sets the center and radius holders and the text offset, then chooses radial or
 * diametric form from the isRadial flag. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose.v1
{
	/// <summary> V1 : CircularDimensionUV Importer</summary>
	
	public class CircularDimensionSponsorUVV1 : DimensionSponsorUVV1
	{		
		public CircularDimensionSponsorUVV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.CircularDimensionUV)), "CircularDimension")
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}

		[vjnet.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			// Built with the workspace style returned by getDimensionStyle; the annotation
			// receives a separate copy inside importDimension.
			com.renvonix.engineering.CircularDimensionUV circular = new com.renvonix.engineering.CircularDimensionUV(getDimensionStyle(), new com.renvonix.engineering.EntityHeaderProperties(0, null));
			importDimension(entity, circular);
			
			circular.setCenterHolder((com.renvonix.geometry.OwnedPointHolderUV) getImportObject(entity.getObject("centerHolder")));
			circular.setRadiusHolder((com.renvonix.geometry.OwnedDoubleValueHolder) getImportObject(entity.getObject("radiusHolder")));
			circular.setTextOffset((com.renvonix.geometry.PointUV) getImportObject(entity.getObject("textOffset")));
			
			// True makes the dimension radial; otherwise the diametric option is taken from the
			// workspace style's diametricDimensionOption field.
			if (entity.getBoolean("isRadial"))
			{
				circular.setRadial();
			}
			else
			{
				circular.setDiametricOption(getDimensionStyle().diametricDimensionOption);
			}
			return circular;
		}
	}
}
