using com.renvonix.design.client;
using com.renvonix.utils;
using System;
using System.ComponentModel;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Handles the canvas interaction with the steps of the currently active Exploded View.
    /// </summary>
    public class AssemblyExplodedViewEditStepsListener : PartInstanceListener
    {
        private SelectionObserver localSelectionObserver;
        private int lastSelectionFilter;
        private AssemblyExplodedViewEditStepsMediator mediator;
        private MediatorObserver helper;
        private com.fenvovio.jgl.Sequence selectedTrailSegments;


        /**
         * Default constructor invokes inherited class constructor then activates.
         * @param editor DesignEditor the editor this class is editing.
         * @param viewer DesignSceneViewer the view being worked with.
         * @param actionTextResourceID String the resource id for the status string.
         * @param inputExplodedView IAssemblyExplodedView The Exploded View we want to use steps from.
         */
        public AssemblyExplodedViewEditStepsListener(DesignEditor editor, 
                                                    com.renvonix.design.ui.DesignSceneViewer viewer, 
                                                    String actionTextResourceID,
                                                    IAssemblyExplodedView inputExplodedView) : base(viewer, actionTextResourceID)
        {
            // The same observer is registered for current selection and rollover in onActivate.
            // Only the selection registration is removed in onDeactivate.
            localSelectionObserver = new AnonymousClass_SelectionObserver(this);

            // Starts empty; the segments of a multi-select click are collected here.
            selectedTrailSegments = new com.fenvovio.jgl.Array();

            mediator = viewer.getContext().getExplodedViewEditStepsMediator();

            // Finally, kick us into gear.
            activate();
        }

        /**
         * When we activate, we need to start displaying the exploded view on the canvas
         * and record the "last" settings, so we can reset when we are done with the steps.
         *
         */
        public override void onActivate()
        {
            base.onActivate();
            // Save the filter before changing it, because onDeactivate restores exactly this
            // value. Calling onActivate twice without a deactivate would save 2052 and later
            // restore it.
            this.lastSelectionFilter = this.getViewer().getSelectionFilter();

            // Reset the viewer so we get rolled over events when we move over geometry
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.design.ui.DesignSceneViewer.trailSegmentSponsor);
            // Only this listener's selection filter is active while it runs; onDeactivate puts
            // back the value saved just above.
            getViewer().setSelectionFilter(2052);

            getContext().addCurrentSelectionObserver(localSelectionObserver);
            getContext().addRolloverObserver(localSelectionObserver);

            // Let's use the mediator helper so we reset resources other user interface things are finished.
            helper = new AnonymousClass_MediatorObserver(this, mediator);

        }
        /**
         * When we deactivate, we need to remove our selections and reset the user interface.
         *
         */
        public override void onDeactivate()
        {
            getContext().removeCurrentSelectionObserver(localSelectionObserver);
            // mediator is used here without a null check, while the next check allows for null. A
            // null mediator would fail here first.
            mediator.deleteObserver(helper);

            // The mediator is only cancelled while it is still active. A mediator that already
            // finished is left as it is.
            if (null != this.mediator && (this.mediator.isActive()))
            {
                this.mediator.cancel();
            }

            // Set the viewer back so we don't get rollover messages.
            getViewer().getRolloverHelper().removeCursorSponsor(com.renvonix.design.ui.DesignSceneViewer.trailSegmentSponsor);

            // This restore runs after the rollover sponsor is removed and before
            // base.onDeactivate, so the base class sees the settings from before activation.
            getViewer().setSelectionFilter(this.lastSelectionFilter);

            base.onDeactivate();
        }
        /// <summary>
        /// Handle a click on the canvas for this listener.
        /// </summary>
        /// <param name="currentX">The horizontal coordinate of the mouse.</param>
        /// <param name="currentY">The vertical coordinate of the mouse.</param>
        public override void executeClickCommand(int currentX, int currentY)
        {
            // Make sure we know how to listen on multi-selects.  Unfortunately, this
            // couples us to be aware of how the command mediators work.
            if (this.mediator != null && this.mediator.isActive())
            {
                // Shift state is read on every click, so each click on its own decides whether it
                // adds to the selection or replaces it.
                this.mediator.setIsMultiSelectingFromCanvas(isShifting());
            }

            // The mediator must have its multi-select flag before the base click handling, which
            // presumably passes the selection on to the mediator.
            base.executeClickCommand(currentX, currentY);
        }
        /**
		* This listener has special treatment with rollover.
		* In order to rollover all the segments in an exploded view, we need to be explosive.
		* @param currentX the horizontal coordinate of the mouse.
		* @param currentY the vertical coordinate of the mouse.
		*/
        public override void updateMoveLocation(int currentX, int currentY)
        {
            // The base call comes first so getRollover returns the object under the new cursor
            // position, not the one from before.
            base.updateMoveLocation(currentX, currentY);
            Object r = getContext().getRollover();
            if (r is ITrailSegment)
            {
                // Every segment of the path that owns the hovered segment is highlighted, not just
                // the one under the cursor.
                com.fenvovio.jgl.Sequence trailSegments = ((ITrailSegment)r).getRemoteParent().getSegments();
                // With a single segment, the rollover from the base call already covers the whole
                // path, so rolloverAll is only needed when there are two or more.
                if (trailSegments.size() > 1)
                {
                    getContext().rolloverAll(trailSegments);
                }
            }
        }

        /// <summary>
        /// Updates the drag location for the given coordinates.
        /// </summary>
        /// <param name="currentX">current x</param>
        /// <param name="currentY">current y</param>
        public override void updateDragLocation(int currentX, int currentY)
        {
        }
        
        public virtual void updateTriad(Object selection)
        {
        }

        public class AnonymousClass_SelectionObserver : SelectionObserver
		{
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AssemblyExplodedViewEditStepsListener enclosingInstance;

			/// <param name="selection"> selection </param>
			public override void  updateSelectionObserver(Selection selection, Object argument)
			{


			}
            public AnonymousClass_SelectionObserver(AssemblyExplodedViewEditStepsListener enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
		}
        public class AnonymousClass_MediatorObserver : MediatorObserver
        {
            public override void updateMediatorObserver(Mediator source, Object argument)
            {
                // Any mediator notification that finds it no longer active sends the viewer back
                // to its default listener. This is how finishing or cancelling the steps ends this
                // mode.
                if (!enclosingInstance.mediator.isActive())
                {
                    enclosingInstance.activateDefault();
                }
            }
            /// <summary>
            /// The mediator passed in is the one the observer is attached to; its updates arrive
            /// through updateMediatorObserver.
            /// </summary>
            public AnonymousClass_MediatorObserver(AssemblyExplodedViewEditStepsListener enclosingInstance, Mediator dummy0): base(dummy0)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(AssemblyExplodedViewEditStepsListener enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            private AssemblyExplodedViewEditStepsListener enclosingInstance;
            public AssemblyExplodedViewEditStepsListener Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }

            }


        }
    }
}
