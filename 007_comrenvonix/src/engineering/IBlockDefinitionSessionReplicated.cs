/*
 * Declares the geometry and dimension edits of a block definition session as an IReplicatedMethods
 * interface. This covers creating primitives, reference points, dimensions, block instances and
 * tagged field definitions; patterns, arrays, mirror, offset, fillet, chamfer, trim and extension;
 * B-spline edits; removal, paste and transforms. Several operations come in
 * start/update/stop/cancel or open/close/cancel groups with no handle argument, so the state
 * between those calls lives in the implementing session.
 */
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.parametrics;

namespace com.renvonix.engineering
{
	public interface IBlockDefinitionSessionReplicated : IReplicatedMethods
	{
		
		//legacy calls
		bool addBlockRelations(int type, Sequence items, bool checkFirst);
		bool addBlockRelations(int type, Sequence items, Sequence helpPoints, bool fixHelpParam, bool checkFirst);

		/// <summary>
		/// primitiveID is a java.lang.Integer reference rather than an int, so a caller can pass
		/// null. The two HashMaps and two Sequences let the caller hand over existing reference
		/// figures, existing external constraints and dimensions named for removal.
		/// </summary>
		void addBlockPattern(Standard2DShapePattern pattern, HashMap parameters, java.lang.Integer primitiveID, bool addAsGuidePrimitive,
			HashMap existingRefFigures, Sequence existingExternalConstraints, Sequence existingDimensionsToRemove);

		/// <summary>
		/// Follows addBlockPattern: a nullable java.lang.Integer primitiveID, the
		/// addAsGuidePrimitive flag, and existing reference figures and external constraints, but
		/// no dimensions to remove. Angle, line spacing and character height arrive as parameter
		/// objects rather than plain numbers.
		/// </summary>
		void addTextPrimitive(PointUV textLocationPoint, IAngleParameter textAngleParam, IDoubleParameter lineSpacingParam, 
		    IDoubleParameter charHeightParam, TextFigureUV textFigure, java.lang.Integer primitiveID, 
		    		bool addAsGuidePrimitive, HashMap existingRefFigures,Sequence existingExternalConstraints);
		
		void addChamfer(IBlockPrimitive primitive1, IBlockPrimitive primitive2, Sequence intersections, 
		    PointUV chamferPoint1, PointUV chamferPoint2, double distance, EntityHeaderProperties headerProperties);

		void addCircularArray(Sequence primitives, int number, AngleUV angle,PointUV centerPoint);
		
		void addDecoratorPrimitive(IDecoratorPrimitive decorator);
		
		
		void addExtension(IBlockPrimitive source, IBlockPrimitive target, PointUV attached, int indicator);

		/// <summary>
		/// addFirstFillet takes an IDoubleParameter radius and a DimensionAnnotation. addNextFillet
		/// takes neither and instead receives an IReferenceCircleUV named previousCircle. Both
		/// return the new IBlockPrimitive.
		/// </summary>
		IBlockPrimitive addFirstFillet(IBlockPrimitive primitive1, IBlockPrimitive primitive2, 
		    Sequence intersections, PointUV indicator1, PointUV indicator2, IDoubleParameter radius, 
		    DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties);
		
		void addLinearArray(Sequence primitives, int firstPatternNo, int secondPatternNo, 
		    VectorUV firstDirVector, VectorUV secondDirUV);
		
		void addMirror(IBlockPrimitive axis, Sequence primitives);
		
		IBlockPrimitive addNextFillet(IBlockPrimitive primitive1, IBlockPrimitive primitive2, 
		    Sequence intersections, PointUV indicator1, PointUV indicator2, 
		    IReferenceCircleUV previousCircle, EntityHeaderProperties headerProperties);
		
