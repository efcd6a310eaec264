using System;
using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics.rose;
using com.renvonix.constraint.server;
using com.renvonix.constraint;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Converts arc shape patterns and restores their link to a reference point through a stored
    /// dependent index.
    /// </summary>
    public class BlockPatternArcShapePatternSponsor : ConversionSponsor, IReferenceDependent
    {

        /// <summary>
        /// Index 0 stands for the pattern point holder; any other holder is written as -1.
        /// </summary>
        private static int ARC_SHAPE_PATTERN_REFERENCE = 0;

        public BlockPatternArcShapePatternSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ArcShapePattern)), "ArcShapePattern")
        {

        }

        /// <summary>
        /// Records which of the pattern's values depends on a reference, so the link can be rebuilt
        /// on import.
        /// </summary>
        public virtual void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
        {
            ArcShapePattern pattern = (ArcShapePattern)holder.getOwner();
            int dependentIndex = -1;
            if (holder == pattern.getPatternPointHolder())
            {
                    dependentIndex = ARC_SHAPE_PATTERN_REFERENCE;
            }

            referenceDependent.putInteger(dependentIndex, "dependentIndex");
        }

        /// <summary>
        /// Only index 0 is rebuilt, and the reference must then be a ReferencePointUV; index -1 is
        /// ignored.
        /// </summary>
        public virtual void addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
        {
            ArcShapePattern pattern = (ArcShapePattern)dependent;
            int dependentIndex = referenceDependent.getInteger("dependentIndex");
            if (dependentIndex == ARC_SHAPE_PATTERN_REFERENCE)
            {
                ReferencePointUV refPointUV = (ReferencePointUV)@ref;
                refPointUV.addDependentPoint(pattern.getPatternPointHolder());
            }
        }

		/// <summary>
		///  This method is used to export contents of the engine object to a RoseObject
		///  The RoseObject is then written out to a file. In this case, this method is quite
		///  trivial attribute setting
		/// </summary>
		/// <param name="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		/// <param name="source">the original object (i.e., ArcShapePattern)
		/// </param>
		public override void exportObject(RoseObject entity, System.Object source)
        {
            ArcShapePattern castObject = (ArcShapePattern)source;
            entity.putObject(getExportObject(castObject.getShape()), "principalShape"); 
            // The start angle is saved under "patternAngle" and import reads it back under the
            // same name.
            entity.putObject(getExportObject(castObject.getStartAngle()), "patternAngle"); 
            entity.putInteger(castObject.getNumShapes(), "shapeCount");
            entity.putDouble(castObject.getRadius(), "radius");
            entity.putObject(getExportObject(castObject.getPitchAngle()), "pitchAngle");
            entity.putBoolean(castObject.getAngleVector(), "applyAngleVector");

        }
        /// <summary>
        /// This method is used to import the contents of a rose file into the 
        /// ArcShapePattern engine object. It functions similarly to the exportObject method
        /// calling the public methods within the engine object so that the engine object
        /// will be contain the information read in from the RoseObject
        /// </summary>
        /// <param name="entity">the rose file entity used to hold the exported objects attributes
        /// </param>
        ///
        ///<returns>an Object containing a ArcShapePattern
        ///</returns>
        public override System.Object importObject(RoseObject entity)
        {
            Standard2DShape principalShape = (Standard2DShape)getImportObject(entity.getObject("principalShape"));
            AngleUV angle = (AngleUV)getImportObject(entity.getObject("patternAngle"));
            int shapeCount = entity.getInteger("shapeCount");
            double radius = entity.getDouble("radius");
            AngleUV pitchAngle = (AngleUV)getImportObject(entity.getObject("pitchAngle"));
            bool angleVector = entity.getBoolean("applyAngleVector");
            // Constructor order is shape, radius, start angle, pitch angle, count, flag, which
            // differs from the order the attributes are written.
            return new ArcShapePattern(principalShape, radius, angle, pitchAngle, shapeCount, angleVector);
        }
    }
}
