/*
 * Imports a ReferencePointUV entity as a DCMReferencePointUV bound to the imported dimension
 * system. The inherited importObject calls importReferenceFigure, which resolves
 * constraintContext, creates a point figure with no geometry and passes it to forceAssociation.
 * doForceAssociation sets the imported point, links dependent geometries through their own
 * sponsors, and applies isFixed through getGeometry. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{	
	/// <summary> V11 : ReferencePointUV Importer</summary>
	
	public sealed class ReferencePointSponsorUVV11 : ReferenceFigureSponsorUVV11
	{
		public ReferencePointSponsorUVV11(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointUV)), "ReferencePointUV")
		{
		}
		
		/// <summary>
		/// The point is set before dependents are linked so they attach to a figure that already
		/// has its location.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			com.renvonix.dcm.DCMReferencePointUV refPoint = (com.renvonix.dcm.DCMReferencePointUV) target;
			com.renvonix.geometry.PointUV point = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("point"));
			refPoint.setPoint(point);
			
			fillReferencePoint(entity, refPoint);
			refPoint.getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}		
		
		[vjnet.cor.JavaFlags(4)]
		public override com.renvonix.constraint.server.ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			// constraintContext must import as a DimensionSystemAdapterUV; the null second
			// argument is filled by setPoint in doForceAssociation.
			com.renvonix.dcm.DimensionSystemAdapterUV dimSys = (com.renvonix.dcm.DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
			com.renvonix.dcm.DCMReferencePointUV refPoint = new com.renvonix.dcm.DCMReferencePointUV(dimSys, null);
			
			forceAssociation(entity, refPoint);
			
			return refPoint;
		}
		
		/// <summary>
		/// A null dependents aggregate skips the loop. Each record's dependent geometry is imported
		/// and handed to the IReferenceDependent sponsor registered for its runtime class, together
		/// with the record and this point.
		/// </summary>
		private void  fillReferencePoint(RoseObject entity, com.renvonix.constraint.server.ReferencePointUV refPoint)
		{
			RoseAggregate dependents = entity.getAggregate("dependents");
			for (int i = 0; dependents != null && i < dependents.getCount(); i++)
			{
				RoseObject dependent = dependents.getObject(i);
				RoseObject geomDependent = dependent.getObject("dependent");
				System.Object dependentGeom = getImportObject(geomDependent);
				IReferenceDependent refDependent = (IReferenceDependent) getConverter().getCurrentConversionSponsor(vjnet.lang.ObjectImpl.getClass(dependentGeom));
				refDependent.addDependenceToReference(dependentGeom, dependent, refPoint);
			}
		}
	}
}
