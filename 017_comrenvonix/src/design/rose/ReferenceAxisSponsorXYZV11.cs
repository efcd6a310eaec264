/*
 * Imports a ReferenceAxisXYZ entity as an ApplicationAxisXYZ bound to the imported
 * three-dimensional dimension system. importReferenceFigure, reached through the inherited
 * importObject, resolves constraintContext, creates an axis with no geometry and hands it to
 * forceAssociation. doForceAssociation sets the axis from the imported origin and direction, links
 * dependent geometries through their own sponsors and applies isFixed directly on the axis. Export
 * is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{
	/// <summary> V11 : ReferenceAxisXYZ Importer</summary>
	
	public sealed class ReferenceAxisSponsorXYZV11 : ReferenceFigureSponsorXYZV11
	{
		public ReferenceAxisSponsorXYZV11(STEPConverter converter):base(converter,java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), "ReferenceAxisXYZ")
		{
		}
		
		/// <summary>
		/// The axis geometry is set first so dependents are linked to a complete figure; isFixed is
		/// applied after all links.
		/// </summary>
		[vjnet.cor.JavaFlags(4)]
		public override void doForceAssociation(RoseObject entity, System.Object target)
		{
			ApplicationAxisXYZ refAxis = (ApplicationAxisXYZ) target;			
			refAxis.setAxis(getAxis(entity));
			fillReferenceAxisXYZ(entity, refAxis);
			refAxis.preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}		
		
		[vjnet.cor.JavaFlags(4)]
		public override ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
		{
			// The cast requires constraintContext to import as a DimensionSystemAdapterXYZ; the
			// null second argument is replaced by setAxis in doForceAssociation.
			com.renvonix.dcm.DimensionSystemAdapterXYZ dimSys = (com.renvonix.dcm.DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			ApplicationAxisXYZ refAxis = new ApplicationAxisXYZ(dimSys, null);
			
			forceAssociation(entity, refAxis);
			
			return refAxis;
		}
		
		/// <summary>
		/// A null dependents aggregate skips the loop. Each dependent geometry is routed to the
		/// sponsor registered for its runtime class, which must implement IReferenceDependentXYZ,
		/// and that sponsor records the link to this axis.
		/// </summary>
		private void fillReferenceAxisXYZ(RoseObject entity, ApplicationAxisXYZ refAxis)
		{
			RoseAggregate dependents = entity.getAggregate("dependents");
			for (int i = 0; dependents != null && i < dependents.getCount(); i++)
			{
				RoseObject dependent = dependents.getObject(i);
				RoseObject geomDependent = dependent.getObject("dependent");
				System.Object dependentGeom = getImportObject(geomDependent);
				IReferenceDependentXYZ refDependent = (IReferenceDependentXYZ) getConverter().getCurrentConversionSponsor(vjnet.lang.ObjectImpl.getClass(dependentGeom));
				refDependent.addDependenceToReference(dependentGeom, dependent, refAxis);
			}
		}

		/// <summary>
		/// Combines the imported origin point and direction vector into a new AxisXYZ.
		/// </summary>
		private com.renvonix.geometry.AxisXYZ getAxis(RoseObject entity)
		{
			com.renvonix.geometry.PointXYZ origin = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("origin"));
			com.renvonix.geometry.VectorXYZ dir = (com.renvonix.geometry.VectorXYZ) getImportObject(entity.getObject("direction"));
			return new com.renvonix.geometry.AxisXYZ(origin, dir);
		}
	}
}
