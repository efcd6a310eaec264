/*
 * Converts 3D circular dimensions (CircularDimensionXYZ) to and from STEP entities, and records
 * which of their holders depend on reference figures. Each XYZ dimension wraps a 2D
 * CircularDimensionUV, a plane, a parameter and a center point. Export writes these four
 * attributes. Import rebuilds the dimension only through makeObject followed by
 * doForceAssociation, which calls initialize. A dependent-index scheme with three values (center,
 * radius, plane) links holders to IReferencePointXYZ or IReferenceCircleXYZ references.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.parametrics.server;
using com.renvonix.constraint;

namespace com.renvonix.design.rose
{
	
	
	/// <summary>
	/// Sealed and derived directly from ConversionSponsor; it implements IReferenceDependentXYZ for
	/// the 3D reference links.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependentXYZ;")]
	public sealed class CircularDimensionSponsorXYZ:ConversionSponsor, IReferenceDependentXYZ
	{
		/// <summary>
		/// Stored index values: 0 is the center, 1 the radius and 2 the plane. exportDependentIndex
		/// writes them, and addDependenceToReference switches on them.
		/// </summary>
		private const int CENTER_DEPENDENT = 0;
		private const int RADIUS_DEPENDENT = 1;
		private const int PLANE_DEPENDENT = 2;
		
		[JavaFlags(0)]
		public CircularDimensionSponsorXYZ(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CircularDimensionXYZ)), "CircularDimensionXYZ")
		{
		}
		
		/// <summary>
		/// Matches the holder by reference against the center, radius and plane holders in that
		/// order. No match writes -1, which addDependenceToReference ignores.
		/// </summary>
		public void  exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			CircularDimensionXYZ dimension = (CircularDimensionXYZ) (holder.getOwner());
			int dependentIndex = - 1;
			if (holder == (OwnedValue) dimension.getCenterHolder())
				dependentIndex = CENTER_DEPENDENT;
            else if (holder == (OwnedValue) dimension.getRadiusHolder())
				dependentIndex = RADIUS_DEPENDENT;
            else if (holder == (OwnedValue)dimension.getPlaneHolder())
                dependentIndex = PLANE_DEPENDENT;
	
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		/// <summary>
		/// Index 0 needs a point reference, while indexes 1 and 2 both need a circle reference. The
		/// circle either receives the radius holder or the plane holder.
		/// </summary>
		public void  addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ @ref)
		{
			CircularDimensionXYZ dimension = (CircularDimensionXYZ) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			if (dependentIndex == CENTER_DEPENDENT)
			{
				IReferencePointXYZ point = (IReferencePointXYZ) @ref;
					
				point.addDependentPoint(dimension.getCenterHolder());
			}
			else if (dependentIndex == RADIUS_DEPENDENT)
			{
				IReferenceCircleXYZ circle = (IReferenceCircleXYZ) @ref;
				circle.addDependentRadiusHolder(dimension.getRadiusHolder());
			}
            else if (dependentIndex == PLANE_DEPENDENT)
            {
                IReferenceCircleXYZ circle = (IReferenceCircleXYZ)@ref;
                circle.addDependentPlaneHolder(dimension.getPlaneHolder());
            }
		}
		
		[JavaFlags(0x4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
		
			// Resolves the wrapped 2D dimension, plane and parameter through getImportObject. It
			// then builds the center from the entity's point data and passes all four to
			// initialize in one call.
			CircularDimensionXYZ dimension = (CircularDimensionXYZ) target;
            CircularDimensionUV dim = (CircularDimensionUV)getImportObject(entity.getObject("dimension"));
            PlaneXYZ plane = (PlaneXYZ)getImportObject(entity.getObject("plane"));
            com.renvonix.parametrics.IParameter parameter = (com.renvonix.parametrics.IParameter)getImportObject(entity.getObject("parameter"));
            PointXYZ center = RoseUtility.makePointXYZ(entity.getObject("center"));

            dimension.initialize(dim, plane, parameter, center);
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
            RoseDesign design = getConverter().getRoseDesign();
			CircularDimensionXYZ dimension = (CircularDimensionXYZ) source;
            entity.putObject(getExportObject(dimension.getDimension()), "dimension");
            entity.putObject(getExportObject(dimension.getPlane()), "plane");
            entity.putObject(getExportObject(dimension.getParameter()), "parameter");
            // The "center" attribute is taken from the start holder's point as a new 3D cartesian
            // point. On import, it becomes the center argument of initialize.
            entity.putObject(RoseUtility.newCartesianPoint3D(design, dimension.getStartHolder().getPoint()), "center");
		}
		
		[JavaFlags(0x4)]
		public override System.Object makeObject(RoseObject entity)
		{
			return new CircularDimensionXYZ();
		}
		
		/// <summary>
		/// Any call fails with a RoseException. Instances of this type are meant to be produced by
		/// makeObject and filled by doForceAssociation.
		/// </summary>
		[JavaFlags(0x4)]
		public override System.Object importObject(RoseObject entity)
		{
			throw new RoseException("importObject shouldn't be called", false);
		}
	}
}
