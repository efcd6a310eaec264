/*
 * Read-only counts of topology entities, held in a fixed 32-slot array with one getter per entity
 * kind; the class also defines integer IDs for each kind.
 */
namespace com.renvonix.topology
{
	using System;
	
	public class TopologySummary
	{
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
		/// Input must be non-null, since Length is read. It is copied only when its length is
		/// exactly 32; any other length leaves every count at zero instead of failing.
		/// </summary>
		public TopologySummary(int[] topologyCounts) : base()
		{
			this.topologyCounts = new int[32];
			if (topologyCounts.Length == 32)
			{
				java.lang.System.arraycopy(topologyCounts, 0, this.topologyCounts, 0, 32);
			}
		}
		
		/// <summary>
		/// Slots do not follow the order of the ID constants: 0 body, 1 lump, 2 shell, 3 face, 4
		/// edge, 5 vertex, 6 coedge, 7 wire, 8 loop, 9 TEdge, 10 TVertex, 11 TCoedge.
		/// </summary>
		public virtual int getBodyCount()
		{
			return topologyCounts[0];
		}
		
		public virtual int getLumpCount()
		{
			return topologyCounts[1];
		}
		
		public virtual int getShellCount()
		{
			return topologyCounts[2];
		}
		
		public virtual int getFaceCount()
		{
			return topologyCounts[3];
		}
		
		public virtual int getLoopCount()
		{
			return topologyCounts[8];
		}
		
		public virtual int getWireCount()
		{
			return topologyCounts[7];
		}
		
		public virtual int getCoedgeCount()
		{
			return topologyCounts[6];
		}
		
		public virtual int getTCoedgeCount()
		{
			return topologyCounts[11];
		}
		
		public virtual int getEdgeCount()
		{
			return topologyCounts[4];
		}
		
		public virtual int getTEdgeCount()
		{
			return topologyCounts[9];
		}
		
		public virtual int getVertexCount()
		{
			return topologyCounts[5];
		}
		
		public virtual int getTVertexCount()
		{
			return topologyCounts[10];
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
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
