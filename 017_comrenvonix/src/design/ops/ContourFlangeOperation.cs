/*
 * Builds a sheet-metal contour flange as a multi-feature operation: a profile sketch and an edge
 * yield one tab child, followed by one flange child per entry of the flange list. During a build,
 * startCreatingChildStates creates the helper and the flange list. getNextOperationAndName is then
 * asked for child 0 (the tab) and children 1..n (the flanges), and postCreateChildState records
 * which child state each primitive ID produced. Finally stopCreatingChildStates swaps that record
 * in for the next build, where it is used to find earlier children so their parameters and
 * sketches can be reused. Global bend radius, k-factor and unfold length parameters are tied to
 * the children by equation; removeChildStateDependencies breaks those ties for a while and returns
 * a restorer that puts them back.
 */
namespace com.renvonix.design.ops
{
    using System;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.renvonix.topology;
    using com.renvonix.design;
    using com.renvonix.geometry;
    using com.renvonix.parametrics;
    using com.renvonix.engineering;
    using com.renvonix.design.SM;
    
    
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/SM/IContourFlangeOperation;")]
    public class ContourFlangeOperation : com.renvonix.design.ops.MultiFeatureOperation, com.renvonix.design.SM.IContourFlangeOperation
    {
        
        /// <summary>
        /// Per-flange data for the current build. Entry i describes child operation i+1, because
        /// child 0 is the tab. Filled by startCreatingChildStates or setChildFlangeInfo, and
        /// cleared by stopCreatingChildStates.
        /// </summary>
        private com.fenvovio.jgl.Sequence flanges;
        
        /// <summary>
        /// Maps primitive ID to child state ID from the last completed build, keyed through
        /// idComparator. Used to find the child that a primitive produced before.
        /// </summary>
        private com.fenvovio.jgl.HashMap primitiveIDStateIDMap;
        
        /// <summary>
        /// Matches keys by Integer value, so a freshly boxed ID finds an entry that was stored
        /// under a different box.
        /// </summary>
        private com.fenvovio.jgl.BinaryPredicate idComparator;
        
        /// <summary>
        /// The map being filled during the current build. It is not serialized and is non-null only
        /// between startCreatingChildStates and stopCreatingChildStates.
        /// </summary>
        [System.NonSerialized()]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private com.fenvovio.jgl.HashMap newPrimitiveIDStateIDMap;
        
        private com.renvonix.design.server.DesignSketch profileSketch;
        
        private com.renvonix.design.ops.OperationTargetProxy edgeProxy;
        
        private bool reverseThickness;
        
        private int depthType;
        
        private com.renvonix.parametrics.server.DoubleParameter depth;
        
        private com.renvonix.parametrics.server.DoubleParameter bendRadiusParameter_global;
        
        private bool tabAutomatic;
        
        private com.renvonix.engineering.server.BlockPrimitive tabPrimitive;
        
        private bool useUnfoldLength_global;
        
        private com.renvonix.parametrics.server.DoubleParameter kFactorParameter_global;
        
        private com.renvonix.parametrics.server.DoubleParameter unfoldLengthParameter_global;
        
        private com.renvonix.design.server.DesignSession m_objSession;
        
        private bool creatingFlange;
        
        /// <summary>
        /// Created in startCreatingChildStates from the current parameter values.
        /// getNextOperationAndName and newFlangeOperation use it to locate and check edges, so
        /// neither works before that call.
        /// </summary>
        private com.renvonix.design.SM.ContourFlangeHelper helper;
        
        /// <summary>
        /// Used as the first number in the generated tab, flange and sketch names.
        /// </summary>
        private int parentIndex;
        
        /// <summary>
        /// Primitive of the child last returned by getNextOperationAndName; postCreateChildState
        /// pairs it with the state that child creates.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public java.lang.Integer primitiveID;
        
        /// <summary>
        /// Same as the full constructor, with creatingFlange set to true.
        /// </summary>
        public ContourFlangeOperation(com.renvonix.design.server.DesignSketch sketch, com.renvonix.design.ops.OperationTargetProxy edgeProxy, bool reverseThickness, com.renvonix.parametrics.server.DoubleParameter depth, int depthType, com.renvonix.parametrics.server.DoubleParameter bendRadius, bool tabAutomatic, com.renvonix.engineering.server.BlockPrimitive tabPrimitive, bool useUnfoldLength, com.renvonix.parametrics.server.DoubleParameter kFactor, com.renvonix.parametrics.server.DoubleParameter unfoldLength) : 
                this(sketch, edgeProxy, reverseThickness, depth, depthType, bendRadius, tabAutomatic, tabPrimitive, useUnfoldLength, kFactor, unfoldLength, true)
        {
        }
        
