/*
 * Declares, as abstract methods, the topology and geometry services the server side relies on:
 * deleting topology and surfaces, wrapping solid bodies to and from entity strings, measuring
 * distances and lengths, offsetting figures, building helix polylines, reading vertex normals and
 * maintaining autograph tables. The class holds no behavior for these itself. One subclass
 * instance is stored in a static field by initializeClass and handed out by getSingleton, so
 * initializeClass has to run before any caller uses getSingleton, which returns null until then.
 */
using System;

namespace com.renvonix.topology.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/topology/IHelperXYZ;")]
	public abstract class HelperXYZ : com.renvonix.topology.IHelperXYZ
	{
		
		/// <summary>
		/// Shared by every caller in the process and written only by initializeClass.
		/// </summary>
		private static com.renvonix.topology.server.HelperXYZ singleton;
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract void  deleteTopologyNOP(com.renvonix.topology.ITopologyObject topology);
		public abstract void  deleteSurface(com.renvonix.topology.server.Surface surface);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract com.renvonix.topology.ISolidBody getBodyWithLoggingOff(com.renvonix.topology.server.TopologyContext context, com.renvonix.topology.IEntityStringWrapper wrapper);
		public abstract com.renvonix.topology.IEntityStringWrapper createWrapperForSolidbody(com.renvonix.topology.ISolidBody body, int units);
		public abstract bool autographTablesLoaded(int p0);
		public abstract void  cleanAutographTables(int p0);
		public abstract System.String formatFullAutographString(System.String p0, System.String p1);
		/// <summary>
		/// There are two getDistance overloads: this one works on two UV figures with PointUV
		/// arrays, and the next works on two topology objects, each placed by its own transform,
		/// with PointXYZ arrays.
		/// </summary>
		public abstract double getDistance(com.renvonix.geometry.FigureUV p0, com.renvonix.geometry.FigureUV p1, com.renvonix.geometry.PointUV[] p2, com.renvonix.geometry.PointUV[] p3);
		public abstract double getDistance(com.renvonix.topology.ITopologyObject p0, com.renvonix.geometry.TransformXYZ p1, com.renvonix.topology.ITopologyObject p2, com.renvonix.geometry.TransformXYZ p3, com.renvonix.geometry.PointXYZ[] p4, com.renvonix.geometry.PointXYZ[] p5);
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/topology/TopologyException;java/io/IOException;")]
		public abstract com.fenvovio.jgl.Sequence getEntityStringWrappersFromFile(System.String p0, com.renvonix.engineering.InsertSurfaceOperationOptions p1, com.renvonix.topology.IgesOptions p2, double p3, java.lang.StringBuffer p4, com.renvonix.engineering.ImportFileOperationReport p5);
		public abstract double getFigurePointDistance(com.renvonix.geometry.FigureUV p0, com.renvonix.geometry.PointUV p1, com.renvonix.geometry.PointUV[] p2);
		public abstract com.renvonix.geometry.PolyLineXYZ getHelixFigureData(com.renvonix.geometry.PointXYZ p0, com.renvonix.geometry.VectorXYZ p1, com.renvonix.geometry.PointXYZ p2, bool p3, bool p4, int p5, double p6, double p7, int p8, double p9, double p10, double p11, double p12, int p13, double p14, double p15, int p16, double p17, double p18);
		public abstract double getLength(com.renvonix.geometry.FigureUV p0);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract int getNormalsAtVertices(com.renvonix.topology.ITopologyObject p0, int p1, com.renvonix.geometry.PointXYZ[][] p2, com.renvonix.geometry.VectorXYZ[][] p3);
		public abstract double getTolerance();
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract com.fenvovio.jgl.Sequence offset(com.renvonix.geometry.FigureUV p0, double p1, int p2);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract com.fenvovio.jgl.Sequence offset(com.fenvovio.jgl.Sequence p0, double p1, int p2);
		public abstract void  resetAutographTablesFromFile(System.String p0, int p1);
		public abstract void  restoreAutographTablesFromFile(System.String p0, int p1);
		/// <summary>
		/// Public, but only reachable from subclasses because the class is abstract.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public HelperXYZ()
		{
		}
		/// <summary>
		/// Returns whatever initializeClass stored last, or null if it has not been called.
		/// </summary>
		public static com.renvonix.topology.server.HelperXYZ getSingleton()
		{
			return com.renvonix.topology.server.HelperXYZ.singleton;
		}
		
		/// <summary>
		/// Replaces any earlier instance without checks, so passing null makes getSingleton return
		/// null again.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static void  initializeClass(com.renvonix.topology.server.HelperXYZ singleton)
		{
			com.renvonix.topology.server.HelperXYZ.singleton = singleton;
		}
		/// <summary>
		/// Calls ObjectImpl.clone first, which declares CloneNotSupportedException, then returns
		/// the shallow copy from base.MemberwiseClone, so reference fields are shared with the
		/// original.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
