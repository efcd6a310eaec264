/*
 * Models a hole feature as a subtractive boolean sketch operation. The Hole supplies diameters,
 * depth, thread and callout data, and the sketch supplies the plane and the NodeUV figures that
 * mark each hole center. Center nodes and the hole and thread length vectors are first looked up
 * in the design configuration for a given id, which can hold values per design state. When the
 * configuration has none, they are derived from the sketch and the hole's boundary condition, and
 * the length vectors are cached in fields. Thread getters fall back to the plain diameter or
 * neutral values when there is no valid tapped thread. Copying and mirroring build a new operation
 * from a transformed hole and sketch, and removal returns a restorer that brings back the sketch
 * and then the operation.
 */
namespace com.renvonix.design.ops
{
    using System;
    using com.renvonix.design.server;
    using com.renvonix.engineering;
    using com.renvonix.engineering.server;
    using com.renvonix.geometry;
    using com.renvonix.net;
    using com.renvonix.parametrics;
    using com.renvonix.parametrics.server;
    using com.renvonix.topology;
    using com.fenvovio.jgl;
    using com.renvonix.utils;
    using Array = com.fenvovio.jgl.Array;
    using Integer = java.lang.Integer;
    using Math = java.lang.Math;

    public class HoleOperation : BooleanSketchOperation, IHoleOperation, ITappedOperation, com.renvonix.engineering.IHoleInfoProvider
    {
        private Hole hole;
        private NodeUV node;

        /// <summary>
        /// These cached length vectors are used only when the configuration stores none. The
        /// compute methods fill them lazily, and only while they are null; the setters overwrite
        /// them directly.
        /// </summary>
        private VectorXYZ holeLengthVector;
        private VectorXYZ threadLengthVector;

        /// <summary>
        /// isMajorFace tests face curve signatures against these values: the first two are
        /// exclusive bounds and the third is a bit mask.
        /// </summary>
        private static int LOWER_HOLE_STEP_COMBINED_ID;
        private static int UPPER_HOLE_STEP_COMBINED_ID;
        private static int TAPERED_HOLE_STEP_COMBINED_ID;

        //create a HoleOperation
        public HoleOperation(DesignSketch sketch, Hole hole) :
                        base(sketch, BooleanOperator.SUBTRACTION_OPERATOR)
        {
            this.holeLengthVector = null;
            this.threadLengthVector = null;
            this.hole = hole;

            // If the boundary condition has a depth parameter, it is narrowed to its concrete
            // DoubleParameter through the Orb singleton and given this operation as owner.
            // getParameters later exposes this same parameter.
            IBoundaryCondition b = hole.getBoundaryCondition();
            IDoubleParameter d = b.getDepth();
            if (d != null)
            {
                DoubleParameter ds = (DoubleParameter)Orb.getSingleton().narrow(d);
                ds.setOwner(this);
            }
        }

        public override com.fenvovio.jgl.Sequence getParameters()
        {
            // The depth parameter is appended after the base operation's parameters, and only when
            // the boundary condition has one.
            com.fenvovio.jgl.Sequence a = base.getParameters();

            IBoundaryCondition b = hole.getBoundaryCondition();
            IDoubleParameter c = b.getDepth();
            if (c != null)
            {
                a.add(c);
            }

            return a;
        }

        public override TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform)
        {
            return copyTransform(transform, false);
        }

        public override TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
        {
            // The hole and the sketch are transformed separately and paired in a new operation.
            // For a pattern instance, the copy is also flagged and keeps the transform.
            Hole newHole = hole.copyTransform(transform, isGeometryPatternInstance);

            DesignSketch newSketch = ((DesignSketch)getSketch()).copyTransform(transform);
            TopologyOperation op = new HoleOperation(newSketch, newHole);
            if (op != null)
            {
                if (isGeometryPatternInstance == true)
                {
                    op.setGeometryPatternInstanceTrue();
                    op.setGeometryPatternTransform(transform);
                }
            }
            return op;
        }

        public override void debugDump()
        {
            this.hole.debugDump();
            base.debugDump();
        }

        public virtual Hole getHole()
        {
            return this.hole;
        }

        public virtual Sequence getHoleCenterNodes()
        {
            return getHoleCenterNodes(getDesign().getActiveConfiguration().getId());
        }