        public ContourFlangeOperation(com.renvonix.design.server.DesignSketch sketch, com.renvonix.design.ops.OperationTargetProxy edgeProxy, bool reverseThickness, com.renvonix.parametrics.server.DoubleParameter depth, int depthType, com.renvonix.parametrics.server.DoubleParameter bendRadius, bool tabAutomatic, com.renvonix.engineering.server.BlockPrimitive tabPrimitive, bool useUnfoldLength, com.renvonix.parametrics.server.DoubleParameter kFactor, com.renvonix.parametrics.server.DoubleParameter unfoldLength, bool creatingFlange) : 
                base(sketch.getWorkspace())
        {
            this.flanges = null;
            this.primitiveIDStateIDMap = null;
            // Created before the map below, because that map is keyed through it.
            this.idComparator = new ContourFlangeOperation.PrimitiveIDComparator(this);
            this.newPrimitiveIDStateIDMap = null;
            this.primitiveID = null;
            this.setIsPatternable(false);
            this.profileSketch = sketch;
            this.primitiveIDStateIDMap = new com.fenvovio.jgl.HashMap(this.idComparator);
            this.edgeProxy = edgeProxy;
            this.reverseThickness = reverseThickness;
            this.depthType = depthType;
            this.depth = depth;
            // Each non-null parameter becomes owned by this operation.
            if ((depth != null))
            {
                depth.setOwner(this);
            }
            this.tabAutomatic = tabAutomatic;
            this.tabPrimitive = tabPrimitive;
            this.useUnfoldLength_global = useUnfoldLength;
            this.bendRadiusParameter_global = bendRadius;
            if ((this.bendRadiusParameter_global != null))
            {
                this.bendRadiusParameter_global.setOwner(this);
            }
            this.kFactorParameter_global = kFactor;
            // A null k-factor or unfold length is left for getKFactor or getUnfoldLength to create
            // on first use.
            if ((this.kFactorParameter_global != null))
            {
                this.kFactorParameter_global.setOwner(this);
            }
            this.unfoldLengthParameter_global = unfoldLength;
            if ((this.unfoldLengthParameter_global != null))
            {
                this.unfoldLengthParameter_global.setOwner(this);
            }
            this.creatingFlange = creatingFlange;
        }
        
        public override com.fenvovio.jgl.Sequence getSketches()
        {
            com.fenvovio.jgl.Sequence sketches;
            sketches = new com.fenvovio.jgl.Array(1, this.getSketch());
            return sketches;
        }
        
        public virtual com.renvonix.design.IDesignSketch getSketch()
        {
            com.renvonix.design.IDesignSketch result;
            result = this.profileSketch;
            return result;
        }
        
        private PlaneXYZ getSketchPlane()
        {
            com.renvonix.design.IDesignSketch sketch;
            sketch = this.getSketch();
            return sketch != null ? sketch.getPlane() : null;
        }
        
        /// <summary>
        /// The proxy is resolved against the workspace on every call rather than cached. The result
        /// is null when no edge proxy was given.
        /// </summary>
        public virtual IEdge getEdge()
        {
            com.renvonix.topology.IEdge result;
            result = null;
            if ((this.edgeProxy != null))
            {
                result = ((com.renvonix.topology.IEdge)(this.edgeProxy.findSimpleTarget(this.getWorkspace())));
            }
            return result;
        }
        
        public virtual com.renvonix.design.ops.OperationTargetProxy getEdgeProxy()
        {
            com.renvonix.design.ops.OperationTargetProxy result;
            result = this.edgeProxy;
            return result;
        }
        
        public virtual com.renvonix.parametrics.IDoubleParameter getBendRadius()
        {
            com.renvonix.parametrics.IDoubleParameter result;
            result = this.bendRadiusParameter_global;
            return result;
        }
        
        /// <summary>
        /// On first use, when no k-factor was given, creates an owned scale parameter that holds
        /// the current value of the part's sheet-metal anchor k-factor.
        /// </summary>
        public virtual com.renvonix.parametrics.IDoubleParameter getKFactor()
        {
            com.renvonix.parametrics.IDoubleParameter result;
            if ((this.kFactorParameter_global == null))
            {
                this.kFactorParameter_global = ((com.renvonix.parametrics.server.DoubleParameter)(((com.renvonix.design.server.DesignSession)(this.getWorkspace().getEngineeringSession()))
                            .newScaleParameter(null, new java.lang.Double(((com.renvonix.parametrics.server.DoubleParameter)(((com.renvonix.design.server.DesignPart)(this.getDesign()))
                                            .getSheetMetalAnchor().getKFactor())).getDoubleValue()))));
                this.kFactorParameter_global.setOwner(this);
            }
            result = this.kFactorParameter_global;
            return result;
        }
        
        public virtual bool getReverseThickness()
        {
            bool result;
            result = this.reverseThickness;
            return result;
        }
        
        public virtual int getDepthType()
        {
            int result;
            result = this.depthType;
            return result;
        }
        
        public virtual com.renvonix.parametrics.IDoubleParameter getDepth()
        {
            com.renvonix.parametrics.IDoubleParameter result;
            result = this.depth;
            return result;
        }
        
