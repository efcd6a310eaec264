/*
 * Moves design members, loads lightweight bodies and regenerates designs for a design session. A
 * member move either sets its inclusion's transform directly or hands constrained reference sets
 * to an assembly constraint context, and a failed solve is undone. Loading walks the inclusions,
 * or a part's tool versions, to sub-sessions of the root session, loads bodies per configuration,
 * recurses into sub-assemblies and regenerates the assembly once loading reports success.
 * Regeneration runs between unapplyViewingParameters and reapplyViewingParameters, so the current
 * section view is taken off before the design regenerates and put back afterwards. Other helpers
 * map members along the session's inclusion path, detach geometry parameters and associations, and
 * switch exploded views.
 */
namespace com.renvonix.design.server
{
    using System;
    using com.renvonix.admin;
    using com.renvonix.constraint;
    using com.renvonix.constraint.server;
    using com.renvonix.engineering;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.net;
    using com.renvonix.net.dom;
    using com.renvonix.parametrics.server;
    using com.renvonix.repository;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.fenvovio.jgl;
    using Array = com.fenvovio.jgl.Array;
    using com.renvonix.utils;
    using com.renvonix.engineering.server;
    using com.renvonix.design.server;
    using com.renvonix.design.ops;
    using com.renvonix.design.light;

