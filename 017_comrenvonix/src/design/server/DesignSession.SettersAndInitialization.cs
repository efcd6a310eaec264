/*
 * Implements the DesignSession's setters plus the set-up of its workspace and sketch sessions.
 * Many public setters wrap their arguments in a session change item and pass it to
 * recordSessionChange, often between startObserving and stopObserving on the shared observation
 * context. They then post a server-operation message through the collaboration session agent. The
 * two private configuration methods apply and unapply an active-configuration switch, so one
 * change can be replayed forward and back. The initialize methods fill the workspace field from an
 * empty template, an imported file or a repository version. The sketch methods finish or drop
 * currentSketchSession and clear it, and modifySketchPlaneInternal reuses or creates one per
 * sketch through sketchSessionMap.
 */
using System;
using com.renvonix.admin;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.light;
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.com;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
using String = System.String;
namespace com.renvonix.design.server
{
    public partial class DesignSession:EngineeringSession, IDesignSessionServerOnly
    {
        /// <summary>
        /// The forward half of a configuration switch. It uses only nextConfiguration;
        /// previousConfiguration is not read here. It always returns null.
        /// </summary>
        private object implementApplySetActiveDesignConfiguration(DesignConfiguration nextConfiguration, DesignConfiguration previousConfiguration)
        {

            //Recording and implementing are NOT distinct operations
            ObservationContext observationContext = getObservationContext();
            // Every step up to stopObserving runs while the context observes, so the select and
            // modify notes created below fall inside that span.
            observationContext.startObserving();
            // The old section view is cleared first, so the new configuration's section view is
            // set on a clean view rather than on top of the previous one.
            this.clearCurrentSectionView();
            if (this.design is DesignAssembly)
            {
                // This is done only for an assembly design, and before the activation below. The
                // light part bodies are loaded for the id of the configuration about to become
                // active.
                this.loadLightPartBodiesInternal(false, nextConfiguration.getId());
            }
            // The updateActivatedConfiguration field is passed through here. The unapply path
            // passes a literal false instead.
            this.design.setActiveConfiguration(nextConfiguration, updateActivatedConfiguration, this);
            // The exploded view and then the section view come from the newly active
            // configuration. For this reason they must follow setActiveConfiguration.
            this.editAssemblyExplodedView(nextConfiguration.getAssemblyExplodedView(), true);
            this.implementSetCurrentSectionView(nextConfiguration.getCurrentSectionView(), false);
            observationContext.newSelectNote(nextConfiguration, IDesignSession.CHANGEACTIVECONFIGURATON);
            // The workspace properties are noted as modified along with the selection change, so a
            // configuration switch also counts as a workspace property change.
            observationContext.newModifyNote(this.workspace.getProperties(), this.workspace, IDesignSession.SAVEWORKSPACEPROPERTIES);
            observationContext.stopObserving();
            // The message argument is the name of the configuration now active.
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_SET_CURRENT_CONFIGURATION", nextConfiguration.getName()));
            return null;

        }

        ///
        /// Replay ==> Pass In
        /// Un-Replay ==> Previous Configuration
        ///

        private object implementUnapplySetActiveDesignConfiguration(DesignConfiguration nextConfiguration, DesignConfiguration previousConfiguration)
        {

            //Recording and implementing are NOT distinct operations
            ObservationContext observationContext = getObservationContext();
            observationContext.startObserving();
            // The reverse half of the switch restores previousConfiguration and ignores
            // nextConfiguration. Unlike the forward half, it loads no light part bodies and always
            // passes false as the update flag.
            this.clearCurrentSectionView();
            this.design.setActiveConfiguration(previousConfiguration, false, this);
            this.editAssemblyExplodedView(previousConfiguration.getAssemblyExplodedView(), true);
            this.implementSetCurrentSectionView(previousConfiguration.getCurrentSectionView(), false);
            observationContext.newSelectNote(previousConfiguration, IDesignSession.CHANGEACTIVECONFIGURATON);
            observationContext.newModifyNote(this.workspace.getProperties(), this.workspace, IDesignSession.SAVEWORKSPACEPROPERTIES);
            observationContext.stopObserving();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_SET_CURRENT_CONFIGURATION", previousConfiguration.getName()));
            return null;

        }


        /// <summary>
        /// The configuration goes straight to the design, with a null session and without
        /// recordSessionChange. The interface is cast directly, not narrowed through the orb, so it
        /// must already be a DesignConfiguration.
        /// </summary>
        public virtual void setActiveConfigurationForDesign(IDesignConfiguration configuration, bool updateOnActivation, bool bWantSilentUpdate)
        {

            design.setActiveConfiguration((DesignConfiguration) configuration, updateOnActivation, null, bWantSilentUpdate);
        }


        public virtual void setAutoRegenerate(bool autoRegenerate)
        {
            ObservationContext observationContext = getObservationContext();
            observationContext.startObserving();
            // The change item is recorded inside an observation span, unlike most other setters in
            // this class, which record without one.
            this.recordSessionChange(new SetAutoRegenerateItem(this, autoRegenerate));
            observationContext.stopObserving();
        }

        public virtual void setUpdateActivatedConfiguration(bool target)
        {

            // Only the change item is recorded. No observation span is opened and no session
            // message is posted.
            this.recordSessionChange(new SetUpdateActivatedConfigurationItem(this, target));

        }

