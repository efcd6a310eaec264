/*
 * Models a sketch placed on a plane in a design workspace: a block definition of primitives and
 * dimensions, the topology operation that uses it, and a proxy for the target that supplies its
 * plane. Figure and dimension queries first ask the design's active configuration and fall back to
 * the definition; copies made by copyTransform and mirror have no operation of their own and
 * borrow their seed sketch's. Much of the code keeps a loop id map from integer ids to sets of
 * figure signatures, built fresh or greedily re-matched against the current figure so ids follow
 * figures whose signatures survive. Complex primitives instead get per-primitive seeds, scaled
 * into separate id ranges. removeFromDesign detaches the sketch's parameters and returns a
 * restorer that puts them back.
 */
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.engineering;
using com.renvonix.parametrics.server;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.utils;
using java.lang;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server
{
    /// <summary>
    /// Besides holding the sketch, it answers the parameter owner callbacks by handing them to the
    /// owning design's configuration context, and nests the predicates used by loop matching and
    /// the restorer used by removal.
    /// </summary>
    public class DesignSketch : NamedDesignComponent, IDesignSketch, IBlockDefinitionOwner, IParameterOwner
    {
        /// <summary>
        /// Starts as the XY plane and stays there when the constructor receives a null plane, until
        /// setPlane, updatePlane or updatePlaneForConfigurationActivation stores another.
        /// </summary>
        private PlaneXYZ plane = PlaneXYZ.PLANE_XY;
        /// <summary>
        /// Null for sketches made by copyTransform and mirror, which makes updatePlane leave their
        /// plane alone and getPlaneProducer and getPlaneMember return null.
        /// </summary>
        private OperationTargetProxy planeProxy;

        /// <summary>
        /// The same object is handed to copies from copyTransform and mirror, so every copy of a
        /// seed reads the same primitives and dimensions; terminate sets it to null.
        /// </summary>
        private BlockDefinition definition = null;
        private TopologyOperation operation = null;
        /// <summary>
        /// Null on an original sketch; on a copy it points at the first sketch of the copy chain,
        /// because copying a copy passes the existing seed along instead of pointing at the copy.
        /// </summary>
        private DesignSketch patternSeedSketch = null;
        /// <summary>
        /// When true, setActualPlane stores the plane aligned to the axes instead of as given.
        /// </summary>
        private bool adjustPlane;
        /// <summary>
        /// Passed to the definition when sweep signatures are built, and carried unchanged into
        /// copies and mirrors.
        /// </summary>
        private int sketchID;

        // "working" features of loop-matching algorithm
        private HashMap loopIdMap = null;
        /// <summary>
        /// Set by setOperation when the new operation is neither null nor a define-sketch
        /// operation; in that case the loop id map itself is left as it was.
        /// </summary>
        private bool loopIdMapUpdateRequired = false;

        // Loop Id Seeds for complex primitives
        private HashMap complexPrimitiveLoopIdSeedMap = null;

        /// <summary>
        /// The fields are assigned before setActualPlane runs, so it sees the requested adjustPlane
        /// value and a definition for getDimensions; with a null plane the default XY plane stays
        /// and getDimensions is not called.
        /// </summary>
        public DesignSketch(DesignWorkspace workspace, PlaneXYZ inputPlane, OperationTargetProxy planeProxy, BlockDefinition definition, int sketchID, bool adjustPlane) : base(workspace)
        {
            this.definition = definition;
            this.planeProxy = planeProxy;
            this.sketchID = sketchID;
            this.adjustPlane = adjustPlane;

            if (inputPlane != null)
            {
                setActualPlane(inputPlane);
            }
        }

        /// <summary>
        /// True only when the operation is itself a define-sketch operation; a sketch used by any
        /// other operation, or by none, returns false.
        /// </summary>
        public virtual bool canDelete()
        {
            return operation is IDefineSketchOperation;
        }

        /// <summary>
        /// Prints the fields, the operation's state name, each loop id with the number of
        /// signatures it holds followed by the signatures, and then the definition's own dump, to
        /// standard output.
        /// </summary>
        public virtual void dump()
        {
            java.util.Enumeration enumeration;
            HashSet hashset;
            java.lang.System.@out.println("DesignSketch.dump()");
            java.lang.System.@out.println("===================");
            java.lang.System.@out.println("--> Name = " + getName());
            java.lang.System.@out.println(" Member Data");
            java.lang.System.@out.println(" ------ ----");
            java.lang.System.@out.println("--> plane = " + plane);
            java.lang.System.@out.println("--> planeProxy = " + planeProxy);
            java.lang.System.@out.println("--> adjustPlane = " + (adjustPlane ? "true" : "false"));
            java.lang.System.@out.println("--> operation  = " + operation);
            if (operation != null && operation.getState() != null)
            {
                java.lang.System.@out.println("    operation.getState().getName() = " + operation.getState().getName());
            }
            if (loopIdMap == null)
            {
                java.lang.System.@out.println("--> loopIdMap  = null");
            }
            else
            {
                java.lang.System.@out.println("--> loopIdMap.size () = " + loopIdMap.size());
                java.lang.System.@out.println("          ID  # figures  signitures");
                java.lang.System.@out.println("        ----- --------- ------------");
                for (enumeration = loopIdMap.keys(); enumeration.hasMoreElements(); )
                {
                    Integer integer = (Integer)enumeration.nextElement();
                    hashset = (HashSet)loopIdMap.get(integer);
                    // The id is padded to 4 columns and the signature count to 10 so the rows line
                    // up under the header printed above.
                    java.lang.System.@out.print("         " + ApplicationContext.prefixString(integer, 4) + ApplicationContext.prefixString(hashset.size(), 10) + " ");
                    for (java.util.Enumeration enumeration1 = hashset.elements(); enumeration1.hasMoreElements();)
                    {
                        string s = (string)enumeration1.nextElement();
                        java.lang.System.@out.print(s);
                        if (enumeration1.hasMoreElements())
                        {
                            java.lang.System.@out.print(", ");
                        }
                        else
                        {
                            java.lang.System.@out.print("\n");
                        }
                    }
                }
            }
            java.lang.System.@out.println("--> definition.dump() ...");
            definition.dump();
        }

        /// <summary>
        /// A name set on the component wins; otherwise the name of the operation's local state is
        /// used, and with no operation or no local state the result is the literal Unknown.
        /// </summary>
        public override string getName()
        {
            string s = base.getName();
            if (s != null)
            {
                return s;
            }
            DesignState designstate = null;
            if (operation != null)
            {
                designstate = operation.getStateLocal();
            }
            return designstate != null ? designstate.getName() : "Unknown";
        }

        /// <summary>
        /// Holds exactly one entry, the plane proxy, which is null on copies and mirrors.
        /// </summary>
        public virtual Sequence getAllProxies()
        {
            Sequence sequence = new Array();
            sequence.add(getPlaneProxy());
            return sequence;
        }

        /// <summary>
        /// Sources of display primitives come first and those of guide primitives second; only
        /// sources that are OperationTargetProxy objects are kept, so primitives with other or null
        /// sources add nothing.
        /// </summary>
        public virtual Sequence getPrimitiveProxies()
        {
            Sequence sequence = new Array();
            BlockDefinition blockdefinition = getDefinition();
            for (ForwardIterator forwarditerator = blockdefinition.getDisplayPrimitives().start(); !forwarditerator.atEnd(); )
            {
                BlockPrimitive blockprimitive = (BlockPrimitive)forwarditerator.nextElement();
                object source = blockprimitive.getSource();
                if (source is OperationTargetProxy)
                {
                    sequence.add(source);
                }
            }

            for (ForwardIterator forwarditerator = blockdefinition.getGuidePrimitives().start(); !forwarditerator.atEnd(); )
            {
                BlockPrimitive blockprimitive = (BlockPrimitive)forwarditerator.nextElement();
                object source = blockprimitive.getSource();
                if (source is OperationTargetProxy)
                {
                    sequence.add(source);
                }

            }

            return sequence;

        }

        public virtual IBlockDefinition getBlockDefinition()
        {
            return definition;
        }

        /// <summary>
        /// A sequence from the active configuration is returned as it is; only when it is null are
        /// dimensions built from the definition, each as a DesignDimension on the current plane. A
        /// definition without dimensions gives an empty sequence, not null.
        /// </summary>
        public virtual Sequence getDimensions()
        {
            DesignSketch designsketch = this;
            Sequence sequence = null;
            sequence = designsketch.getDimensionsFromConfiguration();
            if (sequence == null)
            {
                sequence = new Array();
                Sequence sequence1 = definition.getDimensions();
                if (sequence1 != null)
                {
                    for (ForwardIterator forwarditerator = sequence1.start(); !forwarditerator.atEnd(); )
                    {
                        BlockDimension blockdimension = (BlockDimension)forwarditerator.nextElement();
                        // Each dimension is paired with the plane the sketch holds at this moment
                        // and with its parameter.
                        sequence.add(new DesignDimension(blockdimension.getDimension(), plane, blockdimension.getParameter()));
                    }

                }
            }
            return sequence;
        }

        /// <summary>
        /// Returns null whenever the chain of operation, state, design and active configuration
        /// breaks at any link, which makes getDimensions fall back to the definition; an answer
        /// from the configuration is passed on even when it is empty.
        /// </summary>
        Sequence getDimensionsFromConfiguration()
        {
            Sequence sequence = null;
            ITopologyOperation itopologyoperation = getOperation();
            if (itopologyoperation == null)
            {
                return null;
            }
            IDesignState idesignstate = itopologyoperation.getState();
            if (idesignstate != null)
            {
                // The state must be a DesignState for this cast to succeed.
                Design design = ((DesignState)idesignstate).getDesign();
                if (design != null)
                {
                    IDesignConfiguration idesignconfiguration = design.getActiveConfiguration();
                    if (idesignconfiguration != null)
                    {
                        sequence = ((DesignConfiguration)idesignconfiguration).getDimensionsForSketch(this);
                    }
                }
            }
            return sequence;
        }

        /// <summary>
        /// Same as getFigure(false): configuration figure first, definition figure second, empty
        /// composite last.
        /// </summary>
        public virtual FigureUV getFigure()
        {
            DesignSketch designsketch = this;
            return designsketch.getFigure(false);
        }

        /// <summary>
        /// The closed figures of the sketch offset by the given distance (a positive distance
        /// offsets toward the inside), as one composite; empty when the offset fails.
        /// </summary>
        public virtual FigureUV getOffsetFigure(double offset)
        {
            // Offsets are collected here and wrapped in one composite at the end.
            Sequence offsetFigures = new Array();
            try
            {
                // Each closed figure is offset on its own by the shared helper; open figures of
                // the sketch are not offset at all.
                com.renvonix.topology.server.HelperXYZ helper = com.renvonix.topology.server.HelperXYZ.getSingleton();
                for (ForwardIterator ii = getFigure().getClosedFigures().start(); !ii.atEnd(); ii.advance())
                {
                    // A null result adds nothing for that figure, while several results from one
                    // figure are all kept.
                    Sequence figures = helper.offset((FigureUV)ii.get(), offset, 1);
                    if (figures != null)
                    {
                        for (ForwardIterator j = figures.start(); !j.atEnd(); j.advance())
                        {
                            offsetFigures.add(j.get());
                        }
                    }
                }
            }
            catch (TopologyException)
            {
                // A failure on any figure also drops the figures already offset, so the composite
                // holds either every offset or none.
                offsetFigures.clear();
            }
            return new CompositeFigureUV(offsetFigures);
        }

        /// <summary>
        /// With onlyFromDefinition false the active configuration's figure takes precedence; when
        /// it is null, or the flag is true, the definition's figure is used, and if that is null
        /// too an empty CompositeFigureUV is returned, so callers never get null.
        /// </summary>
        FigureUV getFigure(bool onlyFromDefinition)
        {
            DesignSketch designsketch = this;
            FigureUV figureuv = null;
            if (!onlyFromDefinition)
            {
                figureuv = designsketch.getFigureFromConfiguration();
            }
            if (figureuv == null)
            {
                figureuv = definition.getFigure();
            }
            return figureuv != null ? figureuv : new CompositeFigureUV();

        }

        /// <summary>
        /// A copy from copyTransform or mirror has no operation, so it borrows its seed's operation
        /// and asks the configuration for the seed's figure instead of its own. Returns null when
        /// no operation or state is found or there is no active configuration.
        /// </summary>
        FigureUV getFigureFromConfiguration()
        {
            FigureUV figureuv = null;
            ITopologyOperation itopologyoperation = getOperation();
            bool fromSeedSketch = false;
            if (itopologyoperation == null && patternSeedSketch != null)
            {
                itopologyoperation = patternSeedSketch.getOperation();
                fromSeedSketch = true;
            }
            if (itopologyoperation != null)
            {
                IDesignState idesignstate = itopologyoperation.getState();
                if (idesignstate != null)
                {
                    // Unlike getDimensionsFromConfiguration, the state is cast to DesignPartState
                    // here.
                    IDesignConfiguration idesignconfiguration = ((DesignPartState)idesignstate).getDesign().getActiveConfiguration();
                    if (idesignconfiguration != null)
                    {
                        figureuv = ((DesignConfiguration)idesignconfiguration).getFigureForSketch(!fromSeedSketch ? this : patternSeedSketch);
                    }
                }
            }
            return figureuv;
        }

        /// <summary>
        /// Gets the figure for sweep.
        /// </summary>
        /// <param name="createSweepFigureSignitures">if set to <c>true</c> [create sweep figure signitures].</param>
        /// <returns></returns>
        public virtual FigureUV getFigureForSweep(bool createSweepFigureSignitures)
        {
            // Sweep signatures are keyed by this sketch's id; the configuration is not consulted,
            // only the definition, and a null figure becomes an empty composite.
            FigureUV figureuv=null;
            if (createSweepFigureSignitures)
            {
                figureuv = definition.getFigureWithSweepSignitures(getSketchID());
            }
            else
            {
                figureuv = definition.getFigure();
            }
            return figureuv != null ? figureuv : new CompositeFigureUV();
        }

        /// <summary>
        /// Only display primitives are checked, not guide primitives, and the scan stops at the
        /// first complex one.
        /// </summary>
        public virtual bool hasComplexFigures()
        {
            Sequence sequence = definition.getDisplayPrimitives();
            for (java.util.Enumeration enumeration = sequence.elements(); enumeration.hasMoreElements(); )
            {
                if (enumeration.nextElement() is IComplexFigurePrimitive)
                {
                    return true;
                }
            }

            return false;
        }

        /// <returns> A FigureUV </returns>
        public virtual FigureUV getNonComplexFigurePrimitivesFigure()
        {
            // The predicate keeps every primitive that is not an IComplexFigurePrimitive, so this
            // is the figure the loop id map is built and matched from; complex primitives get
            // their ids through seeds instead.
            return definition.getFigure(new NonComplexFigurePredicate(this));
        }

        /// <summary>
        /// Every complex display primitive appends its tool body figures to one shared array,
        /// receiving its seed multiplied by 0x2710 as the second argument: seed 1 gives 0x2710,
        /// seed 2 twice that. A primitive keeps its seed across calls while it stays in the
        /// definition, so it receives the same value each time.
        /// </summary>
        public virtual Sequence getComplexFigurePrimitvesFiguresWithLoopIds()
        {
            DesignSketch designsketch = this;
            Array toolbodyFigures = new Array();
            bool hasComplexPrimitive = false;
            Sequence sequence = definition.getDisplayPrimitives();
            for (ForwardIterator forwarditerator = sequence.start(); !forwarditerator.atEnd(); )
            {
                BlockPrimitive blockprimitive = (BlockPrimitive)forwarditerator.nextElement();
                if (blockprimitive is IComplexFigurePrimitive)
                {
                    hasComplexPrimitive = true;
                    IComplexFigurePrimitive icomplexfigureprimitive = (IComplexFigurePrimitive)blockprimitive;
                    icomplexfigureprimitive.getToolbodyFiguresWithLoopIds(toolbodyFigures, designsketch.getComplexFigurePrimitiveLoopIdSeed(icomplexfigureprimitive) * 0x2710);
                }
            }

            // With no complex primitive left the seed map is dropped, so the next complex
            // primitive to appear starts again at seed 1.
            if (!hasComplexPrimitive)
            {
                complexPrimitiveLoopIdSeedMap = null;
            }
            return toolbodyFigures;
        }
        /// <summary>
        /// The first lookup while the map is null creates it holding only this primitive at seed 1.
        /// Later lookups return the seed stored under the primitive's id; an unknown id triggers a
        /// rebuild of the map against the definition and a second lookup. Because seeds are keyed
        /// by id, a primitive keeps its seed while others come and go.
        /// </summary>
        int getComplexFigurePrimitiveLoopIdSeed(IComplexFigurePrimitive targetPrimitive)
        {
            DesignSketch designsketch = this;
            if (complexPrimitiveLoopIdSeedMap == null)
            {
                complexPrimitiveLoopIdSeedMap = new HashMap();
                Integer integer = new Integer(((BlockPrimitive)targetPrimitive).getID());
                complexPrimitiveLoopIdSeedMap.add(integer, new Integer(1));
                return 1;
            }
            Integer integer1 = new Integer(((BlockPrimitive)targetPrimitive).getID());
            Integer integer2 = (Integer)complexPrimitiveLoopIdSeedMap.get(integer1);
            if (integer2 == null)
            {
                designsketch.updateComplexePrimitiveLoopIdSeedMap();
                integer2 = (Integer)complexPrimitiveLoopIdSeedMap.get(integer1);
            }
            return integer2.intValue();

        }

        /// <summary>
        /// Rebuilds the seed map against the current display primitives: entries of primitives that
        /// are gone are dropped, surviving entries keep their seed, and each new complex primitive
        /// gets the smallest seed not in use, counting from 1. For example {7:1, 9:2}, with
        /// primitive 9 removed and 12 added, becomes {7:1, 12:2}, since seed 1 is still held by 7.
        /// </summary>
        void updateComplexePrimitiveLoopIdSeedMap()
        {
            HashMap hashmap = new HashMap();
            for (java.util.Enumeration enumeration = definition.getDisplayPrimitives().elements(); enumeration.hasMoreElements(); )
            {
                object primitive = enumeration.nextElement();
                if (primitive is IComplexFigurePrimitive)
                {
                    // Current complex primitives keyed by id; the ids already in the seed map are
                    // removed below so only new primitives remain here.
                    hashmap.add(new Integer(((com.renvonix.engineering.server.Primitive)primitive).getID()), primitive);
                }
            }

            java.util.Enumeration enumeration1 = complexPrimitiveLoopIdSeedMap.keys();
            HashSet hashset = new HashSet();
            while (enumeration1.hasMoreElements()) 
            {
                Integer integer = (Integer)enumeration1.nextElement();
                if (hashmap.get(integer) == null)
                {
                    complexPrimitiveLoopIdSeedMap.remove(integer);
                }
                else
                {
                    Integer integer1 = (Integer)complexPrimitiveLoopIdSeedMap.get(integer);
                    hashmap.remove(integer);
                    // Seeds still held by surviving primitives, checked below so a new primitive
                    // is never given one of them.
                    hashset.add(integer1);
                }
            }

            enumeration1 = hashmap.keys();
            Integer integer2 = new Integer(1);
            while (enumeration1.hasMoreElements()) 
            {
                Integer integer3 = (Integer)enumeration1.nextElement();
                // Skips every taken seed; the counter also moves on after each assignment, so two
                // new primitives never share a seed.
                while (hashset.get(integer2) != null) 
                {
                    integer2 = new Integer(integer2.intValue() + 1);
                }
                complexPrimitiveLoopIdSeedMap.add(integer3, integer2);
                integer2 = new Integer(integer2.intValue() + 1);
            }
        }

        /// <returns> An operation </returns>
        public virtual ITopologyOperation getOperation()
        {
            // Null until setOperation stores one, and always null on copies and mirrors.
            return operation;
        }

        /// <summary>
        /// When the operation is not the define-sketch operation itself, the design behind its part
        /// state is asked for this sketch's define-sketch operation; with no operation, no state,
        /// or a state that is not a DesignPartState the result is null.
        /// </summary>
        public virtual IDefineSketchOperation getDefineSketchOperation()
        {
            if (operation is IDefineSketchOperation)
            {
                return (IDefineSketchOperation)operation;
            }
            if (operation != null)
            {
                IDesignState idesignstate = operation.getState();
                if (idesignstate is DesignPartState)
                {
                    return ((DesignPartState)idesignstate).getDesign().getDefineSketchOperationForSketch(this);
                }
            }
            return null;
        }

        /// returns_ A loop Id map
        public virtual HashMap getLoopIdMap()
        {
            // Returns the field itself, so changes made through the returned map, and the in-place
            // clear in synchronizeLoopIdMap, are seen on both sides.
            return loopIdMap;
        }

        /// <summary>
        /// Also the live field; null until a complex primitive asks for its seed, and again after
        /// getComplexFigurePrimitvesFiguresWithLoopIds finds none.
        /// </summary>
        public virtual HashMap getComplexPrimitiveLoopIdSeedMap()
        {
            return complexPrimitiveLoopIdSeedMap;
        }

        public virtual IRemoteVectorProducerXYZ getNormalProducer()
        {
            // A new producer bound to this sketch on every call.
            return new SketchNormalProducer(this);
        }

        public virtual PlaneXYZ getPlane()
        {
            return plane;
        }

        public virtual IDesignMember getPlaneMember()
        {
            // Null when the sketch has no plane proxy, as on copies and mirrors.
            return planeProxy != null ? planeProxy.getMemberOriginal() : null;
        }

        public virtual IRemotePlaneProducerXYZ getPlaneProducer()
        {
            // A TopologyException while finding the planar target turns into null, so callers such
            // as removeFromDesign and ScopedRestorer.restore see a failed lookup the same as a
            // missing proxy.
            try
            {
                return planeProxy != null ? planeProxy.findPlanarTarget(getWorkspace()) : null;
            }
            catch (TopologyException)
            {
                return null;
            }
        }

        /// <returns> A point producer </returns>
        public virtual IRemotePointProducerXYZ getSketchCentroidProducer()
        {
            // A new producer bound to this sketch on every call.
            return new SketchCentroidProducerXYZ(this);
        }

        public virtual Sequence getTaggedFieldDefinitions()
        {
            return definition.getTaggedFieldDefinitions();
        }

        public virtual int getSketchID()
        {
            return sketchID;
        }

        /// <summary>
        /// The copy shares this sketch's definition and id, takes the transformed plane, or the
        /// same plane when transform is null, and has no plane proxy and adjustPlane false, so the
        /// plane is stored without axis alignment and updatePlane leaves it alone.
        /// </summary>
        public virtual DesignSketch copyTransform(TransformXYZ transform)
        {
            PlaneXYZ planexyz = transform != null ? transform.transform(plane) : plane;
            DesignSketch designsketch1 = new DesignSketch(getWorkspace(), planexyz, null, definition, getSketchID(), false);
            // Copying a copy keeps the existing seed, so every copy in a chain points straight at
            // the original sketch.
            designsketch1.patternSeedSketch = patternSeedSketch != null ? patternSeedSketch : this;
            return designsketch1;
        }

        /// <returns> An int </returns>
        public virtual int countDisplayPrimitives()
        {
            return definition.countDisplayPrimitives();
        }

        /// <returns> An int </returns>
        public virtual int countGuidePrimitives()
        {
            return definition.countGuidePrimitives();
        }

        /// <summary>
        /// Built like copyTransform, with this sketch's plane mirrored in mirrorPlane and the same
        /// root seed recorded.
        /// </summary>
        public virtual DesignSketch mirror(PlaneXYZ mirrorPlane)
        {
            PlaneXYZ planexyz = plane.mirror(mirrorPlane);
            DesignSketch designsketch1 = new DesignSketch(getWorkspace(), planexyz, null, definition, getSketchID(), false);
            designsketch1.patternSeedSketch = patternSeedSketch != null ? patternSeedSketch : this;
            return designsketch1;
        }

        public virtual BlockDefinition getDefinition()
        {
            return definition;
        }

        public virtual OperationTargetProxy getPlaneProxy()
        {
            return planeProxy;
        }

        /// <summary>
        /// Takes the sketch's parameters out of the design's parameter table: for each dimension
        /// with a local parameter, the parameter is removed, its owner cleared and the dimension
        /// remembered; the angle parameter of a catalog feature plane producer is removed as well,
        /// but only while this sketch owns it. The returned ScopedRestorer undoes all of it.
        /// </summary>
        public virtual com.renvonix.utils.Restorer removeFromDesign()
        {
            Array removedDimensions = new Array();
            Array parameterRestorers = new Array();
            ParameterTable parametertable = getWorkspace().getOwnedDesignLocal().getParameterTable();
            for (ForwardIterator forwarditerator = definition.getDimensions().start(); !forwarditerator.atEnd(); )
            {
                BlockDimension blockdimension = (BlockDimension)forwarditerator.nextElement();
                Parameter parameter = blockdimension.getParameterLocal();
                if (parameter != null)
                {
                    // The restorer returned by the table is kept so ScopedRestorer can put the
                    // parameter back.
                    parameterRestorers.add(parametertable.removeParameter(parameter));
                    parameter.setOwner(null);
                    removedDimensions.add(blockdimension);
                }
            }

            IRemotePlaneProducerXYZ iremoteplaneproducerxyz = getPlaneProducer();
            if (iremoteplaneproducerxyz is ICatalogFeaturePlaneProducer)
            {
                IAngleParameter iangleparameter = ((ICatalogFeaturePlaneProducer)iremoteplaneproducerxyz).getAngle();
                // The owner check leaves an angle owned by anything else in the table.
                if (iangleparameter != null && iangleparameter.getOwner() == this)
                {
                    parameterRestorers.add(parametertable.removeParameter((Parameter)iangleparameter));
                    ((Parameter)iangleparameter).setOwner(null);
                }
            }
            return new ScopedRestorer(this, removedDimensions, parameterRestorers);

        }
        /// <summary>
        /// Affects only later calls of setActualPlane; the stored plane is not realigned.
        /// </summary>
        public virtual void setAdjustPlane(bool adjustPlane)
        {
            this.adjustPlane = adjustPlane;
        }

        public virtual bool getAdjustPlane()
        {
            return adjustPlane;
        }

        public virtual void resetCachedData()
        {
        }

        public virtual com.renvonix.utils.Restorer onParameterChanging(IParameter parameter, object newValue)
        {
            // Parameter changes and removals are both passed to the configuration context of the
            // design that owns the workspace, whose restorer is returned for undo.
            return getWorkspace().getOwnedDesignLocal().getConfigurationContext().onParameterChanging(parameter, newValue);
        }

        public virtual com.renvonix.utils.Restorer onParameterRemoved(IParameter parameter)
        {
            return getWorkspace().getOwnedDesignLocal().getConfigurationContext().onDelete(parameter);
        }

        public virtual void setDefinition(BlockDefinition definition)
        {
            this.definition = definition;
            // The new definition is stored first, so getDimensions reads from it.
            getDimensions();
        }

        public virtual void setOperation(TopologyOperation operation)
        {
            // Only a real change of operation touches the loop ids: a null or define-sketch
            // operation clears the map through updateLoopIdMap, any other only sets
            // loopIdMapUpdateRequired.
            if (this.operation != operation)
            {
                this.operation = operation;
                if (operation == null || operation is IDefineSketchOperation)
                {
                    updateLoopIdMap();
                }
                else
                {
                    loopIdMapUpdateRequired = true;
                }
            }
            // Runs in every case, even when the same operation is passed again.
            getDimensions();
        }

        public virtual void setPlaneProxy(OperationTargetProxy planeProxy)
        {
            this.planeProxy = planeProxy;
        }

        public virtual void setPlane(PlaneXYZ inputPlane)
        {
            DesignSketch designsketch = this;
            designsketch.setActualPlane(inputPlane);
        }

        public override void setName(string name)
        {
            // The old name is read before base.setName, so it may be the state's name or Unknown
            // from the getName fallback. When it equals the new name nothing more happens;
            // otherwise the new name is copied onto the state of the define-sketch operation so
            // both carry the same name.
            string s = getName();
            base.setName(name);
            if (s != null && StringImpl.equals(s, name))
            {
                return;
            }
            IDefineSketchOperation idefinesketchoperation = getDefineSketchOperation();
            if (idefinesketchoperation != null)
            {
                IDesignState idesignstate = idefinesketchoperation.getState();
                if (idesignstate != null)
                {
                    ((DesignState) idesignstate).setName(name);
                }
            }
        }

        public override void terminate()
        {
            // After this the definition is null, so calls that read it, such as getFigure,
            // getDimensions or dump, cannot be made on this sketch any more.
            definition.terminate();
            definition = null;
            planeProxy = null;
            operation = null;
            base.terminate();
        }

        public virtual void unConstrain()
        {
            // Requires a plane proxy; when its target is an IDesignSlave, the constraint between
            // the proxy and this sketch is enforced with false, otherwise nothing happens.
            if (!(planeProxy.getProxiedTarget() is IDesignSlave))
            {
                return;
            }
            else
            {
                ((IDesignSlave)planeProxy.getProxiedTarget()).enforceConstraint(planeProxy, this, false);
                return;
            }
        }

        public virtual void setSketchID(int sketchID)
        {
            this.sketchID = sketchID;
        }

        public virtual void selfConstrain()
        {
            // Like unConstrain but passes true, and only when the slave target has a master.
            if (!(planeProxy.getProxiedTarget() is IDesignSlave))
            {
                return;
            }
            if (((IDesignSlave)planeProxy.getProxiedTarget()).getMaster() != null)
            {
                ((IDesignSlave)planeProxy.getProxiedTarget()).enforceConstraint(planeProxy, this, true);
            }
        }

        static double getUnitBasedExtents(DesignWorkspace workspace)
        {
            // Ignores the workspace and returns a fixed value; newLineForAxis uses half of it for
            // each end when the design has no extents.
            return 11.965940000000002D;
        }

        /// <summary>
        /// Builds a line along the axis direction through the axis origin, sized from the design's
        /// extents. The extents are projected onto the axis direction and each projection is scaled
        /// by 1.15, so a projection of 4 toward the upper corner and 2 from the lower corner give
        /// 4.6 along the direction and 2.3 against it.
        /// </summary>
        public static LineXYZ newLineForAxis(IDesignAxis designAxis, DesignWorkspace workspace)
        {
            Design design = workspace.getOwnedDesignLocal();
            AxisXYZ axisxyz = designAxis.getAxis();
            VectorXYZ vectorxyz = axisxyz.direction;
            double d = 1.0D;
            double d1 = 1.0D;
            ExtentXYZ extentxyz = design.getExtentsAll(null);
            if (extentxyz != null && !extentxyz.isEmpty())
            {
                // The extent is combined with a zero-size extent at the world origin before the
                // two corner vectors are taken.
                extentxyz = extentxyz.add(new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ));
                VectorXYZ vectorxyz1 = new VectorXYZ(extentxyz.lower, PointXYZ.ORIGIN_XYZ);
                VectorXYZ vectorxyz2 = new VectorXYZ(PointXYZ.ORIGIN_XYZ, extentxyz.upper);
                double d2 = vectorxyz.dotProduct(vectorxyz1);
                double d3 = vectorxyz.dotProduct(vectorxyz2);
                // The absolute value is taken, so a corner lying behind the direction still gives
                // a positive length.
                d = java.lang.Math.abs(d3 * 1.1500000000000001D);
                d1 = java.lang.Math.abs(d2 * 1.1500000000000001D);
            }
            else
            {
                // With no extents, both ends lie the same distance from the axis origin.
                d = getUnitBasedExtents(workspace) / 2;
                d1 = d;
            }
            // d is applied along the direction and d1 against it, both measured from the axis
            // origin, not the world origin.
            PointXYZ pointxyz = axisxyz.direction.normalize().scale(d).asPoint();
            PointXYZ pointxyz1 = axisxyz.direction.normalize().scale(d1).asPoint();
            LineXYZ linexyz = new LineXYZ(axisxyz.origin.add(pointxyz), axisxyz.origin.subtract(pointxyz1));
            return linexyz;
        }

        /// <summary>
        /// The constructor, setPlane and updatePlane all store the plane through here, so
        /// adjustPlane applies to each of them; updatePlaneForConfigurationActivation does not come
        /// here.
        /// </summary>
        void setActualPlane(PlaneXYZ inputPlane)
        {
            if (adjustPlane)
            {
                plane = inputPlane.alignToAxes();
            }
            else
            {
                plane = inputPlane;
            }
            getDimensions();
        }

        /// <summary>
        /// Re-reads the plane from the proxy; without a proxy the plane stays. A failed lookup is
        /// recorded as a warning on the given operation and the previous plane is kept, so the
        /// caller carries on.
        /// </summary>
        void updatePlane(TopologyOperation operation)
        {
            DesignSketch designsketch = this;
            try
            {
                if (planeProxy != null)
                {
                    designsketch.setActualPlane(planeProxy.findPlane(getWorkspace()));
                }
            }
            catch (TopologyException _ex)
            {
                TopologyException topologyexception = _ex;
                operation.recordWarning(topologyexception);
            }
        }

        /// <summary>
        /// After the operation's targets change, the plane follows its proxy again and the loop
        /// ids follow the figure.
        /// </summary>
        public virtual void updateDependencies(TopologyOperation operation)
        {
            // Plane failures become warnings on the operation instead of exceptions, so the loop
            // id update below still runs.
            updatePlane(operation);
            updateLoopIdMap();
        }

        public virtual void updatePlaneForConfigurationActivation(PlaneXYZ targetPlane)
        {
            // Stores the plane exactly as given, with no axis alignment and no getDimensions call,
            // unlike setPlane.
            plane = targetPlane;
        }

        public virtual void setLoopIdMaps(HashMap targetLoopIdMap, HashMap targetComplexPrimitiveLoopIdSeedMap)
        {
            // Both maps are stored by reference, replacing the current ones without any matching.
            loopIdMap = targetLoopIdMap;
            complexPrimitiveLoopIdSeedMap = targetComplexPrimitiveLoopIdSeedMap;
        }

        /// <summary>
        /// Updates the loop id map.
        /// 
        /// This small routine determines what type of "update" is required
        /// for the Loop-Id Map based upon what type of operation or lack
        /// thereof exists.
        /// </summary>
        public virtual void updateLoopIdMap()
        {
            // A sketch with no operation, or used only by its define-sketch operation, keeps no
            // loop id map. Otherwise a missing map is built from the current figure and an
            // existing one is matched against it.
            DesignSketch designsketch = this;
            if (operation == null || operation is IDefineSketchOperation)
            {
                loopIdMap = null;
            }
            else
            {
                if (loopIdMap == null)
                {
                    designsketch.createLoopIdMap();
                    return;
                }
                designsketch.synchronizeLoopIdMap();
            }
        }

        void createLoopIdMap()
        {
            // A null figure returns at once and leaves the map as it was.
            FigureUV figureuv = getNonComplexFigurePrimitivesFigure();
            if (figureuv == null)
            {
                return;
            }
            // A single non-composite figure becomes id 0 holding its one signature.
            if (!(figureuv is CompositeFigureUV))
            {
                loopIdMap = new HashMap();
                string s = figureuv.getSignature();
                HashSet hashset = new HashSet();
                hashset.add(s);
                loopIdMap.add(new Integer(0), hashset);
                return;
            }
            CompositeFigureUV compositefigureuv = (CompositeFigureUV)figureuv;
            int[] ai = new int[1];
            ai[0] = 0;
            // A composite builds the map itself, given a one-element array holding the starting id
            // 0.
            loopIdMap = compositefigureuv.getLoopIdMap(ai);
        }

        /// <summary>
        /// Synchronizes the loop id map.
        /// </summary>
        void synchronizeLoopIdMap()
        {
            // Carries ids over from the old map to the current figures. Each figure is paired with
            // its signature set, closed figures before open ones; figures sharing signatures with
            // old ids are matched greedily, most shared signatures first, each old id used at most
            // once; the remaining figures get ids not yet taken. If no figure shares any
            // signature, the map is built afresh.
            DesignSketch designsketch = this;
            FigureUV figureuv = getNonComplexFigurePrimitivesFigure();
            if (figureuv == null)
            {
                loopIdMap = null;
            }
            else 
            {
                HashMap hashmap = new HashMap();
                if (!(figureuv is CompositeFigureUV))
                {
                    string s = figureuv.getSignature();
                    HashSet hashset = new HashSet();
                    hashset.add(s);
                    hashmap.add(figureuv, hashset);
                }
                else
                {
                    CompositeFigureUV compositefigureuv = (CompositeFigureUV)figureuv;
                    Sequence sequence = compositefigureuv.getOpenFigures();
                    Sequence sequence1 = compositefigureuv.getClosedFigures();
                    for (ForwardIterator forwarditerator = sequence1.start(); forwarditerator.hasMoreElements(); )
                    {
                        FigureUV figureuv1 = (FigureUV)forwarditerator.get();
                        hashmap.add(figureuv1, figureuv1.getFigureSignitures());
                        forwarditerator.advance();
                    }

                    for (ForwardIterator forwarditerator = sequence.start(); forwarditerator.hasMoreElements(); )
                    {
                        FigureUV figureuv1 = (FigureUV)forwarditerator.get();
                        hashmap.add(figureuv1, figureuv1.getFigureSignitures());
                        forwarditerator.advance();
                    }
                }
                // For example, with old ids {0:{a,b}, 1:{c}} and new figures F{a,b}, G{c,d} and
                // H{e}: F overlaps id 0 by 2, G overlaps id 1 by 1, H overlaps nothing. F takes 0,
                // G takes 1, and H gets 2, the only id below 3 not in use.
                Array matchData = designsketch.generateMatchData(hashmap);
                if (matchData.size() == 0)
                {
                    loopIdMap = null;
                    designsketch.createLoopIdMap();
                }
                else
                {
                    // Cleared in place, so any holder of the same map reference sees the new
                    // contents.
                    loopIdMap.clear();
                    // Each pass gives the front figure its best remaining id; updateMatchData then
                    // removes that figure, strikes the id from the others and drops figures left
                    // without candidates, so the front entry always has at least one.
                    while (matchData.size() > 0)
                    {
                        Pair pair = (Pair)matchData.front();
                        FigureUV figureuv1 = (FigureUV)pair.first;
                        Array candidateIds = (Array)pair.second;
                        Pair pair1 = (Pair)candidateIds.front();
                        Integer integer = (Integer)pair1.first;
                        HashSet hashset1 = (HashSet)hashmap.get(figureuv1);
                        loopIdMap.add(integer, hashset1);
                        // Matched figures leave hashmap, so after the loop it holds only the
                        // unmatched ones.
                        hashmap.remove(figureuv1);
                        designsketch.updateMatchData(matchData, integer);
                    }

                    java.util.Enumeration enumeration = loopIdMap.keys();
                    GreaterIntegerObject greaterintegerobject = new GreaterIntegerObject(this);
                    OrderedSet orderedset = new OrderedSet(greaterintegerobject);
                    while (enumeration.hasMoreElements()) 
                    {
                        orderedset.add(enumeration.nextElement());
                    }
                    OrderedSet orderedset1 = new OrderedSet(greaterintegerobject);
                    int i;
                    // The range runs from 0 to the used count plus the unmatched count minus one;
                    // at most the used count of these ids is taken, so at least as many free ids
                    // remain as there are unmatched figures.
                    for (i = 0; i < orderedset.size() + hashmap.size(); i++)
                    {
                        orderedset1.add(new Integer(i));
                    }

                    OrderedSet orderedset2 = orderedset1.difference(orderedset);
                    java.util.Enumeration enumeration1 = hashmap.keys();
                    java.util.Enumeration enumeration2 = orderedset2.elements();
                    while (enumeration1.hasMoreElements()) 
                    {
                        FigureUV figureuv2 = (FigureUV)enumeration1.nextElement();
                        Integer integer1 = (Integer)enumeration2.nextElement();
                        HashSet hashset2 = (HashSet)hashmap.get(figureuv2);
                        loopIdMap.add(integer1, hashset2);
                    }
                }
            }
        }

        /// <summary>
        /// For each figure, lists the old ids whose signature sets overlap its own, as pairs of id
        /// and overlap size sorted largest first; figures with no overlap are left out. The entries
        /// are then sorted by their best overlap, largest first, which sets the greedy order in
        /// synchronizeLoopIdMap.
        /// </summary>
        Array generateMatchData(HashMap figureSignituresMap)
        {
            Array matchData = new Array();
            for (java.util.Enumeration enumeration = figureSignituresMap.keys(); enumeration.hasMoreElements(); )
            {
                FigureUV figureuv = (FigureUV)enumeration.nextElement();
                HashSet hashset = (HashSet)figureSignituresMap.get(figureuv);
                Array candidateIds = null;
                for (java.util.Enumeration enumeration1 = loopIdMap.keys(); enumeration1.hasMoreElements(); )
                {
                    Integer integer = (Integer)enumeration1.nextElement();
                    HashSet hashset1 = (HashSet)loopIdMap.get(integer);
                    HashSet hashset2 = hashset.intersection(hashset1);
                    if (hashset2.size() <= 0)
                    {
                        continue;
                    }
                    if (candidateIds == null)
                    {
                        candidateIds = new Array();
                    }
                    candidateIds.add(new Pair(integer, new Integer(hashset2.size())));
                }

                if (candidateIds == null)
                {
                    continue;
                }
                BinaryPredicate binarypredicate = new GreaterMatchCount(this);
                Sorting.sort(candidateIds, binarypredicate);
                matchData.add(new Pair(figureuv, candidateIds));
            }

            BinaryPredicate binarypredicate1 = new GreaterMatchCountFigure(this);
            Sorting.sort(matchData, binarypredicate1);
            return matchData;
        }

        /// <summary>
        /// Called after the front figure was given elliminatedLoopId. The rest is walked from the
        /// end so removal by index skips nothing; an id appears at most once per candidate list, as
        /// the lists come from distinct map keys, so the inner loop stops at the first hit.
        /// </summary>
        void updateMatchData(Array matchDataArray, Integer elliminatedLoopId)
        {
            matchDataArray.remove(0);
            for (int i = matchDataArray.size() - 1; i >= 0; i += -1)
            {
                Pair pair = (Pair)matchDataArray.at(i);
                Array candidateIds = (Array)pair.second;
                for (int j = 0; j < candidateIds.size(); j++)
                {
                    Pair pair1 = (Pair)candidateIds.at(j);
                    Integer integer = (Integer)pair1.first;
                    if (integer.intValue() != elliminatedLoopId.intValue())
                    {
                        continue;
                    }
                    candidateIds.remove(j);
                    break;
                }

                if (candidateIds.size() == 0)
                {
                    matchDataArray.remove(i);
                }
            }

            // Best overlaps may have dropped, so the order is set again before the next pick.
            BinaryPredicate binarypredicate = new GreaterMatchCountFigure(this);
            Sorting.sort(matchDataArray, binarypredicate);
        }

        private class SketchAssociationException : TopologyException
        {
            /// <summary>
            /// The sketch the exception was raised for, with a fixed message key passed to the
            /// base.
            /// </summary>
            private DesignSketch parentSketch;

            /// <summary>
            /// Initializes a new instance of the <see cref="SketchAssociationException"/> class.
            /// </summary>
            /// <param name="sketch">The owning sketch.</param>
            public SketchAssociationException(DesignSketch sketch) : base("SERVER_SOME_SKETCH_CONSTRAINT", true)
            {
                parentSketch = sketch;
            }
        }

        public sealed class GreaterMatchCount : BinaryPredicate
        {
            private DesignSketch parentSketch;

            /// <summary>
            /// Executes the specified first.
            /// </summary>
            /// <param name="first">The first.</param>
            /// <param name="second">The second.</param>
            /// <returns></returns>
            public bool execute(object first, object second)
            {
                // Orders candidate pairs of id and overlap size by overlap, larger first.
                Integer integer = (Integer)((Pair)first).second;
                Integer integer1 = (Integer)((Pair)second).second;
                return integer.intValue() > integer1.intValue();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="GreaterMatchCount"/> class.
            /// </summary>
            /// <param name="sketch">The owning sketch.</param>
            public GreaterMatchCount(DesignSketch sketch)
            {
                this.parentSketch = sketch;
            }
        }

        public sealed class GreaterMatchCountFigure : BinaryPredicate
        {
            private DesignSketch parentSketch;

            /// <summary>
            /// Executes the specified first.
            /// </summary>
            /// <param name="first">The first.</param>
            /// <param name="second">The second.</param>
            /// <returns></returns>
            public bool execute(object first, object second)
            {
                // Orders match entries by the overlap of their best candidate, larger first; each
                // candidate list must be non-empty, which generateMatchData and updateMatchData
                // keep true.
                Array firstCandidates = (Array)((Pair)first).second;
                Pair pair = (Pair)firstCandidates.front();
                Integer integer = (Integer)pair.second;
                Array secondCandidates = (Array)((Pair)second).second;
                Pair pair1 = (Pair)secondCandidates.front();
                Integer integer1 = (Integer)pair1.second;
                return integer.intValue() > integer1.intValue();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="GreaterMatchCountFigure"/> class.
            /// </summary>
            /// <param name="sketch">The owning sketch.</param>
            public GreaterMatchCountFigure(DesignSketch sketch)
            {
                this.parentSketch = sketch;
            }
        }

        public sealed class GreaterIntegerObject : BinaryPredicate
        {
            private DesignSketch parentSketch;

            /// <summary>
            /// Executes the specified first.
            /// </summary>
            /// <param name="first">The first.</param>
            /// <param name="second">The second.</param>
            /// <returns></returns>
            public bool execute(object first, object second)
            {
                // Larger integers first; orders the id sets built in synchronizeLoopIdMap.
                return ((Integer)first).intValue() > ((Integer)second).intValue();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="GreaterIntegerObject"/> class.
            /// </summary>
            /// <param name="sketch">The owning sketch.</param>
            public GreaterIntegerObject(DesignSketch sketch)
            {
                this.parentSketch = sketch;
            }
        }

        public class NonComplexFigurePredicate : UnaryPredicate
        {
            private DesignSketch parentSketch;

            /// <summary>
            /// Executes the specified argument.
            /// </summary>
            /// <param name="argument">The argument.</param>
            /// <returns></returns>
            public virtual bool execute(object argument)
            {
                // True for any argument that is not an IComplexFigurePrimitive, null included.
                int returnvalue;
                if (argument is IComplexFigurePrimitive)
                {
                    returnvalue = 0;
                }
                else
                {
                    returnvalue = 1;
                }
                return returnvalue != 0;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="NonComplexFigurePredicate"/> class.
            /// </summary>
            /// <param name="sketch">The owning sketch.</param>
            public NonComplexFigurePredicate(DesignSketch sketch)
            {
                this.parentSketch = sketch;
            }
        }

        /// <summary>
        /// Undoes removeFromDesign for one sketch.
        /// </summary>
        public class ScopedRestorer : com.renvonix.utils.Restorer
        {
            private DesignSketch parentSketch;

            /// <summary>
            /// Dimensions whose parameters lost their owner during removal.
            /// </summary>
            public readonly Array removedDimensions;

            /// <summary>
            /// Restorers returned by ParameterTable.removeParameter, in removal order, including
            /// one for the angle parameter when it was removed.
            /// </summary>
            public readonly Array parameterRestorers;

            /// <summary>
            /// Restores this instance.
            /// </summary>
            public override void restore()
            {
                // Owners are set back on the dimension parameters first, then the table restorers
                // run, then the angle parameter is looked up again through the current plane
                // producer and reclaimed by the sketch only when nothing owns it.
                for (ForwardIterator forwarditerator = removedDimensions.start(); !forwarditerator.atEnd(); )
                {
                    BlockDimension blockdimension = (BlockDimension)forwarditerator.nextElement();
                    Parameter parameter = blockdimension.getParameterLocal();
                    parameter.setOwner(blockdimension);
                }

                for (ForwardIterator forwarditerator = parameterRestorers.start(); !forwarditerator.atEnd(); )
                {
                    ((com.renvonix.utils.Restorer)forwarditerator.nextElement()).restore();
                }

                IRemotePlaneProducerXYZ iremoteplaneproducerxyz = parentSketch.getPlaneProducer();
                if (iremoteplaneproducerxyz is ICatalogFeaturePlaneProducer)
                {
                    IAngleParameter iangleparameter = ((ICatalogFeaturePlaneProducer)iremoteplaneproducerxyz).getAngle();
                    if (iangleparameter != null && iangleparameter.getOwner() == null)
                    {
                        ((Parameter)iangleparameter).setOwner(parentSketch);
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ScopedRestorer"/> class.
            /// </summary>
            /// <param name="sketch">The owning sketch.</param>
            /// <param name="dimensions">The dimensions whose parameters were detached.</param>
            /// <param name="restorers">The restorers of the removed parameters.</param>
            public ScopedRestorer(DesignSketch sketch, Array dimensions, Array restorers)
            {
                this.parentSketch = sketch;
                this.removedDimensions = dimensions;
                this.parameterRestorers = restorers;
            }
        }

        public class WrappedTopologyException : TopologyException
        {
            private DesignSketch parentSketch;

            /// <summary>
            /// Wraps another throwable as a TopologyException and keeps the sketch it concerns.
            /// </summary>
            public WrappedTopologyException(DesignSketch sketch, Throwable cause) : base(cause)
            {
                parentSketch = sketch;
            }
        }
    }
}
