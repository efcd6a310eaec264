using com.renvonix.design;
using com.renvonix.design.dwg;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.dom;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	public partial class DesignSession:EngineeringSession, IDesignSessionServerOnly
	{
			/// <summary>
			/// Records a configuration change without applying it inline: the item receives both
			/// the requested name, locks and color and the values read just before, plus the
			/// configuration active at call time. No session message is posted.
			/// </summary>
			public virtual void modifyDesignAssemblyConfiguration(IDesignAssemblyConfiguration assemblyConfig, string modifiedName, int modifiedCustomLocks, int modifiedDefaultColor, bool activate)
	        {
	            // The cast requires that narrowing yields a DesignAssemblyConfiguration; any other
	            // local type throws here, before recording starts.
	            var anConfig = (DesignAssemblyConfiguration)orb.narrow(assemblyConfig);
	            var activeDesignConfig = (DesignConfiguration)this.design.getActiveConfiguration();
	
	            // The originals are read before recordSessionChange, so the item holds the values
	            // that were in effect before this request.
	            string origName = anConfig.getName();
	            int origCustomLocks = anConfig.getCurrentLocks();
	            int origDefaultColor = anConfig.getDefaultColor();
	
	            // SESSION_RECORDING_MARKER
	            startRecordingAndObserving();
	
	            // Create a session record
	            recordSessionChange(new ModifyAssemblyConfigurationItem(this, anConfig, modifiedName, modifiedCustomLocks, modifiedDefaultColor, activate, activeDesignConfig, origName, origCustomLocks, origDefaultColor));
	
	            // Recording stops only after the item is recorded, so the item's work falls inside
	            // the observed bracket.
	            stopRecordingAndObserving();
	        }

	        /// <summary>
	        /// Turns each of the three direction member/target pairs into an OperationTargetProxy,
	        /// then delegates. The Internal method works only with proxies, so callers that already
	        /// hold proxies can call it directly.
	        /// </summary>
	        public virtual void modifyLinearPatternMating(IParameterTransaction transaction, IMating patternMating, string name, IPatternable patternSeed, IMember rowDirectionMember, IRemote rowDirectionTarget, IMember columnDirectionMember, IRemote columnDirectionTarget, IMember layerDirectionMember, IRemote layerDirectionTarget, bool rowDirectionReversed, bool columnDirectionReversed, bool layerDirectionReversed)
	        {
	            // Each member is narrowed to its local Member before newTargetProxy, which pairs
	            // it with the matching remote target.
	            var rowDirectionMemberLocal = (Member) orb.narrow(rowDirectionMember);
	            var columnDirectionMemberLocal = (Member) orb.narrow(columnDirectionMember);
	            var layerDirectionMemberLocal = (Member) orb.narrow(layerDirectionMember);
	
	            var rowDirectionProxy = newTargetProxy(rowDirectionMemberLocal, rowDirectionTarget);
	            var columnDirectionProxy = newTargetProxy(columnDirectionMemberLocal, columnDirectionTarget);
	            var layerDirectionProxy = newTargetProxy(layerDirectionMemberLocal, layerDirectionTarget);
	
	            modifyLinearPatternMatingInternal(transaction, patternMating, name, patternSeed, rowDirectionProxy, columnDirectionProxy, layerDirectionProxy, rowDirectionReversed, columnDirectionReversed, layerDirectionReversed);
	        }

	        /// <summary>
	        /// Does nothing at all when the mating narrows to null. Otherwise it reads the pattern
	        /// operation's current seed, reversal flags and direction proxies and applies the
	        /// transaction. It then records one item holding both new and original values and posts
	        /// a modify message with the new name.
	        /// </summary>
	        public virtual void modifyLinearPatternMatingInternal(IParameterTransaction transaction, IMating patternMating, string name, IPatternable patternSeed, OperationTargetProxy rowDirectionProxy, OperationTargetProxy columnDirectionProxy, OperationTargetProxy layerDirectionProxy, bool rowDirectionReversed, bool columnDirectionReversed, bool layerDirectionReversed)
	        {
	            // The cast expects a PatternMating, and the operation read from it below is cast
	            // to LinearComponentPatternOperation, so only linear patterns are accepted.
	            var patternMatingLocal = (PatternMating) orb.narrow(patternMating);
	            var patternSeedLocal = (IPatternable) orb.narrow(patternSeed);
	
	            // A null mating skips everything, including the recording bracket and the message.
	            if (patternMatingLocal != null)
	            {
	                // SESSION_RECORDING_MARKER
	                startRecordingAndObserving();
	
	                // Save the mating's original properties
	                var patternOp = (LinearComponentPatternOperation) patternMatingLocal.getOperationLocal();
	                // The originals are read before applyParameterChanges runs, so they reflect
	                // the state prior to this transaction.
	                var originalName = patternMatingLocal.getName();
	                IPatternable originalPatternSeed = patternOp.getPatternSeed();
	                var originalRowDirectionReversed = patternOp.getRowDirectionReversed();
	                var originalColumnDirectionReversed = patternOp.getColumnDirectionReversed();
	                var originalLayerDirectionReversed = patternOp.getLayerDirectionReversed();
	                var originalRowDirectionProxy = patternOp.getRowDirectionProxy();
	                var originalColumnDirectionProxy = patternOp.getColumnDirectionProxy();
	                var originalLayerDirectionProxy = patternOp.getLayerDirectionProxy();
	
	                // Apply the parameter changes
	                var macroRecord = applyParameterChanges(transaction);
	
	                // The macro record returned by applyParameterChanges goes into the item, tying
	                // the parameter edits to this mating modification.
	                recordSessionChange(new ModifyLinearPatternMatingItem(this, macroRecord, patternMatingLocal, name, patternSeedLocal, rowDirectionProxy, columnDirectionProxy, layerDirectionProxy, rowDirectionReversed, columnDirectionReversed, layerDirectionReversed, originalName, originalPatternSeed, originalRowDirectionProxy, originalColumnDirectionProxy, originalLayerDirectionProxy, originalRowDirectionReversed, originalColumnDirectionReversed, originalLayerDirectionReversed));
	
	                // Recording stops before the message is posted, so the message is not part of
	                // the recorded change.
	                stopRecordingAndObserving();
	
	                // POST SESSION MESSAGE
	                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_3_0", name));
	            }
	        }

	        /// <summary>
	        /// Only one sketch session may be current; a second call throws
	        /// DesignSketchSessionAlreadyExists until currentSketchSession is cleared. Sessions are
	        /// cached per sketch in sketchSessionMap, so reopening a sketch reuses its earlier
	        /// session object.
	        /// </summary>
	        public virtual IDesignSketchSession modifySketchSession(IDesignSketch sketch)
	        {
	            if (this.currentSketchSession != null)
	            {
	                throw new DesignSketchSessionAlreadyExists();
	            }
	
	            var sketchLocal = (DesignSketch) orb.narrow(sketch);
	            // sketchSessionMap is keyed by the narrowed local sketch, and the cast assumes the
	            // value stored for that key is a DesignSketchSession.
	            this.currentSketchSession = (DesignSketchSession) this.sketchSessionMap.get(sketchLocal);
	            if (this.currentSketchSession == null)
	            {
	                // On a cache miss, a new session is created and stored under the same key for
	                // later calls.
	                this.currentSketchSession = DesignSketchSession.newInstance(this,sketchLocal);
	                this.sketchSessionMap.put(sketchLocal,this.currentSketchSession);
	            }
	            // Setup runs for both reused and new sessions, using the sketch's own plane.
	            this.currentSketchSession.setupSketchSession(sketchLocal,sketchLocal.getPlane(),true);
	            // The note is raised with the remote sketch reference as passed in, not the
	            // narrowed local one.
	            getObservationContext().newModifyNote(sketch, this.design, IDesignSession.BEGINSKETCHMODE);
	
				return this.currentSketchSession;
	        }
	
	        /// <summary>
	        /// The 3D counterpart of modifySketchSession. It uses its own current-session field, so
	        /// a 2D and a 3D sketch session are tracked separately. It shares the same cache map
	        /// and exception type.
	        /// </summary>
	        public virtual ISketchXYZSession modifySketchXYZSession(IDesignSketchXYZ sketchXYZ)
	        {
	            if (this.currentSketchXYZSession != null)
	            {
	                throw new DesignSketchSessionAlreadyExists();
	            }
	
	            // The narrowed DesignSketchXYZ is the map key; the cast on the lookup expects a
	            // SketchXYZSession stored under it.
	            var designSketchXYZ = (DesignSketchXYZ) orb.narrow(sketchXYZ);
	            this.currentSketchXYZSession = (SketchXYZSession) this.sketchSessionMap.get(designSketchXYZ);
	            if (this.currentSketchXYZSession == null)
	            {
	                this.currentSketchXYZSession = SketchXYZSession.newInstance(this,designSketchXYZ);
	                this.sketchSessionMap.put(designSketchXYZ,this.currentSketchXYZSession);
	            }
	            this.currentSketchXYZSession.setupSketchSession(designSketchXYZ);
	            getObservationContext().newModifyNote(sketchXYZ, this.design, IDesignSession.BEGINSKETCHXYZMODE);
	
	            return this.currentSketchXYZSession;
	        }
    
	        // ANNOTATION
	        public virtual void moveAnnotation(IAnnotationHolder annotationHolder, IPointProducerXYZ anchorPoint, IPointProducerXYZ fromPoint, IPointProducerXYZ rootPoint, int index)
	        {
	            // The holder is always narrowed, so annotationHolder must be remote and non-null.
	            var annotationHolderLocal = (AnnotationHolder) orb.narrow(annotationHolder);
	            var annotationLocal = annotationHolderLocal.getAnnotation();
	            // The move is skipped when no root point is given, unless the annotation has a
	            // leader and the index is negative. Example: with a leader, index -1 and a null
	            // root, the move proceeds; the same call with index 0 returns here.
	            if ((!annotationLocal.hasLeader() || index >= 0) && rootPoint == null)
				{
					return;	
				}
	
	            // Only remote point producers are narrowed; local ones and null pass through
	            // unchanged, since null is not IRemote.
	            var rootPointLocal = !(rootPoint is IRemote) ? rootPoint : (IPointProducerXYZ) orb.narrow((IRemote) rootPoint);
	            var anchorPointLocal = !(anchorPoint is IRemote) ? anchorPoint : (IPointProducerXYZ) orb.narrow((IRemote) anchorPoint);
	            var fromPointLocal = !(fromPoint is IRemote) ? fromPoint : (IPointProducerXYZ) orb.narrow((IRemote) fromPoint);
	            // The item receives the annotation itself rather than its holder, plus the
	            // resolved points and the index.
	            recordSessionChange(new MoveAnnotationItem(this, annotationLocal, anchorPointLocal, fromPointLocal, index, rootPointLocal));
	            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MOVE"));
	        }

	        /// <summary>
	        /// The source state's previous state is read before recording, so the item knows where
	        /// the state sat before the move. The message uses the source state's name.
	        /// </summary>
	        public virtual void moveState(IDesignState sourceState, IDesignState targetState)
	        {
	            var src = (DesignState) orb.narrow(sourceState);
	            var tgt = (DesignState) orb.narrow(targetState);
	            var prev = (DesignState) src.getPrevious();
	
	            recordSessionChange(new MoveStateItem(this, src, tgt, prev));
	            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MOVE_1_0", src.getName()));
	        }

	        public virtual void flatten()
	        {
	            flattenInternal();
	        }

	        public virtual void unFlatten()
	        {
	            unFlattenInternal();
	        }

	        /// <summary>
	        /// The flat state is a new current state of a flatten operation on the part's body;
	        /// undo removes it again.
	        /// </summary>
	        public virtual void flattenInternal()
	        {
	            // The new state's name is an indexed form of the localized flatten label, made
	            // unique among the design's states by getIndexedNewStateName.
	            var name = design.getIndexedNewStateName(LString.getLocalizedString("RENVONIX_FLATTEN"));
	            // The flatten operation from sheetMetalOperationFactory is cast to
	            // TopologyOperation, and a NewDesignStateItem adds it as a state.
	            recordSessionChange(new NewDesignStateItem(this, (TopologyOperation) sheetMetalOperationFactory.newFlattenOperation(), name));
	            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_3_0", name));
	        }

	        /// <summary>
	        /// Removes the current state when it is the flat state; a folded part is left as it is.
	        /// </summary>
	        public virtual void unFlattenInternal()
	        {
	            var current = design.getCurrentStateLocal();
	            // Removes only when the current state exists and its operation is a flatten
	            // operation; a null state or any other operation leaves the design unchanged.
	            if (current != null && current.getOperation() is com.renvonix.design.SM.IFlattenOperation)
	            {
	                removeState(current);
	            }
	        }

	        /// <summary>
	        /// Makes the state before the flat state current without recording a change, and returns
	        /// the flat state for reflattenWithNoChangeItem.
	        /// </summary>
	        public virtual IDesignState unflattenWithNoChange()
	        {
	            // The current state must be non-null with a previous state. Nothing is recorded,
	            // so the switch is not an undoable step; the returned flat state is what
	            // reflattenWithNoChangeItem expects.
	            var flatState = design.getCurrentStateLocal();
	            // The state before the flat one becomes current through implementSetCurrentState,
	            // bypassing recordSessionChange.
	            implementSetCurrentState((DesignState) flatState.getPrevious());
	            return flatState;
	        }

	        public virtual void reflattenWithNoChangeItem(IDesignState state)
	        {
	            // Restores a state, typically the one returned by unflattenWithNoChange, again
	            // without a recorded change.
	            implementSetCurrentState((DesignState) orb.narrow(state));
	        }
	
	        public virtual void newCurrentPreviewState(IParameterTransaction transaction, IDesignOperation operation, string name)
	        {
	            // Only topology operations get the shaded-preview flag; other operation types go
	            // through newCurrentState unchanged.
	            if (operation is TopologyOperation)
	            {
	                ((TopologyOperation) operation).setIsShadedPreview(true);
	            }
	            newCurrentState(transaction, operation, name);
	        }

	        /// <summary>
	        /// The order is: start recording, apply the transaction, narrow the operation, record
	        /// NewCurrentStateItem, stop recording, then post the message. Parameter changes are
	        /// therefore applied inside the same recorded bracket as the new state.
	        /// </summary>
	        public virtual void newCurrentState(IParameterTransaction transaction, IDesignOperation operation, string name)
	        {
	            // SESSION_RECORDING_MARKER
	            startRecordingAndObserving();
	
	            applyParameterChanges(transaction);
	
	            var op = (DesignOperation) orb.narrow(operation);
	
	            recordSessionChange(new NewCurrentStateItem(this, op, name));
	
	            stopRecordingAndObserving();
	
	            // POST SESSION MESSAGE
	            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_3_0", name));
	        }

	        /// <summary>
	        /// Applies the transaction once, then records one NewCurrentStatesItem per operation,
	        /// in sequence order. An empty sequence records no state but still applies the
	        /// transaction. No session message is posted.
	        /// </summary>
	        public virtual void newCurrentStates(IParameterTransaction transaction, Sequence operations, string name)
	        {
	            var theSession = this;
	
	            startRecordingAndObserving();
	
	            applyParameterChanges(transaction);
	
	            int size = operations.size();
	            for (var i = 0; i < size; i++)
	            {
	                var op = (DesignOperation) orb.narrow((IDesignOperation) operations.at(i));
	                // The indexed name is recomputed on each pass rather than once before the
	                // loop.
	                var nm = theSession.design.getIndexedNewStateName(name);
	                recordSessionChange(new NewCurrentStatesItem(this, op, nm));
	            }
	
	            stopRecordingAndObserving();
	        }

	        /// <summary>
	        /// Has no recording bracket of its own; newCatalogFeatureStates calls it inside its
	        /// bracket, once per mapped operation.
	        /// </summary>
	        public virtual void newCurrentCatalogFeatureState(ITopologyOperation operation, string name)
	        {
	            var op = (TopologyOperation) orb.narrow(operation);
	
	            recordSessionChange(new NewDesignStateItem(this, op, name));
	        }

	        /// <summary>
	        /// Creates the state directly on the design and makes it current, with no session
	        /// record. The operation is cast without orb.narrow, so it must already be a local
	        /// TopologyOperation.
	        /// </summary>
	        public virtual void newExportedCatalogFeatureState(ITopologyOperation operation, string name)
	        {
	            var st = this.design.newCurrentState((TopologyOperation) operation, name);
	            this.design.setCurrentState(st);
	        }

	        /// <summary>
	        /// Scans in order and returns the sketch of the first operation that defines or
	        /// produces one, or null if none does or the sequence is empty. Each element must be a
	        /// TopologyOperation or the cast throws.
	        /// </summary>
	        private IDesignSketch getBaseSketchFromOperations(Sequence operations)
	        {
	            ForwardIterator it = operations.start();
	            while (it.hasMoreElements())
	            {
	                var op = (TopologyOperation) it.get();
	                // When an operation is both kinds, the defined sketch wins because this test
	                // comes first.
	                if (op is IDefineSketchOperation)
	                {
	                    return ((IDefineSketchOperation) op).getDefinedSketch();
	                }
	                if (op is IDesignSketchProducer)
	                {
	                    return ((IDesignSketchProducer) op).getSketch();
	                }
	                it.advance();
	            }
	            return null;
	        }
	
	        /// <summary>
	        /// Copies the base sketch's display and guide primitives into a new block definition
	        /// using parameterMap. It builds a new DesignSketch on the given plane with the base
	        /// sketch's ID and opens a sketch for it. The returned map has a single entry, from the
	        /// base sketch to the new sketch. operationsToMap is read only to find the base sketch
	        /// when none is given.
	        /// </summary>
	        private HashMap mapSketches(IDesignSketch baseDesignSketch, Sequence operationsToMap, string operationNameSuffixRoot, IRemote basePlaneRemote, HashMap parameterMap)
	        {
	            var theSession = this;
	            var sketchMap = new HashMap();
	
	            if (baseDesignSketch == null)
	            {
	                // Without an explicit base sketch, the first defining or producing operation
	                // supplies it; a null result fails when its block definition is read below.
	                baseDesignSketch = theSession.getBaseSketchFromOperations(operationsToMap);
	            }
	
	            // Create an operation target for the base plane 
	            var basePlaneProxy = newTargetProxy(null, basePlaneRemote);
	            PlaneXYZ basePlane = null;
	            // A DesignPlane supplies its plane directly; any other value must be an
	            // IRemotePlaneProducerXYZ, and a null basePlaneRemote reaches this else branch and
	            // has getPlane called on it.
	            if (basePlaneRemote is DesignPlane)
	            {
	                basePlane = ((DesignPlane) basePlaneRemote).getPlane();
	            }
	            else
	            {
	                basePlane = ((IRemotePlaneProducerXYZ) basePlaneRemote).getPlane();
	            }
	
	            var newTopSketchBlockDef = (BlockDefinition) baseDesignSketch.getBlockDefinition();
	
	            // The new sketch name starts as a copy of the base sketch's name.
	            var name = StringImpl.createString(baseDesignSketch.getName());
	
	            if (operationNameSuffixRoot != null)
	            {
	                // With a suffix root, the name becomes the base name, "_" and an indexed name
	                // from the root made unique among the design's sketches. A null root leaves
	                // the base name unchanged.
	                var namesuffix = ObjectDomainNames.createUniqueIndexedName(theSession.design.getSketches(), operationNameSuffixRoot);
	                name = name + "_" + namesuffix;
	            }
	
	            var newTopSketchBlockWorkspace = BlockWorkspace.newBlockWorkspace();
	            var newTopSketchNewBlockDef = new BlockDefinition(newTopSketchBlockWorkspace);
	            var newTopSketchBlockCopier = new BlockCopier(newTopSketchBlockDef, newTopSketchNewBlockDef);
	            var newTopSketchgeometryList = newTopSketchBlockDef.getDisplayPrimitives();
	            var newTopSketchGuideGeometryList = newTopSketchBlockDef.getGuidePrimitives();
	
	            // Guide primitives are appended after the display primitives, so the single
	            // copyPrimitives call below copies both kinds.
	            var it1 = newTopSketchGuideGeometryList.start();
	            while (it1.hasMoreElements())
	            {
	                newTopSketchgeometryList.add(it1.get());
	                it1.advance();
	            }
	
	            // The caller's parameter map goes to the copier with the primitives. The new
	            // definition's workspace is updated only after the copy, once it holds them.
	            newTopSketchBlockCopier.copyPrimitives(newTopSketchgeometryList, true, true, true, parameterMap);
	            newTopSketchNewBlockDef.updateBlockWorkspaceDefinition();
	            // The new sketch uses the target plane and its proxy rather than the base sketch's
	            // plane, and keeps the base sketch's ID. Its block definition's owner is set only
	            // afterwards because the constructor takes the definition.
	            var newTopSketch = new DesignSketch(theSession.getWorkspaceLocal(), basePlane, basePlaneProxy, newTopSketchNewBlockDef, baseDesignSketch.getSketchID(), false);
	            newTopSketchNewBlockDef.setOwner(newTopSketch);
	            // The returned session is not read further. The map value is whatever
	            // lastImplementedDesignSketch holds after newSketchInternal returns, so these
	            // calls must run just before the add.
	            var newTopSketchSession = theSession.newSketchSessionInternal(basePlane, basePlaneProxy, name, newTopSketch, false, true);
	            theSession.newSketchInternal(false);
	            sketchMap.add(baseDesignSketch, theSession.lastImplementedDesignSketch);
	
	           return sketchMap;
	        }

	        /// <summary>
	        /// Resolves the stored proxy against the workspace on every call rather than caching
	        /// the target; with no proxy stored, it returns null.
	        /// </summary>
	        public virtual IPlaneProducerXYZ getLastCatalogFeatureBasePlaneSource()
	        {
	            IPlaneProducerXYZ src;
                if (this.lastCatalogFeatureBasePlaneProxy != null)
				{
					src = (IPlaneProducerXYZ) this.lastCatalogFeatureBasePlaneProxy.findSimpleTarget(getWorkspace());
				}
				else
				{
					src = null;
				}
	
				return src;
	        }

	        /// <summary>
	        /// Same as the plane getter: the axis is resolved anew from the stored proxy each call,
	        /// or is null when none was stored.
	        /// </summary>
	        public virtual IAxisProducerXYZ getLastCatalogFeatureAlignmentRefSource()
	        {
	            IAxisProducerXYZ src;
                if (this.lastCatalogFeatureAlignmentRefProxy != null)
				{
					src = (IAxisProducerXYZ) this.lastCatalogFeatureAlignmentRefProxy.findSimpleTarget(getWorkspace());
				}
				else
				{
					src = null;
				}
	
				return src;
	        }

	        /// <summary>
	        /// Both proxies are cleared first, so an alignment reference from an earlier call does
	        /// not survive a call that passes none. The base-plane proxy is always rebuilt, even
	        /// from a null source.
	        /// </summary>
	        public virtual void setLastCatalogFeatureSources(IRemotePlaneProducerXYZ basePlaneSource, IRemoteAxisProducerXYZ alignmentRefSource)
	        {
	            this.lastCatalogFeatureBasePlaneProxy = null;
	            this.lastCatalogFeatureAlignmentRefProxy = null;
	            this.lastCatalogFeatureBasePlaneProxy = newTargetProxy(null, basePlaneSource);
	            if (alignmentRefSource != null)
	            {
	                this.lastCatalogFeatureAlignmentRefProxy = newTargetProxy(null, alignmentRefSource);
	            }
	        }

	        /// <summary>
	        /// Runs inside one recording bracket. It maps the parameters, applies the transaction,
	        /// builds the transform from the base sketch's plane to the chosen plane and copies the
	        /// base sketch. It then has operationFactory rebuild the operations and records one new
	        /// state per operation before posting an insert message.
	        /// </summary>
	        public virtual void newCatalogFeatureStates(Sequence parametersToMap, IParameterTransaction transaction, IGeometryProducer basePlaneProducer, IDesignSketch baseDesignSketch, string operationNameSuffixRoot, Sequence operationsToMap)
	        {
	            var theSession = this;
	            // SESSION_RECORDING_MARKER
	            startRecordingAndObserving();
	
	            // Map the parameters in all of these operations.
	            HashMap parameterMap = mapParameters(parametersToMap);
	
	            // Apply the parameter changes
	            theSession.applyParameterChanges(transaction);
	
	            // basePlaneProducer must be an IRemotePlaneProducerXYZ here and an IRemote for
	            // mapSketches, or the casts fail.
	            var sourcePlane = ((IRemotePlaneProducerXYZ)basePlaneProducer).getPlane();
	
	            var baseDesignSketchTransform = baseDesignSketch.getPlane().asTransform();
	            var negativeBaseTransform = baseDesignSketchTransform.invert();
	            var sourceTransform = sourcePlane.asTransform();
	            // Combines the inverse of the base sketch's plane transform with the source
	            // plane's transform to move geometry from one plane's frame to the other. When
	            // both planes are the same, the product is the identity and geometry stays in
	            // place.
	            var removeAndReplaceTransform = negativeBaseTransform.multiply(sourceTransform);
	
	            // Map the sketches in all of these operations, using the parameter mapping created
	            var baseDesignSketchToNewDesignSketchMap =theSession.mapSketches(baseDesignSketch, operationsToMap, operationNameSuffixRoot, basePlaneProducer, parameterMap);
	
	            // need to account for new baseDesignSketch's ParamAngle
	            var sketchPrimaryPlanarParams = (IDesignSketch) baseDesignSketchToNewDesignSketchMap.get(baseDesignSketch);
	            // The producer's angle parameter is given the new sketch as owner only when the
	            // map has an entry for the base sketch, the producer is a catalog-feature plane
	            // producer and it has an angle.
	            if (sketchPrimaryPlanarParams != null && basePlaneProducer is ICatalogFeaturePlaneProducer)
	            {
	                var planarProducerAngle = basePlaneProducer.getAngle();
	                if (planarProducerAngle != null)
	                {
	                    ((Parameter) planarProducerAngle).setOwner((IParameterOwner) sketchPrimaryPlanarParams);
	                }
	            }
	
	            // Create the new designOperations
	            var designOperations = this.operationFactory.newCatalogFeatureOperations(operationsToMap, baseDesignSketchToNewDesignSketchMap, parameterMap, removeAndReplaceTransform);
	
	            // Add a state for each operation
	            var i = 0;
	            // New operations are paired with operationsToMap by index, so the factory's result
	            // must keep their order and count. Each state is named from its source state's
	            // name, "_" and an indexed name from the suffix root, unique among the design's
	            // states at that moment.
	            var it = designOperations.start();
	            while (it.hasMoreElements())
	            {
	                var designOperation = (ITopologyOperation) it.get();
	                var op = (ITopologyOperation) operationsToMap.at(i);
	                var name = op.getState().getName();
	                var indexedname = ObjectDomainNames.createUniqueIndexedName(this.design.getStates(), operationNameSuffixRoot);
	                var newname = name + "_" + indexedname;
	
	                newCurrentCatalogFeatureState(designOperation, newname);
	                it.advance();
	                i++;
	            }
	
	            stopRecordingAndObserving();
	
	            // POST SESSION MESSAGE
	            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__INSERT"));
	        }
	
	        /// <summary>
	        /// Keeps the states' order, so index i in the result matches index i in the given
	        /// states; insertExportedCatalogFeatureStates relies on that pairing.
	        /// </summary>
	        private Sequence getStateOperations(Sequence states)
	        {
	            var ret = new Array();
	            var it = states.start();
	            while (it.hasMoreElements())
	            {
	                var state = (DesignState) it.get();
	                ret.add(state.getOperation());
	                it.advance();
	            }
				
				return ret;
	        }

	        private ITopologyOperation getBaseCatalogFeatureOperation(IDesignSketch baseDesignSketch, double holeDiameter)
	        {
	            // The box is built from the base sketch's UV extents, so its footprint follows the
	            // sketch.
	            var bounds = baseDesignSketch.getBlockDefinition().getExtents();
	            PointUV upper = bounds.upper;
	            PointUV lower = bounds.lower;
	
	            // This takes the larger of width and height, then adds two hole
	            // diameters to give the depth of the base block. For example, a 40 x 30 sketch
	            // with a 5 diameter hole gives a depth of 40 + 10 = 50.
	            var heightWidthMax = Math.max(bounds.getWidth(), bounds.getHeight());
	            heightWidthMax += 2 * holeDiameter;
	            var halfWidthHeightMax = 0.5 * Math.max(bounds.getWidth(), bounds.getHeight());
	            halfWidthHeightMax += holeDiameter;
	
	            // The margin past the extents is half the larger extent plus one hole diameter.
	            // For extents (0,0) to (40,30) with a 5 diameter hole, the margin is 25, giving
	            // corners (65,55,0) and (-25,-25,-50).
	            var a = new PointXYZ(upper.u + halfWidthHeightMax, upper.v + halfWidthHeightMax, 0);
	            var b = new PointXYZ(lower.u - halfWidthHeightMax, lower.v - halfWidthHeightMax, -heightWidthMax);
	
	            var ret = this.operationFactory.newBaseCatalogFeatureOperation(a, b);
				
				return ret;
	        }

	        /// <summary>
	        /// Adds states directly, without a recording bracket or message. It collects the
	        /// states' parameters, the source anchor's parameters and the base sketch's dimension
	        /// parameters, each with all ancestors, and maps them without replication. The base
	        /// sketch is copied onto the design's primary plane whose normal is (0,0,1), and the
	        /// operations are moved onto that plane. A base block operation is placed first.
	        /// </summary>
	        public virtual void insertExportedCatalogFeatureStates(Sequence exportedStates, IDesignSession sourceSession, string baseCatalogFeatureName)
	        {
	            var theSession = this;
	
	            // Create a sequence of the operations in this catalog
	            var ops = theSession.getStateOperations(exportedStates);
	
	            // Get the base design sketch
	            var baseDesignSketch = theSession.getBaseSketchFromOperations(ops);
	
	            // Calculate the largest hole diameter
	            double holeDiameter = 0;
	            // The base sketch must exist, since its operation is read directly. Without a hole
	            // operation, holeDiameter stays 0, so the block margin is half the larger extent
	            // and its depth is the larger extent.
	            var baseOp = baseDesignSketch.getOperation();
	            if (baseOp is HoleOperation)
	            {
	                var holeOp = (HoleOperation) baseOp;
	                holeDiameter = holeOp.getLargestDiameter();
	            }
	
	            // Get a list of all the predecessor parameters for the exported states
	            var statesParentParameters = theSession.getStatesParentParameters(exportedStates, sourceSession);
	            // Adds the sketch's dimension parameters and their ancestors into the same set, so
	            // the map below covers both.
	            theSession.getSketchParentParameters(baseDesignSketch, statesParentParameters);
	
	            var it = statesParentParameters.elements();
	            // The set's contents are copied into an Array because the mapping call takes a
	            // sequence.
	            var parameters = new Array();
	
	            while (it.hasMoreElements())
	            {
	                parameters.add(it.nextElement());
	            }
	            var parameterMap = mapParametersNonReplicated(parameters, true);
	
	            // These operations need to be placed onto the backplane, since they are assumed to be made from this plane.
	            DesignPlane targetPlane = null;
	
	            // Picks the first DesignPrimaryPlane whose normal equals (0,0,1). Non-primary
	            // planes are skipped, and later steps call getPlane on the result, so the design
	            // needs such a plane.
	            var designPlanes = this.design.getPlanes();
	            var it2 = designPlanes.start();
	            while (it2.hasMoreElements())
	            {
	                var plane = (DesignPlane) it2.get();
	                if (plane is DesignPrimaryPlane)
	                {
	                    var p = (DesignPrimaryPlane) plane;
	                    if (p.getPlane().normal.Equals(new VectorXYZ(0, 0, 1)))
	                    {
	                        targetPlane = p;
	                        break;
	                    }
	                }
	                it2.advance();
	            }
	
	            HashMap sketchMap = null;
	
	            // A null suffix root keeps the copied sketch's name equal to the base sketch's
	            // name.
	            sketchMap = theSession.mapSketches(baseDesignSketch, ops, null, targetPlane, parameterMap);
	
	            // Then, create a transform which will transform all of the topologies' geometry onto the back plane
	            var baseDesignSketchTransform = baseDesignSketch.getPlane().asTransform();
	            var negativeBaseTransform = baseDesignSketchTransform.invert();
	            var sourceTransform = targetPlane.getPlane().asTransform();
	            // Same construction as in newCatalogFeatureStates: the inverse of the base
	            // sketch's plane transform combined with the target plane's transform.
	            var transform = negativeBaseTransform.multiply(sourceTransform);
	
	            // Then, map all of the topologies onto the back plane
	            var operations = operationFactory.newCatalogFeatureOperations(ops, sketchMap, parameterMap, transform);
	
	            // Add a base operation to this operations which defines the back plane.
	            var baseOperation = theSession.getBaseCatalogFeatureOperation(baseDesignSketch, holeDiameter);
	            // Placed at the front so the base block becomes the first new state, ahead of
	            // every mapped operation.
	            operations.pushFront(baseOperation);
	
	
	            // Add a state for each operation
	            var i = -1;
	            // i starts at -1 so the front base operation takes baseCatalogFeatureName, while
	            // each later operation pairs with ops.at(i). Example: ops [A,B] give operations
	            // [base,A',B'] at i -1, 0 and 1, named baseCatalogFeatureName, then A's and B's
	            // state names.
	            var it3 = operations.start();
	            while (it3.hasMoreElements())
	            {
	                var designOperation = (ITopologyOperation) it3.get();
	
	                string indexedName = null;
	                if (i >= 0)
	                {
	                    var originalOp = (ITopologyOperation) ops.at(i);
	                    var name = originalOp.getState().getName();
	                    indexedName = name;
	                }
	                else
	                {
	                    indexedName = baseCatalogFeatureName;
	                }
	
	                theSession.newExportedCatalogFeatureState(designOperation, indexedName);
	
	                it3.advance();
	                i++;
	            }
	        }
	
	        /// <summary>
	        /// Takes the text after the last dot of sourceName as the extension, empty when the
	        /// name ends with a dot. Only dwg or dxf, in any case, are converted. Anything else
	        /// puts a localized one-line report into out and returns null.
	        /// </summary>
	        public virtual Sequence insertDwgSketch(IDesignSketchSession sketchSession, RemoteFile remoteFile, Out @out, int unitAs)
	        {
	            var remDotIndex = StringImpl.lastIndexOf(remoteFile.sourceName, '.');
	            // For "plan.DXF", the dot is at 4 and the extension is "DXF", which is accepted.
	            // For "notes", lastIndexOf gives -1, so the whole name "notes" becomes the
	            // extension and is rejected.
	            var filex = remDotIndex + 1 == StringImpl.length(remoteFile.sourceName) ? "" : StringImpl.substring(remoteFile.sourceName, remDotIndex + 1, StringImpl.length(remoteFile.sourceName));
	
	            var converter = new DwgSketchConverter();
	            Sequence contents;
	            if (StringImpl.equalsIgnoreCase(filex, "dwg") || StringImpl.equalsIgnoreCase(filex, "dxf"))
	            {
	                // The converter gets the local file's absolute path, the workspace's default
	                // unit string and the unitAs code as passed in.
	                contents = converter.insertDwgSketch(this, (DesignSketchSession) sketchSession, remoteFile.getFile().getAbsolutePath(), @out,
	                                              getWorkspace().getDefaultUnitString(),unitAs);
	            }
	            else
	            {
	                var report = new Array();
	                report.add(StringImpl.createString(LString.getLocalizedString("SERVER_FILE_WAS_NOT")));
	                @out.setArgument(report);
	                contents = null;
	            }
	
	            return contents;
	        }

	        /// <summary>
	        /// Collects the parameters of every exported state's operation and, when the first
	        /// state is present, those of the source session's sheet-metal anchor. It then expands
	        /// these level by level through getImmediateParents. The result holds the starting
	        /// parameters and every ancestor reached.
	        /// </summary>
	        private HashSet getStatesParentParameters(Sequence exportedDesignStates, IDesignSession sourceSession)
	        {
	            var parameters = new HashSet();
	
	            // Get the predecessor parameters for all operations of the states
	            var it = exportedDesignStates.start();
	            while (it.hasMoreElements())
	            {
	                var state = (IDesignState) it.get();
	                var op = state.getOperation();
	                var operationParameters = op.getParameters();
	                var it2 = operationParameters.start();
	                while (it2.hasMoreElements())
	                {
	                    parameters.add(it2.get());
	                    it2.advance();
	                }
	                it.advance();
	            }
	
	            // Get the predecessor parameters for the sheetmetalanchor of the dl part (if it exists)
	            var dlPartState = (IDesignPartState) exportedDesignStates.front();
	            if (dlPartState != null)
	            {
	
	                var anchor = sourceSession.getSheetMetalAnchor();
	                if (anchor != null)
	                {
	                    var anchorParameters = anchor.getAllParameters();
	
	                    var it3 = anchorParameters.start();
	                    while (it3.hasMoreElements())
	                    {
	                        parameters.add(it3.get());
	                        it3.advance();
	                    }
	                }
	            }
	
	            // Now, enumerate out all the parents until none are left
	            var ret = new HashSet();
	            var nextParameterSet = new HashSet();
	            // Each pass moves the current level into ret and gathers its immediate parents as
	            // the next level. Example: A's parent is B and B's parent is C, so the levels are
	            // {A}, {B}, {C}, then empty, and ret is {A,B,C}.
	            while (parameters.size() > 0)
	            {
	                var el = parameters.elements();
	                while (el.hasMoreElements())
	                {
	                    var param = (IParameter) el.nextElement();
	                    ret.add(param);
	                    var immediateParents = param.getImmediateParents();
	                    var it4 = immediateParents.start();
	                    while (it4.hasMoreElements())
	                    {
	                        nextParameterSet.add(it4.get());
	                        it4.advance();
	                    }
	                }
	                parameters.clear();
	                // The next level replaces the current one; clearing nextParameterSet
	                // afterwards lets the following pass start empty.
	                parameters.copy(nextParameterSet);
	                nextParameterSet.clear();
	            }
				
				return ret;
	        }

	        /// <summary>
	        /// Returns nothing and adds into the caller's set: each dimension parameter of the base
	        /// sketch's block definition plus all its ancestors. Dimensions without a parameter are
	        /// skipped.
	        /// </summary>
	        private void getSketchParentParameters(IDesignSketch baseDesignSketch, HashSet predecessorParameters)
	        {
	            java.lang.System.@out.println("DesignSession.getSketchParentParameters()");
	            // Add all the parameters from the dimensions of the sketch to the mix
	            var parameters = new HashSet();
	            var blockDims = baseDesignSketch.getBlockDefinition().getDimensions();
	            var it = blockDims.start();
	            while (it.hasMoreElements())
	            {
	                var dim = (BlockDimension) it.get();
	                var par = dim.getParameter();
	                if (par != null)
	                {
	                    parameters.add(par);
	                }
	                it.advance();
	            }
	
	            // Now do breadth-first iteration on these parameters and put all the parents in the final set
	            var nextParameterSet = new HashSet();
	            // The same level-by-level walk as in getStatesParentParameters, except every
	            // visited parameter goes straight into predecessorParameters.
	            while (parameters.size() > 0)
	            {
	                var el = parameters.elements();
	                while (el.hasMoreElements())
	                {
	                    var param = (IParameter) el.nextElement();
	                    predecessorParameters.add(param);
	                    var immediateParents = param.getImmediateParents();
	                    var it4 = immediateParents.start();
	                    while (it4.hasMoreElements())
	                    {
	                        var iparam = (IParameter) it4.get();
	                        nextParameterSet.add(it4.get());
	                        it4.advance();
	                    }
	                }
	                parameters.clear();
	                parameters.copy(nextParameterSet);
	                nextParameterSet.clear();
	            }
	        }
	
	        // DESIGN_CONFIGURATION
	        public virtual Integer newDesignConfiguration(string name, Integer configurationId, int controlSetting, int customLocks, bool isInTable, int defaultColor, bool activate, IDesignConfiguration copyFromConfiguration)
	        {
	            //Capture the existing configuration's lock and control
	            var ori_config = (DesignConfiguration) this.design.getActiveConfiguration();
	
	            // The configuration active before the call is captured first, so the item holds
	            // the one it replaces.
	            Integer cfgId;
	            // Without an explicit id, the workspace's owned design supplies the next available
	            // configuration id; a given id is used as is.
	            if (configurationId == null)
	            {
	                cfgId = getWorkspace().getOwnedDesign().getNextAvailableConfigurationId();
	            }
	            else
	            {
	                cfgId = configurationId;
	            }
	
				// Create a session record
				recordSessionChange(new NewConfigurationItem(this, name, cfgId, controlSetting, customLocks, isInTable, defaultColor, copyFromConfiguration, activate, ori_config));

	            // The id is returned in both cases, so a caller that passed null learns which id
	            // was assigned.
	            return cfgId;
	        }
	}
}