        public virtual void setComponentConfiguration(IDesignInclusion inclusion, java.lang.Integer targetConfigID)
        {

            // The inclusion's default configuration id, name and availability are read before
            // anything changes. This lets the change item carry both the target and the values it
            // replaces.
            java.lang.Integer originalConfigID = ((DesignInclusion) inclusion).getDefaultDesignConfigurationId();
            System.String originalConfigName = ((DesignInclusion) inclusion).getDefaultDesignConfigurationName();
            java.lang.Integer originalConfigAvailability = ((DesignInclusion) inclusion).getDefaultDesignConfigurationAvailability();
            java.lang.Integer originalActivatedConfigID = ((DesignInclusion) inclusion).getDesignConfigurationId();

            // The comparison uses the currently activated configuration id, not the default id
            // captured above. For example, if the activated id is 3 and the target is 3, nothing
            // is recorded and no message is posted. A null target also returns at once.
            if (originalActivatedConfigID.Equals(targetConfigID) || targetConfigID == null)
                return ;

            this.recordSessionChange(new SetComponentConfigurationItem(this, inclusion, targetConfigID, originalConfigID, originalConfigName, originalConfigAvailability));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_CHANGE_ACTIVE_CONFIGURATION", targetConfigID));

        }


        public virtual void setConfigurationsControlMode(int globalControlSetting, Sequence unlockedSubset)
        {

            // This goes to the configuration context directly rather than through
            // recordSessionChange, so it produces no session change item.
            design.getConfigurationContext().setGlobalControlSetting(globalControlSetting, unlockedSubset);
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_CHANGE_CONFIGURATION_SETTINGS", null));
        }

        public virtual void setConfigurationProperties(IDesignConfiguration configuration, int localControlSetting, int customLocks)
        {

            // The configuration is narrowed through the orb before its control setting and custom
            // locks are set. The message still reads the name from the un-narrowed argument.
            DesignConfiguration narrowedConfiguration = (DesignConfiguration) orb.narrow(configuration);
            narrowedConfiguration.setControlSetting(localControlSetting);
            narrowedConfiguration.setCustomLocks(customLocks);
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_SET_CONFIGURATION_PROPERTIES", configuration.getName()));
        }

        public virtual void setCurrentState(IDesignState state)
        {

            DesignSession synchronizedCode = this;

            // findStateIndex gives a negative index when the state is not found. In that case the
            // method returns without recording anything.
            int newIndex = synchronizedCode.findStateIndex((DesignState) orb.narrow(state));

            if (newIndex < 0)
                return ;
            //there is a state to undo to

            int currentStateIndex = synchronizedCode.findStateIndex(design.getCurrentStateLocal());

            // are we at the same state already?
            if (newIndex != currentStateIndex)
            {
                // The item carries both the target and the current index. The message posted next
                // reads the design's current state name after recordSessionChange has returned.
                recordSessionChange(new SetCurrentStateItem(this, newIndex, currentStateIndex));
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_0", design.getCurrentState().getName()));
            }
        }

        public virtual void setInclusionFlexibility(Sequence inclusionList, bool isFlexible)
        {

            recordSessionChange(new SetInclusionFlexibilityItem(this, inclusionList, isFlexible));
            // The message key is fixed, whatever the value of isFlexible.
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MAKEFLEXIB"));
        }

        public virtual void setDesignColor(int color)
        {

            // The design-wide appearance setters each record one change item and post a fixed
            // message key. Several keys are shared: the same reflectivity key is reused by
            // setDesignHideFeatureColors and setOperationReflectivity.
            recordSessionChange(new SetDesignColorItem(this, color));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_1"));
        }

        public virtual void setDesignEdgeColor(int color)
        {

            recordSessionChange(new SetDesignEdgeColorItem(this, color));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_5"));
        }

        public virtual void setDesignReflectivity(int reflectivity)
        {

            recordSessionChange(new SetDesignReflectivityItem(this, reflectivity));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_2"));
        }

        public virtual void setDesignHideFeatureColors(bool hideFeatureColor)
        {

            recordSessionChange(new SetDesignHideFeatureColorsItem(this, hideFeatureColor));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_2"));
        }

        public virtual void setDesignFeatureColors(Sequence stateIDs, java.lang.Boolean usePartColor, java.lang.Integer faceColor, java.lang.Integer edgeColor, java.lang.Integer reflectivity)
        {

            // This is the only appearance setter here that posts no session message. The boxed
            // parameters are handed to the change item unchanged, nulls included.
            recordSessionChange(new SetDesignFeatureColorsItem(this, stateIDs, usePartColor, faceColor, edgeColor, reflectivity));
        }

        public virtual void setMemberColor(Sequence memberList, int color)
        {

            // The member appearance setters record one item for the whole member list. The color,
            // hide-feature-colors and use-part-color setters share a single message key.
            recordSessionChange(new MemberColorChange(this, memberList, color));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_3"));
        }

        public virtual void setMemberEdgeColor(Sequence memberList, int color)
        {

            recordSessionChange(new MemberEdgeColorChange(this, memberList, color));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_6"));
        }

