/*
 * Declares, without bodies, the server-side operations of a spatial XYZ constraint context; the
 * type extends TraceableObject and is marked serializable. Concrete subclasses supply figure and
 * constraint creation, evaluation, a family of drag solvers, status and degree-of-freedom queries,
 * resolution settings, undo and journaling. Unlike the UV context, its figure creators return
 * IReference interfaces. Several queries take caller-supplied arrays in place of return values.
 */
using System;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using DCMUTILSLib;
using com.renvonix.utils;

namespace com.renvonix.constraint.server
{
	/// <summary>Server version of the XYZ Constraint Context</summary>
	 [Serializable()]
	public abstract class ConstraintContextXYZ:TraceableObject
	{
		/// <summary>
		/// Takes two reference sets plus a Sequence of constraints to be ignored, and answers with
		/// a bool.
		/// </summary>
		public abstract bool  checkIfConnected(IReferenceSetXYZ originSet, IReferenceSetXYZ targetSet, Sequence constraintsToBeIgnored);
		
		/// <summary>
		/// Copying a constraint also takes a units scale factor, while copying a figure takes only
		/// the original.
		/// </summary>
		public abstract ConstraintXYZ  copyConstraint(IConstraintXYZ original, double unitsScaleFactor);
		
		public abstract IReferenceFigureXYZ  copyReferenceFigure(IReferenceFigureXYZ original);
		
		public abstract void  debugDump(String offsetPrefix);
		
		/// <summary>
		/// There are two overloads: a soft-geometry sequence alone, or with an int solving mode.
		/// evaluateAllRelaxation also takes the soft sequence.
		/// </summary>
		public abstract void  evaluateAll(Sequence softGeometry);
		
		
		public abstract void  evaluateAll(Sequence softReferenceFigures, int solvingMode);
		
		public abstract void  evaluateAllRelaxation(Sequence softGeometry);
		
		/// <summary>
		/// The general, general-rigid, rotate and ray drag solvers each come in single-geometry and
		/// Sequence forms. evaluateDrag and evaluateDragRigidly have only the single form. All
		/// return a bool, and rotation adds an axis figure.
		/// </summary>
		public abstract bool  evaluateDrag(IReferenceFigureXYZ geometry, TransformXYZ transform);
		
		public abstract bool  evaluateDragRigidly(IReferenceFigureXYZ geometry, TransformXYZ transform);
		
		public abstract bool  evaluateDragInGeneral(IReferenceFigureXYZ geometry, TransformXYZ transform);
		
		public abstract bool  evaluateDragInGeneral(Sequence geometries, TransformXYZ transform);
		
		public abstract bool  evaluateDragInGeneralRigidly(IReferenceFigureXYZ geometry, TransformXYZ transform);
		
		public abstract bool  evaluateDragInGeneralRigidly(Sequence geometries, TransformXYZ transform);
		
		public abstract bool  evaluateDragRotate(IReferenceFigureXYZ geometry, IReferenceFigureXYZ rotationAxis, TransformXYZ transform);
		
		public abstract bool  evaluateDragRotate(Sequence geometries, IReferenceFigureXYZ rotationAxis, TransformXYZ transform);
		
		/// <summary>
		/// The ray is given as a point and a direction, both typed PointXYZ, plus a minimumMove
		/// flag.
		/// </summary>
		public abstract bool  evaluateRayDrag(IReferenceFigureXYZ geometry, PointXYZ pt, PointXYZ dir, bool minimumMove);
		
		public abstract bool  evaluateRayDrag(Sequence geometries, PointXYZ pt, PointXYZ dir, bool minimumMove);
		
		public abstract Sequence  findConstraints(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB);
		
		
		/// <summary>
		/// Returns a HashMap rather than a Sequence. Its entries are filled by the implementation,
		/// which also fixes the key and value types.
		/// </summary>
		public abstract HashMap  findConstraintsAndAssociatedReferencePairs(IReferenceFigureXYZ figure);
		
		public abstract Sequence  findConstraints(IReferenceFigureXYZ figure);
		
		public abstract IConstraintXYZ  getApplicationPointerOfDimension(int reference);
		
		public abstract IReferenceFigureXYZ  getApplicationPointerOfGeometry(int reference);
		
		public abstract int  getConstraintBalance();
		
		public abstract Sequence  getConstraintsConstrainingGeometry(IReferenceFigureXYZ figure);
		
		public abstract Sequence  getGeometriesConstrainedByConstraint(IConstraintXYZ constraint);
		
		public abstract Sequence  getGeometriesConstrainedToGeometry(IReferenceFigureXYZ figure);
		
