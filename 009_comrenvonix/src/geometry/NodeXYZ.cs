/*
 * Represents a figure made of a single 3D point kept in an owned point holder, so every change to
 * the point goes through the holder and resets this figure's cached data. Transforms and copying
 * read the current point, compute a new one and write it through modifyNode. Translation does the
 * same directly through the holder. Start, end and centroid are all that same point, and the mesh
 * is built from it as two identical vertices.
 */
using System;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
namespace com.renvonix.geometry
{
	public class NodeXYZ : FigureXYZ
	{
		private OwnedPointHolderXYZ nodeHolder;
		
		public NodeXYZ()
		{
			// The holder starts at ORIGIN_XYZ with this node as owner, so each later setPoint
			// resets this node's cache.
			nodeHolder = new OwnedPointHolderXYZ(this);
		}
		
		public NodeXYZ(PointXYZ node) : this()
		{
			modifyNode(node);
		}
		
		public override void  applyTransform(TransformXYZ transform)
		{
			modifyNode(transform.transform(nodeHolder.getPoint()));
		}
		
		public override FigureXYZ copy()
		{
			// The copy gets its own new holder that holds the current point.
			return new NodeXYZ(nodeHolder.getPoint());
		}
		
		public override PointXYZ getCentroid()
		{
			return nodeHolder.getPoint();
		}
		
		public virtual double getLength()
		{
			return 0.0;
		}
		
		public override PointXYZ getEnd()
		{
			return nodeHolder.getPoint();
		}
		
		public virtual IPointHolderXYZ getNodeHolder()
		{
			return nodeHolder;
		}
		
		/// <summary> modifies node position</summary>
		public virtual void  modifyNode(PointXYZ node)
		{
			nodeHolder.setPoint(node);
		}
		
		public virtual FigureXYZ getOffsetFigure(double distance, bool isOutside)
		{
			return null;
		}
		
		/// <summary> Gets the point holders of this figure.
		/// 
		/// </summary>
		/// <returns> a list of this figure's point holders
		/// </returns>
		public virtual Sequence getPointHolders()
		{
			return new com.fenvovio.jgl.Array(1, nodeHolder);
		}

		public override PointXYZ getStart()
		{
			return nodeHolder.getPoint();
		}

		/// <summary> Gets the reference points of this figure.
		/// 
		/// </summary>
		/// <returns> a list of this figure's reference points
		/// </returns>
		public virtual Sequence getReferencePoints()
		{
			return new com.fenvovio.jgl.Array(1, getStart());
		}
		
		public virtual Sequence getSelfIntersections()
		{
			return new com.fenvovio.jgl.Array();
		}
		
		public virtual bool isDegenerate()
		{
			return false;
		}
		
		public virtual void  setNodeHolder(OwnedPointHolderXYZ nodeHolder)
		{
			this.nodeHolder = nodeHolder;
			nodeHolder.setOwner(this);
			// The cache is reset because the new holder may hold a different point than the old
			// one.
			resetCachedData();
		}
		
		public virtual void  translateNode(PointXYZ delta)
		{
			nodeHolder.setPoint(nodeHolder.getPoint().add(delta));
		}
		
		public override void generateMeshData()
		{
			PointXYZ pt = nodeHolder.getPoint();
			float[] vdata = new float[6];
			
			vdata[0] = (float) (pt.x);
			vdata[1] = (float) (pt.y);
			vdata[2] = (float) (pt.z);
			
			// The same coordinates are written a second time, so a node at (1,2,3) yields
			// {1,2,3,1,2,3}. These two identical vertices are passed to buildSingleFaceMesh.
			vdata[3] = (float) (pt.x);
			vdata[4] = (float) (pt.y);
			vdata[5] = (float) (pt.z);

			buildSingleFaceMesh(vdata);
		}
	}
}