        public virtual Sequence getHoleCenterNodes(Integer configurationId)
        {
            // Nodes stored in the configuration take priority. Only when it has none are the
            // NodeUV figures read from the sketch's display primitives, each added as a copy, so a
            // sketch with three point figures yields three centers.
            Sequence nodes = getHoleCenterNodesFromConfiguration(configurationId);

            if (nodes == null)
            {
                nodes = new Array();

                //get the initial center plane hole nodes
                ForwardIterator it = ((DesignSketch)getSketch()).getDefinition().getDisplayPrimitives().start();
                while (it.atEnd() == false)
                {
                    BlockPrimitive p = (BlockPrimitive)it.nextElement();

                    if ((p.getFigure() is NodeUV) == true)
                    {
                        nodes.add(p.getFigure().copy());
                    }
                }
            }
            return nodes;
        }

        // --------------------------------------------
        //
        // interface IHoleOperation
        //
        // --------------------------------------------

        //get the center node for the appropriate sketch plane face.

        public virtual NodeUV getHoleCenterNodeForFace(IFace face, TransformXYZ transform, Sequence nodes)
        {
            NodeUV node;
            // A null face, meaning an edge or vertex condition, gives null. Otherwise the first
            // node is the default, and a search runs only when there are several nodes.
            if (face != null)
            {
                //offset the sketch plane for the correct depth
                PlaneXYZ start = getThreadStartPlane();
                node = (NodeUV)nodes.front();

                if (nodes.size() > 1)
                {
                    AxisXYZ faceSymmetry = face.getSymmetryAxis();

                    ForwardIterator it;
                    for (it = nodes.start(); it.atEnd() == false; )
                    {
                        NodeUV n = (NodeUV)it.nextElement();
                        // Each UV centroid is mapped onto the thread start plane rather than the
                        // raw sketch plane and then transformed. The first node whose point lies
                        // within 1e-06 of the face's symmetry axis is chosen.
                        PointXYZ p = transform.transform(start.mapUVtoXYZ(n.getCentroid()));

                        //if the map node is on the geometry face,
                        //then we found the correct map node.
                        if (faceSymmetry.getShortestDistance(p, new PointXYZ[] { PointXYZ.ORIGIN_XYZ }) < 1e-06)
                        {
                            node = n;
                            break;
                        }
                    }
                }
            }
            else
            //edge or vertex condition
            {
                node = null;
            }

            return node;
        }

        public virtual int getHoleCenterNodeIndexForFace(IFace face, Integer memberConfigId)
        {
            // This uses the thread center nodes of the configuration with the identity transform.
            // A null face leaves the index at 0, the same index as the first node.
            Sequence nodes = getThreadCenterNodes(memberConfigId);
            int index = 0;

            NodeUV node = getHoleCenterNodeForFace(face, TransformXYZ.IDENTITY_TRANSFORM, nodes);
            if (node != null)
            {
                index = nodes.indexOf(node);
            }

            return index;
        }

        public virtual PlaneXYZ getHoleDefinitionPlane()
        {
            return getSketch().getPlane();
        }

        public virtual double getLargestDiameter()
        {
            return hole.getLargestDiameter();
        }

        public virtual TappedThread getTappedThread()
        {
            return hole.getTappedThread();
        }

        public override Sequence getTargetProxies()
        {
            Sequence proxies = base.getTargetProxies();

            OperationTargetProxy proxy = null;
            IBoundaryCondition bc = hole.getBoundaryCondition();
            // Only the concrete server BoundaryCondition exposes a target topology proxy. It is
            // appended to the base proxies, and a new sequence is created if the base returned
            // null.
            if (bc != null && (bc is com.renvonix.design.server.BoundaryCondition) == true)
            {
                proxy = ((com.renvonix.design.server.BoundaryCondition)bc).getTargetTopologyProxy();
            }

            if (proxy != null)
            {
                if (proxies == null)
                {
                    proxies = new Array();
                }
                proxies.add(proxy);
            }

            return proxies;
        }

        public virtual VectorXYZ getHoleLengthVector()
        {
            return getHoleLengthVector(getDesign().getActiveConfiguration().getId());
        }

        public virtual VectorXYZ getHoleLengthVector(Integer configurationId)
        {
            // The lookup order is the configuration's stored vector, then the cached field, then
            // computing from the boundary condition. The cache is shared by all configuration ids.
            VectorXYZ holeLengthVector = this.getHoleLengthVectorFromConfiguration(configurationId);

            if (holeLengthVector == null)
            {
                if (this.holeLengthVector == null)
                {
                    this.computeHoleLengthVector();
                }
                holeLengthVector = this.holeLengthVector;
            }

            return holeLengthVector;
        }

