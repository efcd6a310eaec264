// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: a 2D dimension system. It keeps the nodes
// that the application adds and hands each its reference, but solves nothing: geometry stays where the
// application put it, variables keep their start values, statuses are "unknown" (0) and splines are
// refused (status 1).
namespace DCMUTILSLib
{
	public class DimensionSystemUVClass : IDimensionSystemUV
	{
		private const int NOT_SUPPORTED = 1;
		private readonly NodeTable nodes = new NodeTable();

		public void fix(IApplicationGeometryUV geometry) { }
		public void moveToSet(IApplicationGeometryUV geometry, IApplicationGeometryUV set) { }

		public void addDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometryA), referenceOf(geometryB)));
		}

		public void addRadiusDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometry)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometry)));
		}

		public void addSpecialDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, IApplicationGeometryUV geometryC, IApplicationGeometryUV geometryD)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometryA), referenceOf(geometryB), referenceOf(geometryC), referenceOf(geometryD)));
		}

		public void eraseDimensionNode(IApplicationDimensionUV dimension) { nodes.remove(dimension.getReference()); }
		public void eraseRadiusDimensionNode(IApplicationDimensionUV dimension) { nodes.remove(dimension.getReference()); }
		public int getDimensionNodeStatus(IApplicationDimensionUV dimension) { return 0; }
		public int getRadiusDimensionNodeStatus(IApplicationDimensionUV dimension) { return 0; }

		public void addParameterNode(IApplicationParameterUV parameter, IApplicationGeometryUV geometry, IApplicationDimensionUV dimension)
		{
			parameter.setReference(nodes.add(parameter, referenceOf(geometry), dimension == null ? 0 : dimension.getReference()));
		}

		public void eraseParameterNode(IApplicationParameterUV parameter) { nodes.remove(parameter.getReference()); }
		public void fixParameter(IApplicationParameterUV parameter) { }

		public void addEquationNode(IApplicationEquationUV equation) { equation.setReference(nodes.add(equation)); }
		public void eraseEquationNode(IApplicationEquationUV equation) { nodes.remove(equation.getReference()); }
		public int getEquationNodeStatus(IApplicationEquationUV equation) { return 0; }

		public void addSimpleVariableNode(IApplicationVariableUV variable) { variable.setReference(nodes.add(variable)); }
		public void eraseVariableNode(IApplicationVariableUV variable) { nodes.remove(variable.getReference()); }
		public double getVariableValue(IApplicationVariableUV variable) { return variable.getStartValue(); }

		public void addVariableToLinearEquation(double coefficient, IApplicationEquationUV equation, IApplicationVariableUV variable) { }

		public void addVariableToNonLinearEquation(ref int variableReference, IApplicationEquationUV equation, IApplicationVariableUV variable)
		{
			variableReference = variable.getReference();
		}

		public int getSplineDerivatives(IApplicationGeometryUV spline, double parameter, int numDerivatives, int side, ref System.Array derivatives) { return NOT_SUPPORTED; }
		public int addSplineFromInterpolationPoints(IApplicationGeometryUV spline, int count, int degree, int periodicity, int rationality, int rigidity, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array weights, ref System.Array durations) { return NOT_SUPPORTED; }
		public int enquireSplineProperties(IApplicationGeometryUV spline, ref int controlPointCount, ref int degree, ref int rationality, ref int periodicity, ref int knotCount) { return NOT_SUPPORTED; }
		public int enquireSplineData(IApplicationGeometryUV spline, int controlPointCount, int startIndex, int endIndex, int degree, int rationality, int periodicity, int knotCount, ref System.Array weights, ref System.Array controlPoints, ref System.Array knots, ref System.Array ids) { return NOT_SUPPORTED; }

		private readonly System.Collections.Generic.Dictionary<int, IApplicationGeometryUV> sets = new System.Collections.Generic.Dictionary<int, IApplicationGeometryUV>();
		private readonly System.Collections.Generic.Dictionary<IApplicationGeometryList, System.Collections.Generic.List<IApplicationGeometryUV>> lists = new System.Collections.Generic.Dictionary<IApplicationGeometryList, System.Collections.Generic.List<IApplicationGeometryUV>>();

		public void initialize() { }
		public void terminate() { }

		public void reset()
		{
			sets.Clear();
			lists.Clear();
		}

		public void setResolution(double linear, double size) { }
		public void setOption(int option) { }
		public void addGeometryNode(IApplicationGeometryUV geometry) { geometry.setReference(nodes.add(geometry)); }

		public void eraseGeometryNode(IApplicationGeometryUV geometry)
		{
			nodes.remove(geometry.getReference());
			sets.Remove(geometry.getReference());
		}

		public int getGeometryNodeStatus(IApplicationGeometryUV geometry) { return 0; }

		public IApplicationGeometryUV getSetForGeometry(IApplicationGeometryUV geometry)
		{
			IApplicationGeometryUV set;
			sets.TryGetValue(geometry.getReference(), out set);
			return set;
		}

		public int check(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, IApplicationGeometryUV geometryC, IApplicationGeometryUV geometryD) { return 0; }
		public int checkDirectedDistance(IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, double directionU, double directionV) { return 0; }
		public bool changeChirality(IApplicationDimensionUV dimension) { return false; }
		public System.Array getDimensionsForGeometry(IApplicationGeometryUV geometry) { return nodes.linkedTo(geometry.getReference()); }
		public System.Array getGeometriesForDimension(IApplicationDimensionUV dimension) { return nodes.linksOf(dimension.getReference()); }

		/// <summary>The geometries that share a dimension with the given one.</summary>
		public System.Array getGeometriesForGeometry(IApplicationGeometryUV geometry)
		{
			System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();
			foreach (int dimension in nodes.linkedTo(geometry.getReference()))
				foreach (int other in nodes.linksOf(dimension))
					if (other != geometry.getReference() && !result.Contains(other))
						result.Add(other);
			return result.ToArray();
		}

		public void addGeometryList(IApplicationGeometryList list, IApplicationGeometryUV geometry)
		{
			System.Collections.Generic.List<IApplicationGeometryUV> members;
			if (!lists.TryGetValue(list, out members))
				lists[list] = members = new System.Collections.Generic.List<IApplicationGeometryUV>();
			members.Add(geometry);
		}

		public void removeGeometryList(IApplicationGeometryList list) { lists.Remove(list); }
		public void evaluate(IApplicationGeometryList list, int solvingMode) { }
		public bool reEvaluate(IApplicationGeometryList list, bool status, int solvingMode) { return true; }
		public void undoEvaluation(int undoMode) { }
		public void dynamicEvaluateDrag1(IApplicationGeometryUV geometry, double m00, double m01, double m10, double m11, double m20, double m21, int dragTransformType, int dragOptionType, ref int constraintIssue) { constraintIssue = 0; }

		/// <summary>Nothing is solved, so every geometry's transform is the identity.</summary>
		public void transform(IApplicationGeometryUV geometry, ref double m00, ref double m01, ref double m10, ref double m11, ref double m20, ref double m21)
		{
			m00 = m11 = 1.0;
			m01 = m10 = m20 = m21 = 0.0;
		}

		public int getConstraintBalance(ref int dofs, ref int constraints, ref int rigidBody)
		{
			dofs = constraints = rigidBody = 0;
			return 0;
		}

		public int getUnderdefinedStatus(IApplicationGeometryUV geometry) { return 0; }
		public void addAutoDimensionOption(int geometryType1, int geometryType2, int dimensionType, int maskOption, ref System.Array geometries1, ref System.Array geometries2, double directionU, double directionV) { }

		/// <summary>Nothing is solved, so no dimension is proposed to the manager.</summary>
		public int autoDimension(IApplicationAutoDimManagerUV manager) { return 0; }

		public int addSpline(IApplicationGeometryUV spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights) { return NOT_SUPPORTED; }
		public int updateSpline(IApplicationGeometryUV spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights) { return NOT_SUPPORTED; }
		public int updateSplineRigidity(IApplicationGeometryUV spline, int rigidity) { return NOT_SUPPORTED; }
		public int updateSplineSlope(IApplicationGeometryUV spline, double parameter, double slopeU, double slopeV) { return NOT_SUPPORTED; }
		public void writeDebugFile(string fileName) { }
		public bool writeJournal(string fileName, int options) { return false; }

		private static int referenceOf(IApplicationGeometryUV geometry)
		{
			return geometry == null ? 0 : geometry.getReference();
		}
	}
}