        public virtual void setPreviewMemberColor(Sequence memberList, int[] colorList)
        {

            DesignSession synchronizedCode = this;
            // A preview color is applied at once through implementSetPreviewMemberColor. Nothing
            // is recorded and no message is posted.
            synchronizedCode.implementSetPreviewMemberColor(memberList, colorList);
        }

        public virtual void setMemberReflectivity(Sequence memberList, int reflectivity)
        {

            recordSessionChange(new MemberReflectivityChange(this, memberList, reflectivity));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_4"));
        }

        public virtual void setMemberHideFeatureColors(Sequence memberList, bool hideFeatureColor)
        {

            recordSessionChange(new HideFeatureColorsChange(this, memberList, hideFeatureColor));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_3"));
        }

        public virtual void setMemberUsePartColor(Sequence memberList, bool usePartColor)
        {

            recordSessionChange(new UsePartColorChange(this, memberList, usePartColor));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_3"));
        }

        public virtual void setOperationColors(IDesignOperation operation, int color, int edgeColor)
        {

            // The operation's current colors are read before recording, so the change item holds
            // both the new and the original face and edge colors.
            int originalColor = operation.getColor();
            int originalEdgeColor = operation.getEdgeColor();
            recordSessionChange(new OperationColorsChange(this, operation, color, edgeColor, originalColor, originalEdgeColor));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_1"));
        }

        public virtual void setOperationReflectivity(IDesignOperation operation, int reflectivity)
        {

            // The original reflectivity is captured first for the same reason as in
            // setOperationColors.
            int originalReflectivity = operation.getReflectivity();
            recordSessionChange(new OperationReflectivityChange(this, operation, reflectivity, originalReflectivity));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SET_2"));
        }

        public virtual void setVisibility(IVisible reference, bool visibility)
        {

            ObservationContext observationContext = getObservationContext();
            // The observation span opens even when reference is null, so start and stop stay
            // paired. With a null reference the span just stays empty.
            observationContext.startObserving();
            if (reference != null)
            {
                // The reference is narrowed through the Orb singleton to its server-side
                // IVisibleServer form before it goes into the change item.
                IVisibleServer narrowedReference = (IVisibleServer) Orb.getSingleton().narrow(reference);
                recordSessionChange(new ServerVisibilityChange(this, narrowedReference, visibility));
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SHOWHIDE"));
            }
            observationContext.stopObserving();
        }

        public virtual void setReferenceGeometryVisibility(Sequence refGeometryStates, bool visibility)
        {

            ObservationContext observationContext = getObservationContext();
            observationContext.startObserving();
            // A null sequence records nothing, but the observation span is still opened and
            // closed.
            if (refGeometryStates != null)
            {
                recordSessionChange(new VisibilityChange(this, refGeometryStates, visibility));
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SHOWHIDE"));
            }
            observationContext.stopObserving();
        }

        public virtual void setMemberVisibility(Sequence members, bool visibility)
        {

            ObservationContext observationContext = getObservationContext();
            observationContext.startObserving();

            // Same null guard as the other visibility setters. The message key differs from the
            // single-reference and reference-geometry setters.
            if (members != null)
            {
                recordSessionChange(new MemberVisibilityChange(this, members, visibility));
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__SHOWHIDE_1"));
            }
            observationContext.stopObserving();
        }

        private void implementSetMemberVisibility(Sequence members, bool visibility)
        {

            // Each element is narrowed and made visible or hidden directly, and a VISIBILITY
            // modify note is added for it. An empty sequence adds no notes.
            ForwardIterator iterator = members.start();


            while (!iterator.atEnd())
            {
                DesignMember member = (DesignMember) iterator.nextElement();
                DesignMember widget = (DesignMember) Orb.getSingleton().narrow(member);
                widget.setVisible(visibility);
                this.getObservationContext().newModifyNote(widget, this.workspace, IEngineeringSession.VISIBILITY);

            }
        }

        public virtual void setPreviewMemberTransform(IDesignMember member, TransformXYZ transform)
        {
            // This overload treats the transform as not incremental.
            setPreviewMemberTransform(member, transform, false);
        }

        public virtual void setPreviewMemberTransform(IDesignMember member, TransformXYZ transform, bool isTransformIncremental)
        {

            DesignSession synchronizedCode = this;

            // The preview transform is applied directly through implementSetMemberTransform, with
            // no recorded change item and no message.
            DesignMember aMember = (DesignMember) Orb.getSingleton().narrow(member);
            synchronizedCode.implementSetMemberTransform(aMember, transform, true, isTransformIncremental);
        }

        public virtual void setPreviewMemberTransformReplicated(IDesignMember member, TransformXYZ transformXYZ)
        {

            // When performActionLocally is false, the replicated preview does nothing. When it is
            // true, it uses the non-incremental overload.
            if (performActionLocally)
                setPreviewMemberTransform(member, transformXYZ);
        }

        public virtual void setCurrentSectionView(DesignSectionView sectionView)
        {

            // The design's current section view is captured before recording, so the change item
            // holds both the new and the initial view.
            DesignSectionView initialView = this.design.getCurrentSectionView();
            recordSessionChange(new SectionViewChange(this, sectionView, initialView));
        }

        public virtual void suppressState(IDesignState state, bool suppress)
        {

            // The single state is wrapped in a new one-element Array, so single and multiple
            // suppression share suppressStates.
            Sequence suppressedStates = new com.fenvovio.jgl.Array();
            suppressedStates.add(state);
            suppressStates(suppressedStates, suppress);
        }

