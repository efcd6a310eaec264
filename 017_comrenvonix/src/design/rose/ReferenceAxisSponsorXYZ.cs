/*
 * Converts reference axes between ApplicationAxisXYZ objects and ReferenceAxisXYZ STEP entities in
 * the Rose design. Export lets the base class write isFixed and constraintContext, then adds
 * origin, direction and one ReferenceDependentXYZ record per owned dependent. Import builds an
 * axis with no geometry and passes it to forceAssociation. The doForceAssociation override here
 * then sets the axis from origin and direction, re-links each dependent through that dependent's
 * own sponsor, and applies the fixed flag.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.engineering.server;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	using System;
	
	public sealed class ReferenceAxisSponsorXYZ : ReferenceFigureSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferenceAxisSponsorXYZ(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), "ReferenceAxisXYZ")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  doForceAssociation(RoseObject entity, object target)
		{
			
			ReferenceAxisSponsorXYZ sponsor = this;
			
			// The target is the axis created in importReferenceFigure. Its geometry is set before
			// dependents are re-attached and before the fixed flag is applied.
			ApplicationAxisXYZ refAxis = (ApplicationAxisXYZ) target;
			
			refAxis.setAxis(getAxis(entity));
			
			fillReferenceAxisXYZ(entity, refAxis);
			refAxis.preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ApplicationAxisXYZ refAxis = (ApplicationAxisXYZ) source;
			
			entity.putObject(getExportObject(refAxis.getOrigin()), "origin");
			entity.putObject(getExportObject(refAxis.getDirection()), "direction");
			
			// Every element of getDependents must be an OwnedAxisHolderXYZ, or the cast throws.
			// Holders whose owner is null are skipped, so the aggregate can hold fewer records
			// than the sequence. An empty sequence still writes an empty dependents aggregate.
			Sequence dependents = refAxis.getDependents();
			RoseDesign design = getConverter().getRoseDesign();
			RoseAggregate aDependents = design.newAggregate("ReferenceDependentXYZ");
			ForwardIterator inConstraints = dependents.start();
			
			while (!inConstraints.atEnd())
			{
				OwnedAxisHolderXYZ owned = (OwnedAxisHolderXYZ)inConstraints.nextElement();
				global::System.Object dependent = owned.getOwner();
				if (dependent != null)
				{
					RoseObject roseDependent = getExportObject(dependent);
					
					RoseObject roseRefDependent = design.newInstance("ReferenceDependentXYZ", null);
					RoseObject dTypeObject = getConverter().getRoseDesign().newInstance("ReferenceDependentType", null);
					
					// A TextPrimitive owner is stored in the _TextPrimitive member of the
					// ReferenceDependentType union, and any other owner in _representation_item.
					// fillReferenceAxisXYZ reads back whichever member was set.
					if (dependent is TextPrimitive)
						dTypeObject.putUnionObject(roseDependent, "_TextPrimitive");
					else
						dTypeObject.putUnionObject(roseDependent, "_representation_item");
					
					roseRefDependent.putObject(dTypeObject, "dependent");
					
					// The sponsor registered for the owner's runtime class must implement
					// IReferenceDependentXYZ. It writes into the record which of the owner's
					// values this holder refers to.
					IReferenceDependentXYZ sponsor = (IReferenceDependentXYZ) ((Object) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(dependent)));
					sponsor.exportDependentIndex(owned, roseRefDependent);
					
					aDependents.addObject(roseRefDependent);
				}
			}
			entity.putAggregate(aDependents, "dependents");
		}
		
		[JavaFlags(0x4)]
		override public ApplicationGeometryXYZ  importReferenceFigure(RoseObject entity)
		{
			
			DimensionSystemAdapterXYZ sa = (DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			ApplicationAxisXYZ refAxis = new ApplicationAxisXYZ(sa, null);
			forceAssociation(entity, refAxis);
			
			return refAxis;
		}
		
		
		private void  fillReferenceAxisXYZ(RoseObject entity, ApplicationAxisXYZ refAxis)
		{
			
			RoseAggregate aDependents = entity.getAggregate("dependents");
			// A missing dependents aggregate makes the loop run zero times.
			for (int i = 0; aDependents != null && i < aDependents.getCount(); i++)
			{
				RoseObject aRefDependent = aDependents.getObject(i);
				RoseObject roseDependent = aRefDependent.getObject("dependent");
				
				// getAttribute names the union member that is set, for example _TextPrimitive, and
				// the owner entity is read from that member.
				global::System.String attribName = roseDependent.getAttribute();
				RoseObject someDependent = roseDependent.getObject(attribName);
				global::System.Object deSponsor = getImportObject(someDependent);
				
				// The sponsor is found by the imported object's class, the same lookup
				// exportObject uses. It links that object back to this axis using the stored
				// record.
				IReferenceDependentXYZ sponsor = (IReferenceDependentXYZ) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(deSponsor));
				sponsor.addDependenceToReference(deSponsor, aRefDependent, refAxis);
			}
		}
		
		private AxisXYZ getAxis(RoseObject entity)
		{
			
			// The two attributes must import as a PointXYZ and a VectorXYZ, or the casts throw.
			PointXYZ origin = (PointXYZ) getImportObject(entity.getObject("origin"));
			VectorXYZ direction = (VectorXYZ) getImportObject(entity.getObject("direction"));
			return new AxisXYZ(origin, direction);
		}
	}
}
