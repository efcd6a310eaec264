/*
 * Represents one design surface of a part as a selectable topology instance and keeps cached lists
 * of the face, edge and vertex instances on its solid body. The part builds those lists.
 * updateTopology marks all three stale, clears them and rebuilds at once only the kinds that were
 * built before; the others rebuild on their getters. An AdapterSelector built with
 * TimeStampPredicate holds one sponsor per topology kind, each wrapping faces, edges or vertices
 * into instances tied to this part and surface.
 */
namespace com.renvonix.design.client {
	
	using System;
	using System.ComponentModel;
	
	public class SurfaceInstance : TopologyInstance, IDesignDeletable {
		
		/// <summary>
		/// Treats two objects as equal only if Equals holds and, for topology objects, their
		/// timestamps also match.
		/// </summary>
		public class TimeStampPredicate : com.fenvovio.jgl.BinaryPredicate {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SurfaceInstance enclosing;
			
			public virtual bool execute(object first, object second)
			{
				// For example, two equal topology objects stamped 4 and 5 compare false, while
				// equal non-topology objects compare true; a null first argument throws.
				bool isEqual = first.Equals(second);
				bool executed;
				if (isEqual && (first is com.renvonix.topology.ITopologyObject))
					executed = (((com.renvonix.topology.ITopologyObject)first).getTimeStamp() == ((com.renvonix.topology.ITopologyObject)second).getTimeStamp());
				else
					executed = isEqual;
				return executed;
			}
			
			public TimeStampPredicate(SurfaceInstance enclosing_this)
			{
				this.enclosing = enclosing_this;
				if (enclosing_this == null)
					enclosing_this.GetType();
			}
		}
		
		public class FaceSponsor : com.renvonix.utils.FactorySponsor {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SurfaceInstance enclosing;
			
			public readonly PartInstance part;
			
			public readonly SurfaceInstance surface;
			
			public override object newInstance(object argument)
			{
				// The argument must be an IFace or the cast throws; the new instance is bound to
				// the part and surface given at construction.
				return new FaceInstance(part, surface, ((com.renvonix.topology.IFace)(argument)));
			}
			
			public FaceSponsor(SurfaceInstance enclosing_this, java.lang.Class dummy0, PartInstance source, SurfaceInstance subject) : base(dummy0)
			{
				this.enclosing = enclosing_this;
				if (enclosing_this == null)
					enclosing_this.GetType();
				this.part = source;
				this.surface = subject;
			}
		}
		
		public class EdgeSponsor : com.renvonix.utils.FactorySponsor {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SurfaceInstance enclosing;
			
			public readonly PartInstance part;
			
			public readonly SurfaceInstance surface;
			
			public override object newInstance(object argument)
			{
				// Works as FaceSponsor does, but for IEdge arguments.
				return new EdgeInstance(part, surface, ((com.renvonix.topology.IEdge)(argument)));
			}
			
			public EdgeSponsor(SurfaceInstance enclosing_this, java.lang.Class dummy0, PartInstance source, SurfaceInstance subject) : base(dummy0)
			{
				this.enclosing = enclosing_this;
				if (enclosing_this == null)
					enclosing_this.GetType();
				this.part = source;
				this.surface = subject;
			}
		}
		
		public class VertexSponsor : com.renvonix.utils.FactorySponsor {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SurfaceInstance enclosing;
			
			public readonly PartInstance part;
			
			public readonly SurfaceInstance surface;
			
			public override object newInstance(object argument)
			{
				// Works as FaceSponsor does, but for IVertex arguments.
				return new VertexInstance(part, surface, ((com.renvonix.topology.IVertex)(argument)));
			}
			
			public VertexSponsor(SurfaceInstance enclosing_this, java.lang.Class dummy0, PartInstance source, SurfaceInstance subject) : base(dummy0)
			{
				this.enclosing = enclosing_this;
				if (enclosing_this == null)
					enclosing_this.GetType();
				this.part = source;
				this.surface = subject;
			}
		}
		
		private com.renvonix.utils.AdapterSelector selector;
		
		private IDesignSurface designSurface;
		
		private com.fenvovio.jgl.Sequence edgeInstances;
		
		private com.fenvovio.jgl.Sequence faceInstances;
		
		private com.fenvovio.jgl.Sequence vertexInstances;
		
		/// <summary>
		/// Required flags are set by updateTopology and cleared when the matching list is rebuilt;
		/// they are false until the first updateTopology, so before then the getters return the
		/// list unchanged.
		/// </summary>
		private bool updateEdgesRequired;
		
		private bool updateFacesRequired;
		
		private bool updateVerticesRequired;
		
		/// <summary>
		/// Desired flags become true once a list has been built and stay true, which makes
		/// updateTopology rebuild that kind eagerly.
		/// </summary>
		private bool updateEdgesDesired;
		
		private bool updateFacesDesired;
		
		private bool updateVerticesDesired;
		
		/// <summary>
		/// Body timestamp recorded at the end of updateTopology; it is 0 before the first call.
		/// </summary>
		private int solidBodyTimestamp;
		