        public virtual void suppressStates(Sequence suppressedStates, bool suppress)
        {

            recordSessionChange(new SuppressionStateChange(this, suppressedStates, suppress));
        }

        public virtual void suppressObjects(Sequence suppressibleObjects, bool setSuppressed)
        {

            recordSessionChange(new SuppressionToggleChange(this, suppressibleObjects, setSuppressed));
        }

        public virtual void transformMember(IDesignMember member, TransformXYZ transform, int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool resetContext, bool useMinimumMove, bool isFirstTime)
        {
            // This overload passes retainSelection as false.
            transformMember(member, transform, transformFlag, figure, rotationAxis, resetContext, useMinimumMove, isFirstTime, false);
        }

        public virtual void transformMember(IDesignMember member, TransformXYZ transform, int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool resetContext, bool useMinimumMove, bool isFirstTime, bool retainSelection)
        {

            DesignMember aMember = (DesignMember) orb.narrow(member);
            // The root design is cast to DesignAssembly before the null check on the member. This
            // method therefore requires an assembly design, or the cast throws
            // InvalidCastException.
            DesignAssembly rootDesign = (DesignAssembly) this.design;

            if (aMember != null)
            {
                // A null narrowed member records nothing. The item constructor takes isFirstTime
                // before useMinimumMove, which is the reverse of this method's parameter order.
                recordSessionChange(new TransformMemberChange(this, aMember, transform, transformFlag, figure, rotationAxis, resetContext, isFirstTime, useMinimumMove, retainSelection, rootDesign));
            }
        }

        public virtual bool transformMembersWithoutRecording(Sequence members, bool moveToPoint, TransformXYZ transform, PointXYZ point, PointXYZ direction, int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool updateMemberOnly, bool transformFromOrigin, bool useMinimumMove, bool firstTime, bool createNote, bool[] needsRegeneration)
        {

            //NOTE: transformFromOrigin is passed inverted to implementTransformMembers
            bool dummy = true;

            // MemberwiseClone gives a separate shallow copy of the sequence object.
            // implementTransformMembers works on that copy, while the member objects themselves
            // are shared.
            Sequence copyMembers = (Sequence) members.MemberwiseClone();
            DesignAssembly rootDesign = (DesignAssembly) this.design;
            // dummy is always true, so transformFromOrigin ^ dummy is its negation. Traced
            // through: true becomes false, and false becomes true.
            return implementTransformMembers(copyMembers, moveToPoint, transform, point, direction, transformFlag, figure, rotationAxis, updateMemberOnly, transformFromOrigin ^ dummy, useMinimumMove, firstTime, createNote, needsRegeneration);
        }

        public virtual void transformMemberWithoutReplication(IDesignMember member, TransformXYZ transform, int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool updateMemberOnly, bool resetContext, bool useMinimumMove, bool createNote)
        {

            DesignSession synchronizedCode = this;

            DesignMember aMember = (DesignMember) orb.narrow(member);

            if (aMember != null)
            {
                // The transform is applied at once through implementTransformMember, bypassing
                // recordSessionChange. A member that narrows to null is skipped.
                synchronizedCode.implementTransformMember(aMember, transform, transformFlag, figure, rotationAxis, updateMemberOnly, resetContext, useMinimumMove, createNote);
            }
        }

        public virtual void unApplyCurrentState()
        {

            DesignSession synchronizedCode = this;

            DesignState currentState = design.getCurrentStateLocal();
            // This acts only when there is a current state and it is applied. Otherwise the method
            // returns without opening an observation span.
            if (currentState != null && currentState.isApplied())
            {
                ObservationContext observationContext = getObservationContext();
                observationContext.startObserving();
                // The viewing parameters are taken off before the state is unapplied and restored
                // from the returned sequence afterwards. Reapplying must use that same sequence.
                com.fenvovio.jgl.Sequence viewableOperations = synchronizedCode.unapplyViewingParameters();
                currentState.unApply();

                getObservationContext().newModifyNote(currentState, design);

                synchronizedCode.reapplyViewingParameters(viewableOperations);
                observationContext.stopObserving();
            }
        }

        public virtual void applyConstraintsForAssembliesWithFlexibleMembers(bool isSubAssembly)
        {
            // A design that is not an assembly does nothing at all.
            if (this.design is DesignAssembly)
            {
                Sequence inclusions = ((DesignAssembly) this.design).getInclusions();
                ForwardIterator iterator = inclusions.start();

                while (!iterator.atEnd())
                {
                    DesignInclusion inclusion = (DesignInclusion) iterator.nextElement();
                    // At the top level (false), only flexible inclusions are followed. Inside a
                    // sub-assembly (true), every inclusion is followed. For example, a top
                    // assembly with a flexible sub-assembly B and a rigid sub-assembly C recurses
                    // into B only, and then B recurses into all of its own sub-assemblies.
                    if (isSubAssembly || inclusion.isFlexible())
                    {
                        Design includedDesign = (Design) inclusion.getIncludedDesign();
                        if (includedDesign is DesignAssembly)
                        {
                            // The recursion goes through the sub-session found for the inclusion's
                            // version, not through the included design directly. The call always
                            // passes true, so deeper levels follow every inclusion.
                            IDesignSessionServerOnly subSession = (IDesignSessionServerOnly) getSubSessionForVersion(inclusion.getVersion());
                            subSession.applyConstraintsForAssembliesWithFlexibleMembers(true);
                        }
                    }
                }

                // Member constraints are refreshed only at the top level, after all sub-assemblies
                // are done. evaluateMatings runs at every level.
                if (!isSubAssembly)
                    ((DesignAssembly) this.design).refreshMemberConstraints(null, null, false);
                ((DesignAssembly) this.design).evaluateMatings();
            }
        }


