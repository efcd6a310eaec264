/*
 * Maps a circular dimension between a Rose entity and a CircularDimensionUV, and records which of
 * its two value holders depends on a reference figure. On import, makeObject creates an empty
 * dimension from the sponsor's dimension style, and doForceAssociation then fills it.
 * doForceAssociation sets the centre, radius and text offset, runs importObjectLocal for the
 * common dimension data and the picked arc producer, and then applies either the radial or the
 * diametric options. For references, exportDependentIndex writes an integer under "dependentIndex"
 * that names the holder. The addDependenceToReference overloads read that integer back and attach
 * the matching holder to a UV or XYZ reference figure.
 */
using System;


namespace com.renvonix.design.rose.v9
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependentXYZ;")]
    public class CircularDimensionSponsorUVV9 : DimensionSponsorUVV9, IReferenceDependentXYZ
    {
        /// <summary>
        /// Values of the stored dependentIndex: 0 for the centre holder, 1 for the radius holder.
        /// </summary>
        private static int CENTER_DEPENDENT = 0;

        private static int RADIUS_DEPENDENT = 1;

        public CircularDimensionSponsorUVV9(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.CircularDimensionUV)), "CircularDimension")
        {
        }

        /// <summary>
        /// Identifies the holder by reference equality with the owner's centre holder and radius
        /// holder, and stores 0 or 1 so that addDependenceToReference can find the same holder
        /// after import.
        /// </summary>
        public override void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent)
        {
            com.renvonix.engineering.CircularDimensionUV circularDimensionUV = (com.renvonix.engineering.CircularDimensionUV)holder.getOwner();
            // Stays -1 when the holder is neither the centre nor the radius holder. The import
            // side matches neither branch for -1, so no dependence is re-created.
            int putValue = -1;
            if (holder == circularDimensionUV.getCenterHolder())
            {
                putValue = CircularDimensionSponsorUVV9.CENTER_DEPENDENT;
            }
            else if (holder == circularDimensionUV.getRadiusHolder())
            {
                putValue = CircularDimensionSponsorUVV9.RADIUS_DEPENDENT;
            }
            referenceDependent.putInteger(putValue, "dependentIndex");
        }

        /// <summary>
        /// The reference must be a ReferencePointUV for the centre index and a ReferenceCircleUV
        /// for the radius index, or the cast throws. Any other index leaves the reference
        /// unchanged.
        /// </summary>
        public override void addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
        {
            com.renvonix.engineering.CircularDimensionUV circularDimensionUV = (com.renvonix.engineering.CircularDimensionUV)dependent;
            int integer = referenceDependent.getInteger("dependentIndex");
            if (integer == CircularDimensionSponsorUVV9.CENTER_DEPENDENT)
            {
                ((com.renvonix.constraint.server.ReferencePointUV)@ref).addDependentPoint(circularDimensionUV.getCenterHolder());
            }
            else if (integer == CircularDimensionSponsorUVV9.RADIUS_DEPENDENT)
            {
                ((com.renvonix.constraint.server.ReferenceCircleUV)@ref).addDependentValue(circularDimensionUV.getRadiusHolder());
            }
        }

        /// <summary>
        /// Same stored index as the UV overload, but the radius holder is handed to an
        /// IReferenceCircleXYZ through addDependentRadiusHolder.
        /// </summary>
        public virtual void addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureXYZ @ref)
        {
            com.renvonix.engineering.CircularDimensionUV circularDimensionUV = (com.renvonix.engineering.CircularDimensionUV)dependent;
            int integer = referenceDependent.getInteger("dependentIndex");
            if (integer == CircularDimensionSponsorUVV9.CENTER_DEPENDENT)
            {
            }
            else if (integer == CircularDimensionSponsorUVV9.RADIUS_DEPENDENT)
            {
                com.renvonix.constraint.IReferenceCircleXYZ referenceCircleXYZ = (com.renvonix.constraint.IReferenceCircleXYZ)@ref;
                referenceCircleXYZ.addDependentRadiusHolder(circularDimensionUV.getRadiusHolder());
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void doForceAssociation(com.renvonix.rose.RoseObject entity, System.Object target)
        {
            com.renvonix.engineering.CircularDimensionUV circularDimensionUV = (com.renvonix.engineering.CircularDimensionUV)target;
            // The centre point and the radius value are written into the existing holders. The
            // holder objects are kept, so dependences that reference them stay attached.
            circularDimensionUV.getCenterHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("center")));
            circularDimensionUV.getRadiusHolder().setValue(entity.getDouble("radius"));
            circularDimensionUV.setTextOffset((com.renvonix.geometry.PointUV)base.getImportObject(entity.getObject("textOffset")));
            this.importObjectLocal(entity, circularDimensionUV);
            // A radial dimension returns here, so the diametric option and the linear diametric
            // angle are applied only to non-radial dimensions.
            if (entity.getBoolean("isRadial"))
            {
                circularDimensionUV.setRadial();
                return;
            }
            // The diametric option comes from the sponsor's current dimension style, not from the
            // entity.
            circularDimensionUV.setDiametricOption(base.getDimensionStyle().diametricDimensionOption);
            if (entity.getBoolean("isLinearDiametric"))
            {
                // The line angle is read only when "isLinearDiametric" is set; otherwise the
                // dimension keeps whatever angle it was created with.
                circularDimensionUV.setDimensionLineAngleForLinearDiametricDimension((com.renvonix.geometry.AngleUV)base.getImportObject(entity.getObject("dimensionLineAngle")));
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void importObjectLocal(com.renvonix.rose.RoseObject entity, com.renvonix.engineering.CircularDimensionUV dimension)
        {
            // The base class imports the shared dimension data first; then the arc producer is
            // resolved from the imported object stored under "pickedObject".
            base.importObjectLocal(entity, dimension);
            dimension.setArcProducer((com.renvonix.engineering.IPlanarFigureProducer)base.getImportObject(entity.getObject("pickedObject")));
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override System.Object makeObject(com.renvonix.rose.RoseObject source)
        {
            // Creates the dimension with the current style and a null second argument. Its
            // geometry is filled in later by doForceAssociation.
            return new com.renvonix.engineering.CircularDimensionUV(base.getDimensionStyle(), null);
        }
    }
}
