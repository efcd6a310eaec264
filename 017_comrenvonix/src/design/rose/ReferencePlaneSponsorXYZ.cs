/*
 * Converts reference planes between ApplicationPlaneXYZ objects and ReferencePlaneXYZ STEP
 * entities. Export writes the base fields, the plane, and one ReferenceDependentXYZ record per
 * owned dependent. Import creates a plane object with only its context and passes it to
 * forceAssociation. The doForceAssociation override here then sets the plane geometry, re-links
 * each dependent through that dependent's sponsor, and applies the fixed flag.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using com.renvonix.engineering.server;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	
	public sealed class ReferencePlaneSponsorXYZ : ReferenceFigureSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferencePlaneSponsorXYZ(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), "ReferencePlaneXYZ")
		{
		}
		[JavaFlags(0x4)]
		override public void  doForceAssociation(RoseObject entity, object target)
		{
			
			ReferencePlaneSponsorXYZ sponsor = this;
			// The target is the plane created in importReferenceFigure. Its geometry is set before
			// dependents are attached and before the fixed flag is applied.
			ApplicationPlaneXYZ refPlane = (ApplicationPlaneXYZ) target;
			PlaneXYZ plane = (PlaneXYZ) sponsor.getImportObject(entity.getObject("plane"));
			refPlane.setPlane(plane);
			
			sponsor.fillReferencePlane(entity, refPlane);
			refPlane.preApplyFixed(entity.getBoolean("isFixed"));
		}
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ApplicationPlaneXYZ refPlane = (ApplicationPlaneXYZ) source;
			entity.putObject(getExportObject(refPlane.getPlane()), "plane");
			
			Sequence dependents = refPlane.getDependents();
			RoseDesign design = getConverter().getRoseDesign();
			RoseAggregate aDependents = design.newAggregate("ReferenceDependentXYZ");
			ForwardIterator inConstraints = dependents.start();
			
			while (!inConstraints.atEnd())
			{
				// Every element must be an OwnedValue, or the cast throws. Holders with a null
				// owner are skipped, and an empty sequence still writes an empty dependents
				// aggregate.
				OwnedValue owned = (OwnedValue)inConstraints.nextElement();
				global::System.Object dependent = owned.getOwner();
				if (dependent != null)
				{
					RoseObject roseDependent = getExportObject(dependent);
					
					RoseObject roseRefDependent = design.newInstance("ReferenceDependentXYZ", null);
					RoseObject dTypeObject = getConverter().getRoseDesign().newInstance("ReferenceDependentType", null);
					// A TextPrimitive owner goes in the _TextPrimitive member of the
					// ReferenceDependentType union, and any other owner in _representation_item.
					if (dependent is TextPrimitive)
						dTypeObject.putUnionObject(roseDependent, "_TextPrimitive");
					else
						dTypeObject.putUnionObject(roseDependent, "_representation_item");
					
					roseRefDependent.putObject(dTypeObject, "dependent");
					
					// The owner's sponsor must implement IReferenceDependentXYZ. It records in the
					// entry which of the owner's values this OwnedValue is.
					IReferenceDependentXYZ sponsor = (IReferenceDependentXYZ) ((object) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(dependent)));
					sponsor.exportDependentIndex(owned, roseRefDependent);
					
					aDependents.addObject(roseRefDependent);
				}
			}
			entity.putAggregate(aDependents, "dependents");
		}
		[JavaFlags(0x4)]
		override public ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
		{
			
			DimensionSystemAdapterXYZ sa = (DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			ApplicationPlaneXYZ refPlane = new ApplicationPlaneXYZ(sa, null);
			// The plane starts with no geometry; doForceAssociation in this class sets it from the
			// plane attribute.
			forceAssociation(entity, refPlane);
			
			return refPlane;
		}
		private void  fillReferencePlane(RoseObject entity, ApplicationPlaneXYZ refPlane)
		{
			
			// A missing dependents aggregate makes the loop run zero times.
			RoseAggregate aDependents = entity.getAggregate("dependents");
			for (int i = 0; aDependents != null && i < aDependents.getCount(); i++)
			{
				RoseObject aRefDependent = aDependents.getObject(i);
				RoseObject roseDependent = aRefDependent.getObject("dependent");
				// Entries with no dependent object are skipped. The dependent object is imported
				// as read, without first selecting a union member by name.
				if (roseDependent != null)
				{
					
					global::System.Object deSponsor = getImportObject(roseDependent);
					
					// The sponsor for the imported object's class links it back to this plane
					// using the stored record.
					IReferenceDependentXYZ sponsor = (IReferenceDependentXYZ) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(deSponsor));
					sponsor.addDependenceToReference(deSponsor, aRefDependent, refPlane);
				}
			}
		}
	}
}
