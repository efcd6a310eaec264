using System;
using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using DCMUTILSLib;

namespace com.renvonix.dcm
{
	/// <summary>
	/// Adapter between the application's 2D (UV) constraint model and the dimension solver, the
	/// counterpart of DimensionSystemAdapterXYZ. It remembers the figures, constraints, parameters,
	/// variables and equations that are applied in it and hands geometry and dimensions to the
	/// solver through the COM callback wrappers; the figures it creates hold their solver geometry
	/// (IApplicationGeometryHolderUV).
	/// </summary>
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IDCM2Constants;")]
	public class DimensionSystemAdapterUV : ConstraintContextUV, IDCM2Constants
	{
		[NonSerialized]
		private int constraintBalance;
		[NonSerialized]
		private bool dirty;
		private com.fenvovio.jgl.HashSet constraints;
		private com.fenvovio.jgl.HashSet figures;
		private com.fenvovio.jgl.HashSet parameters;
		private com.fenvovio.jgl.HashSet variables;
		private com.fenvovio.jgl.HashSet equations;
		[NonSerialized]
		private IDimensionSystemUV system;

		private const int BSPLINE_STATUS_SUCCESS = 0;
		private const int UNDO_PREVIOUS = 1;

		public DimensionSystemAdapterUV()
		{
			constraints = new com.fenvovio.jgl.HashSet();
			figures = new com.fenvovio.jgl.HashSet();
			parameters = new com.fenvovio.jgl.HashSet();
			variables = new com.fenvovio.jgl.HashSet();
			equations = new com.fenvovio.jgl.HashSet();
			// As in the XYZ adapter: a linear resolution of 1e-6 and a model size of about 1000.
			system = DCMPackage.getSingleton().newDimensionSystemUV();
			system.initialize();
			system.setResolution(0.000001, 999.9999999999999);
		}

		/// <summary>The solver geometry of a figure: held by the figures this adapter creates, or the figure itself.</summary>
		private static ApplicationGeometryUV geometryOf(object figure)
		{
			if (figure == null)
			{
				return null;
			}
			if (figure is IApplicationGeometryHolderUV)
			{
				return ((IApplicationGeometryHolderUV)figure).getGeometry();
			}
			return (ApplicationGeometryUV)figure;
		}

		private static IApplicationGeometryUV wrap(ApplicationGeometryUV geometry)
		{
			return geometry == null ? null : (IApplicationGeometryUV)COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometry);
		}

		private static IApplicationDimensionUV wrap(ApplicationDimensionUV dimension)
		{
			return dimension == null ? null : (IApplicationDimensionUV)COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(dimension);
		}

		/// <summary>The figure the application knows a solver geometry by.</summary>
		private static IReferenceFigureUV figureOf(ApplicationGeometryUV geometry)
		{
			if (geometry == null)
			{
				return null;
			}
			IReferenceFigureUV figure = geometry.getReferenceFigure();
			return figure != null ? figure : (IReferenceFigureUV)(object)geometry;
		}

		private Sequence figuresOfReferences(System.Array references)
		{
			Sequence result = new com.fenvovio.jgl.Array();
			foreach (int reference in (int[])references)
			{
				result.add(getApplicationPointerOfGeometry(reference));
			}
			return result;
		}

