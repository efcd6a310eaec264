/*
 * Converts UV reference axes to STEP and back, together with the figures whose axis holders depend
 * on the reference. Export writes origin and direction, and for each dependent with an owner it
 * writes a ReferenceDependentUV that points at the owner and carries an index set by the owner's
 * own sponsor. Import creates a DCM reference axis in the imported constraint context, sets its
 * axis, reattaches each dependent through that dependent's sponsor, and applies the fixed flag.
 * Each owner class met here needs a sponsor that implements IReferenceDependent, or the cast
 * throws.
 */
using System;
namespace com.renvonix.design.rose
{
	using com.renvonix.dcm;
	using com.renvonix.rose;
	using com.renvonix.geometry;
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.engineering.server;
	using com.fenvovio.jgl;

	public sealed class ReferenceAxisSponsorUV:ReferenceFigureSponsorUV
	{

		public ReferenceAxisSponsorUV(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(IReferenceAxisUV)), "ReferenceAxisUV")
		{
		}

		public sealed override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			ReferenceAxisSponsorUV self = this;
			DCMReferenceAxisUV refAxis = (DCMReferenceAxisUV) target;
			refAxis.setAxis(self.getAxis(entity));
			self.fillReferenceAxisUV(entity, refAxis);
			// The fixed flag is applied after the axis and the dependents are in place.
			refAxis.getGeometry().preApplyFixed(entity.getBoolean("isFixed")); //$NON-NLS-1$
		}

		public sealed override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			ReferenceAxisUV refAxis = (ReferenceAxisUV) source;
            entity.putObject(getExportObject(refAxis.getOrigin()), "origin"); //$NON-NLS-1$
			entity.putObject(getExportObject(refAxis.getDirection()), "direction"); //$NON-NLS-1$
			Sequence dependentAxes = refAxis.getDependentAxes();

			RoseDesign roseDesign = this.getConverter().getRoseDesign();
			RoseAggregate refDependents = roseDesign.newAggregate("ReferenceDependentUV"); //$NON-NLS-1$
			ForwardIterator iter = dependentAxes.start();
			while (!iter.atEnd())
			{
				OwnedAxisHolderUV axisUV = (OwnedAxisHolderUV) iter.nextElement();
				System.Object owner = axisUV.getOwner();
				// Holders with no owner are skipped and leave no entry in dependents.
				if (owner != null)
				{
					RoseObject ownerObj = this.getExportObject(owner);
					RoseObject refDependent = roseDesign.newInstance("ReferenceDependentUV", null); //$NON-NLS-1$
					RoseObject dependentOfRef = this.getConverter().getRoseDesign().newInstance("ReferenceDependentType", null); //$NON-NLS-1$
					// Text primitives go into the select's _TextPrimitive branch and everything
					// else into _representation_item; import resolves whichever branch is set.
					if (owner is TextPrimitive)
					{
						dependentOfRef.putUnionObject(ownerObj, "_TextPrimitive");
					}
					else
					{
						dependentOfRef.putUnionObject(ownerObj, "_representation_item");
					}
					refDependent.putObject(dependentOfRef, "dependent"); //$NON-NLS-1$
					// The owner's sponsor sets the dependentIndex value, because it is the one
					// that tells this holder apart from the owner's other holders.
					IReferenceDependent handloer = (IReferenceDependent) this.getConverter().getCurrentConversionSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(owner));
					handloer.exportDependentIndex(axisUV, refDependent);
					refDependents.addObject(refDependent);
				}
			}
			entity.putAggregate(refDependents, "dependents"); //$NON-NLS-1$
		}

		public override ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			DimensionSystemAdapterUV constraintContext = (DimensionSystemAdapterUV) this.getImportObject(entity.getObject("constraintContext")); //$NON-NLS-1$
			DCMReferenceAxisUV refAxis = new DCMReferenceAxisUV(constraintContext, null);
			forceAssociation(entity, refAxis);
			return refAxis;
		}

		private void  fillReferenceAxisUV(RoseObject entity, ReferenceAxisUV refAxis)
		{
			RoseAggregate refDependentAgg = entity.getAggregate("dependents"); //$NON-NLS-1$
			// A missing dependents aggregate counts as no dependents.
			for (int i = 0; refDependentAgg != null && i < refDependentAgg.getCount(); i++)
			{
				RoseObject refDependent = refDependentAgg.getObject(i);
				RoseObject dependent = refDependent.getObject("dependent"); //$NON-NLS-1$
				// getAttribute gives the name of the select branch that was set, and that name is
				// then used to fetch the object.
				System.String select = dependent.getAttribute();
				RoseObject resolved = dependent.getObject(select);

				System.Object innerDependent = this.getImportObject(resolved);
				IReferenceDependent handler = (IReferenceDependent) this.getConverter().getCurrentConversionSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(innerDependent));
				handler.addDependenceToReference(innerDependent, refDependent, refAxis);
			}
		}

		private com.renvonix.geometry.AxisUV getAxis(RoseObject entity)
		{
			PointUV origin = (PointUV) this.getImportObject(entity.getObject("origin"));
			VectorUV direction = (VectorUV) this.getImportObject(entity.getObject("direction"));
			return new com.renvonix.geometry.AxisUV(origin, direction);
		}
	}
}
