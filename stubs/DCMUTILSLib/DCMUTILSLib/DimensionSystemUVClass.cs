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

		private static int referenceOf(IApplicationGeometryUV geometry)
		{
			return geometry == null ? 0 : geometry.getReference();
		}
	}
}
