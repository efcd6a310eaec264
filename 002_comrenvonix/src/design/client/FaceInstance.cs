/*
 * Represents one face of a part and lazily builds the list of edge instances that belong to it.
 * update marks the list stale, getEdges rebuilds it on demand by looking each edge up in the
 * owning part, and terminate releases the face.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.client
{
	[JavaInterfaces("1;com/renvonix/topology/ILoftable;")]
	public class FaceInstance : TopologyInstance, ILoftable
	{
		private Sequence edges;
		private IFace face;
		private bool updateEdgesRequired;
		
		[JavaFlags(0)]
		public FaceInstance(PartInstance part, IFace face) : base(part, face.ToString())
		{
			this.edges = new com.fenvovio.jgl.Array();
			this.face = face;
			this.update();
		}
		
		[JavaFlags(0)]
		public FaceInstance(PartInstance part, SurfaceInstance surface, IFace face) : base(part, surface, face.ToString())
		{
			this.edges = new com.fenvovio.jgl.Array();
			this.face = face;
			this.update();
		}
		
		/// <summary>
		/// Rebuilds only when stale, and returns a MemberwiseClone of the cached sequence rather
		/// than the cached sequence itself.
		/// </summary>
		public virtual Sequence getEdges()
		{
			if (this.updateEdgesRequired)
			{
				this.updateEdges();
			}
			return (Sequence)this.edges.MemberwiseClone();
		}
		
		public virtual IFace getFace()
		{
			return this.face;
		}

		
		public override ITopologyObject getTopology()
		{
			return (ITopologyObject)this.face;
		}

		
		public override void update()
		{
			base.update();
			this.updateEdgesRequired = true;
		}

		
		public override bool updateSiblings()
		{
			// Sibling refresh goes through the owning part's face update.
			return this.getPart().updateFaces();
		}

		
		[JavaFlags(0)]
		public override void terminate()
		{
			this.face = null;
			base.terminate();
		}
		
		private void updateEdges()
		{
			// The flag is cleared first. Each entry is whatever the part's findTopologyInstance
			// returns for one edge of the face, in the face's iteration order.
			this.updateEdgesRequired = false;
			this.edges.clear();
			PartInstance part = this.getPart();
			ForwardIterator forwardIterator = ((Container)((IEdgeSource)this.face).getEdges()).start();
			while (!((InputIterator)forwardIterator).atEnd())
			{
				this.edges.add(part.findTopologyInstance((IEdge)forwardIterator.get()));
				forwardIterator.advance();
			}
		}
	}
}