		private System.Array wrapAll(Sequence refFigures)
		{
			IApplicationGeometryUV[] result = new IApplicationGeometryUV[refFigures == null ? 0 : refFigures.size()];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = wrap(geometryOf(refFigures.at(i)));
			}
			return result;
		}

		public override void addAutoDimensionOption(int gType1, int gType2, int dType, int maskOption, Sequence refFigures1, Sequence refFigures2, VectorUV direction)
		{
			System.Array geometries1 = wrapAll(refFigures1);
			System.Array geometries2 = wrapAll(refFigures2);
			system.addAutoDimensionOption(gType1, gType2, dType, maskOption, ref geometries1, ref geometries2, direction == null ? 0.0 : direction.u, direction == null ? 0.0 : direction.v);
		}

		/// <summary>
		/// Splines go in with their knots, control points and weights; a spline creation failure is
		/// only logged. Every other figure goes in as a plain geometry node.
		/// </summary>
		public override void addGeometryNode(ReferenceFigureUV refFigure)
		{
			ApplicationGeometryUV geometry = geometryOf(refFigure);
			if (geometry is ApplicationBSplineCurveUV)
			{
				BSplineCurveUV bSpline = ((ApplicationBSplineCurveUV)geometry).getBSpline();
				System.Array knots = bSpline.getKnotVector();
				System.Array controlPoints = bSpline.getControlPoints();
				System.Array weights = bSpline.getWeights();
				int status = system.addSpline(wrap(geometry), bSpline.getControlPolygonSize(), bSpline.getDegree(), bSpline.getPeriodic() ? 1 : 0, bSpline.getRational() ? 1 : 0, IDCM2Constants.DCM_BS_RIGIDITY_FLEXIBLE, ref knots, ref controlPoints, ref weights);
				if (status != BSPLINE_STATUS_SUCCESS)
				{
					com.renvonix.utils.ApplicationContext.logVerbose("DimensionSystemAdapterUV.addGeometryNode () :Failed to create B-spline : DCM_BS_STATUS = " + status);
				}
			}
			else
			{
				system.addGeometryNode(wrap(geometry));
			}
		}

		/// <summary>Returns the solver reference of the figure that went into the list.</summary>
		public override int addGeometryToList(IReferenceGeometryList softList, ReferenceFigureUV refFigure)
		{
			ApplicationGeometryUV geometry = geometryOf(refFigure);
			system.addGeometryList((IApplicationGeometryList)softList, wrap(geometry));
			return geometry.getReference();
		}

		public override Equation addLinearEquation(Sequence terms, double constant)
		{
			return new ApplicationLinearEquationUV(this, terms, constant);
		}

		public override Equation addNonLinearEquation(Sequence terms)
		{
			return new ApplicationNonLinearEquationUV(this, terms);
		}

		public override void applyScale(ScaleFactor scaleFactor)
		{
			ForwardIterator fi = figures.start();
			while (!fi.atEnd())
			{
				geometryOf(fi.get()).applyScale(scaleFactor);
				fi.advance();
			}
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				ApplicationDimensionUV dimension = ((ConstraintUV)ci.get()).getDimension();
				if (dimension != null)
				{
					dimension.applyScale(scaleFactor);
				}
				ci.advance();
			}
			makeDirty();
		}

		public override int autoDimension(IApplicationAutoDimManagerUV autoDimManager)
		{
			int status = system.autoDimension(autoDimManager);
			makeDirty();
			return status;
		}

		public override bool changeConstraintChirality(ConstraintUV constraint)
		{
			bool changed = system.changeChirality(wrap(constraint.getDimension()));
			if (changed)
			{
				makeDirty();
			}
			return changed;
		}

		public override int checkDirectedDistanceConstraint(ReferenceFigureUV figureA, ReferenceFigureUV figureB, VectorUV dir)
		{
			ApplicationGeometryUV geometryA = geometryOf(figureA);
			ApplicationGeometryUV geometryB = geometryOf(figureB);
			geometryA.addReference();
			geometryB.addReference();
			try
			{
				return system.checkDirectedDistance(wrap(geometryA), wrap(geometryB), dir.u, dir.v);
			}
			finally
			{
				geometryA.removeReference();
				geometryB.removeReference();
			}
		}

		/// <summary>
		/// A dimension of the type is made for the check only and never added to the solver; the
		/// figures are in the solver for the time of the check.
		/// </summary>
		public override int checkConstraint(int type, Sequence figures)
		{
			ApplicationDimensionUV dimension = new ApplicationDimensionUV(this, type, 0.0);
			ApplicationGeometryUV[] geometries = new ApplicationGeometryUV[4];
			for (int i = 0; i < geometries.Length && figures != null && i < figures.size(); i++)
			{
				geometries[i] = geometryOf(figures.at(i));
				geometries[i].addReference();
			}
			try
			{
				return checkConstraint(dimension, geometries[0], geometries[1], geometries[2], geometries[3]);
			}
			finally
			{
				foreach (ApplicationGeometryUV geometry in geometries)
				{
					if (geometry != null)
					{
						geometry.removeReference();
					}
				}
			}
		}

		/// <summary>
		/// The solver check runs only when at least one figure is in the solver; otherwise it
		/// returns 0. Missing figures count as reference 0.
		/// </summary>
		public virtual int checkConstraint(ApplicationDimensionUV dimension, ApplicationGeometryUV g1, ApplicationGeometryUV g2, ApplicationGeometryUV g3, ApplicationGeometryUV g4)
		{
			bool anyInSolver = false;
			foreach (ApplicationGeometryUV geometry in new ApplicationGeometryUV[] { g1, g2, g3, g4 })
			{
				anyInSolver |= geometry != null && geometry.getReference() != 0;
			}
			return anyInSolver ? system.check(wrap(dimension), wrap(g1), wrap(g2), wrap(g3), wrap(g4)) : 0;
		}

		public override void eraseGeometryNode(ReferenceFigureUV refFigure)
		{
			system.eraseGeometryNode(wrap(geometryOf(refFigure)));
		}

		public override void evaluateAll()
		{
			evaluateInternal(null, IDCM2Constants.DCM_STANDARD_SOLVE);
		}

		public override void evaluateAll(IReferenceGeometryList softReferenceList)
		{
			evaluateInternal(softReferenceList, IDCM2Constants.DCM_STANDARD_SOLVE);
		}

		public override void evaluateAllMinimum()
		{
			evaluateInternal(null, IDCM2Constants.DCM_MINIMUM_MOVE_SOLVE);
		}

		public override void evaluateAllRelaxation()
		{
			evaluateInternal(null, IDCM2Constants.DCM_RELAXATION_SOLVE);
		}

		public override void evaluateList(IReferenceGeometryList list, int mode)
		{
			evaluateInternal(list, mode);
		}

		private void evaluateInternal(IReferenceGeometryList list, int solvingMode)
		{
			try
			{
				system.evaluate((IApplicationGeometryList)list, solvingMode);
			}
			catch (com.ms.com.ComFailException e)
			{
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			computeConstraintBalance();
		}

		private void computeConstraintBalance()
		{
			int totalDOF = 0;
			int constraintCount = 0;
			int rigidBody = 0;
			system.getConstraintBalance(ref totalDOF, ref constraintCount, ref rigidBody);
			constraintBalance = totalDOF - constraintCount - rigidBody;
		}

		/// <summary>
		/// Sends the transform to the solver and returns true only when it reports no constraint
		/// issue. A failing drag is undone to the previous state.
		/// </summary>
		public override bool evaluateDrag(ReferenceFigureUV refFigure, TransformUV transform, int dragTransformType, int dragOptionType)
		{
			try
			{
				int constraintIssue = 0;
				system.dynamicEvaluateDrag1(wrap(geometryOf(refFigure)), transform.m00, transform.m01, transform.m10, transform.m11, transform.m20, transform.m21, dragTransformType, dragOptionType, ref constraintIssue);
				computeConstraintBalance();
				return constraintIssue == 0;
			}
			catch (System.Exception)
			{
				system.undoEvaluation(UNDO_PREVIOUS);
				computeConstraintBalance();
				return false;
			}
		}

		public override void fixAll()
		{
			ForwardIterator fi = figures.start();
			while (!fi.atEnd())
			{
				((ReferenceFigureUV)fi.get()).fix();
				fi.advance();
			}
		}

		public override void unfixAll()
		{
			ForwardIterator fi = figures.start();
			while (!fi.atEnd())
			{
				((ReferenceFigureUV)fi.get()).unfix();
				fi.advance();
			}
		}

		/// <summary>Returns null, not an empty sequence, when no remembered constraint matches.</summary>
		public override Sequence findConstraints(ReferenceFigureUV g1, ReferenceFigureUV g2)
		{
			Sequence result = null;
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				ConstraintUV constraint = (ConstraintUV)ci.get();
				if (constraint.matches(g1, g2))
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

		public override Sequence findConstraints(ReferenceFigureUV figure)
		{
			Sequence result = null;
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				ConstraintUV constraint = (ConstraintUV)ci.get();
				if (constraint.matches(figure))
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

		/// <summary>The remembered constraint whose dimension has the solver reference, or null.</summary>
		public override IConstraintUV getApplicationPointerOfDimension(int reference)
		{
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				ConstraintUV constraint = (ConstraintUV)ci.get();
				ApplicationDimensionUV dimension = constraint.getDimension();
				if (dimension != null && reference != 0 && dimension.getReference() == reference)
				{
					return constraint;
				}
				ci.advance();
			}
			return null;
		}

		/// <summary>The remembered figure whose geometry has the solver reference, or null.</summary>
		public override IReferenceFigureUV getApplicationPointerOfGeometry(int reference)
		{
			ForwardIterator fi = figures.start();
			while (!fi.atEnd())
			{
				object figure = fi.get();
				if (reference != 0 && geometryOf(figure).getReference() == reference)
				{
					return (IReferenceFigureUV)figure;
				}
				fi.advance();
			}
			return null;
		}

		public override int getConstraintBalance()
		{
			return constraintBalance;
		}

		public override Sequence getConstraints()
		{
			Sequence result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(constraints, result);
			return result;
		}

		public override Sequence getConstraintsConstrainingGeometry(IReferenceFigureUV figure)
		{
			Sequence result = new com.fenvovio.jgl.Array();
			foreach (int reference in (int[])system.getDimensionsForGeometry(wrap(geometryOf(figure))))
			{
				IConstraintUV constraint = getApplicationPointerOfDimension(reference);
				if (constraint != null)
				{
					result.add(constraint);
				}
			}
			return result;
		}

		public override Sequence getEquations()
		{
			Sequence result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(equations, result);
			return result;
		}

		public override IDimensionSystemUV getSystem()
		{
			return system;
		}

		/// <summary>A figure that is not in the solver has status 0 (G_UNKNOWN).</summary>
		public override int getGeometryStatus(ReferenceFigureUV figure)
		{
			ApplicationGeometryUV geometry = geometryOf(figure);
			return geometry.getReference() == 0 ? IDCM2Constants.G_UNKNOWN : system.getGeometryNodeStatus(wrap(geometry));
		}

		public override int getGeometryStatus(ReferenceFigureUV figure, string[] @string)
		{
			int status = getGeometryStatus(figure);
			if (@string != null && @string.Length > 0)
			{
				@string[0] = describeGeometryStatus(status);
			}
			return status;
		}

		private static string describeGeometryStatus(int status)
		{
			switch (status)
			{
				case IDCM2Constants.G_FIXED: return "fixed";
				case IDCM2Constants.G_FROZEN: return "frozen";
				case IDCM2Constants.G_OVER_DEFINED: return "over-defined";
				case IDCM2Constants.G_NON_ALGEBRAIC: return "non-algebraic";
				case IDCM2Constants.G_NOT_CONSISTENT: return "not consistent";
				case IDCM2Constants.G_NOT_CONSISTENT_DIMENSIONS: return "not consistent (dimensions)";
				case IDCM2Constants.G_NOT_CONSISTENT_OTHER: return "not consistent (other)";
				case IDCM2Constants.G_NOT_CONSISTENT_UNKNOWN: return "not consistent (unknown)";
				case IDCM2Constants.G_NOT_CHANGED: return "not changed";
				case IDCM2Constants.G_WELL_DEFINED: return "well-defined";
				case IDCM2Constants.G_UNDER_DEFINED: return "under-defined";
				default: return "unknown";
			}
		}

		public override Sequence getGeometriesConstrainedByConstraint(IConstraintUV constraint)
		{
			return figuresOfReferences(system.getGeometriesForDimension(wrap(((ConstraintUV)constraint).getDimension())));
		}

		public override Sequence getGeometriesConstrainedToGeometry(IReferenceFigureUV figure)
		{
			return figuresOfReferences(system.getGeometriesForGeometry(wrap(geometryOf(figure))));
		}

		public override Sequence getReferenceFigures()
		{
			Sequence result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(figures, result);
			return result;
		}

		/// <summary>Returns null for a null figure and for a figure in no set.</summary>
		public override IReferenceSetUV getReferenceSetOfGeometry(IReferenceFigureUV figure)
		{
			if (figure == null)
			{
				return null;
			}
			IApplicationGeometryUV set = system.getSetForGeometry(wrap(geometryOf(figure)));
			if (set is COMCallbackWrappers.dcm.ApplicationGeometryUVCallback)
			{
				IReferenceFigureUV setFigure = figureOf(ApplicationGeometryUV.getApplicationGeometry(set));
				return setFigure as IReferenceSetUV;
			}
			return null;
		}

		public override Sequence getReferencePoints()
		{
			Sequence result = new com.fenvovio.jgl.Array();
			ForwardIterator fi = figures.start();
			while (!fi.atEnd())
			{
				if (fi.get() is IReferencePointUV)
				{
					result.add(fi.get());
				}
				fi.advance();
			}
			return result;
		}

		public override TransformUV getTransform(ReferenceFigureUV refFigure)
		{
			double m00 = 0, m01 = 0, m10 = 0, m11 = 0, m20 = 0, m21 = 0;
			system.transform(wrap(geometryOf(refFigure)), ref m00, ref m01, ref m10, ref m11, ref m20, ref m21);
			return new TransformUV(m00, m01, m10, m11, m20, m21);
		}

		public override Sequence getVariables()
		{
			Sequence result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(variables, result);
			return result;
		}

		public override bool isDirty()
		{
			return dirty;
		}

		public override void setDirty(bool isDirty)
		{
			dirty = isDirty;
		}

		public virtual void makeDirty()
		{
			setDirty(true);
		}

		public override bool isUnderdefined(ReferenceFigureUV refFigure)
		{
			ApplicationGeometryUV geometry = geometryOf(refFigure);
			return geometry.getReference() != 0 && system.getUnderdefinedStatus(wrap(geometry)) != 0;
		}

		public override void listDimensionNodes()
		{
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				ConstraintUV constraint = (ConstraintUV)ci.get();
				ApplicationDimensionUV dimension = constraint.getDimension();
				if (dimension != null && dimension.getType() != IDCM2Constants.DCM_RADIUS)
				{
					listNode("D", dimension.getReference(), constraint);
				}
				ci.advance();
			}
		}

		public override void listRadiusNodes()
		{
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				ConstraintUV constraint = (ConstraintUV)ci.get();
				ApplicationDimensionUV dimension = constraint.getDimension();
				if (dimension != null && dimension.getType() == IDCM2Constants.DCM_RADIUS)
				{
					listNode("R", dimension.getReference(), constraint);
				}
				ci.advance();
			}
		}

		public override void listEquationNodes()
		{
			listNodes("E", equations);
		}

		public override void listGeometryNodes()
		{
			ForwardIterator fi = figures.start();
			while (!fi.atEnd())
			{
				listNode("G", geometryOf(fi.get()).getReference(), fi.get());
				fi.advance();
			}
		}

		public override void listParameterNodes()
		{
			listNodes("P", parameters);
		}

		public override void listVariableNodes()
		{
			listNodes("V", variables);
		}

		private static void listNodes(string kind, com.fenvovio.jgl.HashSet nodes)
		{
			ForwardIterator ni = nodes.start();
			while (!ni.atEnd())
			{
				listNode(kind, 0, ni.get());
				ni.advance();
			}
		}

		private static void listNode(string kind, int reference, object node)
		{
			com.renvonix.utils.ApplicationContext.logVerbose(kind + " node " + reference + ": " + node);
		}

		public override bool modifyBSplineGeometry(ReferenceBSplineCurveUV refBSpline, BSplineCurveUV bspline)
		{
			return modifyBSplineGeometry(refBSpline, bspline, IDCM2Constants.DCM_BS_RIGIDITY_FLEXIBLE);
		}

		/// <summary>The spline keeps its old definition when the solver refuses the new one.</summary>
		public override bool modifyBSplineGeometry(ReferenceBSplineCurveUV refBSpline, BSplineCurveUV bspline, int rigidity)
		{
			ApplicationBSplineCurveUV geometry = (ApplicationBSplineCurveUV)geometryOf(refBSpline);
			System.Array knots = bspline.getKnotVector();
			System.Array controlPoints = bspline.getControlPoints();
			System.Array weights = bspline.getWeights();
			int status = system.updateSpline(wrap(geometry), bspline.getControlPolygonSize(), bspline.getDegree(), bspline.getPeriodic() ? 1 : 0, bspline.getRational() ? 1 : 0, rigidity, ref knots, ref controlPoints, ref weights);
			if (status != BSPLINE_STATUS_SUCCESS)
			{
				return false;
			}
			geometry.setBSpline(bspline);
			makeDirty();
			return true;
		}

		public override bool modifyBSplineGeometry(ReferenceBSplineCurveUV refBSpline, double parameter, VectorUV slope)
		{
			int status = system.updateSplineSlope(wrap(geometryOf(refBSpline)), parameter, slope.u, slope.v);
			if (status == BSPLINE_STATUS_SUCCESS)
			{
				makeDirty();
			}
			return status == BSPLINE_STATUS_SUCCESS;
		}

		public override bool modifyBsplineRigidity(ReferenceBSplineCurveUV refBSpline, int rigidity)
		{
			int status = system.updateSplineRigidity(wrap(geometryOf(refBSpline)), rigidity);
			if (status == BSPLINE_STATUS_SUCCESS)
			{
				makeDirty();
			}
			return status == BSPLINE_STATUS_SUCCESS;
		}

		public override ConstraintAngleUV newAngleConstraint(AngleUV angle, int angleStatus)
		{
			return new DCMConstraintAngleUV(this, angle, angleStatus);
		}

		public override ConstraintPairUV newCoincidentConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_COINCIDENT, 0.0);
		}

		public override ConstraintPairUV newCoincidentConstraint(ReferenceFigureUV refFigure1, object helpData1, ReferenceFigureUV refFigure2, object helpData2)
		{
			return newPair(IDCM2Constants.DCM_COINCIDENT, refFigure1, helpData1, refFigure2, helpData2);
		}

		/// <summary>The help data is given before the pair goes into the solver with both figures.</summary>
		private ConstraintPairUV newPair(int type, ReferenceFigureUV refFigure1, object helpData1, ReferenceFigureUV refFigure2, object helpData2)
		{
			DCMConstraintPairUV pair = new DCMConstraintPairUV(this, type, 0.0);
			pair.setHelpData(refFigure1, helpData1, refFigure2, helpData2);
			pair.constrain(refFigure1, refFigure2);
			return pair;
		}

		public override ConstraintCollinearUV newCollinearConstraint()
		{
			return new DCMConstraintCollinearUV(this);
		}

		public override ConstraintPairUV newConcentricConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_CONCENTRIC, 0.0);
		}

		public override ConstraintDependenceUV newDependenceConstraint()
		{
			return new DCMConstraintDependenceUV(this);
		}

		public override ConstraintCircularUV newDiameterConstraint(double diameter)
		{
			return new DCMConstraintDiameterUV(this, diameter);
		}

		public override ConstraintDistanceUV newDistanceConstraint(double distance)
		{
			return new DCMConstraintDistanceUV(this, distance);
		}

		public override ConstraintEllipticalMajorRadiusUV newEllipticalMajorRadiusConstraint(double radius)
		{
			return new DCMConstraintEllipticalMajorRadiusUV(this, radius);
		}

		public override ConstraintEllipticalMinorRadiusUV newEllipticalMinorRadiusConstraint(double radius)
		{
			return new DCMConstraintEllipticalMinorRadiusUV(this, radius);
		}

		public override ConstraintEqualDistanceUV newEqualDistanceConstraint(int figuresType)
		{
			return new DCMConstraintEqualDistanceUV(this, figuresType);
		}

		public override ConstraintPairUV newEqualRadiusConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_EQUAL_RADIUS, 0.0);
		}

		public override ConstraintDistanceUV newFixedDirectionDistanceConstraint(double distance, VectorUV direction)
		{
			return new DCMConstraintDistanceUV(this, distance, direction, IDCM2Constants.DCM_FIXED_DIRECTION);
		}

		public override ConstraintIntersectionUV newIntersectionConstraint()
		{
			return new DCMConstraintIntersectionUV(this);
		}

		public override ConstraintMidPointUV newMidPointConstraint()
		{
			return new DCMConstraintMidPointUV(this);
		}

		public override ConstraintPairUV newNormalConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_NORMAL, 0.0);
		}

		public override ConstraintPairUV newNormalConstraint(ReferenceFigureUV refFigure1, object helpData1, ReferenceFigureUV refFigure2, object helpData2)
		{
			return newPair(IDCM2Constants.DCM_NORMAL, refFigure1, helpData1, refFigure2, helpData2);
		}

		public override ConstraintPairUV newParallelConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_PARALLEL, 0.0);
		}

		public override ConstraintPatternUV newPatternConstraint(double distance)
		{
			return new DCMConstraintPatternUV(this, distance);
		}

		/// <summary>A copy of the figure in this context, for a pattern instance.</summary>
		public override ReferenceFigureUV newPatternReferenceFigure(ReferenceFigureUV figure)
		{
			return figure.copy(this);
		}

		public override ConstraintPairUV newPerpendicularConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_PERPENDICULAR, 0.0);
		}

		public override ConstraintCircularUV newRadiusConstraint(double radius)
		{
			return new DCMConstraintRadiusUV(this, radius);
		}

		public override ReferenceAxisUV newReferenceAxis(PointUV start, PointUV end)
		{
			return new DCMReferenceAxisUV(this, new AxisUV(start, end));
		}

		public override ReferenceAxisUV newReferenceAxis(AxisUV axis)
		{
			return new DCMReferenceAxisUV(this, axis);
		}

		public override ReferenceBSplineCurveUV newReferenceBSpline(BSplineCurveUV curve)
		{
			return new DCMReferenceBSplineCurveUV(this, curve);
		}

		public override ReferenceCircleUV newReferenceCircle(PointUV center, PointUV radius)
		{
			return new DCMReferenceCircleUV(this, new CircleUV(center, radius));
		}

		public override ReferenceCircleUV newReferenceCircle(CircularFigureUV circular)
		{
			return new DCMReferenceCircleUV(this, circular);
		}

		public override ReferenceEllipseUV newReferenceEllipse(PointUV center, PointUV majorRadius, PointUV minorRadius)
		{
			return new DCMReferenceEllipseUV(this, new EllipseUV(center, majorRadius, minorRadius));
		}

		public override ReferenceEllipseUV newReferenceEllipse(EllipticalFigureUV elliptical)
		{
			return new DCMReferenceEllipseUV(this, elliptical);
		}

		public override ReferencePointUV newReferencePoint(PointUV point)
		{
			return new DCMReferencePointUV(this, point);
		}

		public override ReferenceSetUV newReferenceSet()
		{
			return new DCMReferenceSetUV(this);
		}

		public override ConstraintSymmetryUV newSymmetryConstraint()
		{
			return new DCMConstraintSymmetryUV(this);
		}

		public override ConstraintPairUV newTangentConstraint()
		{
			return new DCMConstraintPairUV(this, IDCM2Constants.DCM_TANGENT, 0.0);
		}

		public override ConstraintPairUV newTangentConstraint(ReferenceFigureUV refFigure1, object helpData1, ReferenceFigureUV refFigure2, object helpData2)
		{
			return newPair(IDCM2Constants.DCM_TANGENT, refFigure1, helpData1, refFigure2, helpData2);
		}

		public override Variable newVariable(double initialValue)
		{
			return new ApplicationVariableUV(this, initialValue);
		}

		public override Variable newIntegerVariable(double initialValue)
		{
			return new ApplicationVariableUV(this, initialValue, true);
		}

		/// <summary>
		/// Rebuilds the solver model from existing objects: the figures first, then the
		/// constraints, once every figure they refer to is back.
		/// </summary>
		public override void reApplyAll(Container refFigures, Container constraints)
		{
			ForwardIterator fi = refFigures.start();
			while (!fi.atEnd())
			{
				((ReferenceFigureUV)fi.get()).reApply(this);
				fi.advance();
			}
			ForwardIterator ci = constraints.start();
			while (!ci.atEnd())
			{
				((ConstraintUV)ci.get()).reApply(this);
				ci.advance();
			}
		}

		public override void reEvaluateALL(int calcStatus)
		{
			reEvaluateALL(null, calcStatus, IDCM2Constants.DCM_STANDARD_SOLVE);
		}

		public override void reEvaluateALL(IReferenceGeometryList softReferenceList, int calcStatus, int sovingMode)
		{
			system.reEvaluate((IApplicationGeometryList)softReferenceList, calcStatus != 0, sovingMode);
			computeConstraintBalance();
		}

		/// <summary>Figures that never went into the solver are ignored.</summary>
		public override void removeReferenceFigure(ReferenceFigureUV figure)
		{
			ApplicationGeometryUV geometry = geometryOf(figure);
			if (geometry.getReference() != 0)
			{
				system.eraseGeometryNode(wrap(geometry));
				forgetFigure(figure);
				computeConstraintBalance();
			}
		}

		public override void reset()
		{
			system.reset();
		}

		public override void setOption(int option)
		{
			system.setOption(option);
		}

		/// <summary>
		/// The constraints on the old figure are moved to the new one, and the old figure leaves
		/// the solver.
		/// </summary>
		public override void switchReferenceFigure(ReferenceFigureUV oldRef, ReferenceFigureUV newRef)
		{
			Sequence moved = findConstraints(oldRef);
			if (moved != null)
			{
				ForwardIterator ci = moved.start();
				while (!ci.atEnd())
				{
					ConstraintUV constraint = (ConstraintUV)ci.get();
					Sequence refFigures = constraint.getReferenceFigures();
					constraint.remove();
					Sequence replaced = new com.fenvovio.jgl.Array();
					ForwardIterator fi = refFigures.start();
					while (!fi.atEnd())
					{
						replaced.add(fi.get() == oldRef ? newRef : fi.get());
						fi.advance();
					}
					constraint.constrain(replaced);
					ci.advance();
				}
			}
			removeReferenceFigure(oldRef);
			makeDirty();
		}

		/// <summary>
		/// Nested finally blocks make sure the figures are unfixed and the solver is terminated even
		/// if removing a constraint throws.
		/// </summary>
		public override void terminate()
		{
			try
			{
				Sequence all = getConstraints();
				ForwardIterator ci = all.start();
				while (!ci.atEnd())
				{
					((ConstraintUV)ci.get()).remove();
					ci.advance();
				}
			}
			finally
			{
				try
				{
					unfixAll();
				}
				finally
				{
					system.terminate();
				}
			}
		}

		public override void undoEvaluation(int undoMode)
		{
			system.undoEvaluation(undoMode);
			computeConstraintBalance();
		}

		public override void writeDebugFile(string pFilename)
		{
			system.writeDebugFile(pFilename);
		}

		public override bool writeJournal(string pFilename)
		{
			return system.writeJournal(pFilename, IDCM2Constants.DCM_JOU_OPT_ON);
		}

		public virtual void rememberConstraint(ConstraintUV constraint)
		{
			constraints.add(constraint);
			makeDirty();
		}

		public virtual void forgetConstraint(ConstraintUV constraint)
		{
			constraints.remove(constraint);
		}

		public virtual void rememberFigure(ReferenceFigureUV figure)
		{
			figures.add(figure);
			makeDirty();
		}

		public virtual void forgetFigure(ReferenceFigureUV figure)
		{
			figures.remove(figure);
		}

		public virtual void rememberParameter(ApplicationParameterUV parameter)
		{
			parameters.add(parameter);
			makeDirty();
		}

		public virtual void forgetParameter(ApplicationParameterUV parameter)
		{
			parameters.remove(parameter);
			makeDirty();
		}

		public virtual void rememberVariable(ApplicationVariableUV variable)
		{
			variables.add(variable);
			makeDirty();
		}

		public virtual void forgetVariable(ApplicationVariableUV variable)
		{
			variables.remove(variable);
			makeDirty();
		}

		public virtual void rememberEquation(ApplicationEquationUV equation)
		{
			equations.add(equation);
			makeDirty();
		}

		public virtual void forgetEquation(ApplicationEquationUV equation)
		{
			equations.remove(equation);
			makeDirty();
		}

		public virtual void invalidInvocation()
		{
			throw new com.renvonix.executive.locale.LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}
	}
}
