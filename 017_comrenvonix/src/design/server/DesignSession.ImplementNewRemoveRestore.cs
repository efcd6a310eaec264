/*
 * Carries out the server-side work behind creating, removing and restoring design content:
 * exploded and removed states, sketches, matings, exploded views, inclusions, reference geometry,
 * annotations, section views and configurations. It also covers moving assembly members. Most
 * methods wrap their work in the observation context's startObserving/stopObserving pair and in
 * unapplyViewingParameters/reapplyViewingParameters, and issue an add, remove, modify or select
 * note before observing stops. Remove methods return Restorer objects, usually taking a
 * configuration restorer from onDelete before the removal itself; the matching restore methods run
 * those restorers later and emit their own notes. The transform methods decide, member by member,
 * whether to apply a transform directly or drag the member through its constraints, and whether a
 * regeneration follows.
 */
using System;
using System.Net.Sockets;

using com.renvonix.constraint;
using com.renvonix.dcm;
using com.renvonix.design.ops;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.win32;

using Microsoft.Win32;

namespace com.renvonix.design.server
{
    /// <summary>Implementation of the IDesignSession</summary>
    public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
    {
        // --- Private Methods ----

        public virtual void explodeStates(Sequence states)
        {
            // Opens one recording span, so every ExplodeStateChange recorded in the loop lands
            // between this call and stopRecordingAndObserving below.
            startRecordingAndObserving();

            // The size is read once. An empty sequence records no change but still opens and
            // closes the recording span.
            int size = states.size();
            for (int i = 0; i < size; i++)
            {
                // Each entry is cast to IDesignState and narrowed through orb to the local
                // DesignState that ExplodeStateChange is built from.
                DesignState stateLocal = (DesignState)orb.narrow((IDesignState)states.at(i));
                // A state with no children explodes to nothing; its change is still recorded.
                recordSessionChange(new ExplodeStateChange(this, stateLocal));
            }

            stopRecordingAndObserving();
        }

        /// <summary>
        /// Returns null when the state has no child states. Otherwise it returns an interceptor
        /// around three restorers that together undo the explode.
        /// </summary>
        public virtual Restorer implementExplodeState(DesignState stateLocal)
        {
            Sequence childStates = stateLocal.getChildStates();

            // A null or empty child list returns before observing starts, so nothing is left open
            // and the caller receives a null restorer.
            if (childStates == null || childStates.isEmpty())
            {
                return null;
            }

            // Observing starts only after the empty check, and every path past this point reaches
            // stopObserving.
            getObservationContext().startObserving();

            DesignSession thisSession = this;
            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();
            // the store viewingRestorerList needs to be called whe unapplying or applying
            // a state or states and this will reapply viewing for whatever state is
            // current after unapplying the state or states.

            design.setCurrentState(stateLocal);

            // The operation is read after the state is made current. It feeds both the
            // multi-feature dependency removal and the geometry association cleanup below.
            DesignOperation operationLocal = stateLocal.getOperationLocal();

            //-- declare a restorer so we can store the result of removeChildStateDependencies.
            Restorer removeData = (!(operationLocal is com.renvonix.design.ops.MultiFeatureOperation))
                                                     ? null : ((com.renvonix.design.ops.MultiFeatureOperation)operationLocal).
                                                             removeChildStateDependencies();

            //-- get a configurationRemovalRestorer for this state before it is removed...
            Restorer configurationRemovalRestorer = design.getConfigurationContext().onDelete(stateLocal);

            // The configuration restorer above is taken while the state is still in the design.
            // explodeState then returns the restorer for the structural change itself.
            Restorer removalRestorer = design.explodeState(stateLocal);

            // Geometry associations and constraints tied to the exploded operation are removed
            // only after the explode, and before viewing is reapplied.
            thisSession.removeGeometryAssociationAndConstraints(operationLocal);

            thisSession.reapplyViewingParameters(viewingRestorerList);

            // The remove note is issued inside the observed span, so it is reported together with
            // the explode.
            getObservationContext().newRemoveNote(stateLocal, design);

            getObservationContext().stopObserving();


            // Restorers are listed configuration first, then removal, then the multi-feature data;
            // TripleRestorer undoes them in that order. The interceptor wraps
            // a failed restore against this session.
            return new RestorationFailureInterceptor(thisSession, new TripleRestorer(thisSession, configurationRemovalRestorer, 
                removalRestorer, removeData));
        }

        /// <summary>
        /// The cast requires the session's design to be a DesignAssembly; any other design type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private AssemblyExplodedView implementNewAssemblyExplodedView(String name, AssemblyExplodedView inputExplodedView)
        {
            getObservationContext().startObserving();

            DesignAssembly assem = (DesignAssembly)design;
            AssemblyExplodedView assemblyExplodedView = null;
            // inputExplodedView is handed straight to the assembly, which decides how it affects
            // the new view.
            assemblyExplodedView = assem.newAssemblyExplodedView(name, inputExplodedView);

            // The add note names the new view, with the assembly as its owner.
            getObservationContext().newAddNote(assemblyExplodedView, assem);

            getObservationContext().stopObserving();

            return assemblyExplodedView;
        }

        /// <summary>
        /// Adds a single mating at indexToUse and regenerates the assembly before viewing is put
        /// back, so the note reports a solved assembly.
        /// </summary>
        private Mating implementNewMating(DesignAssemblyOperation operation, String name, DesignMaster inputMaster, int indexToUse)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            DesignAssembly assem = (DesignAssembly)design;
            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();

            // The mating is created with the literal false and the optional master. Position in
            // the mating list comes from indexToUse.
            Mating matingLocal = assem.newMating(operation, name, false, inputMaster, indexToUse);
            // Regeneration runs on every call here, unlike implementNewMatings, where it is
            // optional.
            assem.regenerate(this);

            thisSession.reapplyViewingParameters(viewingRestorerList);

            getObservationContext().newAddNote(matingLocal, assem);

            getObservationContext().stopObserving();

            return matingLocal;
        }

