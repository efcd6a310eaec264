/*
 * Adapts a dimensional constraint solver, obtained from a package singleton, to the
 * constraint-context API. It creates application-side geometry and constraint objects, forwards
 * their registration, evaluation, drags and queries to the solver through callback wrappers, and
 * maps the solver's integer references back to application objects. Beside the solver it keeps its
 * own sets of registered constraints, geometries and parameters; these serve lookups such as
 * findConstraints and are replayed into a fresh solver by reApplyAll after deserialization. A
 * cached constraint balance is recomputed from the solver after evaluations, undos, removals and
 * caught drag failures, and getConstraintBalance reads only that cache. terminate removes
 * constraints first, then unfixes geometries, then shuts down the solver.
 */
using System;

namespace com.renvonix.dcm
{
	
	
	/// <summary>
	/// Serializable, but the solver handle and the two bookkeeping fields are marked
	/// non-serialized, so readObject builds and initializes a new solver and replays the stored
	/// sets into it.
	/// </summary>
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IDCM3Constants;")]
	public class DimensionSystemAdapterXYZ:com.renvonix.constraint.server.ConstraintContextXYZ, IDCM3Constants
	{
		/// <summary>
		/// Cached free-degree count, computed as total DOF minus constraints minus rigid-body
		/// count. Only computeConstraintBalance refreshes it, and it stays zero until the first
		/// refresh.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private int constraintBalance;
		/// <summary>
		/// Written only through setDirty. makeDirty sets it from rememberConstraint,
		/// rememberGeometry, rememberParameter, forgetParameter and successful B-spline
		/// modifications.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private bool isDirty;
		
		private readonly double LINEAR_RESOLUTION;
		private readonly double ANGULAR_RESOLUTION;
		/// <summary>
		/// Constraints registered through rememberConstraint. findConstraints and checkIfConnected
		/// scan it, terminate removes each entry, and reApplyAll replaces it with an empty set
		/// before re-registering.
		/// </summary>
		private com.fenvovio.jgl.HashSet constraints;
		/// <summary>
		/// Geometries registered through rememberGeometry. getReferenceFigures and
		/// getReferencePoints read it, terminate unfixes each entry, and reApplyAll rebuilds it.
		/// </summary>
		private com.fenvovio.jgl.HashSet geometries;
		/// <summary>
		/// Parameters added by rememberParameter and dropped by forgetParameter; here only
		/// debugDump reads it.
		/// </summary>
		private com.fenvovio.jgl.HashSet parameters;
		/// <summary>
		/// Solver that every query, evaluation and drag is forwarded to. It is not serialized, so
		/// readObject creates and initializes a new one before the sets are replayed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private DCMUTILSLib.IDimensionSystemXYZ system;
		
		/// <summary>
		/// B-spline figure type code, solver success status, standard rigidity and interpolation
		/// condition kinds exchanged with the solver. INTERPOLATION_DATA_MASK is passed unchanged
		/// as the update mask in modifyBSplineGeometry.
		/// </summary>
		private const int BSPLINE_FIGURE_TYPE = 9;
		private const int BSPLINE_STANDARD_RIGIDITY = 2;
		private const int BSPLINE_STATUS_SUCCESS = 0;
		private const int INTERPOLATION_POINT = 0;
		private const int INTERPOLATION_DERIVATIVE = 2;
		private const int INTERPOLATION_DATA_MASK = 761856;
		
		/// <summary>
		/// Solving options and drag sub-options passed to the solver's evaluate and drag calls. The
		/// undo codes select rolling back the current or the previous evaluation.
		/// </summary>
		private const int EVALUATE_SOLVING_OPTION_NORMAL = 0;
		private const int EVALUATE_SOLVING_OPTION_EXPLORE = 1;
		private const int EVALUATE_SOLVING_OPTION_REFORMULATE = 2;
		private const int EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL = 0;
		private const int EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_RIGID = 1;
		private const int RAYDRAG_MINIMUM_MOVE = 0;
		private const int RAYDRAG_NORMAL_MOVE = 1;
		private const int UNDO_CURRENT = 0;
		private const int UNDO_PREVIOUS = 1;
		
		/// <summary>
		/// Return codes of the solver's getConstraintBalance, as printed by
		/// printGeometryConstrainResult.
		/// </summary>
		private const int EVALUATE_VALID = 0;
		private const int EVALUATE_INVALID1 = 1;
		private const int EVALUATE_INVALID2 = 2;
		
		/// <summary>
		/// Alignment and orientation codes. The factories map true to SAME, false to OPPOSITE, and
		/// an omitted flag to UNSPECIFIED.
		/// </summary>
		private const int ALIGNMENT_UNSPECIFIED = 0;
		private const int ALIGNMENT_SAME = 1;
		private const int ALIGNMENT_OPPOSITE = 2;
		private const int ORIENTATION_UNSPECIFIED = 0;
		private const int ORIENTATION_SAME = 1;
		private const int ORIENTATION_OPPOSITE = 2;
		
		/// <summary>
		/// Solver constraint-type codes used when building pair constraints.
		/// </summary>
		private const int CONCENTRICITY = 2;
		private const int PARALLELISM = 4;
		private const int PERPENDICULARITY = 5;
		private const int COINCIDENCE = 6;
		private const int TANGENCY = 7;
		private const int EQUAL_RADIUS = 12;
		
		/// <summary>
		/// Type codes compared with getType() in copyConstraint. Where both sets of names exist,
		/// these values equal the solver codes above.
		/// </summary>
		private const int CONSTRAINT_DISTANCE = 0;
		private const int CONSTRAINT_ANGLE = 1;
		private const int CONSTRAINT_CONCENTRIC = 2;
		private const int CONSTRAINT_PARALLEL = 4;
		private const int CONSTRAINT_PERPENDICULAR = 5;
		private const int CONSTRAINT_COINCIDENT = 6;
		private const int CONSTRAINT_TANGENT = 7;
		
		/// <summary>
		/// Creates three empty bookkeeping sets and a new solver from the package singleton. It
		/// initializes the solver and then sets its resolution, passing 1e-6 as the linear
		/// resolution and the size value shown.
		/// </summary>
		public DimensionSystemAdapterXYZ()
		{
			LINEAR_RESOLUTION = 0.000001;
			ANGULAR_RESOLUTION = 0.000000001;
			constraints = new com.fenvovio.jgl.HashSet();
			geometries = new com.fenvovio.jgl.HashSet();
			parameters = new com.fenvovio.jgl.HashSet();
			system = DCMPackage.getSingleton().newDimensionSystemXYZ();
			system.initialize();
			system.setResolution(0.000001, 999.9999999999999);
		}
		
		/// <summary>
		/// Registers a figure with the solver by one of three routes, chosen from its type code and
		/// class. Any type other than the B-spline code goes through addGeometryNode. A
		/// control-point B-spline is sent as knots, control points and weights. Any other B-spline
		/// is sent as interpolation conditions. Spline creation failures are only logged, so the
		/// method returns normally either way.
		/// </summary>
		public virtual void  addGeometryNode(com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			int status;
			ApplicationGeometryXYZ appGeometry = (ApplicationGeometryXYZ) refFigure;
			int type = appGeometry.getType();
			if (type != BSPLINE_FIGURE_TYPE)
			{
				system.addGeometryNode(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(appGeometry));
			}
			else if (appGeometry is ApplicationControlPointBSplineCurveXYZ)
			{
				com.renvonix.geometry.BSplineCurveXYZ bSpline = ((ApplicationBSplineCurveXYZ)appGeometry).getBSpline();
				int numControlPoints = bSpline.getControlPolygonSize();
				int degree = bSpline.getDegree();
				// The solver takes integer flags, so true becomes 1 and false becomes 0.
				int periodicity = ((bSpline.getPeriodic() == true) ? 1:0);
				int rationality = ((bSpline.getRational() == true) ? 1:0);
				int rigidity = BSPLINE_STANDARD_RIGIDITY;
				System.Array knots = bSpline.getKnotVector();
				System.Array controlAr = bSpline.getControlPoints();
				System.Array weights = bSpline.getWeights();
				// Passed by ref as null, so no control-point node handles are supplied for the new
				// spline.
				System.Array pControlGNodeHandles = null;
				status = system.addSpline(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(appGeometry), numControlPoints, degree, periodicity, rationality, rigidity, ref knots, ref controlAr, ref weights, ref pControlGNodeHandles);
				if (status != BSPLINE_STATUS_SUCCESS)
				{
					com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ.addSpline () :Failed to create B-spline : DCM_BS_STATUS = " + status);
				}
			}
			else
			{
				// A type-9 figure that is not a control-point spline is taken as interpolated; if
				// it is not, these casts throw InvalidCastException.
				com.fenvovio.jgl.Sequence intGeometries = ((ApplicationInterpolatedBSplineCurveXYZ) appGeometry).getInterpolatedAppGeometry();
				com.renvonix.geometry.BSplineCurveXYZ bSpline = ((ApplicationBSplineCurveXYZ) appGeometry).getBSpline();

				// Builds the interpolation arrays from the reference geometries and the curve's
				// degree.
				DCM3BSplineData splineData = DCM3BSplineData.fromReferencePoints(intGeometries, bSpline.getDegree());
				System.Array ipVectors = splineData.ipVectors;
				System.Array ipParameters = splineData.ipParameters;
				System.Array ipTypes = splineData.ipTypes;
				System.Array ipGNodeHandles = splineData.ipGNodeHandles;
				System.Array ipWeights = splineData.ipWeights;
				System.Array ipDurations = splineData.ipDurations;
				status = system.addSplineFromInterpolationPoints(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(appGeometry), splineData.ipNumber, splineData.ipDegree, splineData.ipPeriodicity, splineData.ipRationality, splineData.ipRigidity, ref ipVectors, ref ipParameters, ref ipTypes, ref ipGNodeHandles, ref ipWeights, ref ipDurations);
				if (status != BSPLINE_STATUS_SUCCESS)
				{
					com.renvonix.utils.ApplicationContext.logVerbose("DCM3Solver:createBSplineByInterpolation () - Failed to create interpolated spline : DCM3_BS_STATUS = " + status);
				}
				// Cleared only after the solver call, because the arrays handed to the solver are
				// the ones held in splineData.
				splineData.clear();
			}
		}
		
