/*
 * Imports a ReferenceCircleXYZ entity as an ApplicationCircleXYZ. makeObject builds the figure
 * around the imported circle with no context. doForceAssociation sets the dimension system from
 * constraintContext, links dependent geometries through their sponsors and applies isFixed.
 * importReferenceFigure always throws, so the sealed importObject of ReferenceFigureSponsorXYZV11
 * never produces a circle here. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{
	/// <summary> V11 : ReferenceCircleXYZ Importer</summary>
	
	public sealed class ReferenceCircleSponsorXYZV11 : ReferenceFigureSponsorXYZV11
	{
		public ReferenceCircleSponsorXYZV11(STEPConverter converter):base(converter,java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), "ReferenceCircleXYZ")
		{
		}
		
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		
		/// <summary>
		/// Always throws; circles for this entity are built in makeObject.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
		{
			throw new com.renvonix.rose.RoseException("SERVER_REFERENCEC_WAS_NOT", true);
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			// The context is left null by makeObject and is filled from constraintContext here,
			// ahead of the dependent links.
			ApplicationCircleXYZ refCircle = (ApplicationCircleXYZ) target;
			com.renvonix.dcm.DimensionSystemAdapterXYZ dimSys = (com.renvonix.dcm.DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			refCircle.setContext(dimSys);
			
			// A null dependents aggregate means nothing to link; otherwise each imported dependent
			// geometry is handed to the IReferenceDependentXYZ sponsor for its runtime class.
			RoseAggregate dependents = entity.getAggregate("dependents");
			for (int i = 0; dependents != null && i < dependents.getCount(); i++)
			{
				RoseObject dependent = dependents.getObject(i);
				RoseObject geomDependent = dependent.getObject("dependent");
				System.Object dependentGeom = getImportObject(geomDependent);
				IReferenceDependentXYZ refDependent = (IReferenceDependentXYZ) getConverter().getCurrentConversionSponsor(vjnet.lang.ObjectImpl.getClass(dependentGeom));
				refDependent.addDependenceToReference(dependentGeom, dependent, refCircle);
			}
			
			refCircle.preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		/// <summary>
		/// The context argument is null at creation and is set in doForceAssociation.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override System.Object makeObject(RoseObject entity)
		{
			com.renvonix.geometry.CircleXYZ circle = (com.renvonix.geometry.CircleXYZ) getImportObject(entity.getObject("circle"));
			ApplicationCircleXYZ refCircle = new ApplicationCircleXYZ(null, circle);
			return refCircle;
		}
	}
}
