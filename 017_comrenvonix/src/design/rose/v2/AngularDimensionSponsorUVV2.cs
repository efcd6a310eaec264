/*
 * Imports an angular dimension. The workspace dimension style is fetched through the root sponsor
 * and seeded into a fresh local style, which is used to build an AngularDimensionUV. The axis
 * holders, point holders, text angle, arc radius and angle status are then read from the entity.
 * The shared dimension import runs last to attach the measurement annotation and the driver.
 * Export writes nothing.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.util;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class AngularDimensionSponsorUVV2:DimensionSponsorUVV2
	{
		public AngularDimensionSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(AngularDimensionUV)), "AngularDimension")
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
			// Each imported dimension gets its own style object seeded by setEqualTo rather than
			// holding the parent style directly.
			DimensionStyle localDimStyle = new DimensionStyle(null, "localDimStyle");
			localDimStyle.setEqualTo(parentDimStyle);
			AngularDimensionUV dimension = new AngularDimensionUV(localDimStyle, new EntityHeaderProperties(0, null));
			
			dimension.setStartAxisHolder((OwnedAxisHolderUV) getImportObject(entity.getObject("startAxisHolder")));
			dimension.setEndAxisHolder((OwnedAxisHolderUV) getImportObject(entity.getObject("endAxisHolder")));
			dimension.setStartPointHolder((OwnedPointHolderUV) getImportObject(entity.getObject("startPointHolder")));
			dimension.setEndPointHolder((OwnedPointHolderUV) getImportObject(entity.getObject("endPointHolder")));
			dimension.setTextAngle((AngleUV) getImportObject(entity.getObject("textAngle")));
			// The stored leaderRadius attribute feeds the dimension's arc radius.
			dimension.setDimensionArcRadius(entity.getDouble("leaderRadius"));
			dimension.setAngleStatus(entity.getInteger("angleStatus"));
			
			base.importObject(entity, dimension);
			
			return dimension;
		}
	}
}