        public virtual void beginIntermediateUpdate()
        {

            // The session's observation context must be a DesignObservationContext, or this cast
            // throws. Calls are meant to pair with endIntermediateUpdate.
            DesignObservationContext context = (DesignObservationContext) getObservationContext();
            context.beginIntermediateUpdate();
        }

        public virtual void endIntermediateUpdate()
        {

            DesignObservationContext context = (DesignObservationContext) getObservationContext();
            context.endIntermediateUpdate();
        }

        public virtual Restorer invalidateSlaveOfProxy(OperationTargetProxy targetProxy)
        {

            // The slave currently behind the proxy is kept so the returned restorer can put it
            // back.
            DesignSlave proxiedSlave = (DesignSlave) targetProxy.getProxiedTarget();

            // The dirty flag is read before anything changes. The restorer receives this earlier
            // value, not the state after the swap.
            bool wasSessionDirty = isDirty();

            DesignSlave newSlave = new DesignSlave(this.design, OSAdapter.getSingleton().createNewGuid());

            // Temporarily we should reset any column one references.
            // so that no one will see invalid references (pointers to freed objects)

            newSlave.setPlane(proxiedSlave.getPlane());
            // The fresh slave has a new guid but copies the old slave's plane and axis.
            newSlave.setAxis(proxiedSlave.getAxis());

            // From here on, the proxy points at the new slave. The old one is referenced only by
            // the restorer.
            targetProxy.setProxiedTarget(newSlave);

            //setDirty must be called after the proxies are mutated
            if (!wasSessionDirty)
            {
                makeDirtyInternal();
            }

            return new SlaveTargetRestorer(this, targetProxy, proxiedSlave, wasSessionDirty);
        }

        /// <summary>
        /// An inclusion keeps at most one master per proxy target as seen by findMaster. An
        /// existing master is returned, and only a missing one is created with a new guid.
        /// </summary>
        public virtual IDesignMaster makeMaster(IDesignInclusion inclusion, IMember member, IRemote target)
        {

            DesignInclusion aDesignInclusion = (DesignInclusion) orb.narrow(inclusion);
            OperationTargetProxy proxyTarget = newTargetProxy(member, target);
            DesignMaster result = aDesignInclusion.findMaster(proxyTarget);

            if (result == null)
            {
                result = (DesignMaster) newMasterInternal(inclusion, OSAdapter.getSingleton().createNewGuid(), proxyTarget);
            }

            return result;
        }

        public virtual IDesignSlave makeSlave(IDesignMaster master)
        {

            // This delegates straight to the design and records nothing.
            return design.makeSlave(master);
        }

        public virtual void regenerateDesignWithoutNotification()
        {

            DesignSession synchronizedCode = this;
            // Both flags passed to the full overload are false.
            synchronizedCode.regenerateDesignWithoutNotification(false, false);
        }

        public virtual bool updateSlaves(Sequence masters)
        {

            ForwardIterator iterator = masters.start();


            // The loop stops at the first master whose slave update reports true, so later masters
            // in the sequence are not updated in this call. For example, with masters m1, m2, m3
            // where m2 returns true, m3 is never visited. An empty sequence returns false.
            while (!iterator.atEnd())
            {
                DesignMaster master = (DesignMaster) iterator.nextElement();

                // A null configuration id means each slave is updated against the active
                // configuration, with no info bag.
                bool success = updateSlave(master, null);
                if (success)
                    return true;
            }
            //there are no slaves or slaves are the same up to the state of the current master
            return false;
        }

        public virtual bool updateSlave(DesignMaster master, java.lang.Integer slaveConfigID)
        {

            DesignSlave slave = design.findSlaveForMaster(master);

            // A master with no slave in this design yields false, and nothing is touched.
            if (slave == null)
                return false;

            DesignConfiguration.DesignSlaveInfoBag bag = null;

            java.lang.Integer currentConfigID = this.design.getActiveConfiguration().getId();
            bool updateSuccess = true;

            //NOTE: If we are already in the configuration, we don't want to do any of the explicit configuration logic
            //because it's already reflected in the current state of the design (and we may not want to discover what
            //the change WOULD be for the candidate configuration).
            if (slaveConfigID != null && !slaveConfigID.Equals(currentConfigID))
            {
                // The info bag is looked up only when a configuration other than the active one is
                // requested. For example, with active id 5, passing 5 or null leaves bag null and
                // updates directly.
                bag = design.getConfigurationContext().getInfoBagForSlave(slaveConfigID, slave);

                if (bag == null)
                {
                    // With no bag for that configuration, the slave is only flagged as changed and
                    // its own updateSlave call is skipped. design.updateSlave still runs below.
                    updateSuccess = false;
                    slave.setHasChanged(true);
                }
            }

            if (updateSuccess)
                slave.updateSlave(master, false, bag);

            // The result comes from design.updateSlave alone, whether or not slave.updateSlave
            // ran.
            if (design.updateSlave(slave))
                return true;
            //the slave doesn't have to change
            return false;
        }

