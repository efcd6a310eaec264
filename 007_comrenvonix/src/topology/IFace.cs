/*
 * Declares the contract for one face of a solid body. It joins seven base contracts, then adds
 * queries for the face's extents, its parametric surface, ray hits, tangent planes and normals,
 * where it sits among loops, shell and owning body, and sheet-metal properties. Many members hand
 * back extra results through caller-allocated arrays or a holder object, because each method
 * returns only one value. Only the triangle-mesh query declares a thrown exception.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]
[com.ms.vjsharp.cor.JavaInterfaces("7;com/renvonix/topology/ITopologyObject;com/renvonix/topology/IGeometrySource;com/renvonix/topology/IEdgeSource;com/renvonix/topology/ILoftable;com/renvonix/geometry/IRemotePlaneProducerXYZ;com/renvonix/geometry/IRemoteAxisProducerXYZ;com/renvonix/utils/IHandleMeshProducer;")]
	public interface IFace : ITopologyObject, IGeometrySource, IEdgeSource, ILoftable, com.renvonix.geometry.IRemotePlaneProducerXYZ, com.renvonix.geometry.IRemoteAxisProducerXYZ, com.renvonix.utils.IHandleMeshProducer
	{
		
		com.renvonix.geometry.LineXYZ getBendCenterLine();
		
		com.renvonix.geometry.ExtentXYZ getExtents();
		
		int getCurveSignature();
		
		com.fenvovio.jgl.Sequence getFHLSilhouetteEdges(com.renvonix.geometry.TransformXYZ transf, com.renvonix.geometry.PointXYZ fromPt, com.renvonix.geometry.PointXYZ toPt, bool needParallelProj);
		
		/// <summary>
		/// The bool result says whether the ray hit. The hit point, if any, is written into the
		/// caller's holder. The surface variant that follows has the identical signature and
		/// differs only by name.
		/// </summary>
		bool getIntersectionPoint(com.renvonix.geometry.PointXYZ rayOrigin, com.renvonix.geometry.VectorXYZ rayDirection, bool needFirstXion, com.renvonix.geometry.PointHolderXYZ hitPointHolder);
		
		bool getSurfaceIntersectionPoint(com.renvonix.geometry.PointXYZ rayOrigin, com.renvonix.geometry.VectorXYZ rayDirection, bool needFirstXion, com.renvonix.geometry.PointHolderXYZ hitPointHolder);
		
		/// <summary>
		/// Overloaded on argument type, point or plane; which overload runs is fixed at compile
		/// time by the static type passed.
		/// </summary>
		com.renvonix.geometry.PlaneXYZ getTangentPlane(com.renvonix.geometry.PointXYZ point);
		
		com.renvonix.geometry.PlaneXYZ getTangentPlane(com.renvonix.geometry.PlaneXYZ plane);
		
		com.renvonix.geometry.PlaneXYZ getSurfaceTangentPlane(com.renvonix.geometry.PointXYZ point);
		
		com.renvonix.geometry.PlaneXYZ getSymmetryAxisTangentPlane(com.renvonix.geometry.PlaneXYZ plane, bool isReversed);
		
		com.renvonix.geometry.VectorXYZ findPointNormal(com.renvonix.geometry.PointXYZ point);
		
		com.renvonix.geometry.ISurface getSurface();
		
		com.fenvovio.jgl.Sequence getLoops();
		
		IShell getShell();
		
		ISolidBody getOwningBody();
		
		com.fenvovio.jgl.Sequence getVertices();
		
		bool hasChanged();
		
		com.renvonix.geometry.VectorXYZ getNormal();
		
		double getPerimeter(double[] innerPerimeter);
		
		double getArea();
		
		/// <summary>
		/// getCone, getToroid, isCylindrical and isToroidal repeat signatures already in
		/// IGeometrySource, so one implementation satisfies both interfaces.
		/// </summary>
		com.renvonix.geometry.ConeXYZ getCone();
		
		com.renvonix.geometry.ToroidXYZ getToroid();
		
		int getStateID(bool checkForPartLoadState);
		
		bool isCylindrical();
		
		bool isFullCylinder();
		
		bool isToroidal();
		
		double getMinorRadius();
		
		bool hasFullCircle(double[] diameter);
		
		com.renvonix.geometry.VectorXYZ evaluateNormal(com.renvonix.geometry.PointXYZ point);
		
		bool isOnBend();
		
		bool isUnbent();
		
		bool isLayerFace();
		
		com.fenvovio.jgl.Sequence getThicknessEdges();
		
		com.fenvovio.jgl.Sequence getSMCongruentBendFaces();
		
		bool getSheetMetalIDs(int[] pThisFaceID, int[] pOtherFaceID);
		
		com.renvonix.geometry.PointXYZ getPointAtParameter(double uParam, double vParam);
		
		double[] getParameterAtPoint(com.renvonix.geometry.PointXYZ point);
		
		void getParameterExtents(double[] uMin, double[] uMax, double[] vMin, double[] vMax);
		
		/// <summary>
		/// A B-spline description comes in two calls: this one fills thirteen caller arrays with
		/// per-direction orders, counts and flags, and getBsplineSurfaceData fills COM SafeArrays
		/// with poles, knots and weights.
		/// </summary>
		void getBsplineSurfaceDefinition(int[] orderU, int[] orderV, int[] nPolesU, int[] nPolesV, int[] nKnotsU, int[] nKnotsV, bool[] isRationalU, bool[] isRationalV, bool[] isClosedU, bool[] isClosedV, bool[] isPeriodicU, bool[] isPeriodicV, bool[] isPlanar);
		
		void getBsplineSurfaceData(com.ms.com.SafeArray poles, com.ms.com.SafeArray knotVectorU, com.ms.com.SafeArray knotVectorV, com.ms.com.SafeArray weights);
		
		void getFirstDerivatives(double uParam, double vParam, com.renvonix.geometry.VectorXYZ[] vectorU, com.renvonix.geometry.VectorXYZ[] vectorV);
		
		void getSecondDerivatives(double uParam, double vParam, com.renvonix.geometry.VectorXYZ[] vectorUU, com.renvonix.geometry.VectorXYZ[] vectorUV, com.renvonix.geometry.VectorXYZ[] vectorVV);
		
		com.renvonix.geometry.SphereXYZ getSphere();
		
		bool hasAllAdjacentFaces();
		
		com.fenvovio.jgl.Sequence getPatternBump(com.fenvovio.jgl.Sequence noCrossFaces);
		
		bool getSense();
		
		int getIsPointOnFace(com.renvonix.geometry.PointXYZ point);
		
		com.renvonix.geometry.PointXYZ getPlaneRootPoint();
		
		com.renvonix.geometry.VectorXYZ getPlaneNormal();
		
		/// <summary>
		/// The only IFace member declaring TopologyException, so callers of the mesh query must
		/// handle it. The result is a flat float array.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		float[] getTriangleMeshCoordinates(double dTolerance);
	}
}
