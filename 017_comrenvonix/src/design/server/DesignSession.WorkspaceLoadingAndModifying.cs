/*
 * Server-side session logic that changes workspace properties, loads and resolves light part
 * workspaces, applies design states, and edits states, matings, pattern matings and part
 * configurations. Most editing methods narrow remote references through the orb, capture the old
 * values, apply the parameter transaction, and record a session change item between
 * startRecordingAndObserving and stopRecordingAndObserving, so the item holds both old and new
 * values; they then post a localized message through the collaboration agent. The preview variants
 * apply the edit directly and record no item. All methods share the session's design, workspace
 * and observation context, and the loading methods walk assembly inclusions recursively through
 * each inclusion's own DesignSession.
 */
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.renvonix.design.light;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.design.StepPDM;

namespace com.renvonix.design.server
{
    /**
     * This class is required for working with designsession in WEM Mode (same supporting classes)
     */
    public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
    {

        public virtual void setBamActive(bool bamActive)
        {
            // Boolean.TRUE.Equals treats a missing or non-Boolean property as false, so a
            // workspace that has never stored the flag counts as inactive.
            bool offlineBamActive = java.lang.Boolean.TRUE.Equals(workspace.getProperty("BAM_Active"));

            // Returning early when the value is unchanged avoids writing the property and emitting
            // a save note for a no-op.
            if (offlineBamActive == bamActive)
                return;

            java.lang.Boolean activeValue = new java.lang.Boolean(bamActive);
            workspace.setProperty("BAM_Active", activeValue);


            // The note carries a profile with only this one key, so observers saving workspace
            // properties see just the BAM flag and not the whole property set.
            Profile properties = new Profile();
            properties.setValue("BAM_Active", activeValue);

            getObservationContext().newModifyNote(properties, workspace, IDesignSession.SAVEWORKSPACEPROPERTIES);

        }

        public virtual void setDesignMemberToUniqueGuidMap(HashMap memberToUniqueGuidMap)
        {
            // The work is done only for a dedicated assembly session; any other session ignores
            // the map.
            bool isDedicated = true;
            if (isDedicatedAssemblySession() == isDedicated)
            {
                // The cast assumes the owned design of a dedicated assembly session is a
                // DesignAssembly.
                DesignAssembly design = (DesignAssembly)getWorkspaceLocal().getOwnedDesignLocal();
                design.setDesignMemberToUniqueGuidMap(memberToUniqueGuidMap);
            }
        }

        /// <summary>
        /// Backing flag for isProcessingDependencyTree; this file only reads it and writes it
        /// through the pair of accessors below.
        /// </summary>
        private bool aqe;

        public virtual bool isProcessingDependencyTree()
        {
            return this.aqe;
        }

        public virtual void setIsProcessingDependencyTree(bool isProcessingDependencyTree)
        {
            this.aqe = isProcessingDependencyTree;
        }

        public virtual int getDependencyTreeLevel()
        {
            return this.dependencyTreeLevel;
        }

        public virtual void setDependencyTreeLevel(int dependencyTreeLevel)
        {
            this.dependencyTreeLevel = dependencyTreeLevel;
        }



        public override IEngineeringSession createEmptyDesignSubSession()
        {
            ((EngineeringSession)this.getRootSession()).setSessionLoadingStatus(true);
            return sessionFactory.newEmptySubSession(getUserContext(), this);
        }

        public virtual Sequence getCurrentClientDesignPath()
        {
            if (currentClientDesignPath != null)
            {
                // Callers get a shallow member-wise copy rather than the stored sequence object
                // itself; with no path stored they get a new empty Array, never null.
                return (Sequence)currentClientDesignPath.MemberwiseClone();
            }
            return new Array();
        }

        public virtual void setCurrentClientDesignPath(Sequence clientDesignInclusionPath)
        {
            // The reference is stored as given, with no copy, unlike the getter.
            currentClientDesignPath = clientDesignInclusionPath;
        }
        public virtual void setDesignProduct(Product product)
        {
            design.setProduct(product);
        }

        /// <summary>
        /// Empty override: this session ignores the current entity layer id.
        /// </summary>
        public override void setCurrentEntityLayerId(int currentLayerId)
        {
        }

        /// <summary>
        /// Empty override: the dimension layer id is ignored as well.
        /// </summary>
        public override void setCurrentDimensionEntityLayerId(int currentDimensionLayerId)
        {
        }

        /// <summary>
        /// Empty override: entity layer lists passed in are dropped.
        /// </summary>
        public override void setEntityLayers(Sequence entityLayers)
        {
        }

        public override void setWorkspaceProperties(Profile properties)
        {
            bool isOk = true;
            // For a light part workspace only the four descriptive properties are copied, and the
            // method returns before any observation, mesh, dimension or product handling runs.
            if (this.workspace is LightPartWorkspace)
            {
                string partName = (string)properties.getValue("name");
                string partNumber = (string)properties.getValue("number");
                string partDescription = (string)properties.getValue("description");
                string partVersionComment = (string)properties.getValue("Version_Comment");

                this.workspace.setProperty("name", partName);
                this.workspace.setProperty("number", partNumber);
                this.workspace.setProperty("description", partDescription);
                this.workspace.setProperty("Version_Comment", partVersionComment);
                return;
            }

            // Observing starts here and is closed by stopObserving at the end of the method, so
            // every note below, including the save note, falls inside one observation.
            getObservationContext().startObserving();
            getObservationContext().newModifyNote(properties, this.workspace, IDesignSession.SAVEWORKSPACEPROPERTIES);

            DesignWorkspace workspace = getWorkspaceLocal();

            // The configuration context is told about the incoming properties before the base
            // class applies them, while the workspace still holds the old values.
            workspace.getOwnedDesignLocal().getConfigurationContext().onPropertiesChanging(properties);

            // 24 segments per circle is the fallback when the workspace has no stored value; e.g.
            // no stored value and a profile with 36 gives 24 versus 36, so a refinement note is
            // sent.
            int origMeshRefinement = 24;
            object origMeshRefinementObj = workspace.getProperty("Segments Per Circle");
            if (origMeshRefinementObj != null)
            {
                origMeshRefinement = ((java.lang.Integer)origMeshRefinementObj).intValue();
            }

            // If the profile lacks the key, the new value equals the original and no refinement
            // note is sent.
            int newMeshRefinement = origMeshRefinement;

            object MeshRefinementObj = properties.getValue("Segments Per Circle");
            if (MeshRefinementObj != null)
            {
                newMeshRefinement = ((java.lang.Integer)MeshRefinementObj).intValue();
            }
            // if mesh refinement is not what we encountered earlier
            if (origMeshRefinement != newMeshRefinement)
            {
                // This note carries no payload or owner; only the CHANGEMESHREFINEMENT code tells
                // observers what changed.
                getObservationContext().newModifyNote(null, null, IDesignSession.CHANGEMESHREFINEMENT);
            }


            // The units, formats and dual-dimension settings below are snapshots taken before the
            // base class applies the properties, so they can be compared with the values read back
            // afterwards.
            DimensionStyle dimStyle = workspace.getDefaultDimStyle();
            // Get ready to recognize Session Defaults Change for Stored Views
            UnitOptions oUO = workspace.getUnitOptions();
            int iDefUnits = workspace.getDefaultUnits();

            bool blShowDimTextUnits = dimStyle.showDimensionUnits;

            MeasurementFormat oDistFormat = (MeasurementFormat)workspace.getProperty("Distance Format");
            MeasurementFormat oAngleFormat = (MeasurementFormat)workspace.getProperty("Angle Format");

            bool blDualDims = dimStyle.showDualDimensions;
            int iDualUnits = dimStyle.getInternalLengthUnits(true);
            MeasurementFormat oDualDistFormat = (MeasurementFormat)workspace.getProperty("Dual Distance Format");
            int iDualDimPosition = dimStyle.dualDimPosition;
            bool blDualDecPt = dimStyle.showDualLeadingZero;
            bool blDualZerosRemoved = dimStyle.showDualDimTrailingZeros;

            // The base call applies the properties but defers the format update, which runs
            // further down after the sketch dimensions are refreshed.
            base.setWorkspacePropertiesWithoutUpdateAllFormats(properties);	//Note updateAllFormats needs to be executed after recon.

            // The default style is read again after the properties were applied and is compared
            // against the earlier snapshot.
            DimensionStyle dimStyle2 = workspace.getDefaultDimStyle();
            bool blUnitsChg = (iDefUnits != workspace.getDefaultUnits()) ? true : false;
            bool blShowDimTextChg = (blShowDimTextUnits != dimStyle2.showDimensionUnits) ? true : false;
            // A null original format counts as changed, even if the property is still null
            // afterwards.
            bool blDistFormatChg = (oDistFormat != null && oDistFormat.Equals(workspace.getProperty("Distance Format"))) ? false : true;
            // Same rule as the distance format: only a non-null original that equals the current
            // value counts as unchanged.
            bool blAngleFormatChg = (oAngleFormat != null && oAngleFormat.Equals(workspace.getProperty("Angle Format"))) ? false : true;

            // Text format counts as changed when the units, distance or angle format changed, or
            // when the font or spacing control differs between the two styles.
            bool blTextFormatChg = ((blUnitsChg || blDistFormatChg || blAngleFormatChg)
                || (dimStyle2.dimTextFont.Equals(dimStyle.dimTextFont) == false)
                || (dimStyle2.equalSpacingControl(dimStyle) == false)) ? true : false;

            // Location counts as changed when either the dimension line placement or the
            // annotation placement moved.
            bool blLocChg = ((dimStyle2.dimLinePlacement != dimStyle.dimLinePlacement)
                || (dimStyle2.annotationPlacement != dimStyle.annotationPlacement)) ? true : false;
            bool blArrowChg = ((dimStyle2.firstArrowHead.Equals(dimStyle.firstArrowHead) == false)
                || (dimStyle2.secondArrowHead.Equals(dimStyle.secondArrowHead) == false)) ? true : false;



            bool blDualDimsChg = (blDualDims == dimStyle2.showDualDimensions) ? false : true;
            bool blDualUnitsChg = (iDualUnits == dimStyle2.getInternalLengthUnits(true)) ? false : true;
            // Unlike the other format checks, the dual distance format is compared by reference
            // with ==, not with Equals.
            bool blDualDistFormatChg = (oDualDistFormat == workspace.getProperty("Dual Distance Format")) ? false : true;
            bool blDualDimPosChg = (iDualDimPosition == dimStyle2.dualDimPosition) ? false : true;
            bool blDualDecPtChg = (blDualDecPt == dimStyle2.showDualLeadingZero) ? false : true;
            bool blDualZeroChg = (blDualZerosRemoved == dimStyle2.showDualDimTrailingZeros) ? false : true;

            // Any one of the six dual-dimension differences makes the dual settings count as
            // changed.
            bool blDualChg = (blDualDimsChg
                || blDualUnitsChg || blDualDistFormatChg || blDualDimPosChg || blDualDecPtChg || blDualZeroChg) ? true : false;

            // Sketch dimensions are refreshed before updateAllFormats, so the format update runs
            // over dimensions already rebuilt for the new style.
            updateDimensionsOnCurrentSketch();

            getEngineeringWorkspace().updateAllFormats();


            // The product is read from the owned design and updated only for keys the profile
            // actually supplies; a null name, number or description leaves the existing value.
            Product product = workspace.getOwnedDesign().getProduct();
            string name = (string)properties.getValue("name");
            string number = (string)properties.getValue("number");
            string description = (string)properties.getValue("description");

            if (name != null) product.setName(name);
            if (number != null) product.setID(number);
            if (description != null) product.setDescription(description);

            // Closes the observation opened before the save note.
            getObservationContext().stopObserving();
        }

        public virtual void updateGeometryVisibility()
        {
            // The Boolean true is sent as the note's payload, with no owner, and the note goes
            // straight to makeObservation instead of through newModifyNote.
            java.lang.Boolean onCreate = new java.lang.Boolean(true);
            ObservationNote note = ObservationNote.newModifyNote(onCreate, null, IDesignSession.CHANGEGEOMETRYVISIBILITY);
            getObservationContext().makeObservation(note);
        }

        public virtual void unlockLightPartLoader()
        {
            // While the light loading lock is held, unlocking clears it and signals the notifier
            // so a waiter on lightLoadNotifier can continue; otherwise a loading-complete note for
            // the design is sent instead.
            if (lightLoadingLock)
            {
                lightLoadingLock = false;
                lightLoadNotifier.signalEvent();
            }
            else
            {
                getObservationContext().loadingCompleteNote(this.design, IDesignSession.LIGHTLOAD);
            }

        }

        public override Sequence updateRecordingParameterOwners(Sequence oldRestorers)
        {
            // Part designs yield null, not an empty sequence, so callers must handle both results.
            if (design is DesignPart)  		//design inclusions have also their oldrestorers stored internally in each mating op
            {
                return null;
            }

            Sequence res = new Array();
            // With no old restorers each operation runs with a null restorer.
            ForwardIterator restorers = oldRestorers != null ? oldRestorers.start() : null;
            DesignAssembly root = (DesignAssembly)design;
            Sequence matings = root.getAllMatings();
            // Old restorers are paired with operations by position: one is consumed for each
            // mating whose operation records parameters, in mating order. E.g. matings A
            // (recording), B (not), C (recording) consume two old restorers and return [restoreA,
            // restoreC], so the old sequence must come from the same mating order.
            ForwardIterator itr = matings.start();
            while (!itr.atEnd())
            {
                Mating next = (Mating)itr.nextElement();
                DesignAssemblyOperation operation = next.getOperationLocal();
                // Each operation is linked back to its mating before it runs, including operations
                // that are not recording parameter owners.
                operation.setMating(next);

                if (operation is IRecordingParameterOwner)
                {
                    Restorer oldResto = null;
                    if (restorers != null)
                    {
                        oldResto = (Restorer)restorers.nextElement();
                    }
                    ComponentPatternOperation patternOp = null;
                    Sequence cachedPatternDimensions = null;
                    if (operation is ComponentPatternOperation)
                    {
                        patternOp = (ComponentPatternOperation)operation;
                        // Pattern dimensions for all configurations are cached before execution so
                        // the configuration context can update the stored configurations from the
                        // pre-edit values afterwards.
                        cachedPatternDimensions = patternOp.getCachedPatternDimensionsForAllConfigs();
                    }

                    // The operation runs with the old restorer and returns a new one, which is
                    // collected in the result in the same order.
                    Restorer resto = ((IRecordingParameterOwner)operation).executeWithRecord(oldResto);

                    if (patternOp != null)
                    {
                        //when pattern is edited we need to update the stored configurations for that pattern
                        design.getConfigurationContext().onModifyPatternMating((Mating)patternOp.getMating(), cachedPatternDimensions);
                    }

                    res.add(resto);
                    // A modify note is sent for each recorded mating, with the root assembly as
                    // owner.
                    getObservationContext().newModifyNote(next, root);
                }
            }

            return res;
        }

        public virtual void updateDimensionsOnCurrentSketch()
        {
            // Note this public routine gets called on the server, has no effect on the client
            if (currentSketchSession != null)
            {
                // Dimensions of the 2D sketch session are refreshed first; if a 3D sketch session
                // is also current, its dimensions are refreshed too.
                ForwardIterator itr = currentSketchSession.getDefinition().getDimensions().start();
                while (!itr.atEnd())
                {
                    BlockDimension dim = (BlockDimension)itr.nextElement();
                    updateDimensionFormat(dim.getDimension());

                } // end while
            }

            if (currentSketchXYZSession != null)
            {
                // The 3D sketch keeps its dimensions as DimensionPrimitiveXYZ entries, each
                // wrapping the dimension that gets refreshed.
                ForwardIterator itr = currentSketchXYZSession.getSketch().getDimensions().start();
                while (!itr.atEnd())
                {
                    DimensionPrimitiveXYZ dim = (DimensionPrimitiveXYZ)itr.nextElement();
                    updateDimensionFormat(dim.getDimension());
                }

            }
        }

        private void updateDimensionFormat(DimensionUV dimension)
        {
            java.lang.Integer dimensionStyleId = dimension.getDimensionStyleId();
            // Dimensions without a style id are left as they are; those with one are updated in
            // this order: style first, then the cache is cleared, then the text is rebuilt from
            // the new style.
            if (dimensionStyleId != null)
            {
                dimension.updateForModifiedDimensionStyle();
                dimension.resetCachedData();
                dimension.rebuildTextObjects();
            }
        }


        public virtual void updateInactiveConfiguration(java.lang.Integer targetConfigID)
        {
            // Only assemblies have inactive configurations to update here; other designs return at
            // once.
            if (!(this.design is DesignAssembly))
            {
                return;
            }

            DesignConfiguration configAtStart = (DesignConfiguration)design.getActiveConfiguration();


            // If the target is already active, nothing is done.
            if (!configAtStart.getId().Equals(targetConfigID))
            {
                Sequence allMembers = ((DesignAssembly)this.design).getAllMembers(false);
                ForwardIterator itr = allMembers.start();
                // Every member's part for the target configuration must be loaded; one unloaded
                // light part for the id at the front of the config stack aborts the whole update
                // without switching.
                while (itr.hasMoreElements())
                {
                    DesignMember member = (DesignMember)itr.get();
                    Sequence partConfigIdStack = new Array();
                    IDesign userPart = member.getPart(targetConfigID, partConfigIdStack);
                    if (userPart is LightPartWorkspace.LightPart)
                    {
                        LightPartWorkspace workspace = (LightPartWorkspace)userPart.getOwner();
                        if (workspace.isLoaded((java.lang.Integer)partConfigIdStack.front()) == false)
                        {
                            return;
                        }
                    }
                    itr.advance();
                }

                // Switching to the target configuration and back updates the target as a side
                // effect of activation; any exception from activation is swallowed.
                try
                {
                    design.setActiveConfiguration((DesignConfiguration)design.getConfigurationById(targetConfigID), true, null, true);
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    // The finally block always restores the configuration that was active at the
                    // start, even when activating the target failed.
                    design.setActiveConfiguration(configAtStart, true, null, true);
                }
            }

        }


        public virtual void applyCurrentState()
        {
            // Applies the current state without regenerating, so the design's current state is
            // kept.
            applyCurrentState(false);
        }

        public virtual void unApplyCurrentPreviewState(bool regenerate)
        {

            DesignState state = null;
            // The last change is undone first, without a redo entry, and then the state is applied
            // just as applyCurrentState does.
            undoChangeWithoutRedo();
            if (regenerate == true)
            {
                // With regenerate set, the last state in the design's state list becomes the
                // current state before it is applied.
                state = (DesignState)design.getStates().back();
                design.setCurrentState(state);
            }
            else
            {
                state = design.getCurrentStateLocal();
            }

            if (state != null)
            {
                // A null state skips both the apply and the modify note.
                state.apply();

                getObservationContext().newModifyNote(state, design);
            }
        }

        public virtual void applyCurrentState(bool regenerate)
        {
            DesignState state = null;
            if (regenerate == true)
            {
                // Same choice as the preview variant: regenerate moves the current state to the
                // last one in the list; otherwise the existing current state is used.
                state = (DesignState)design.getStates().back();
                design.setCurrentState(state);
            }
            else
            {
                state = design.getCurrentStateLocal();
            }

            if (state != null)
            {
                state.apply();

                getObservationContext().newModifyNote(state, design);
            }
        }

        public virtual void associateSketchToGeometry(IDesignSketch sketch, Sequence sketchlessGeometry)
        {
            ForwardIterator itr = sketchlessGeometry.start();
            while (!itr.atEnd())
            {
                ISketchGeometryProducer geomProducerRef = null;
                IDesignAssociatedGeometry geomRef = (IDesignAssociatedGeometry)itr.nextElement();
                // Only axes and points are handled; any other associated geometry leaves the
                // producer null and is skipped.
                if (geomRef is IDesignAssociatedAxis)
                {
                    // The local named design here is the narrowed geometry object, and it hides
                    // the session's design field within this branch.
                    DesignAssociatedAxis design = (DesignAssociatedAxis)Orb.getSingleton().narrow((IRemote)geomRef);
                    geomProducerRef = (ISketchGeometryProducer)(design.getGeometryProducer());
                }
                else if (geomRef is IDesignAssociatedPoint)
                {
                    DesignAssociatedPoint design = (DesignAssociatedPoint)Orb.getSingleton().narrow((IRemote)geomRef);
                    geomProducerRef = (ISketchGeometryProducer)(design.getGeometryProducer());
                }
                if (geomProducerRef != null)
                {
                    SketchReferenceGeometryProducer sketchGeomProducerRef = (SketchReferenceGeometryProducer)Orb.getSingleton().narrow(geomProducerRef);
                    // Each producer is pointed at the sketch through a new target proxy with no
                    // member.
                    sketchGeomProducerRef.setSketchProxy(newTargetProxy(null, sketch));
                }
            }
        }

        public virtual void fixInclusion(IDesignInclusion inclusion, bool isFixed)
        {
            DesignInclusion design = (DesignInclusion)orb.narrow(inclusion);
            // A change item is recorded only when the fixed state actually differs, but the anchor
            // or unanchor message below is posted in either case.
            if (design.isFixed() != isFixed)
            {
                recordSessionChange(
                    new DesignSession.FixInclusionItem(this, design, isFixed));
            }


            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__0",
                   LString.getLocalizedString(isFixed ? "SERVER_ANCHOR_DESIGN" : "SERVER_UNANCHOR_DESIGN")));
        }


        // PDM may have explicit fixed/unfixed flags
        public virtual bool fixInclusionWithoutRegenerate(IDesignInclusion inclusion, bool isFixed)
        {
            // Sets the flag directly, with no recorded session change, and returns the previous
            // state so the caller can tell whether anything changed.
            DesignInclusion design = (DesignInclusion)orb.narrow(inclusion);
            bool wasAlreadyFixed = design.isFixed();
            design.setFixed(isFixed);
            return wasAlreadyFixed;
        }



        public virtual bool loadFullWorkspace()
        {
            // Delegates to loadFullWorkspaceInternal and returns its result as is.
            bool didLoadFullWorkspace = loadFullWorkspaceInternal();

            return didLoadFullWorkspace;
        }

        public virtual void loadBodiesAndResolveWorkspaces(HashMap inputReplacedReferencesMap, HashMap inputConstituentChangeMap, bool loadFullWorkspaceAlways)
        {
            // Resolve 'em like we were creating a verion
            loadBodiesAndResolveWorkspacesInternal(inputReplacedReferencesMap, inputConstituentChangeMap, null, loadFullWorkspaceAlways, true, false);
        }


        /// <summary>
        /// Resolves the inclusions against the replaced references, as when a version is created,
        /// then loads the light part bodies under this design.
        /// </summary>
        public virtual bool loadBodiesAndResolveWorkspacesInternal(HashMap inputReplacedReferencesMap, HashMap inputConstituentChangeMap, java.lang.Integer configurationID, bool loadFullWorkspaceAlways, bool regenerateDesign, bool forDrawings)
        {
            // Versions are updated against the replaced references first, so the light part bodies
            // loaded next follow the resolved inclusions; the result is whatever the body loading
            // returns.
            design.updateAllVersions(false, null, inputReplacedReferencesMap, configurationID);
            return loadLightPartBodiesInternal(loadFullWorkspaceAlways, regenerateDesign, configurationID, forDrawings);
        }

        // Returns true if there were light-weight workspaces that needed resolving
        public virtual bool loadLightWeightWorkspacesForDesignBooleans(HashMap replacedReferencesMap, HashMap constituentChangeMap)
        {
            bool weAreFine = true;
            bool workspaceLoaded = false;

            // Only a dedicated assembly session loads anything here, always for configuration 0
            // and without regenerating the current design; other sessions return false.
            if (isDedicatedAssemblySession() == weAreFine)
            {
                workspaceLoaded = loadWorkspacesForDesignBooleanTools(false, new java.lang.Integer(0));
            }

            return workspaceLoaded;
        }

        // We don't know if there's workspaces to revolve, default's to false
        public virtual bool loadWorkspacesForDesignBooleanTools(bool regenerateCurrent, java.lang.Integer assemblyConfigID)
        {
            bool workspaceLoaded = false;

            DesignSession designSession = this;
            bool weHaveTrouble = true;

            Design design = getWorkspaceLocal().getOwnedDesignLocal();
            if (design is DesignAssembly)
            {
                Sequence inclusions = ((DesignAssembly)design).getInclusions();
                ForwardIterator inclItr = inclusions.start();
                // Inclusions suppressed in the given assembly configuration, or without an
                // available design configuration for it, are skipped.
                while (inclItr.atEnd() == false)
                {
                    DesignInclusion inclusion = ((DesignInclusion)inclItr.get());

                    if (inclusion.isSuppressed(assemblyConfigID))
                    {
                        inclItr.advance();
                        continue;
                    }

                    if (inclusion.isDesignConfigurationAvailable(assemblyConfigID) == false)
                    {
                        inclItr.advance();
                        continue;
                    }

                    // The assembly configuration id is mapped to the inclusion's own configuration
                    // id, which is used both for loading the light body and for recursion into a
                    // sub-assembly.
                    java.lang.Integer currentConfigId = inclusion.getDesignConfigurationId(assemblyConfigID);
                    // The workspace is looked up for the inclusion's version; a null workspace or
                    // session skips the inclusion.
                    DesignWorkspace workspace = (DesignWorkspace)inclusion.getWorkspace().getDesignWorkspaceForVersion(inclusion.getVersion());
                    if (workspace != null)
                    {
                        DesignSession session = (DesignSession)workspace.getDesignSession();
                        if (session != null)
                        {
                            Design inclusionDesign = workspace.getOwnedDesignLocal();
                            if (inclusionDesign is LightPartWorkspace.LightPart)
                            {
                                if (session.loadBodyForLightWorkspace(currentConfigId))
                                {
                                    workspaceLoaded = true;
                                    // Do not recurse into the LightPart,
                                    // We've already loaded the part geometry specified by the configuration
                                    // There's no need to look any farther for other LightParts 
                                }
                                else
                                {
                                    // A failed body load returns false at once, without visiting
                                    // later inclusions and without the regeneration below, even if
                                    // earlier bodies were loaded.
                                    return false;
                                }

                            }
                            else if (inclusionDesign is DesignAssembly)
                            {
                                //Recurse into the subassembly
                                if (session.loadWorkspacesForDesignBooleanTools(regenerateCurrent, currentConfigId) == weHaveTrouble)
                                {
                                    // weHaveTrouble is true, so this branch runs when the
                                    // sub-assembly reported that it loaded at least one workspace.
                                    workspaceLoaded = true;
                                }
                            }
                        }
                    }

                    inclItr.advance();
                }
            }


            /*  if design boolean was loaded, we need to recursively regenerate
             regarless if design is fully regenerated or only if specifically regenerateCurrent==true
             there is no need to do this for the dedicated assembly session
             because
             (a) dedicated assembly session never has design booleans
             (b) the answer is in the name... :)
            */
            if (workspaceLoaded == true && design is DesignAssembly && (!isDedicatedAssemblySession() || regenerateCurrent == true))
                regenerateDesignWithoutNotification(true, false);

            // True means at least one light body was loaded somewhere under this assembly.
            return workspaceLoaded;
        }


        /**
         * Resolves a Body if it is a Light Weight Wokspace and retrive
         * remote cacheOperations that we coudn't get during preOpenSession 
         * Used for cross updraft
         */
        public virtual void resolveLightWeightWorkspaces(Sequence masters)
        {
            DesignSession designSession = this;

            // Delegates with the flag set to false.
            designSession.resolveLightWeightWorkspacesInternal(masters, false);

        }

        public virtual void modifyCurrentPreviewState(IParameterTransaction transaction, IDesignOperation operation, string name, bool regenerate, bool isApply)
        {
            DesignSession designSession = this;

            // Nothing happens, and no message is posted, when the design has no current state.
            DesignState state = design.getCurrentStateLocal();
            if (state != null)
            {

                // Recording and observing start before the transaction is applied so parameter
                // changes fall inside the same bracket as the state edit.
                startRecordingAndObserving();

                // The operation sees the current state as its future state only while the
                // parameter changes are applied, and it is reset to null right after.
                DesignState futureState = design.getCurrentStateLocal();
                ((DesignOperation)operation).setFutureState(futureState);

                ChangeContext transactionChangeContext = designSession.applyParameterChanges(transaction);

                ((DesignOperation)operation).setFutureState(null);

                string oldStateName = state.getName();
                DesignOperation oldOp = state.getOperationLocal();

                DesignOperation designOperation = (DesignOperation)orb.narrow(operation);
                // Only a preview of a topology operation is flagged as shaded; an apply leaves the
                // flag alone.
                if (!isApply && designOperation is TopologyOperation)
                    ((TopologyOperation)designOperation).setIsShadedPreview(true);

                // Unlike modifyCurrentState, the edit is implemented directly here and no session
                // change item is recorded.
                designSession.implementModifyCurrentState(designOperation, name, regenerate);

                stopRecordingAndObserving();

                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_0", name));

                // For design boolean operations the change list is reset and the session is then
                // marked dirty, in that order.
                if (designOperation is IDesignBooleanOperation)//0002293:Need to remove asterisk when creating Boss Using Non cylindrical circles
                {
                    resetChanges();
                    makeDirty();
                }
            }

        }

        public virtual void modifyCurrentState(IParameterTransaction transaction, IDesignOperation operation, string name, bool regenerate)
        {
            // Same flow as the preview variant, but the edit is recorded as a change item.
            DesignState state = design.getCurrentStateLocal();
            if (state != null)
            {
                startRecordingAndObserving();

                DesignState futureState = design.getCurrentStateLocal();
                ((DesignOperation)operation).setFutureState(futureState);

                ChangeContext transactionChangeContext = applyParameterChanges(transaction);

                ((DesignOperation)operation).setFutureState(null);

                // The old state name and operation are taken before the item is recorded, so the
                // item carries both the old and the new operation and name.
                string oldStateName = state.getName();
                DesignOperation oldOp = state.getOperationLocal();

                DesignOperation designOperation = (DesignOperation)orb.narrow(operation);

                // The recorded item gets the transaction's change context, the new operation, name
                // and regenerate flag, and the old operation, state and name.
                recordSessionChange(
                    new DesignSession.ModifyStateItem(this, transactionChangeContext, designOperation, name, regenerate, oldOp, state, oldStateName));
                stopRecordingAndObserving();
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_0", name));

                if (designOperation is IDesignBooleanOperation)//0002293:Need to remove asterisk when creating Boss Using Non cylindrical circles
                {
                    resetChanges();
                    makeDirty();
                }
            }
        }

        public virtual void modifyMating(IParameterTransaction transaction, IMating mating, IMateOperation operation, string name)
        {
            // The simple form passes no fix member, no old fix member and no transform.
            modifyMating(null, null, null, transaction, mating, operation, name);
        }


        public virtual void modifyMatingForPreview(IMember fixMember, com.renvonix.geometry.TransformXYZ transform, IParameterTransaction transaction, IMating mating, IMateOperation operation, string name)
        {
            DesignSession designsession = this;
            Mating designMating = (Mating)orb.narrow(mating);
            if (designMating != null)
            {
                // Only observing is started here, not recording, so the preview edit leaves no
                // recorded change item.
                startObserving();

                string oldMatingName = designMating.getName();

                ChangeContext transactionChangeContext = designsession.applyParameterChanges(transaction);

                // The mating edit is implemented directly with the given fix member and nulls for
                // the next three arguments.
                DesignAssemblyOperation designOperation = (DesignAssemblyOperation)orb.narrow(operation);

                // run DesignOperations
                designsession.implementModifyMating(fixMember, null, null, null, designMating, designOperation, name, true);

                stopObserving();
            }
        }

        public virtual void modifyMating(IMember fixMember, IMember oldFixMember, com.renvonix.geometry.TransformXYZ transform, IParameterTransaction transaction, IMating mating, IMateOperation operation, string name)
        {
            Mating designMating = (Mating)orb.narrow(mating);
            // If the mating cannot be narrowed to a local Mating, nothing is applied, recorded or
            // posted.
            if (designMating != null)
            {
                // Recording and observing start before the transaction is applied, and the old
                // operation and name are read after it, still before the item is recorded.
                startRecordingAndObserving();

                string oldMatingName = designMating.getName();

                ChangeContext transactionChangeContext = applyParameterChanges(transaction);
                DesignAssemblyOperation oldOp = designMating.getOperationLocal();
                DesignAssemblyOperation designOperation = (DesignAssemblyOperation)orb.narrow(operation);

                // The item carries the new fix member, operation and name together with the old
                // fix member, operation and mating name.
                recordSessionChange(new DesignSession.ModifyMatingItem(this,
                    transactionChangeContext, fixMember, designMating, designOperation,
                    name, oldFixMember, oldOp, oldMatingName));



                stopRecordingAndObserving();
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_1_0", name));


            }


        }

        /// <summary>
        /// Holds the value passed to loadLightWorkspacesInThread; only the setter is in this file.
        /// </summary>
        private bool aqd;

        public virtual void loadLightWorkspacesInThread(bool loadLightWorkspacesInThread)
        {
            this.aqd = loadLightWorkspacesInThread;
        }

        public virtual void modifyCircularPatternMating(IParameterTransaction transaction, IMating patternMating, string name,
          IPatternable patternSeed, IMember axisMember, IRemote axisTarget,
          bool angleDirectionReversed, bool layerDirectionReversed, IAngleParameter circularAngleParam)
        {
            // The axis member is narrowed to a local Member and combined with the axis target into
            // a proxy, so the internal method works on the proxy only.
            Member member = (Member)orb.narrow(axisMember);
            OperationTargetProxy axisProxy = newTargetProxy(member, axisTarget);
            modifyCircularPatternMatingInternal(transaction, patternMating, name, patternSeed, axisProxy, angleDirectionReversed, layerDirectionReversed, circularAngleParam);
        }

        public virtual void modifyCircularPatternMatingInternal(IParameterTransaction transaction, IMating patternMating,
            string name, IPatternable patternSeed, OperationTargetProxy axisProxy,
            bool angleDirectionReversed, bool layerDirectionReversed, IAngleParameter circularAngleParam)
        {
            // The pattern mating and the seed are both narrowed; if the mating narrows to null,
            // nothing is recorded or posted.
            PatternMating designPatternMating = (PatternMating)orb.narrow(patternMating);
            IPatternable designPatternSeed = (IPatternable)orb.narrow(patternSeed);

            if (designPatternMating != null)
            {
                startRecordingAndObserving();

                // The current operation is assumed to be a circular component pattern, and its
                // seed, axis proxy, direction flags and angle are saved before any change.
                CircularComponentPatternOperation oldOp = (CircularComponentPatternOperation)designPatternMating.getOperationLocal();

                string oldPatternMatingName = designPatternMating.getName();
                IPatternable oldPatternSeed = oldOp.getPatternSeed();
                OperationTargetProxy oldAxisProxy = oldOp.getAxisProxy();
                bool oldDirectionReversed = oldOp.getAngleDirectionReversed();
                bool oldLayerDirectionReversed = oldOp.getLayerDirectionReversed();
                IAngleParameter oldLinearDistance = oldOp.getCircularAngle();

                // A new angle parameter is given the existing operation as owner before the
                // transaction runs.
                if (circularAngleParam != null)
                    ((AngleParameter)circularAngleParam).setOwner(oldOp);


                //NOTE: we should not call the patternOp.execute() as 
                //this will prematurely call the regenerate on the patternmating and also 
                //cause a double pattern check... let the transaction do the work for us!
                ChangeContext transactionChangeContext = applyParameterChanges(transaction);

                // The item receives all new values followed by all old ones, in matching order.
                recordSessionChange(new DesignSession.ModifyCircularPatternMatingItem(this, transactionChangeContext,
                   designPatternMating, name, designPatternSeed, axisProxy, angleDirectionReversed,
                   layerDirectionReversed, circularAngleParam,
                   oldPatternMatingName, oldPatternSeed, oldAxisProxy, oldDirectionReversed, oldLayerDirectionReversed, oldLinearDistance));

                stopRecordingAndObserving();
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_2_0", name));
            }

        }

        public virtual void modifyDesignPartConfiguration(IDesignPartConfiguration partConfig,
           string modifiedName, int modifiedCustomLocks, int modifiedDefaultColor, bool activate)
        {
            // The local named design is the narrowed part configuration; the session's design is
            // reached through this.design on the next line.
            DesignPartConfiguration design = (DesignPartConfiguration)orb.narrow(partConfig);

            DesignConfiguration oldActiveConfiguration = (DesignConfiguration)this.design.getActiveConfiguration();
            // Constituents are assigned by the partConfiguration at start of transaction
            // But constituents are not changed by part-configuration constituent editing

            string oldName = design.getName();
            // The old locks and default color are captured before recording starts, so they
            // describe the configuration before any change.
            int oldCustomLocks = design.getCurrentLocks();
            int oldDefaultColor = design.getDefaultColor();

            startRecordingAndObserving();

            // The item holds the new name, locks, color and activate flag together with the
            // configuration active before the edit and the old name, locks and color.
            recordSessionChange(new DesignSession.ModifyPartConfigurationItem(this, design,
                modifiedName, modifiedCustomLocks, modifiedDefaultColor, activate, oldActiveConfiguration,
                oldName, oldCustomLocks, oldDefaultColor));

            stopRecordingAndObserving();

        }


    }
}