		public abstract int  getGeometryStatus(IReferenceFigureXYZ figure);
		
		/// <summary>
		/// Unlike the UV context, this String array overload returns void, so it gives back no int
		/// status.
		/// </summary>
		public abstract void  getGeometryStatus(IReferenceFigureXYZ figure, String[]  @string);
		public abstract int getDimensionStatus(ConstraintXYZ dimension);
		/// <summary>
		/// Takes four caller-supplied arrays (ints, points, vectors and ints) alongside an int
		/// result.
		/// </summary>
		public abstract int  getUnderdefinedDOF(IReferenceFigureXYZ figure, int[]  dofs, PointXYZ[]  point, VectorXYZ[]  direction, int[]  statusCodes);
		
		public abstract Sequence  getConstraints();
		
		public abstract Sequence  getReferenceFigures();
		
		public abstract Sequence  getReferencePoints();
		
		public abstract IReferenceSetXYZ  getReferenceSetOfGeometry(IReferenceFigureXYZ figure);
		
		/// <summary>
		/// A void getter that takes double arrays where setResolution takes two plain doubles, so
		/// the values come back through the caller's arrays.
		/// </summary>
		public abstract void  getResolution(double[]  resLinear, double[]  size);
		
		public abstract IDimensionSystemXYZ  getSystem();
		
		public abstract TransformXYZ  getTransform(IReferenceFigureXYZ pGeometry);
		
		public abstract bool  modifyBSplineGeometry(IReferenceBSplineCurveXYZ refBSpline, double parameter, VectorXYZ slope);
		
		/// <summary>
		/// B-spline edits work in three ways: by slope at a parameter, by a target curve plus an
		/// int data mask, or, for interpolated curves, by spline data with a mask.
		/// </summary>
		public abstract bool  modifyBSplineGeometry(IReferenceBSplineCurveXYZ refBSpline, BSplineCurveXYZ targetBSpline, int dataMask);
		
		public abstract bool  modifyInterpolatedBSplineGeometry(IReferenceInterpolatedBSplineCurveXYZ appInterpolatedBSpline, int dataMask, ISplineData bSplineData);
		
		/// <summary>
		/// Angle creators take the reference figure first and a UV angle, with optional oriented
		/// and aligned flags. The distance, coincident and parallel creators follow the same flag
		/// pattern.
		/// </summary>
		public abstract ConstraintAngleXYZ  newAngleConstraint(IReferenceFigureXYZ geometry, AngleUV angle);
		
		public abstract ConstraintAngleXYZ  newAngleConstraint(IReferenceFigureXYZ geometry, AngleUV angle, bool oriented);
		
		public abstract ConstraintAngleXYZ  newAngleConstraint(IReferenceFigureXYZ geometry, AngleUV angle, bool aligned, bool oriented);
		
		public abstract ConstraintPairXYZ  newCoincidentConstraint();
		
		public abstract ConstraintPairXYZ  newCoincidentConstraint(bool oriented);
		
		public abstract ConstraintPairXYZ  newCoincidentConstraint(bool aligned, bool oriented);
		
		/// <summary>
		/// Matches the shape of ConstraintPairXYZ's four-argument setHelpData, with help data typed
		/// as object.
		/// </summary>
		public abstract ConstraintPairXYZ  newCoincidentConstraint(IReferenceFigureXYZ refFigure1, System.Object helpData1, IReferenceFigureXYZ refFigure2, System.Object helpData2);
		
		public abstract ConstraintCollinearXYZ  newCollinearConstraint();
		
		public abstract ConstraintPairXYZ  newConcentricConstraint();
		
		public abstract ConstraintPairXYZ  newConcentricConstraint(bool oriented);
		
		public abstract ConstraintCircularXYZ  newDiameterConstraint(double diameter);
		
		public abstract ConstraintDirectionXYZ  newDirectionConstraint();
		
		public abstract ConstraintDistanceXYZ  newDistanceConstraint(double distance);
		
		public abstract ConstraintDistanceXYZ  newDistanceConstraint(double distance, bool oriented);
		
		public abstract ConstraintDistanceXYZ  newDistanceConstraint(double distance, bool aligned, bool oriented);
		
		public abstract ConstraintPairXYZ  newEqualRadiusConstraint();
		
		public abstract ConstraintPairXYZ  newParallelConstraint();
		
		public abstract ConstraintPairXYZ  newParallelConstraint(bool oriented);
		
		public abstract ConstraintPairXYZ  newParallelConstraint(bool aligned, bool oriented);
		
