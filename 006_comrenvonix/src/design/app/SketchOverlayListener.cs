/*
 * Runs the pick-a-sketch-plane stage of sketching. While active, it watches the current selection
 * and filters what can be picked, accepting only planes, planar faces and existing sketches; once
 * one is accepted it stops watching and executes the active sketch command. The same rollover
 * statuses drive both the hover feedback and the acceptance test, so the two always agree. The
 * validPlaneFound and sketchCommitted flags carry state between selection events, and the
 * mediator's sketching flag is shared with the overlay page, which enables its buttons from it.
 */
namespace com.renvonix.design.app
{
    using System;
    using com.renvonix.design.client;
    using com.renvonix.design.ui;
    using com.renvonix.engineering.app;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.wfc.ui;
    using com.ms.wfc.core;

    public class SketchOverlayListener : DesignListener
    {
        /// <summary>
        /// Creates only the statuses, observer and filter; mediator, command and editor stay unset
        /// and activate is not called here.
        /// </summary>
        public SketchOverlayListener(DesignSceneViewer viewer) : base(viewer, "ACTION_DesignZoomListener")
        {
            planeSelectionObserver = new PlaneSelectionObserver(this);
            // Each status pairs a status-bar hint with a cursor hint (the valid one has none);
            // isSelectionValid compares against STATUS_VALID_SELECTION by reference, so these
            // instances must not be recreated elsewhere.
            STATUS_NOT_VALID_SELECTION = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_INVALIDSELECTION"), LString.getLocalizedString("CURSORHINT_SKETCH_INVALIDSELECTION"));
            STATUS_NON_PLANAR_FACE = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_NONPLANARFACE"), LString.getLocalizedString("CURSORHINT_SKETCH_NONPLANARFACE"));
            STATUS_VALID_SELECTION = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_VALIDSELECTION"), null);
            STATUS_NULL_SELECTION = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_NULLSELECTION"), LString.getLocalizedString("CURSORHINT_SKETCH_NULLSELECTION"));
            validPlaneFound = false;
            sketchCommitted = false;
            sketchPlaneSelectionFilter = new SketchPlaneSelectionFilter(this);
        }

        /// <summary>
        /// Wires the command and the shared mediator, then activates at once, so onActivate runs
        /// before the constructor returns.
        /// </summary>
        public SketchOverlayListener(DesignSceneViewer viewer, DesignEditor editor, com.renvonix.ui.MenuCommand command) : base(viewer, "ACTION_DesignZoomListener")
        {
            planeSelectionObserver = new PlaneSelectionObserver(this);
            STATUS_NOT_VALID_SELECTION = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_INVALIDSELECTION"), LString.getLocalizedString("CURSORHINT_SKETCH_INVALIDSELECTION"));
            STATUS_NON_PLANAR_FACE = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_NONPLANARFACE"), LString.getLocalizedString("CURSORHINT_SKETCH_NONPLANARFACE"));
            STATUS_VALID_SELECTION = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_VALIDSELECTION"), null);
            STATUS_NULL_SELECTION = new RolloverStatus(LString.getLocalizedString("STATUSHINT_SKETCH_NULLSELECTION"), LString.getLocalizedString("CURSORHINT_SKETCH_NULLSELECTION"));
            validPlaneFound = false;
            sketchCommitted = false;
            sketchPlaneSelectionFilter = new SketchPlaneSelectionFilter(this);
            activeSketchCommand = command;
            this.editor = editor;
            // The mediator must be set before activate(), because onActivate calls setIsSketching
            // on it.
            mediator = getContext().getSketchOverlayMediator();
            validPlaneFound = false;
            activate();
            return ;
        }

        public override void onActivate()
        {
            // Saved so onDeactivate can put the viewer's filter back.
            lastSelectionFilter = getViewer().getSelectionFilter();
            // Not sketching yet, so the overlay keeps Apply, Cancel-stay and Analyze disabled
            // until a plane is accepted.
            mediator.setIsSketching(false);
            base.onActivate();
            getActiveCanvas().enableRemedialRendering(true);
            getContext().addCurrentSelectionObserver(planeSelectionObserver);
            getContext().addSelectionFilterCallback(sketchPlaneSelectionFilter);
            return ;
        }

