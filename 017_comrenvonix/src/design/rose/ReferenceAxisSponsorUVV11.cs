/*
 * Imports a ReferenceAxisUV entity from a Rose model as a DCMReferenceAxisUV tied to the imported
 * dimension system. The inherited importObject calls importReferenceFigure, which resolves the
 * constraint context, creates an empty axis figure and passes it to forceAssociation.
 * doForceAssociation fills that figure: it sets the axis built from the imported origin and
 * direction, links each dependent geometry through that geometry's own sponsor, and applies the
 * isFixed flag. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{
	/// <summary> V11 : ReferenceAxisUV Importer</summary>
	
	public sealed class ReferenceAxisSponsorUVV11 : ReferenceFigureSponsorUVV11
	{
		public ReferenceAxisSponsorUVV11(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisUV)), "ReferenceAxisUV")
		{
		}
		
		/// <summary>
		/// The axis is set before dependents are linked, so each dependent is attached to a figure
		/// that already holds its geometry; isFixed is applied last, through getGeometry.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override void doForceAssociation(RoseObject entity, System.Object target)
		{
			com.renvonix.dcm.DCMReferenceAxisUV refAxis = (com.renvonix.dcm.DCMReferenceAxisUV) target;			
			refAxis.setAxis(getAxis(entity));
			fillReferenceAxisUV(entity, refAxis);
			refAxis.getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}		
		
		[vjnet.cor.JavaFlags(4)]
		public override com.renvonix.constraint.server.ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			// constraintContext must import as a DimensionSystemAdapterUV or the cast throws; the
			// figure starts with null geometry, which setAxis in doForceAssociation supplies.
			com.renvonix.dcm.DimensionSystemAdapterUV dimSys = (com.renvonix.dcm.DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
			com.renvonix.dcm.DCMReferenceAxisUV refAxis = new com.renvonix.dcm.DCMReferenceAxisUV(dimSys, null);
			
			forceAssociation(entity, refAxis);
			
			return refAxis;
		}
		
		/// <summary>
		/// A missing dependents aggregate means no dependents. For each record, the dependent
		/// geometry is imported, the sponsor registered for its runtime class is cast to
		/// IReferenceDependent, and that sponsor links the geometry, the record and this axis.
		/// </summary>
		private void fillReferenceAxisUV(RoseObject entity, com.renvonix.constraint.server.ReferenceAxisUV refAxis)
		{
			RoseAggregate dependents = entity.getAggregate("dependents");
			for (int i = 0; dependents != null && i < dependents.getCount(); i++)
			{
				RoseObject dependent = dependents.getObject(i);
				RoseObject geomDependent = dependent.getObject("dependent");
				System.Object dependentGeom = getImportObject(geomDependent);
				IReferenceDependent refDependent = (IReferenceDependent) getConverter().getCurrentConversionSponsor(vjnet.lang.ObjectImpl.getClass(dependentGeom));
				refDependent.addDependenceToReference(dependentGeom, dependent, refAxis);
			}
		}

		/// <summary>
		/// Builds a new AxisUV from the imported origin point and direction vector; either cast
		/// throws if the imported object has another type.
		/// </summary>
		private com.renvonix.geometry.AxisUV getAxis(RoseObject entity)
		{
			com.renvonix.geometry.PointUV origin = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("origin"));
			com.renvonix.geometry.VectorUV dir = (com.renvonix.geometry.VectorUV) getImportObject(entity.getObject("direction"));
			return new com.renvonix.geometry.AxisUV(origin, dir);
		}
	}
}