        /// <summary>
        /// Moves the transformed member to its final place, then adds one mating for each
        /// operation, named by the entry of names at the same position (masters likewise, when
        /// given), from indexToInsert on. The assembly is then solved with the fixed member held,
        /// when asked. A preview sends no add note. Returns the new matings in order.
        /// </summary>
        private Sequence implementNewMatings(IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, Sequence operations, Sequence names, Sequence masters, int indexToInsert, bool regenerateAssembly, bool preview)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            DesignAssembly assem = (DesignAssembly)design;
            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();

            // The member is moved only when both the member and the transform are given. It is
            // moved with updateMemberOnly true, so the move itself skips viewing handling and
            // constraint dragging.
            if (transformedMember != null && finalTransform != null)
            {
                thisSession.implementSetMemberTransform((DesignMember)orb.narrow(transformedMember), finalTransform, true, false);
            }
            // Collects the created matings in creation order; this list is also the return value.
            Sequence matingList = new com.fenvovio.jgl.Array();
            for (int i = 0; i < operations.size(); i++)
            {
                // Operations arrive as remote references and are narrowed to local
                // DesignAssemblyOperation objects.
                DesignAssemblyOperation operation = (DesignAssemblyOperation)orb.narrow((IRemote)operations.at(i));
                // masters is optional, and a null list gives every mating a null master. names
                // must hold at least as many entries as operations. With indexToInsert 3 and three
                // operations, the matings go to indexes 3, 4 and 5.
                DesignMaster master = (masters == null) ? null : (DesignMaster)masters.at(i);
                matingList.add(assem.newMating(operation, (String)names.at(i), false, master, indexToInsert + i));
            }
            if (regenerateAssembly)
            {
                // With a fixed member, constraints are solved holding that member's reference set;
                // without one, the solve has no held set.
                thisSession.evaluateConstraints(fixedMember == null ? null : (Member)orb.narrow(fixedMember));
            }

            thisSession.reapplyViewingParameters(viewingRestorerList);

            // One add note, for the last mating, stands for the whole batch. Previews and empty
            // batches send none.
            if (!preview && !matingList.isEmpty())
            {
                getObservationContext().newAddNote((Mating)matingList.back(), assem);
            }

            getObservationContext().stopObserving();