        public override void onDeactivate()
        {
            // Observer and filter are removed before lastCreatedSketch is selected, so that
            // selection is not routed back into processSelection.
            mediator.deactivate();
            getContext().removeCurrentSelectionObserver(planeSelectionObserver);
            getContext().removeSelectionFilterCallback(sketchPlaneSelectionFilter);
            // lastCreatedSketch stays null if no sketch came back committed while this listener
            // was active.
            getContext().select(lastCreatedSketch);
            getViewer().setSelectionFilter(lastSelectionFilter);
            base.onDeactivate();
            getActiveCanvas().enableRemedialRendering(false);
            return ;
        }

        public override void onSuspend()
        {
            // Suspension only unhooks; the flags are kept and onResume registers both again.
            getContext().removeSelectionFilterCallback(sketchPlaneSelectionFilter);
            getContext().removeCurrentSelectionObserver(planeSelectionObserver);
            base.onSuspend();
            return ;
        }

        public override void onResume()
        {
            // Returning here ends a sketch session: sketchCommitted makes the next selection event
            // drop the sketch or state it carries instead of treating it as a new pick.
            validPlaneFound = false;
            sketchCommitted = true;
            mediator.setIsSketching(false);
            getContext().addCurrentSelectionObserver(planeSelectionObserver);
            getContext().addSelectionFilterCallback(sketchPlaneSelectionFilter);
            base.onResume();
            return ;
        }

        public virtual void startSketching()
        {
            // Only a SketchCommand is run; for any other command the mediator flag stays false and
            // nothing executes.
            if (activeSketchCommand is SketchCommand != false)
            {
                SketchCommand sketchCommand = (SketchCommand)activeSketchCommand;
                mediator.setIsSketching(true);
                sketchCommand.execute(null);
            }
            return ;
        }

        /// <summary>
        /// Same reset as onResume without the base call; it re-adds the observer that
        /// processSelection removed on acceptance.
        /// </summary>
        public virtual void stopSketching()
        {
            validPlaneFound = false;
            sketchCommitted = true;
            mediator.setIsSketching(false);
            getContext().addCurrentSelectionObserver(planeSelectionObserver);
            getContext().addSelectionFilterCallback(sketchPlaneSelectionFilter);
            return ;
        }