        public virtual void cancelSketchInternal()
        {

            // With no open sketch session, this does nothing. Otherwise the session's changes are
            // reset and the session closed before the end-of-sketch note is added.
            if (currentSketchSession != null)
            {
                currentSketchSession.resetChanges();
                currentSketchSession.closeSession();
                this.getObservationContext().newModifyNote(currentSketchSession.getDesignSketch(), this.design, IDesignSession.ENDSKETCHMODE);
                // Only the field is cleared here. The session is not taken out of sketchSessionMap
                // by this method.
                currentSketchSession = null;
            }
        }

        public virtual void cancelSketchXYZInternal()
        {

            // The same sequence as cancelSketchInternal, but for the XYZ sketch session and its
            // end-mode note.
            if (currentSketchXYZSession != null)
            {
                currentSketchXYZSession.resetChanges();
                currentSketchXYZSession.closeSession();
                this.getObservationContext().newModifyNote(currentSketchXYZSession.getDesignSketch(), this.design, IDesignSession.ENDSKETCHXYZMODE);
                currentSketchXYZSession = null;
            }
        }

        public virtual void initializeEmptyAssembly(Profile userProfile, System.String defaultName)
        {
            // The model units string defaults to null.
            initializeEmptyAssembly(userProfile, defaultName, null);
        }

        public virtual void initializeEmptyAssembly(Profile userProfile, System.String defaultName, System.String modelUnitsString)
        {
            // A temporary version named after defaultName is created before the empty assembly
            // workspace is built around it.
            setDesignWorkspace(DesignWorkspace.newEmptyAssemblyWorkspace(userProfile, newTemporaryVersion(defaultName), defaultName, modelUnitsString));
        }

        public virtual void initializeEmptyPart(Profile userProfile, System.String defaultName, bool isSheetMetal)
        {
            // The part factory takes the version first and the profile second, the reverse of the
            // assembly factory's order.
            setDesignWorkspace(DesignWorkspace.newEmptyPartWorkspace(newTemporaryVersion(defaultName), userProfile, defaultName, isSheetMetal));
        }

        public virtual void initializeImportedSubWorkspace(IDesignWorkspace workspace)
        {
            // The workspace must already be a DesignWorkspace, or the cast throws.
            setDesignWorkspace((DesignWorkspace) workspace);
        }

        /// <summary>
        /// A STEP file gives the workspace the STEP translator builds; a SAT, IGES or 3DM file
        /// gives a new part whose first state imports the file's body. A failure is handed back
        /// and leaves the workspace null.
        /// </summary>
        public virtual java.lang.Exception initializeImportedWorkspace(Profile userProfile, RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out)
        {
            // Every failure, including the unsupported-extension LException, is caught below and
            // returned instead of thrown.
            try
            {
                // For a source named Bracket.IGS, fileName is Bracket.IGS, extension is igs after
                // the dot is trimmed and the text lowercased, and name is Bracket. Matching is
                // therefore case-insensitive.
                String fileName = System.IO.Path.GetFileName(remoteFile.sourceName);
                String extension = System.IO.Path.GetExtension(fileName).TrimStart('.').ToLowerInvariant();
                String name = System.IO.Path.GetFileNameWithoutExtension(fileName);
                java.io.File file = remoteFile.getFile();
                // STEP files skip the byte import below. The STEP manager receives the original
                // source name and then builds the whole workspace itself.
                if (extension == "stp" || extension == "step")
                {
                    com.renvonix.rose.STEPFileManager stepFileManager = new com.renvonix.rose.STEPFileManager();
                    stepFileManager.setOriginalFileName(remoteFile.sourceName);
                    setDesignWorkspace((DesignWorkspace) stepFileManager.getWorkspace(this, userProfile, file.getAbsolutePath(), importFileOptions, @out));
                    return null;
                }
                // Extensions other than sat, sab, igs, iges, 3dm, stp and step are rejected.
                if (extension != "sat" && extension != "sab" && extension != "igs" && extension != "iges" && extension != "3dm")
                {
                    throw new LException("SERVER_THIS_FILE_CANNOT", true);
                }
                // The CLR lets a byte[] be cast through object to sbyte[], so the file's bytes are
                // used as they are.
                sbyte[] input = (sbyte[]) (object) System.IO.File.ReadAllBytes(file.getAbsolutePath());
                // The empty part workspace must be set before the operation is built, because the
                // operations below take the workspace field.
                setDesignWorkspace(DesignWorkspace.newEmptyPartWorkspace(newTemporaryVersion(name), userProfile, name, false));
                ImportFileOperation operation;
                if (extension == "igs" || extension == "iges")
                    operation = new ImportIGESFileOperation(workspace, input, (com.renvonix.topology.IgesOptions) userProfile.getValue("IGES"), false, false, importFileOptions);
                else if (extension == "3dm")
                    operation = new Import3DMFileOperation(workspace, input, false, false, importFileOptions);
                else
                    operation = new ImportSATFileOperation(workspace, input, extension == "sat", false, importFileOptions);
                // The imported body becomes a new current state. Its name is the design's indexed
                // name derived from the file name.
                implementNewCurrentState(operation, design.getIndexedNewStateName(name));
                return null;
            }
            catch (System.Exception e)
            {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                // Non-Exception throwables are wrapped in an LException, so the caller always gets
                // a java.lang.Exception or null.
                return (t is java.lang.Exception) ? (java.lang.Exception) t : new LException(t);
            }
        }