		public abstract ConstraintPairXYZ  newPerpendicularConstraint();
		
		public abstract ConstraintPlanarAngleXYZ  newPlanarAngleConstraint(AngleUV angle, int angleStatus);
		
		public abstract ConstraintCircularXYZ  newRadiusConstraint(double radius);
		
		/// <summary>
		/// The smart creators take an int for the actual constraint type, yet return the general
		/// ConstraintPairXYZ.
		/// </summary>
		public abstract ConstraintPairXYZ  newSmartParallelConstraint(int actualConstraintType);
		
		public abstract ConstraintPairXYZ  newSmartPerpendicularConstraint(int actualConstraintType);
		
		public abstract ConstraintPairXYZ  newTangentConstraint();
		
		public abstract ConstraintPairXYZ  newTangentConstraint(bool oriented);
		
		public abstract ConstraintTangentContinuousXYZ  newTangentContinuousConstraint();
		
		public abstract ConstraintTangentContinuousXYZ  newTangentContinuousConstraint(bool createParallel);
		
		public abstract IReferenceAxisXYZ  newReferenceAxis(AxisXYZ axis);
		
		public abstract IReferenceAxisXYZ  newReferenceAxis(PointXYZ start, PointXYZ end);
		
		public abstract IReferenceCircleXYZ  newReferenceCircleXYZ(CircleXYZ circle);
		
		public abstract IReferenceCircleXYZ  newReferenceCircleXYZ(CircularFigureXYZ circular);
		
		/// <summary>
		/// Like the UV context, the ellipse creator takes its centre and both radii as points
		/// rather than lengths.
		/// </summary>
		public abstract IReferenceEllipseXYZ  newReferenceEllipseXYZ(PointXYZ center, PointXYZ majorRadius, PointXYZ minorRadius);
		
		public abstract IReferenceEllipseXYZ  newReferenceEllipseXYZ(EllipticalFigureXYZ elliptical);
		
		/// <summary>
		/// The interpolated and control-point B-spline creators return the same interface. Only the
		/// interpolated one takes a Sequence of reference geometry.
		/// </summary>
		public abstract IReferenceBSplineCurveXYZ  newReferenceInterpolatedBSpline(BSplineCurveXYZ curve, Sequence interpolatedRefGeometry);
		
		public abstract IReferenceBSplineCurveXYZ  newReferenceControlPointBSpline(BSplineCurveXYZ curve);
		
		public abstract IReferenceConeXYZ  newReferenceCone(ConeXYZ cone);
		
		public abstract IReferenceCylinderXYZ  newReferenceCylinder(CylinderXYZ cylinder);
		
		public abstract IReferenceSphereXYZ  newReferenceSphere(SphereXYZ sphere);
		
		public abstract IReferencePlaneXYZ  newReferencePlane(PlaneXYZ plane);
		
		public abstract IReferencePointXYZ  newReferencePoint(PointXYZ point);
		
		public abstract IReferenceToroidXYZ  newReferenceToroid(ToroidXYZ toroid);
		public abstract IReferenceSetXYZ  newReferenceSet();
		
		public abstract void  printGeometryConstrainResult(IReferenceFigureXYZ pGeometry, String comment);
		
		public abstract void  reApplyAll(Container refFigures, Container constraints);
		
		/// <summary>
		/// Both re-evaluations take and return a bool, unlike evaluateAll, which returns void.
		/// </summary>
		public abstract bool  reEvaluate(bool pStatus);
		
		public abstract bool  reEvaluateRelaxation(bool pStatus);
		
		public abstract void  removeReferenceFigure(IReferenceFigureXYZ figure);
		
		public abstract void  reset();
		
		public abstract void  setDirty(bool isDirty);
		
		public abstract void  setResolution(double resLinear, double size);
		
		public abstract void  terminate();
		
		/// <summary>
		/// Undo comes in two parameterless forms here, where the UV context takes an undo mode.
		/// </summary>
		public abstract void  undoEvaluation();
		
		public abstract void  undoEvaluationToPrevious();
		
		public abstract void  writeDebugFile(String pFilename);
		
		public abstract bool  writeJournal(String inputFile, int journalOptions);

        
		public ConstraintContextXYZ()
		{
		}
		
		/// <summary>
		/// Overrides the base class's clone. It calls ObjectImpl.clone, discards the result, and
		/// returns the base copy.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] public override Object MemberwiseClone() 
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Delegates to the J# runtime's Java-style object string.
		/// </summary>
		[JavaFlags(4227073)] public override String ToString()
		{
			String text = ObjectImpl.jloToString(this);
			return text;
		}
	}
}