		/// <summary>
		/// Breadth-first search that starts from every figure of originSet and crosses constraints,
		/// skipping any listed in constraintsToBeIgnored. It returns true as soon as a figure on
		/// the far side of a constraint belongs to targetSet. A figure inside a set expands to all
		/// figures of that set, so sets move as whole groups through the walk. Example: origin
		/// holds A, constraint A–B exists, and B lies in targetSet; popping A finds B's set equal
		/// to targetSet and returns true.
		/// </summary>
		public override bool checkIfConnected(com.renvonix.constraint.IReferenceSetXYZ originSet, com.renvonix.constraint.IReferenceSetXYZ targetSet, com.fenvovio.jgl.Sequence constraintsToBeIgnored)
		{
			if (originSet == null || targetSet == null)
			{
				return false;
			}
			if (System.Object.ReferenceEquals(originSet, targetSet))
			{
				return true;
			}
			// A figure can be queued more than once. The visited check on pop expands each figure
			// at most once, so cycles in the constraint graph end.
			com.fenvovio.jgl.Set visited = new com.fenvovio.jgl.HashSet();
			com.fenvovio.jgl.Queue queue = new com.fenvovio.jgl.Queue();
			com.fenvovio.jgl.Sequence setFigureList = originSet.getIncludedFigures();
			com.fenvovio.jgl.ForwardIterator fi = setFigureList.start();
			while (!fi.atEnd())
			{
				com.renvonix.constraint.IReferenceFigureXYZ refFigure = (com.renvonix.constraint.IReferenceFigureXYZ)fi.nextElement();
				queue.push(refFigure);
			}

			while (!queue.isEmpty())
			{
				com.renvonix.constraint.IReferenceFigureXYZ refFigure = (com.renvonix.constraint.IReferenceFigureXYZ) queue.pop();
				if (visited.get(refFigure) == null)
				{
					visited.add(refFigure);
					com.fenvovio.jgl.Sequence constraints = findConstraints(refFigure);
					// findConstraints returns null, not an empty sequence, when nothing matches.
					if (constraints == null)
					{
						continue;
					}
					com.fenvovio.jgl.ForwardIterator ci = constraints.start();
					while (!ci.atEnd())
					{
						com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ)ci.nextElement();
						if (constraintsToBeIgnored != null && constraintsToBeIgnored.indexOf(constraint) != - 1)
						{
							continue;
						}
						com.fenvovio.jgl.Sequence pEntityConstraints = constraint.getReferenceFigures();
						com.fenvovio.jgl.ForwardIterator gi = pEntityConstraints.start();
						while (!gi.atEnd())
						{
							com.renvonix.constraint.IReferenceFigureXYZ anotherRefFigure = (com.renvonix.constraint.IReferenceFigureXYZ)gi.nextElement();
							// The figure being expanded is skipped among the constraint's own
							// reference figures.
							if (!System.Object.ReferenceEquals(anotherRefFigure, refFigure))
							{
								com.renvonix.constraint.IReferenceSetXYZ set = getReferenceSetOfGeometry(anotherRefFigure);
								if (System.Object.ReferenceEquals(set, targetSet))
								{
									return true;
								}
								// A figure in no set is walked directly. A figure in another set
								// enqueues all members of that set instead.
								if (set == null)
								{
									queue.push(anotherRefFigure);
								}
								else
								{
									com.fenvovio.jgl.Sequence setIncludedFigures = set.getIncludedFigures();
									com.fenvovio.jgl.ForwardIterator sfi = setIncludedFigures.start();
									while (!sfi.atEnd())
									{
										queue.push(sfi.nextElement());
									}
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Builds a new constraint of the same kind in this context from any pair constraint. Other
		/// constraint kinds, and pair types outside the seven handled here, give null. Unspecified
		/// alignment selects the no-flag factory; otherwise isAligned() is forwarded to the
		/// one-flag overload. Only distances are rescaled: 10 with unitsScaleFactor 25.4 becomes
		/// 254. An angle is copied unscaled and keeps the original's angle-axis figure rather than
		/// a copy of it.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintXYZ copyConstraint(com.renvonix.constraint.IConstraintXYZ original, double unitsScaleFactor)
		{
			if (!(original is com.renvonix.constraint.IConstraintPairXYZ))
			{
				return null;
			}
			com.renvonix.constraint.IConstraintPairXYZ constraint = (com.renvonix.constraint.IConstraintPairXYZ) original;
			int type = original.getType();
			if (type == CONSTRAINT_ANGLE)
			{
				com.renvonix.constraint.IReferenceFigureXYZ refFigure = constraint.getAngleAxis();
				com.renvonix.geometry.AngleUV angle = constraint.getAngle();
				if (constraint.isUnspecified())
				{
					return newAngleConstraint(refFigure, angle);
				}
				return newAngleConstraint(refFigure, angle, constraint.isAligned());
			}
			if (type == CONSTRAINT_COINCIDENT)
			{
				if (constraint.isUnspecified())
				{
					return newCoincidentConstraint();
				}
				return newCoincidentConstraint(constraint.isAligned());
			}
			if (type == CONSTRAINT_DISTANCE)
			{
				double distance = constraint.getDistance();
				distance *= unitsScaleFactor;
				if (constraint.isUnspecified())
				{
					return newDistanceConstraint(distance);
				}
				return newDistanceConstraint(distance, constraint.isAligned());
			}
			if (type == CONSTRAINT_PARALLEL)
			{
				if (constraint.isUnspecified())
				{
					return newParallelConstraint();
				}
				return newParallelConstraint(constraint.isAligned());
			}
			if (type == CONSTRAINT_PERPENDICULAR)
			{
				return newPerpendicularConstraint();
			}
			if (type == CONSTRAINT_CONCENTRIC)
			{
				return newConcentricConstraint();
			}
			if (type == CONSTRAINT_TANGENT)
			{
                // Orientation code 1 is ORIENTATION_SAME, so only a same-oriented tangency is
                // copied as oriented; unspecified and opposite both give false.
                return newTangentConstraint(constraint.getOrientation() == 1);
			}
			return null;
		}
		
		/// <summary>
		/// Creates a new reference figure of the same kind from the original's geometry value. It
		/// tests axis, plane, point, cylinder and sphere in that order, and the first match wins.
		/// Any other kind, such as a circle, cone or spline, gives null.
		/// </summary>
		public override com.renvonix.constraint.IReferenceFigureXYZ copyReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ original)
		{
			if (original is com.renvonix.constraint.IReferenceAxisXYZ)
			{
				com.renvonix.geometry.AxisXYZ axis = ((com.renvonix.constraint.IReferenceAxisXYZ) original).getAxis();
				return newReferenceAxis(axis);
			}
			if (original is com.renvonix.constraint.IReferencePlaneXYZ)
			{
				com.renvonix.geometry.PlaneXYZ plane = ((com.renvonix.constraint.IReferencePlaneXYZ) original).getPlane();
				return newReferencePlane(plane);
			}
			if (original is com.renvonix.constraint.IReferencePointXYZ)
			{
				com.renvonix.geometry.PointXYZ point = ((com.renvonix.constraint.IReferencePointXYZ) original).getPoint();
				return newReferencePoint(point);
			}
			if (original is com.renvonix.constraint.IReferenceCylinderXYZ)
			{
				com.renvonix.geometry.CylinderXYZ cylinder = ((com.renvonix.constraint.IReferenceCylinderXYZ) original).getCylinder();
				return newReferenceCylinder(cylinder);
			}
			if (original is com.renvonix.constraint.IReferenceSphereXYZ)
			{
				com.renvonix.geometry.SphereXYZ sphere = ((com.renvonix.constraint.IReferenceSphereXYZ) original).getSphere();
				return newReferenceSphere(sphere);
			}
			return null;
		}
		
		/// <summary>
		/// Removes the figure's node from the solver only. Unlike removeReferenceFigure, it does
		/// not check the reference, and it leaves the geometries set and the balance cache as they
		/// were.
		/// </summary>
		public virtual void  eraseGeometryNode(com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			ApplicationGeometryXYZ appGeometry = (ApplicationGeometryXYZ) refFigure;
			system.eraseGeometryNode(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(appGeometry));
		}
		
		/// <summary>
		/// All three evaluate entry points share evaluateInternal; this overload passes the
		/// caller's solving mode unchanged.
		/// </summary>
		public override void  evaluateAll(com.fenvovio.jgl.Sequence softReferenceFigures, int solvingMode)
		{
			evaluateInternal(softReferenceFigures, solvingMode);
		}
		
		/// <summary>
		/// Uses mode 0, the same value as EVALUATE_SOLVING_OPTION_NORMAL.
		/// </summary>
		public override void  evaluateAll(com.fenvovio.jgl.Sequence softReferenceFigures)
		{
			evaluateInternal(softReferenceFigures, 0);
		}
		
		/// <summary>
		/// Uses mode 1, the same value as EVALUATE_SOLVING_OPTION_EXPLORE.
		/// </summary>
		public override void  evaluateAllRelaxation(com.fenvovio.jgl.Sequence softReferenceFigures)
		{
			evaluateInternal(softReferenceFigures, 1);
		}
		
		/// <summary>
		/// Drags one figure by the given transform with the normal solving option and normal drag
		/// sub-option. It returns true only when the solver reports constraint issue code 0. If
		/// anything in the try block throws, the previous evaluation is restored, the balance cache
		/// is refreshed and false is returned. A normal return leaves the cache as it was. The
		/// transform is passed as twelve values: its first three rows and then m30, m31 and m32.
		/// </summary>
		public override bool evaluateDrag(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				// One-element array, so that its element can be passed by ref and read after the
				// call.
				int[] constraintIssue = new int[1];
				// The figure must implement the callback interface. A cast failure here also lands
				// in the catch and so also triggers the undo.
				system.dynamicEvaluateDrag1(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)geometry), transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_NORMAL, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, 0, ref constraintIssue[0]);
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Same flow as evaluateDrag. Only the drag sub-option differs: DRAG_RIGID instead of
		/// DRAG_NORMAL.
		/// </summary>
		public override bool evaluateDragRigidly(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				int[] constraintIssue = new int[1];
				system.dynamicEvaluateDrag1(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)geometry), transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_NORMAL, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_RIGID, 0, ref constraintIssue[0]);
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Sends the solver the same solving option and drag sub-option as evaluateDrag.
		/// </summary>
		public override bool evaluateDragInGeneral(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				int[] constraintIssue = new int[1];
				system.dynamicEvaluateDrag1(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)geometry), transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_NORMAL, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, 0, ref constraintIssue[0]);
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Multi-figure form. The figures are gathered into a temporary solver geometry list,
		/// dragged together, and the list is removed afterward. Elements that do not implement the
		/// callback interface are left out of the list by CreateGeometryList.
		/// </summary>
		public override bool evaluateDragInGeneral(com.fenvovio.jgl.Sequence geometries, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				int[] constraintIssue = new int[1];
				DCMUTILSLib.IApplicationGeometryList list = CreateGeometryList(geometries, null);
				system.dynamicEvaluateDrag(list, transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_NORMAL, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, 0, ref constraintIssue[0]);
				// Removed before returning, so the temporary list does not stay registered in the
				// solver after a successful drag.
				system.removeGeometryList(list);
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Rotational drag. A temporary list holds the dragged figure followed by the rotation
		/// axis, and the exploring solving option replaces the normal one. The return value and
		/// rollback follow evaluateDrag.
		/// </summary>
		public override bool evaluateDragRotate(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.constraint.IReferenceFigureXYZ rotationAxis, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				// The first argument, 1, is the same value CreateGeometryList uses for drag lists;
				// evaluateInternal uses 0 for its soft list.
				ApplicationGeometryList list = new ApplicationGeometryList(1, "a list");
				system.addGeometryList(list, COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)geometry));
				system.addGeometryList(list, COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)rotationAxis));
				int[] constraintIssue = new int[1];
				system.dynamicEvaluateDrag(list, transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_EXPLORE, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, 0, ref constraintIssue[0]);
				system.removeGeometryList(list);
				list = null;
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Like the single-figure rotate, but the axis is appended after all dragged figures in the
		/// same list.
		/// </summary>
		public override bool evaluateDragRotate(com.fenvovio.jgl.Sequence geometries, com.renvonix.constraint.IReferenceFigureXYZ rotationAxis, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				DCMUTILSLib.IApplicationGeometryList list = CreateGeometryList(geometries, null);
				system.addGeometryList(list, COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)rotationAxis));
				int[] constraintIssue = new int[1];
				system.dynamicEvaluateDrag(list, transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_EXPLORE, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, 0, ref constraintIssue[0]);
				system.removeGeometryList(list);
				list = null;
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Combines the reformulating solving option with the rigid drag sub-option; otherwise the
		/// flow is that of evaluateDrag.
		/// </summary>
		public override bool evaluateDragInGeneralRigidly(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				int[] constraintIssue = new int[1];
				system.dynamicEvaluateDrag1(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)geometry), transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_REFORMULATE, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_RIGID, 0, ref constraintIssue[0]);
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// List form of evaluateDragInGeneralRigidly: reformulate plus rigid drag, applied to all
		/// collected figures in one solver call.
		/// </summary>
		public override bool evaluateDragInGeneralRigidly(com.fenvovio.jgl.Sequence geometries, com.renvonix.geometry.TransformXYZ transform)
		{
			try
			{
				int[] constraintIssue = new int[1];
				DCMUTILSLib.IApplicationGeometryList list = CreateGeometryList(geometries, null);
				system.dynamicEvaluateDrag(list, transform.m00, transform.m01, transform.m02, transform.m10, transform.m11, transform.m12, transform.m20, transform.m21, transform.m22, transform.m30, transform.m31, transform.m32, EVALUATE_SOLVING_OPTION_REFORMULATE, EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_RIGID, 0, ref constraintIssue[0]);
				system.removeGeometryList(list);
				return constraintIssue[0] == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}
		
		/// <summary>
		/// Drags a figure along a ray given by a point and a direction. minimumMove selects
		/// RAYDRAG_MINIMUM_MOVE, otherwise RAYDRAG_NORMAL_MOVE. There is no catch here, so a solver
		/// exception reaches the caller with no undo and no balance refresh.
		/// </summary>
		public override bool evaluateRayDrag(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.PointXYZ pt, com.renvonix.geometry.PointXYZ dir, bool minimumMove)
		{
			int[] constraintIssue = new int[1];
			system.dynamicEvaluateRayDrag(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)geometry), pt.x, pt.y, pt.z, dir.x, dir.y, dir.z, ((minimumMove == true)?RAYDRAG_MINIMUM_MOVE:RAYDRAG_NORMAL_MOVE), EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, ref constraintIssue[0]);
			return constraintIssue[0] == 0;
		}
		
		/// <summary>
		/// Multi-figure ray drag through a temporary list. A solver exception reaches the caller,
		/// as in the single form.
		/// </summary>
		public override bool evaluateRayDrag(com.fenvovio.jgl.Sequence geometries, com.renvonix.geometry.PointXYZ pt, com.renvonix.geometry.PointXYZ dir, bool minimumMove)
		{
			int[] constraintIssue = new int[1];
			DCMUTILSLib.IApplicationGeometryList list = CreateGeometryList(geometries, null);
		    system.dynamicEvaluateRayDragMultiple(list, pt.x, pt.y, pt.z, dir.x, dir.y, dir.z, ((minimumMove == true)?RAYDRAG_MINIMUM_MOVE:RAYDRAG_NORMAL_MOVE), EVALUATE_DRAG_SOLVING_SUB_OPTION_DRAG_NORMAL, ref constraintIssue[0]);
		    system.removeGeometryList(list);
		    return constraintIssue[0] == 0;
		}
		
		/// <summary>
		/// Wraps each element that implements the geometry callback interface and adds it to a new
		/// solver list. Other elements are skipped without error, so the list can be shorter than
		/// the sequence, or even empty. A null name is replaced by "New List". The caller owns the
		/// list and removes it from the solver after use, as the drag methods do.
		/// </summary>
		public virtual DCMUTILSLib.IApplicationGeometryList CreateGeometryList(com.fenvovio.jgl.Sequence geometries, System.String listName)
		{
			System.Object figure = null;
			if (listName == null)
			{
				listName = "New List";
			}
			ApplicationGeometryList list = new ApplicationGeometryList(1, listName);
			com.fenvovio.jgl.ForwardIterator fi = geometries.start();
			while (!fi.atEnd())
			{
				figure = fi.nextElement();
				if (figure is COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)
				{
					DCMUTILSLib.IApplicationGeometryXYZ geo = COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback) figure);
					system.addGeometryList(list, geo);
				}
			}
			return list;
		}
		
		/// <summary>
		/// Linear scan of every registered constraint, keeping those whose matches call accepts
		/// both narrowed figures. It returns null rather than an empty sequence when none match.
		/// The narrowed object is cast to ApplicationGeometryXYZ, which throws if a figure does not
		/// narrow to one.
		/// </summary>
		public override com.fenvovio.jgl.Sequence findConstraints(com.renvonix.constraint.IReferenceFigureXYZ figureA, com.renvonix.constraint.IReferenceFigureXYZ figureB)
		{
			com.fenvovio.jgl.Sequence result = null;
			ApplicationGeometryXYZ geomA = (ApplicationGeometryXYZ) com.renvonix.net.Orb.getSingleton().narrow(figureA);
			ApplicationGeometryXYZ geomB = (ApplicationGeometryXYZ) com.renvonix.net.Orb.getSingleton().narrow(figureB);
			com.fenvovio.jgl.ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				// get followed by advance reads the current element and then steps, so each
				// constraint is visited once.
				com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ) ci.get();
				if (constraint.matches(geomA, geomB))
				{
					if (result == null)
					{
						result = new com.fenvovio.jgl.Array();
					}
					result.add(constraint);
				}
				ci.advance();
			}
			return result;
		}
		
		/// <summary>
		/// Single-figure form of the same scan. checkIfConnected and
		/// findConstraintsAndAssociatedReferencePairs build on it, and both rely on its
		/// null-when-empty result.
		/// </summary>
		public override com.fenvovio.jgl.Sequence findConstraints(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			com.fenvovio.jgl.Sequence result = null;
			ApplicationGeometryXYZ geom = (ApplicationGeometryXYZ) com.renvonix.net.Orb.getSingleton().narrow(figure);
			com.fenvovio.jgl.ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ) ci.get();
				if (constraint.matches(geom))
				{
					if (result == null)
					{
						result = new com.fenvovio.jgl.Array();
					}
					result.add(constraint);
				}
				ci.advance();
			}
			return result;
		}
		
		/// <summary>
		/// Maps each constraint that touches the figure to its sequence of reference figures;
		/// constraints whose list is null are left out. Null is returned when nothing matches or
		/// every list is null, never an empty map.
		/// </summary>
		public override com.fenvovio.jgl.HashMap findConstraintsAndAssociatedReferencePairs(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			com.fenvovio.jgl.HashMap result = null;
			com.fenvovio.jgl.Sequence matches = findConstraints(figure);
			if (matches == null || matches.size() == 0)
			{
				return result;
			}
			com.fenvovio.jgl.ForwardIterator ci = matches.start();
			while (!ci.atEnd())
			{
				com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ) ci.get();
				com.fenvovio.jgl.Sequence entityPair = constraint.getReferenceFigures();
				if (entityPair != null)
				{
					if (result == null)
					{
						result = new com.fenvovio.jgl.HashMap();
					}
					result.add(constraint, entityPair);
				}
				ci.advance();
			}
			return result;
		}
		
		/// <summary>
		/// Drops the parameter from the bookkeeping set and marks the context dirty; the solver is
		/// not called.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  forgetParameter(DCMUTILSLib.IApplicationParameterXYZ parameter)
		{
			parameters.remove(parameter);
			makeDirty();
		}
		
		/// <summary>
		/// Looks up the solver object for an integer dimension reference. The reference is copied
		/// into a one-element array only so it can be passed by ref. A null lookup gives null.
		/// </summary>
		public override com.renvonix.constraint.IConstraintXYZ getApplicationPointerOfDimension(int reference)
		{
			int[] referenceHolder = new int[1];
			referenceHolder[0] = reference;
			DCMUTILSLib.IApplicationDimensionXYZ appDim = system.getApplicationPointerOfDimension(ref referenceHolder[0]);
			// The solver holds the callback wrappers; the application constraint is behind the wrapper.
			return appDim == null ? null : (com.renvonix.constraint.IConstraintXYZ)(object)((COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback)(object)appDim).getHandler();
		}
		
		/// <summary>
		/// Same lookup for geometry. The handler behind the callback wrapper is the application
		/// figure registered earlier.
		/// </summary>
		public override com.renvonix.constraint.IReferenceFigureXYZ getApplicationPointerOfGeometry(int reference)
		{
			int[] referenceHolder = new int[1];
			referenceHolder[0] = reference;
			DCMUTILSLib.IApplicationGeometryXYZ appGeo = system.getApplicationPointerOfGeometry(ref referenceHolder[0]);
			return appGeo == null ? null : (com.renvonix.constraint.IReferenceFigureXYZ)(object)((COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback)(object)appGeo).getHandler();
		}
		
		/// <summary>
		/// Returns the cached value. It reflects the solver only as of the last
		/// computeConstraintBalance, so a successful drag or any ray drag leaves it unchanged.
		/// </summary>
		public override int getConstraintBalance()
		{
		    return constraintBalance;
		}
		
		/// <summary>
		/// Returns a new Array holding the registered constraints. Adding to or removing from it
		/// does not change the registered set, and its order follows the hash set's iteration.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getConstraints()
		{
			com.fenvovio.jgl.Sequence allConstraints = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(constraints, allConstraints);
			return allConstraints;
		}
		
		/// <summary>
		/// Gets the integer references of every dimension on the figure from the solver and maps
		/// each one back through getApplicationPointerOfDimension. A reference that resolves to
		/// null still adds a null entry, so the result length equals the solver's count.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getConstraintsConstrainingGeometry(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			System.Array intArray = system.getDimensionsForGeometry(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)figure));
			// Expects the solver to return an int array; any other element type throws
			// InvalidCastException.
			int[] intConstraints = (int[]) intArray;
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			for (int i = 0; i < intConstraints.Length; i++)
			{
				com.renvonix.constraint.IConstraintXYZ resC = getApplicationPointerOfDimension(intConstraints[i]);
				result.add(resC);
			}
			return result;
		}
		
		/// <summary>
		/// Returns the solver node status of a dimension. It returns 0 when the dimension's
		/// reference is 0, and also when any exception occurs, including the cast when the
		/// constraint is not a DCMConstraintPairXYZ. A zero result therefore does not separate an
		/// unregistered dimension from a failure.
		/// </summary>
		public override int getDimensionStatus(com.renvonix.constraint.server.ConstraintXYZ dimension)
		{
			try
			{
				if (((DCMConstraintPairXYZ) dimension).getDimension().getReference() != 0)
				{
					return system.getDimensionNodeStatus(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(((DCMConstraintPairXYZ)dimension).getDimension()));
				}
				return 0;
			}
			catch (System.Exception)
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Gets the integer references of the geometries a constraint acts on and maps each back to
		/// its application figure; unresolved references add null entries.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getGeometriesConstrainedByConstraint(com.renvonix.constraint.IConstraintXYZ constraint)
		{
			System.Array intArray = system.getGeometriesForDimension(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationDimensionXYZCallback)constraint));
			int[] intGeoms = (int[]) intArray;
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			for (int i = 0; i < intGeoms.Length; i++)
			{
				com.renvonix.constraint.IReferenceFigureXYZ resG = getApplicationPointerOfGeometry(intGeoms[i]);
				result.add(resG);
			}
			return result;
		}
		
		/// <summary>
		/// Same mapping for geometries linked to the given figure through constraints, as reported
		/// by the solver.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getGeometriesConstrainedToGeometry(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			System.Array intArray = system.getGeometriesForGeometry(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)figure));
			int[] intGeoms = (int[]) intArray;
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			for (int i = 0; i < intGeoms.Length; i++)
			{
				com.renvonix.constraint.IReferenceFigureXYZ resG = getApplicationPointerOfGeometry(intGeoms[i]);
				result.add(resG);
			}
			return result;
		}
		
		/// <summary>
		/// Returns the solver's geometry type for the figure. A null figure and a thrown exception
		/// both give 0.
		/// </summary>
		public virtual int getGeometryType(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			try
			{
				if (figure != null)
				{
					return system.getGeometryType(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((ApplicationGeometryXYZ)figure));
				}
				return 0;
			}
			catch (System.Exception)
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Queries which freedoms remain on a figure and unpacks them into the caller's arrays.
		/// dofs needs at least four slots, point two and direction four; otherwise an
		/// IndexOutOfRangeException occurs after the solver call has already run. Each output goes
		/// through its own one-element array so it can be passed by ref. The solver's return value
		/// is passed back unchanged.
		/// </summary>
		public override int getUnderdefinedDOF(com.renvonix.constraint.IReferenceFigureXYZ figure, int[] dofs, com.renvonix.geometry.PointXYZ[] point, com.renvonix.geometry.VectorXYZ[] direction, int[] statusCodes)
		{
			int[] firstDof = new int[1];
			int[] secondDof = new int[1];
			int[] thirdDof = new int[1];
			int[] fourthDof = new int[1];
			int[] point1Code = new int[1];
			int[] direction1Code = new int[1];
			int[] point2Code = new int[1];
			int[] direction2Code = new int[1];
			int[] direction3Code = new int[1];
			double[] point1X = new double[1];
			double[] point1Y = new double[1];
			double[] point1Z = new double[1];
			double[] point2X = new double[1];
			double[] point2Y = new double[1];
			double[] point2Z = new double[1];
			double[] direction1X = new double[1];
			double[] direction1Y = new double[1];
			double[] direction1Z = new double[1];
			double[] direction2X = new double[1];
			double[] direction2Y = new double[1];
			double[] direction2Z = new double[1];
			double[] direction3X = new double[1];
			double[] direction3Y = new double[1];
			double[] direction3Z = new double[1];
			double[] direction4X = new double[1];
			double[] direction4Y = new double[1];
			double[] direction4Z = new double[1];
			// Narrowed through the Orb before wrapping; the cast throws if the result is not an
			// ApplicationGeometryXYZ.
			ApplicationGeometryXYZ pGeometry = (ApplicationGeometryXYZ)com.renvonix.net.Orb.getSingleton().narrow(figure);
			int result = system.getUnderdefinedDOF(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.
                newInstance(pGeometry), ref firstDof[0], ref secondDof[0], ref thirdDof[0], ref fourthDof[0],
				ref point1Code[0], ref point1X[0], ref point1Y[0], ref point1Z[0],
				ref point2Code[0], ref point2X[0], ref point2Y[0], ref point2Z[0],
				ref direction1Code[0], ref direction1X[0], ref direction1Y[0], ref direction1Z[0],
				ref direction2Code[0], ref direction2X[0], ref direction2Y[0], ref direction2Z[0],
				ref direction3Code[0], ref direction3X[0], ref direction3Y[0], ref direction3Z[0],
				ref direction3Code[0], ref direction4X[0], ref direction4Y[0], ref direction4Z[0]);
			dofs[0] = firstDof[0];
			dofs[1] = secondDof[0];
			dofs[2] = thirdDof[0];
			dofs[3] = fourthDof[0];
			point[0] = new com.renvonix.geometry.PointXYZ(point1X[0], point1Y[0], point1Z[0]);
			point[1] = new com.renvonix.geometry.PointXYZ(point2X[0], point2Y[0], point2Z[0]);
			direction[0] = new com.renvonix.geometry.VectorXYZ(direction1X[0], direction1Y[0], direction1Z[0]);
			direction[1] = new com.renvonix.geometry.VectorXYZ(direction2X[0], direction2Y[0], direction2Z[0]);
			direction[2] = new com.renvonix.geometry.VectorXYZ(direction3X[0], direction3Y[0], direction3Z[0]);
			direction[3] = new com.renvonix.geometry.VectorXYZ(direction4X[0], direction4Y[0], direction4Z[0]);
			return result;
		}
		
		/// <summary>
		/// Raw solver status code of the figure; the overload below turns these codes into text.
		/// </summary>
		public override int getGeometryStatus(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			return system.getGeometryNodeStatus(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((ApplicationGeometryXYZ)figure));
		}
		
		public override void  getGeometryStatus(com.renvonix.constraint.IReferenceFigureXYZ figure, System.String[] @string)
		{
			int status = system.getGeometryNodeStatus(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((ApplicationGeometryXYZ)figure));
			int switchVar = status;
			if (switchVar == 0)
			{
				@string[0] = "unknown";
			}
			else
			{
				if (switchVar == 1)
				{
					@string[0] = "fixed";
				}
				else
				{
					if (switchVar == 2)
					{
						@string[0] = "over-defined";
					}
					else
					{
						if (switchVar == 3)
						{
							@string[0] = "not-consistent";
						}
						else
						{
							if (switchVar == 7)
							{
								@string[0] = "not-changed";
							}
							else
							{
								if (switchVar == 8)
								{
									@string[0] = "well-defined";
								}
								else
								{
									if (switchVar == 9)
									{
										@string[0] = "under-defined";
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// New Array with the registered geometries; changing it does not alter the registered set.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			com.fenvovio.jgl.Sequence allGeometries = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(geometries, allGeometries);
			return allGeometries;
		}
		
		/// <summary>
		/// Filters the registered geometries down to reference points. Every element is cast to
		/// ApplicationGeometryXYZ first, so a registered object of another class would throw.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getReferencePoints()
		{
			com.fenvovio.jgl.Sequence referencePoints = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator fi = geometries.start();
			while (!fi.atEnd())
			{
				ApplicationGeometryXYZ geom = (ApplicationGeometryXYZ) fi.get();
				if (geom is com.renvonix.constraint.IReferencePointXYZ)
				{
					referencePoints.add(geom);
				}
				fi.advance();
			}
			return referencePoints;
		}
		
		/// <summary>
		/// Gets the set node that contains the figure from the solver and unwraps its handler. It
		/// returns null when the figure is null, when the solver returns something other than the
		/// callback wrapper class, or when the handler is not a reference set. checkIfConnected
		/// reads null as the figure belonging to no set.
		/// </summary>
		public override com.renvonix.constraint.IReferenceSetXYZ getReferenceSetOfGeometry(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			if (figure == null)
			{
				return null;
			}
			DCMUTILSLib.IApplicationGeometryXYZ applicationGeometry = system.getSetForGeometry(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)figure));
			object setHandler = applicationGeometry is COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback ? (object)((COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback)(object)applicationGeometry).getHandler() : null;
			if (setHandler is com.renvonix.constraint.IReferenceSetXYZ)
			{
				return (com.renvonix.constraint.IReferenceSetXYZ) setHandler;
			}
			return null;
		}
		
		/// <summary>
		/// Reads the figure's 4x4 transform from the solver through sixteen ref outputs, plus
		/// resolution and size, which are discarded. The constructor receives m00, m10, m20, then
		/// m01, m11, m21, then m02, m12, m22, then m03, m13, m23, so each group of three shares its
		/// second index. m30 through m33 are not used.
		/// </summary>
		public override com.renvonix.geometry.TransformXYZ getTransform(com.renvonix.constraint.IReferenceFigureXYZ pGeometry)
		{
		    double[] m00 = new double[1];
		    double[] m01 = new double[1];
		    double[] m02 = new double[1];
		    double[] m03 = new double[1];
		    double[] m10 = new double[1];
		    double[] m11 = new double[1];
		    double[] m12 = new double[1];
		    double[] m13 = new double[1];
		    double[] m20 = new double[1];
		    double[] m21 = new double[1];
		    double[] m22 = new double[1];
		    double[] m23 = new double[1];
		    double[] m30 = new double[1];
		    double[] m31 = new double[1];
		    double[] m32 = new double[1];
		    double[] m33 = new double[1];
		    double resolution = 0;
		    double size = 0;
		    system.transform(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((ApplicationGeometryXYZ)pGeometry), ref  m00[0], ref  m01[0], ref  m02[0], ref  m03[0], ref  m10[0], ref  m11[0], ref  m12[0], ref  m13[0], ref  m20[0], ref  m21[0], ref  m22[0], ref  m23[0], ref  m30[0], ref  m31[0], ref  m32[0], ref  m33[0], ref  resolution, ref  size);
		    return new com.renvonix.geometry.TransformXYZ(m00[0], m10[0], m20[0], m01[0], m11[0], m21[0], m02[0], m12[0], m22[0], m03[0], m13[0], m23[0]);
		}
		
		/// <summary>
		/// Transform group number from the solver; a null figure gives 0 without calling it.
		/// </summary>
		public virtual int getTransformGroup(com.renvonix.constraint.IReferenceFigureXYZ pGeometry)
		{
			int group;
			if (pGeometry == null)
			{
				group = 0;
			}
			else
			{
				group = system.getTransformGroup(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((ApplicationGeometryXYZ)pGeometry));
			}
			return group;
		}
		
		/// <summary>
		/// Both arrays need at least one element. The solver writes the linear resolution into
		/// resLinear[0] and the size into size[0].
		/// </summary>
		public override void  getResolution(double[] resLinear, double[] size)
		{
			system.getResolution(ref  resLinear[0], ref  size[0]);
		}
		
		public virtual void  makeDirty()
		{
			setDirty(true);
		}
		
		/// <summary>
		/// Replaces a registered interpolated spline's conditions in the solver with those in
		/// splineData, passing the caller's dataMask through unchanged. The figure must be an
		/// ApplicationInterpolatedBSplineCurveXYZ and the data a DCM3BSplineData, or the casts
		/// throw. A non-success status is logged and reported as false. The application-side curve
		/// object is not modified here.
		/// </summary>
		public override bool modifyInterpolatedBSplineGeometry(com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ refInterpolatedBSpline, int dataMask, com.renvonix.constraint.ISplineData splineData)
		{
			ApplicationInterpolatedBSplineCurveXYZ nGeo = (ApplicationInterpolatedBSplineCurveXYZ) refInterpolatedBSpline;
			DCM3BSplineData dcm3SplineData = (DCM3BSplineData) splineData;
			int status;
			// Null vector, parameter, type and handle arrays become empty arrays of the matching
			// element type, because they are passed by ref.
			System.Array ipVectors = (dcm3SplineData.ipVectors != null)?dcm3SplineData.ipVectors:new double[0];
			System.Array ipParameters = (dcm3SplineData.ipParameters != null)?dcm3SplineData.ipParameters:new double[0];
			System.Array ipTypes = (dcm3SplineData.ipTypes != null)?dcm3SplineData.ipTypes:new int[0];
			System.Array ipGNodeHandles = (dcm3SplineData.ipGNodeHandles != null)?dcm3SplineData.ipGNodeHandles:new int[0];
			System.Array ipDurations = dcm3SplineData.ipDurations;
			System.Array ipWeights = dcm3SplineData.ipWeights;
			status = system.updateSplineInterpolatingConditions(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(nGeo), dataMask, dcm3SplineData.ipNumber, ref ipVectors, ref ipParameters, ref ipTypes, ref ipGNodeHandles, ref ipWeights, ref ipDurations);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ.modifyInterpolatedBSplineGeometry () : Failed to modify B-spline : DCM_BS_STATUS = " + status);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Sends a new control-point definition to the solver. On success it copies degree,
		/// periodicity, control points, weights and knots into the figure's own curve and marks the
		/// context dirty. A figure with reference 0 gives false before any solver call. On a failed
		/// status the figure's curve is left unchanged. The arrays are read after the call because
		/// they are passed by ref, so the curve receives whatever they hold once the solver
		/// returns.
		/// </summary>
		public override bool modifyBSplineGeometry(com.renvonix.constraint.IReferenceBSplineCurveXYZ refBSpline, com.renvonix.geometry.BSplineCurveXYZ targetBSpline, int dataMask)
		{
		    int result;
		    int rigidity;
		    System.Array knots;
		    System.Array controlAr;
		    System.Array weights;
		    System.Array pControlGNodeHandles;
		    com.renvonix.geometry.BSplineCurveXYZ bSpline;
		    
		    ApplicationControlPointBSplineCurveXYZ cpBSpline = (ApplicationControlPointBSplineCurveXYZ) refBSpline;
			if (cpBSpline.getReference() == 0)
			{
				return false;
			}
			int numControlPoints = targetBSpline.getControlPolygonSize();
			int degree = targetBSpline.getDegree();
			// Integer flags for the solver: true becomes 1, false becomes 0.
			int periodicity = ((targetBSpline.getPeriodic() == true)?1:0);
			int rationality = ((targetBSpline.getRational() == true)?1:0);
			rigidity = BSPLINE_STANDARD_RIGIDITY;
			knots = targetBSpline.getKnotVector();
			controlAr = targetBSpline.getControlPoints();
			weights = targetBSpline.getWeights();
			pControlGNodeHandles = null;
			result = system.updateSpline(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(cpBSpline), numControlPoints, degree, periodicity, rationality, rigidity, ref knots, ref controlAr, ref weights, ref pControlGNodeHandles);
			if (result != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ.modifyBSplineGeometry () : Failed to modify B-spline : DCM_BS_STATUS = " + result);
				return false;
			}
			bSpline = cpBSpline.getBSpline();
			bSpline.setDegree(degree);
			bSpline.setPeriodic(targetBSpline.getPeriodic());
			// These casts require the arrays to still be double arrays after the solver returns.
			bSpline.setControlPoints((double[]) controlAr);
			bSpline.setWeights((double[]) weights);
			bSpline.setKnotVector((double[]) knots);
			makeDirty();
			return true;
		}
		
		/// <summary>
		/// Reshapes a spline so that its derivative at the given parameter equals slope while its
		/// ends stay at the first and last control points. It then reads the solver's resulting
		/// definition back into the figure's curve. An interior parameter also pins the curve's
		/// current point at that parameter, giving four conditions. A parameter at either end of
		/// the range, or one whose point lies within 1e-6 of an end control point, gets three. Any
		/// failed status or failed evaluation returns false.
		/// </summary>
		public override bool modifyBSplineGeometry(com.renvonix.constraint.IReferenceBSplineCurveXYZ refBSpline, double parameter, com.renvonix.geometry.VectorXYZ slope)
		{
			const double EVALUATION_TOLERANCE = 0.000001;
            int status, controlPolygonSize, numIPs;
            double[] controlCords, evaluatedPoint;
            bool isInterior;
            com.renvonix.geometry.BSplineCurveXYZ bSpline;
            double[] ipVectors, ipParameters, ipWeights;
            int[] ipTypes, ipGNodeHandles, ipDurations;
            
            //DEFECT 54265: if they are coreccedent with the spline end-points,  then make a point condition only.
            //Reason is we dont want core dumps at the solver.

            ApplicationBSplineCurveXYZ refCurve = (ApplicationBSplineCurveXYZ) refBSpline;
			if (refCurve.getReference() == 0)
			{
				return false;
			}
			bSpline = refCurve.getBSpline();
			// Index 0 is the start of the parametric range and index 1 the end.
			double[] parametricRange = bSpline.getParametricRange();
			double strparam = parametricRange[0];
			double endparam = parametricRange[1];
			controlPolygonSize = bSpline.getControlPolygonSize();
			controlCords = bSpline.getControlPoints();
			evaluatedPoint = (new double[3]);
			isInterior = true;
			// Double.Epsilon is the smallest positive double, so this amounts to an exact equality
			// test against the range ends.
			if ((System.Math.Abs(parameter - strparam) <= System.Double.Epsilon) || (System.Math.Abs(parameter - endparam) <= System.Double.Epsilon))
			{
				isInterior = false;
			}
			else
			{
				// Fills evaluatedPoint at the parameter. A false result returns before the solver
				// is touched, so nothing changes.
				if (!bSpline.evaluate(parameter, 0, false, evaluatedPoint))
				{
					return false;
				}
				// Control points are packed as x, y, z triples, so the first point is at indices
				// 0–2 and the last starts at (n-1)*3; with 5 control points that is indices 12, 13
				// and 14.
				bool isA = ((System.Math.Abs(evaluatedPoint[0] - controlCords[0])<= EVALUATION_TOLERANCE) && (System.Math.Abs(evaluatedPoint[1] - controlCords[1])<= EVALUATION_TOLERANCE) && (System.Math.Abs(evaluatedPoint[2] - controlCords[2])<= EVALUATION_TOLERANCE));
				bool isZ = ((System.Math.Abs(evaluatedPoint[0] - controlCords[(controlPolygonSize - 1) * 3])<= EVALUATION_TOLERANCE) && (System.Math.Abs(evaluatedPoint[1] - controlCords[(controlPolygonSize - 1) * 3 + 1])<= EVALUATION_TOLERANCE) && (System.Math.Abs(evaluatedPoint[2] - controlCords[(controlPolygonSize - 1) * 3 + 2])<= EVALUATION_TOLERANCE));
				if ((isA) || (isZ))
				{
					isInterior = false;
				}
			}
			ipWeights = null;
			if (!isInterior)
			{
				// Three conditions: start point at strparam, derivative equal to slope at
				// parameter, end point at endparam. All handles and durations are zero.
				numIPs = 3;
				ipVectors = new double[]{controlCords[0], controlCords[1], controlCords[2], slope.x, slope.y, slope.z, controlCords[(controlPolygonSize - 1) * 3], controlCords[(controlPolygonSize - 1) * 3 + 1], controlCords[(controlPolygonSize - 1) * 3 + 2]};
				ipParameters = new double[]{strparam, parameter, endparam};
				ipTypes = new int[]{INTERPOLATION_POINT, INTERPOLATION_DERIVATIVE, INTERPOLATION_POINT};
				ipGNodeHandles = new int[] { 0, 0, 0 };
				ipDurations = new int[] { 0, 0, 0 };
			}
			else
			{
				// Four conditions: the same as above plus the current point at the same parameter,
				// listed after the derivative.
				numIPs = 4;
				ipVectors = new double[]{controlCords[0], controlCords[1], controlCords[2], slope.x, slope.y, slope.z, evaluatedPoint[0], evaluatedPoint[1], evaluatedPoint[2], controlCords[(controlPolygonSize - 1) * 3], controlCords[(controlPolygonSize - 1) * 3 + 1], controlCords[(controlPolygonSize - 1) * 3 + 2]};
				ipParameters = new double[]{strparam, parameter, parameter, endparam};
				ipTypes = new int[]{INTERPOLATION_POINT, INTERPOLATION_DERIVATIVE, INTERPOLATION_POINT, INTERPOLATION_POINT};
				ipGNodeHandles = new int[] { 0, 0, 0, 0 };
				ipDurations = new int[] { 0, 0, 0, 0 };
			}
			int DataMask = INTERPOLATION_DATA_MASK;
			// Every array except the weights is set above. The weights are always null at this
			// point and become an empty double array.
			System.Array pIPvectors = (ipVectors != null)?ipVectors:new double[0];
			System.Array pIPparameters = (ipParameters != null)?ipParameters:new double[0];
			System.Array pIPtypes = (ipTypes != null)?ipTypes:new int[0];
			System.Array pIPgNodeHandles = (ipGNodeHandles != null)?ipGNodeHandles:new int[0];
			System.Array pIPdurations = (ipDurations != null)?ipDurations:new int[0];
			System.Array pIPweights = (ipWeights != null)?ipWeights:new double[0];

            status = system.updateSplineInterpolatingConditions(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(refCurve), DataMask, numIPs, ref pIPvectors, ref pIPparameters, ref pIPtypes, ref pIPgNodeHandles, ref pIPweights, ref pIPdurations);

			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ.modifyBSplineGeometry () : Failed to modify B-spline : DCM_BS_STATUS = " + status);
				return false;
			}
			// After the update, the new definition is read in two steps. The properties give the
			// counts and flags, and those values then size the data query.
			int[] numControlPoints = new int[1];
			int[] degree = new int[1];
			int[] periodicity = new int[1];
			int[] rationality = new int[1];
			int[] rigidity = new int[1];
			status = system.enquireSplineProperties(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(refCurve), ref  numControlPoints[0], ref  degree[0], ref  periodicity[0], ref  rationality[0], ref  rigidity[0]);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ:modifyBSplineGeometry () - Failed to enquire spline properties : DCM_BS_STATUS = " + status);
				return false;
			}
			System.Array knots = new double[0];
			System.Array controlPoints = new double[0];
			System.Array weights = new double[0];
			System.Array controlGNodeHandles = new int[0];
			// Empty arrays are passed by ref so the solver can replace them with the spline's
			// knots, control points, weights and handles.
			status = system.enquireSplineData(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(refCurve), numControlPoints[0], 0, 0, degree[0], periodicity[0], rationality[0], rigidity[0], ref  knots, ref  controlPoints, ref  weights, ref  controlGNodeHandles);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ:modifyBSplineGeometry () - Failed to enquire spline data : DCM_BS_STATUS = " + status);
				return false;
			}
			else
			{
				// Only control points, weights and knots are copied back; the curve's degree and
				// periodic flag stay as they were.
				bSpline.setControlPoints((double[]) controlPoints);
				bSpline.setWeights((double[]) weights);
				bSpline.setKnotVector((double[]) knots);
				makeDirty();
				return true;
			}
		}
		
		/// <summary>
		/// Rebuilds a BSplineCurveXYZ from the solver's current definition: properties first, then
		/// data sized by them. A failed status in either step is logged and gives null. A
		/// periodicity of 1 means periodic, and any other value means not periodic.
		/// </summary>
		public virtual com.renvonix.geometry.BSplineCurveXYZ enquireBSplineDefinition(com.renvonix.constraint.IReferenceBSplineCurveXYZ refBSpline)
		{
			int status;
			int[] numControlPoints = new int[1];
			int[] degree = new int[1];
			int[] periodicity = new int[1];
			int[] rationality = new int[1];
			int[] rigidity = new int[1];
			System.Array knots, controlPoints, weights, controlGNodeHandles;
			double[] mKnots, mWeights, mControlVertices;
			bool periodic;
			com.renvonix.geometry.PointXYZ tempStrPnt, tempEndPnt;
			bool throughEnds;

		    status = system.enquireSplineProperties(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)refBSpline), ref  numControlPoints[0], ref  degree[0], ref  periodicity[0], ref  rationality[0], ref  rigidity[0]);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ::enquireBSplineDefinition() - Failed to enquire spline properties : DCM3_BS_STATUS = " + status);
				return null;
			}
			knots = new double[0];
			controlPoints = new double[0];
			weights = new double[0];
			controlGNodeHandles = new int[0];
			status = system.enquireSplineData(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)refBSpline), numControlPoints[0], 0, 0, degree[0], periodicity[0], rationality[0], rigidity[0], ref  knots, ref  controlPoints, ref  weights, ref  controlGNodeHandles);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ::enquireBSplineDefinition() - Failed to enquire spline data : DCM3_BS_STATUS = " + status);
				return null;
			}
			else
			{
				mKnots = (double[]) knots;
				mControlVertices = (double[]) controlPoints;
				mWeights = (double[]) weights;
				periodic = ((periodicity[0] != 1)?false:true);
				// With n control points the array holds 3n values, so the last point is read from
				// Length-3 to Length-1.
				tempStrPnt = new com.renvonix.geometry.PointXYZ(mControlVertices[0], mControlVertices[1], mControlVertices[2]);
				tempEndPnt = new com.renvonix.geometry.PointXYZ(mControlVertices[mControlVertices.Length - 3], mControlVertices[mControlVertices.Length - 2], mControlVertices[mControlVertices.Length - 1]);
				// throughEnds is true when the first and last control points compare equal through
				// PointXYZ.Equals, as in a polygon that starts and ends at the same point.
				throughEnds = tempStrPnt.Equals(tempEndPnt);
				return new com.renvonix.geometry.BSplineCurveXYZ(degree[0], periodic, throughEnds, numControlPoints[0], mControlVertices, mWeights, mKnots);
			}
		}
		
		/// <summary>
		/// Reads a spline's interpolation conditions back from the solver: properties give the
		/// condition count, which then sizes the data query. Either failure is logged and returns
		/// null. Otherwise the six arrays are cast to their element types and packed by
		/// DCM3BSplineData.fromData.
		/// </summary>
		public virtual DCM3BSplineData enquireBSplineInterpolationDefinition(com.renvonix.constraint.IReferenceBSplineCurveXYZ refBSpline)
		{
			int status;
		    int[] numIPs = new int[1];
		    int[] ipDegree = new int[1];
		    int[] ipPeriodicity = new int[1];
		    int[] ipRationality = new int[1];
		    int[] ipRigidity = new int[1];
		    System.Array pVectors, pParameters, pTypes, pGNodeHandles, pWeights, pDurations;
		    
		    status = system.enquireSplineInterpolationProperties(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)refBSpline), ref  numIPs[0], ref  ipDegree[0], ref  ipPeriodicity[0], ref  ipRationality[0], ref  ipRigidity[0]);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ::enquireSplineInterpolationProperties() - Failed to enquire spline properties : DCM3_BS_STATUS = " + status);
				return null;
			}
			pVectors = new double[0];
			pParameters = new double[0];
			pTypes = new int[0];
			pGNodeHandles = new int[0];
			pWeights = new double[0];
			pDurations = new int[0];
			status = system.enquireSplineInterpolationData(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback)refBSpline), numIPs[0], 0, 0, ref  pVectors, ref  pParameters, ref  pTypes, ref  pGNodeHandles, ref  pWeights, ref  pDurations);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterXYZ::enquireBSplineDefinition() - Failed to enquire spline data : DCM3_BS_STATUS = " + status);
				return null;
			}
			else
			{
				double[] mVectors = (double[]) pVectors;
				double[] mParameters = (double[]) pParameters;
				int[] mTypes = (int[]) pTypes;
				int[] mGNodeHandles = (int[]) pGNodeHandles;
				double[] mWeights = (double[]) pWeights;
				int[] mDurations = (int[]) pDurations;
				return DCM3BSplineData.fromData(numIPs[0], mTypes, mParameters, mVectors, mGNodeHandles, mDurations, mWeights);
			}
		}
		
		/// <summary>
		/// Angle constraint about the given axis figure, with alignment and orientation both
		/// unspecified; the figure must be an ApplicationGeometryXYZ.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintAngleXYZ newAngleConstraint(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.AngleUV angle)
		{
			return new DCMConstraintAngleXYZ(this, (ApplicationGeometryXYZ) geometry, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, angle);
		}
		
		/// <summary>
		/// The single flag sets orientation, not alignment: true gives ORIENTATION_SAME, false
		/// ORIENTATION_OPPOSITE, and alignment stays unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintAngleXYZ newAngleConstraint(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.AngleUV angle, bool oriented)
		{
			return new DCMConstraintAngleXYZ(this, (ApplicationGeometryXYZ) geometry, ALIGNMENT_UNSPECIFIED, ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), angle);
		}
		
		/// <summary>
		/// aligned picks ALIGNMENT_SAME or OPPOSITE, and oriented picks ORIENTATION_SAME or
		/// OPPOSITE.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintAngleXYZ newAngleConstraint(com.renvonix.constraint.IReferenceFigureXYZ geometry, com.renvonix.geometry.AngleUV angle, bool aligned, bool oriented)
		{
			return new DCMConstraintAngleXYZ(this, (ApplicationGeometryXYZ) geometry, ((aligned == true)?ALIGNMENT_SAME:ALIGNMENT_OPPOSITE), ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), angle);
		}
		
		/// <summary>
		/// Coincidence pair with no alignment or orientation; the trailing 0 is passed as the value
		/// argument.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newCoincidentConstraint()
		{
			return new DCMConstraintPairXYZ(this, COINCIDENCE, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		/// <summary>
		/// Here the flag chooses orientation and alignment stays unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newCoincidentConstraint(bool oriented)
		{
			return new DCMConstraintPairXYZ(this, COINCIDENCE, ALIGNMENT_UNSPECIFIED, ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), 0);
		}
		
		public override com.renvonix.constraint.server.ConstraintPairXYZ newCoincidentConstraint(bool aligned, bool oriented)
		{
			return new DCMConstraintPairXYZ(this, COINCIDENCE, ((aligned == true)?ALIGNMENT_SAME:ALIGNMENT_OPPOSITE), ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), 0);
		}
		
		/// <summary>
		/// Creates an unspecified coincidence through the no-flag factory, then stores the help
		/// data for each of the two figures on it.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newCoincidentConstraint(com.renvonix.constraint.IReferenceFigureXYZ refFigure1, System.Object helpData1, com.renvonix.constraint.IReferenceFigureXYZ refFigure2, System.Object helpData2)
		{
			com.renvonix.constraint.server.ConstraintPairXYZ constraint = newCoincidentConstraint();
			constraint.setHelpData(refFigure1, helpData1, refFigure2, helpData2);
			return constraint;
		}
		
		public override com.renvonix.constraint.server.ConstraintCollinearXYZ newCollinearConstraint()
		{
			return new DCMConstraintCollinearXYZ(this);
		}
		
		/// <summary>
		/// Concentric pair with both codes unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newConcentricConstraint()
		{
			return new DCMConstraintPairXYZ(this, CONCENTRICITY, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		/// <summary>
		/// Here the flag chooses alignment and orientation stays unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newConcentricConstraint(bool aligned)
		{
			return new DCMConstraintPairXYZ(this, CONCENTRICITY, ((aligned == true)?ALIGNMENT_SAME:ALIGNMENT_OPPOSITE), ORIENTATION_UNSPECIFIED, 0);
		}
		
		public override com.renvonix.constraint.server.ConstraintCircularXYZ newDiameterConstraint(double diameter)
		{
			return new DCMConstraintDiameterXYZ(this, diameter);
		}
		
		public override com.renvonix.constraint.server.ConstraintDirectionXYZ newDirectionConstraint()
		{
			return new DCMConstraintDirectionXYZ(this);
		}
		
		/// <summary>
		/// Distance constraint with both codes unspecified; the distance is stored as given, with
		/// no unit scaling.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintDistanceXYZ newDistanceConstraint(double distance)
		{
			return new DCMConstraintDistanceXYZ(this, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, distance);
		}
		
		/// <summary>
		/// The flag chooses orientation and alignment stays unspecified, as in the one-flag angle
		/// overload.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintDistanceXYZ newDistanceConstraint(double distance, bool oriented)
		{
			return new DCMConstraintDistanceXYZ(this, ALIGNMENT_UNSPECIFIED, ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), distance);
		}
		
		public override com.renvonix.constraint.server.ConstraintDistanceXYZ newDistanceConstraint(double distance, bool aligned, bool oriented)
		{
			return new DCMConstraintDistanceXYZ(this, ((aligned == true)?ALIGNMENT_SAME:ALIGNMENT_OPPOSITE), ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), distance);
		}
		
		/// <summary>
		/// Equal-radius pair; no overload here takes alignment or orientation.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newEqualRadiusConstraint()
		{
			return new DCMConstraintPairXYZ(this, EQUAL_RADIUS, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		public override com.renvonix.constraint.server.ConstraintPairXYZ newParallelConstraint()
		{
			return new DCMConstraintPairXYZ(this, PARALLELISM, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		/// <summary>
		/// The flag chooses alignment, and orientation stays unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newParallelConstraint(bool aligned)
		{
			return new DCMConstraintPairXYZ(this, PARALLELISM, ((aligned == true)?ALIGNMENT_SAME:ALIGNMENT_OPPOSITE), ORIENTATION_UNSPECIFIED, 0);
		}
		
		public override com.renvonix.constraint.server.ConstraintPairXYZ newParallelConstraint(bool aligned, bool oriented)
		{
			return new DCMConstraintPairXYZ(this, PARALLELISM, ((aligned == true)?ALIGNMENT_SAME:ALIGNMENT_OPPOSITE), ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), 0);
		}
		
		/// <summary>
		/// Perpendicular pair; alignment and orientation are always unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newPerpendicularConstraint()
		{
			return new DCMConstraintPairXYZ(this, PERPENDICULARITY, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		public override com.renvonix.constraint.server.ConstraintCircularXYZ newRadiusConstraint(double radius)
		{
			return new DCMConstraintRadiusXYZ(this, radius);
		}
		
		/// <summary>
		/// Smart pair sent to the solver as parallelism; actualConstraintType is also passed to its
		/// constructor.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newSmartParallelConstraint(int actualConstraintType)
		{
			return new DCMConstraintSmartPairXYZ(this, actualConstraintType, PARALLELISM, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		/// <summary>
		/// Smart pair sent to the solver as perpendicularity, with actualConstraintType passed
		/// alongside.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newSmartPerpendicularConstraint(int actualConstraintType)
		{
			return new DCMConstraintSmartPairXYZ(this, actualConstraintType, PERPENDICULARITY, ALIGNMENT_UNSPECIFIED, ORIENTATION_UNSPECIFIED, 0);
		}
		
		/// <summary>
		/// Unlike the other no-flag factories, this tangent starts with both alignment and
		/// orientation OPPOSITE rather than unspecified.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newTangentConstraint()
		{
			return new DCMConstraintPairXYZ(this, TANGENCY, ALIGNMENT_OPPOSITE, ORIENTATION_OPPOSITE, 0);
		}
		
		/// <summary>
		/// With a flag, alignment becomes unspecified and the flag chooses orientation.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPairXYZ newTangentConstraint(bool oriented)
		{
			return new DCMConstraintPairXYZ(this, TANGENCY, ALIGNMENT_UNSPECIFIED, ((oriented == true)?ORIENTATION_SAME:ORIENTATION_OPPOSITE), 0);
		}
		
		/// <summary>
		/// Delegates with createParallel set to false.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintTangentContinuousXYZ newTangentContinuousConstraint()
		{
			return newTangentContinuousConstraint(false);
		}
		
		public override com.renvonix.constraint.server.ConstraintTangentContinuousXYZ newTangentContinuousConstraint(bool createParallel)
		{
			return new DCMConstraintTangentContinuousXYZ(this, createParallel);
		}
		
		/// <summary>
		/// Planar angle constraint; angleStatus is passed to the constructor unchanged.
		/// </summary>
		public override com.renvonix.constraint.server.ConstraintPlanarAngleXYZ newPlanarAngleConstraint(com.renvonix.geometry.AngleUV angle, int angleStatus)
		{
			return new DCMConstraintPlanarAngleXYZ(this, angle, angleStatus);
		}
		
		/// <summary>
		/// Each reference-figure factory wraps the geometry value in the matching application
		/// class, bound to this context.
		/// </summary>
		public override com.renvonix.constraint.IReferenceAxisXYZ newReferenceAxis(com.renvonix.geometry.AxisXYZ axis)
		{
			return new ApplicationAxisXYZ(this, axis);
		}
		
		/// <summary>
		/// The two points first become an AxisXYZ.
		/// </summary>
		public override com.renvonix.constraint.IReferenceAxisXYZ newReferenceAxis(com.renvonix.geometry.PointXYZ start, com.renvonix.geometry.PointXYZ end)
		{
			return new ApplicationAxisXYZ(this, new com.renvonix.geometry.AxisXYZ(start, end));
		}
		
		/// <summary>
		/// The sequence of reference geometries is later read by addGeometryNode and reApplyAll
		/// through getInterpolatedAppGeometry.
		/// </summary>
		public override com.renvonix.constraint.IReferenceBSplineCurveXYZ newReferenceInterpolatedBSpline(com.renvonix.geometry.BSplineCurveXYZ curve, com.fenvovio.jgl.Sequence interpolatedRefGeometry)
		{
			return new ApplicationInterpolatedBSplineCurveXYZ(this, curve, interpolatedRefGeometry);
		}
		
		public override com.renvonix.constraint.IReferenceBSplineCurveXYZ newReferenceControlPointBSpline(com.renvonix.geometry.BSplineCurveXYZ curve)
		{
			return new ApplicationControlPointBSplineCurveXYZ(this, curve);
		}
		
		public override com.renvonix.constraint.IReferenceCircleXYZ newReferenceCircleXYZ(com.renvonix.geometry.CircleXYZ circle)
		{
			return new ApplicationCircleXYZ(this, circle);
		}
		
		public override com.renvonix.constraint.IReferenceCircleXYZ newReferenceCircleXYZ(com.renvonix.geometry.CircularFigureXYZ circular)
		{
			return new ApplicationCircleXYZ(this, circular);
		}
		
		/// <summary>
		/// Builds an EllipseXYZ from the three points and goes through the elliptical-figure
		/// overload.
		/// </summary>
		public override com.renvonix.constraint.IReferenceEllipseXYZ newReferenceEllipseXYZ(com.renvonix.geometry.PointXYZ center, com.renvonix.geometry.PointXYZ majorRadius, com.renvonix.geometry.PointXYZ minorRadius)
		{
			return newReferenceEllipseXYZ(new com.renvonix.geometry.EllipseXYZ(center, majorRadius, minorRadius));
		}
		
		public override com.renvonix.constraint.IReferenceEllipseXYZ newReferenceEllipseXYZ(com.renvonix.geometry.EllipticalFigureXYZ elliptical)
		{
			return new ApplicationEllipseXYZ(this, elliptical);
		}
		
		public override com.renvonix.constraint.IReferenceConeXYZ newReferenceCone(com.renvonix.geometry.ConeXYZ cone)
		{
			return new ApplicationConeXYZ(this, cone);
		}
		
		public override com.renvonix.constraint.IReferenceCylinderXYZ newReferenceCylinder(com.renvonix.geometry.CylinderXYZ cylinder)
		{
			return new ApplicationCylinderXYZ(this, cylinder);
		}
		
		public override com.renvonix.constraint.IReferenceSphereXYZ newReferenceSphere(com.renvonix.geometry.SphereXYZ sphere)
		{
			return new ApplicationSphereXYZ(this, sphere);
		}
		
		public override com.renvonix.constraint.IReferencePlaneXYZ newReferencePlane(com.renvonix.geometry.PlaneXYZ plane)
		{
			return new ApplicationPlaneXYZ(this, plane);
		}
		
		public override com.renvonix.constraint.IReferencePointXYZ newReferencePoint(com.renvonix.geometry.PointXYZ point)
		{
			return new ApplicationPointXYZ(this, point);
		}
		
		public override com.renvonix.constraint.IReferenceSetXYZ newReferenceSet()
		{
			return new ApplicationSetXYZ(this);
		}
		
		public override com.renvonix.constraint.IReferenceToroidXYZ newReferenceToroid(com.renvonix.geometry.ToroidXYZ toroid)
		{
			return new ApplicationToroidXYZ(this, toroid);
		}
		
		/// <summary>
		/// Debug output to standard out. It prints the solver's balance message and counts, the
		/// figure's status label, and its 4x4 transform formatted to four decimals. Each printed
		/// line holds m0k, m1k, m2k, m3k for one k, so the second index is fixed per line. The
		/// resolution and size outputs of the transform call are discarded.
		/// </summary>
		public override void  printGeometryConstrainResult(com.renvonix.constraint.IReferenceFigureXYZ pGeometry, System.String comment)
		{
			int[] dofs = new int[1];
			int[] constraints = new int[1];
			int[] rigidBody = new int[1];
			System.String[] statusText = new System.String[1];
		    double[] m00 = new double[1];
		    double[] m01 = new double[1];
		    double[] m02 = new double[1];
		    double[] m03 = new double[1];
		    double[] m10 = new double[1];
		    double[] m11 = new double[1];
		    double[] m12 = new double[1];
		    double[] m13 = new double[1];
		    double[] m20 = new double[1];
		    double[] m21 = new double[1];
		    double[] m22 = new double[1];
		    double[] m23 = new double[1];
		    double[] m30 = new double[1];
		    double[] m31 = new double[1];
		    double[] m32 = new double[1];
		    double[] m33 = new double[1];
		    // Return codes other than 0, 1 and 2 print no message, but the counts are still
		    // printed below.
		    switch (system.getConstraintBalance(ref  dofs[0], ref  constraints[0], ref  rigidBody[0]))
			{
				
				case EVALUATE_VALID: 
					
					java.lang.System.@out.println("constraint_balance: normal completion.");
					break;
				
				case EVALUATE_INVALID1: 
					
					java.lang.System.@out.println("constraint_balance: not count of constraints (some geometries are over-constrained.");
					break;
				
				case EVALUATE_INVALID2: 
					
					java.lang.System.@out.println("constraint_balance: model is not in an evaluated state.");
					break;
				
				default: 
					break;
				
			}
			double resolution = 0;
			double size = 0;
			system.transform(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((ApplicationGeometryXYZ)pGeometry), ref  m00[0], ref  m01[0], ref  m02[0], ref  m03[0], ref  m10[0], ref  m11[0], ref  m12[0], ref  m13[0], ref  m20[0], ref  m21[0], ref  m22[0], ref  m23[0], ref  m30[0], ref  m31[0], ref  m32[0], ref  m33[0], ref  resolution, ref  size);
			java.lang.System.@out.println("<<------------------------->>");
			java.lang.System.@out.println(comment);
			// statusText[0] stays null when the status code has no label, and then nothing follows
			// the tab in the printed line.
			getGeometryStatus(pGeometry, statusText);
			java.lang.System.@out.println("\t");
			java.lang.System.@out.println("Geometry Status:\t" + statusText[0]);
			java.lang.System.@out.println("System DOF:" + dofs[0] + ", Constraints: " + constraints[0] + ",RigidBody: " + rigidBody[0]);
			java.lang.System.@out.println("transform Matrix...");
			java.lang.System.@out.println(format(m00[0]) + "," + format(m10[0]) + "," + format(m20[0]) + "," + format(m30[0]));
			java.lang.System.@out.println(format(m01[0]) + "," + format(m11[0]) + "," + format(m21[0]) + "," + format(m31[0]));
			java.lang.System.@out.println(format(m02[0]) + "," + format(m12[0]) + "," + format(m22[0]) + "," + format(m32[0]));
			java.lang.System.@out.println(format(m03[0]) + "," + format(m13[0]) + "," + format(m23[0]) + "," + format(m33[0]));
		}
		
		/// <summary>
		/// Re-evaluates the whole model with the normal option and no soft list, passing pStatus
		/// through. The balance cache is then refreshed whatever the result.
		/// </summary>
		public override bool reEvaluate(bool pStatus)
		{
			bool b = system.reEvaluate(null, pStatus, EVALUATE_SOLVING_OPTION_NORMAL);
			computeConstraintBalance();
			return b;
		}
		
		/// <summary>
		/// Same as reEvaluate but with the exploring solving option.
		/// </summary>
		public override bool reEvaluateRelaxation(bool pStatus)
		{
			bool b = system.reEvaluate(null, pStatus, EVALUATE_SOLVING_OPTION_EXPLORE);
			computeConstraintBalance();
			return b;
		}
		
		/// <summary>
		/// Only figures with a nonzero solver reference are removed. For those, the solver node is
		/// erased first, then the bookkeeping entry, then the balance is recomputed. A figure with
		/// reference 0 stays in the geometries set.
		/// </summary>
		public override void  removeReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			ApplicationGeometryXYZ geom = (ApplicationGeometryXYZ) figure;
			if (geom.getReference() != 0)
			{
				system.eraseGeometryNode(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(geom));
				forgetGeometry(geom);
				computeConstraintBalance();
			}
		}
		
		/// <summary>
		/// Resets only the solver; the bookkeeping sets and the balance cache are left as they are.
		/// </summary>
		public override void  reset()
		{
			system.reset();
		}
		
		/// <summary>
		/// Removes every registered constraint, then unfixes every geometry, then terminates the
		/// solver. The nested finally blocks run each later stage even if an earlier one throws, so
		/// the solver is terminated in every case and any exception propagates only afterward.
		/// </summary>
		public override void  terminate()
		{
			try
			{
				com.fenvovio.jgl.ForwardIterator ci = constraints.start();
				while (!ci.atEnd())
				{
					com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ)ci.nextElement();
					constraint.remove();
				}
			}
			finally
			{
		        try
			    {
			    	com.fenvovio.jgl.ForwardIterator gi = geometries.start();
			    	while (!gi.atEnd())
			    	{
			    		com.renvonix.constraint.IReferenceFigureXYZ geometry = (com.renvonix.constraint.IReferenceFigureXYZ)gi.nextElement();
			    		geometry.unfix();
			    	}
			    }	
			    finally 
			    {
			    	system.terminate();
			    }
			}
		}
		
		/// <summary>
		/// Undoes the current evaluation and refreshes the balance cache.
		/// </summary>
		public override void  undoEvaluation()
		{
			system.undoEvaluation(UNDO_CURRENT);
			computeConstraintBalance();
		}
		
		/// <summary>
		/// Rolls back to the previous evaluation; the drag methods use the same code in their catch
		/// blocks.
		/// </summary>
		public override void  undoEvaluationToPrevious()
		{
			system.undoEvaluation(UNDO_PREVIOUS);
			computeConstraintBalance();
		}
		
		/// <summary>
		/// Passes the file name to the solver's debug writer unchanged.
		/// </summary>
		public override void  writeDebugFile(System.String pFilename)
		{
			system.writeDebugFile(pFilename);
		}
		
		/// <summary>
		/// Returns the solver's result for writing a journal with the given options.
		/// </summary>
		public override bool writeJournal(System.String inputFile, int journalOptions)
		{
			return system.writeJournal(inputFile, journalOptions);
		}
		
		/// <summary>
		/// Replays old geometries and constraints into this context, as readObject does after
		/// creating a new solver. Ordinary geometries are reapplied in the first pass. Interpolated
		/// splines include their interpolation points and then themselves in the solution. Sets are
		/// postponed to a second pass, so their member figures have already been reapplied. Both
		/// bookkeeping sets are replaced with empty ones before their pass, so they end up holding
		/// only what the reapply and include calls register.
		/// </summary>
		public override void  reApplyAll(com.fenvovio.jgl.Container oldGeometries, com.fenvovio.jgl.Container oldConstraints)
		{
			com.fenvovio.jgl.Sequence setGeometries = new com.fenvovio.jgl.Array();
			// The old container stays reachable through oldGeometries. This reassignment therefore
			// does not disturb the iteration, even when the caller passed the current field, as
			// readObject does.
			geometries = new com.fenvovio.jgl.HashSet();
			com.fenvovio.jgl.ForwardIterator ogi = oldGeometries.start();
			while (!ogi.atEnd())
			{
				ApplicationGeometryXYZ aG = (ApplicationGeometryXYZ)ogi.nextElement();
				if (aG is ApplicationSetXYZ)
				{
                    setGeometries.add(aG);
				}
				else if (aG is ApplicationInterpolatedBSplineCurveXYZ)
				{
					ApplicationInterpolatedBSplineCurveXYZ iBSpline = (ApplicationInterpolatedBSplineCurveXYZ) aG;
					com.fenvovio.jgl.Sequence intGeometries = iBSpline.getInterpolatedAppGeometry();
					com.fenvovio.jgl.ForwardIterator i = intGeometries.start();
					// Each interpolation point must be an ApplicationPointXYZ, or the cast throws.
					while (i.hasMoreElements())
					{
						ApplicationPointXYZ pXYZ = (ApplicationPointXYZ) i.get();
                        pXYZ.includeInSolution();
						i.advance();
					}
					aG.includeInSolution();
				}
				else
				{
					aG.reApply(this);
				}
			}
			com.fenvovio.jgl.ForwardIterator itr = setGeometries.start();
			while (!itr.atEnd())
			{
				ApplicationGeometryXYZ aG = (ApplicationGeometryXYZ)itr.nextElement();
				aG.reApply(this);
			}
			// Emptied for the same reason as geometries; the old constraints are still iterated
			// through oldConstraints.
			constraints = new com.fenvovio.jgl.HashSet();
			com.fenvovio.jgl.ForwardIterator oci = oldConstraints.start();
			while (!oci.atEnd())
			{
				com.renvonix.constraint.server.ConstraintXYZ c = (com.renvonix.constraint.server.ConstraintXYZ)oci.nextElement();
				c.reApply(this);
			}
		}
		
		/// <summary>
		/// Only stores the flag.
		/// </summary>
		public override void  setDirty(bool isDirty)
		{
			this.isDirty = isDirty;
		}
		
		/// <summary>
		/// Passes the linear resolution and size straight to the solver; the readonly fields are
		/// not changed.
		/// </summary>
		public override void  setResolution(double resLinear, double size)
		{
			system.setResolution(resLinear, size);
		}
		
		/// <summary>
		/// Asks the solver to check a dimension against one or two figures. It returns 0 without
		/// calling the solver when neither figure has a nonzero reference. g2 may be null and then
		/// counts as reference 0; g1 must not be null. Example: g1 with reference 0 and g2 with
		/// reference 5 still reaches the solver.
		/// </summary>
		public virtual int checkConstraint(ApplicationDimensionXYZ ad, ApplicationGeometryXYZ g1, ApplicationGeometryXYZ g2)
		{
			int gg1 = 0;
			int gg2 = 0;
			int check = 0;
			gg1 = g1.getReference();
			if (System.Object.ReferenceEquals(g2, null))
			{
				gg2 = 0;
			}
			else
			{
				gg2 = g2.getReference();
			}
			check = ((gg1 != 0) || (gg2 != 0))?system.check(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(ad), COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(g1), COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(g2)) :0;
			return check;
		}
		
		/// <summary>
		/// Removes the constraint from bookkeeping only; there is no solver call and the dirty flag
		/// is not set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  forgetConstraint(com.renvonix.constraint.server.ConstraintXYZ constraint)
		{
			constraints.remove(constraint);
		}
		
		/// <summary>
		/// Removes the geometry from bookkeeping only; removeReferenceFigure calls this after
		/// erasing the solver node.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  forgetGeometry(ApplicationGeometryXYZ geometry)
		{
			geometries.remove(geometry);
		}
		
		/// <summary>
		/// Exposes the solver itself so callers can reach it directly.
		/// </summary>
		public override DCMUTILSLib.IDimensionSystemXYZ getSystem()
		{
			return system;
		}
		
		/// <summary>
		/// Passes the figure itself, cast to the solver interface, instead of a callback wrapper as
		/// the other queries do; the cast throws if the figure does not implement that interface.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getUnderdefinedStatus(com.renvonix.constraint.IReferenceFigureXYZ geometry)
		{
			return system.getUnderdefinedStatus((DCMUTILSLib.IApplicationGeometryXYZ) geometry);
		}
		
		/// <summary>
		/// Adds to the registered constraints and marks the context dirty; findConstraints and
		/// terminate see only constraints added this way.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  rememberConstraint(com.renvonix.constraint.server.ConstraintXYZ constraint)
		{
			constraints.add(constraint);
			makeDirty();
		}
		
		/// <summary>
		/// Adds to the registered geometries and marks the context dirty; getReferenceFigures and
		/// terminate read this set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  rememberGeometry(com.renvonix.constraint.IReferenceFigureXYZ geometry)
		{
			geometries.add(geometry);
			makeDirty();
		}
		
		/// <summary>
		/// Adds to the parameter set and marks the context dirty.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  rememberParameter(DCMUTILSLib.IApplicationParameterXYZ parameter)
		{
			parameters.add(parameter);
			makeDirty();
		}
		
		/// <summary>
		/// Always throws a localized runtime exception keyed SERVER_ERROR_INVALID_METHOD.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  invalidInvocation()
		{
			throw new com.renvonix.executive.locale.LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}
		
		/// <summary>
		/// Formats a number with exactly four decimal digits. It scales by 10000, splits the result
		/// into whole and fractional parts with integer division and remainder, and left-pads the
		/// fraction with zeros.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual System.String format(double value)
		{
			int decimals = 4;
			int shift = com.ms.vjsharp.util.Utilities.doubleToInt(System.Math.Pow(10, decimals));
			int temp = com.ms.vjsharp.util.Utilities.doubleToInt(value * shift);
			// Abs keeps a minus sign out of the fraction digits.
			System.String decimalPart = java.lang.Integer.toString(System.Math.Abs(temp % shift));
			// Example: 2.0625 gives temp 20625 and fraction 625, which is padded to 0625, so the
			// result is 2.0625.
			while (com.ms.vjsharp.lang.StringImpl.length(decimalPart) < decimals)
			{
				decimalPart = "0" + decimalPart;
			}
			return (temp / shift) + "." + decimalPart;
		}
		
		/// <summary>
		/// Refreshes the cache from the solver's counts. Example: 12 total DOF, 5 constraints and 6
		/// rigid-body freedoms give a balance of 1.
		/// </summary>
		private void  computeConstraintBalance()
		{
		    int[] totalDOF = new int[1];
		    int[] constraints = new int[1];
		    int[] rigidBody = new int[1];
		    system.getConstraintBalance(ref  totalDOF[0], ref  constraints[0], ref  rigidBody[0]);
			constraintBalance = totalDOF[0] - constraints[0] - rigidBody[0];
		}
		
		/// <summary>
		/// Evaluates the model, passing the given figures as a temporary soft list when there are
		/// any and null otherwise. A ComFailException from the solver is logged and swallowed,
		/// while other exceptions propagate. After a success or a logged failure, the balance cache
		/// is recomputed.
		/// </summary>
		private void  evaluateInternal(com.fenvovio.jgl.Sequence softReferenceFigures, int solvingMode)
		{
			DCMUTILSLib.IApplicationGeometryList list = null;
			if (softReferenceFigures != null && !softReferenceFigures.isEmpty())
			{
				// The list is built before the try, so a failure while filling it propagates
				// without being logged. Each soft figure must be an ApplicationGeometryXYZ.
				list = new ApplicationGeometryList(0, "SoftGeometryList");
				com.fenvovio.jgl.ForwardIterator fi = softReferenceFigures.start();
				while (!fi.atEnd())
				{
					ApplicationGeometryXYZ n = (ApplicationGeometryXYZ)fi.nextElement();
					system.addGeometryList(list, COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(n));
				}
			}
			try
			{
				if (list != null)
				{
					// The list is removed from the solver right after evaluate returns.
					system.evaluate(list, solvingMode);
					system.removeGeometryList(list);
				}
				else
				{
					system.evaluate(null, solvingMode);
				}
			}
			catch (com.ms.com.ComFailException e)
			{
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			computeConstraintBalance();
		}
		
		/// <summary>
		/// Builds a label of the class name without its package plus the identity hash. For
		/// example, an object of class a.b.Foo with hash 42 gives "Foo : 42". A name without a dot
		/// gives index -1, so the whole name is kept.
		/// </summary>
		private static System.String getShortClassNameAndHash(System.Object obj)
		{
			System.String name = com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName();
			int lastCommaIndex = com.ms.vjsharp.lang.StringImpl.lastIndexOf(name, ".");
			return com.ms.vjsharp.lang.StringImpl.substring(name, lastCommaIndex + 1, com.ms.vjsharp.lang.StringImpl.length(name))+" : "+ java.lang.System.identityHashCode(obj);
		}
		
		/// <summary>
		/// Prints the context label and then each constraint, geometry and parameter with its
		/// index. Pair constraints and application geometries also dump their own details, indented
		/// six more spaces.
		/// </summary>
		public override void  debugDump(System.String offsetPrefix)
		{
			java.lang.System.@out.println(offsetPrefix + getShortClassNameAndHash(this));
			java.lang.System.@out.println(offsetPrefix + "Constraints ... count = " + constraints.size());
			java.lang.System.@out.println(offsetPrefix + "-----------");
			int count = 0;
			java.util.Enumeration cei = constraints.elements();
			while (cei.hasMoreElements())
			{
				System.Object constraint = cei.nextElement();
				java.lang.System.@out.println(offsetPrefix + "   Contstraint [" + count + "] = " + getShortClassNameAndHash(constraint));
				if (constraint is com.renvonix.constraint.server.ConstraintPairXYZ)
				{
					((com.renvonix.constraint.server.ConstraintPairXYZ) constraint).debugDump(offsetPrefix + "      ");
				}
				count++;
			}
			java.lang.System.@out.println(offsetPrefix + "Geometries ... count = " + geometries.size());
			java.lang.System.@out.println(offsetPrefix + "----------");
			count = 0;
			cei = geometries.elements();
			while (cei.hasMoreElements())
			{
				System.Object appGeometry = cei.nextElement();
				java.lang.System.@out.println(offsetPrefix + "   Geometry [" + count + "] = " + getShortClassNameAndHash(appGeometry));
				if (appGeometry is ApplicationGeometryXYZ)
				{
					((ApplicationGeometryXYZ) appGeometry).debugDump(offsetPrefix + "      ");
				}
				count++;
			}
			java.lang.System.@out.println(offsetPrefix + "Parameters ... count = " + parameters.size());
			java.lang.System.@out.println(offsetPrefix + "----------");
			count = 0;
			cei = parameters.elements();
			while (cei.hasMoreElements())
			{
				System.Object parameter = cei.nextElement();
				java.lang.System.@out.println(offsetPrefix + "   Geometry [" + count + "] = " + getShortClassNameAndHash(parameter));
				count++;
			}
		}
		
		/// <summary>
		/// Java-serialization hook. It creates and initializes a fresh solver, reads the serialized
		/// fields including the three sets, and then replays the stored geometries and constraints
		/// into the new solver through reApplyAll. The solver is created first, so it already
		/// exists when the fields are read and replayed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void  readObject(java.io.ObjectInputStream stream)
		{
			system = new DCMUTILSLib.DimensionSystemXYZClass();
			system.initialize();
			stream.defaultReadObject();
			reApplyAll(geometries, constraints);
		}
	}
}
