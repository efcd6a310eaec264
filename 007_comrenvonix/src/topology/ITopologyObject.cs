/*
 * Declares the members shared by the topology interfaces: integrity and validity checks, autograph
 * and persistent-attribute strings, state and time-stamp values, extents, distance to another
 * object, and a sectioned flag. It extends IRemote.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.net;

namespace com.renvonix.topology
{
	/// <summary>
	/// Count 1, then the Java path of IRemote.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/net/IRemote;")]
	[JavaInterface()]
	public interface ITopologyObject : IRemote
	{
		[JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
		void checkIntegrity();
		
		String getAutograph();
		
		String getFullAutograph();
		
		String getPersistantAttributes();
		
		int getPersistentID();
		
		int getStateID();
		
		/// <summary>
		/// Each object is placed by its own transform. The pos1 and pos2 point arrays are passed
		/// alongside, one per object.
		/// </summary>
		double getDistance(TransformXYZ transform1,
			ITopologyObject entity2, TransformXYZ transform2,
			PointXYZ[] pos1, PointXYZ[] pos2);
		
		ExtentXYZ getExtents();
		
		int getSubStateID();
		
		int getTimeStamp();
		
		void resetTimeStamp();
		
		String rememberAutograph();
		
		/// <summary>
		/// Overload that names the body in which the autograph is remembered.
		/// </summary>
		String rememberAutograph(ISolidBody rememberInBody);
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		void setPersistantAttributes(String persistantAttribute);
		
		void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription);
		
		bool isSectioned();
		
		void setIsSectioned(bool isSectioned);
		
		bool belongsToSurface();

		/// <summary>
		/// Type codes run 0 to 11 with no gaps, body first and TCoedge last; they must stay
		/// distinct so codes can be told apart.
		/// </summary>
		public const int BodyTopologyType = 0;

		public const int LumpTopologyType = 1;

		public const int ShellTopologyType = 2;

		public const int FaceTopologyType = 3;

		public const int EdgeTopologyType = 4;

		public const int VertexTopologyType = 5;

		public const int CoedgeTopologyType = 6;

		public const int WireTopologyType = 7;

		public const int LoopTopologyType = 8;

		public const int TEdgeTopologyType = 9;

		public const int TVertexTopologyType = 10;

		public const int TCoedgeTopologyType = 11;
	}
}