        /// <summary>
        /// Replaces a light part workspace by the full workspace of its version; a session that is
        /// already full reports true at once.
        /// </summary>
        public virtual bool loadFullWorkspaceInternal()
        {
            LightPartWorkspace lightWorkspace = workspace as LightPartWorkspace;
            if (lightWorkspace == null)
            {
                // A workspace that is not a LightPartWorkspace counts as already full and returns
                // true.
                return true;
            }
            try
            {
                RepositoryVersionReference version = lightWorkspace.getOriginalVersion();
                Pair lookup = getSerializedWorkspace(version);
                // A missing lookup or an empty first element returns false and leaves the light
                // workspace in place.
                if (lookup == null || lookup.first == null)
                {
                    return false;
                }
                ISerializedWorkspace serializedWorkspaceInterface = (ISerializedWorkspace) lookup.first;
                // The serialized workspace is moved local before it is narrowed to its concrete
                // SerializedWorkspace type.
                Orb.getSingleton().moveObjectLocal(serializedWorkspaceInterface);
                SerializedWorkspace serializedWorkspace = (SerializedWorkspace) Orb.getSingleton().narrow(serializedWorkspaceInterface);
                // The light bodies still held elsewhere switch to full geometry before the
                // session takes the full workspace.
                lightWorkspace.setStateToFullyLoaded();
                // The field is cleared just before setDesignWorkspace installs the full workspace
                // built from the same version.
                this.workspace = null;
                setDesignWorkspace((DesignWorkspace) SerializedWorkspaceFactory.getWorkspace(this, version, serializedWorkspace));
                return true;
            }
            catch (System.Exception e)
            {
                // Failures are handed to handleException and reported as false.
                handleException(ThrowableWrapper.wrapThrowable(e));
                return false;
            }
        }

        public virtual void initializeLightPartWorkspace(RepositoryVersionReference version)
        {

            try
            {

                // The serialized source is chosen in this order: initializeWorkspace, then
                // copyWorkspace, then the data recorded under workspace for this version, and
                // finally a repository fetch. Each source found is recorded under workspace for
                // this version.
                if (initializeWorkspace != null)
                {
                    setLightPartWorkspace((LightPartWorkspace) SerializedWorkspaceFactory.getLightWorkspace(this, version, initializeWorkspace));
                    recordData("workspace", version, initializeWorkspace);
                }
                else if (copyWorkspace != null)
                {
                    setLightPartWorkspace((LightPartWorkspace) SerializedWorkspaceFactory.getLightWorkspace(this, version, copyWorkspace));
                    recordData("workspace", version, copyWorkspace);
                }
                else
                {
                    SerializedWorkspace serializedWorkspace = (SerializedWorkspace) getRecordedData("workspace", version);

                    if (serializedWorkspace == null)
                    {
                        RepositoryIdentifier repositoryIdentifier = version.getRepositoryIdentifier();
                        // The repository is opened with the broker's user context for that
                        // repository. The serialized workspace for the version's own version
                        // number is then fetched.
                        UserContext adminUserContext = getSessionBroker().getRepositoryUserContext(repositoryIdentifier);
                        IRepository repository = RepositoryProviderManager.getSingleton().getRepository(adminUserContext, repositoryIdentifier);

                        ISerializedWorkspace serializedWorkspaceInterface = repository.getItemVersionWorkspace(adminUserContext, version, version.getVersionNumber(), false);
                        Orb.getSingleton().moveObjectLocal(serializedWorkspaceInterface);
                        serializedWorkspace = (SerializedWorkspace) Orb.getSingleton().narrow(serializedWorkspaceInterface);
                        // The fetched workspace is recorded, so a later call for the same version
                        // finds it in recorded data and skips the repository.
                        recordData("workspace", version, serializedWorkspace);
                    }
                    setLightPartWorkspace((LightPartWorkspace) SerializedWorkspaceFactory.getLightWorkspace(this, version, serializedWorkspace));
                }
            }
            catch (System.Exception synchronizationHack1)
            {
                Throwable t = ThrowableWrapper.wrapThrowable(synchronizationHack1);
            }
        }

