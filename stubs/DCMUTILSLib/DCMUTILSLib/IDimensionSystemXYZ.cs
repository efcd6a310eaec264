// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: a 3D dimension system of the solver.
namespace DCMUTILSLib
{
	public interface IDimensionSystemXYZ
	{
		void initialize();
		void reset();
		void terminate();
		void setResolution(double linear, double size);
		void getResolution(ref double linear, ref double size);
		void addGeometryNode(IApplicationGeometryXYZ geometry);
		void eraseGeometryNode(IApplicationGeometryXYZ geometry);
		int getGeometryNodeStatus(IApplicationGeometryXYZ geometry);
		int getGeometryType(IApplicationGeometryXYZ geometry);
		IApplicationGeometryXYZ getApplicationPointerOfGeometry(ref int reference);
		IApplicationDimensionXYZ getApplicationPointerOfDimension(ref int reference);
		void fix(IApplicationGeometryXYZ geometry);
		void moveToSet(IApplicationGeometryXYZ geometry, IApplicationGeometryXYZ set);
		IApplicationGeometryXYZ getSetForGeometry(IApplicationGeometryXYZ geometry);
		int getTransformGroup(IApplicationGeometryXYZ geometry);
		void addDimensionNode(IApplicationDimensionXYZ dimension, IApplicationGeometryXYZ geometryA, IApplicationGeometryXYZ geometryB);
		void addRadiusDimensionNode(IApplicationDimensionXYZ dimension, IApplicationGeometryXYZ geometry);
		void eraseDimensionNode(IApplicationDimensionXYZ dimension);
		void eraseRadiusDimensionNode(IApplicationDimensionXYZ dimension);
		int getDimensionNodeStatus(IApplicationDimensionXYZ dimension);
		int getRadiusDimensionNodeStatus(IApplicationDimensionXYZ dimension);
		int check(IApplicationDimensionXYZ dimension, IApplicationGeometryXYZ geometryA, IApplicationGeometryXYZ geometryB);
		System.Array getDimensionsForGeometry(IApplicationGeometryXYZ geometry);
		System.Array getGeometriesForDimension(IApplicationDimensionXYZ dimension);
		System.Array getGeometriesForGeometry(IApplicationGeometryXYZ geometry);
		void addParameterNode(IApplicationParameterXYZ parameter, IApplicationGeometryXYZ geometry, IApplicationDimensionXYZ dimension);
		void eraseParameterNode(IApplicationParameterXYZ parameter);
		void fixParameter(IApplicationParameterXYZ parameter);
		void addGeometryList(IApplicationGeometryList list, IApplicationGeometryXYZ geometry);
		void removeGeometryList(IApplicationGeometryList list);
		void evaluate(IApplicationGeometryList list, int solvingMode);
		bool reEvaluate(IApplicationGeometryList list, bool status, int solvingMode);
		void undoEvaluation(int undoMode);
		void dynamicEvaluateDrag(IApplicationGeometryList list, double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22, double m30, double m31, double m32, int solvingMode, int dragMode, int options, ref int constraintIssue);
		void dynamicEvaluateDrag1(IApplicationGeometryXYZ geometry, double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22, double m30, double m31, double m32, int solvingMode, int dragMode, int options, ref int constraintIssue);
		void dynamicEvaluateRayDrag(IApplicationGeometryXYZ geometry, double x, double y, double z, double dx, double dy, double dz, int moveMode, int dragMode, ref int constraintIssue);
		void dynamicEvaluateRayDragMultiple(IApplicationGeometryList list, double x, double y, double z, double dx, double dy, double dz, int moveMode, int dragMode, ref int constraintIssue);
		void transform(IApplicationGeometryXYZ geometry, ref double m00, ref double m01, ref double m02, ref double m03, ref double m10, ref double m11, ref double m12, ref double m13, ref double m20, ref double m21, ref double m22, ref double m23, ref double m30, ref double m31, ref double m32, ref double m33, ref double resolution, ref double size);
		int getConstraintBalance(ref int dofs, ref int constraints, ref int rigidBody);
		int getUnderdefinedStatus(IApplicationGeometryXYZ geometry);
		int getUnderdefinedDOF(IApplicationGeometryXYZ geometry, ref int dof1, ref int dof2, ref int dof3, ref int dof4,
			ref int point1Code, ref double point1X, ref double point1Y, ref double point1Z, ref int point2Code, ref double point2X, ref double point2Y, ref double point2Z,
			ref int direction1Code, ref double direction1X, ref double direction1Y, ref double direction1Z, ref int direction2Code, ref double direction2X, ref double direction2Y, ref double direction2Z,
			ref int direction3Code, ref double direction3X, ref double direction3Y, ref double direction3Z, ref int direction4Code, ref double direction4X, ref double direction4Y, ref double direction4Z);
		int getSplineDerivatives(IApplicationGeometryXYZ spline, double parameter, int numDerivatives, int side, ref System.Array derivatives);
		int addSpline(IApplicationGeometryXYZ spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights, ref System.Array controlHandles);
		int updateSpline(IApplicationGeometryXYZ spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights, ref System.Array controlHandles);
		int addSplineFromInterpolationPoints(IApplicationGeometryXYZ spline, int count, int degree, int periodicity, int rationality, int rigidity, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array handles, ref System.Array weights, ref System.Array durations);
		int updateSplineInterpolatingConditions(IApplicationGeometryXYZ spline, int dataMask, int count, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array handles, ref System.Array weights, ref System.Array durations);
		int enquireSplineProperties(IApplicationGeometryXYZ spline, ref int controlPointCount, ref int degree, ref int periodicity, ref int rationality, ref int rigidity);
		int enquireSplineData(IApplicationGeometryXYZ spline, int controlPointCount, int startIndex, int endIndex, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights, ref System.Array controlHandles);
		int enquireSplineInterpolationProperties(IApplicationGeometryXYZ spline, ref int count, ref int degree, ref int periodicity, ref int rationality, ref int rigidity);
		int enquireSplineInterpolationData(IApplicationGeometryXYZ spline, int count, int startIndex, int endIndex, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array handles, ref System.Array weights, ref System.Array durations);
		void writeDebugFile(string fileName);
		bool writeJournal(string fileName, int options);
	}
}
