/*
 * Declares, without bodies, the server-side operations of a planar UV constraint context. These
 * cover creating reference figures, constraints, equations and variables, adding and removing
 * geometry, evaluating, dragging and undoing, and querying status and listings. A concrete
 * subclass supplies every operation. The type extends ReplicatableObject and is marked
 * serializable. Most creators return concrete server classes such as ConstraintPairUV, while
 * lookups by int reference return application-side interfaces.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using DCMUTILSLib;

namespace com.renvonix.constraint.server
{
	/// <summary>Server version of the UV Constraint Context</summary>
	 [Serializable()]
	public abstract class ConstraintContextUV : com.renvonix.net.collaboration.ReplicatableObject
	{
		/// <summary>
		/// The two geometry type codes, the dimension type and the mask are plain ints here. Their
		/// allowed values, and what the two figure sequences must hold, are fixed only by the
		/// implementing subclass.
		/// </summary>
		public abstract void  addAutoDimensionOption(int gType1, int gType2, int dType, int maskOption, Sequence refFigures1, Sequence refFigures2, com.renvonix.geometry.VectorUV direction);
		
		
		public abstract void  addGeometryNode(ReferenceFigureUV refFigure);
		
		/// <summary>
		/// Returns an int, unlike addGeometryNode, which returns nothing. The list is passed as the
		/// IReferenceGeometryList interface.
		/// </summary>
		public abstract int  addGeometryToList(IReferenceGeometryList softList, ReferenceFigureUV refFigure);
		
		/// <summary>
		/// The linear form takes an explicit constant next to its terms, while the non-linear form
		/// takes terms only. Both return the created Equation.
		/// </summary>
		public abstract Equation  addLinearEquation(Sequence terms, double constant);
		
		public abstract Equation  addNonLinearEquation(Sequence terms);
		
		public abstract void  applyScale(com.renvonix.geometry.ScaleFactor scaleFactor);
		
		public abstract int  autoDimension(IApplicationAutoDimManagerUV autoDimManager);
		
		public abstract bool  changeConstraintChirality(ConstraintUV constraint);
		public abstract int  checkDirectedDistanceConstraint(ReferenceFigureUV figureA, ReferenceFigureUV figureB, com.renvonix.geometry.VectorUV dir);
		
		public abstract int  checkConstraint(int type, Sequence figures);
		
		public abstract void  eraseGeometryNode(ReferenceFigureUV refFigure);
		
		/// <summary>
		/// This form takes no input, and the next overload takes a soft reference list. The Minimum
		/// and Relaxation variants also take no arguments.
		/// </summary>
		public abstract void  evaluateAll();
		
		public abstract void  evaluateAll(IReferenceGeometryList softReferenceList);
		
		public abstract void  evaluateAllMinimum();
		
		public abstract void  evaluateAllRelaxation();
		
		/// <summary>
		/// Takes two int codes, one for the drag transform and one for the drag option, and reports
		/// the outcome as a bool.
		/// </summary>
		public abstract bool  evaluateDrag(ReferenceFigureUV refFigure, com.renvonix.geometry.TransformUV transform, int dragTransformType, int dragOptionType);
		
		public abstract void  evaluateList(IReferenceGeometryList list, int mode);
		
		public abstract void  fixAll();
		
		public abstract Sequence  findConstraints(ReferenceFigureUV g1, ReferenceFigureUV g2);
		
		public abstract Sequence  findConstraints(ReferenceFigureUV figure);
		
		/// <summary>
		/// Both lookups map an int reference to an application-side interface, one for dimensions
		/// and one for geometry.
		/// </summary>
		public abstract IConstraintUV  getApplicationPointerOfDimension(int reference);
		
		public abstract IReferenceFigureUV  getApplicationPointerOfGeometry(int reference);
		
		public abstract int  getConstraintBalance();
		
		public abstract Sequence  getConstraints();
		
		public abstract Sequence  getConstraintsConstrainingGeometry(IReferenceFigureUV figure);
		
		public abstract Sequence  getEquations();
		
		public abstract IDimensionSystemUV  getSystem();
		
		public abstract int  getGeometryStatus(ReferenceFigureUV figure);
		
		/// <summary>
		/// This overload adds a String array parameter that the caller must allocate, and it still
		/// returns the int status.
		/// </summary>
		public abstract int  getGeometryStatus(ReferenceFigureUV figure, String[]  @string);
		
		public abstract Sequence  getGeometriesConstrainedByConstraint(IConstraintUV constraint);
		
		public abstract Sequence  getGeometriesConstrainedToGeometry(IReferenceFigureUV figure);
		
		public abstract Sequence  getReferenceFigures();
		
		public abstract IReferenceSetUV  getReferenceSetOfGeometry(IReferenceFigureUV figure);
		
		public abstract Sequence  getReferencePoints();
		
		public abstract com.renvonix.geometry.TransformUV  getTransform(ReferenceFigureUV refFigure);
		
		public abstract Sequence  getVariables();
		
		public abstract bool  isDirty();
		
		public abstract bool  isUnderdefined(ReferenceFigureUV refFigure);
		
		/// <summary>
		/// The six list methods take no arguments and return nothing, so none of them hands a
		/// result back to the caller.
		/// </summary>
		public abstract void  listDimensionNodes();
		
		public abstract void  listEquationNodes();
		
		public abstract void  listGeometryNodes();
		
		public abstract void  listParameterNodes();
		
		public abstract void  listRadiusNodes();
		
		public abstract void  listVariableNodes();
		
		/// <summary>
		/// There are three overloads: replace the curve with a whole BSplineCurveUV, do the same
		/// with an int rigidity, or change the slope at one curve parameter. modifyBsplineRigidity
		/// changes the rigidity alone.
		/// </summary>
		public abstract bool  modifyBSplineGeometry(ReferenceBSplineCurveUV refBSpline, com.renvonix.geometry.BSplineCurveUV bspline);
		
		public abstract bool  modifyBSplineGeometry(ReferenceBSplineCurveUV refBSpline, com.renvonix.geometry.BSplineCurveUV bspline, int rigidity);
		
		public abstract bool  modifyBSplineGeometry(ReferenceBSplineCurveUV refBSpline, double parameter, com.renvonix.geometry.VectorUV slope);
		
		public abstract bool  modifyBsplineRigidity(ReferenceBSplineCurveUV refBSpline, int rigidity);
		
		public abstract ConstraintAngleUV  newAngleConstraint(com.renvonix.geometry.AngleUV angle, int angleStatus);
		
		public abstract ConstraintPairUV  newCoincidentConstraint();
		
		/// <summary>
		/// The four arguments have the same shape as ConstraintPairUV's four-argument setHelpData
		/// overload, with help data typed as plain object.
		/// </summary>
		public abstract ConstraintPairUV  newCoincidentConstraint(ReferenceFigureUV refFigure1, System.Object helpData1, ReferenceFigureUV refFigure2, System.Object helpData2);
		
		public abstract ConstraintCollinearUV  newCollinearConstraint();
		
		public abstract ConstraintPairUV  newConcentricConstraint();
		
		public abstract ConstraintDependenceUV  newDependenceConstraint();
		
		/// <summary>
		/// The diameter and radius creators both return ConstraintCircularUV, so callers cannot
		/// tell their results apart by type.
		/// </summary>
		public abstract ConstraintCircularUV  newDiameterConstraint(double diameter);
		
		public abstract ConstraintDistanceUV  newDistanceConstraint(double distance);
		
		public abstract ConstraintEllipticalMajorRadiusUV  newEllipticalMajorRadiusConstraint(double radius);
		
		public abstract ConstraintEllipticalMinorRadiusUV  newEllipticalMinorRadiusConstraint(double radius);
		
		public abstract ConstraintEqualDistanceUV  newEqualDistanceConstraint(int figuresType);
		
		public abstract ConstraintPairUV  newEqualRadiusConstraint();
		
		/// <summary>
		/// Returns the same ConstraintDistanceUV type as newDistanceConstraint, and that type
		/// declares a getDirection accessor.
		/// </summary>
		public abstract ConstraintDistanceUV  newFixedDirectionDistanceConstraint(double distance, com.renvonix.geometry.VectorUV direction);
		
		public abstract ConstraintIntersectionUV  newIntersectionConstraint();
		
		public abstract ConstraintMidPointUV  newMidPointConstraint();
		
		public abstract ConstraintPairUV  newNormalConstraint();
		
		public abstract ConstraintPairUV  newNormalConstraint(ReferenceFigureUV refFigure1, System.Object helpData1, ReferenceFigureUV refFigure2, System.Object helpData2);
		
		public abstract ConstraintPairUV  newParallelConstraint();
		
		public abstract ConstraintPatternUV  newPatternConstraint(double distance);
		
		public abstract ReferenceFigureUV  newPatternReferenceFigure(ReferenceFigureUV figure);
		
		public abstract ConstraintPairUV  newPerpendicularConstraint();
		
		public abstract ConstraintCircularUV  newRadiusConstraint(double radius);
		
		public abstract ReferenceAxisUV  newReferenceAxis(com.renvonix.geometry.PointUV start, com.renvonix.geometry.PointUV end);
		
		public abstract ReferenceAxisUV  newReferenceAxis(com.renvonix.geometry.AxisUV axis);
		
		public abstract ReferenceBSplineCurveUV  newReferenceBSpline(com.renvonix.geometry.BSplineCurveUV curve);
		
		/// <summary>
		/// The radius here is a PointUV, not a length. The ellipse creators likewise take both
		/// radii as points.
		/// </summary>
		public abstract ReferenceCircleUV  newReferenceCircle(com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV radius);
		
		public abstract ReferenceCircleUV  newReferenceCircle(com.renvonix.geometry.CircularFigureUV circular);
		
		public abstract ReferenceEllipseUV  newReferenceEllipse(com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV majorRadius, com.renvonix.geometry.PointUV minorRadius);
		
		public abstract ReferenceEllipseUV  newReferenceEllipse(com.renvonix.geometry.EllipticalFigureUV elliptical);
		
		public abstract ReferencePointUV  newReferencePoint(com.renvonix.geometry.PointUV point);
		
		public abstract ReferenceSetUV  newReferenceSet();
		
		public abstract ConstraintSymmetryUV  newSymmetryConstraint();
		
		public abstract ConstraintPairUV  newTangentConstraint();
		
		public abstract ConstraintPairUV  newTangentConstraint(ReferenceFigureUV refFigure1, System.Object helpData1, ReferenceFigureUV refFigure2, System.Object helpData2);
		
		/// <summary>
		/// Both creators take the starting value as a double, the integer one included, and return
		/// the same Variable type.
		/// </summary>
		public abstract Variable  newVariable(double initialValue);
		public abstract Variable  newIntegerVariable(double initialValue);
		/// <summary>
		/// Takes jgl Containers rather than Sequences for the figures and the constraints.
		/// </summary>
		public abstract void  reApplyAll(Container refFigures, Container constraints);
		
		public abstract void  reEvaluateALL(int calcStatus);
		
		/// <summary>
		/// A wider overload that adds a soft reference list and a solving-mode int next to the calc
		/// status.
		/// </summary>
		public abstract void  reEvaluateALL(IReferenceGeometryList softReferenceList, int calcStatus, int sovingMode);
		
		public abstract void  removeReferenceFigure(ReferenceFigureUV figure);
		
		public abstract void  reset();
		
		public abstract void  setDirty(bool isDirty);
		
		public abstract void  setOption(int option);
		
		public abstract void  switchReferenceFigure(ReferenceFigureUV oldRef, ReferenceFigureUV newRef);
		
		public abstract void  terminate();
		
		public abstract void  undoEvaluation(int undoMode);
		
		public abstract void  unfixAll();
		
		public abstract void  writeDebugFile(String pFilename);
		
		/// <summary>
		/// writeDebugFile returns nothing, while writeJournal reports its outcome as a bool.
		/// </summary>
		public abstract bool  writeJournal(String pFilename);
		
		public ConstraintContextUV()
		{
		}
		
		/// <summary>
		/// Overrides the base class's clone. It calls ObjectImpl.clone and discards the result,
		/// then returns the copy made by the base MemberwiseClone.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] public override Object MemberwiseClone() 
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Delegates to the J# runtime's Java-style object string rather than any .NET default.
		/// </summary>
		[JavaFlags(4227073)] public override String ToString()
		{
			String text = ObjectImpl.jloToString(this);
			return text;
		}
	}
}
