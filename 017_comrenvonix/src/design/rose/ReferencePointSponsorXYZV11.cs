/*
 * Imports a ReferencePointXYZ entity as an ApplicationPointXYZ. importReferenceFigure, reached
 * through the inherited importObject, resolves constraintContext, creates a point figure with no
 * geometry and hands it to forceAssociation. doForceAssociation sets the imported PointXYZ, links
 * each non-null dependent geometry through its own sponsor, and applies isFixed. Export is a
 * no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{	
	/// <summary> V11 : ReferencePointXYZ Importer</summary>
	
	public sealed class ReferencePointSponsorXYZV11 : ReferenceFigureSponsorXYZV11
	{
		public ReferencePointSponsorXYZV11(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)), "ReferencePointXYZ")
		{
		}
		
		/// <summary>
		/// The point geometry is set first so dependents are linked to a located figure; isFixed
		/// comes after the links.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			ApplicationPointXYZ refPoint = (ApplicationPointXYZ) target;
			com.renvonix.geometry.PointXYZ point = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("point"));
			refPoint.setPoint(point);
			
			fillReferencePoint(entity, refPoint);
			refPoint.preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}		
		
		[vjnet.cor.JavaFlags(4)]
		public override ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
		{
			// constraintContext must import as a DimensionSystemAdapterXYZ; the point starts null
			// and is set in doForceAssociation.
			com.renvonix.dcm.DimensionSystemAdapterXYZ dimSys = (com.renvonix.dcm.DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			ApplicationPointXYZ refPoint = new ApplicationPointXYZ(dimSys, null);
			
			forceAssociation(entity, refPoint);
			
			return refPoint;
		}
		
		/// <summary>
		/// Skips a missing aggregate and any record whose dependent is null; each remaining
		/// dependent goes to the IReferenceDependentXYZ sponsor for its runtime class, which links
		/// it to this point.
		/// </summary>
		private void  fillReferencePoint(RoseObject entity, ApplicationPointXYZ refPoint)
		{
			RoseAggregate dependents = entity.getAggregate("dependents");
			for (int i = 0; dependents != null && i < dependents.getCount(); i++)
			{
				RoseObject dependent = dependents.getObject(i);
				RoseObject geomDependent = dependent.getObject("dependent");
				if (geomDependent != null)
				{
					System.Object dependentGeom = getImportObject(geomDependent);
					IReferenceDependentXYZ refDependent = (IReferenceDependentXYZ) getConverter().getCurrentConversionSponsor(vjnet.lang.ObjectImpl.getClass(dependentGeom));
					refDependent.addDependenceToReference(dependentGeom, dependent, refPoint);
				}
			}
		}
	}
}
