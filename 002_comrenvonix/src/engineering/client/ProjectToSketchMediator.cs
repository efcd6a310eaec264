/*
 * Keeps a filtered list of selected entities that can be projected onto the sketch plane, and on
 * commit turns each of them into sketch primitives inside one change transaction. onActivate
 * creates that list, registers an EntitySelectionObserver with the context and replays the current
 * selection through it. Each selection update runs processSelections, which rebuilds the list and
 * clears the remember-association flag when a selected topology is sectioned. commitPendingChanges
 * expands faces into their edges, converts other entities directly, then connects disjoint ends
 * among the new primitives. onDeactivate unregisters the observer and sets the list to null, so
 * canCommit and commitPendingChanges rely on the mediator being active.
 */
namespace com.renvonix.engineering.client {
    
    
    /**
     * Mediator for creating sketch entities by projecting part, assembly, work 
     * point or work axis entities onto the sketch plane.
     */
    public class ProjectToSketchMediator : BlockDefinitionMediator {
        
        /// <summary>
        /// This is the same context passed to the base; processSelections and the nested observer
        /// read it through this field instead of getContext().
        /// </summary>
        private BlockDefinitionContext context;
        
        private bool displayFigure;
        
        private bool rememberAssociation;
        
        /// <summary>
        /// Holds the entities accepted by processSelections. It is created in onActivate, cleared
        /// on every selection update and set to null in onDeactivate.
        /// </summary>
        private com.fenvovio.jgl.Sequence entities;
        
        private com.renvonix.utils.SelectionObserver selectionObserver;
        
        public ProjectToSketchMediator(BlockDefinitionContext context) : 
                base(context) {
            displayFigure = true;
            rememberAssociation = false;
            // The observer keeps a back reference to this mediator and is registered with the
            // context only between onActivate and onDeactivate.
            selectionObserver = new EntitySelectionObserver(this);
            this.context = context;
        }
        
        /**
         * @return true if projection can be committed
         */
        public override bool canCommit() {
            // Relies on entities having been created by onActivate.
            return (this.entities.isEmpty() == false);
        }
        