        /** get the center of the tapped hole for the thread operation */
        public virtual Sequence getThreadCenterNodes(Integer configurationId)
        {
            //the center node for the thread is the same as the corresponding
            //hole center node
            return this.getHoleCenterNodes(configurationId);
        }

        public virtual VectorXYZ getThreadLengthVector()
        {
            return getThreadLengthVector(getDesign().getActiveConfiguration().getId());
        }

        public virtual VectorXYZ getThreadLengthVector(Integer configurationId)
        {
            VectorXYZ result;
            // Without a valid tapped thread the result is null for every configuration. Otherwise
            // it resolves in the same order as getHoleLengthVector.
            if (hasTappedThread() == false)
            {
                result = null;
            }
            else
            {
                VectorXYZ threadLengthVector = this.getThreadLengthVectorFromConfiguration(configurationId);

                if (threadLengthVector == null)
                {
                    if (this.threadLengthVector == null)
                    {
                        this.computeThreadLengthVector();
                    }
                    threadLengthVector = this.threadLengthVector;
                }

                result = threadLengthVector;
            }
            return result;
        }

        private void computeHoleLengthVector()
        {
            // The absolute actual depth scales the unit direction. For example, a depth of -25
            // along direction (0,0,-2) normalizes to (0,0,-1) and gives (0,0,-25).
            double depth = Math.abs(hole.getBoundaryCondition().getActualDepth());
            VectorXYZ direction = hole.getBoundaryCondition().getDirection().normalize();

            holeLengthVector = direction.scale(Math.abs(depth));
        }

        private void computeThreadLengthVector()
        {
            if (this.hasTappedThread() == false)
            {
                this.threadLengthVector = null;
            }
            else
            {
                TappedThread thread = hole.getTappedThread();
                double threadLength = thread.getThreadLength();
                double depth = Math.abs(hole.getBoundaryCondition().getActualDepth());
                // A thread length of -1.0, or one longer than the hole, is clamped to the hole
                // depth. With depth 12, a thread of 15 or -1.0 becomes 12, while a thread of 8
                // stays 8.
                if (threadLength == -1.0 || depth < threadLength)
                {
                    threadLength = depth;
                }
                VectorXYZ direction = hole.getBoundaryCondition().getDirection().normalize();
                this.threadLengthVector = direction.scale(Math.abs(threadLength));
            }
        }

        public virtual void setHoleLengthVector(VectorXYZ targetVector)
        {
            this.holeLengthVector = targetVector;
        }

        public virtual void setThreadLengthVector(VectorXYZ targetVector)
        {
            this.threadLengthVector = targetVector;
        }

        /** for the threaded region of the hole, what is the location of the sketch plane? */
        public virtual PlaneXYZ getThreadStartPlane()
        {
            PlaneXYZ sketchPlane = getSketch().getPlane();
            // The sketch plane is offset by the hole's shaft start depth, and
            // getHoleCenterNodeForFace maps centers onto this offset plane.
            return sketchPlane.offset(hole.getShaftStartDepth());
        }

        //this is the taper for the minor diameter in the threaded region
        //of the hole.

        public virtual AngleUV getThreadTaper()
        {
            AngleUV taper;

            if (hole is CommonTaperedHole)
            {
                CommonTaperedHole h = (CommonTaperedHole)hole;
                // The tangent of the taper is the major radius minus the hole radius, divided by
                // the actual depth. For example, major diameter 10, diameter 8 and depth 20 give
                // (5 - 4) / 20 = 0.05. Holes that are not tapered get AngleUV.ZERO.
                double major = h.getMajorDiameter() / 2.0;
                double depth = hole.getDiameter() / 2.0;
                double length = hole.getBoundaryCondition().getActualDepth();
                taper = com.renvonix.geometry.AngleUV.fromTangent((major - depth) / length);
            }
            else
            {
                taper = com.renvonix.geometry.AngleUV.ZERO;
            }

            return taper;
        }

        public virtual bool hasTappedThread()
        {
            // A thread counts only when it is present and reports itself valid. Every thread
            // getter in this class checks this first.
            return (hole.getTappedThread() != null) && (hole.getTappedThread().isValidThread()) == true;
        }

