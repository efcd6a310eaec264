/*
 * Wraps a vertex as a topology instance of a part and caches its point. Both constructors name the
 * base after the vertex's ToString and then call update. update refreshes the base and stores the
 * vertex's point, while update(true) stores the latest point instead.
 */
using System.Runtime.CompilerServices;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.ms.vjsharp.cor;


namespace com.renvonix.design.client
{
	public class VertexInstance : TopologyInstance
	{
		private IVertex vertex;
		private PointXYZ point;

		[JavaFlags(0)]
		public VertexInstance(PartInstance owner, IVertex vertex) : base(owner, vertex.ToString())
		{
			this.vertex = vertex;
			update();
		}

		[JavaFlags(0)]
		public VertexInstance(PartInstance owner, SurfaceInstance surface, IVertex vertex) : base(owner, surface, vertex.ToString())
		{
			this.vertex = vertex;
			update();
		}

		public virtual PointXYZ getPoint()
		{
			return point;
		}

		public override ITopologyObject getTopology()
		{
			return vertex;
		}

		public virtual IVertex getVertex()
		{
			return vertex;
		}

		public override void update()
		{
			update(false);
		}

		public virtual void update(bool bGetLatestPoint)
		{
			base.update();
			if (bGetLatestPoint)
			{
				point = vertex.getLatestPoint();
			}
			else
			{
				point = vertex.getPoint();
			}
		}

		public override bool updateSiblings()
		{
			// Refreshing siblings is handed to the owning part's vertex update, and its result is
			// returned.
			return getPart().updateVertices();
		}

		[JavaFlags(0)]
		public override void terminate()
		{
			vertex = null;
			base.terminate();
		}
	}
}
