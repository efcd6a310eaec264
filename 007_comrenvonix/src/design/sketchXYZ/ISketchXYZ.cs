/*
 * Read-only view of a 3D sketch. It counts and lists normal, construction and degenerate
 * primitives, dimensions, reference points and supporting 2D sketches. It can also locate a
 * primitive near a point within a tolerance and return the sketch's extents and combined figure.
 */
namespace com.renvonix.design.sketchXYZ
{
	using com.renvonix.constraint;
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRemoteNameProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ISketchXYZ : com.renvonix.utils.IRemoteNameProducer
	{
		/// <summary>
		/// Creation modes 1 to 3 are consecutive numbers, not separate bits, so each names one
		/// choice and they cannot be OR'd together.
		/// </summary>
		public const int CREATE_ONLY_NODES = 1;
		public const int CREATE_SPLINE = 2;
		public const int CREATE_LINES = 3;
		
		int countNormalPrimitives();
		
		com.fenvovio.jgl.Sequence getAttachedPrimitives(IPrimitiveXYZ seedPrimitive, int typeFlag);
		
		IPrimitiveXYZ locate(PointXYZ locatePoint, double tolerance);
		
		com.fenvovio.jgl.Sequence getDimensions();
		
		/// <summary>
		/// This overload takes a clipper set and a paper-space scale alongside the plain
		/// getDimensions.
		/// </summary>
		com.fenvovio.jgl.Sequence getDimensions(Sequence clipperSet, double paperSpaceScale);
		
		com.fenvovio.jgl.Sequence getDegeneratePrimitives();
		
		com.fenvovio.jgl.Sequence getNormalPrimitives();
		
		com.fenvovio.jgl.Sequence getSupporting2DSketches();
		
		com.renvonix.geometry.ExtentXYZ getExtents();
		
		/// <summary>
		/// The four flags choose whether reference geometry, dimensions, instances and normal
		/// primitives count toward the extents.
		/// </summary>
		com.renvonix.geometry.ExtentXYZ getExtents(bool includeReferenceGeometry, bool includeDimensions, bool includeInstances, bool includeNormalPrimitives);
		
		com.renvonix.geometry.FigureXYZ getFigure();
		
		/// <summary>
		/// Takes a sketch ID together with the signature flag, while the overload without arguments
		/// takes neither.
		/// </summary>
		com.renvonix.geometry.FigureXYZ getFigure(bool updateSignature, int sketchID);
		
		com.fenvovio.jgl.Sequence getConstructionPrimitives();
		
		com.fenvovio.jgl.Sequence getReferencePoints();
		
		com.renvonix.constraint.IReferencePointXYZ getSnapReferencePoint();
		
		bool hasDegeneratePrimitives();
		
		bool hasBSplineNormalPrimitives();
	}
}
