using System;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.geometry;
using com.renvonix.constraint.server;
using com.renvonix.utils;
using com.renvonix.engineering.server;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps reference points of the UV dimension system to and from "ReferencePointUV" entities,
    /// including the list of objects whose points depend on the reference point.
    /// </summary>
    public sealed class ReferencePointSponsorUV : ReferenceFigureSponsorUV
    {
        public ReferencePointSponsorUV(STEPConverter converter) :
            base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointUV)), "ReferencePointUV")
        { }

        /// <summary>
        /// sponsorUV is invoked when the importer needs a member of the UV dimension
        /// system and a new application geometry has not been created. For this case 
        /// the UV instance has been created and the import process will use the 
        /// sponsor to add the UV application geometry to the instance. The point type
        /// is passed in the entity and has been imported before the call. The CS 
        /// instance is passed in the target arg.
        /// </summary>
        public override void doForceAssociation(RoseObject entity, Object target)
        {
            // The target is always a DCMReferencePointUV here because importReferenceFigure
            // creates one and passes it through forceAssociation.
            DCMReferencePointUV refPoint = (DCMReferencePointUV)target;
            PointUV uv = (PointUV)getImportObject(entity.getObject("point"));
            // The point is set before the dependents are filled so that dependents constrained to
            // this reference find its location already in place.
            refPoint.setPoint(uv);
            fillReferencePoint(entity, refPoint);
            // The fixed flag is applied last, after the point and its dependents are attached.
            refPoint.getGeometry().preApplyFixed(entity.getBoolean("isFixed"));    
        }

        /// <summary>
        /// Called by the export process to get the object to be stored to persistent
        /// storage. The source in the argument list has been created in the constraint
        /// tree creation process.  This object function must fill in the values of the
        /// entity object, and may create any other objects that are needed to describe
        /// the mapping between the source and the entity object, and may store the object
        /// in the rose design if needed. It returns the new rose design of the passed
        /// entity.
        ///
        /// Superclass exportObject will export the type ConstraintGeometryUV, so it is
        /// exported here.
        /// </summary>
        public override void exportObject(RoseObject entity, Object source)
        {

            // write type ConstraintGeomtryUV to the file - line were the application geometry
            // is also created
            base.exportObject(entity, source);

            /// get the interface to the application geometry source
            ReferencePointUV pointGeom = (ReferencePointUV)source;
            
            //Fill in the rose object
            entity.putObject(getExportObject(pointGeom.getPoint()), "point");
            
            // get the collection of dependent objects and point entities
            // get the aggregate from the entity
            
            com.fenvovio.jgl.Sequence v = pointGeom.getDependentPoints();
            // Dependents are collected into a fresh aggregate each time, so an empty dependent
            // list still writes an empty "dependents" aggregate.
            RoseDesign design = getConverter().getRoseDesign();
            RoseAggregate dependents = design.newAggregate("ReferenceDependentUV");
            for (com.fenvovio.jgl.ForwardIterator i = v.start(); !i.atEnd(); ) {
				OwnedPointHolderUV dependent = (OwnedPointHolderUV)i.nextElement();
				Object owner = dependent.getOwner();
				// Holders with no owner are skipped, so the written aggregate can be shorter than
				// the dependent list.
				if(owner != null) {
					RoseObject exportObject = getExportObject(owner);
					RoseObject pointDependent = design.newInstance("ReferenceDependentUV", null);
					RoseObject objTypedef = getConverter().getRoseDesign().newInstance("ReferenceDependentType", null);

					// The union member name written here decides how the dependent is read back:
					// text primitives go under "_TextPrimitive" and all other owners under
					// "_representation_item".
					if(owner is TextPrimitive) {
						objTypedef.putUnionObject(exportObject, "_TextPrimitive");
					} else {
						objTypedef.putUnionObject(exportObject, "_representation_item");
					} 
					
					pointDependent.putObject(objTypedef, "dependent");

					// The sponsor registered for the owner's runtime class writes which of the
					// owner's points refers to this reference; that class's sponsor must implement
					// IReferenceDependent or the cast fails.
					IReferenceDependent dependentExport = (IReferenceDependent)getConverter().getCurrentConversionSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(owner));
					
					dependentExport.exportDependentIndex(dependent, pointDependent);

					dependents.addObject(pointDependent);
				}
			}
			
			entity.putAggregate(dependents, "dependents");	
        }


        /// <summary>
        /// importReferenceFigure() is invoked to import a CSG3 object that represents
        /// application geometry. The primary type specific to the sponsor will have
        /// been imported and the "constraintContext" entry of the entity is imported
        /// when this method is invoked. The new object is created and all associations
        /// forced with a call to forceAssociations().
        /// </summary>
        public override ReferenceFigureUV importReferenceFigure(RoseObject entity) 
        {
            // The dimension system comes from "constraintContext", which has already been imported
            // when this method runs.
            DimensionSystemAdapterUV dimSys = (DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
            DCMReferencePointUV refPoint = new DCMReferencePointUV(dimSys, null);
            forceAssociation(entity, refPoint);

            return refPoint;
        }

        /// <summary>
        /// Rebuilds the dependence of each stored owner on this reference point; a missing
        /// "dependents" aggregate leaves the point with no dependents.
        /// </summary>
        private void fillReferencePoint(RoseObject entity, ReferencePointUV refPoint)
        {
            // fill in dependents - the point entities may be beings and ends of lines
            // and they must be constrainted to where ever they are referenced.
            // Set the converter's current reference point to this one.
            RoseAggregate dependents = entity.getAggregate("dependents");
            for (int i = 0; dependents != null && i < dependents.getCount(); i++)
            {
                
				RoseObject dependent = dependents.getObject(i);
				RoseObject pointDim = dependent.getObject("dependent");
				// getAttribute returns the name of the union member that was set, which is then
				// used to read the stored owner back.
				String primType = pointDim.getAttribute();
	            
				RoseObject propObj = pointDim.getObject(primType);
				Object importObj = getImportObject(propObj);

                // The sponsor is chosen by the imported owner's runtime class, mirroring how the
                // export chose it.
                IReferenceDependent dependentImport = (IReferenceDependent)getConverter().getCurrentConversionSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(importObj));
                dependentImport.addDependenceToReference(importObj, dependent, refPoint );
            }
        }

    }
}
