/*
 * Imports a LinearDimension entity as a LinearDimensionUV. It builds a local copy of the workspace
 * dimension style for the dimension, runs the shared importDimension step, then sets the start and
 * end point holders, the axis holder and the text point. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose.v1
{	
	/// <summary> V1 : LinearDimensionUV Importer</summary>
	
	public sealed class LinearDimensionSponsorUVV1 : DimensionSponsorUVV1
	{		
		public LinearDimensionSponsorUVV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.LinearDimensionUV)), "LinearDimension")
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}

		[vjnet.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			// Unlike the angular and circular sponsors, the dimension itself gets a local style
			// copy; importDimension makes another copy for the annotation.
			com.renvonix.engineering.DimensionStyle baseDimensionStyle = getDimensionStyle();
			com.renvonix.engineering.DimensionStyle dimStyle = new com.renvonix.engineering.DimensionStyle(null, "localDimStyle");
			dimStyle.setEqualTo(baseDimensionStyle);
			
			com.renvonix.engineering.LinearDimensionUV linear = new com.renvonix.engineering.LinearDimensionUV(dimStyle, new com.renvonix.engineering.EntityHeaderProperties(0, null));
			importDimension(entity, linear);

            // The three holders are imported from their attributes and must cast to the owned
            // holder types.
            linear.setStartHolder((com.renvonix.geometry.OwnedPointHolderUV) getImportObject(entity.getObject("startHolder")));
            linear.setEndHolder((com.renvonix.geometry.OwnedPointHolderUV) getImportObject(entity.getObject("endHolder")));
            linear.setAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV) getImportObject(entity.getObject("axisHolder")));
            // Sets the text point again from the same textPoint attribute that importDimension
            // already read.
            linear.setTextPoint((com.renvonix.geometry.PointUV) getImportObject(entity.getObject("textPoint")));
			
			return linear;
		}
	}
}