        /**
         * 
         * @return true if it the mediator is able to remember the entity selected
         */
        public virtual bool canRememberAssociation() {
            // Returns false as soon as any selected topology instance has a sectioned topology.
            // Axes, points and an empty list give true; for example, a work point plus a face
            // whose topology is sectioned gives false.
            java.util.Enumeration listEntities = this.entities.elements();
            while (listEntities.hasMoreElements()) {
                object selectedEntity = listEntities.nextElement();
                if ((selectedEntity is com.renvonix.design.client.TopologyInstance)) {
                    com.renvonix.design.client.TopologyInstance selectedTopology = ((com.renvonix.design.client.TopologyInstance)(selectedEntity));
                    if (selectedTopology.getTopology().isSectioned()) {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /**
         * @return display figure flag
         */
        public virtual bool getDisplayFigure() {
            return displayFigure;
        }
        
        /**
         * @return entities in the mediator
         */
        public virtual com.fenvovio.jgl.Sequence getEntities() {
            return entities;
        }
        
        /**
         * @return remember association flag
         */
        public virtual bool getRememberAssociation() {
            return rememberAssociation;
        }
        
        /**
         * Set display figure.
         * 
         * @param displayFigure
         */
        public virtual void setDisplayFigure(bool displayFigure) {
            this.displayFigure = displayFigure;
            noteChanges();
        }
        
        /**
         * Set remember association.
         * 
         * @param rememberAssociation
         */
        public virtual void setRememberAssociation(bool rememberAssociation) {
            this.rememberAssociation = rememberAssociation;
            noteChanges();
        }
        
        public override void commitPendingChanges() {
            ProjectToSketchMediator pojectToSketchMediator = this;
            IBlockDefinitionSession definition = this.getContext().getSession();
            // Gathers every primitive created by this commit, so connectDisjointEnds receives
            // exactly the new geometry from faces and from single entities.
            com.fenvovio.jgl.Sequence changedEntities = new com.fenvovio.jgl.Array();
            // All primitives are created inside this one transaction, which is closed only after
            // their ends have been connected.
            definition.openChangeTransaction();
            com.fenvovio.jgl.ForwardIterator it = entities.start();
            while (!(it.atEnd())) {
                object selectedEntity = it.nextElement();
                // A face becomes one primitive per edge through getPrimitivesForFace; a null
                // result means no edge produced a primitive, and nothing is added.
                if ((selectedEntity is com.renvonix.design.client.FaceInstance)) {
                    com.fenvovio.jgl.Sequence changedEdges = pojectToSketchMediator.getPrimitivesForFace(((com.renvonix.design.client.FaceInstance)selectedEntity), displayFigure, rememberAssociation);
                    if ((changedEdges != null)) {
                        com.fenvovio.jgl.ForwardIterator itChangedEdges = changedEdges.start();
                        while (!(itChangedEdges.atEnd())) {
                            changedEntities.add(itChangedEdges.nextElement());
                        }
                    }
                }
                else {
                    // Non-face entities are converted one to one, and a null primitive is skipped.
                    IBlockPrimitive changedEdge = this.getContext().newPrimitiveForObject(selectedEntity, displayFigure, rememberAssociation, false);
                    if ((changedEdge != null)) {
                        changedEntities.add(changedEdge);
                    }
                }
            }
            // Runs before the transaction closes, so joining the ends is part of the same change
            // as creating the primitives.
            definition.connectDisjointEnds(changedEntities);
            definition.closeChangeTransaction();
        }
        
        public override void onActivate() {
            // The list must exist before the observer replays the selection, because
            // processSelections clears it and then fills it.
            this.entities = new com.fenvovio.jgl.Array();
            base.onActivate();
            this.getContext().addCurrentSelectionObserver(selectionObserver);
            com.renvonix.utils.Selection selection = this.getContext().getPrimitiveSelection();
            // Resets the observer against the current primitive selection and then fires one
            // update, so entities already selected when the tool opens are processed straight
            // away.
            selectionObserver.reset(selection);
            selectionObserver.updateSelectionObserver(selection, null);
        }
        
        public override void onDeactivate() {
            // Unregistering before the list is nulled stops later selection updates from reaching
            // processSelections with no list to fill.
            this.getContext().removeCurrentSelectionObserver(selectionObserver);
            this.entities = null;
            // Both flags return to their constructor defaults, so the next activation starts from
            // the same state.
            this.displayFigure = true;
            this.rememberAssociation = false;
            base.onDeactivate();
        }
        
        /**
         * Method to get the translated primitives for all the edges of a face
         * 
         * @param face
         * @param display
         * @param rememberAssociation
         * @return sequence containing the primitives or null if there are no edges to add
         */
        private com.fenvovio.jgl.Sequence getPrimitivesForFace(com.renvonix.design.client.FaceInstance face, bool display, bool rememberAssociation) {
            // Set once any edge yields a primitive. It separates a face with no convertible edges,
            // which returns null, from a non-empty sequence.
            bool memberFound = false;
            com.fenvovio.jgl.Sequence primitiveEdges = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator it = face.getEdges().start();
            while (!(it.atEnd())) {
                object selectedEdge = it.nextElement();
                // Anything in the face's edge list that is not an edge instance is skipped.
                if ((selectedEdge is com.renvonix.design.client.EdgeInstance)) {
                    IBlockPrimitive changedEdge = this.getContext().newPrimitiveForObject(((com.renvonix.design.client.EdgeInstance)selectedEdge), display, rememberAssociation, false);
                    if ((changedEdge != null)) {
                        primitiveEdges.add(changedEdge);
                        memberFound = true;
                    }
                }
            }
            return (memberFound) ? primitiveEdges : null;
        }
        
        /// <summary>
        /// Rebuilds entities from scratch on every selection change. A selected topology, axis or
        /// point is kept only when it maps to a design entity that isProjectionToSketchValid
        /// accepts for its member.
        /// </summary>
        private void processSelections(com.fenvovio.jgl.Sequence selectedEntities) {
            com.renvonix.design.IDesignSketchSession session = ((com.renvonix.design.IDesignSketchSession)(context.getSession()));
            this.entities.clear();
            java.util.Enumeration it = selectedEntities.elements();
            while (it.hasMoreElements()) {
                com.renvonix.net.IRemote validPart = null;
                com.renvonix.net.IRemote validEntity = null;
                object selectedEntity = it.nextElement();
                if ((selectedEntity is com.renvonix.design.client.TopologyInstance)) {
                    validPart = ((com.renvonix.design.client.TopologyInstance)(selectedEntity)).getMember();
                    validEntity = ((com.renvonix.design.client.TopologyInstance)(selectedEntity)).getTopology();
                }
                else if ((selectedEntity is com.renvonix.design.client.AxisInstance)) {
                    com.renvonix.design.client.AxisInstance selectedAxis = ((com.renvonix.design.client.AxisInstance)(selectedEntity));
                    com.renvonix.design.IDesignReferenceGeometry selectedAxisRef = selectedAxis.getDesignReferenceGeometry();
                    IBlockDefinition definition = session.getDefinition();
                    IBlockDefinitionOwner definitionOwner = definition.getOwner();
                    // When the definition is owned by a sketch, an axis whose reference geometry
                    // depends on that sketch is rejected. With no owner the axis is accepted, and
                    // any other owner type leaves validEntity null, so the axis is dropped.
                    if ((definitionOwner is com.renvonix.design.IDesignSketch)) {
                        if ((selectedAxisRef.dependsOnSketch(((com.renvonix.design.IDesignSketch)(definitionOwner))) == false)) {
                            validPart = ((com.renvonix.design.client.AxisInstance)(selectedEntity)).getMember();
                            validEntity = ((com.renvonix.design.client.AxisInstance)(selectedEntity)).getDesignAxis();
                        }
                    }
                    else if ((definitionOwner == null)) {
                        validPart = ((com.renvonix.design.client.AxisInstance)(selectedEntity)).getMember();
                        validEntity = ((com.renvonix.design.client.AxisInstance)(selectedEntity)).getDesignAxis();
                    }
                }
                else if ((selectedEntity is com.renvonix.design.client.PointInstance)) {
                    validPart = ((com.renvonix.design.client.PointInstance)(selectedEntity)).getMember();
                    validEntity = ((com.renvonix.design.client.PointInstance)(selectedEntity)).getDesignPoint();
                }
                // Entities of any other type also leave validEntity null and are dropped before
                // the session check.
                if (((validEntity != null) 
                            && session.isProjectionToSketchValid(validPart, validEntity, false))) {
                    this.entities.add(selectedEntity);
                }
            }
            // The flag is cleared when the new selection contains a sectioned topology; it is not
            // set back to true when that topology is deselected.
            if ((this.canRememberAssociation() == false)) {
                this.rememberAssociation = false;
            }
        }
        
        public class EntitySelectionObserver : com.renvonix.utils.SelectionObserver {
            
            private ProjectToSketchMediator mediator;
            
            /// <summary>
            /// Ignores the selection passed in and reads the context's current selected elements,
            /// processes them, then notes changes with that same sequence.
            /// </summary>
            public override void updateSelectionObserver(com.renvonix.utils.Selection selection, object argument) {
                com.fenvovio.jgl.Sequence selectedEntities = this.mediator.context.getCurrentSelectedElements();
                this.mediator.processSelections(selectedEntities);
                this.mediator.noteChanges(selectedEntities);
            }
            
            public EntitySelectionObserver(ProjectToSketchMediator mediator) {
                this.mediator = mediator;
            }
        }
    }
}
