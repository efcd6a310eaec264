/*
 * Converts UV reference circles to and from ReferenceCircleUV STEP entities. Export writes the
 * circle and one ReferenceDependentUV record per owned dependent value, and each owner's sponsor
 * tags its record. Import runs in two steps. makeObject creates a DCMReferenceCircleUV from the
 * circle with no context. doForceAssociation then sets the context, re-links the dependents and
 * applies the fixed flag. importReferenceFigure throws instead of building a circle.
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
	
	public sealed class ReferenceCircleSponsorUV : ReferenceFigureSponsorUV
	{
		[JavaFlags(0)]
		public ReferenceCircleSponsorUV(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleUV)), "ReferenceCircleUV")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ReferenceCircleUV rc = (ReferenceCircleUV) source;
			
			entity.putObject(getExportObject(rc.getCircle()), "circle");
			
			// Every element must be an OwnedDoubleValueHolder, or the cast throws. Holders with a
			// null owner are skipped, so an empty or ownerless sequence writes an empty aggregate.
			Sequence dependents = rc.getDependentValues();
			RoseDesign design = getConverter().getRoseDesign();
			RoseAggregate dpCntrts = design.newAggregate("ReferenceDependentUV");
			ForwardIterator inConstraints = dependents.start();
			
			while (!inConstraints.atEnd())
			{
				OwnedDoubleValueHolder owned = (OwnedDoubleValueHolder)inConstraints.nextElement();
				
				global::System.Object dependent = owned.getOwner();
				if (dependent != null)
				{
					RoseObject roseDependent = getExportObject(dependent);
					
					RoseObject roseRefDependent = design.newInstance("ReferenceDependentUV", null);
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
					
					// The owner's sponsor, looked up by runtime class, must implement
					// IReferenceDependent. It records in the entry which of the owner's values
					// this holder is.
					IReferenceDependent sponsor = (IReferenceDependent) ((Object) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(dependent)));
					sponsor.exportDependentIndex(owned, roseRefDependent);
					
					dpCntrts.addObject(roseRefDependent);
				}
			}
			entity.putAggregate(dpCntrts, "dependents");
		}
		[JavaFlags(0x4)]
		override public ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			
			// This import path never builds a circle; any call throws a RoseException with this
			// key.
			throw new RoseException("SERVER_REFERENCEC_WAS_NOT", true);
		}
        [JavaFlags(0x4)]
		override public void  doForceAssociation(RoseObject entity, object target)
		{
			
			DCMReferenceCircleUV arc = (DCMReferenceCircleUV) target;
			
			// The circle from makeObject was built with a null context, so the context is set
			// before any dependent is attached.
			DimensionSystemAdapterUV sa = (DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
			arc.setContext(sa);
			
			// A missing dependents aggregate makes the loop run zero times.
			RoseAggregate aDependents = entity.getAggregate("dependents");
			for (int i = 0; aDependents != null && i < aDependents.getCount(); i++)
			{
				
				RoseObject aRefDependent = aDependents.getObject(i);
				RoseObject roseDependent = aRefDependent.getObject("dependent");
				
				// The name of the set union member selects the stored owner entity, either
				// _TextPrimitive or _representation_item.
				global::System.String attribName = roseDependent.getAttribute();
				RoseObject someDependent = roseDependent.getObject(attribName);
				global::System.Object deSponsor = getImportObject(someDependent);
				
				// The dependent's sponsor re-attaches it to this circle. After the loop, the fixed
				// flag is applied through the circle's geometry holder.
				IReferenceDependent sponsor = (IReferenceDependent) getConverter().getCurrentConversionSponsor(ObjectImpl.getClass(deSponsor));
				sponsor.addDependenceToReference(deSponsor, aRefDependent, arc);
			}
			
			((IApplicationGeometryHolderUV) arc).getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
		}
		
		[JavaFlags(0x4)]
		override public object makeObject(RoseObject entity)
		{
			
			CircleUV cirFigure = (CircleUV) getImportObject(entity.getObject("circle"));
			// The null context is filled in later by doForceAssociation.
			return new DCMReferenceCircleUV(null, cirFigure);
		}
	}
}
