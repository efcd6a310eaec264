/*
 * Imports a ReferencePlaneXYZ entity as an ApplicationPlaneXYZ. importReferenceFigure, reached
 * through the inherited importObject, resolves constraintContext, creates a plane figure with no
 * geometry and hands it to forceAssociation. doForceAssociation sets the imported PlaneXYZ, links
 * each dependent geometry through its own sponsor, then applies isFixed. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{	
	/// <summary> V11 : ReferencePlaneXYZ Importer</summary>
	
	public sealed class ReferencePlaneSponsorXYZV11 : ReferenceFigureSponsorXYZV11
	{
		public ReferencePlaneSponsorXYZV11(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), "ReferencePlaneXYZ")
		{
		}
		
		/// <summary>
		/// The plane geometry is set before dependents are linked, so every dependent sees a
		/// complete figure; isFixed is applied last.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			ApplicationPlaneXYZ refPlane = (ApplicationPlaneXYZ) target;
			com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ) getImportObject(entity.getObject("plane"));
			refPlane.setPlane(plane);
			
			fillReferencePlane(entity, refPlane);
			
			refPlane.preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}		
		
		/// <summary>
		/// The cast requires constraintContext to import as a DimensionSystemAdapterXYZ; the null
		/// plane is later set by setPlane in doForceAssociation.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
		{
			com.renvonix.dcm.DimensionSystemAdapterXYZ dimSys = (com.renvonix.dcm.DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			ApplicationPlaneXYZ refPlane = new ApplicationPlaneXYZ(dimSys, null);
			
			forceAssociation(entity, refPlane);
			
			return refPlane;
		}
		
		/// <summary>
		/// Records whose dependent attribute is null are skipped, as is a missing aggregate. Each
		/// other dependent is imported and passed to the IReferenceDependentXYZ sponsor registered
		/// for its runtime class, which links it to this plane.
		/// </summary>
		private void  fillReferencePlane(RoseObject entity, ApplicationPlaneXYZ refPlane)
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
					refDependent.addDependenceToReference(dependentGeom, dependent, refPlane);
				}
			}
		}		
	}
}
