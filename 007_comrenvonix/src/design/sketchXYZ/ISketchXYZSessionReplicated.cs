/*
 * Lists the sketch-session methods grouped as replicated by extending IReplicatedMethods;
 * ISketchXYZSession builds on this interface. Most methods take reference objects (points, axes,
 * circles, figures) and primitives. They return the new primitive, dimension or reference, a
 * Sequence of them, or a bool or int result. Several come in groups that carry no handle between
 * calls. openChangeTransaction, closeChangeTransaction and cancelChangeTransaction take no
 * arguments. updateReferenceFigureTransform and stopReferenceFigureTransform do not receive the
 * figure that startReferenceFigureTransform was given, so whatever those calls act on is held by
 * the session rather than passed back by the caller.
 */
namespace com.renvonix.design.sketchXYZ
{
	/* ISketchXYZSessionReplicated
	 * Replicated methods of the sketch session.
	 */
	public interface ISketchXYZSessionReplicated
			: com.renvonix.net.collaboration.IReplicatedMethods
	{
		/// Methods
		bool addSketchRelations(int type, com.fenvovio.jgl.Sequence items, bool checkFirst);
		/// <summary>
		/// This longer overload adds a helpPoints Sequence and a fixHelpParam flag. checkFirst
		/// stays last in both overloads, so two adjacent bools here can be swapped without a
		/// compile error.
		/// </summary>
		bool addSketchRelations(int type, com.fenvovio.jgl.Sequence items, com.fenvovio.jgl.Sequence helpPoints, bool fixHelpParam, bool checkFirst);

		/// <summary>
		/// addFirstFillet takes an explicit radius parameter and a DimensionAnnotation, and returns
		/// the new primitive.
		/// </summary>
		IFigurePrimitiveXYZ addFirstFillet(
				IFigurePrimitiveXYZ primitive1,
				IFigurePrimitiveXYZ primitive2,
				com.fenvovio.jgl.Sequence intersections,
				com.renvonix.geometry.PointXYZ indicator1,
				com.renvonix.geometry.PointXYZ indicator2,
				com.renvonix.parametrics.IDoubleParameter radius,
				com.renvonix.engineering.DimensionAnnotation measurementAnnotation,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		/// <summary>
		/// Unlike addFirstFillet, addNextFillet has no radius or annotation parameter. It takes
		/// previousCircle instead, so a caller chaining fillets must supply a reference circle.
		/// </summary>
		IFigurePrimitiveXYZ addNextFillet(
				IFigurePrimitiveXYZ primitive1,
				IFigurePrimitiveXYZ primitive2,
				com.fenvovio.jgl.Sequence intersections,
				com.renvonix.geometry.PointXYZ indicator1,
				com.renvonix.geometry.PointXYZ indicator2,
				com.renvonix.constraint.IReferenceCircleXYZ previousCircle,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		void cancelChangeTransaction();

		void cancelReferenceFigureTransform();

		void clearTemporaryNodePrimitives();

		void closeChangeTransaction();

		void connectDisjointEnds(com.fenvovio.jgl.Sequence primitives);

		void convertPrimitiveXYZ(IFigurePrimitiveXYZ primitive);

		void fixReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ refFigure);

		/// <summary>
		/// A control point is addressed by an int index, while modifyBSplineCurvePoint and
		/// modifyBSplineSlope address the curve by a double parameter value. All three report their
		/// outcome as a bool.
		/// </summary>
		bool modifyBSplineControlPoint(IFigurePrimitiveXYZ bsplinePrimitive, int controlPointIndex, com.renvonix.geometry.PointXYZ newPoint);
		bool modifyBSplineCurvePoint(IFigurePrimitiveXYZ bsplinePrimitive, double curveParameter, com.renvonix.geometry.PointXYZ newPoint);
		bool modifyBSplineSlope(IFigurePrimitiveXYZ bsplinePrimitive, double curveParameter, com.renvonix.geometry.VectorXYZ slopeVector);
		/// <summary>
		/// knots and multiplicities are passed as two separate arrays, so entry i of one pairs with
		/// entry i of the other. The signature itself does not force their lengths to match.
		/// </summary>
		bool insertBSplineKnots(IFigurePrimitiveXYZ bsplinePrimitive, double[] knots, int[] multiplicities);
		/// <summary>
		/// Returns an int instead of a bool, so the result is a count or code rather than a yes/no
		/// answer.
		/// </summary>
		int removeBSplineRedundantKnots(IFigurePrimitiveXYZ bsplinePrimitive);
		void modifyHeaderProperties(com.fenvovio.jgl.Container collection, com.renvonix.engineering.EntityHeaderPropertiesDelta headerPropertiesDelta);

		void modifyDimensionTextPoint(IDimensionPrimitiveXYZ dimension, com.renvonix.geometry.PointXYZ oldTextPoint, com.renvonix.geometry.PointXYZ newTextPoint);

		/// <summary>
		/// value is typed object, so any argument compiles. Which types an implementation accepts
		/// is not fixed by the signature.
		/// </summary>
		int modifyDimensionValue(IDimensionPrimitiveXYZ dimension, object value);

		bool modifyInterpolatedBSpline(IPrimitiveXYZ bSplinePrimitive, com.renvonix.constraint.IReferencePointXYZ insertedRefPoint, double insertedParameter);
		/// <summary>
		/// The two magnitudes are java.lang.Double, a reference type, so unlike a double parameter
		/// they admit null.
		/// </summary>
		bool modifyInterpolatedBSpline(IPrimitiveXYZ bSplinePrimitive, com.renvonix.geometry.BSplineCurveXYZ newBSplineCurveXYZ, java.lang.Double magnitudeAtStart, java.lang.Double magnitudeAtEnd);

		/// <summary>
		/// The dimension builders (angular, circular and both Cartesian overloads) each end with
		/// makeDriving and return an IDimensionPrimitiveXYZ.
		/// </summary>
		IDimensionPrimitiveXYZ newAngularDimension(
				com.renvonix.engineering.AngularDimensionXYZ dimension,
				com.renvonix.constraint.IReferenceAxisXYZ refStartAxis,
				com.renvonix.constraint.IReferenceAxisXYZ refEndAxis,
				com.renvonix.constraint.IReferencePointXYZ refStartPoint,
				com.renvonix.constraint.IReferencePointXYZ refEndPoint,
				bool makeDriving);

		IFigurePrimitiveXYZ newBSplinePrimitive(
				com.renvonix.geometry.BSplineCurveXYZ curve,
				com.fenvovio.jgl.Sequence interpolatedRefPnts,
				bool normal,
				bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		IFigurePrimitiveXYZ newCircularArcPrimitive(
				com.renvonix.constraint.IReferencePointXYZ refCenter,
				com.renvonix.constraint.IReferencePointXYZ refStart,
				com.renvonix.constraint.IReferencePointXYZ refEnd,
				com.renvonix.geometry.PlaneXYZ basePlane,
				bool rightHandRule,
				bool normal,
				bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		/// <summary>
		/// This takes the same parameters as newCircularArcPrimitive with a leading
		/// tangentPrimitive added. normal and fixed sit on one line but keep the same order.
		/// </summary>
		IFigurePrimitiveXYZ newTangentCircularArcPrimitive(
				IFigurePrimitiveXYZ tangentPrimitive,
				com.renvonix.constraint.IReferencePointXYZ refCenter,
				com.renvonix.constraint.IReferencePointXYZ refStart,
				com.renvonix.constraint.IReferencePointXYZ refEnd,
				com.renvonix.geometry.PlaneXYZ basePlane,
				bool rightHandRule,
				bool normal, bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		IDimensionPrimitiveXYZ newCircularDimension(
				com.renvonix.engineering.CircularDimensionXYZ dimension,
				com.renvonix.constraint.IReferenceCircleXYZ refCircle,
				com.renvonix.constraint.IReferencePointXYZ refCenter,
				bool makeDriving);

		com.renvonix.constraint.IReferencePointXYZ newCoincidentPoint(
				com.renvonix.constraint.IReferenceFigureXYZ refFigure1,
				com.renvonix.constraint.IReferenceFigureXYZ refFigure2,
				com.renvonix.geometry.PointXYZ point,
				bool leaveConstrained);

		/// <summary>
		/// This takes and returns Sequences. The two bools choose which constraint kinds are kept,
		/// and their order matters since both are bool.
		/// </summary>
		com.fenvovio.jgl.Sequence newCopyPrimitives(
				com.fenvovio.jgl.Sequence originalPrimitives,
				bool maintainHorizontalAndVerticalConstraints,
				bool maintainFixedConstraints);

		IFigurePrimitiveXYZ newLinePrimitive(
				com.renvonix.constraint.IReferencePointXYZ refStart,
				com.renvonix.constraint.IReferencePointXYZ refEnd,
				bool normal,
				bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		IDimensionPrimitiveXYZ newCartesianDimension(
				com.renvonix.engineering.LinearDimensionXYZ dimension,
				com.renvonix.constraint.IReferenceFigureXYZ refStartFigure,
				com.renvonix.constraint.IReferenceFigureXYZ refEndFigure,
				com.renvonix.constraint.IReferencePointXYZ refStartPoint,
				com.renvonix.constraint.IReferencePointXYZ refEndPoint,
				bool makeDriving);

		/// <summary>
		/// This overload inserts an IDoubleParameter after the dimension. All other parameters
		/// match the overload above.
		/// </summary>
		IDimensionPrimitiveXYZ newCartesianDimension(
				com.renvonix.engineering.LinearDimensionXYZ dimension,
				com.renvonix.parametrics.IDoubleParameter parameter,
				com.renvonix.constraint.IReferenceFigureXYZ refStartFigure,
				com.renvonix.constraint.IReferenceFigureXYZ refEndFigure,
				com.renvonix.constraint.IReferencePointXYZ refStartPoint,
				com.renvonix.constraint.IReferencePointXYZ refEndPoint,
				bool makeDriving);

		/// <summary>
		/// Unlike the other builders, newNodePrimitive takes no headerProperties and ends with
		/// forceInSolution.
		/// </summary>
		IFigurePrimitiveXYZ newNodePrimitive(
				com.renvonix.constraint.IReferencePointXYZ refNode,
				bool normal,
				bool @fixed,
				bool forceInSolution);

		IFigurePrimitiveXYZ newPolyLinePrimitive(
				com.renvonix.constraint.IReferenceFigureXYZ primaryReferenceFigure,
				com.fenvovio.jgl.Sequence refPoints,
				bool normal,
				bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		IFigurePrimitiveXYZ newPrimitive(
				com.renvonix.geometry.FigureXYZ figure,
				bool normal,
				bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		/// <summary>
		/// This returns a Sequence rather than one primitive. creationType is a bare int, so the
		/// signature does not limit its values.
		/// </summary>
		com.fenvovio.jgl.Sequence newFigurePrimitivesFromPoints(
				com.fenvovio.jgl.Sequence filePoints,
				int creationType,
				bool normal,
				bool @fixed,
				com.renvonix.engineering.EntityHeaderProperties headerProperties);

		com.renvonix.constraint.IReferencePointXYZ newReferencePoint(com.renvonix.geometry.PointXYZ point);

		void openChangeTransaction();

		void pasteObject(object @object, bool pasteWithinSameWorkspace);

		void removeConstraint(com.renvonix.constraint.IConstraintXYZ constraint);

		void removeUnusedHelperPrimitives();

		/// <summary>
		/// This takes a Container rather than a Sequence, followed by two bools that can be swapped
		/// without a compile error.
		/// </summary>
		void removePrimitives(com.fenvovio.jgl.Container primitives, bool removeDimensions, bool notifyObservers);

		void setAnnotationOwner(object owner);

		void setPrimitiveSource(IFigurePrimitiveXYZ primitive, object source, bool rememberAssociation, bool isHelper);

		void startRecordingDefinitionSnapshot();

		void stopRecordingDefinitionSnapshot();

		void startReferenceFigureTransform(com.renvonix.constraint.IReferenceFigureXYZ refFigure, com.renvonix.geometry.PointXYZ startPoint);

		void stopReferenceFigureTransform();

		bool transformPrimitivesGeneral(
				com.fenvovio.jgl.Sequence primitives,
				com.renvonix.geometry.TransformXYZ transform);

		/// <summary>
		/// undoMode is a bare int whose accepted values the signature does not state.
		/// </summary>
		void undoEvaluation(int undoMode);

		void unfixReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ refFigure);

		void updateReferenceFigureTransform(com.renvonix.geometry.PointXYZ stopPoint);
	}
}
