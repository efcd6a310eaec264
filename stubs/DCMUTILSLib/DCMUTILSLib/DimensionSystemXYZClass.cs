// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: a 3D dimension system. It keeps the nodes,
// sets and geometry lists that the application adds and hands each node its reference, but solves
// nothing: geometry stays where the application put it (transforms are the identity), statuses are
// "unknown" (0) and splines are refused (status 1).
using System.Collections.Generic;

namespace DCMUTILSLib
{
	public class DimensionSystemXYZClass : IDimensionSystemXYZ
	{
		private const int NOT_SUPPORTED = 1;
		private readonly NodeTable nodes = new NodeTable();
		private readonly Dictionary<int, IApplicationGeometryXYZ> sets = new Dictionary<int, IApplicationGeometryXYZ>();
		private readonly Dictionary<IApplicationGeometryList, List<IApplicationGeometryXYZ>> lists = new Dictionary<IApplicationGeometryList, List<IApplicationGeometryXYZ>>();
		private double linearResolution = 1e-8;
		private double size = 1000.0;

		public void initialize() { }
		public void terminate() { }

		public void reset()
		{
			sets.Clear();
			lists.Clear();
		}

		public void setResolution(double linear, double size)
		{
			this.linearResolution = linear;
			this.size = size;
		}

		public void getResolution(ref double linear, ref double size)
		{
			linear = this.linearResolution;
			size = this.size;
		}

		public void addGeometryNode(IApplicationGeometryXYZ geometry) { geometry.setReference(nodes.add(geometry)); }

		public void eraseGeometryNode(IApplicationGeometryXYZ geometry)
		{
			nodes.remove(geometry.getReference());
			sets.Remove(geometry.getReference());
		}

		public int getGeometryNodeStatus(IApplicationGeometryXYZ geometry) { return 0; }
		public int getGeometryType(IApplicationGeometryXYZ geometry) { return geometry.getType(); }
		public IApplicationGeometryXYZ getApplicationPointerOfGeometry(ref int reference) { return nodes.get(reference) as IApplicationGeometryXYZ; }
		public IApplicationDimensionXYZ getApplicationPointerOfDimension(ref int reference) { return nodes.get(reference) as IApplicationDimensionXYZ; }
		public void fix(IApplicationGeometryXYZ geometry) { }

		public void moveToSet(IApplicationGeometryXYZ geometry, IApplicationGeometryXYZ set)
		{
			if (set == null)
				sets.Remove(geometry.getReference());
			else
				sets[geometry.getReference()] = set;
		}

		public IApplicationGeometryXYZ getSetForGeometry(IApplicationGeometryXYZ geometry)
		{
			IApplicationGeometryXYZ set;
			sets.TryGetValue(geometry.getReference(), out set);
			return set;
		}

		public int getTransformGroup(IApplicationGeometryXYZ geometry) { return 0; }

