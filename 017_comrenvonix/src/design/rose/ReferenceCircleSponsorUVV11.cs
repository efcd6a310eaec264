/*
 * Imports a ReferenceCircleUV entity in two steps. makeObject wraps the imported circle in a
 * DCMReferenceCircleUV with no context. doForceAssociation then sets its dimension system from
 * constraintContext, links each dependent geometry through that geometry's own sponsor, and
 * applies isFixed to its geometry. importReferenceFigure always throws a RoseException, so the
 * importObject inherited from ReferenceFigureSponsorUVV11 never yields a circle from this sponsor.
 * Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{
	
	/// <summary> V11 : ReferenceCircleUV Importer</summary>
	
	public sealed class ReferenceCircleSponsorUVV11 : ReferenceFigureSponsorUVV11
	{
		
		public ReferenceCircleSponsorUVV11(STEPConverter converter):base(converter,java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleUV)), "ReferenceCircleUV")
		{
		}
		
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		
		/// <summary>
		/// Always throws; this sponsor creates circles through makeObject instead.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override com.renvonix.constraint.server.ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			throw new com.renvonix.rose.RoseException("SERVER_REFERENCEC_WAS_NOT", true);
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			// makeObject leaves the context null, so it is set here from constraintContext before
			// any dependent is linked.
			com.renvonix.dcm.DCMReferenceCircleUV refCircle = (com.renvonix.dcm.DCMReferenceCircleUV) target;
			com.renvonix.dcm.DimensionSystemAdapterUV dimSys = (com.renvonix.dcm.DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
			refCircle.setContext(dimSys);
			
			// A null aggregate skips the loop; each record's dependent geometry goes to the
			// sponsor registered for its runtime class, cast to IReferenceDependent, which links
			// it to this circle.
			RoseAggregate dependents = entity.getAggregate("dependents");
			for (int i = 0; dependents != null && i < dependents.getCount(); i++)
			{
				RoseObject dependent = dependents.getObject(i);
				RoseObject geomDependent = dependent.getObject("dependent");
				System.Object dependentGeom = getImportObject(geomDependent);
				IReferenceDependent refDependent = (IReferenceDependent) getConverter().getCurrentConversionSponsor(vjnet.lang.ObjectImpl.getClass(dependentGeom));
				refDependent.addDependenceToReference(dependentGeom, dependent, refCircle);
			}
			
			((IApplicationGeometryHolderUV) refCircle).getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
		}		
		
		
		/// <summary>
		/// Creates the circle with a null context; doForceAssociation supplies the context later.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override System.Object makeObject(RoseObject entity)
		{
			com.renvonix.geometry.CircleUV circle = (com.renvonix.geometry.CircleUV) getImportObject(entity.getObject("circle"));
			com.renvonix.dcm.DCMReferenceCircleUV aRefCircle = new com.renvonix.dcm.DCMReferenceCircleUV(null, circle);
			return aRefCircle;
		}
	}
}
