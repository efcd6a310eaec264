/*
 * Sorts a user's picked geometry into typed buckets and passes it to subclasses that build a
 * GeometryInfoHolder. newGeometryInfoHolder clears every bucket and flag, then branches on the
 * mediator's runtime type. For the two specification mediators it classifies the selected items
 * and calls the matching abstract create method, which can read the buckets through the getters. A
 * sectioning mediator yields an OffsetPlaneInfoHolder directly. The buckets are instance state
 * reused across calls, so each call wipes the results of the one before.
 */
using System;

namespace com.renvonix.design.client
{
	
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using NodeFigureUV = com.renvonix.geometry.NodeUV;
	using Mediator = com.renvonix.utils.Mediator;
	using SketchGeometrySpecificationMediator = com.renvonix.engineering.client.SketchGeometrySpecificationMediator;
	public abstract class GeometryInfoHolderFactory
	{
        /// <summary>
        /// A null mediator, or one matching none of the three types, fails every is test and gets a
        /// NullGeometryInfoHolder.
        /// </summary>
        public virtual GeometryInfoHolder newGeometryInfoHolder(Mediator mediator)
        {
			// Resetting first keeps buckets from an earlier call out of this one. On the
			// sectioning and fallback paths, every bucket is left empty and both sectioned flags
			// are false.
			this.resetInstanceData();
			if (mediator is GeometrySpecificationMediator)
			{
				GeometrySpecificationMediator geometrySpecMediator = (GeometrySpecificationMediator)mediator;
				// Classification must run before the create call, because subclasses read the
				// filled buckets and sectioned flags through the getters.
				classifyInputs(geometrySpecMediator.getSelectedItems());
				return createDesignGeometryInfo(geometrySpecMediator);
			}
			else if (mediator is SketchGeometrySpecificationMediator)
			{
				SketchGeometrySpecificationMediator geometrySpecMediator = (SketchGeometrySpecificationMediator)mediator;
				classifyInputs(geometrySpecMediator.getSelectedItems());
				return createSketchGeometryInfo(geometrySpecMediator);
			}
			else if (mediator is SectioningMediator)
			{
				// The plane selection is cast straight to MatingInstance, so a selection of any
				// other type throws InvalidCastException here.
				MatingInstance matingInstance = (MatingInstance)((SectioningMediator)mediator).getPlaneSelection();
				return new OffsetPlaneInfoHolder(matingInstance.getMember(true), matingInstance.getTarget());
			}
			return new NullGeometryInfoHolder();
		}
        public abstract GeometryInfoHolder createDesignGeometryInfo(GeometrySpecificationMediator mediator);
		
        public abstract GeometryInfoHolder createSketchGeometryInfo(SketchGeometrySpecificationMediator mediator);
		
        /// <summary>
        /// Each getter returns the live internal sequence, not a copy. Its contents change on the
        /// next newGeometryInfoHolder call.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getAxes()
        {
			return this.axes;
		}
		
        public virtual com.fenvovio.jgl.Sequence getCurvedSurfaces()
        {
			return this.curvedSurfaces;
		}
		
        public virtual com.fenvovio.jgl.Sequence getPlanes()
        {
			return this.planes;
		}
		
        public virtual com.fenvovio.jgl.Sequence getPoints()
        {
			return this.points;
		}
		
        public virtual com.fenvovio.jgl.Sequence getPrimitives()
        {
			return this.primitives;
		}
		
        public virtual com.fenvovio.jgl.Sequence getReferencePoints()
        {
			return this.referencePoints;
		}
		
        public virtual com.fenvovio.jgl.Sequence getDesignSketchXYZs()
        {
			return this.designSketchXYZs;
		}
		
		public virtual bool hasSectionedFaces()
		{
			return this.sectionedFaces;
		}
		
		public virtual bool hasSectionedEdges()
		{
			return this.sectionedEdges;
		}
		
		public virtual bool hasSectionedGeometry()
		{
			// True once classifyInputs has seen at least one sectioned face or one sectioned edge.
			return (hasSectionedFaces() || hasSectionedEdges());
		}
		