		public SurfaceInstance(PartInstance part, IDesignSurface designSurface) :
                base(part, designSurface.getName())
		{
			// The selector is created first because getSelector below returns this field when the
			// sponsors are registered.
			this.selector = new com.renvonix.utils.AdapterSelector(new SurfaceInstance.TimeStampPredicate(this));
			edgeInstances = new com.fenvovio.jgl.Array();
			faceInstances = new com.fenvovio.jgl.Array();
			vertexInstances = new com.fenvovio.jgl.Array();
			this.designSurface = designSurface;
			PartInstance owner = part;
			SurfaceInstance instance = this;
			com.renvonix.utils.AdapterSelector selector = getSelector();
			selector.registerSponsor(new SurfaceInstance.FaceSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IFace)), owner, instance));
			selector.registerSponsor(new SurfaceInstance.EdgeSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IEdge)), owner, instance));
			selector.registerSponsor(new SurfaceInstance.VertexSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IVertex)), owner, instance));
		}
		
		public virtual bool canDelete()
		{
			return designSurface.canDelete();
		}
		
		public override object getSource()
		{
			return getDesignSurface();
		}
		
		public override string getText()
		{
			return designSurface.getName();
		}
		
		public virtual IDesignSurface getDesignSurface()
		{
			return designSurface;
		}
		
		public override com.renvonix.topology.ITopologyObject getTopology()
		{
			return getSolidBody();
		}
		
		public virtual com.renvonix.topology.ISolidBody getSolidBody()
		{
			// The body depends on the owner's current configuration, so the same surface can have
			// a different body, or none, in each configuration; hasTopology checks for that null.
			java.lang.Integer configId = getOwner().getConfigurationID();
			return designSurface.getSurfaceBody(configId);
		}
		
		public virtual bool hasTopology()
		{
			return getSolidBody() != null;
		}
		
		public virtual bool isEditable()
		{
			return designSurface.isEditable();
		}
		
		public override int getStateID()
		{
			return designSurface.getStateID();
		}
		
		public virtual void collectAllSubParts(com.fenvovio.jgl.Container subParts)
		{
			// Adds only this surface to subParts.
			subParts.add(this);
		}
		
		public override bool isVisible()
		{
			bool isVisible;
            PartInstance instance = getPart();
            // A part with no member uses only the surface's own flag; otherwise both the member
            // and the surface must be visible.
            if (instance.getMember() == null)
            {
                isVisible = designSurface.isVisible();
            }
            else
            {
                isVisible = (instance.getMember().isVisible()) && designSurface.isVisible();
            }
            return isVisible;
		}
		
		public virtual int getTimeStamp()
		{
			return solidBodyTimestamp;
		}
		
		public virtual int getColor()
		{
			return designSurface.getColor();
		}
		
		public virtual int getReflectivity()
		{
			return designSurface.getReflectivity();
		}
		
		public virtual TopologyInstance findTopologyInstance(com.renvonix.topology.ITopologyObject topology)
		{
			TopologyInstance instance = getPart().findTopologyInstance(topology);
			return instance;
		}
		
		public override bool updateSiblings()
		{
			return true;
		}
		
		public virtual com.fenvovio.jgl.Sequence getEdges()
		{
			// An empty cache asks for a rebuild, which happens only if updateTopology marked edges
			// required; a MemberwiseClone of the cached sequence is returned rather than the field
			// itself.
			if ((edgeInstances == null) || edgeInstances.isEmpty())
				updateEdges();
			return (com.fenvovio.jgl.Sequence)(edgeInstances.MemberwiseClone());
		}
		
		public virtual com.fenvovio.jgl.Sequence getFaces()
		{
			if ((faceInstances == null) || faceInstances.isEmpty())
				updateFaces();
			return (com.fenvovio.jgl.Sequence)(faceInstances.MemberwiseClone());
		}
		
		public virtual com.fenvovio.jgl.Sequence getVertices()
		{
			if ((vertexInstances == null) || vertexInstances.isEmpty())
				updateVertices();
			return (com.fenvovio.jgl.Sequence)(vertexInstances.MemberwiseClone());
		}

        public virtual void updateTopology()
		{
			// The base update runs before the caches are cleared. The three lists are then
			// emptied, and only kinds built once before are rebuilt now: if only faces were ever
			// requested, edges and vertices wait for their getters.
			base.update();
			updateEdgesRequired = true;
			updateFacesRequired = true;
			updateVerticesRequired = true;
			edgeInstances.clear();
			faceInstances.clear();
			vertexInstances.clear();
			if (updateEdgesDesired)
				updateEdges();
			if (updateFacesDesired)
				updateFaces();
			if (updateVerticesDesired)
				updateVertices();
			// The timestamp is taken last, from the body for the current configuration; a null
			// body here throws.
			solidBodyTimestamp = getSolidBody().getTimeStamp();
		}

        public virtual bool updateEdges()
		{
			bool edgesModified;
			// Returns false without work unless updateTopology marked edges stale; a rebuild
			// returns true.
			if (!updateEdgesRequired)
			{
				edgesModified = false;
			}
			else
			{
				updateEdgesRequired = false;
				updateEdgesDesired = true;
				edgeInstances.clear();
                // The old list is cleared and replaced by the list the part builds.
                edgeInstances = getPart().updateSurfaceEdges(this);
                edgesModified = true;
			}
			return edgesModified;
		}

        public virtual bool updateFaces()
		{
			bool facesModified;
			if (!updateFacesRequired)
			{
				facesModified = false;
			}
			else
			{
				updateFacesRequired = false;
				updateFacesDesired = true;
				faceInstances.clear();
                // The part supplies the new face list, which replaces the cleared one.
                faceInstances = getPart().updateSurfaceFaces(this);
                facesModified = true;
			}
			return facesModified;
		}

        public virtual bool updateVertices()
		{
			bool verticesModified;
			if (!updateVerticesRequired)
			{
				verticesModified = false;
			}
			else
			{
				updateVerticesRequired = false;
				updateVerticesDesired = true;
				vertexInstances.clear();
                // The part supplies the new vertex list; as with edges and faces, the method
                // returns true only when this rebuild ran.
                vertexInstances = getPart().updateSurfaceVertices(this);
                verticesModified = true;
			}
			return verticesModified;
		}
		
		public virtual com.renvonix.utils.AdapterSelector getSelector()
		{
			return this.selector;
		}
	}
}