        public virtual bool isFaceTapped(IFace face)
        {
            return (hasTappedThread() == true) && (isMajorFace(face) == true);
        }

        public virtual bool isMajorFace(IFace face)
        {
            int signature = face.getCurveSignature();
            // A face is major when its curve signature lies strictly between the lower and upper
            // ids. For a tapered hole it is also major when every bit of the tapered mask is set
            // in the signature.
            bool result = ((signature > LOWER_HOLE_STEP_COMBINED_ID)
                            && (signature < UPPER_HOLE_STEP_COMBINED_ID))
                            || ((hole is CommonTaperedHole)
                            && (signature & TAPERED_HOLE_STEP_COMBINED_ID) == TAPERED_HOLE_STEP_COMBINED_ID);
            return result;
        }

        public override TopologyOperation mirror(PlaneXYZ plane)
        {
            return mirror(plane, false);
        }

        public override TopologyOperation mirror(PlaneXYZ plane, bool isGeometryPatternInstance)
        {
            // The hole is copied with the plane's mirror transform, while the sketch is mirrored
            // directly about the plane. For a pattern instance, that transform is the one recorded
            // on the result.
            TransformXYZ transform = plane.mirrorAbout();
            Hole flippedHole = hole.copyTransform(transform, isGeometryPatternInstance);

            DesignSketch mirroredSketch = ((DesignSketch)getSketch()).mirror(plane);
            TopologyOperation op = new HoleOperation(mirroredSketch, flippedHole);
            if (op != null)
            {
                if (isGeometryPatternInstance == true)
                {
                    op.setGeometryPatternInstanceTrue();
                    op.setGeometryPatternTransform(transform);
                }
            }
            return op;
        }

        /** return a vector with names of the callouts to display.  This structure
         *  represents the defaults for the operation, typically when its first created.
         */

        public virtual Sequence getDefaultCalloutStructure()
        {
            // The default callouts depend on how many centers the active configuration yields.
            return hole.getDefaultCalloutStructure(getHoleCenterNodes().size());
        }

        /** return a vector with names of all possible callouts to display */

        public virtual Sequence getAvailableCalloutStructure()
        {
            return hole.getAvailableCalloutStructure();
        }

        public virtual String getThreadClass()
        {
            // Returns an empty string when there is no valid tapped thread.
            return (!hasTappedThread() == true) ? "" : hole.getTappedThread().getThreadClass();
        }

        public virtual double getCBoreDepth()
        {
            double depth;

            // Only counterbored holes have a counterbore depth; every other hole kind reports 0.0.
            if (hole is CommonCounterBoredHole)
            {
                depth = ((CommonCounterBoredHole)hole).getCBoreDepth();
            }
            else
            {
                depth = 0.0;
            }
            return depth;
        }

        public virtual double getDiameter()
        {
            return hole.getDiameter();
        }

        public virtual AngleUV getCounterSinkAngle()
        {
            AngleUV angle;

            // Only countersunk holes carry an angle; every other hole kind reports AngleUV.ZERO.
            if (hole is CommonCounterSunkHole)
            {
                angle = ((CommonCounterSunkHole)hole).getCounterSinkAngle();
            }
            else
            {
                angle = AngleUV.ZERO;
            }
            return angle;
        }

        public virtual double getThreadLength()
        {
            // Returns 0.0 without a valid thread. Otherwise the raw thread length is returned
            // unclamped, so the -1.0 that computeThreadLengthVector turns into the full depth
            // passes through unchanged.
            return (!this.hasTappedThread() == true) ? 0.0 : hole.getTappedThread().getThreadLength();
        }

        public virtual double getTapDrill()
        {
            double tapDiameter;

            // Without a valid thread, the tap drill, minor, pitch and major diameters in this
            // class all fall back to the plain hole diameter.
            if (this.hasTappedThread() == false)
            {
                tapDiameter = this.getDiameter();
            }
            else
            {
                tapDiameter = this.hole.getTappedThread().getTapDrillDiameter();
            }

            return tapDiameter;
        }

        public virtual double getCounterDiameter()
        {
            return hole.getCounterDiameter();
        }

        public virtual String getThreadName()
        {
            return (!hasTappedThread() == true) ? "" : hole.getTappedThread().getName();
        }

