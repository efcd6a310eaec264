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
		void initialize();
		void reset();
		void terminate();
		void setResolution(double linear, double size);
		void setOption(int option);
		void addGeometryNode(IApplicationGeometryUV geometry);
		void eraseGeometryNode(IApplicationGeometryUV geometry);
		int getGeometryNodeStatus(IApplicationGeometryUV geometry);
		IApplicationGeometryUV getSetForGeometry(IApplicationGeometryUV geometry);
		int check(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, IApplicationGeometryUV geometryC, IApplicationGeometryUV geometryD);
		int checkDirectedDistance(IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, double directionU, double directionV);
		bool changeChirality(IApplicationDimensionUV dimension);
		System.Array getDimensionsForGeometry(IApplicationGeometryUV geometry);
		System.Array getGeometriesForDimension(IApplicationDimensionUV dimension);
		System.Array getGeometriesForGeometry(IApplicationGeometryUV geometry);
		void addGeometryList(IApplicationGeometryList list, IApplicationGeometryUV geometry);
		void removeGeometryList(IApplicationGeometryList list);
		void evaluate(IApplicationGeometryList list, int solvingMode);
		bool reEvaluate(IApplicationGeometryList list, bool status, int solvingMode);
		void undoEvaluation(int undoMode);
		void dynamicEvaluateDrag1(IApplicationGeometryUV geometry, double m00, double m01, double m10, double m11, double m20, double m21, int dragTransformType, int dragOptionType, ref int constraintIssue);
		void transform(IApplicationGeometryUV geometry, ref double m00, ref double m01, ref double m10, ref double m11, ref double m20, ref double m21);
		int getConstraintBalance(ref int dofs, ref int constraints, ref int rigidBody);
		int getUnderdefinedStatus(IApplicationGeometryUV geometry);
		void addAutoDimensionOption(int geometryType1, int geometryType2, int dimensionType, int maskOption, ref System.Array geometries1, ref System.Array geometries2, double directionU, double directionV);
		int autoDimension(IApplicationAutoDimManagerUV manager);
		int addSpline(IApplicationGeometryUV spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights);
		int updateSpline(IApplicationGeometryUV spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights);
		int updateSplineRigidity(IApplicationGeometryUV spline, int rigidity);
		int updateSplineSlope(IApplicationGeometryUV spline, double parameter, double slopeU, double slopeV);
		void writeDebugFile(string fileName);
		bool writeJournal(string fileName, int options);
	}
}
