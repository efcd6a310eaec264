/*
 * Converts 2D angular dimensions, including the link from each of the dimension's four owned
 * holders back to a reference figure. exportDependentIndex records which holder is involved as an
 * index from 0 to 3. On import, addDependenceToReference uses that index to register the matching
 * holder as a dependent axis or point on the reference. makeObject creates an empty dimension with
 * the current dimension style, and doForceAssociation fills it from the keys that exportObject
 * wrote, then hands the rest to the base class.
 */
namespace com.renvonix.design.rose {
	public sealed class AngularDimensionSponsorUV : com.renvonix.design.rose.DimensionSponsorUV {
		
		/// <summary>
		/// These index values are stored under "dependentIndex". Export and import must agree on
		/// them, because files written with other values would attach the wrong holder.
		/// </summary>
		private static int START_AXIS_DEPENDENT = 0;
		
		private static int END_AXIS_DEPENDENT = 1;
		
		private static int START_POINT_DEPENDENT = 2;
		
		private static int END_POINT_DEPENDENT = 3;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public AngularDimensionSponsorUV(com.renvonix.rose.STEPConverter converter) : 
				base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.AngularDimensionUV)), "AngularDimension") {
		}
		
		public override void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent) {
			com.renvonix.engineering.AngularDimensionUV dimension = ((com.renvonix.engineering.AngularDimensionUV)(holder.getOwner()));
			// Holders are matched by reference identity. A holder that is none of the four leaves
			// -1 in the file.
			int dependentIndex = -1;
			if ((holder == dimension.getStartAxisHolder())) {
				dependentIndex = START_AXIS_DEPENDENT;
			}
			else {
				if ((holder == dimension.getEndAxisHolder())) {
					dependentIndex = END_AXIS_DEPENDENT;
				}
				else {
					if ((holder == dimension.getStartPointHolder())) {
						dependentIndex = START_POINT_DEPENDENT;
					}
					else {
						if ((holder == dimension.getEndPointHolder())) {
							dependentIndex = END_POINT_DEPENDENT;
						}
					}
				}
			}
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		public override void addDependenceToReference(object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref) {
			com.renvonix.engineering.AngularDimensionUV dimension = ((com.renvonix.engineering.AngularDimensionUV)(dependent));
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// The index decides which holder is attached and what type the figure is cast to.
			// Indices 0 and 1 need a ReferenceAxisUV, and 2 and 3 need a ReferencePointUV. An
			// index of -1, or any other value, attaches nothing.
			if (dependentIndex == START_AXIS_DEPENDENT) {
				com.renvonix.constraint.server.ReferenceAxisUV startAxis = ((com.renvonix.constraint.server.ReferenceAxisUV)(@ref));
				startAxis.addDependentAxis(dimension.getStartAxisHolder());
			}
			else {
				if (dependentIndex == END_AXIS_DEPENDENT) {
					com.renvonix.constraint.server.ReferenceAxisUV endAxis = ((com.renvonix.constraint.server.ReferenceAxisUV)(@ref));
					endAxis.addDependentAxis(dimension.getEndAxisHolder());
				}
				else {
					if (dependentIndex == START_POINT_DEPENDENT) {
						com.renvonix.constraint.server.ReferencePointUV startPoint = ((com.renvonix.constraint.server.ReferencePointUV)(@ref));
						startPoint.addDependentPoint(dimension.getStartPointHolder());
					}
					else {
						if (dependentIndex == END_POINT_DEPENDENT) {
							com.renvonix.constraint.server.ReferencePointUV endPoint = ((com.renvonix.constraint.server.ReferencePointUV)(@ref));
							endPoint.addDependentPoint(dimension.getEndPointHolder());
						}
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target) {
			com.renvonix.engineering.AngularDimensionUV dimension = ((com.renvonix.engineering.AngularDimensionUV)(target));
			// The axis holders are replaced with imported holders, while the two points below are
			// set into the dimension's existing point holders.
			dimension.setStartAxisHolder(((com.renvonix.geometry.OwnedAxisHolderUV)(getImportObject(entity.getObject("startAxis")))));
			dimension.setEndAxisHolder(((com.renvonix.geometry.OwnedAxisHolderUV)(getImportObject(entity.getObject("endAxis")))));
			// The points are rebuilt from the 2D cartesian points that export wrote under
			// "startPoint" and "endPoint".
			dimension.getStartPointHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("startPoint")));
			dimension.getEndPointHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("endPoint")));
			dimension.setTextAngle(((com.renvonix.geometry.AngleUV)(getImportObject(entity.getObject("textAngle")))));
			// The arc radius is stored under "leaderRadius", and this key must match the one in
			// exportObject.
			dimension.setDimensionArcRadius(entity.getDouble("leaderRadius"));
			dimension.setAngleStatus(entity.getInteger("angleStatus"));
			// Base-class fields are imported last, after this class has set its own values.
			base.importObjectLocal(entity, dimension);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			// Base fields are written first. The axis holders and text angle go through
			// getExportObject, and the points are written directly as 2D cartesian points.
			base.exportObject(entity, source);
			com.renvonix.engineering.AngularDimensionUV dimension = ((com.renvonix.engineering.AngularDimensionUV)(source));
			com.renvonix.rose.RoseDesign roseDesign = getConverter().getRoseDesign();
			entity.putObject(getExportObject(dimension.getStartAxisHolder()), "startAxis");
			entity.putObject(getExportObject(dimension.getEndAxisHolder()), "endAxis");
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint2D(roseDesign, dimension.getStartPointHolder().getPoint()), "startPoint");
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint2D(roseDesign, dimension.getEndPointHolder().getPoint()), "endPoint");
			entity.putObject(getExportObject(dimension.getTextAngle()), "textAngle");
			entity.putDouble(dimension.getDimensionArcRadius(), "leaderRadius");
			entity.putInteger(dimension.getAngleStatus(), "angleStatus");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object makeObject(com.renvonix.rose.RoseObject source) {
			return new com.renvonix.engineering.AngularDimensionUV(getDimensionStyle(), null);
		}
	}
}