        public virtual double getHoleDepth()
        {
            //if hole is a through all condition, return -1,
            //otherwise the absolute value of its depth.
            double n;
            // Through-all holes report -1.0 instead of a depth. Any other condition reports the
            // absolute actual depth, so -18 becomes 18.
            if (hole.getBoundaryCondition() is IThroughAllEndCondition)
            {
                n = -1.0;
            }
            else
            {
                n = Math.abs(hole.getBoundaryCondition().getActualDepth());
            }
            return n;
        }

        public virtual int getNumberOfHoles()
        {
            // Counts the centers of the active configuration, falling back to the sketch's point
            // figures when the configuration stores none.
            int n = getHoleCenterNodes().size();

            return n;
        }

        public virtual double getMinorDiameter()
        {
            double minor;

            if (this.hasTappedThread() == false)
            {
                minor = this.getDiameter();
            }
            else
            {
                minor = this.hole.getTappedThread().getMinorDiameter();
            }

            return minor;
        }

        public virtual double getPitchDiameter()
        {
            double pitch;

            if (this.hasTappedThread() == false)
            {
                pitch = this.getDiameter();
            }
            else
            {
                pitch = this.hole.getTappedThread().getPitchDiameter();
            }

            return pitch;
        }

        public virtual double getMajorDiameter()
        {
            double major;

            if (this.hasTappedThread() == false)
            {
                major = this.getDiameter();
            }
            else
            {
                major = this.hole.getTappedThread().getMajorDiameter();
            }

            return major;
        }

        public override Restorer removeFromDesign()
        {
            //first remove the HoleOperation
            Restorer r = base.removeFromDesign();

            //remove the sketch for this operator
            Restorer rSketch = this.getSketchLocal().removeFromDesign();
            Restorer back = new HoleOperation_Restorer(this, rSketch, r);

            return back;
        }

        /**
         *  This method gets the center nodes stored in the given configuration, if any.
         *
         * @param    configurationId     the id to test and use for querys
         */

        private Sequence getHoleCenterNodesFromConfiguration(Integer configurationId)
        {
            // Returns null unless the configuration found for the id is the concrete server
            // DesignConfiguration, which is then asked for the current design state. A null result
            // makes callers fall back to the sketch.
            Sequence nodes = null;
            IDesignState state = getState();
            IDesignConfiguration config = getDesign().getConfigurationById(configurationId);
            if ((config is com.renvonix.design.server.DesignConfiguration) == true)
            {
                nodes = ((com.renvonix.design.server.DesignConfiguration)config).getHoleCenterNodes(state);
            }

            return nodes;
        }

        private com.renvonix.geometry.VectorXYZ getHoleLengthVectorFromConfiguration(Integer configurationId)
        {
            // Uses the same lookup as getHoleCenterNodesFromConfiguration; a null result sends
            // getHoleLengthVector to its cache.
            com.renvonix.geometry.VectorXYZ vector = null;
            IDesignState state = getState();
            IDesignConfiguration config = getDesign().getConfigurationById(configurationId);
            if ((config is com.renvonix.design.server.DesignConfiguration) == true)
            {
                vector = ((com.renvonix.design.server.DesignConfiguration)config).getHoleLengthVector(state);
            }

            return vector;
        }

        private VectorXYZ getThreadLengthVectorFromConfiguration(Integer configurationId)
        {
            // A null result here sends getThreadLengthVector to its cached or computed vector.
            com.renvonix.geometry.VectorXYZ vector = null;
            IDesignState state = getState();
            IDesignConfiguration config = getDesign().getConfigurationById(configurationId);
            if ((config is com.renvonix.design.server.DesignConfiguration) == true)
            {
                vector = ((com.renvonix.design.server.DesignConfiguration)config).getThreadLengthVector(state);
            }

            return vector;
        }

        //restores the sketch first, then the hole operation
        public class HoleOperation_Restorer : Restorer
        {
            private HoleOperation operation;
            public readonly Restorer operationRestorer;
            public readonly Restorer sketchRestorer;

            public HoleOperation_Restorer(HoleOperation operation, Restorer sketchRestorer, Restorer operationRestorer)
            {
                this.operation = operation;
                this.sketchRestorer = sketchRestorer;
                this.operationRestorer = operationRestorer;
            }

            public override void restore()
            {
                // The sketch comes back before the operation, reversing the removal order of
                // removeFromDesign.
                sketchRestorer.restore();
                operationRestorer.restore();
            }
        }

    }
}
