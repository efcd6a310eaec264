/*
 * Turns change summaries from sub-sessions into regeneration decisions, and carries out in-session
 * edits to states, matings, pattern matings, sketches, annotations and redlines. Most edit methods
 * follow one order: start observing, remove viewing parameters, change the design, put the viewing
 * parameters back, post a note, stop observing. The mating and pattern edits return a Restorer
 * that the caller passes into the next call, so each edit first undoes what the previous one took
 * out of the design. The canInsert overloads walk repository constituents to reject inserts that
 * would make a design contain itself. forceSlave walks this session's inclusion path from the root
 * to build a chain of masters and slaves across sessions.
 */
using System;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.engineering.server;
using com.renvonix.engineering;
using com.renvonix.admin;
using com.renvonix.parametrics;
using com.renvonix.constraint;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server {
    public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly {

        // Server side only call
        public override void updateSubSession(IEngineeringSession subSession, Object argument) {
            // While the owning assembly is regenerating, a child's summary is only merged into
            // this session's observation context. No regeneration flags are computed, so no second
            // regeneration starts from inside the one already running.
            if (getDesign() is DesignAssembly && ((DesignAssembly)getDesign()).isRegenerating()) {
                ObservationSummary regenSummary = argument as ObservationSummary;
                if (regenSummary != null) {
                    getObservationContext().appendSummary(regenSummary);
                }
                return;
            }

            /* If temporarily processing a dependency tree, ignore sub IDesignPart
             * subsessions.  The tree has presumably been updated already during
             * the assemblies subsession update.
             */

            if (isProcessingDependencyTree() &&
                        getWorkspace().getOwnedDesign() is IDesignPart) {
                        return;
            }

            // Records whether the reporting child is a dedicated assembly session. Such a child's
            // updates are dropped while a boolean-info holder is current. Otherwise the flag makes
            // every note kind eligible below and forces regeneration on member transforms.
            bool dedicatedAssemblySession = false;
            if (subSession is IDesignSession && ((IDesignSession)subSession).isDedicatedAssemblySession()) {
                dedicatedAssemblySession = true;
                if (getCurrentDesignBooleanInfoHolder() != null) {
                    return;
                }
            }

            // The base class propagates the update first. Only an ObservationSummary carries the
            // notes this method reads, so any other argument ends processing here.
            base.updateSubSession(subSession, argument);
            if (!(argument is ObservationSummary)) {
                return;
            }

            DesignSession session = this;
            // Null when this session's design is not an assembly. The assembly-only steps below
            // check for that.
            DesignAssembly assembly = (DesignAssembly)(getDesign() is DesignAssembly ? getDesign() : null);

            ObservationSummary summary = (ObservationSummary)argument;


            // These flags gather over all notes. needsRegen triggers full regeneration,
            // unapplyAndReapply only refreshes the viewing parameters, and updatePart only opens
            // the observing block. replaceLightPart and modifiedMatings are handed to the
            // assembly's constraint refresh, and hasErrors stops regeneration.
            bool needsRegen = false;
            bool updatePart = false;
            bool unapplyAndReapply = false;
            bool replaceLightPart = false;
            bool hasErrors = false;
            Sequence modifiedMatings = new com.fenvovio.jgl.Array();

            // The configuration fields keep the values of the last configuration note seen.
            // configUpdateType is 1 for a type-0 note, 2 for a rename and 0 for a type-2 note, and
            // it is passed unchanged to updateInclusionConfigurationInfo.
            bool isConfigUpdate = false;
            IDesign configXown = null;
            DesignConfiguration configSelected = null;
            int configUpdateType = 1;

            // The loop ends as soon as needsRegen becomes true, so later notes are not read. For
            // example, a mating note that follows a state note of type 0 is never added to
            // modifiedMatings.
            for (ForwardIterator iterator = summary.getAllNotes().start();
                 !needsRegen && !iterator.atEnd();
                ) {
                ObservationNote note =
                    (ObservationNote)iterator.nextElement();
                Object changed = note.getObject();
                ObservationAdjective type = note.adjective;
                // Sketch-mode and boolean-assembly edit notes match here and have no effect, so
                // the generic branches below never treat them as model changes.
                if (type.Equals(IDesignSession.BEGINSKETCHMODE)) {
                } else if (type.Equals(IDesignSession.EDITDESIGNBOOLEANASSEMBLY)) {
                } else if (type.Equals(IDesignSession.CREATEDEPENDENCYTREE)) {
                    /*this method is always called at the top of the hierarchy most of the time.
                      if a change in this method has occured is because we are down the chain and
                      the changes are reported up, where dependent features live.  So, nothing to
                      do here, just report up*/

                    if (subSession is IDesignSession) {
                        IDesignSession childSession = (IDesignSession)subSession;
                        // Keeps this session one level above the deepest child that reported. A
                        // child at level 3 lifts a session at level 2 to level 4, and a session
                        // already at level 5 stays at 5.
                        if (getDependencyTreeLevel() <= childSession.getDependencyTreeLevel()) {
                            setDependencyTreeLevel(childSession.getDependencyTreeLevel() + 1);
                        }

                        // Sessions below the root post the same note again so that the level
                        // change reaches the root.
                        if (getRootSession() != this) {
                            getObservationContext().newAddNote(null,null, IDesignSession.CREATEDEPENDENCYTREE);
                        }
                    }

                } else if ((changed is IDesignState) ||
                               (changed is IDesignSketch) ||
                               (changed is IMating) ||
                               (changed is IDesignMember) ||
                               !dedicatedAssemblySession) {

                    // Reached for states, sketches, matings and members, and for any changed
                    // object when the child is not a dedicated assembly session. The note's
                    // numeric type picks the handling, and types other than 0, 1, 2, 3 and 6 are
                    // ignored.
                    switch (note.type) {
                        case 0:
                            // A type-0 note about a sketch is skipped without asking for
                            // regeneration.
                            if (changed is IDesignSketch) {
                                break;
                            }
                            if (changed is IDesignState || changed is IMating) {
                                // hasErrors is sticky: once any state or mating has errors it
                                // stays true, and only a false value is replaced by the object's
                                // own error check.
                                hasErrors = !hasErrors ? (changed is IDesignState ? ((DesignState)changed).hasErrors() : ((Mating)changed).hasErrors()) : hasErrors;
                            }
                            if (changed is IMating) {
                                modifiedMatings.add(changed);
                            }

                            // For a configuration, the owning design is taken from the note's
                            // parent rather than from the configuration.
                            if (changed is DesignConfiguration) {
                                isConfigUpdate = true;
                                configXown = (IDesign)note.getParent();
                                configSelected = (DesignConfiguration)changed;
                                configUpdateType = 1;
                            }
                            needsRegen = true;
                            break;
                        case 1:
                            // Visibility, color and reflectivity changes only need the viewing
                            // parameters refreshed, not a regeneration.
                            if (type.Equals(IEngineeringSession.VISIBILITY) || type.Equals(IEngineeringSession.COLOR) || type.Equals(IEngineeringSession.REFLECTIVITY)) {
                                unapplyAndReapply = true;
                            }
                            else if (changed is Profile) {
                                // A Profile change triggers regeneration only when it holds a
                                // "Default Units" value. A needsRegen that is already true is
                                // kept.
                                needsRegen = needsRegen ? true : (((Profile)changed).getValue("Default Units") != null);
                            } else if (changed is IDesignState) {
                                // A modified state forces regeneration only while it is applied,
                                // but its errors are recorded either way.
                                needsRegen = needsRegen ? true : ((DesignState)changed).isApplied();
                                hasErrors = !hasErrors ? ((DesignState)changed).hasErrors() : hasErrors;
                            } else if (changed is IMating) {
                                hasErrors = !hasErrors ? ((Mating)changed).hasErrors() : hasErrors;
                                modifiedMatings.add(((Mating)changed));
                                needsRegen = true;
                            } else if (changed is IDesignInclusion) {
                                // An inclusion change asks the later constraint refresh to replace
                                // a light part, and it forces regeneration.
                                replaceLightPart = true;
                                needsRegen = true;
                            } else if (changed is DesignConfiguration && type.Equals(IEngineeringSession.RENAME)) {
                                isConfigUpdate = true;
                                configSelected = (DesignConfiguration)changed;
                                configXown = configSelected.getDesign();
                                configUpdateType = 2;
                                needsRegen = true;
                            } else {
                                needsRegen = true;
                            }
                            break;
                        case 2:
                            if (changed is IMating) {
                                modifiedMatings.add(changed);
                            }
                            if (changed is DesignConfiguration) {
                                isConfigUpdate = true;
                                configXown = (IDesign)note.getParent();
                                configSelected = (DesignConfiguration)changed;
                                configUpdateType = 0;
                            }
                            needsRegen = true;
                            break;
                        case 3:
                            // A member preview note leaves needsRegen false, so previews never
                            // cause regeneration.
                            if (changed is IDesignMember && type.Equals(IEngineeringSession.PREVIEW)) {
                                // ignore member preview messages
                                needsRegen = false;
                            } else if (changed is IDesignMember && type.Equals(IEngineeringSession.TRANSFORM)) {
                                // A member transform always refreshes the viewing parameters. It
                                // regenerates only when the assembly depends on that member, or
                                // when either this session or the child is a dedicated assembly
                                // session.
                                unapplyAndReapply = true;
                                if (assembly != null && assembly.isDependentOnMember((IDesignMember)changed)) {
                                    needsRegen = true;
                                }
                                if (isDedicatedAssemblySession() || dedicatedAssemblySession) {
                                    needsRegen = true;
                                }
                            } else {
                                needsRegen = true;
                            }
                            break;
                        case 6:
                            // Only the light-part replacement adjective matters for type 6.
                            // updatePart alone leads to appending the summary, with no
                            // regeneration and no viewing refresh.
                            if (type.Equals(IDesignSession.REPLACELIGHTPARTWITHPART)) {
                                updatePart = true;
                            }
                            break;
                    }
                }

            }

            // stopObserving sits in the finally block, so the observing scope opened here is
            // closed even when regeneration throws.
            if ((needsRegen || unapplyAndReapply || updatePart)) {
                getObservationContext().startObserving();

                try {
                    if (needsRegen) {
                        // Viewing parameters are taken off before the model changes. The returned
                        // list is what reapplyViewingParameters needs to put them back afterwards.
                        Sequence restorerList = session.unapplyViewingParameters();
                        if (isConfigUpdate) {
                            // The configuration change goes to this session and every complete
                            // sub-session. Each owned assembly other than the one that owns the
                            // configuration updates its inclusion info.
                            Sequence others = getCompleteSubSessions();
                            others.pushFront(this);

                            // This iterator is read with get() and moved with advance(), so each
                            // session is visited exactly once.
                            for (ForwardIterator configIt = others.start(); configIt.hasMoreElements();) {
                                IDesignSession dSession = (IDesignSession)configIt.get();
                                IDesign focusMe = dSession.getWorkspace().getOwnedDesign();
                                if (focusMe is DesignAssembly && focusMe != configXown) {
                                    ((DesignAssembly)focusMe).updateInclusionConfigurationInfo(configXown, configSelected, configUpdateType);
                                }
                                configIt.advance();
                            }
                        }
                        if (getDesign() is DesignAssembly && assembly != null) {
                            // Inclusions are refreshed before the member constraints are checked,
                            // so that the constraint refresh works on the current inclusion set.
                            assembly.updateInclusions(this);

                            assembly.refreshMemberConstraintsAfterCheck(replaceLightPart, modifiedMatings);
                        }

                        // When any note reported errors, nothing is regenerated. If the root has
                        // auto-regenerate off, this session is only added to the root's
                        // out-of-date set.
                        if (!hasErrors) {
                            IEngineeringSession rootSession = getRootSession();
                            if (rootSession is DesignSession && !(((DesignSession)rootSession).getAutoRegenerate())) {
                                ((DesignSession)rootSession).addToOutOfDateSet(this);
                            } else {
                                // A non-assembly design is marked for forced regeneration before
                                // regenerate runs. Assemblies go straight to regenerate.
                                if (!(getDesign() is DesignAssembly)) {
                                    getDesign().forceRegeneration();
                                }
                                getDesign().regenerate(this);
                            }
                        }
                        // Viewing parameters are put back whether or not regeneration ran.
                        session.reapplyViewingParameters(restorerList);

                    } else if (unapplyAndReapply) {
                        Sequence restorerList = session.unapplyViewingParameters();
                        session.reapplyViewingParameters(restorerList);
                    }

                    // The child's summary is passed upward only when no errors were seen.
                    if (!hasErrors) {
                        getObservationContext().appendSummary(summary);
                    }
                } finally {
                    getObservationContext().stopObserving();
                }
            }
        }

        /// <summary>
        /// Returns null unless the design is an assembly. Inside an assembly it returns null as
        /// well when the factory yields no operation. The geometry's name becomes the mating name
        /// when the geometry is named, and index is passed to newMating as given.
        /// </summary>
        private Mating addGeometryAssociation(IDesignAssociatedGeometry geometry, int index) {
            if (getDesign() is DesignAssembly) {
                IAssociateMateOperation operation = getOperationFactory().newAssociateMateOperation(geometry);
                String name = null;
                if (geometry is NamedDesignInhabitant) {
                    name = ((NamedDesignInhabitant)geometry).getName();
                }
                Mating newMating = null;
                if (operation != null) {
                    newMating = ((DesignAssembly)getDesign()).newMating((AssociateMateOperation)((DesignAssemblyOperation)operation), name, true, null, index);
                }
                // Fix any direct entry point geometry
                if (geometry is DesignAssociatedPoint) {
                    // Direct-entry point geometry gets its reference set fixed if it is not fixed
                    // yet.
                    if ((((DesignAssociatedPoint)geometry).getGeometryProducer() is DirectEntryPointProducer) &&
                                !geometry.getReferenceSet().isFixed()) {
                        geometry.getReferenceSet().fix();
                    }
                }

                // Re-eval any matings assoc'd with this geometry
                Sequence allMatings = ((DesignAssembly)getDesign()).getAllMatings();
                // Every mating that uses the geometry through a proxy is applied again, so that it
                // reflects the new association.
                for (ForwardIterator matingIt = allMatings.start(); !matingIt.atEnd();) {
                    Mating aMating = (Mating)matingIt.nextElement();
                    if (aMating.usesProxiedObject(geometry)) {
                        aMating.apply(true);
                    }
                }
                return newMating;
            }

            return null;
        }

        /// <summary>
        /// Only geometry operations are handled. Associated planes get default inter-design
        /// constraints, and in an assembly-owned workspace associated geometry also gets an
        /// associate mating.
        /// </summary>
        private void addGeometryAssociationAndConstraints(DesignOperation operation) {
            if (operation is DesignGeometryOperation) {
                DesignGeometryOperation geoOperation = (DesignGeometryOperation)operation;
                DesignReferenceGeometry refGeometry = (DesignReferenceGeometry)geoOperation.getGeometry();
                if (refGeometry is IDesignAssociatedPlane) {
                    // Add default plane constraints
                    addInterDesignConstraint(refGeometry);
                }

                if (getWorkspace().getOwnedDesign() is IDesignAssembly && refGeometry is IDesignAssociatedGeometry) {
                    // Add associate constraint (not mate) to allow future updates and paste operations
                    addGeometryAssociation((IDesignAssociatedGeometry)refGeometry);
                }
            }
        }

        /// <summary>
        /// The candidate must be accepted against every version in the path, and the check stops at
        /// the first refusal. An empty path returns true.
        /// </summary>
        private bool canInsert(Sequence itemsInPath, RepositoryVersionReference candidateVersion) {
            DesignSession session = this;
            RepositoryReference candidateReference = candidateVersion.getRepositoryItemReference();
            bool result = true;
            for (ForwardIterator iterator = itemsInPath.start(); result && !iterator.atEnd(); ) {
                RepositoryVersionReference version = (RepositoryVersionReference)iterator.nextElement();
                result = session.canInsert(version, null, candidateVersion);
            }
            return result;
        }

        /// <summary>
        /// Circular-reference check that recurses through the candidate's constituents, with the
        /// current candidate as the next candidateParent. Example: inserting B into A, where B
        /// contains C and C contains A. The calls go (A, B), then (A, C), then (A, A), and the last
        /// returns false because the item references match. Setting bit 1 of replicationFlags skips
        /// the whole check.
        /// </summary>
        private bool canInsert(
                    RepositoryVersionReference parentVersion,
                    RepositoryVersionReference candidateParent,
                    RepositoryVersionReference candidateVersion) {
            try {
                bool result = true;
                DesignSession session = this;
                if ((replicationFlags & 1) != 0) {
                    return true;
                }
                // A temporary reference has no repository constituents to walk, so only the direct
                // self-reference is tested.
                if (candidateVersion.isTemporaryReference()) {
                    // Can't xref yourself
                    return !parentVersion.getRepositoryItemReference().Equals(candidateVersion.getRepositoryItemReference());
                } else {
                    // Must get the potential target before checking for cir xrefs
                    candidateVersion = getRootSession().getReplacedReference(candidateParent, candidateVersion);

                    // First, make sure we don't try to add ourselves as our own child
                    result = !parentVersion.getRepositoryItemReference().Equals(candidateVersion.getRepositoryItemReference());
                    if (result) {

                        // Constituents are read from the repository named by the candidate's
                        // identifier, using the user context the session broker holds for that
                        // repository.
                        RepositoryIdentifier repositoryId = candidateVersion.getRepositoryIdentifier();
                        UserContext userContext = getSessionBroker().getRepositoryUserContext(repositoryId);
                        IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, repositoryId);

                        Enumeration constituentEnum = null;
                        try {
                            constituentEnum = repository.getConstituents(userContext, candidateVersion.getRepositoryItemReference()).start();

                        }
                        catch (System.Exception e) {
                            Throwable thrown;
                            ApplicationContext.logException(thrown = ThrowableWrapper.wrapThrowable(e));
                            return true;
                        }

                        while (result && constituentEnum != null && constituentEnum.hasMoreElements()) {
                            NameValuePair constituent = (NameValuePair)constituentEnum.nextElement();
                            // The constituent's value string is used as the version key when it is
                            // non-empty; otherwise its name is used.
                            String versionKey = constituent.getValue().ToString().Length > 0 ? constituent.getValue().ToString() : constituent.getName();
                            result = session.canInsert(parentVersion,
                                        candidateVersion,
                                        RepositoryVersionReference.fromString(versionKey));
                        }
                    }
                    return result;
                }
            }
            catch (System.Exception) {
            }
            return false;
        }

        /// <summary>
        /// The index is a position in design.getStates(), the same list findStateIndex searches.
        /// </summary>
        private DesignState findIndexedState(int index) {
            return (DesignState)design.getStates().at(index);
        }

        /// <summary>
        /// Returns -1 when the state is not in the list, as the collection's indexOf does.
        /// </summary>
        private int findStateIndex(DesignState state) {
            return design.getStates().indexOf(state);
        }

        /// <summary>
        /// Follows sub-member guids through nested assemblies until the inclusion includes a part.
        /// A null member returns null.
        /// </summary>
        private IDesignInclusion findLowestLevelInclusion(IDesignMember targetMember) {
            if (targetMember == null) {
                return null;
            }
            IMember member = targetMember;
            IDesignInclusion inclusion = member.getInclusion();
            IDesign includedDesign = inclusion.getIncludedDesign();

            // Look for target and all contained member
            while (!(includedDesign is IDesignPart)) {
                // At each level the guid comes from the current member, and it is looked up in the
                // assembly that this member's inclusion includes.
                com.renvonix.utils.Guid memberGuid = targetMember.getSubMemberGuid();
                targetMember = ((IDesignAssembly)includedDesign).getMemberByGuid(memberGuid);
                member = targetMember;
                inclusion = member.getInclusion();
                includedDesign = inclusion.getIncludedDesign();
            }
            return inclusion;
        }

        /// <summary>
        /// Consumes the front of rootPath as an inclusion index, so callers walk the path one level
        /// per call. Returns null when the path is empty or the design is not an assembly.
        /// </summary>
        private IDesignInclusion findNextInclusionInPath(Sequence rootPath, IDesign myDesign) {
            if (!rootPath.isEmpty() && myDesign is IDesignAssembly) {
                Sequence inclusions = ((IDesignAssembly)myDesign).getInclusions();
                int index = ((Integer)rootPath.popFront()).intValue();
                return (DesignInclusion)inclusions.at(index);
            }
            return null;
        }

        /// <summary>
        /// Finds where this session's inclusion path, starting from the root assembly, leaves the
        /// master member's inclusion chain. It then makes a master in the master member's session
        /// and links slave to master in each session down the rest of the path. The last slave is
        /// made in this session. Returns null when either session cannot be found.
        /// </summary>
        private DesignSlave forceSlave(IMember masterMember, IRemote masterTarget) {
            DesignSession session = this;
            Sequence rootPath = getInclusionPath();
            IDesignAssembly localAssembly = null;
            IDesignInclusion localInclusion = null;
            IDesign parentDesign = null;

            IDesignInclusion remoteInclusion = null;
            IDesign remoteDesign = null;

            localAssembly = (IDesignAssembly)((DesignSession)getRootSession()).getWorkspace().getOwnedDesign();

            // For a design member, both chains descend one level at a time while they still pass
            // through the same inclusion and the member has a sub-member guid.
            if (masterMember is IDesignMember) {
                localInclusion = session.findNextInclusionInPath(rootPath, localAssembly);
                parentDesign = localInclusion.getIncludedDesign();

                remoteInclusion = masterMember.getInclusion();
                remoteDesign = remoteInclusion.getIncludedDesign();

                for (com.renvonix.utils.Guid memberGuid = ((IDesignMember)masterMember).getSubMemberGuid();
                         localInclusion == remoteInclusion && !rootPath.isEmpty() && memberGuid != null;
                         memberGuid = ((IDesignMember)masterMember).getSubMemberGuid()) {

                    localInclusion = session.findNextInclusionInPath(rootPath, parentDesign);
                    parentDesign = localInclusion.getIncludedDesign();
                    masterMember = ((IDesignAssembly)remoteDesign).getMemberByGuid(memberGuid);
                    remoteInclusion = masterMember.getInclusion();
                    remoteDesign = remoteInclusion.getIncludedDesign();
                }
            } else {
                // Otherwise the local path is followed until it reaches the assembly that owns the
                // master member, then one more step is taken to the inclusion under that assembly.
                remoteInclusion = masterMember.getInclusion();
                IDesignAssembly remoteAssembly = (IDesignAssembly)masterMember.getOwner().getOwnedDesign();
                IDesign parentAssembly = localAssembly;
                while (parentAssembly != remoteAssembly && !rootPath.isEmpty()) {
                    localInclusion = session.findNextInclusionInPath(rootPath, parentAssembly);
                    parentAssembly = localInclusion.getIncludedDesign();
                }
                if (!rootPath.isEmpty()) {
                    localInclusion = session.findNextInclusionInPath(rootPath, parentAssembly);
                }
                parentDesign = localInclusion.getIncludedDesign();
            }

            IDesignSessionServerOnly parentSession = (IDesignSessionServerOnly)getSessionForWorkspace(parentDesign.getOwner());
            IDesignSessionServerOnly remoteOwnedProcessSession = (IDesignSessionServerOnly)getSessionForWorkspace(masterMember.getOwner());

            if (parentSession != null && remoteOwnedProcessSession != null) {

                // The local and remote inclusions must differ by this point, because the chain is
                // built from where they diverge.
                ErrorHandling.assert(localInclusion != remoteInclusion);

                IDesignMaster master = remoteOwnedProcessSession.makeMaster(remoteInclusion, masterMember, masterTarget);
                // Each step makes a slave of the current master in the parent session, then wraps
                // that slave in a master on the next inclusion of the path. It then moves down to
                // the included design's session.
                while (!rootPath.isEmpty() && parentSession != null) {
                    IDesignSlave slave = parentSession.makeSlave(master);
                    localInclusion = session.findNextInclusionInPath(rootPath, parentDesign);
                    master = parentSession.makeMaster(localInclusion, null, slave);
                    parentDesign = localInclusion.getIncludedDesign();
                    parentSession = (IDesignSessionServerOnly)getSessionForWorkspace(parentDesign.getOwner());
                }
                return (DesignSlave)makeSlave(master);
            }
            return null;
        }

        /// <summary>
        /// Section view bodies are updated by the design itself.
        /// </summary>
        private void implementDesignSectionView(DesignSectionView sectionView) {
            design.updateSectionViewBodies(sectionView);
        }

        /// <summary>
        /// Does nothing when there is no current state. When regenerate is set, the last state in
        /// the list becomes current and is applied after the modify note is posted.
        /// </summary>
        private void implementModifyCurrentState(DesignOperation operation, String name, bool regenerate) {
            DesignSession session = this;


            DesignState currentState = design.getCurrentStateLocal();
            if (currentState != null) {
                getObservationContext().startObserving();
                Sequence restorers = session.unapplyViewingParameters();

                currentState.setOperation(operation);
                currentState.setName(name);
                session.updateCurrentState();

                session.reapplyViewingParameters(restorers);
                getObservationContext().newModifyNote(currentState, this.design);
                if (regenerate) {
                    DesignState lastState = (DesignState)design.getStates().back();
                    design.setCurrentState(lastState);
                    lastState.apply();
                }
                getObservationContext().stopObserving();
            }
        }

        /// <summary>
        /// The previous restorer is restored first, to put back what the earlier edit removed.
        /// removeFromDesign then records this edit's removal, and the returned restorer must be
        /// passed into the next call. The mating is applied and the design regenerated.
        /// </summary>
        private Restorer implementModifyMating(Restorer previousRestorer, Mating mating, DesignAssemblyOperation operation, String name) {
            DesignSession session = this;

            getObservationContext().startObserving();
            Sequence restorers = session.unapplyViewingParameters();

            if (previousRestorer != null) {
                previousRestorer.restore();
            }
            mating.unApply();
            previousRestorer = mating.getOperationLocal().removeFromDesign();
            mating.setName(name);
            mating.setOperation(operation);
            mating.apply(true);
            design.regenerate(this);

            session.reapplyViewingParameters(restorers);

            getObservationContext().newModifyNote(mating, this.design);
            getObservationContext().stopObserving();
            return previousRestorer;
        }

        /// <summary>
        /// Unlike the overload above, applies the mating without its true flag and evaluates
        /// constraints only from the fixed member, with no full design regeneration. forPreview
        /// marks the mating as a preview and tags the note with PREVIEW.
        /// </summary>
        private Restorer implementModifyMating(
                    IMember fixMember,
                IDesignMember transformMember,
                TransformXYZ transform,
                Restorer previousRestorer,
                Mating mating,
                DesignAssemblyOperation operation,
                String name,
                bool forPreview) {

            DesignSession session = this;

            Member member = (Member)orb.narrow(fixMember);
            DesignMember partMember = (DesignMember)orb.narrow(transformMember);

            getObservationContext().startObserving();
            Sequence restorers = session.unapplyViewingParameters();

            if (previousRestorer != null) {
                previousRestorer.restore();
            }
            mating.unApply();
            previousRestorer = mating.getOperationLocal().removeFromDesign();
            mating.setName(name);
            mating.setOperation(operation);
            mating.apply(false);
            session.evaluateConstraints(member);
            session.reapplyViewingParameters(restorers);

            if (forPreview) {
                mating.setPreview(true);
                getObservationContext().newModifyNote(mating, this.design, IEngineeringSession.PREVIEW);
            } else {
                mating.setPreview(false);
                getObservationContext().newModifyNote(mating, this.design);
            }

            getObservationContext().stopObserving();
            return previousRestorer;
        }

        /// <summary>
        /// Pattern settings are set on the mating's operation before executeWithRecord runs it with
        /// the previous restorer. Dependencies are invalidated before regeneration, so dependents
        /// are rebuilt from the new pattern.
        /// </summary>
        private Restorer implementModifyCircularPatternMating(
                    Restorer previousRestorer,
                    PatternMating patternMating,
                    String name,
                    IPatternable newPatternSeed,
                    OperationTargetProxy axisProxy,
                    bool newAngleDirectionReversed,
                    bool newLayerDirectionReversed,
                    IAngleParameter circularAngleParam) {

            DesignSession session = this;
            getObservationContext().startObserving();
            Sequence restorers = session.unapplyViewingParameters();

            patternMating.setName(name);

            CircularComponentPatternOperation cOp = (CircularComponentPatternOperation)patternMating.getOperationLocal();
            cOp.setPatternSeed(newPatternSeed);
            cOp.setAxisProxy(axisProxy);
            cOp.setAngleDirectionReversed(newAngleDirectionReversed);
            cOp.setLayerDirectionReversed(newLayerDirectionReversed);
            cOp.setAngleParamter((AngleParameter)circularAngleParam);

            previousRestorer = ((ComponentPatternOperation)patternMating.getOperationLocal()).executeWithRecord(previousRestorer);
            ((ComponentPatternOperation)patternMating.getOperationLocal()).invalidateDependencies();

            design.regenerate(this);

            session.reapplyViewingParameters(restorers);

            getObservationContext().newModifyNote(patternMating, this.design);
            getObservationContext().stopObserving();
            return previousRestorer;
        }

        /// <summary>
        /// Same order as the circular pattern edit: set the proxies and reversal flags, execute
        /// with the previous restorer, invalidate dependencies, then regenerate.
        /// </summary>
        private Restorer implementModifyLinearPatternMating(
                    Restorer previousRestorer,
                    PatternMating patternMating,
                    String name,
                    IPatternable newPatternSeed,
                    OperationTargetProxy newRowDirectionProxy,
                    OperationTargetProxy newColumnDirectionProxy,
                    OperationTargetProxy newLayerDirectionProxy,
                    bool newRowDirectionReversed,
                    bool newColumnDirectionReversed,
                    bool newLayerDirectionReversed) {

            DesignSession session = this;
            getObservationContext().startObserving();

            Sequence restorers = session.unapplyViewingParameters();
            patternMating.setName(name);

            LinearComponentPatternOperation lOp = (LinearComponentPatternOperation)patternMating.getOperationLocal();
            lOp.setPatternSeed(newPatternSeed);
            lOp.setRowDirectionProxy(newRowDirectionProxy);
            lOp.setColumnDirectionProxy(newColumnDirectionProxy);
            lOp.setLayerDirectionProxy(newLayerDirectionProxy);
            lOp.setRowDirectionReversed(newRowDirectionReversed);
            lOp.setColumnDirectionReversed(newColumnDirectionReversed);
            lOp.setLayerDirectionReversed(newLayerDirectionReversed);

            previousRestorer = ((ComponentPatternOperation)patternMating.getOperationLocal()).executeWithRecord(previousRestorer);
            ((ComponentPatternOperation)patternMating.getOperationLocal()).invalidateDependencies();

            design.regenerate(this);

            session.reapplyViewingParameters(restorers);

            getObservationContext().newModifyNote(patternMating, this.design);
            getObservationContext().stopObserving();
            return previousRestorer;
        }

        // Map moves either before or after current
        private Sequence mapMoves(
                    Sequence beforeMove,
                    Sequence afterMove
                    ) {
            // For each entry of afterMove, gives its index in beforeMove. Before [A,B,C] and after
            // [B,A,C] give [1,0,2]. Returns null if the sizes differ or an entry is missing.
            if (beforeMove.size() != afterMove.size()) {
                return null;
            } else {
                Sequence result = new com.fenvovio.jgl.Array();
                for (ForwardIterator afterMoveIt = afterMove.start(); afterMoveIt.hasMoreElements();) {
                    Object state = afterMoveIt.get();
                    int previousMoveIndex = beforeMove.indexOf(state);
                    if (previousMoveIndex < 0) {
                        return null;
                    } else {
                        result.add(new Integer(previousMoveIndex));
                    }
                    afterMoveIt.advance();
                }
                return result;
            }
        }

        /// <summary>
        /// Snapshots all states before and after the move to build the index map. Regeneration
        /// happens only when autoRegenerate is on, and the moved state is selected through a select
        /// note.
        /// </summary>
        private Sequence implementMoveState(DesignState sourceState, DesignState targetState) {
            DesignSession session = this;
            getObservationContext().startObserving();

            Sequence restorers = session.unapplyViewingParameters();

            Sequence state = design.getAllStates();
            design.moveState(sourceState, targetState);
            Sequence moveState = design.getAllStates();
            if (autoRegenerate) {
                design.regenerate(this);
            }

            session.reapplyViewingParameters(restorers);
            getObservationContext().newSelectNote(sourceState);

            getObservationContext().stopObserving();
            return mapMoves(state, moveState);
        }

        /// <summary>
        /// The annotation receives the session's default annotation options before it is wrapped
        /// and added to the design.
        /// </summary>
        private AnnotationHolder implementNewAnnotation(Annotation annotation) {
            annotation.setDefaultAnnotationOptions(getAnnotationOptions());
            AnnotationHolder annotationHolder = new AnnotationHolder(annotation);
            design.addAbstractAnnotationHolder(annotationHolder);
            getObservationContext().newAddNote(annotationHolder, this.design); // unusual target value
            return annotationHolder;
        }

        private RedlineHolder implementNewRedline(Redline redline) {
            RedlineHolder redlineHolder = new RedlineHolder(redline);
            design.addAbstractAnnotationHolder(redlineHolder);
            getObservationContext().newAddNote(redlineHolder, this.design);
            return redlineHolder;
        }

        /// <summary>
        /// Geometry association and constraints are added after the new state is made current and
        /// updated. Viewing parameters are restored before the add note is posted.
        /// </summary>
        private DesignState implementNewCurrentState(DesignOperation operation, String name) {
            DesignSession session = this;
            getObservationContext().startObserving();
            Sequence restorers = session.unapplyViewingParameters();

            DesignState newState = design.newCurrentState(operation, name);
            design.setCurrentState(newState);
            session.updateCurrentState();
            session.addGeometryAssociationAndConstraints(operation);

            // restoring display settings before creating new design state
            // otherwise, incorrect color state associations 
            session.reapplyViewingParameters(restorers);

            getObservationContext().newAddNote(newState, this.design); // unusual target value

            getObservationContext().stopObserving();
            return newState;

        }

        /// <summary>
        /// Pending parameter changes are applied before the operation and parent are narrowed and
        /// the child state is created. The new state is applied directly, without removing the
        /// viewing parameters.
        /// </summary>
        public virtual DesignState addNewChildState(IParameterTransaction transaction,
                    IDesignOperation operation,
                    String name,
                    IDesignState parent) {
            DesignSession session = this;
            getObservationContext().startObserving();

            session.applyParameterChanges(transaction);

            DesignOperation designOperation = (DesignOperation)orb.narrow(operation);
            DesignState parentState = (DesignState)orb.narrow(parent);
            DesignState newState = design.newCurrentState(designOperation, name, parentState);
            newState.apply();
            session.addGeometryAssociationAndConstraints(designOperation);

            getObservationContext().newAddNote(newState, this.design); // unusual target value
            getObservationContext().stopObserving();
            return newState;
        }

        /// <summary>
        /// Captures the current sketch session's block, plane, proxy and pending name before
        /// clearing currentSketchSession, because the new sketch is built from these saved values.
        /// </summary>
        public virtual DesignState addNewSketchAsChild(bool adjustPlane, DesignState parent) {
            DesignSession session = this;
            DesignSketchSession sketchSession = currentSketchSession;
            BlockDefinition plane_G_block = currentSketchSession.getBlockDefinition();
            PlaneXYZ plane_G = currentSketchSession.getActualPlane();
            OperationTargetProxy proxy_G = this.currentSketchPlaneProxy;
            String new_G_name = this.newSketchName;
            bool adjust_G_plane = adjustPlane;
            if (currentSketchSession != null) {
                currentSketchSession.resetChanges();
                this.currentSketchSession = null;
            }

            getObservationContext().startObserving();
            Sequence restorers = session.unapplyViewingParameters();

            DesignState designState = design.newSketch(plane_G, proxy_G, plane_G_block, new_G_name, adjust_G_plane, parent);
            DesignSketch initial_G_designSketch = designState.getDefinedSketchLocal();

            // Save the design to keep it in memory so that we can generate the geometry.
            lastImplementedDesignSketch = initial_G_designSketch;

            // Rebinds the sketch session to the new design sketch when adjustPlane is false and
            // the session's design sketch is not the session itself. The map entry is added either
            // way.
            if (sketchSession.getDesignSketch() != sketchSession && !adjustPlane) {
                sketchSession.setDesignSketch(initial_G_designSketch);
            }
            sketchSessionMap.put(initial_G_designSketch, sketchSession);

            session.reapplyViewingParameters(restorers);

            getObservationContext().newAddNote(designState, this.design, IDesignSession.ENDSKETCHMODE);
            getObservationContext().stopObserving();
            // The sketch is added to the guid table and self-constrained only after the observing
            // scope has closed.
            design.addToGuidTable(initial_G_designSketch);

            initial_G_designSketch.selfConstrain();
            return designState;
        }

        /// <summary>
        /// A null state does nothing. Parameter changes are applied before the state gets its new
        /// operation and name. The operation is linked back to the state only after the state has
        /// been applied.
        /// </summary>
        public virtual void modifyChildState(
                    IParameterTransaction transaction,
                    DesignState state,
                    DesignOperation newOperation,
                    String newName) {

            if (state != null) {
                getObservationContext().startObserving();
                applyParameterChanges(transaction);
                state.setOperation(newOperation);
                state.setName(newName);

                state.apply();
                newOperation.setState(state);

                getObservationContext().newModifyNote(state, this.design);
                getObservationContext().stopObserving();
            }
        }


    }
}