        public virtual bool getTabAutomatic()
        {
            bool result;
            result = this.tabAutomatic;
            return result;
        }
        
        public virtual com.renvonix.engineering.IBlockPrimitive getTabPrimitive()
        {
            com.renvonix.engineering.IBlockPrimitive result;
            result = this.tabPrimitive;
            return result;
        }
        
        public virtual bool getUseUnfoldLength()
        {
            bool result;
            result = this.useUnfoldLength_global;
            return result;
        }
        
        /// <summary>
        /// On first use, when no unfold length was given, creates an owned double parameter with
        /// value 1.0.
        /// </summary>
        public virtual com.renvonix.parametrics.IDoubleParameter getUnfoldLength()
        {
            com.renvonix.parametrics.IDoubleParameter result;
            if ((this.unfoldLengthParameter_global == null))
            {
                this.unfoldLengthParameter_global = ((com.renvonix.parametrics.server.DoubleParameter)(((com.renvonix.design.server.DesignSession)(this.getWorkspace().getEngineeringSession()))
                            .newDoubleParameter(null, new java.lang.Double(1d))));
                this.unfoldLengthParameter_global.setOwner(this);
            }
            result = this.unfoldLengthParameter_global;
            return result;
        }
        
        public virtual com.fenvovio.jgl.HashMap getPrimitiveIDStateIDMap()
        {
            com.fenvovio.jgl.HashMap result;
            result = this.primitiveIDStateIDMap;
            return result;
        }
        