    public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
    {
        /// <summary>
        /// Sets or applies a transform to a member. With updateMemberOnly, only the inclusion
        /// transform changes. Otherwise constrained members go through the constraint solver and
        /// the design may regenerate. A selection note with PREVIEW is posted unless the early
        /// return is taken.
        /// </summary>
        private void implementSetMemberTransform(DesignMember member, TransformXYZ transform, bool updateMemberOnly, bool isIncrementalTransform) {
            DesignSession current = this;
            
            // Nothing moves while the owned assembly is regenerating. The cast requires the
            // workspace's design to be a DesignAssembly.
            if (((DesignAssembly)getWorkspaceLocal().getOwnedDesignLocal()).isRegenerating()) return;
            
            IReferenceSetXYZ rset = null;
            Sequence vps = null;
            
            // rset and vps stay null when updateMemberOnly is set. The next condition tests
            // updateMemberOnly first, so rset is never read in that case.
            if (!updateMemberOnly) {
                rset = member.getReferenceSet();                
                // The current section view is taken off before the move and put back at the end of
                // this method.
                vps = current.unapplyViewingParameters();
            }

            if (updateMemberOnly || !rset.isConstrained()) {
                // An incremental transform composes with the current one; otherwise the given
                // transform replaces it.
                if (isIncrementalTransform) {
                    member.getInclusionLocal().applyTransform(transform);
                } else {
                    member.getInclusionLocal().setTransform(transform);
                }                
            } else if (!rset.isFixed()){
                // A fixed constrained member is left where it is. The solver takes a relative
                // move, so an absolute target T becomes inverse(current) * T. For example, if the
                // member sits at a translation of 10 along x and the target is 15, the delta
                // passed on is a translation of 5.
                if (!isIncrementalTransform) {
                    TransformXYZ memberTransform = member.getTransform();
                    transform = memberTransform.invert().multiply(transform);
                }
                // transformFlag 1 with no figure selects the general solve, with the context reset
                // and minimum move on.
                current.dragConstrainedMember(member, transform, 1, null, null, true, true);
            }
            
            if (!updateMemberOnly) {
                // Regeneration runs before the section view is reapplied, so the view is restored
                // on the regenerated design.
                if (autoRegenerate) {
                    this.design.regenerate(this);
                }

                current.reapplyViewingParameters(vps);
            }
            
            getObservationContext().newSelectNote(member, IEngineeringSession.PREVIEW);
        }

        /// <summary>
        /// Solves a drag of one constrained member. transformFlag 0 together with a figure selects a rotate
        /// drag. Otherwise useMinimumMove chooses between the general solve and the rigid solve.
        /// </summary>
        private void dragConstrainedMember(DesignMember member, TransformXYZ transform, int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool resetContext, bool useMinimumMove) {
            bool solved = true;

            // An assembly's internal constraints are suspended for the solve and restored in the
            // finally block, whether the solve succeeds, fails or throws.
            if (this.design is DesignAssembly) {
                ((DesignAssembly) this.design).suspendInternalConstraints();
            }

            // The context comes from the assembly that owns the member's inclusion, which need not
            // be this session's design.
            ConstraintContextXYZ constraintContext = member.getInclusionLocal().getAssemblyLocal().getConstraintContext();

            // Resetting drops the context's earlier drag state before this drag is evaluated.
            if (resetContext) {
                constraintContext.reset();
            }

            VectorXYZ dragVector = new VectorXYZ(transform.m30, transform.m31, transform.m32);

            IReferenceSetXYZ referenceSet = member.getReferenceSet();

            try {
                // An unconstrained reference set is moved directly and solved stays true, so
                // nothing is undone.
                if (!referenceSet.isConstrained()) {
                    member.getInclusionLocal().applyTransform(transform);
                } else if (transformFlag == 0) {
                    if (figure != null) {
                        solved = constraintContext.evaluateDragRotate(referenceSet, figure, transform);
                    } else if (useMinimumMove) {
                        solved = constraintContext.evaluateDragInGeneral(referenceSet, transform);
                    } else {
                        solved = constraintContext.evaluateDragInGeneralRigidly(referenceSet, transform);
                    }
                } else if (useMinimumMove) {
                    solved = constraintContext.evaluateDragInGeneral(referenceSet, transform);
                } else {
                    solved = constraintContext.evaluateDragInGeneralRigidly(referenceSet, transform);
                }
            } catch (System.Exception exception) {
                // Exceptions are wrapped as java.lang.Throwable and passed to handleException
                // instead of propagating.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                handleException(t);
            } finally {
                // The internalConstraintsSuspended check means restoreInternalConstraints is
                // called only while the suspension is still in place.
                if (this.design is DesignAssembly && ((DesignAssembly) this.design).internalConstraintsSuspended()) {
                    ((DesignAssembly) this.design).restoreInternalConstraints();
                }

                // A solve that returned false is rolled back to the previous evaluation.
                if (!solved) {
                    constraintContext.undoEvaluationToPrevious();
                }
            }
        }

        /// <summary>
        /// Moves a set of members at once. Unconstrained members take the transform directly, and
        /// all constrained reference sets are solved together in one call. The result is true if
        /// any member moved directly or the joint solve succeeded. For example, one free member
        /// plus a failing constrained group returns true, though the constrained part is rolled
        /// back. An exception returns false.
        /// </summary>
        private bool dragConstrainedMembers(Sequence members, TransformXYZ transform, int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool resetContext, bool useMinimumMove) {
            bool movedDirectly = false;
            // Stays false unless a constrained solve succeeds. The finally block rolls back only
            // when a constrained solve ran and returned false.
            bool solved = false;
            bool rollBack = false;
            Sequence referenceSets = new Array();
            // The cast requires this session's design to be a DesignAssembly, and its single
            // context serves every member.
            ConstraintContextXYZ context = ((DesignAssembly) this.design).getConstraintContext();

            if (resetContext) {
                context.reset();
            }

            VectorXYZ dragVector = new VectorXYZ(transform.m30, transform.m31, transform.m32);

            try {
                ForwardIterator i = members.start();

                while (!i.atEnd()) {
                    DesignMember member = (DesignMember) i.nextElement();
                    IReferenceSetXYZ rset = member.getReferenceSet();

                    if (!rset.isConstrained()) {
                        member.getInclusionLocal().applyTransform(transform);
                        movedDirectly = true;
                    } else {
                        referenceSets.add(rset);
                    }
                }

                // With no constrained members no solve runs, and solved stays false.
                if (!referenceSets.isEmpty()) {
                    if (transformFlag == 0) {
                        if (figure != null) {
                            solved = context.evaluateDragRotate(referenceSets, figure, transform);
                        } else if (useMinimumMove) {
                            solved = context.evaluateDragInGeneral(referenceSets, transform);
                        } else {
                            solved = context.evaluateDragInGeneralRigidly(referenceSets, transform);
                        }
                    } else if (useMinimumMove) {
                        solved = context.evaluateDragInGeneral(referenceSets, transform);
                    } else {
                        solved = context.evaluateDragInGeneralRigidly(referenceSets, transform);
                    }
                    rollBack = !solved;
                }

                // This value is returned from inside try, so the finally block still runs the
                // rollback before the caller gets it.
                return movedDirectly || solved;
            } catch (System.Exception exception) {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                handleException(t);
                return false;
            } finally {
                if (rollBack) {
                    context.undoEvaluationToPrevious();
                }
            }
        }

        /// <summary>
        /// Drags members along a ray given by point and direction. Unconstrained members take
        /// transform directly. Constrained reference sets go to evaluateRayDrag, which is given the
        /// point and direction instead of the transform. A failed ray solve is undone with
        /// undoEvaluation, and any exception yields false.
        /// </summary>
        private bool dragConstrainedMembersToRay(Sequence members, TransformXYZ transform, PointXYZ point, PointXYZ direction, bool resetContext, bool useMinimumMove) {
            bool moved = false;
            bool flag3 = false;
            Sequence referenceSets = new Array();
            // As in dragConstrainedMembers, this session's design must be a DesignAssembly.
            ConstraintContextXYZ context = ((DesignAssembly) this.design).getConstraintContext();

            if (resetContext) {
                context.reset();
            }

            try {
                ForwardIterator i = members.start();

                while (!i.atEnd()) {
                    DesignMember member = (DesignMember) i.nextElement();
                    IReferenceSetXYZ rset = member.getReferenceSet();

                    if (!rset.isConstrained()) {
                        member.getInclusionLocal().applyTransform(transform);
                        moved = true;
                    } else {
                        referenceSets.add(rset);
                    }
                }

                if (!referenceSets.isEmpty()) {
                    // This overwrites moved, so success from the unconstrained members no longer
                    // counts here.
                    moved = context.evaluateRayDrag(referenceSets, point, direction, useMinimumMove);

                    if (!moved) {
                        context.undoEvaluation();
                    }
                }
            } catch (System.Exception exception) {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                handleException(t);
                return false;
            }

            // With no constrained members, moved reports whether any unconstrained member was
            // transformed. An empty members sequence gives false.
            return moved;
        }


        /// <summary>
        /// Depth-first search that returns true when childInclusion appears anywhere below
        /// parentInclusion, through nested assemblies of any depth. parentInclusion itself is never
        /// compared with childInclusion.
        /// </summary>
        private bool isInclusionDownStream(IDesignInclusion parentInclusion, IDesignInclusion childInclusion) {
            DesignSession current = this;            
            IDesign includedDesign = parentInclusion.getIncludedDesign();

            // Parts and inclusions with no included design have no children, which ends the
            // recursion.
            if ((includedDesign is IDesignPart) || (includedDesign == null)) {
                return false;
            } else {
                Sequence childInclusions = ((IDesignAssembly)includedDesign).getInclusions();
                
                ForwardIterator i = childInclusions.start();

                while (!i.atEnd()) {
                    IDesignInclusion inclusion = (IDesignInclusion)i.nextElement();

                    // The first match at any depth returns at once, and the remaining siblings are
                    // not visited.
                    if (inclusion == childInclusion || current.isInclusionDownStream(inclusion, childInclusion)) {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Maps a member of the design at the end of the session's inclusion path to the matching
        /// member of the root design. The path is followed downwards from the root while inclusions
        /// are collected. The member is then lifted one level at a time, from the innermost
        /// inclusion outwards.
        /// </summary>
        private IDesignMember getCorrespondingMemberAtRoot(IDesignMember targetMember) {
            DesignSession current = this;
            Sequence inclusionsFound = new Array();
            IDesign leafLevelDesign = targetMember.getOwner().getOwnedDesign();
            Sequence inclusionPath = getInclusionPath();

            // With an empty path the member is returned unchanged.
            if (!inclusionPath.isEmpty()) {
                IDesign rootDesign = ((DesignSession)this.getRootSession()).getWorkspace().getOwnedDesign();
                IDesignInclusion inclusion = current.findNextInclusionInPath(inclusionPath, rootDesign);

                if (inclusion != null) {
                    // pushFront keeps the innermost inclusion first. For a path root→A→B the list
                    // ends as [B, A], which is the order needed to lift a member from B to A and
                    // then to the root.
                    inclusionsFound.pushFront(inclusion);
                    rootDesign = inclusion.getIncludedDesign();
                }

                // The walk stops at the member's own design, at a step with no matching inclusion,
                // or when the path is used up.
                while (inclusion != null && leafLevelDesign != rootDesign && !inclusionPath.isEmpty()) {
                    inclusion = current.findNextInclusionInPath(inclusionPath, rootDesign);

                    if (inclusion != null) {
                        inclusionsFound.pushFront(inclusion);
                        rootDesign = inclusion.getIncludedDesign();
                    }
                }

                ForwardIterator i = inclusionsFound.start();

                // getMemberFromSubMember may return null, which stops the loop and makes null the
                // result.
                while (!i.atEnd() && targetMember != null) {
                    DesignInclusion cinclusion = (DesignInclusion)i.nextElement();
                    targetMember = cinclusion.getMemberFromSubMember(targetMember);
                }
            }

            return targetMember;
        }

        /// <summary>
        /// Returns true when a member with the target's GUID exists in the root assembly or in the
        /// assembly at the end of the inclusion path. Intermediate levels are not searched.
        /// </summary>
        private bool isMemberAtRootOrLeafOfInclusionPath(IDesignMember targetMember) {
            DesignSession current = this;
            IDesign rootDesign = ((DesignSession)this.getRootSession()).getWorkspace().getOwnedDesign();

            // The root is tested first, so a match there returns true without walking the path.
            if (rootDesign is IDesignAssembly) {
                if (((IDesignAssembly)rootDesign).getMemberByGuid(targetMember.getGuid()) != null) {
                    return true;
                }
            }

            Sequence inclusionPath = getInclusionPath();
            IDesignInclusion inclusion = null;

            // This loop ends once findNextInclusionInPath has used up the path. If no next
            // inclusion is found, the leaf cannot be reached and the result is false.
            while (!inclusionPath.isEmpty()) {
                inclusion = current.findNextInclusionInPath(inclusionPath, rootDesign);
                if (inclusion == null) {
                    return false;
                }
                rootDesign = inclusion.getIncludedDesign();
            }

            // A part at the leaf, or a leaf assembly without that GUID, gives false.
            if (rootDesign is IDesignAssembly) {
                if (((IDesignAssembly)rootDesign).getMemberByGuid(targetMember.getGuid()) != null) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the defaults: bodies are loaded per configuration, not as full workspaces, and no
        /// configuration id is given.
        /// </summary>
        private bool loadLightPartBodiesInternal() {
            DesignSession current = this;
            return current.loadLightPartBodiesInternal(false, null);
        }

        private bool loadLightPartBodiesInternal(bool loadFullWorkspace, java.lang.Integer configurationID) {
            DesignSession current = this;
            // Defaults regenerateDesign to true and forDrawings to false.
            return current.loadLightPartBodiesInternal(loadFullWorkspace, true, configurationID, false);
        }

        /// <summary>
        /// Loads the bodies that this design's inclusions, or a part's tools, need in their
        /// sub-sessions, recursing into sub-assemblies. When loading reports success, it
        /// regenerates this assembly. It returns false as soon as one light-part body or one
        /// sub-assembly fails, and then no regeneration runs. With nothing to load, such as an
        /// assembly with no inclusions, the result is false.
        /// </summary>
        private bool loadLightPartBodiesInternal(bool loadFullWorkspace, bool regenerateDesign, java.lang.Integer configurationID, bool forDrawings) {
            DesignSession current = this;
            bool loadedAll = false;
            Container versions = null;
            HashMap versionsAndConfigurations = null;

            // versions is a set, so a part included several times is visited once. Every
            // configuration id for it is still added to the map.
            if (this.design is DesignAssembly) {
                versions = new com.fenvovio.jgl.HashSet();
                versionsAndConfigurations = new HashMap(true);
                Sequence inclusions = ((DesignAssembly)this.design).getAllInclusions();
                ForwardIterator i = inclusions.start();

                while (!i.atEnd()) {
                    DesignInclusion inclusion = (DesignInclusion)i.nextElement();

                    // Suppressed inclusions, and those whose configuration is not available for
                    // configurationID, add neither a version nor a configuration.
                    if (inclusion.isSuppressed(configurationID)) {
                        continue;
                    } else if (!inclusion.isDesignConfigurationAvailable(configurationID)) {
                        //Error: we are trying to use a configuration that is not available..!
                        continue;
                    }

                    RepositoryVersionReference version = inclusion.getVersion();
                    java.lang.Integer designConfigurationId = inclusion.getDesignConfigurationId(configurationID);

                    if (designConfigurationId != null) {
                        versionsAndConfigurations.add(version, designConfigurationId);
                    }

                    // Blank parts still record their configuration but are not added to versions,
                    // so no sub-session is loaded for them.
                    if (!inclusion.isBlankPart()) {
                        versions.add(version);
                    }
                }
            } else if (this.design is DesignPart) {
                // For a part, the tool versions and their configurations come from the part, and
                // every key of that map is a version to load.
                versionsAndConfigurations = ((DesignPart)this.design).getAllToolVersionsAndConfigurations();
                versions = new com.fenvovio.jgl.HashSet();
                java.util.Enumeration i = versionsAndConfigurations.keys();

                while (i.hasMoreElements()) {
                    RepositoryVersionReference version = (RepositoryVersionReference) i.nextElement();
                    versions.add(version);
                }
            }

            if (versions != null) {
                ForwardIterator i = versions.start();

                while (!i.atEnd()) {
                    RepositoryVersionReference version = (RepositoryVersionReference) i.nextElement();
                    // Sub-sessions are looked up on the root session, so versions opened anywhere
                    // in the session tree are found.
                    IEngineeringSession subSession = ((EngineeringSession)(this).getRootSession()).getSubSessionForVersion(version);

                    if (subSession is IDesignSession) {
                        DesignSession session = (DesignSession)subSession;
                        // Copying the configuration ids into a set removes repeats, so each
                        // configuration of a version is loaded once.
                        HashSet versioninstanceConfigurations = new HashSet();
                        java.util.Enumeration instanceConfigurations = versionsAndConfigurations.values(version);

                        while (instanceConfigurations.hasMoreElements()) {
                            versioninstanceConfigurations.add(instanceConfigurations.nextElement());
                        }

                        Design subDesign = session.getWorkspaceLocal().getOwnedDesignLocal();

                        // A lightweight part either loads its full workspace or loads one body per
                        // configuration.
                        if (subDesign is com.renvonix.design.light.LightPartWorkspace.LightPart) {
                            if (loadFullWorkspace) {
                                // Here loadedAll takes each call's result, so when there are
                                // several versions, the last one processed decides.
                                loadedAll = session.loadFullWorkspaceInternal();
                            } else {
                                ForwardIterator subDesignConfigIterator = versioninstanceConfigurations.start();

                                while (subDesignConfigIterator.hasMoreElements()) {
                                    java.lang.Integer subSessionInstanceConfigurationId = (java.lang.Integer)subDesignConfigIterator.get();

                                    // Any configuration that fails to load ends the whole call
                                    // with false.
                                    if (session.loadBodyForLightWorkspace(subSessionInstanceConfigurationId)) {
                                        loadedAll = true;
                                    } else {
                                        return false;
                                    }

                                    subDesignConfigIterator.advance();
                                }
                            }
                        } else if (subDesign is DesignAssembly) {
                            ForwardIterator confi = versioninstanceConfigurations.start();

                            while (confi.hasMoreElements()) {
                                java.lang.Integer subAssemblyInstanceConfigurationId = (java.lang.Integer) confi.get();
                                //following condition to avoid processing of suppressed inclusions.
                                if(((DesignAssembly)subDesign).getAllMembers(false, false, subAssemblyInstanceConfigurationId).isEmpty()) {
                                    confi.advance();
                                    continue;
                                }

                                // The recursive call loads the sub-assembly's own inclusions for
                                // this configuration. Because regenerateDesign is passed on, it
                                // also regenerates the sub-assembly.
                                loadedAll = session.loadLightPartBodiesInternal(loadFullWorkspace, regenerateDesign, subAssemblyInstanceConfigurationId, forDrawings);

                                if (!loadedAll) {
                                    return false;
                                }

                                confi.advance();
                            }
                        } else {
                            // Any other kind of design counts as loaded without any work.
                            loadedAll = true;
                        }
                    }
                }
            }

            // Regeneration follows loading so the assembly is rebuilt with the newly loaded
            // bodies. Parts are not regenerated here.
            if (loadedAll) {
                if (regenerateDesign) {
                    Design design = this.getWorkspaceLocal().getOwnedDesignLocal();

                    if (design is DesignAssembly) {
                        this.regenerateDesignWithoutNotification(true, forDrawings);
                    }
                }
            }

            return loadedAll;
        }

        /// <summary>
        /// Loads the body of a lightweight part for one configuration. A workspace that is not a
        /// light part workspace, or a configuration already loaded, returns true without work. If
        /// the serialized workspace cannot be found the result is false. If loadBody fails, the
        /// full workspace is loaded instead and a LOADPART note is posted.
        /// </summary>
        public virtual bool loadBodyForLightWorkspace(java.lang.Integer inputConfigurationId) {
            DesignWorkspace workspace = getWorkspaceLocal();
            
            if(!(workspace is com.renvonix.design.light.LightPartWorkspace)) {
                return true;
            }
                        
            com.renvonix.design.light.LightPartWorkspace LightWorkspace = (com.renvonix.design.light.LightPartWorkspace)getWorkspaceLocal();
            RepositoryVersionReference version = LightWorkspace.getOriginalVersion();

            try {                
                bool shouldLoad = LightWorkspace.isLoaded(inputConfigurationId);
                
                if (!shouldLoad) {
                    UserContext userContext = this.getRepositoryUserContext(version.getRepositoryIdentifier());
                    ISerializedWorkspace sw = null;
                    
                    EngineeringSession session = (EngineeringSession)(this.getRootSession());	
                    // The serialized workspace is looked up on the root session by the workspace's
                    // original version, and the pair's first element holds it.
                    Pair lookup = session.getSerializedWorkspace(version);	

                    if (lookup != null) {    
                        sw = (ISerializedWorkspace) lookup.first; 
                    }  
                                       
                    if (sw != null) {
                        bool loadedBody = LightWorkspace.loadBody(sw, inputConfigurationId);
                        
                        if (!loadedBody) {
                            // After the full workspace loads, the part is asked for the
                            // configuration's solid body. When none exists yet, the three-argument
                            // overload is called.
                            this.loadFullWorkspaceInternal();                        				   
                            ISolidBody partSolid = ((DesignPart)this.design).getSolidBodyForConfiguration(inputConfigurationId);

                            if (partSolid == null) {
                                ((DesignPart)design).getSolidBodyForConfiguration(inputConfigurationId, true, true);
                            }

                            // The note goes to the root session's observation context and names
                            // this session's design.
                            session.getObservationContext().partLoadedNote(design, IDesignSession.LOADPART);
                        }
                    } else {
                        return false;
                    }
                }
            } catch (System.Exception exception) {
                // Exceptions are handled here and reported as a failed load.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                this.handleException(t);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the exploded view session over this workspace's design, which the cast requires
        /// to be a DesignAssembly.
        /// </summary>
        private AssemblyExplodedViewSession newAssemblyExplodedViewSessionInternal(AssemblyExplodedView newExplodedView) {
            AssemblyExplodedViewSession viewSession = AssemblyExplodedViewSession.newInstance(this, newExplodedView,
                                                                                              (DesignAssembly)(getWorkspaceLocal().getOwnedDesignLocal()));

            return viewSession;
        }
                
        private void reapplyViewingParameters(Sequence viewingParameters) {
            DesignSession current = this;
            current.reapplyViewingParameters(viewingParameters, false);
        }

        /// <summary>
        /// Reapplies the section view saved by unapplyViewingParameters. XOR with true negates the
        /// flag, so bWantSilentUpdate false passes true to implementSetCurrentSectionView, and true
        /// passes false. A null sequence does nothing. The null element stored when no view was
        /// current fails the type test and is skipped.
        /// </summary>
        private void reapplyViewingParameters(Sequence viewingParameters, bool bWantSilentUpdate) {
            bool flag2 = true;
            DesignSession current = this;

            if (viewingParameters == null) {
                return;
            }

            ForwardIterator i = viewingParameters.start();

            while (i.hasMoreElements()) {
                object viewingParameter = i.nextElement();

                if (viewingParameter is DesignSectionView) {
                    current.implementSetCurrentSectionView((DesignSectionView) viewingParameter, bWantSilentUpdate ^ flag2);
                }
            }
        }

        /// <summary>
        /// Regenerates with regeneration forced, but without re-evaluating the assembly or
        /// invalidating all configurations.
        /// </summary>
        public virtual void regenerateForInterDesignMating(bool bWantSilentUpdate) {
            DesignSession current = this;
            current.regenerateDesignInternal(false, true, false, bWantSilentUpdate);
        }

        /// <summary>
        /// Each overload fills the remaining flags with defaults: forceEvaluation true,
        /// invalidateAllConfigurations false, wantSilentUpdate false and no soft geometries.
        /// </summary>
        private void regenerateDesignInternal(bool reevaluateAssembly) {
            DesignSession current = this;
            current.regenerateDesignInternal(reevaluateAssembly, true, false, false);
        }

        private void regenerateDesignInternal(bool reevaluateAssembly, bool forceEvaluation) {
            DesignSession current = this;
            current.regenerateDesignInternal(reevaluateAssembly, forceEvaluation, false, false);
        }

        private void regenerateDesignInternal(bool reevaluateAssembly, bool forceEvaluation, bool invalidateAllConfigurations) {
            DesignSession current = this;

            current.regenerateDesignInternal(reevaluateAssembly, forceEvaluation, invalidateAllConfigurations, false);
        }

        private void regenerateDesignInternal(bool reevaluateAssembly, bool forceEvaluation, bool invalidateAllConfigurations, bool wantSilentUpdate) {
            DesignSession current = this;
            current.regenerateDesignInternal(reevaluateAssembly, forceEvaluation, invalidateAllConfigurations, wantSilentUpdate, null);
        }

        /// <summary>
        /// Observation starts unless the update is silent, and the section view is taken off. The
        /// design may be forced to regenerate. Assembly constraints are refreshed and evaluated,
        /// and the design regenerates. Dimensions and the section view are then restored before
        /// observation stops.
        /// </summary>
        private void regenerateDesignInternal(bool reevaluateAssembly, bool forceEvaluation, bool invalidateAllConfigurations, bool wantSilentUpdate, Sequence softGeometries) {
            DesignSession current = this;

            if (!wantSilentUpdate) {
                getObservationContext().startObserving();
            }

            Sequence viewingParameters = current.unapplyViewingParameters(wantSilentUpdate, false);

            if (forceEvaluation) {
                this.design.forceRegeneration(invalidateAllConfigurations);
            }

            bool constraintsSuppressed = false;

            if (this.design is DesignAssembly) {
                // refreshMemberConstraints reports whether constraints were suppressed. That
                // result forces evaluation below even when reevaluateAssembly is false.
                constraintsSuppressed = ((DesignAssembly) this.design).refreshMemberConstraints(null, this, wantSilentUpdate);
            }

            if (this.design is DesignAssembly) {
                if (reevaluateAssembly || constraintsSuppressed) {
                    ((DesignAssembly) this.design).forceEvaluation();
                }
            }

            // Only an assembly receives the soft geometries.
            if (this.design is DesignAssembly) {
                ((DesignAssembly) this.design).regenerate(this, wantSilentUpdate, softGeometries);
            } else {
                this.design.regenerate(this, wantSilentUpdate);
            }

            if (this.design is DesignAssembly) {
                if (reevaluateAssembly) {
                    // After regeneration, the constraint context is evaluated again only when
                    // re-evaluation was requested, constraints were suppressed and there are no
                    // matings to display.
                    if (constraintsSuppressed && ((DesignAssembly) this.design).getMatingsToDisplay().isEmpty()) {
                        ((DesignAssembly) this.design).evaluateConstraintContext();
                    }
                }
            }

            // The flag is cleared before updateDimensions runs, so each pending request updates
            // dimensions once.
            if (dimensionUpdateRequired) {
                dimensionUpdateRequired = false;
                this.design.updateDimensions();
            }

            current.reapplyViewingParameters(viewingParameters, wantSilentUpdate);

            // stopObserving pairs with the startObserving above and uses the same flag.
            if (!wantSilentUpdate) {
                getObservationContext().stopObserving();
            }
        }

        /// <summary>
        /// Regenerates with regeneration always forced, and removes and restores the section view
        /// silently. Observation is started and stopped around the whole run. regenerate is given
        /// null instead of a session.
        /// </summary>
        private void regenerateDesignWithoutNotification(bool reevaluateAssembly, bool forDrawings) {
            DesignSession current = this;
            getObservationContext().startObserving();
            Sequence viewingParameters = new Array();

            viewingParameters = current.unapplyViewingParameters(true, forDrawings);
            this.design.forceRegeneration();

            if (this.design is DesignAssembly) {
                if (reevaluateAssembly) {
                    ((DesignAssembly) this.design).forceEvaluation();
                }
            }

            this.design.regenerate(null);

            if (dimensionUpdateRequired) {
                dimensionUpdateRequired = false;
                this.design.updateDimensions();
            }

            current.reapplyViewingParameters(viewingParameters, true);
            getObservationContext().stopObserving();
        }

        /// <summary>
        /// Removes geometry links for a geometry operation and ignores other operations. The
        /// association is removed only in an assembly workspace, while inter-design constraints are
        /// removed for any associated plane.
        /// </summary>
        private void removeGeometryAssociationAndConstraints(DesignOperation operation) {
            if (operation is DesignGeometryOperation) {
                DesignGeometryOperation geomOp = (DesignGeometryOperation)operation;
                // The cast requires the operation's geometry to be a DesignReferenceGeometry.
                DesignReferenceGeometry geometry = (DesignReferenceGeometry)geomOp.getGeometry();

                if ((getWorkspace().getOwnedDesign() is IDesignAssembly) && (geometry is IDesignAssociatedGeometry)) {
                    removeGeometryAssociation((IDesignAssociatedGeometry)geometry);
                }

                if (geometry is IDesignAssociatedPlane) {
                    removeInterDesignConstraint(geometry);
                }
            }
        }
        

        /// <summary>
        /// Detaches every parameter of the geometry from the design's parameter table and clears
        /// its owner. The values returned by removeParameter are kept in the same order as the
        /// parameters. The returned ParameterAssociationRestorer holds both lists along with the
        /// geometry.
        /// </summary>
        private Restorer removeParameterAssociation(DesignReferenceGeometry geometry) {
            Array paramValues = new Array();
            ParameterTable paramTable = this.design.getParameterTable();
            Sequence parameters = geometry.getParameters();
            ForwardIterator i = parameters.start();

            while (!i.atEnd()) {
                Parameter param = (Parameter) i.nextElement();
                paramValues.add(paramTable.removeParameter(param));
                param.setOwner(null);
            }

            Restorer r = new ParameterAssociationRestorer(this, parameters, geometry, paramValues);

            return r;
        }

        /// <summary>
        /// Loads the workspaces the given masters need across this assembly's inclusions, recursing
        /// into sub-assemblies. It returns true if any inclusion loaded, and in that case
        /// regenerates once without notification. A design that is not an assembly returns false.
        /// </summary>
        private bool resolveLightWeightWorkspacesInternal(Sequence masters, bool forDrawings) {
            DesignSession cSession = this;
            bool partsResolved = false;

            if (this.design is DesignAssembly) {
                DesignAssembly assembly = (DesignAssembly)this.design;
                ForwardIterator inclusions = assembly.getInclusions().start();

                while (!inclusions.atEnd()) {
                    DesignInclusion inclusion = (DesignInclusion)inclusions.nextElement();

                    // When masters is null, every master of the inclusion is kept.
                    Sequence included = inclusion.getMasters();

                    if (masters != null) {
                        // A master is kept only when its proxied target is a DesignSlave whose
                        // GUID equals the GUID of one of the given masters.
                        java.util.Enumeration includedMasters = ((Sequence)included.MemberwiseClone()).elements();

                        while (includedMasters.hasMoreElements()) {
                            DesignMaster employedMaster = (DesignMaster)includedMasters.nextElement();
                            Object employedDO = employedMaster.getProxy().getProxiedTarget();

                            // Elements are removed from the sequence while a copy of it is enumerated.
                            if (!(employedDO is DesignSlave)) {
                                included.remove(employedMaster);
                            } else {
                                DesignSlave employedSlave = (DesignSlave)employedDO;

                                bool slaveInMasters = false;
                                ForwardIterator mI = masters.start();

                                while (!mI.atEnd()) {
                                    DesignMaster aMaster = (DesignMaster)mI.nextElement();

                                    if (employedSlave.getGuid().Equals(aMaster.getGuid())) {
                                        slaveInMasters = true;
                                        break;
                                    }
                                }

                                if (!slaveInMasters) {
                                    included.remove(employedMaster);
                                }
                            }
                        }
                    }

                    // Inclusions left with no masters are skipped.
                    if (included.size() > 0) {
                        // The sub-session is found through the broker by the inclusion's version.
                        // If none is open, the inclusion is skipped.
                        IEngineeringSession subsessionForInclusion = broker.findSessionForVersion(inclusion.getVersion());

                        if (subsessionForInclusion != null) {
                            bool loadedBodyInSubAssembly = false;

                            if (inclusion.getIncludedDesign() is DesignPart) {
                                // An included part loads its full workspace, and a LOADPART note
                                // is posted on the root session for this design whatever the load
                                // returned.
                                loadedBodyInSubAssembly = ((DesignSession)subsessionForInclusion).loadFullWorkspaceInternal();
                                ((EngineeringSession)(this.getRootSession())).getObservationContext().partLoadedNote(this.design, IDesignSession.LOADPART);
                            } else {
                                // A sub-assembly recurses with the filtered masters.
                                loadedBodyInSubAssembly = ((DesignSession)subsessionForInclusion).resolveLightWeightWorkspacesInternal(included, forDrawings);
                            }

                            if (loadedBodyInSubAssembly) {
                                partsResolved = true;
                            }
                        }
                    }
                }

                if (partsResolved) {
                    cSession.regenerateDesignWithoutNotification(true, forDrawings);
                }
            }

            return partsResolved;
        }

        /// <summary>
        /// Only an assembly workspace changes its exploded view. null selects the default view;
        /// otherwise the view is narrowed through the ORB before it is set. Each branch posts a
        /// session message with the matching key.
        /// </summary>
        private void setCurrentAssemblyExplodedView(AssemblyExplodedView inputExplodedView) {
            if (workspace.getOwnedDesignLocal() is DesignAssembly) {
                if (inputExplodedView == null) {
                    ((DesignAssembly) workspace.getOwnedDesignLocal()).setCurrentAssemblyExplodedView(null);
                    getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_CURRENT_VIEW_DEFAULT"));
                } else {
                    AssemblyExplodedView newExplodedView = (AssemblyExplodedView) orb.narrow(inputExplodedView);
                    ((DesignAssembly) workspace.getOwnedDesignLocal()).setCurrentAssemblyExplodedView(newExplodedView);
                    getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_CURRENT_EXPLODED_VIEW_0", newExplodedView.getName()));
                }
            }
        }

        private Sequence unapplyViewingParameters() {
            DesignSession current = this;
            return current.unapplyViewingParameters(false, false);
        }

        /// <summary>
        /// Removes the current section view and returns it in a one-element sequence for
        /// reapplyViewingParameters. The element is null when no view is current, and
        /// implementSetCurrentSectionView is then not called. The silent flag is negated here as in
        /// reapplyViewingParameters.
        /// </summary>
        private Sequence unapplyViewingParameters(bool bWantSilentUpdate, bool forDrawings) {
            bool flag2 = true;
            DesignSession current = this;
            DesignSectionView sectionView = this.design.getCurrentSectionView(forDrawings);
            Sequence viewingParameters = null;

            if (sectionView != null) {
                current.implementSetCurrentSectionView(null, bWantSilentUpdate ^ flag2);
            }

            viewingParameters = new Array(1, sectionView);

            return viewingParameters;
        }

        /// <summary>
        /// Applies the design's current state only when auto-regeneration is on. Busy progress is
        /// sized by the number of states to apply, and the busy indicator is stopped in finally
        /// even if apply throws.
        /// </summary>
        private void updateCurrentState() {
            DesignState currentState = (autoRegenerate) ? this.design.getCurrentStateLocal() : null;
           
            if (currentState != null) {
                IBusyBodyContextObject busy = this.getBusyBodyContext();
            
                try {
                    BusyBodyManager.delayedStart(busy, this.design.getNumberOfStatesToApply(currentState));
                    currentState.apply(busy);
                } finally {
                    BusyBodyManager.stop(busy);
                }
            }
        }

        /// <summary>
        /// Removal runs before addition, so the old operation's associations and constraints are
        /// gone before the new ones are added.
        /// </summary>
        private void updateGeometryAssociationAndConstraints(DesignOperation oldOperation, DesignOperation newOperation) {
            DesignSession current = this;
            current.removeGeometryAssociationAndConstraints(oldOperation);
            current.addGeometryAssociationAndConstraints(newOperation);
        }

        /// <summary>
        /// Rebuilds a point producer for a new sketch coordinate system. A sketch centroid producer
        /// is remapped to the new sketch found in sketchMap under its old sketch. Any other
        /// producer becomes a holder of one point: its current point transformed by oldSCStoNewSCS.
        /// </summary>
        private IPointProducerXYZ newPointProducer(IPointProducerXYZ oldPointProducer, HashMap sketchMap, TransformXYZ oldSCStoNewSCS) {
            if (oldPointProducer is SketchCentroidProducerXYZ) {
                SketchCentroidProducerXYZ sketchproducer = (SketchCentroidProducerXYZ)oldPointProducer;
                DesignSketch oldsketch = sketchproducer.getSketch();
                DesignSketch newsketch = (DesignSketch)sketchMap.get(oldsketch);
                return new SketchCentroidProducerXYZ(newsketch);
            } else {
                PointXYZ oldPoint = oldPointProducer.getPoint();
                PointXYZ newPoint = oldSCStoNewSCS.transform(oldPoint);
                return new PointHolderXYZ(newPoint);
            }
        }
    }
}