		public void addDimensionNode(IApplicationDimensionXYZ dimension, IApplicationGeometryXYZ geometryA, IApplicationGeometryXYZ geometryB)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometryA), referenceOf(geometryB)));
		}

		public void addRadiusDimensionNode(IApplicationDimensionXYZ dimension, IApplicationGeometryXYZ geometry)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometry)));
		}

		public void eraseDimensionNode(IApplicationDimensionXYZ dimension) { nodes.remove(dimension.getReference()); }
		public void eraseRadiusDimensionNode(IApplicationDimensionXYZ dimension) { nodes.remove(dimension.getReference()); }
		public int getDimensionNodeStatus(IApplicationDimensionXYZ dimension) { return 0; }
		public int getRadiusDimensionNodeStatus(IApplicationDimensionXYZ dimension) { return 0; }
		public int check(IApplicationDimensionXYZ dimension, IApplicationGeometryXYZ geometryA, IApplicationGeometryXYZ geometryB) { return 0; }

		public System.Array getDimensionsForGeometry(IApplicationGeometryXYZ geometry) { return nodes.linkedTo(geometry.getReference()); }
		public System.Array getGeometriesForDimension(IApplicationDimensionXYZ dimension) { return nodes.linksOf(dimension.getReference()); }

		/// <summary>The geometries that share a dimension with the given one.</summary>
		public System.Array getGeometriesForGeometry(IApplicationGeometryXYZ geometry)
		{
			List<int> result = new List<int>();
			foreach (int dimension in nodes.linkedTo(geometry.getReference()))
				foreach (int other in nodes.linksOf(dimension))
					if (other != geometry.getReference() && !result.Contains(other))
						result.Add(other);
			return result.ToArray();
		}

		public void addParameterNode(IApplicationParameterXYZ parameter, IApplicationGeometryXYZ geometry, IApplicationDimensionXYZ dimension)
		{
			parameter.setReference(nodes.add(parameter, referenceOf(geometry), dimension == null ? 0 : dimension.getReference()));
		}

		public void eraseParameterNode(IApplicationParameterXYZ parameter) { nodes.remove(parameter.getReference()); }
		public void fixParameter(IApplicationParameterXYZ parameter) { }

		public void addGeometryList(IApplicationGeometryList list, IApplicationGeometryXYZ geometry)
		{
			List<IApplicationGeometryXYZ> members;
			if (!lists.TryGetValue(list, out members))
				lists[list] = members = new List<IApplicationGeometryXYZ>();
			members.Add(geometry);
		}

		public void removeGeometryList(IApplicationGeometryList list) { lists.Remove(list); }
		public void evaluate(IApplicationGeometryList list, int solvingMode) { }
		public bool reEvaluate(IApplicationGeometryList list, bool status, int solvingMode) { return true; }
		public void undoEvaluation(int undoMode) { }
		public void dynamicEvaluateDrag(IApplicationGeometryList list, double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22, double m30, double m31, double m32, int solvingMode, int dragMode, int options, ref int constraintIssue) { }
		public void dynamicEvaluateDrag1(IApplicationGeometryXYZ geometry, double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22, double m30, double m31, double m32, int solvingMode, int dragMode, int options, ref int constraintIssue) { }
		public void dynamicEvaluateRayDrag(IApplicationGeometryXYZ geometry, double x, double y, double z, double dx, double dy, double dz, int moveMode, int dragMode, ref int constraintIssue) { }
		public void dynamicEvaluateRayDragMultiple(IApplicationGeometryList list, double x, double y, double z, double dx, double dy, double dz, int moveMode, int dragMode, ref int constraintIssue) { }

		/// <summary>Nothing is solved, so every geometry's transform is the identity.</summary>
		public void transform(IApplicationGeometryXYZ geometry, ref double m00, ref double m01, ref double m02, ref double m03, ref double m10, ref double m11, ref double m12, ref double m13, ref double m20, ref double m21, ref double m22, ref double m23, ref double m30, ref double m31, ref double m32, ref double m33, ref double resolution, ref double size)
		{
			m00 = m11 = m22 = m33 = 1.0;
			m01 = m02 = m03 = m10 = m12 = m13 = m20 = m21 = m23 = m30 = m31 = m32 = 0.0;
			resolution = this.linearResolution;
			size = this.size;
		}

		public int getConstraintBalance(ref int dofs, ref int constraints, ref int rigidBody)
		{
			dofs = constraints = rigidBody = 0;
			return 0;
		}

		public int getUnderdefinedStatus(IApplicationGeometryXYZ geometry) { return 0; }

		public int getUnderdefinedDOF(IApplicationGeometryXYZ geometry, ref int dof1, ref int dof2, ref int dof3, ref int dof4,
			ref int point1Code, ref double point1X, ref double point1Y, ref double point1Z, ref int point2Code, ref double point2X, ref double point2Y, ref double point2Z,
			ref int direction1Code, ref double direction1X, ref double direction1Y, ref double direction1Z, ref int direction2Code, ref double direction2X, ref double direction2Y, ref double direction2Z,
			ref int direction3Code, ref double direction3X, ref double direction3Y, ref double direction3Z, ref int direction4Code, ref double direction4X, ref double direction4Y, ref double direction4Z)
		{
			return 0;
		}

		public int getSplineDerivatives(IApplicationGeometryXYZ spline, double parameter, int numDerivatives, int side, ref System.Array derivatives) { return NOT_SUPPORTED; }
		public int addSpline(IApplicationGeometryXYZ spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights, ref System.Array controlHandles) { return NOT_SUPPORTED; }
		public int updateSpline(IApplicationGeometryXYZ spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights, ref System.Array controlHandles) { return NOT_SUPPORTED; }
		public int addSplineFromInterpolationPoints(IApplicationGeometryXYZ spline, int count, int degree, int periodicity, int rationality, int rigidity, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array handles, ref System.Array weights, ref System.Array durations) { return NOT_SUPPORTED; }
		public int updateSplineInterpolatingConditions(IApplicationGeometryXYZ spline, int dataMask, int count, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array handles, ref System.Array weights, ref System.Array durations) { return NOT_SUPPORTED; }
		public int enquireSplineProperties(IApplicationGeometryXYZ spline, ref int controlPointCount, ref int degree, ref int periodicity, ref int rationality, ref int rigidity) { return NOT_SUPPORTED; }
		public int enquireSplineData(IApplicationGeometryXYZ spline, int controlPointCount, int startIndex, int endIndex, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights, ref System.Array controlHandles) { return NOT_SUPPORTED; }
		public int enquireSplineInterpolationProperties(IApplicationGeometryXYZ spline, ref int count, ref int degree, ref int periodicity, ref int rationality, ref int rigidity) { return NOT_SUPPORTED; }
		public int enquireSplineInterpolationData(IApplicationGeometryXYZ spline, int count, int startIndex, int endIndex, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array handles, ref System.Array weights, ref System.Array durations) { return NOT_SUPPORTED; }

		public void writeDebugFile(string fileName) { }
		public bool writeJournal(string fileName, int options) { return false; }

		private static int referenceOf(IApplicationGeometryXYZ geometry)
		{
			return geometry == null ? 0 : geometry.getReference();
		}
	}
}
