/*
 * Imports an AngularDimension entity as an AngularDimensionUV. The dimension is created with the
 * workspace dimension style, importDimension adds the measurement annotation, text point and
 * driver, and the angle-specific parts follow: start and end axis holders, start and end point
 * holders, text angle, arc radius and angle status. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose.v1
{
	/// <summary> V1 : AngularDimensionUV Importer</summary>
	
	public sealed class AngularDimensionSponsorUVV1 : DimensionSponsorUVV1
	{		
		public AngularDimensionSponsorUVV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.AngularDimensionUV)), "AngularDimension")
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			// Built with the workspace style itself, not a local copy; importDimension gives the
			// annotation its own copy.
			com.renvonix.engineering.AngularDimensionUV angular = new com.renvonix.engineering.AngularDimensionUV(getDimensionStyle(), new com.renvonix.engineering.EntityHeaderProperties(0, null));
			importDimension(entity, angular);
		
			// Each holder is imported from its attribute and cast to the owned holder type, so a
			// different imported type throws.
			angular.setStartAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV) getImportObject(entity.getObject("startAxisHolder")));			
			angular.setEndAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV) getImportObject(entity.getObject("endAxisHolder")));
			angular.setStartPointHolder((com.renvonix.geometry.OwnedPointHolderUV) getImportObject(entity.getObject("startPointHolder")));			
			angular.setEndPointHolder((com.renvonix.geometry.OwnedPointHolderUV) getImportObject(entity.getObject("endPointHolder")));
			angular.setTextAngle((com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("textAngle")));
			// The arc radius is read from the leaderRadius attribute.
			angular.setDimensionArcRadius(entity.getDouble("leaderRadius"));
			angular.setAngleStatus(entity.getInteger("angleStatus"));
			// importDimension already set the text point from the same textPoint attribute; this
			// sets it again after the angle parts.
			angular.setTextPoint((com.renvonix.geometry.PointUV) getImportObject(entity.getObject("textPoint")));
			
			return angular;
		}
	}
}