        /// <summary>
        /// True only for the valid status, so null, other types and non-planar faces all return
        /// false.
        /// </summary>
        public virtual bool isSelectionValid(Object selectedObject)
        {
            if (selectedObject == null)
            {
                return false;
            }
            if (findRolloverStatus(selectedObject) != STATUS_VALID_SELECTION)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Example: just after a commit the first element is a new IDesignSketch, so it is cleared,
        /// remembered and nulled, and nothing starts; on a later event with a PlaneInstance the
        /// check passes, the observer is removed and sketching starts.
        /// </summary>
        public virtual void processSelection(Selection selection)
        {
            // After a plane is accepted, further events are ignored until stopSketching or
            // onResume clears the flag.
            if (validPlaneFound != false)
            {
                return ;
            }
            Object selectedElement = selection.getFirstSelectedElement();
            if (sketchCommitted != false)
            {
                if (selectedElement is IDesignSketch || selectedElement is IDesignState)
                {
                    selection.clear();
                    if (selectedElement is IDesignSketch)
                    {
                        lastCreatedSketch = (IDesignSketch)selectedElement;
                    }
                    // Nulling keeps the sketch just committed from immediately starting a new
                    // session on itself.
                    selectedElement = null;
                }
                // Only the first event after a commit gets this handling.
                sketchCommitted = false;
            }
            if (isSelectionValid(selectedElement) != false)
            {
                validPlaneFound = true;
                // No more callbacks while sketching; stopSketching or onResume registers the
                // observer again.
                getContext().removeCurrentSelectionObserver(planeSelectionObserver);
                if (selectedElement is IDesignSketch)
                {
                    // Editing an existing sketch first makes the session current at that sketch's
                    // rollback state, unless it already is.
                    IDesignState rollbackState = DesignEditor.getRollbackDesignStateForSketch((IDesignSketch)selectedElement);
                    if (rollbackState.isCurrent() == false)
                    {
                        getContext().getCurrentSession().setCurrentState(rollbackState);
                    }
                }
                startSketching();
            }
            else
            {
                // The filter lets design states through even when invalid, so a state that lands
                // in the selection is cleared here.
                if (selectedElement is IDesignState)
                {
                    selection.clear();
                }
            }
            return ;
        }

        public override Cursor getCurrentCursor()
        {
            return Cursor.ARROW;
        }

        public virtual void setSketchCommitted(bool committed)
        {
            sketchCommitted = committed;
            return ;
        }

        /// <summary>
        /// noteChanges lets mediator observers, such as the overlay's page helper, refresh their
        /// button states.
        /// </summary>
        public virtual void setSketchCommand(com.renvonix.ui.MenuCommand command)
        {
            activeSketchCommand = command;
            mediator.noteChanges();
            return ;
        }

        /// <summary>
        /// Checks run null, then type, then planarity; for example a FaceInstance whose face has no
        /// plane gets the non-planar status, while any PlaneInstance or IDesignSketch is valid.
        /// </summary>
        public override RolloverStatus findRolloverStatus(Object rolledOverObject)
        {
            if (rolledOverObject == null)
            {
                return STATUS_NULL_SELECTION;
            }
            if ((!(rolledOverObject is PlaneInstance)) && (!(rolledOverObject is FaceInstance)) && (!(rolledOverObject is IDesignSketch)))
            {
                return STATUS_NOT_VALID_SELECTION;
            }
            if (rolledOverObject is FaceInstance)
            {
                com.renvonix.topology.IFace face = ((FaceInstance)rolledOverObject).getFace();
                if (face.getPlane() == null)
                {
                    return STATUS_NON_PLANAR_FACE;
                }
            }
            return STATUS_VALID_SELECTION;
        }

        /// <summary>
        /// Has no effect unless the active command is a SketchCommand.
        /// </summary>
        private void setCommandQueryEdit(bool value)
        {
            if (activeSketchCommand is SketchCommand != false)
            {
                SketchCommand sketchCommand = (SketchCommand)activeSketchCommand;
                sketchCommand.setQueryEdit(value);
            }
            return ;
        }

        private readonly RolloverStatus STATUS_NOT_VALID_SELECTION;

        private readonly RolloverStatus STATUS_NON_PLANAR_FACE;

        private readonly RolloverStatus STATUS_VALID_SELECTION;

        private readonly RolloverStatus STATUS_NULL_SELECTION;

        private SelectionObserver planeSelectionObserver;

        private int lastSelectionFilter;

        private DesignEditor editor;

        private bool validPlaneFound;

        private bool sketchCommitted;

        private IDesignSketch lastCreatedSketch;

        private SketchOverlayMediator mediator;

        private com.renvonix.ui.MenuCommand activeSketchCommand;

        private UnaryPredicate sketchPlaneSelectionFilter;

        public class PlaneSelectionObserver : SelectionObserver
        {
            private SketchOverlayListener listener;

            public override void updateSelectionObserver(Selection selection, Object argument)
            {
                // Query edit is switched off before every selection is processed.
                listener.setCommandQueryEdit(false);
                listener.processSelection(selection);
                Console.WriteLine("Something selected");
                return ;
            }

            public PlaneSelectionObserver(SketchOverlayListener listener)
            {
                this.listener = listener;
                return ;
            }
        }

        public class SketchPlaneSelectionFilter : UnaryPredicate
        {
            private SketchOverlayListener listener;

            /// <summary>
            /// Accepts valid objects plus any IDesignState; for example an object of another type
            /// fails both tests and is rejected.
            /// </summary>
            public virtual bool execute(Object selectedObject)
            {
                return ((listener.isSelectionValid(selectedObject) == false) && (!(selectedObject is IDesignState))) ? false : true;
            }

            public SketchPlaneSelectionFilter(SketchOverlayListener listener)
            {
                this.listener = listener;
                return ;
            }
        }
    }

}
