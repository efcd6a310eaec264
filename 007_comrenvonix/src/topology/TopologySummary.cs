namespace com.renvonix.topology
{
	using System;
	
	/// <summary>
	/// Counts of each topology element type, read from a fixed 32-slot array.
	/// </summary>
	public class TopologySummary
	{
		/// <summary>
		/// These IDs are not the array indices the getters use; for example, FACE_ID is 8388608
		/// while the face count sits at slot 3.
		/// </summary>
		public const int BODY_ID = 268435456;
		
		public const int LUMP_ID = 67108864;
		
		public const int SHELL_ID = 33554432;
		
		public const int FACE_ID = 8388608;
		
		public const int LOOP_ID = 16384;
		
		public const int WIRE_ID = 8192;
		
		public const int COEDGE_ID = 4096;
		
		public const int TCOEDGE_ID = 4352;
		
		public const int EDGE_ID = 1024;
		
		public const int TEDGE_ID = 1040;
		
		public const int VERTEX_ID = 2;
		
		public const int TVERTEX_ID = 3;
		
		private int[] topologyCounts;
		
		/// <summary>
		/// The input must be non-null. Any length other than 32 is silently ignored and leaves
		/// every count at zero. Otherwise the array is copied, so later changes by the caller do
		/// not show here.
		/// </summary>
		public TopologySummary(int[] topologyCounts) : base()
		{
			this.topologyCounts = new int[32];
			if (topologyCounts.Length == 32)
			{
				java.lang.System.arraycopy(topologyCounts, 0, this.topologyCounts, 0, 32);
			}
		}
		
		public virtual int getBodyCount()
		{
			int result_Renamed = topologyCounts[0];
			return result_Renamed;
		}
		
		public virtual int getLumpCount()
		{
			int result_Renamed = topologyCounts[1];
			return result_Renamed;
		}
		
		public virtual int getShellCount()
		{
			int result_Renamed = topologyCounts[2];
			return result_Renamed;
		}
		
		public virtual int getFaceCount()
		{
			int result_Renamed = topologyCounts[3];
			return result_Renamed;
		}
		
		/// <summary>
		/// The slot order differs from the getter order: loop 8, wire 7, coedge 6, edge 4, vertex
		/// 5, tedge 9, tvertex 10, tcoedge 11.
		/// </summary>
		public virtual int getLoopCount()
		{
			int result_Renamed = topologyCounts[8];
			return result_Renamed;
		}
		
		public virtual int getWireCount()
		{
			int result_Renamed = topologyCounts[7];
			return result_Renamed;
		}
		
		public virtual int getCoedgeCount()
		{
			int result_Renamed = topologyCounts[6];
			return result_Renamed;
		}
		
		public virtual int getTCoedgeCount()
		{
			int result_Renamed = topologyCounts[11];
			return result_Renamed;
		}
		
		public virtual int getEdgeCount()
		{
			int result_Renamed = topologyCounts[4];
			return result_Renamed;
		}
		
		public virtual int getTEdgeCount()
		{
			int result_Renamed = topologyCounts[9];
			return result_Renamed;
		}
		
		public virtual int getVertexCount()
		{
			int result_Renamed = topologyCounts[5];
			return result_Renamed;
		}
		
		public virtual int getTVertexCount()
		{
			int result_Renamed = topologyCounts[10];
			return result_Renamed;
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object result_Renamed = base.MemberwiseClone();
			return result_Renamed;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String result_Renamed = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result_Renamed;
		}
	}
}
