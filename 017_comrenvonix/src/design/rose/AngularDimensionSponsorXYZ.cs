/*
 * Converts 3D angular dimensions, each of which wraps a 2D angular dimension together with a
 * plane, a parameter, two points and two axes. Export writes each of these under its own key. On
 * import, makeObject creates an empty dimension and doForceAssociation fills it in a single
 * initialize call, which is why importObject throws if called directly. As a reference dependent,
 * the sponsor maps its four holders to indices 0 to 3 and, on import, reattaches the matching
 * holder to an axis or point reference.
 */
namespace com.renvonix.design.rose {
	[com.ms.vjsharp.cor.JavaInterfaces(@"1;com/renvonix/design/rose/IReferenceDependentXYZ;")]
	public sealed class AngularDimensionSponsorXYZ : com.renvonix.rose.ConversionSponsor, com.renvonix.design.rose.IReferenceDependentXYZ {
		
		/// <summary>
		/// Indices 0 to 3 are written under "dependentIndex", and export and import must use the
		/// same values.
		/// </summary>
		private const int START_AXIS_DEPENDENT = 0;
		
		private const int END_AXIS_DEPENDENT = 1;
		
		private const int START_POINT_DEPENDENT = 2;
		
		private const int END_POINT_DEPENDENT = 3;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public AngularDimensionSponsorXYZ(com.renvonix.rose.STEPConverter converter) : 
				base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.AngularDimensionXYZ)), "AngularDimensionXYZ") {
		}
		
		public void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent) {
			com.renvonix.engineering.AngularDimensionXYZ dimension = ((com.renvonix.engineering.AngularDimensionXYZ)(holder.getOwner()));
			// Holders are matched by reference identity. If the holder is none of the four, -1 is
			// written.
			int dependentIndex = -1;
			if ((holder == dimension.getStartAxisHolder())) {
				dependentIndex = START_AXIS_DEPENDENT;
			}
			else {
				if ((holder == dimension.getEndAxisHolder())) {
					dependentIndex = END_AXIS_DEPENDENT;
				}
				else {
					if ((holder == dimension.getStartHolder())) {
						dependentIndex = START_POINT_DEPENDENT;
					}
					else {
						if ((holder == dimension.getEndHolder())) {
							dependentIndex = END_POINT_DEPENDENT;
						}
					}
				}
			}
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		public void addDependenceToReference(object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureXYZ @ref) {
			com.renvonix.engineering.AngularDimensionXYZ dimension = ((com.renvonix.engineering.AngularDimensionXYZ)(dependent));
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// Axis indices cast the figure to IReferenceAxisXYZ, and point indices cast it to
			// IReferencePointXYZ. An index of -1, or any other value, attaches nothing.
			if (dependentIndex == START_AXIS_DEPENDENT) {
				com.renvonix.constraint.IReferenceAxisXYZ startAxis = ((com.renvonix.constraint.IReferenceAxisXYZ)(@ref));
				startAxis.addDependentAxis(dimension.getStartAxisHolder());
			}
			else {
				if (dependentIndex == END_AXIS_DEPENDENT) {
					com.renvonix.constraint.IReferenceAxisXYZ endAxis = ((com.renvonix.constraint.IReferenceAxisXYZ)(@ref));
					endAxis.addDependentAxis(dimension.getEndAxisHolder());
				}
				else {
					if (dependentIndex == START_POINT_DEPENDENT) {
						com.renvonix.constraint.IReferencePointXYZ startPoint = ((com.renvonix.constraint.IReferencePointXYZ)(@ref));
						startPoint.addDependentPoint(dimension.getStartHolder());
					}
					else {
						if (dependentIndex == END_POINT_DEPENDENT) {
							com.renvonix.constraint.IReferencePointXYZ endPoint = ((com.renvonix.constraint.IReferencePointXYZ)(@ref));
							endPoint.addDependentPoint(dimension.getEndHolder());
						}
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target) {
			com.renvonix.engineering.AngularDimensionXYZ dimension = ((com.renvonix.engineering.AngularDimensionXYZ)(target));
			// The nested 2D dimension, the plane and the parameter are converted back through
			// getImportObject. All seven values are read before initialize is called once.
			com.renvonix.engineering.AngularDimensionUV dimensionUV = ((com.renvonix.engineering.AngularDimensionUV)(getImportObject(entity.getObject("dimension"))));
			com.renvonix.geometry.PlaneXYZ plane = ((com.renvonix.geometry.PlaneXYZ)(getImportObject(entity.getObject("plane"))));
			com.renvonix.parametrics.IParameter parameter = ((com.renvonix.parametrics.IParameter)(getImportObject(entity.getObject("parameter"))));
			// These keys must match exportObject: the start point is stored under "start", but the
			// end point under "endPoint".
			com.renvonix.geometry.PointXYZ startPoint = com.renvonix.rose.RoseUtility.makePointXYZ(entity.getObject("start"));
			com.renvonix.geometry.PointXYZ endPoint = com.renvonix.rose.RoseUtility.makePointXYZ(entity.getObject("endPoint"));
			com.renvonix.geometry.AxisXYZ startAxis = ((com.renvonix.geometry.AxisXYZ)(getImportObject(entity.getObject("startAxis"))));
			com.renvonix.geometry.AxisXYZ endAxis = ((com.renvonix.geometry.AxisXYZ)(getImportObject(entity.getObject("endAxis"))));
			dimension.initialize(dimensionUV, plane, parameter, startPoint, endPoint, startAxis, endAxis);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.rose.RoseDesign roseDesign = getConverter().getRoseDesign();
			com.renvonix.engineering.AngularDimensionXYZ dimension = ((com.renvonix.engineering.AngularDimensionXYZ)(source));
			entity.putObject(getExportObject(dimension.getDimension()), "dimension");
			entity.putObject(getExportObject(dimension.getPlane()), "plane");
			entity.putObject(getExportObject(dimension.getParameter()), "parameter");
			// The points are written as 3D cartesian points taken from the point holders, and the
			// holders themselves are not written.
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint3D(roseDesign, dimension.getStartHolder().getPoint()), "start");
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint3D(roseDesign, dimension.getEndHolder().getPoint()), "endPoint");
			// Only the axes are written, not their holders. doForceAssociation reads them back as
			// AxisXYZ values and passes them to initialize.
			entity.putObject(getExportObject(dimension.getStartAxisHolder().getAxis()), "startAxis");
			entity.putObject(getExportObject(dimension.getEndAxisHolder().getAxis()), "endAxis");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object makeObject(com.renvonix.rose.RoseObject entity) {
			return new com.renvonix.engineering.AngularDimensionXYZ();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity) {
			throw new com.renvonix.rose.RoseException("importObject shouldn\'t be called", false);
		}
	}
}