        public virtual void initializeRepositoryWorkspace(RepositoryVersionReference version)
        {

            try
            {

                // The source order and recording are the same as in initializeLightPartWorkspace.
                // Here a full DesignWorkspace is built through setDesignWorkspace.
                if (initializeWorkspace != null)
                {
                    setDesignWorkspace((DesignWorkspace) SerializedWorkspaceFactory.getWorkspace(this, version, initializeWorkspace));
                    recordData("workspace", version, initializeWorkspace);
                }
                else if (copyWorkspace != null)
                {
                    setDesignWorkspace((DesignWorkspace) SerializedWorkspaceFactory.getWorkspace(this, version, copyWorkspace));
                    recordData("workspace", version, copyWorkspace);
                }
                else
                {
                    SerializedWorkspace serializedWorkspace = (SerializedWorkspace) getRecordedData("workspace", version);

                    if (serializedWorkspace == null)
                    {
                        RepositoryIdentifier repositoryIdentifier = version.getRepositoryIdentifier();
                        UserContext adminUserContext = getSessionBroker().getRepositoryUserContext(repositoryIdentifier);
                        IRepository repository = RepositoryProviderManager.getSingleton().getRepository(adminUserContext, repositoryIdentifier);

                        ISerializedWorkspace serializedWorkspaceInterface = repository.getItemVersionWorkspace(adminUserContext, version, version.getVersionNumber(), false);
                        Orb.getSingleton().moveObjectLocal(serializedWorkspaceInterface);
                        serializedWorkspace = (SerializedWorkspace) Orb.getSingleton().narrow(serializedWorkspaceInterface);
                        recordData("workspace", version, serializedWorkspace);
                    }
                    setDesignWorkspace((DesignWorkspace) SerializedWorkspaceFactory.getWorkspace(this, version, serializedWorkspace));
                }
            }
            catch (System.Exception synchronizationHack1)
            {
                Throwable t = ThrowableWrapper.wrapThrowable(synchronizationHack1);
                // Any failure goes to handleException and leaves the workspace as it was before
                // the call.
                handleException(t);
            }
        }

        public virtual void modifySketchInternal()
        {

            DesignSession synchronizedCode = this;
            // With no open sketch session, this does nothing. In both branches below,
            // currentSketchSession is cleared at the end.
            if (currentSketchSession != null)
            {
                currentSketchSession.resetChanges();

                DesignSketch sketch = (DesignSketch) orb.narrow(currentSketchSession.getDesignSketch());

                if (sketch != null)
                {
                    // The definition is taken from the sketch before the two resetChanges calls.
                    // It is this captured definition that the else branch writes back.
                    BlockDefinition dirtyDefinition = sketch.getDefinition();
                    resetChanges();

                    base.makeDirty();

                    // A sketch that defines its own state and has no figure, no tagged fields and
                    // no guide primitives counts as empty. Its state is removed instead of
                    // updated.
                    if (sketch.getOperation() is DefineSketchOperation && dirtyDefinition.getFigure() == null && dirtyDefinition.getTaggedFieldDefinitions().isEmpty() && dirtyDefinition.getGuidePrimitives().isEmpty())
                    {
                        getObservationContext().newRemoveNote(sketch, this.design, IDesignSession.ENDSKETCHMODE);

                        DesignState currentState = (DesignState) sketch.getOperation().getState();

                        // The configuration context is told about the deletion before the state
                        // itself is removed.
                        this.design.getConfigurationContext().onDelete(currentState);

                        synchronizedCode.implementRemoveState(currentState);
                    }
                    else
                    {
                        getObservationContext().startObserving();
                        // As in unApplyCurrentState, the viewing parameters are taken off before
                        // the sketch is updated and restored at the end from the same sequence.
                        Sequence viewableOperations = synchronizedCode.unapplyViewingParameters();

                        sketch.setDefinition(dirtyDefinition);
                        // The loop id map is rebuilt after the definition is set, so it reflects
                        // the edited sketch.
                        sketch.updateLoopIdMap();

                        // updateSketch returns the state that owns the sketch. The configuration
                        // context is then notified of that state's change.
                        DesignState updatedState = this.design.updateSketch(sketch);

                        this.design.getConfigurationContext().onModifyDesignState(updatedState);

                        DesignState state = this.design.getCurrentStateLocal();
                        // The current state is regenerated only when it is not a multi-feature
                        // operation.
                        if (!state.isMultiFeatureOperation())
                        {
                            synchronizedCode.updateCurrentState();
                        }

                        getObservationContext().newModifyNote(sketch, this.design, IDesignSession.ENDSKETCHMODE);

                        synchronizedCode.reapplyViewingParameters(viewableOperations);
                        getObservationContext().stopObserving();
                    }
                }
                currentSketchSession = null;
            }
        }

        public virtual IDesignSketchSession modifySketchPlaneInternal(PlaneXYZ actualPlane, OperationTargetProxy planeProxy, DesignSketch sketch)
        {

            DesignSketch narrowed = (DesignSketch) orb.narrow(sketch);
            if (narrowed != null)
            {
                // Sketch sessions are cached per sketch in sketchSessionMap. The assignment inside
                // the condition makes an existing session current, and a new one is created and
                // stored only when none is cached.
                if ((currentSketchSession = (DesignSketchSession) sketchSessionMap.get(narrowed)) == null)
                {
                    currentSketchSession = DesignSketchSession.newInstance(this, narrowed);
                    sketchSessionMap.put(narrowed, currentSketchSession);
                }

                // The proxy and the actual plane are both stored on the sketch before the session
                // is set up with that plane.
                narrowed.setPlaneProxy(planeProxy);
                narrowed.setPlane(actualPlane);
            }

            // The session-level plane proxy is set even when the sketch narrowed to null.
            this.currentSketchPlaneProxy = planeProxy;
            if (currentSketchSession != null)
            {
                currentSketchSession.setupSketchSession(narrowed, actualPlane, true);
            }
            // This returns the session that is current after the call, which is null only if no
            // sketch session was open and none could be found or made.
            return currentSketchSession;
        }
    }
}
