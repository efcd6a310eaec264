/*
 * Converts 2D circular dimensions (CircularDimensionUV) to and from STEP entities, and records how
 * the dimension depends on reference figures. exportDependentIndex stores which of the dimension's
 * holders a reference drives. The addDependenceToReference overloads read that index back and
 * attach the matching holder to a UV or XYZ reference. doForceAssociation fills a dimension
 * created by makeObject with its center, radius, text offset and diametric option. It also imports
 * the picked arc producer and, for option 2 only, the dimension line angle. exportObject writes
 * these same attributes.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.ms.vjsharp.lang;
using com.renvonix.engineering;
using com.renvonix.parametrics.server;
using com.renvonix.executive.locale;

namespace com.renvonix.design.rose
{
	
    /// <summary>
    /// Implements IReferenceDependentXYZ, so the XYZ overload of addDependenceToReference can be
    /// called as well as the UV one inherited from DimensionSponsorUV.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependentXYZ;")]
	public class CircularDimensionSponsorUV:DimensionSponsorUV, IReferenceDependentXYZ
	{
		/// <summary>
		/// Index values stored under "dependentIndex": 0 means the center holder and 1 means the
		/// radius holder. Both directions compare against these constants, so changing them breaks
		/// previously written entities.
		/// </summary>
		private static int CENTER_DEPENDENT = 0;
		private static int RADIUS_DEPENDENT = 1;
		[JavaFlags(0)]
		public CircularDimensionSponsorUV(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CircularDimensionUV)), "CircularDimension")
		{
		}
		
		/// <summary>
		/// Compares the holder by reference against the owning dimension's center and radius
		/// holders. A holder that matches neither is written as -1, and neither
		/// addDependenceToReference overload acts on that value.
		/// </summary>
		public override void  exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			CircularDimensionUV dimension = (CircularDimensionUV) (holder.getOwner());
			int dependentIndex = - 1;
			if (holder == dimension.getCenterHolder())
                dependentIndex = CircularDimensionSponsorUV.CENTER_DEPENDENT;
            else if (holder == dimension.getRadiusHolder())
                dependentIndex = CircularDimensionSponsorUV.RADIUS_DEPENDENT;
	
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		/// <summary>
		/// For the UV overload, index 0 casts the reference to ReferencePointUV and index 1 casts
		/// it to ReferenceCircleUV. The reference must be of that type or the cast fails.
		/// </summary>
		public override void  addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
		{
			CircularDimensionUV dimension = (CircularDimensionUV) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
            if (dependentIndex == CircularDimensionSponsorUV.CENTER_DEPENDENT)
            {
                com.renvonix.constraint.server.ReferencePointUV point = (com.renvonix.constraint.server.ReferencePointUV)@ref;
                
                
                
                point.addDependentPoint(dimension.getCenterHolder());
			}
            else if (dependentIndex == CircularDimensionSponsorUV.RADIUS_DEPENDENT)
            {
                com.renvonix.constraint.server.ReferenceCircleUV circle = (com.renvonix.constraint.server.ReferenceCircleUV)@ref;
				circle.addDependentValue(dimension.getRadiusHolder());
			}
		}
        /// <summary>
        /// For the XYZ overload, only the radius index attaches anything, through
        /// IReferenceCircleXYZ. The center index deliberately does nothing.
        /// </summary>
        public virtual void addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureXYZ @ref)
        {
            com.renvonix.engineering.CircularDimensionUV circular = (com.renvonix.engineering.CircularDimensionUV)dependent;
            int dependentIndex = referenceDependent.getInteger("dependentIndex");
            if (dependentIndex == CircularDimensionSponsorUV.CENTER_DEPENDENT)
            {
                // nothing
            }
            else if (dependentIndex == CircularDimensionSponsorUV.RADIUS_DEPENDENT)
            {
                com.renvonix.constraint.IReferenceCircleXYZ circle = (com.renvonix.constraint.IReferenceCircleXYZ)@ref;
                circle.addDependentRadiusHolder(circular.getRadiusHolder());
            }
        }

        /// <summary>
        /// Fills a dimension that makeObject created with a null second argument. The center and
        /// radius are set on the existing holders rather than on new holders.
        /// </summary>
        [JavaFlags(0x4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			CircularDimensionUV dimension = (CircularDimensionUV) target;
			dimension.getCenterHolder().setPoint(RoseUtility.makePointUV(entity.getObject("center")));
			dimension.getRadiusHolder().setValue(entity.getDouble("radius"));
			dimension.setTextOffset((PointUV) getImportObject(entity.getObject("textOffset")));
            // The diametric option is stored before importObjectLocal runs. Value 2 also decides
            // whether a dimension line angle is read.
            int localDiametricOption = entity.getInteger("localDiametricOption");
			dimension.setLocalDiametricOption(localDiametricOption);
			// Restores the base-class local data and the arc producer from "pickedObject".
			importObjectLocal(entity, dimension);
            // Only option 2 has a "dimensionLineAngle" attribute, which mirrors the condition in
            // exportObject. Other values leave the angle unset.
            if (localDiametricOption == 2)
            {
                AngleUV dimensionLineAngle = (AngleUV) getImportObject(entity.getObject("dimensionLineAngle"));
                dimension.setDimensionLineAngleForLinearDiametricDimension(dimensionLineAngle);
            }
		}
		
		[JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CircularDimensionUV dimension = (CircularDimensionUV) source;
            RoseDesign design = getConverter().getRoseDesign();
            // The center is written as a new 2D cartesian point in the converter's design, which
            // is what RoseUtility.makePointUV reads on import. It is not written as an exported
            // reference.
            entity.putObject(RoseUtility.newCartesianPoint2D(design, dimension.getCenterHolder().getPoint()), "center");

			entity.putDouble(dimension.getRadius(), "radius");
			entity.putObject(getExportObject(dimension.getTextOffset()), "textOffset");
            // The arc producer is written as "pickedObject", the name importObjectLocal reads.
            entity.putObject(getExportObject(dimension.getArcProducer()), "pickedObject");
            entity.putInteger(dimension.getLocalDiametricOption(), "localDiametricOption");
            if (dimension.getLocalDiametricOption() == 2)
            {
                entity.putObject(getExportObject(dimension.getCachedDimensionLineAngle()), "dimensionLineAngle");
            }
		}
		
        /// <summary>
        /// Runs the base local import first, then resolves "pickedObject" to an
        /// IPlanarFigureProducer and sets it as the arc producer.
        /// </summary>
        [JavaFlags(0x4)]
        public virtual void importObjectLocal(RoseObject entity, CircularDimensionUV dimension)
        {
            base.importObjectLocal(entity, dimension);
            dimension.setArcProducer((IPlanarFigureProducer)getImportObject(entity.getObject("pickedObject")));
        }

        /// <summary>
        /// Creates an empty dimension with the sponsor's dimension style. Its data arrives later
        /// through doForceAssociation.
        /// </summary>
        [JavaFlags(0x4)]
        public override System.Object makeObject(RoseObject source)
        {
            return new CircularDimensionUV(getDimensionStyle(), null);
        }
	}
}
