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
    /// Maps XYZ reference points to and from "ReferencePointXYZ" entities, including the objects
    /// whose points depend on the reference point.
    /// </summary>
    public sealed class ReferencePointSponsorXYZ : ReferenceFigureSponsorXYZ
    {
        public ReferencePointSponsorXYZ(STEPConverter converter) :
            base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)), 
            "ReferencePointXYZ")
        { }

        /// <summary>
        /// ReferencePointSponsorXYZ is invoked when the importer needs a member of the XYZ dimension
        /// system and the DCM has not dealt with all the constraint geometry. For this case 
        /// the XYZ instance has been created and the import process will use the 
        /// sponsor to add the XYZ application geometry to the instance. The point type
        /// is passed in the entity and has been imported before the call. The DCM XYZPoint 
        /// instance is passed in the target arg.
        /// </summary>
        public override void doForceAssociation(RoseObject entity, Object target)
        {
            // The target is the ApplicationPointXYZ created by importReferenceFigure.
            ApplicationPointXYZ appPoint = (ApplicationPointXYZ)target;
            PointXYZ xyz = (PointXYZ)getImportObject(entity.getObject("point"));
            // The point is set before the dependents are filled, so they can be constrained to a
            // located point.
            appPoint.setPoint(xyz);
            fillReferencePoint(entity, appPoint);
            // The fixed flag is applied only after the point and its dependents are attached.
            appPoint.preApplyFixed(entity.getBoolean("isFixed"));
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
        /// Superclass exportObject will export the type ConstraintGeomtryXYZ, so it is
        /// exported here.
        /// </summary>
        public override void exportObject(RoseObject entity, Object source)
        {

            // write type ConstraintGeomtryXYZ, ROSE_NAME to the file - line were the application geometry
            // is also created
            base.exportObject(entity, source);

            /// get the interface to the source of the application geometry data
            ApplicationPointXYZ appPoint = (ApplicationPointXYZ)source;

            //Fill in the rose object
            entity.putObject(getExportObject(appPoint.getPoint()), "point");
            
            // get the collection of dependent objects and point entities
            // get the aggregate from the entity
            
            com.fenvovio.jgl.Sequence v = appPoint.getDependents();
            // A new aggregate is written even when there are no dependents, which gives an empty
            // "dependents" list.
            RoseDesign design = getConverter().getRoseDesign();
            RoseAggregate dependents = design.newAggregate("ReferenceDependentXYZ");
            for (com.fenvovio.jgl.ForwardIterator i = v.start(); !i.atEnd(); ) {
				OwnedPointHolderXYZ dependent = (OwnedPointHolderXYZ)i.nextElement();
				Object owner = dependent.getOwner();
				// Dependents without an owner are not written.
				if(owner != null) {
					RoseObject exportObject = getExportObject(owner);
					RoseObject pointDependent = design.newInstance("ReferenceDependentXYZ", null);
					RoseObject objTypedef = getConverter().getRoseDesign().newInstance("ReferenceDependentType", null);

					// Text primitives are stored under "_TextPrimitive"; every other owner is
					// stored under "_representation_item".
					if(owner is TextPrimitive) {
						objTypedef.putUnionObject(exportObject, "_TextPrimitive");
					} else {
						objTypedef.putUnionObject(exportObject, "_representation_item");
					} 
					
					pointDependent.putObject(objTypedef, "dependent");

					// The owner class's sponsor writes the index of the dependent point and must
					// implement IReferenceDependentXYZ.
					IReferenceDependentXYZ dependentExport = (IReferenceDependentXYZ)getConverter().getCurrentConversionSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(owner));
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
        public override ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
        {
            DimensionSystemAdapterXYZ dimSys = (DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
            // The point is created empty and then filled through forceAssociation, which calls
            // doForceAssociation.
            ApplicationPointXYZ appPoint = new ApplicationPointXYZ(dimSys, null);
            forceAssociation(entity, appPoint);
            return appPoint;
        }

        private void fillReferencePoint(RoseObject entity, ApplicationPointXYZ refPoint)
        {
            // fill in dependents - the point entities may be beings and ends of lines
            // and they must be constrainted to where ever they are referenced.
            // Set the converter's current reference point to this one.
            RoseAggregate dependents = entity.getAggregate("dependents");
            for (int i = 0; dependents != null && i < dependents.getCount(); i++)
            {
                
				RoseObject dependent = dependents.getObject(i);
				RoseObject pointDim = dependent.getObject("dependent");
				// Entries with no "dependent" object are skipped here rather than dereferenced.
				if(pointDim != null) {
					// The name of the union member that was set picks the attribute that holds the
					// stored owner.
					String primType = pointDim.getAttribute();
					RoseObject propObj = pointDim.getObject(primType);
					Object importObj = getImportObject(propObj);

					IReferenceDependentXYZ dependentImport = (IReferenceDependentXYZ)getConverter().getCurrentConversionSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(importObj));
					dependentImport.addDependenceToReference(importObj, dependent, refPoint );
				}
            }
        }

    }
}