		void addOffset(Sequence offsetFigures, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive addPolygon(IReferencePointUV refPoint0, IReferencePointUV refPoint1, 
		    int sides, bool circumscribed, bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		Sequence addRectangle(IReferencePointUV refPoint0, IReferencePointUV refPoint1, 
		    bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		/// <summary>
		/// Overload taking four reference points instead of two; its remaining parameters are the
		/// same.
		/// </summary>
		Sequence addRectangle(IReferencePointUV refPoint0, IReferencePointUV refPoint1, 
		    IReferencePointUV refPoint2, IReferencePointUV refPoint3,
		    bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		void addTrim(IBlockPrimitive source, Sequence intersections, 
		    Sequence indexes, Sequence parameters, PointUV indicator, int caseNumber);
		
		void buildPrimitiveReferenceFigures(Sequence primitives);
		
		void connectAdjacentEnds(IBlockPrimitive blockPrimitive, IBusyBodyContextObject busyBodyContextObj,
			bool updateOnlyReferenceNodes);
		
		void connectAdjacentPrimitives(Sequence primitives);
		
		/// <summary>
		/// cancelChangeTransaction, closeChangeTransaction and openChangeTransaction take no
		/// arguments and return nothing, so any open transaction is kept as state inside the
		/// session.
		/// </summary>
		void cancelChangeTransaction();
		
		void cancelReferenceFigureTransform();
		
		void closeChangeTransaction();
		
		void connectDisjointEnds(Sequence primitives);
		
		void connectDisjointEnds(Sequence primitives, bool checkForExternalConstraints);
		
		void convertBlockPrimitives(Sequence selectedElements, int conversionType);
		
		void deleteBlockRelations(int constraintType, Sequence items);
		
		void explodeBlock(IBlockInstance blockInstance);
		
		void fixReferenceFigure(IReferenceFigureUV refFigure);
		
		void modifyBlockInstance(IBlockInstance blockInstance, double xScale, 
		    double yScale, AngleUV rotationAngle, Sequence taggedFieldInstances);
		
		void modifyBlockInstancePositionPoint(IBlockInstance blockInstance, PointUV newPositionPoint);
		
		/// <summary>
		/// The three B-spline modifiers report success as a bool. The control-point form indexes
		/// with an int, while the curve-point and slope forms take a double curve parameter.
		/// </summary>
		bool modifyBSplineControlPoint(IBlockPrimitive bsplinePrimitive, int controlPointIndex, PointUV newPoint);
		
		bool modifyBSplineCurvePoint(IBlockPrimitive bsplinePrimitive, double curveParameter, PointUV newPoint);
		
		bool modifyBSplineSlope(IBlockPrimitive bsplinePrimitive, double curveParameter, VectorUV slopeVector);
		
		/// <summary>
		/// knots and multiplicities are separate arrays, and nothing in the signature ties their
		/// lengths together. removeBSplineRedundantKnots returns an int, not a bool.
		/// </summary>
		bool insertBSplineKnots(IBlockPrimitive bsplinePrimitive, double[] knots, int[] multiplicities);
		
		int removeBSplineRedundantKnots(IBlockPrimitive bsplinePrimitive);
		
		void modifyHeaderProperties(Container collection, EntityHeaderPropertiesDelta headerPropertiesDelta);
		
		void modifyDimensionTextPoint(IBlockDimension dimension, PointUV oldTextPoint, 
		    PointUV newTextPoint, bool forDrawings);
		
		/// <summary>
		/// value is typed object, so any boxed value type or any reference can be passed; the
		/// result is an int.
		/// </summary>
		int modifyDimensionValue(IBlockDimension dimension, object value);
		
		/// <summary>
		/// The angular, circular and Cartesian dimension constructors each come in a pair that
		/// differs only by a trailing addedWithSketch flag, and every one of them takes
		/// makeDriving.
		/// </summary>
		IBlockDimension newAngularDimension(AngularDimensionUV dimension, 
		    IReferenceAxisUV refStartAxis, IReferenceAxisUV refEndAxis, 
		    IReferencePointUV refStartPoint, IReferencePointUV refEndPoint, bool makeDriving);
		
		IBlockDimension newAngularDimension(AngularDimensionUV dimension, 
		    IReferenceAxisUV refStartAxis, IReferenceAxisUV refEndAxis, 
		    IReferencePointUV refStartPoint, IReferencePointUV refEndPoint, bool makeDriving, bool addedWithSketch);
		
		IBlockInstance newBlockInstance(IBlockDefinition blockDefinition, 
		    PointUV targetPoint, double xScale, double yScale, AngleUV rotationAngle, 
		    Sequence taggedFieldInstances, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newBSplinePrimitive(BSplineCurveUV curve, IReferencePointUV refStartPoint,
		    IReferencePointUV refEndPoint, bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newCirclePrimitive(IReferencePointUV refCenter, double radius, 
		    bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newCircularArcPrimitive(IReferencePointUV refCenter, 
		    IReferencePointUV refStart, IReferencePointUV refEnd, bool rightHandRule, 
		    bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		IBlockDimension newCircularDimension(CircularDimensionUV dimension, 
		    IReferenceCircleUV refCircle, IReferencePointUV refCenter, bool makeDriving);
		
		IBlockDimension newCircularDimension(CircularDimensionUV dimension, 
		    IReferenceCircleUV refCircle, IReferencePointUV refCenter, bool makeDriving, bool addedWithSketch);
		
		IReferencePointUV newCoincidentPoint(IReferenceFigureUV refFigure1, 
		    IReferenceFigureUV refFigure2, PointUV point, bool leaveConstrained);
		
		Sequence newCopyPrimitives(Sequence originalPrimitives, 
		    bool maintainHorizontalAndVerticalConstraints, bool maintainFixedConstraints);
		
		IBlockPrimitive newEllipsePrimitive(IReferencePointUV refCenter, 
		    IReferencePointUV refMajorRadius, IReferencePointUV refMinorRadius, 
		    bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newEllipticalArcPrimitive(IReferencePointUV refCenter, 
		    IReferencePointUV refMajorRadius, IReferencePointUV refMinorRadius, 
		    IReferencePointUV refStart, IReferencePointUV refEnd, 
		    bool rightHandRule, bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newLinePrimitive(IReferencePointUV refStart, IReferencePointUV refEnd, 
		    bool display, bool @fixed, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newLinePrimitive(IReferencePointUV refStart, IReferencePointUV refEnd, 
		    bool display, bool @fixed, bool addHorzVertConstraint, EntityHeaderProperties headerProperties);
		
		IBlockDimension newCartesianDimension(CartesianDimensionUV dimension, 
		    IReferenceFigureUV refStartFigure, IReferenceFigureUV refEndFigure, 
		    IReferencePointUV refStartPoint, IReferencePointUV refEndPoint, bool makeDriving);
		
		IBlockDimension newCartesianDimension(CartesianDimensionUV dimension,
		    IReferenceFigureUV refStartFigure, IReferenceFigureUV refEndFigure, 
		    IReferencePointUV refStartPoint, IReferencePointUV refEndPoint, bool makeDriving, bool addedWithSketch);
		
		/// <summary>
		/// Third Cartesian overload: it takes a ready IDoubleParameter after the dimension and has
		/// no addedWithSketch flag.
		/// </summary>
		IBlockDimension newCartesianDimension(CartesianDimensionUV dimension, IDoubleParameter parameter,
		    IReferenceFigureUV refStartFigure, IReferenceFigureUV refEndFigure, 
		    IReferencePointUV refStartPoint, IReferencePointUV refEndPoint, bool makeDriving);
		
		IReferencePointUV newMidpoint(IBlockPrimitive blockPrimitive, bool leaveConstrained);
		
		IBlockPrimitive newNodePrimitive(IReferencePointUV refNode, bool display, bool @fixed);
		
		IBlockPrimitive newPolyLinePrimitive(Sequence refPoints, bool display, bool @fixed, 
		    EntityHeaderProperties headerProperties);
		
		/// <summary>
		/// Overload pair for a generic FigureUV; the second inserts an addEndPointConstraints flag
		/// before the header properties.
		/// </summary>
		IBlockPrimitive newPrimitive(FigureUV figure, bool display, bool @fixed, 
		    EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newPrimitive(FigureUV figure, bool display, bool @fixed, 
		    bool addEndPointConstraints, EntityHeaderProperties headerProperties);
		
		IBlockPrimitive newSplinePrimitive(Sequence refPoints, bool display, bool @fixed, 
		    EntityHeaderProperties headerProperties);

		/// <summary>
		/// Returns a new tagged field definition
		/// </summary>
		ITaggedFieldDefinition newTaggedFieldDefinition(bool isPreset, string defaultValue,
			PointUV positionPoint, string prompt, string tag,
			string designTag,int designTagType, TextBundle textBundle,
			AngleUV rotationAngle, EntityHeaderProperties headerProperties);

		/// <summary>
		/// Changes an existing tagged field definition
		/// </summary>
		void changeTaggedFieldDefinition (ITaggedFieldDefinition definition,
			bool isPreset, string defaultValue, 
			PointUV positionPoint, string prompt, string tag,
			string designTag,int designTagType, TextBundle textBundle, 
			AngleUV rotationAngle);
		
		void openChangeTransaction();
		
		void pasteObject(object @object, bool pasteWithinSameWorkspace);

		IReferencePointUV pasteSketch(object @object, TransformUV transform, 
			IReferencePointUV clickedPoint,double conversionFactor);

		void removeConstraint(IConstraintUV constraint);
		
		void removePrimitives(Container primitives, bool removeDimensions,bool notifyObservers);

		/// <summary>
		/// The longer overload adds removeDimensionConstraints and a caller-supplied
		/// affectedDimensions Sequence between removeDimensions and notifyObservers.
		/// </summary>
		void removePrimitives(Container primitives, bool removeDimensions,
		    bool removeDimensionConstraints, Sequence affectedDimensions,bool notifyObservers);
		
		void setAnnotationOwner(object owner);
		
		void setPrimitiveSource(IBlockPrimitive primitive, object source, 
		    bool rememberAssociation, bool isHelper);
		
		void setReferencePoint(IReferencePointUV refPoint, PointUV point);
		
		/// <summary>
		/// Neither the start nor the stop call for snapshot recording takes arguments, so the
		/// recording state lives in the session between the two.
		/// </summary>
		void startRecordingDefinitionSnapshot();
		
		void stopRecordingDefinitionSnapshot();
		
		/// <summary>
		/// Only startReferenceFigureTransform names the figure and a start point.
		/// updateReferenceFigureTransform takes just a stop point, and stop and cancel take
		/// nothing, so the session keeps the figure and start point between those calls.
		/// </summary>
		void startReferenceFigureTransform(IReferenceFigureUV refFigure, PointUV startPoint);
		
		void stopReferenceFigureTransform();
		
		bool switchBlockReferenceFigure(IBlockPrimitive primitive, 
		    IReferenceFigureUV oldFigure, IReferenceFigureUV newFigure);
		
		bool transformPrimitivesGeneral(Sequence primitives, TransformUV transform);
		
		/// <summary>
		/// The translation form adds three bool switches, isDraggingTextOnly,
		/// isDraggingAnnotationOnly and transformOnlyShoulderEnd; both transform methods return
		/// bool.
		/// </summary>
		bool transformPrimitivesTranslation(Sequence primitives, TransformUV transform, 
		    bool isDraggingTextOnly, bool isDraggingAnnotationOnly, bool transformOnlyShoulderEnd);		
		
		/// <summary>
		/// undoMode is a bare int, and none of the constants declared in these interfaces is named
		/// for it.
		/// </summary>
		void undoEvaluation(int undoMode);

		void unfixReferenceFigure(IReferenceFigureUV refFigure);
		
		void updateReferenceFigureTransform(PointUV stopPoint);
	}
}