            return matingList;
        }

        /// <summary>
        /// Regenerates the assembly, optionally holding one member in place by passing its
        /// inclusion's reference set.
        /// </summary>
        private void evaluateConstraints(Member fixMember)
        {
            DesignAssembly assemblyLocal = (DesignAssembly)design;

            Sequence stateSequence = null;
            // A null member leaves the state sequence null rather than empty, so regenerate
            // receives no held sets at all.
            if (fixMember == null)
            {
                stateSequence = null;
            }
            else
            {
                stateSequence = new com.fenvovio.jgl.Array();
                // Exactly one entry is added: the reference set of the member's inclusion.
                stateSequence.add(fixMember.getInclusionLocal().getReferenceSet());
            }
            assemblyLocal.regenerate(this, false, true, stateSequence);
        }


        /// <summary>
        /// Creates a sketch state on the given plane, ties the sketch to its sketch session, and
        /// constrains the sketch after the observed span closes.
        /// </summary>
        private DesignState implementNewSketch(DesignSketchSession sketchSession, PlaneXYZ actualPlane, OperationTargetProxy planeProxy,
                                               BlockDefinition definition, String name, bool adjustPlane)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            Sequence viewingRestorerlist = thisSession.unapplyViewingParameters();

            DesignState stateLocal = design.newSketch(actualPlane, planeProxy, definition, name, adjustPlane);

            DesignSketch sketchLocal = stateLocal.getDefinedSketchLocal();

            // Kept in a field so other members can reach the most recently created sketch.
            lastImplementedDesignSketch = sketchLocal;

            // The session can be rebound to the new sketch only when adjustPlane is false. The
            // five-argument overload below always passes true, so its callers never rebind here.
            if ((sketchSession.getDesignSketch() != sketchSession) && (!adjustPlane))
            {
                sketchSession.setDesignSketch(sketchLocal);
            }

            // Records which sketch session owns this sketch, so the session can later be found
            // from the sketch.
            sketchSessionMap.put(sketchLocal, sketchSession);
            // The new state has changed the state list, so the current state is recomputed before
            // viewing is reapplied.
            thisSession.updateCurrentState();

            thisSession.reapplyViewingParameters(viewingRestorerlist);

            // The add note carries ENDSKETCHMODE along with the state and its design.
            getObservationContext().newAddNote(stateLocal, design, IDesignSession.ENDSKETCHMODE);

            getObservationContext().stopObserving();

            // Registration in the guid table and selfConstrain happen after stopObserving, so they
            // fall outside the observed span.
            design.addToGuidTable(sketchLocal);
            sketchLocal.selfConstrain();
            
            return stateLocal;
        }

        /// <summary>
        /// Convenience overload that always passes adjustPlane true, which skips the sketch-session
        /// rebinding step.
        /// </summary>
        private DesignState implementNewSketch(DesignSketchSession sketchSession, PlaneXYZ actualPlane, OperationTargetProxy planeProxy,
                                               BlockDefinition definition, String name)
        {
            DesignSession thisSession = this;
            DesignState stateLocal = thisSession.implementNewSketch(sketchSession, actualPlane, planeProxy, definition, name, true);

            return stateLocal;
        }

        /// <summary>
        /// Creates a 3D sketch state. Its note carries ENDSKETCHXYZMODE instead of ENDSKETCHMODE.
        /// </summary>
        private DesignState implementNewSketchXYZ(SketchXYZSession sketchSession, SketchXYZ definition, String name)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            Sequence viewingRestorerlist = thisSession.unapplyViewingParameters();

            DesignState stateLocal = design.newSketchXYZ(definition, name);

            DesignOperation operationLocal = stateLocal.getOperationLocal();
            // The sketch is mapped to its session and added to the guid table only when the new
            // state's operation is a DefineSketchXYZOperation. Any other operation leaves the
            // state unmapped.
            if (operationLocal is DefineSketchXYZOperation)
            {
                DesignSketchXYZ sketchLocal = ((DefineSketchXYZOperation)operationLocal).getDefinedSketchLocal();

                sketchSessionMap.put(sketchLocal, sketchSession);
                
                design.addToGuidTable(sketchLocal);
            }

            // Runs whether or not the sketch was mapped, because the state list changed either
            // way.
            thisSession.updateCurrentState();

            thisSession.reapplyViewingParameters(viewingRestorerlist);

            getObservationContext().newAddNote(stateLocal, design, IDesignSession.ENDSKETCHXYZMODE);

            getObservationContext().stopObserving();

            return stateLocal;
        }

        //-- a helper method for implementNewVersionInclusion. Assigns configuration id's for a new inclusion,
        //-- looking for the active configuration if configID is null.
        private void fixInclusionConfigurationID(DesignInclusion inclusion, java.lang.Integer configID)
        {
            //-- decide the configuration to use. If one is passed in, find it in the
            //-- included design. If the passed in value is null, use
            //-- the included design's active configuration.
            IDesignConfiguration configuration = null;
            IDesign idesign = inclusion.getIncludedDesign();
            // With no included design, configuration stays null and the inclusion is left as it
            // was.
            if (idesign != null)
            {
                if (configID != null)
                {
                    configuration = idesign.getConfigurationById(configID);
                }
                else
                {
                    configuration = idesign.getActiveConfiguration();
                }
            }

            //-- if we found a matching configuration, update the inclusion.
            if (configuration != null)
            {
                // Both the id and the name are copied from the configuration found. If none was
                // found, the inclusion keeps its previous values.
                inclusion.setConfigurationId(configuration.getId(), configuration.getName());
            }
        }

        /// <summary>
        /// Marks the method as able to throw java.lang.Exception.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private DesignInclusion implementNewVersionInclusion(RepositoryVersionReference version, java.lang.Integer configID,
                                                   TransformXYZ transformMatrix)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            DesignAssembly assem = (DesignAssembly)design;
            // The inclusion is built from the repository version and placed with transformMatrix.
            DesignInclusion inclusion = assem.newVersionInclusion(version, transformMatrix);

            // The root session supplies the sub-session that serves this version. Only design
            // sub-sessions get the loading steps below.
            IEngineeringSession engSession = getRootSession().getSubSessionForVersion(version);
            // we don't need to apply any inclusions when resolving LWWs.
            if (engSession is IDesignSession)
            {
                DesignSession designSubSession = (DesignSession)engSession;
                // Loading light part bodies, resolving lightweight workspaces and loading
                // workspaces for design booleans happen in this fixed order on the sub-session.
                designSubSession.loadLightPartBodiesInternal();
                designSubSession.resolveLightWeightWorkspacesInternal(null, false);
                designSubSession.loadLightWeightWorkspacesForDesignBooleans(null, null);
            }

            // The configuration id is set after the sub-session has loaded, and before the add
            // note is sent.
            thisSession.fixInclusionConfigurationID(inclusion, configID);

            getObservationContext().newAddNote(inclusion, assem);

            getObservationContext().stopObserving();

            return inclusion;
        }

        /// <summary>
        /// Unlike most removals here, there is no observing bracket. The remove note is sent even
        /// when the returned restorer is null.
        /// </summary>
        private Restorer implementRemoveAnnotation(AnnotationHolder annotationHolder)
        {
            Restorer removeAnnotationRestorer = design.removeAnnotationHolder(annotationHolder);

            getObservationContext().newRemoveNote(annotationHolder, design);

            return removeAnnotationRestorer;
        }
        
        /// <summary>
        /// Removes the state that owns the axis. It also drops the axis's assembly constraint
        /// association and its dimension association, gathering all four restorers into one group.
        /// </summary>
        private Restorer implementRemoveAxis(DesignAxis axis)
        {
            DesignSession thisSession = this;

            // The axis is traced back to the reference-geometry state that defines it; that state
            // is what actually gets removed.
            IDesignState stateLocal = design.findReferenceGeometryState(axis);

            //need configuration removal restorer before we actually do any dependency removal.
            Restorer configurationRemovalRestorer = design.getConfigurationContext().onDelete(stateLocal);

            Restorer dependencyRemovalRestorer = design.removeState((DesignState)stateLocal);

            // Removing a state can change which state is current, so this is recomputed before the
            // constraint and dimension cleanup.
            thisSession.updateCurrentState();

            //constraints
            bool geometryConstraints = (axis is DesignAssociatedAxis) &&
                                       (design is DesignAssembly);

            // Constraint cleanup applies only to an associated axis inside an assembly. In every
            // other case the constraint restorer is null.
            Restorer constraintRestorer = (!geometryConstraints) ? null : removeGeometryAssociation((DesignAssociatedAxis)axis);

            // dimensions
            Restorer dimensionRestorer = thisSession.removeParameterAssociation(axis);

            //user messages
            if (dependencyRemovalRestorer != null)
            {
                // The remove note is sent only when the state removal produced a restorer.
                getObservationContext().newRemoveNote(axis, design);
            }

            // Four restorers, in the order configuration, dependency, constraint and dimension,
            // are grouped in one StateRestorerGroup. The interceptor wraps that group with this
            // session.
            return new RestorationFailureInterceptor(thisSession, new StateRestorerGroup(thisSession, 
              configurationRemovalRestorer, dependencyRemovalRestorer, constraintRestorer, dimensionRestorer));
        }

        /// <summary>
        /// Removes a section view, first clearing it as the current view when it is the one shown.
        /// It returns the design's restorer, or null.
        /// </summary>
        private Restorer implementRemoveDesignSectionView(DesignSectionView sectionView)
        {
            DesignSession thisSession = this;

            //remove current section view
            if ((sectionView != null) && (sectionView.Equals(design.getCurrentSectionView())))
            {
                // The view is cleared while it is still in the design, before removeSectionView
                // runs.
                thisSession.clearCurrentSectionView();
            }

            Restorer removeSectionViewRestorer = design.removeSectionView(sectionView);

            if (removeSectionViewRestorer != null)
            {
                // No note is sent when the removal returned no restorer.
                getObservationContext().newRemoveNote(sectionView, design);
            }

            return removeSectionViewRestorer;
        }

        /// <summary>
        /// Removal goes through the configuration context. A note is sent only when that context
        /// returned a restorer.
        /// </summary>
        private Restorer implementRemoveDesignConfiguration(DesignConfiguration configuration)
        {
            Restorer removalRestorer = design.getConfigurationContext().removeConfiguration(configuration);

            if (removalRestorer != null)
            {
                getObservationContext().newRemoveNote(configuration, design);
            }

            return removalRestorer;
        }

        /// <summary>
        /// The configuration restorer is taken before the inclusion is removed. The pair holds the
        /// inclusion restorer first and the configuration restorer second.
        /// </summary>
        private Restorer implementRemoveInclusion(DesignInclusion inclusion)
        {
            DesignAssembly assem = (DesignAssembly)design;

            Restorer configurationRemovalRestorer = assem.getConfigurationContext().onDelete(inclusion);

            Restorer inclusionRestorer = assem.removeInclusion(inclusion);

            getObservationContext().newRemoveNote(inclusion, assem);

            return new PairRestorer(this, inclusionRestorer, configurationRemovalRestorer);
        }

        /// <summary>
        /// Removes several exploded views in one call and wraps the returned restorer sequence in a
        /// single ExplodedViewsRestorer.
        /// </summary>
        private Restorer implementRemoveAssemblyExplodedViews(Sequence configList)
        {
            DesignAssembly assem = (DesignAssembly)design;
            Sequence restorers = assem.removeAssemblyExplodedViews(configList);

            //--using first Name to be removed
            AssemblyExplodedView matingLocal = (AssemblyExplodedView)configList.front();
            // One remove note, for the first view in configList, stands for the whole removal.
            getObservationContext().newRemoveNote(matingLocal, assem);

            return new ExplodedViewsRestorer(this, restorers);
        }

        /// <summary>
        /// Overload that passes a null fixed member to the three-argument form.
        /// </summary>
        private Restorer implementRemoveMatings(Sequence matingList, bool resetToOldPosition)
        {
            DesignSession thisSession = this;
            return thisSession.implementRemoveMatings(null, matingList, resetToOldPosition); ;
        }

        private Restorer implementRemoveMatings(IDesignMember fixedMember, Sequence matingList, bool resetToOldPosition)
        {
            DesignAssembly assem = (DesignAssembly)design;
            // The assembly removes every mating in the list, passing resetToOldPosition and the
            // literal true, and returns a sequence of restorers.
            Sequence restorers = assem.removeMatings(matingList, resetToOldPosition, true);

            //--using first mating to be removed
            Mating matingLocal = (!matingList.isEmpty()) ? (Mating)matingList.front() : null;
            // An empty list yields a null mating for the note. Otherwise the first mating stands
            // for the batch.
            getObservationContext().newRemoveNote(matingLocal, assem);

            // The restorers, fixedMember and matingList are all handed to MatingsRestorer for its
            // later restore.
            return new MatingsRestorer(this, restorers, fixedMember, matingList);
        }

        /// <summary>
        /// Same order as the axis, plane and point removals: configuration restorer, state removal,
        /// then current-state update. Surfaces carry no constraint or dimension association, so
        /// only two restorers are wrapped.
        /// </summary>
        private Restorer implementRemoveSurface(DesignSurface surface)
        {
            DesignSession thisSession = this;

            IDesignState stateLocal = design.findDesignSurfaceState(surface);

            //need configuration removal restorer before we actually do any dependency removal.
            Restorer configurationRemovalRestorer = design.getConfigurationContext().onDelete(stateLocal);

            Restorer dependencyRemovalRestorer = design.removeState((DesignState)stateLocal);

            thisSession.updateCurrentState();

            if (dependencyRemovalRestorer != null)
            {
                getObservationContext().newRemoveNote(surface, design);
            }

            return new RestorationFailureInterceptor(thisSession, new StateUpdateRestorer(thisSession, configurationRemovalRestorer,
                                                                                    dependencyRemovalRestorer));
        }

        private Restorer implementRemovePlane(DesignPlane plane)
        {
            DesignSession thisSession = this;

            // The plane is traced back to the reference-geometry state that defines it.
            IDesignState stateLocal = design.findReferenceGeometryState(plane);

            //need configuration removal restorer before we actually do any dependency removal.
            Restorer configurationRemovalRestorer = design.getConfigurationContext().onDelete(stateLocal);

            Restorer dependencyRemovalRestorer = design.removeState((DesignState)stateLocal);

            thisSession.updateCurrentState();

            //constraints
            bool geometryConstraints = (plane is DesignAssociatedPlane) && (design is DesignAssembly);
            // Null unless this is an associated plane inside an assembly.
            Restorer constraintRestorer = (!geometryConstraints) ? null : removeGeometryAssociation((DesignAssociatedPlane)plane);

            // dimensions
            Restorer dimensionRestorer = thisSession.removeParameterAssociation(plane);

            //user messages
            if (dependencyRemovalRestorer != null)
            {
                getObservationContext().newRemoveNote(plane, design);
            }

            // Same four restorers as the axis case, in the same order, but held in a
            // StateRestorerSequence.
            return new RestorationFailureInterceptor(thisSession, new StateRestorerSequence(thisSession, configurationRemovalRestorer, dependencyRemovalRestorer,
                                                                                    constraintRestorer, dimensionRestorer));
        }

        private Restorer implementRemovePoint(DesignPoint point)
        {
            DesignSession thisSession = this;

            // The point is traced back to the reference-geometry state that defines it.
            IDesignState stateLocal = design.findReferenceGeometryState(point);

            //need configuration removal restorer before we actually do any dependency removal.
            Restorer configurationRemovalRestorer = design.getConfigurationContext().onDelete(stateLocal);

            Restorer dependencyRemovalRestorer = design.removeState((DesignState)stateLocal);

            thisSession.updateCurrentState();

            //constraints
            bool geometryConstraints = (point is DesignAssociatedPoint) && (design is DesignAssembly);
            // Null unless this is an associated point inside an assembly.
            Restorer constraintRestorer = (!geometryConstraints) ? null : removeGeometryAssociation((DesignAssociatedPoint)point);

            // dimensions
            Restorer dimensionRestorer = thisSession.removeParameterAssociation(point);

            //user messages
            if (dependencyRemovalRestorer != null)
            {
                getObservationContext().newRemoveNote(point, design);
            }

            // Same four restorers as the axis case, in the same order, but held in a
            // PointRemovalRestorer.
            return new RestorationFailureInterceptor(thisSession, new PointRemovalRestorer(thisSession, configurationRemovalRestorer, dependencyRemovalRestorer,
                                                                                    constraintRestorer, dimensionRestorer));
        }

        /// <summary>
        /// No observing bracket; the remove note is sent whatever the design returns.
        /// </summary>
        private Restorer implementRemoveRedline(RedlineHolder redlineHolder)
        {
            Restorer removeRedlineRestorer = design.removeRedlineHolder(redlineHolder);

            getObservationContext().newRemoveNote(redlineHolder, design);

            return removeRedlineRestorer;
        }

        /// <summary>
        /// Removes a state inside an observed span. Only the design's removal restorer is returned.
        /// The geometry associations removed here are added back by implementRestoreState, not by
        /// that restorer.
        /// </summary>
        private Restorer implementRemoveState(DesignState state)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();

            Restorer removalRestorer = design.removeState(state);

            thisSession.updateCurrentState();

            // The operation is read after removal and used to drop its geometry associations and
            // constraints.
            DesignOperation operationLocal = state.getOperationLocal();
            thisSession.removeGeometryAssociationAndConstraints(operationLocal);

            thisSession.reapplyViewingParameters(viewingRestorerList);

            getObservationContext().newRemoveNote(state, design);

            getObservationContext().stopObserving();

            return removalRestorer;
        }

        /// <summary>
        /// Runs the given restorer inside an observed span, with viewing unapplied around it. It
        /// reports the result as a modify note tagged RESTORE rather than as an add note.
        /// </summary>
        private void implementRestoreInclusion(DesignInclusion inclusion, Restorer inclusionRestorer)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();

            DesignAssembly assem = (DesignAssembly)design;

            // This session never checks the restorer for null before calling restore on it.
            inclusionRestorer.restore();

            thisSession.reapplyViewingParameters(viewingRestorerList);

            getObservationContext().newModifyNote(inclusion, assem, IEngineeringSession.RESTORE);

            getObservationContext().stopObserving();
        }

        /// <summary>
        /// Runs exploded-view restorers in reverse of their stored order, then sends one add note.
        /// </summary>
        private void implementRestoreAssemblyExplodedViews(Sequence configRestorerList)
        {
            getObservationContext().startObserving();

            DesignAssembly assem = (DesignAssembly)design;

            Sequence restorers = new SList();
            ForwardIterator it = configRestorerList.start();

            while (!it.atEnd())
            {
                // pushFront reverses the list. Stored restorers [a, b, c] run as c, b, a.
                restorers.pushFront(it.nextElement());
            }

            ForwardIterator it2 = restorers.start();
            while (!it2.atEnd())
            {
                ((Restorer)it2.nextElement()).restore();
            }

            // The note is built from the first element of the reversed list, which is the last
            // entry of configRestorerList.
            getObservationContext().newAddNote(restorers.front(), assem);

            getObservationContext().stopObserving();
        }

        /// <summary>
        /// Overload that passes a null fix member.
        /// </summary>
        private void implementRestoreMatings(Sequence matingList, Sequence matingRestorerList)
        {
            DesignSession thisSession = this;
            thisSession.implementRestoreMatings(null, matingList, matingRestorerList);
        }

        private void implementRestoreMatings(IDesignMember fixMember, Sequence matingList, Sequence matingRestorerList)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            DesignAssembly assem = (DesignAssembly)design;

            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();

            // Without a fix member, this sequence is empty rather than null, unlike
            // evaluateConstraints. It carries at most one reference set.
            Sequence stateSequence = new com.fenvovio.jgl.Array();
            if (fixMember != null)
            {
                DesignMember member = (DesignMember)orb.narrow(fixMember);
                stateSequence.add(member.getInclusionLocal().getReferenceSet());
            }
            // The assembly restores the matings from their restorers while holding any reference
            // set given in stateSequence.
            assem.restoreMatings(stateSequence, matingList, matingRestorerList);

            thisSession.reapplyViewingParameters(viewingRestorerList);

            // The last mating in the list stands for the batch, and a note is sent only when that
            // entry is non-null.
            Mating matingLocal = (Mating)matingList.back();
            if (matingLocal != null)
            {
                getObservationContext().newAddNote(matingLocal, assem);
            }

            getObservationContext().stopObserving();
        }

        /// <summary>
        /// Undoes implementRemoveState in reverse: restore the state, update the current state,
        /// then re-add the operation's geometry associations and constraints.
        /// </summary>
        private void implementRestoreState(DesignState state, Restorer stateRestorer)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();
            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();

            // The state must be back in the design before updateCurrentState and
            // addGeometryAssociationAndConstraints run.
            stateRestorer.restore();

            thisSession.updateCurrentState();

            DesignOperation operationLocal = state.getOperationLocal();
            thisSession.addGeometryAssociationAndConstraints(operationLocal);

            thisSession.reapplyViewingParameters(viewingRestorerList);

            getObservationContext().newAddNote(state, design);

            getObservationContext().stopObserving();
        }

        /// <summary>
        /// Only the root session acts on this call. A sub-session returns at once and leaves its
        /// autoRegenerate flag untouched.
        /// </summary>
        private void implementSetAutoRegenerate(bool autoRegenerate)
        {
            DesignSession thisSession = this;
            if (this != getRootSession())
            {
                return;
            }

            if (autoRegenerate)
            {
                // The design is regenerated only when updatePendingSessions reports no
                // attachments.
                bool hasAttachments = thisSession.updatePendingSessions();

                if (!hasAttachments)
                {
                     design.regenerate(this);
                }

                if (dimensionUpdateRequired)
                {
                    // The pending flag is cleared before updateDimensions runs, so each pending
                    // dimension update is consumed once.
                    dimensionUpdateRequired = false;
                    design.updateDimensions();
                }

                // When enabling, the flag is set only after regeneration and the dimension update
                // have finished. Both branches store the same value.
                this.autoRegenerate = autoRegenerate;
            }
            else
            {
                this.autoRegenerate = autoRegenerate;
            }
        }

        /// <summary>
        /// Makes a state current and, only when autoRegenerate is on, applies it with a progress
        /// display and sends a modify note.
        /// </summary>
        private void implementSetCurrentState(DesignState state)
        {
            DesignSession thisSession = this;
            getObservationContext().startObserving();

            Sequence viewingRestorerList = thisSession.unapplyViewingParameters();
            // the store viewingRestorerList needs to be called whe unapplying or applying
            // a state or states and this will reapply viewing for whatever state is
            // current after unapplying the state or states.

            design.setCurrentState(state);
            // With autoRegenerate off, the state becomes current but is never applied, and no
            // modify note is sent.
            if (autoRegenerate)
            {
                if (state == null)
                {
                    // A null state sends a modify note for the design itself, with a null owner.
                    getObservationContext().newModifyNote(design, null);
                }
                else
                {
                    IBusyBodyContextObject busyBodyContext = getBusyBodyContext();
                    try
                    {
                        // Progress starts from the number of states the design must apply to reach
                        // this state. The finally block stops it even if apply throws.
                        BusyBodyManager.delayedStart(busyBodyContext, design.getNumberOfStatesToApply(state)); 
                        state.apply(busyBodyContext);
                    }
                    finally
                    {
                        BusyBodyManager.stop(busyBodyContext);
                    }
                    getObservationContext().newModifyNote(state, design);
                }
                
            }
            
            thisSession.reapplyViewingParameters(viewingRestorerList);

            getObservationContext().stopObserving();
        }

        /// <summary>
        /// Overload that always sends the select note.
        /// </summary>
        private void implementSetCurrentSectionView(DesignSectionView sectionView)
        {
            DesignSession thisSession = this;
            thisSession.implementSetCurrentSectionView(sectionView, true);
        }

        /// <summary>
        /// Clears the previous section view, sets and implements the new one, and sends a select
        /// note only when notify is true.
        /// </summary>
        private void implementSetCurrentSectionView(DesignSectionView sectionView, bool notify)
        {
            DesignSession thisSession = this;
            //-- clear current sectionView
            thisSession.clearCurrentSectionView();

            design.setCurrentSectionView(sectionView);

            thisSession.implementDesignSectionView(sectionView);

            if (notify)
            {
                getObservationContext().newSelectNote(sectionView);
            }
        }

        /// <summary>
        /// Sets the face color and the edge color, then sends one design-level modify note with a
        /// null element.
        /// </summary>
        private void implementSetOperationColors(IDesignOperation operation, int color, int edgeColor)
        {
            operation.setColor(color);
            operation.setEdgeColor(edgeColor);

            getObservationContext().newModifyNote(null, design);
        }

        /// <summary>
        /// Same pattern as the color setter: set the value, then send a design-level modify note.
        /// </summary>
        private void implementSetOperationReflectivity(IDesignOperation operation, int reflectivity)
        {
            operation.setReflectivity(reflectivity);

            getObservationContext().newModifyNote(null, design);
        }

        /// <summary>
        /// Acts only when the workspace's owned design is a DesignAssembly; otherwise the call does
        /// nothing.
        /// </summary>
        private void implementSetInclusionFlexibility(Sequence inclusionList, bool isFlexible)
        {
            Design designLocal = getWorkspaceLocal().getOwnedDesignLocal();
            // The session is marked dirty only for a non-null, non-empty list, and only when it is
            // not already dirty.
            if (designLocal is DesignAssembly)
            {
                //-- only changes will get recorded, so only need to
                //-- mark sessions as dirty if a change occurs
                if ((inclusionList != null) && (!inclusionList.isEmpty()) && (!isDirty()))
                {
                    makeDirty();
                }

                ((DesignAssembly)designLocal).setFlexible(inclusionList, isFlexible);

                //-- evaluate matings so that we can show error marks for those matings with bad result
                ((DesignAssembly)designLocal).evaluateMatings();
            }
        }

        /// <summary>
        /// colorList must hold at least one entry, since only its first value is passed to the
        /// configuration context. Each member then gets its own COLOR modify note.
        /// </summary>
        private void implementSetPreviewMemberColor(Sequence memberList, int[] colorList)
        {
            design.getConfigurationContext().onColorChanging(memberList, colorList[0]);

            for (int i = 0; i < memberList.size(); i++)
            {
                IDesignMember iMember = (IDesignMember)memberList.at(i);
                DesignMember serverMember = (DesignMember)orb.narrow(iMember);
                getObservationContext().newModifyNote(serverMember, design, IEngineeringSession.COLOR);
            }
        }

        /// <summary>
        /// Does the same steps as implementSetCurrentSectionView with notify true.
        /// </summary>
        private void implementSetOldSectionView(DesignSectionView sectionView)
        {
            DesignSession thisSession = this;
            thisSession.clearCurrentSectionView();

            design.setCurrentSectionView(sectionView);

            thisSession.implementDesignSectionView(sectionView);

            getObservationContext().newSelectNote(sectionView);
        }

        /// <summary>
        /// Sets the fixed flag. In an assembly it then refreshes member constraints and
        /// re-evaluates matings when needed; the modify note is sent in every case.
        /// </summary>
        private void implementFixInclusion(DesignInclusion inclusion, bool isFixed)
        {
            inclusion.setFixed(isFixed);

            if (design is DesignAssembly)
            {
                DesignAssembly assem = (DesignAssembly)design;

                // Constraints are refreshed with null arguments and false before any mating
                // evaluation.
                assem.refreshMemberConstraints(null, null, false);

                //--evaluate matings if this inclusion is fixed, else only if some mating has errors
                if (isFixed)
                {
                    assem.evaluateMatings();
                }
                else
                {
                    // For an unfixed inclusion, the matings are scanned and the scan stops at the
                    // first one with errors. With three matings where the second has errors, the
                    // loop ends after two checks and evaluateMatings runs once.
                    bool matingErrors = false;
                    Sequence matings = assem.getMatings();
                    ForwardIterator it = matings.start();
                    while (!it.atEnd())
                    {
                        Mating mating = (Mating)it.nextElement();
                        if (mating.hasErrors())
                        {
                            matingErrors = true;
                            break;
                        }
                    }
                    if (matingErrors)
                    {
                        assem.evaluateMatings();
                    }
                }
            }

            getObservationContext().newModifyNote(inclusion, design);
        }

        /// <summary>Transform members implementation</summary>	
        private void implementTransformMember(DesignMember member, TransformXYZ transform,
                                          int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool updateMemberOnly, bool resetContext, bool useMinimumMove, bool createNote)
         {
            // Overload that passes retainSelection false, so a note, if sent, uses TRANSFORM.
            DesignSession thisSession = this;
            thisSession.implementTransformMember(member, transform, transformFlag, figure, rotationAxis, updateMemberOnly, resetContext, useMinimumMove, createNote, false);
        }

        private void implementTransformMember(DesignMember member, TransformXYZ transform,
                                    int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool updateMemberOnly,
                                    bool resetContext, bool useMinimumMove, bool createNote, bool retainSelection)
        {
            DesignSession thisSession = this;
            // While the assembly regenerates, the call returns without any change or note.
            DesignAssembly serverAssembly = (DesignAssembly)getWorkspace().getOwnedDesign();
            if (serverAssembly.isRegenerating())
            {
                return;
            }

            IReferenceSetXYZ referenceSet = null;
            Sequence viewingRestorerList = null;
            bool madechange = false;

            // Clears the obsolete flag so that getObselete below reflects only what happened
            // during this call.
            serverAssembly.setObselete(false);

            //--added this to support large inclusions
            DesignInclusion inclusion = member.getInclusionLocal();
            // A member of a pattern inclusion is moved through the pattern's seed inclusion on the
            // locked path.
            if (inclusion.isPatternInclusion())
            {
                inclusion = (DesignInclusion)inclusion.getOwningPattern().getPatternSeed().getSeedInclusion();
            }

            // With updateMemberOnly, viewing is left alone and referenceSet stays null. The
            // branches below test updateMemberOnly first, so they never read referenceSet in that
            // case.
            if (!updateMemberOnly)
            {
                viewingRestorerList = thisSession.unapplyViewingParameters();

                referenceSet = member.getReferenceSet();
            }

            // Set only on the direct-apply paths. A direct apply does not by itself trigger
            // regeneration below.
            bool onlyTranslated = false;
            if (member.isUnlocked())
            {
                // An unlocked member takes the transform on the member itself when only the member
                // is updated or its reference set is unconstrained.
                if (updateMemberOnly || !referenceSet.isConstrained())
                {
                    if (transform.hasErrors())
                    {
                        // A transform flagged with errors is replaced by its orthogonal form
                        // before it is applied.
                        transform = transform.makeOrthogonal();
                    }
                    member.applyTransform(transform);
                    madechange = true;
                    onlyTranslated = true;
                }
                else if (referenceSet.isFixed() == false)
                {
                    // A constrained, non-fixed member is dragged through its constraints. A
                    // constrained fixed member is not moved at all, and madechange stays false.
                    thisSession.dragConstrainedMember(member, transform, transformFlag, figure,
                                            rotationAxis, resetContext, useMinimumMove);
                    madechange = true;
                }
            }
            else
            {
                // A locked member is moved directly, through its inclusion, only when it is
                // unconstrained and neither depends on, nor is depended on by, another member.
                if (updateMemberOnly || (!referenceSet.isConstrained()
                                         && (!serverAssembly.isMemberDependent(member)
                                             && !serverAssembly.isDependentOnMember(member))))
                {
                    if (transform.hasErrors())
                    {
                        transform = transform.makeOrthogonal();
                    }

                    inclusion.applyTransform(transform);
                    madechange = true;
                    onlyTranslated = true;
                }
                else if (referenceSet.isFixed() == false)
                {
                    thisSession.dragConstrainedMember(member, transform, transformFlag, figure,
                                            rotationAxis, resetContext, useMinimumMove);
                    madechange = true;
                }
            }

            bool isObselete = serverAssembly.getObselete();
            // Regeneration is considered after a drag, or when the assembly became obsolete. It
            // happens only with autoRegenerate on and either resetContext or obsolete. A drag with
            // resetContext false and a non-obsolete assembly does not regenerate.
            if ((!onlyTranslated && madechange) || isObselete)
            {
                if (autoRegenerate)
                {
                    // Perform a regenerate here, if needed, before executing 'Track Here'
                    if (resetContext || isObselete)
                    {
                        design.regenerate(this);
                    }
                }
            }

            if (!updateMemberOnly)
            {
                thisSession.reapplyViewingParameters(viewingRestorerList);
            }

            // A select note is sent only when something moved and createNote is set.
            // retainSelection picks the note kind.
            if (madechange)
            {
                if (createNote)
                {
                    if (retainSelection)
                    {
                        getObservationContext().newSelectNote(member, IEngineeringSession.TRANSFORM_RETAIN_SELECTION);
                    }
                    else
                    {
                        getObservationContext().newSelectNote(member, IEngineeringSession.TRANSFORM);
                    }
                }
            }
        }



        // these invokers are virtual so derived classes can easily intercept them.
        // These did not used to be virtual, but we found that at least one external
        // driver class wanted to call the invoker with the extra relativeTransform
        // parameter and needed to override this method.
        public virtual bool implementTransformMembers(Sequence members, bool moveToPoint,
                                  TransformXYZ transform, PointXYZ point, PointXYZ direction, 
                                  int transformFlag, IReferenceFigureXYZ figure, AxisXYZ rotationAxis, bool updateMemberOnly, bool relativeTransform, 
                                  bool useMinimumMove, bool firstTime, bool createNote, bool[] needsRegeneration)
        {
            // needsRegeneration is an output array. Its first element is cleared here, so callers
            // must pass an array with at least one element.
            DesignSession thisSession = this;
            needsRegeneration[0] = false;
            bool relToSettingsToUse = false;
            com.fenvovio.jgl.Array dragList = new com.fenvovio.jgl.Array();
            DesignMember member = null;
            DesignAssembly serverAssembly = (DesignAssembly)getWorkspace().getOwnedDesign();
            // During regeneration, nothing moves and false is returned.
            if (serverAssembly.isRegenerating())
            {
                return false;
            }

            Sequence viewingRestorerList = null;
            bool madechange = false;
            bool hasReqdinclusion = false;
            bool hasbrep = false;

            serverAssembly.setObselete(false);

            // Relative transforms and first calls both use the relative settings for dragging and
            // for the regeneration test.
            relToSettingsToUse = relativeTransform || firstTime;

            if (!updateMemberOnly)
            {
                viewingRestorerList = thisSession.unapplyViewingParameters();
            }

            ForwardIterator it = members.start();
            while (!it.atEnd())
            {
                member = (DesignMember)it.nextElement();
                IReferenceSetXYZ referenceSet = member.getReferenceSet();
                DesignInclusion inclusion = member.getInclusionLocal();
                if (inclusion.isPatternInclusion())
                {
                    inclusion = (DesignInclusion)inclusion.getOwningPattern().getPatternSeed().getSeedInclusion();
                }

                // hasbrep records whether any processed inclusion holds an assembly with
                // inter-design relations. It is set before the dependency skip, and it picks the
                // note kind at the end.
                IDesign included = inclusion.getIncludedDesign();
                if (included is IDesignAssembly && ((IDesignAssembly)included).hasInterDesignRelations())
                {
                    hasbrep = true;
                }
                
                // Dependent members are skipped completely: they are neither applied nor dragged.
                if (serverAssembly.isMemberDependent(member))
                {
                    continue;
                }

                if (member.isUnlocked())
                {
                    if (updateMemberOnly || !referenceSet.isConstrained())
                    {
                        if (transform.hasErrors())
                        {
                            transform = transform.makeOrthogonal();
                        }
                        // Every directly moved member receives the same transform. Once it has
                        // been made orthogonal, later members get the orthogonal version.
                        member.applyTransform(transform);
                        madechange = true;
                        hasReqdinclusion = true;
                    }
                    else if (referenceSet.isFixed() == false)
                    {
                        // Constrained, non-fixed members are collected and dragged together after
                        // the loop, not one at a time.
                        dragList.add(member);
                    }
                }
                else
                {
                    if (updateMemberOnly || (!referenceSet.isConstrained()
                                             && (!serverAssembly.isMemberDependent(member)
                                                 && !serverAssembly.isDependentOnMember(member))))
                    {
                        if (transform.hasErrors())
                        {
                            transform = transform.makeOrthogonal();
                        }
                        inclusion.applyTransform(transform);
                        madechange = true;
                        hasReqdinclusion = true;
                    }
                    else if (referenceSet.isFixed() == false)
                    {
                        dragList.add(member);
                    }
                }
            }

            if (dragList.size() > 0)
            {
                if (moveToPoint)
                {
                    // When dragging to a ray, earlier direct moves no longer count as direct.
                    // madechange is replaced by the drag result.
                    hasReqdinclusion = false;
                    madechange = thisSession.dragConstrainedMembersToRay(dragList, transform, point, direction,
                                                               firstTime, useMinimumMove);
                }
                else
                {
                    // madechange is overwritten by the result of the group drag.
                    madechange = thisSession.dragConstrainedMembers(dragList, transform, transformFlag,
                                                      figure, rotationAxis, relToSettingsToUse, useMinimumMove);
                }
            }
           
            bool isObselete = serverAssembly.getObselete();
            // Rather than regenerating, this sets needsRegeneration[0] for the caller. For
            // example, with no direct moves, a successful drag, autoRegenerate on and firstTime
            // true, it becomes true.
            if ((!hasReqdinclusion && madechange) || isObselete)
            {
                if (autoRegenerate)
                {
                    // Perform a regenerate here, if needed, before executing 'Track Here'
                    if (relToSettingsToUse || isObselete)
                    {
                        needsRegeneration[0] = true;
                    }
                }
            }

            if (!updateMemberOnly)
            {
                thisSession.reapplyViewingParameters(viewingRestorerList);
            }

            if (madechange)
            {
                if (createNote)
                {
                    if (!members.isEmpty())
                    {
                        // The note names the first member of the input. It uses
                        // TRANSFORM_RETAIN_SELECTION unless some inclusion held inter-design
                        // relations.
                        getObservationContext().newSelectNote(members.front(), !hasbrep ? IEngineeringSession.TRANSFORM_RETAIN_SELECTION : IEngineeringSession.TRANSFORM);
                    }
                }
            }

            // True when anything moved, either directly or by dragging.
            return madechange;
        }

        /// <summary>
        /// Overload that passes false as the fourth argument.
        /// </summary>
        private void implementSetMemberTransform(DesignMember member,
                                                 TransformXYZ transform, bool updateMemberOnly)
        {
            DesignSession thisSession = this;
            thisSession.implementSetMemberTransform(member, transform, updateMemberOnly, false);
        }

    }
}