		private void  resetInstanceData()
        {
			this.geometryInfoHolder = new NullGeometryInfoHolder();
			this.curvedSurfaces.clear();
			this.planes.clear();
			this.axes.clear();
			this.points.clear();
			this.primitives.clear();
			this.referencePoints.clear();
			this.designSketchXYZs.clear();
			this.sectionedFaces = false;
			this.sectionedEdges = false;
		}
		/// <summary>
		/// Each item is tested against every category independently, so one object can enter
		/// several buckets. For example, a FaceInstance whose face has both a normal plane and a
		/// symmetry axis goes into both planes and curvedSurfaces.
		/// </summary>
		private void  classifyInputs(com.fenvovio.jgl.Sequence entities)
        {
			this.sectionedFaces = false;
			this.sectionedEdges = false;
			com.fenvovio.jgl.ForwardIterator scan = entities.start();
			while (!scan.atEnd())
			{
                object nextObject = scan.nextElement();
				if (this.selectPlaneOrFace(nextObject))
				{
					this.planes.add((MatingInstance)nextObject);
					// Once one sectioned face is found, the flag short-circuits the test, so
					// isSectioned is not queried for later faces.
					if (!this.sectionedFaces && 
                        nextObject is FaceInstance && 
                        ((FaceInstance)nextObject).getFace().isSectioned())
					{
						this.sectionedFaces = true;
					}
				}
				if (this.selectAxisOrEdge(nextObject))
				{
					this.axes.add((MatingInstance)nextObject);
					if (!this.sectionedEdges && 
                        nextObject is EdgeInstance && 
                        ((EdgeInstance)nextObject).getEdge().isSectioned())
					{
						this.sectionedEdges = true;
					}
				}
				// Vertices and points share one bucket, and each is cast to MatingInstance on the
				// way in.
				if (nextObject is VertexInstance || nextObject is PointInstance)
				{
					this.points.add((MatingInstance)nextObject);
				}
				if (this.selectCurvedFace(nextObject))
				{
					this.curvedSurfaces.add((FaceInstance)nextObject);
				}
				if (nextObject is IReferencePointUV)
				{
					this.referencePoints.add((IReferencePointUV)nextObject);
				}
				// A block primitive whose figure is a NodeUV is not stored in primitives. Its
				// primary reference figure goes into referencePoints instead. The cast there
				// throws if that figure is not an IReferencePointUV.
				if (nextObject is com.renvonix.engineering.IBlockPrimitive)
				{
					if (selectNodePrimitive(nextObject))
					{
						com.renvonix.constraint.IReferenceFigureUV node = ((com.renvonix.engineering.IBlockPrimitive)nextObject).getPrimaryReferenceFigure();
						this.referencePoints.add((IReferencePointUV)node);
					}
					else
					{
						this.primitives.add((com.renvonix.engineering.IBlockPrimitive)nextObject);
					}
				}
				if (nextObject is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
				{
					this.designSketchXYZs.add(nextObject);
				}
			}
		}
        private bool selectAxisOrEdge(object pickedObject)
        {
			return (pickedObject is AxisInstance) || (pickedObject is EdgeInstance);
		}
		
        /// <summary>
        /// A face counts as curved when it reports a symmetry axis. Planar faces are picked
        /// separately, by having a normal plane.
        /// </summary>
        private bool selectCurvedFace(object pickedObject)
        {
			return (pickedObject is FaceInstance) && ((FaceInstance)pickedObject).getFace().hasSymmetryAxis();
		}
		
        private bool selectPlaneOrFace(object pickedObject)
        {
			return (pickedObject is PlaneInstance) || ((pickedObject is FaceInstance) && ((FaceInstance)pickedObject).getFace().hasNormalPlane());
		}
		
        private bool selectNodePrimitive(object pickedObject)
        {
            return
                pickedObject is com.renvonix.engineering.IBlockPrimitive
                &&
                ((com.renvonix.engineering.IBlockPrimitive)pickedObject).getFigure() is NodeFigureUV;
		}

        /// <summary>
        /// All buckets are created once here and afterwards only cleared, so the getters never
        /// return null.
        /// </summary>
        public GeometryInfoHolderFactory()
        {
            this.planes = new com.fenvovio.jgl.Array();
            this.axes = new com.fenvovio.jgl.Array();
            this.points = new com.fenvovio.jgl.Array();
            this.curvedSurfaces = new com.fenvovio.jgl.Array();
            this.primitives = new com.fenvovio.jgl.Array();
            this.referencePoints = new com.fenvovio.jgl.Array();
            this.designSketchXYZs = new com.fenvovio.jgl.Array();

            this.geometryInfoHolder = new NullGeometryInfoHolder();
        }

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		private bool sectionedFaces = false;
		private bool sectionedEdges = false;
		private com.fenvovio.jgl.Sequence planes;
		private com.fenvovio.jgl.Sequence axes;
		private com.fenvovio.jgl.Sequence points;
		private com.fenvovio.jgl.Sequence curvedSurfaces;
		private com.fenvovio.jgl.Sequence primitives;
		private com.fenvovio.jgl.Sequence referencePoints;
		private com.fenvovio.jgl.Sequence designSketchXYZs;
		private GeometryInfoHolder geometryInfoHolder;
	}
}
