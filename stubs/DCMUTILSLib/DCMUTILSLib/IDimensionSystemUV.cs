// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: a 2D dimension system of the solver.
namespace DCMUTILSLib
{
	public interface IDimensionSystemUV
	{
		void fix(IApplicationGeometryUV geometry);
		void moveToSet(IApplicationGeometryUV geometry, IApplicationGeometryUV set);
		void addDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB);
		void addRadiusDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometry);
		void addSpecialDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, IApplicationGeometryUV geometryC, IApplicationGeometryUV geometryD);
		void eraseDimensionNode(IApplicationDimensionUV dimension);
		void eraseRadiusDimensionNode(IApplicationDimensionUV dimension);
		int getDimensionNodeStatus(IApplicationDimensionUV dimension);
		int getRadiusDimensionNodeStatus(IApplicationDimensionUV dimension);
		void addParameterNode(IApplicationParameterUV parameter, IApplicationGeometryUV geometry, IApplicationDimensionUV dimension);
		void eraseParameterNode(IApplicationParameterUV parameter);
		void fixParameter(IApplicationParameterUV parameter);
		void addEquationNode(IApplicationEquationUV equation);
		void eraseEquationNode(IApplicationEquationUV equation);
		int getEquationNodeStatus(IApplicationEquationUV equation);
		void addSimpleVariableNode(IApplicationVariableUV variable);
		void eraseVariableNode(IApplicationVariableUV variable);
		double getVariableValue(IApplicationVariableUV variable);
		void addVariableToLinearEquation(double coefficient, IApplicationEquationUV equation, IApplicationVariableUV variable);
		void addVariableToNonLinearEquation(ref int variableReference, IApplicationEquationUV equation, IApplicationVariableUV variable);
		int getSplineDerivatives(IApplicationGeometryUV spline, double parameter, int numDerivatives, int side, ref System.Array derivatives);
		int addSplineFromInterpolationPoints(IApplicationGeometryUV spline, int count, int degree, int periodicity, int rationality, int rigidity, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array weights, ref System.Array durations);
		int enquireSplineProperties(IApplicationGeometryUV spline, ref int controlPointCount, ref int degree, ref int rationality, ref int periodicity, ref int knotCount);
		int enquireSplineData(IApplicationGeometryUV spline, int controlPointCount, int startIndex, int endIndex, int degree, int rationality, int periodicity, int knotCount, ref System.Array weights, ref System.Array controlPoints, ref System.Array knots, ref System.Array ids);
	}
}
