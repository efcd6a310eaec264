/*
 * Converts XYZ reference circles to and from ReferenceCircleXYZ STEP entities. Export writes the
 * circle and one ReferenceDependentXYZ record per owned dependent value. Import runs in two steps.
 * makeObject creates an ApplicationCircleXYZ from the circle with no context. doForceAssociation
 * then sets the context, re-links the dependents through their own sponsors and applies the fixed
 * flag. importReferenceFigure throws instead of building a circle.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.constraint.server;
	using com.renvonix.engineering.server;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	using System;
	
	public sealed class ReferenceCircleSponsorXYZ : ReferenceFigureSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferenceCircleSponsorXYZ(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), "ReferenceCircleXYZ")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ApplicationCircleXYZ rc = (ApplicationCircleXYZ) source;
			
			entity.putObject(getExportObject(rc.getCircle()), "circle");
			
			Sequence dependents = rc.getDependents();
			RoseDesign design = getConverter().getRoseDesign();
			RoseAggregate aDependents = design.newAggregate("ReferenceDependentXYZ");
			ForwardIterator inConstraints = dependents.start();
			
			// Elements that are not OwnedValue instances are skipped without error, and so are
			// OwnedValues with no owner. For example, two OwnedValues (one ownerless) plus one
			// other object produce a single record.
			while (!inConstraints.atEnd())
			{
				global::System.Object universal = inConstraints.nextElement();
				if (universal is OwnedValue)
				{
					OwnedValue owned = (OwnedValue) universal;
					global::System.Object dependent = owned.getOwner();
					if (dependent != null)
					{
						RoseObject roseDependent = getExportObject(dependent);
						
						RoseObject roseRefDependent = design.newInstance("ReferenceDependentXYZ", null);
						RoseObject dTypeObject = getConverter().getRoseDesign().newInstance("ReferenceDependentType", null);
						
						// The union member chosen here is the one doForceAssociation later finds
						// through getAttribute.
						if (dependent is TextPrimitive)
						{
							dTypeObject.putUnionObject(roseDependent, "_TextPrimitive");
						}
						else
						{
							dTypeObject.putUnionObject(roseDependent, "_representation_item");
						}
						
						roseRefDependent.putObject(dTypeObject, "dependent");
						
						// The owner's sponsor must implement IReferenceDependentXYZ. It writes
						// into the record which of the owner's values this OwnedValue is.
						IReferenceDependentXYZ sponsor = (IReferenceDependentXYZ) ((Object) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(dependent)));
						sponsor.exportDependentIndex(owned, roseRefDependent);
						
						aDependents.addObject(roseRefDependent);
					}
				}
			}
			entity.putAggregate(aDependents, "dependents");
		}
		
		[JavaFlags(0x4)]
		override public ApplicationGeometryXYZ  importReferenceFigure(RoseObject entity)
		{
			
			// This import path never builds a circle; any call throws a RoseException with this
			// key.
			throw new RoseException("SERVER_REFERENCEC_WAS_NOT", true);
		}
		
		[JavaFlags(0x4)]
		override public void  doForceAssociation(RoseObject entity, object target)
		{
			
			ApplicationCircleXYZ acirXYZ = (ApplicationCircleXYZ) target;
			
			// The circle from makeObject has a null context, so the context is set here before any
			// dependents are attached.
			DimensionSystemAdapterXYZ sa = (DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			acirXYZ.setContext(sa);
			
			// A missing dependents aggregate makes the loop run zero times.
			RoseAggregate aDependents = entity.getAggregate("dependents");
			for (int i = 0; aDependents != null && i < aDependents.getCount(); i++)
			{
				
				RoseObject aRefDependent = aDependents.getObject(i);
				RoseObject roseDependent = aRefDependent.getObject("dependent");
				
				// The name of the set union member selects where the owner entity is stored.
				global::System.String attribName = roseDependent.getAttribute();
				RoseObject someDependent = roseDependent.getObject(attribName);
				global::System.Object deSponsor = getImportObject(someDependent);
				
				// The sponsor for the imported object's class links it back to this circle using
				// the stored record.
				IReferenceDependentXYZ sponsor = (IReferenceDependentXYZ) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(deSponsor));
				sponsor.addDependenceToReference(deSponsor, aRefDependent, acirXYZ);
			}
			// The fixed flag is applied only after the context and all dependents are in place.
			acirXYZ.preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[JavaFlags(0x4)]
		override public object makeObject(RoseObject entity)
		{
			
			CircleXYZ cirFigure = (CircleXYZ) getImportObject(entity.getObject("circle"));
			// The null context is filled in later by doForceAssociation.
			return new ApplicationCircleXYZ(null, cirFigure);
		}
	}
}