        /// <summary>
        /// Rebuilds the map from two parallel sequences, pairing keys[i] with objects[i], so
        /// objects must hold at least as many elements as keys. The old map is replaced, not
        /// merged.
        /// </summary>
        public virtual void setPrimitiveIDStateIDMap(com.fenvovio.jgl.Sequence keys, com.fenvovio.jgl.Sequence objects)
        {
            this.primitiveIDStateIDMap = new com.fenvovio.jgl.HashMap(this.idComparator);
            int i;
            i = 0;
            while ((i < keys.size()))
            {
                this.primitiveIDStateIDMap.add(keys.at(i), objects.at(i));
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Installs the caller's map as it is, so key matching follows whatever comparator that map
        /// was built with.
        /// </summary>
        public virtual void setPrimitiveIDStateIDMap(com.fenvovio.jgl.HashMap map)
        {
            this.primitiveIDStateIDMap = map;
        }
        
        /// <summary>
        /// Supplies the flange list from outside; startCreatingChildStates then keeps it instead of
        /// asking the helper.
        /// </summary>
        public virtual void setChildFlangeInfo(com.fenvovio.jgl.Sequence value)
        {
            this.flanges = value;
        }
        
        /// <summary>
        /// Reports a change unless the stored flange list lines up one to one with the existing
        /// flange children. Example: three flanges need four children, the tab first and then three
        /// FlangeOperations whose bend-only flags equal the stored ones.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool inputsHaveChanged()
        {
            com.fenvovio.jgl.Sequence childOperations;
            com.renvonix.design.SM.FlangeInfoHolder flangeInfo;
            object child;
            int i;
            childOperations = this.getChildOperations();
            if (((childOperations == null) 
                        || childOperations.isEmpty()))
            {
                return true;
            }
            
            // stopCreatingChildStates clears the list, so after a build this returns true until
            // setChildFlangeInfo supplies the list again.
            if ((this.flanges == null))
            {
                return true;
            }
            
            // Child 0 is the tab, so the flanges are compared against children 1..n.
            if ((this.flanges.size() != (childOperations.size() - 1)))
            {
                return true;
            }
            
            i  = 0;
            while ((i < this.flanges.size()))
            {
                flangeInfo = ((com.renvonix.design.SM.FlangeInfoHolder)(this.flanges.at(i)));
                child = childOperations.at((i + 1));
                if ((child is com.renvonix.design.ops.FlangeOperation))
                {
                    com.renvonix.design.ops.FlangeOperation flangeOp;
                    flangeOp = ((com.renvonix.design.ops.FlangeOperation)(child));
                    if ((flangeInfo.getBendOnly() != flangeOp.getIsBendOnly()))
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
                
                i = (i + 1);
            }
            
            return false;
        }
        
        /// <summary>
        /// Finds the child operation built for a primitive in an earlier build. It maps the
        /// primitive ID to a state ID through the stored map, then looks that ID up among the child
        /// states of this operation's local state. Returns null when the map, the entry or the
        /// child state is missing.
        /// </summary>
        public virtual com.renvonix.design.ITopologyOperation getChildOperationForPrimitive(java.lang.Integer primitiveID)
        {
            com.renvonix.design.ITopologyOperation result;
            java.lang.Integer childStateID;
            int stateID;
            com.renvonix.design.server.DesignState state;
            com.renvonix.design.server.DesignState childState;
            if ((this.primitiveIDStateIDMap != null))
            {
                childStateID = ((java.lang.Integer)(this.primitiveIDStateIDMap.get(primitiveID)));
                if ((childStateID != null))
                {
                    stateID = childStateID.intValue();
                    state = this.getStateLocal();
                    childState = ((com.renvonix.design.server.DesignState)(state.getChildStateWithID(stateID)));
                    if ((childState != null))
                    {
                        result = ((com.renvonix.design.ITopologyOperation)(childState.getOperation()));
                        return result;
                    }
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Supplies child number index as the array [name, new operation, previous operation or
        /// null]; returning null ends the children. Index 0 is the tab built from tabPrimitive, and
        /// index k above 0 is flanges[k-1]. startCreatingChildStates must have run first, since
        /// flanges and helper are read here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.fenvovio.jgl.Sequence getNextOperationAndName(int index)
        {
            ContourFlangeOperation self;
            self = this;
            com.renvonix.design.ops.TopologyOperation topoOp;
            com.renvonix.design.ops.TopologyOperation oldTopoOp;
            string tabName;
            com.fenvovio.jgl.Sequence nextOp;
            if ((index == 0))
            {
                com.renvonix.design.ops.TabOperation oldTab;
                oldTab = null;
                // Set before building so that postCreateChildState can file the resulting state
                // under this primitive.
                this.primitiveID = new java.lang.Integer(this.tabPrimitive.getID());
                oldTopoOp = ((com.renvonix.design.ops.TopologyOperation)(this.getChildOperationForPrimitive(this.primitiveID)));
                // A previous child is reused only if it is of the same kind; otherwise it is
                // dropped and the tab is built fresh.
                if ((oldTopoOp is com.renvonix.design.ops.TabOperation))
                {
                    oldTab = ((com.renvonix.design.ops.TabOperation)(oldTopoOp));
                }
                else
                {
                    oldTopoOp = null;
                }
                
                topoOp = this.newTabOperation(oldTab, self.getStateLocal());
                tabName = self.getNextTabName();
            }
            else
            {
                // Past the end of the list. With two flanges, index 3 gives 3 - 1 = 2, which is
                // not below 2, so null stops the sequence.
                if (((index - 1) >= this.flanges.size()))
                {
                    nextOp = null;
                    return nextOp;
                }
                
                com.renvonix.design.ops.FlangeOperation oldFlange;
                oldFlange = null;
                com.renvonix.design.SM.ContourChildFlange flange;
                flange = ((com.renvonix.design.SM.ContourChildFlange)(this.flanges.at((index - 1))));
                com.renvonix.topology.IEdge edge;
                // The flange's start is located on the part as it now stands. If no edge is found,
                // the sequence stops here.
                edge = this.helper.locateEdgeOnPart(flange.getStart());
                if ((edge == null))
                {
                    nextOp = null;
                    return nextOp;
                }
                
                // Stored on the flange data because newFlangeOperation reads the edge from there.
                flange.setEdge(edge);
                this.primitiveID = new java.lang.Integer(flange.getPrimitiveID());
                oldTopoOp = ((com.renvonix.design.ops.TopologyOperation)(this.getChildOperationForPrimitive(this.primitiveID)));
                if ((oldTopoOp is com.renvonix.design.ops.FlangeOperation))
                {
                    oldFlange = ((com.renvonix.design.ops.FlangeOperation)(oldTopoOp));
                }
                else
                {
                    oldTopoOp = null;
                }
                
                topoOp = this.newFlangeOperation(oldFlange, flange, self.getStateLocal());
                tabName = self.getNextFlangeName(flange);
            }
            
            // A null operation, for example when no normal was found, or a null name also ends the
            // sequence.
            if (((topoOp == null) 
                        || (tabName == null)))
            {
                nextOp = null;
            }
            else
            {
                nextOp = new com.fenvovio.jgl.Array(new object[] {
                            tabName,
                            topoOp,
                            oldTopoOp});
            }
            
            return nextOp;
        }
        
        /// <summary>
        /// Works out the flanges of the profile on the part as it stands before the children are
        /// built (unless flange info was handed in), and starts a new map of the child state each
        /// primitive gets.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void startCreatingChildStates()
        {
            // Thickness comes from the part's sheet-metal anchor. The bend radius, k-factor and
            // unfold length fields are read directly here, not through the lazy getters, so they
            // must already be set.
            double thickness = ((com.renvonix.design.server.DesignPart)this.getDesign()).getSheetMetalAnchor().getThickness().getDoubleValue();
            this.helper = new com.renvonix.design.SM.ContourFlangeHelper(this.getWorkspace(), this.profileSketch, this.bendRadiusParameter_global.getDoubleValue(), thickness, this.reverseThickness, this.tabAutomatic, this.tabPrimitive, this.kFactorParameter_global.getDoubleValue(), this.unfoldLengthParameter_global.getDoubleValue(), this.useUnfoldLength_global, this.getStateLocal());
            if (this.flanges == null)
            {
                this.flanges = this.helper.getFlanges();
            }
            // A fresh map collects this build's states, while the old one stays readable so
            // getChildOperationForPrimitive can still find the last build's children.
            this.newPrimitiveIDStateIDMap = new com.fenvovio.jgl.HashMap(this.idComparator);
        }

        /// <summary>
        /// Ends a build. The map filled by postCreateChildState becomes the lookup map for the next
        /// build. The flange list is dropped, so the next start recomputes it unless
        /// setChildFlangeInfo supplies it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void stopCreatingChildStates()
        {
            this.primitiveIDStateIDMap = this.newPrimitiveIDStateIDMap;
            this.newPrimitiveIDStateIDMap = null;
            this.flanges = null;
        }
        
        /// <summary>
        /// Files the new child state's ID under the primitive set by the preceding
        /// getNextOperationAndName call. When no primitive is set, nothing is recorded.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void postCreateChildState(com.renvonix.design.server.DesignState state)
        {
            com.renvonix.design.server.DesignState designState;
            if ((this.primitiveID != null))
            {
                designState = state;
                java.lang.Integer stateID;
                stateID = new java.lang.Integer(designState.getStateID());
                this.newPrimitiveIDStateIDMap.add(this.primitiveID, stateID);
            }
        }
        
        /// <summary>
        /// For each flange child, unties the bend radius, plus either the unfold length or the
        /// k-factor, from the matching global parameter by giving it the global's current value.
        /// All changes run in one parameter transaction, and the returned restorer puts the
        /// equations back. Returns null when there are no children.
        /// </summary>
        public override com.renvonix.utils.Restorer removeChildStateDependencies()
        {
            ContourFlangeOperation self;
            self = this;
            com.fenvovio.jgl.Sequence operations;
            operations = this.getChildOperations();
            com.fenvovio.jgl.Sequence bendRadiusList;
            bendRadiusList = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence unfoldLengthList;
            unfoldLengthList = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence kFactorList;
            kFactorList = new com.fenvovio.jgl.Array();
            if (((operations == null) 
                        || operations.isEmpty()))
            {
                return null;
            }
            
            com.renvonix.parametrics.IParameterTransaction txn;
            txn = self.getDesignSession().openParameterTransaction();
            com.fenvovio.jgl.ForwardIterator i;
            i = operations.start();
            while ((i.atEnd() == false))
            {
                com.renvonix.design.ops.TopologyOperation op;
                op = ((com.renvonix.design.ops.TopologyOperation)(i.nextElement()));
                // The tab child is skipped; only flange children carry these parameters.
                if ((op is FlangeOperation))
                {
                    com.renvonix.design.ops.FlangeOperation flangeOp;
                    flangeOp = ((com.renvonix.design.ops.FlangeOperation)(op));
                    com.renvonix.parametrics.IDoubleParameter bendParam;
                    bendParam = flangeOp.getBendRadius();
                    // Only a parameter whose equation is exactly the global's name counts. A
                    // parameter with its own value or another equation is left alone.
                    if (((bendParam.getEquation() != null) 
                                && StringImpl.equals(bendParam.getEquation(), this.bendRadiusParameter_global.getName())))
                    {
                        self.modifyParameterValue(bendParam, this.bendRadiusParameter_global.getDouble());
                        bendRadiusList.add(bendParam);
                    }
                    
                    // A flange uses either unfold length or k-factor, so only the one it uses is
                    // untied.
                    if (flangeOp.getUseUnfoldLength())
                    {
                        com.renvonix.parametrics.IDoubleParameter unfoldParam;
                        unfoldParam = flangeOp.getUnfoldLength();
                        if (((unfoldParam.getEquation() != null) 
                                    && StringImpl.equals(unfoldParam.getEquation(), this.unfoldLengthParameter_global.getName())))
                        {
                            self.modifyParameterValue(unfoldParam, this.unfoldLengthParameter_global.getDouble());
                            unfoldLengthList.add(unfoldParam);
                        }
                    }
                    else
                    {
                        com.renvonix.parametrics.IDoubleParameter kParam;
                        kParam = flangeOp.getKFactor();
                        if (((kParam.getEquation() != null) 
                                    && StringImpl.equals(kParam.getEquation(), this.kFactorParameter_global.getName())))
                        {
                            self.modifyParameterValue(kParam, this.kFactorParameter_global.getDouble());
                            kFactorList.add(kParam);
                        }
                    }
                }
            }
            
            self.getDesignSession().closeParameterTransaction();
            return new ContourFlangeOperation.ParameterRestorer(this, bendRadiusList, unfoldLengthList, kFactorList);
        }
        
        private ISheetMetalOperationFactory getSheetMetalOperationFactory()
        {
            ISheetMetalOperationFactory factory;
            factory = this.getDesignSession().getSheetMetalOperationFactory();
            return factory;
        }
        
        /// <summary>
        /// The workspace's engineering session, cast to the design session that opens parameter
        /// transactions and supplies the sheet-metal factory.
        /// </summary>
        private com.renvonix.design.server.DesignSession getDesignSession()
        {
            com.renvonix.design.server.DesignSession session;
            session = ((com.renvonix.design.server.DesignSession)(this.getWorkspace().getEngineeringSession()));
            return session;
        }
        
        /// <summary>
        /// Builds the localized text for the key "Tab" followed by "&lt;parentIndex-1&gt;"; for
        /// parentIndex 2 this appends "&lt;2-1&gt;".
        /// </summary>
        private string getNextTabName()
        {
            java.lang.StringBuffer name;
            string baseName;
            string result;
            baseName = com.renvonix.executive.locale.LString.getLocalizedString("Tab");
            name = new java.lang.StringBuffer().append(baseName).append("<").append(this.parentIndex).append("-").append(1).append(">");
            result = name.ToString();
            return result;
        }
        
        /// <summary>
        /// Uses the flange's own name when it has one. Otherwise it builds the localized default
        /// flange name plus "&lt;parentIndex-primitiveID&gt;", so parentIndex 2 and primitive 7
        /// append "&lt;2-7&gt;".
        /// </summary>
        private string getNextFlangeName(com.renvonix.design.SM.ContourChildFlange flange)
        {
            string name;
            string baseName;
            string defaultName;
            if (((flange != null) 
                        && (flange.getName() != null)))
            {
                name = flange.getName();
            }
            else
            {
                int primitiveID;
                primitiveID = flange.getPrimitiveID();
                baseName = com.renvonix.executive.locale.LString.getLocalizedString("DLG_FlangePage_Default_Name");
                defaultName = new java.lang.StringBuffer().append(baseName).append("<").append(this.parentIndex).append("-").append(primitiveID).append(">").ToString();
                name = defaultName;
                return name;
            }
            
            return name;
        }
        
        /// <summary>
        /// Formats the localized sketch-name pattern with one argument, "parentIndex-sketchIndex";
        /// parentIndex 2 and sketchIndex 5 pass "2-5". The tab's sketch uses index 1, and each new
        /// flange sketch uses its primitive ID.
        /// </summary>
        private string getNextSketchName(int sketchIndex)
        {
            string pattern;
            string indexText;
            pattern = com.renvonix.executive.locale.LString.getLocalizedString("DLG_SketchContext_687");
            java.lang.StringBuffer name;
            name = new java.lang.StringBuffer().append(this.parentIndex).append("-").append(sketchIndex);
            indexText = name.ToString();
            object[] arguments;
            arguments = new object[] {
                        indexText};
            return java.text.MessageFormat.format(pattern, arguments);
        }
        
        private VectorXYZ getSketchNormal()
        {
            com.renvonix.design.IDesignSketch sketch;
            sketch = this.getSketch();
            return sketch != null ? sketch.getPlane().normal : null;
        }
        
        /// <summary>
        /// Asks the sheet-metal factory for a tab from the profile sketch and tab primitive, with
        /// the current depth, depth type and thickness side. A previous tab's sketch is passed
        /// where otherwise null goes.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.design.ops.TopologyOperation newTabOperation(com.renvonix.design.ops.TabOperation oldTabOperation, com.renvonix.design.server.DesignState parent)
        {
            ContourFlangeOperation self;
            self = this;
            com.renvonix.design.IDesignSketch sketch;
            sketch = this.getSketch();
            com.renvonix.design.ITopologyOperation newOp;
            newOp = null;
            if ((oldTabOperation != null))
            {
                newOp = self.getSheetMetalOperationFactory().newTabOperation(sketch, this.getTabPrimitive(), self.getNextSketchName(1), oldTabOperation.getSketch(), this.depth, this.depthType, this.reverseThickness, parent);
            }
            else
            {
                newOp = self.getSheetMetalOperationFactory().newTabOperation(sketch, this.getTabPrimitive(), self.getNextSketchName(1), null, this.depth, this.depthType, this.reverseThickness, parent);
            }
            
            return ((com.renvonix.design.ops.TopologyOperation)(newOp));
        }
        
        /// <summary>
        /// Builds one flange child. A previous flange keeps its k-factor, unfold length, relief,
        /// taper, trim and radius settings. A new flange gets fresh parameters tied to the globals
        /// by name, with zero reliefs. In both cases, leg length and angle come from the flange
        /// data.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.design.ops.TopologyOperation newFlangeOperation(com.renvonix.design.ops.FlangeOperation oldFlangeOperation, com.renvonix.design.SM.ContourChildFlange flangeData, com.renvonix.design.server.DesignState parent)
        {
            ContourFlangeOperation self;
            self = this;
            com.renvonix.topology.IEdge edge;
            edge = flangeData.getEdge();
            com.renvonix.geometry.VectorXYZ normal;
            normal = null;
            // A normal is sought only on a straight layer edge. It comes from the first layer face
            // on the edge: for a cylindrical face, the direction of the axis perpendicular to its
            // tangent plane at the edge's end point; otherwise the face normal.
            if ((edge.isStraight() 
                        && edge.isLayerEdge()))
            {
                com.fenvovio.jgl.ForwardIterator faces;
                faces = edge.getFaces().start();
                while (((normal == null) 
                            && faces.hasMoreElements()))
                {
                    com.renvonix.topology.IFace face;
                    face = ((com.renvonix.topology.IFace)(faces.nextElement()));
                    if (face.isLayerFace())
                    {
                        if (face.isCylindrical())
                        {
                            normal = face.getTangentPlane(edge.getEndPoint()).getAxisPerpendicular(edge.getEndPoint()).direction;
                        }
                        else
                        {
                            normal = face.getNormal();
                        }
                    }
                }
            }
            
            com.renvonix.parametrics.IDoubleParameter length;
            com.renvonix.parametrics.IDoubleParameter radius;
            com.renvonix.parametrics.IAngleParameter angle;
            com.renvonix.parametrics.IDoubleParameter kFactor;
            com.renvonix.parametrics.IDoubleParameter unfoldLength;
            com.renvonix.parametrics.IIntegerParameter reliefType;
            com.renvonix.parametrics.IDoubleParameter reliefWidth;
            com.renvonix.parametrics.IDoubleParameter reliefDepth;
            bool matchTaper;
            bool trimSideBends;
            bool useUnfoldLength;
            com.renvonix.topology.IEdge oldEdge;
            com.renvonix.design.IDesignSketch oldProfileSketch;
            oldProfileSketch = null;
            ISheetMetalAnchor anchor;
            anchor = self.getDesignSession().getSheetMetalAnchor();
            if (oldFlangeOperation != null)
            {
                kFactor = oldFlangeOperation.getKFactor();
                unfoldLength = oldFlangeOperation.getUnfoldLength();
                useUnfoldLength = oldFlangeOperation.getUseUnfoldLength();
                reliefType = oldFlangeOperation.getBendReliefType();
                reliefWidth = oldFlangeOperation.getBendReliefWidth();
                reliefDepth = oldFlangeOperation.getBendReliefDepth();
                matchTaper = oldFlangeOperation.getMatchTaper();
                trimSideBends = oldFlangeOperation.getTrimSideBends();
                radius = oldFlangeOperation.getBendRadius();
                // An explicit radius in the flange data overrides the kept one.
                if (flangeData.getOverrideRadius())
                {
                    self.modifyParameterValue(radius, new java.lang.Double(flangeData.getRadius()));
                }
                
                length = oldFlangeOperation.getLegLength();
                angle = oldFlangeOperation.getBendAngle();
                oldEdge = oldFlangeOperation.getEdge();
                // The old sketch is reused only if the old edge is still available, the length
                // type is unchanged, and the old leg length equals the new one. Otherwise the leg
                // length is updated and a new sketch is made below.
                if (((this.helper.isEdgeAvailable(oldEdge) 
                            && (oldFlangeOperation.getLegLengthType() == flangeData.getLengthType())) 
                            && oldFlangeOperation.getLegLength().Equals(flangeData.getLength())))
                {
                    oldProfileSketch = oldFlangeOperation.getSketch();
                }
                else
                {
                    oldProfileSketch = null;
                    self.modifyParameterValue(length, flangeData.getLength());
                }
            }
            else
            {
                if (flangeData.getOverrideRadius())
                {
                    radius = self.newDoubleParameter(flangeData.getRadius());
                }
                else
                {
                    // Without an override, the radius starts at zero and is then tied by equation
                    // to the global bend radius name, which removeChildStateDependencies later
                    // looks for.
                    radius = self.newDoubleParameter(0d);
                    self.modifyParameterValue(radius, new com.fenvovio.jgl.Pair(this.bendRadiusParameter_global.getName(), this.bendRadiusParameter_global.getName()));
                }
                
                // Built from the global k-factor and unfold length names.
                kFactor = this.newScaleParameter(this.kFactorParameter_global.getName());
                unfoldLength = this.newDoubleParameter(this.unfoldLengthParameter_global.getName());
                useUnfoldLength = this.useUnfoldLength_global;
                reliefType = self.newIntegerParameter(0);
                reliefWidth = self.newDoubleParameter(0d);
                reliefDepth = self.newDoubleParameter(0d);
                matchTaper = false;
                trimSideBends = false;
                length = this.newDoubleParameter(flangeData.getLength());
                angle = self.newAngleParameter(flangeData.getAngle());
            }
            
            // Applied on both paths, so the flange data always decides the leg length and angle.
            self.modifyParameterValue(length, flangeData.getLength());
            self.modifyParameterValue(angle, flangeData.getAngle());
            int alignment;
            alignment = flangeData.getAlignment();
            int lengthType;
            lengthType = flangeData.getLengthType();
            bool bendOnly;
            bendOnly = flangeData.getBendOnly();
            bool reverseBend;
            reverseBend = flangeData.getReverseBend();
            com.renvonix.design.ops.TopologyOperation newOp;
            newOp = null;
            // With no normal, no flange is built and null is returned, which ends the children in
            // getNextOperationAndName.
            if (((edge != null) 
                        && (normal != null)))
            {
                // With a reusable sketch, the factory gets that sketch. Otherwise it gets a sketch
                // name made from the primitive ID, together with the parent state.
                if (((oldFlangeOperation != null) 
                            && (oldProfileSketch != null)))
                {
                    newOp = ((com.renvonix.design.ops.TopologyOperation)(self.getSheetMetalOperationFactory().newFlangeOperation(oldProfileSketch, edge, lengthType, length, radius, angle, alignment, reverseBend, bendOnly, matchTaper, useUnfoldLength, kFactor, unfoldLength, reliefType, reliefDepth, reliefWidth, trimSideBends, false)));
                }
                else
                {
                    string sketchName;
                    sketchName = self.getNextSketchName(flangeData.getPrimitiveID());
                    newOp = ((com.renvonix.design.ops.TopologyOperation)(self.getSheetMetalOperationFactory().newFlangeOperation(edge, lengthType, length, radius, angle, alignment, reverseBend, bendOnly, matchTaper, useUnfoldLength, kFactor, unfoldLength, reliefType, reliefDepth, reliefWidth, trimSideBends, sketchName, parent)));
                }
            }
            
            return newOp;
        }
        
        /// <summary>
        /// Named flange settings. Their zero and false values match what newFlangeOperation gives a
        /// new flange for relief type, relief width, relief depth, taper matching and side-bend
        /// trimming.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(40)]
        public class ContourFlangeGlobalProperties
        {
            
            public const int reliefType = 0;
            
            public const double reliefWidth = 0d;
            
            public const double reliefDepth = 0d;
            
            public const bool reverseBend = false;
            
            public const bool matchTaper = false;
            
            public const bool trimSideBends = false;
        }
        
        /// <summary>
        /// Key comparison for the primitive-ID maps: both objects must be java.lang.Integer, and
        /// they match when equal by value.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class PrimitiveIDComparator : com.fenvovio.jgl.BinaryPredicate
        {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ContourFlangeOperation outer;
            
            public PrimitiveIDComparator(ContourFlangeOperation outer)
            {
                this.outer = outer;
            }
            
            public virtual bool execute(object first, object second)
            {
                bool result;
                result = ((java.lang.Integer)(first)).Equals(((java.lang.Integer)(second)));
                return result;
            }
        }
        
        /// <summary>
        /// Undo for removeChildStateDependencies. It holds the parameters that method untied,
        /// grouped by the global they were tied to.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ParameterRestorer : com.renvonix.utils.Restorer
        {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ContourFlangeOperation outer;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.fenvovio.jgl.Sequence kFactorParameters;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.fenvovio.jgl.Sequence bendRadiusParameters;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.fenvovio.jgl.Sequence unfoldLengthParameters;
            
            public ParameterRestorer(ContourFlangeOperation outer, com.fenvovio.jgl.Sequence bendRadiusParameters, com.fenvovio.jgl.Sequence unfoldLengthParameters, com.fenvovio.jgl.Sequence kFactorParameters)
            {
                this.outer = outer;
                this.bendRadiusParameters = bendRadiusParameters;
                this.unfoldLengthParameters = unfoldLengthParameters;
                this.kFactorParameters = kFactorParameters;
            }
            
            /// <summary>
            /// Within one parameter transaction, sets each stored parameter back to the name of its
            /// global parameter, which ties it again. The names are read from the outer operation's
            /// current globals.
            /// </summary>
            public override void restore()
            {
                this.outer.getDesignSession().openParameterTransaction();
                com.fenvovio.jgl.ForwardIterator bendIterator;
                bendIterator = this.bendRadiusParameters.start();
                while ((bendIterator.atEnd() == false))
                {
                    this.outer.modifyParameterValue(((com.renvonix.parametrics.IDoubleParameter)(bendIterator.nextElement())), this.outer.bendRadiusParameter_global.getName());
                }
                
                com.fenvovio.jgl.ForwardIterator unfoldIterator;
                unfoldIterator = this.unfoldLengthParameters.start();
                while ((unfoldIterator.atEnd() == false))
                {
                    this.outer.modifyParameterValue(((com.renvonix.parametrics.IDoubleParameter)(unfoldIterator.nextElement())), this.outer.unfoldLengthParameter_global.getName());
                }
                
                com.fenvovio.jgl.ForwardIterator kFactorIterator;
                kFactorIterator = this.kFactorParameters.start();
                while ((kFactorIterator.atEnd() == false))
                {
                    this.outer.modifyParameterValue(((com.renvonix.parametrics.IDoubleParameter)(kFactorIterator.nextElement())), this.outer.kFactorParameter_global.getName());
                }
                
                this.outer.getDesignSession().closeParameterTransaction();
            }
        }
    }
}
