/*
 * Drives a drag-to-mate interaction in the design scene viewer. When the user drags a mating
 * instance whose reference set is neither constrained nor fixed, an inference mediator infers
 * constraints against the mating instance under the pointer and previews them while the drag
 * continues. setDragMembers picks the dragged instance and startDragging begins inferring,
 * overriding highlight colours and suppressing error alerts. updateDragLocation re-infers on each
 * move, and stopDragging or cancelDragging restores what was overridden. Outside a drag, selection
 * changes go to checkValidSelection, which previews from one or two selected instances or commits
 * when more are selected, while MatingMediatorObserver relays mediator changes back into the
 * selection and the quick constraints page.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.client;
using com.renvonix.geometry;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.constraint;
using System.ComponentModel;
using com.renvonix.server;
using com.renvonix.executive;
using com.ms.wfc.ui;
using obj = System.Object;
using obejct2jgl = com.fenvovio.jgl;
namespace com.renvonix.design.app
{
    /// <summary>
    /// Subclasses only decide, through isInferencingEnabled, whether dragging infers matings. All
    /// drag, selection and page behaviour is inherited from here.
    /// </summary>
    public abstract class MateInferenceListener : PartInstanceListener
    {
        
        [JavaFlags(4)]
        public EditMatingMediator mediator;
        
        /// <summary>
        /// Does the inferring and previewing between the first and second mating instances. helper
        /// observes it while the listener is active.
        /// </summary>
        private InferMatingsMediator inferenceMediator;
        
        /// <summary>
        /// The dragged or first selected instance, set by setDragMembers, checkValidSelection and
        /// the mediator observer. It is re-resolved from firstObjectProxy after each drag move
        /// while a proxy exists.
        /// </summary>
        private object firstMatingInstance;
        
        /// <summary>
        /// Instance under the pointer during a drag, or the second of two selected instances.
        /// </summary>
        private object secondMatingInstance;

        /// <summary>
        /// The first object under the pointer that a mate can take (a mating instance) and that is
        /// not of the excluded inclusion (the part being dragged); null when there is none.
        /// </summary>
        private object pickFirstValidObject(int currentX, int currentY, IDesignInclusion excludedInclusion)
        {
            // Every scene object hit at the pointer; a null result yields no second object, so
            // inference then runs against null.
            com.fenvovio.jgl.Container found = getSceneBuilder().findObjectsAtLocation(currentX, currentY);
            if (found == null)
                return null;
            for (com.fenvovio.jgl.ForwardIterator it = found.start(); !it.atEnd(); it.advance())
            {
                MatingInstance candidate = it.get() as MatingInstance;
                if (candidate == null)
                    continue;
                IDesignMember member = candidate.getMember();
                // Kept when there is nothing to exclude or no member to compare; otherwise
                // instances on the dragged inclusion are skipped so the dragged part is never its
                // own mate target.
                if (excludedInclusion == null || member == null || member.getInclusion() != excludedInclusion)
                    return candidate;
            }
            return null;
        }
        
        /// <summary>
        /// Highlight colour saved by startInfering and put back by stopInfering.
        /// </summary>
        private int previousHighlightColor;
        
        /// <summary>
        /// Rollover colour saved by startInfering and put back by stopInfering.
        /// </summary>
        private int previousRolloverColor;
        
        /// <summary>
        /// True from startInfering until stopInfering. While set, useMinimumMove is forced on,
        /// checkValidSelection does nothing, and the mediator observer skips editMatings and
        /// updatePage.
        /// </summary>
        private bool isInfering;
        
        /// <summary>
        /// Created in onActivate and detached from the inference mediator in onDeactivate.
        /// </summary>
        private MediatorObserver helper;
        
        /// <summary>
        /// Recreated whenever it is null or closed; dropped after onDeactivate closes it.
        /// </summary>
        private QuickConstraintsPage page;
        
        /// <summary>
        /// Mirrors the profile option "Persist Constraint Dialog". It starts false, so the first
        /// sync with the default of true creates a page.
        /// </summary>
        private bool persistPage;
        
        /// <summary>
        /// Session proxy for the dragged member's target, made only when mating regenerates the
        /// design, so the dragged instance can be found again after each move. stopInfering clears
        /// it.
        /// </summary>
        private object firstObjectProxy;
        
        /// <summary>
        /// The alert-on-errors option as it was when inference started, restored by stopInfering.
        /// </summary>
        private bool alertUser;
        
        /// <summary>
        /// Set while updatePreview changes the selection, so checkValidSelection ignores the
        /// notifications that those changes cause.
        /// </summary>
        private bool isUpdatingPreview;
        
        /// <summary>
        /// Last sequence delivered by the mediator observer; a selected mating found in it is
        /// removed once and the preview refreshed.
        /// </summary>
        private obejct2jgl.Sequence committedMatings;
        
        private SelectionObserver targetChecker;
        
        private java.util.Observer profileObserver;

        /// <summary>
        /// Sets up only the two observers. It leaves both mediators unset and does not call
        /// activate.
        /// </summary>
        public MateInferenceListener(DesignSceneViewer viewer, String actionTextResourceID)
            : base(viewer, actionTextResourceID)
        {
            secondMatingInstance = null;
            isInfering = false;
            persistPage = false;
            firstObjectProxy = null;
            alertUser = true;
            isUpdatingPreview = false;
            targetChecker = new MateInferenceListener.SelectionChecker(this);
            profileObserver = new MateInferenceListener.ProfileOptionsObserver(this);
        }

        /// <summary>
        /// Wires the editing mediator to a new inference mediator built on the current context, and
        /// calls activate only after both are assigned.
        /// </summary>
        public MateInferenceListener(DesignSceneViewer viewer, EditMatingMediator mediator)
            : base(viewer, "ACTION_MateDesignsListener")
        {
            secondMatingInstance = null;
            isInfering = false;
            persistPage = false;
            firstObjectProxy = null;
            alertUser = true;
            isUpdatingPreview = false;
            targetChecker = new MateInferenceListener.SelectionChecker(this);
            profileObserver = new MateInferenceListener.ProfileOptionsObserver(this);
            this.mediator = mediator;
            inferenceMediator = new InferMatingsMediator(getContext());
            mediator.setPreviewMediator(inferenceMediator);
            activate();
        }

        public virtual void updatePage() 
        {
            // A page is only ever created while the editing mediator is active.
            if (mediator.isActive())
            {
                if (page == null || page.isPageClosed())
                {
                    page = new QuickConstraintsPage((DesignEditor)getViewer().getBrowser(), persistPage);
                }
            }
            // Any page that is still open is refreshed at the pointer position, even when the
            // mediator is inactive.
            if (page != null && !page.isPageClosed())
            {
                page.updatePage(getCurrentX(), getCurrentY());
            }
        }

        [JavaFlags(4)]
        public override bool useMinimumMove()
        {
            bool minimumMove;
            // Minimum-move mode is forced on while inferring; otherwise the context setting
            // applies.
            minimumMove = isInfering ? true : getContext().getMinimumMoveMode();
            return minimumMove;
        }

        public virtual bool isWaitingUserAction()
        {
            bool waiting;
            int active;
            // Waiting means an active quick constraints page is open. setDragMembers and
            // startDragging then skip inference, and popups are refused.
            active = (page != null && page.isActive()) ? 1 : 0;
            waiting = active != 0;
            return waiting;
        }

        /// <summary>
        /// Consulted on every drag step and when inference stops, so its answer can change
        /// mid-drag.
        /// </summary>
        public abstract bool isInferencingEnabled();

        [JavaFlags(4)]
        public override bool mayDisplayTriad()
        {
            bool display;
            // The triad is never shown while this listener is active.
            display = false;
            return display;
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            // The inference mediator is initialized before helper is built to observe it.
            inferenceMediator.initialize();
            setMultiSelecting(true);
            setClearOnEmptyClick(true);
            helper = new MateInferenceListener.MatingMediatorObserver(this, inferenceMediator);
            ClientContext.getSingleton().getUserProfile().addObserver(profileObserver);
            // Syncs the page with the persist option right away, which may open a page.
            updateProfileOptions();
            getContext().addCurrentSelectionObserver(targetChecker);
            // Registers the selection observer, then handles whatever is already selected as if it
            // had just changed.
            checkValidSelection(getContext().getCurrentSelection());
        }

        public override bool getClearOnEmptyClick()
        {
            bool inverted;
            bool clear;
            inverted = true;
            // XOR with true negates, so an active mediator gives false (empty clicks keep the
            // selection) and an inactive one gives true.
            clear = mediator.isActive() ^ inverted;
            return clear;
        }

        private void updateProfileOptions()
        {
            Profile options;
            bool persist;
            java.lang.Boolean value;
            options = (Profile)ClientContext.getSingleton().getUserProfile().getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            // Defaults to persisting when the profile or the option value is absent.
            persist = true;
            if (options != null)
            {
                value = (java.lang.Boolean)options.getValue("Persist Constraint Dialog");
                if (value != null)
                {
                    persist = value.booleanValue();
                }
            }
            // Acts only on a change. For example, persistPage false and option true sets the flag,
            // creates a page if none is open, then pushes the flag to the page and refreshes it.
            if (persist != persistPage)
            {
                persistPage = persist;
                if (persistPage)
                {
                    if (page == null || page.isPageClosed())
                    {
                        page = new QuickConstraintsPage((DesignEditor)getViewer().getBrowser(), persistPage);
                    }
                }
                if (page != null)
                {
                    page.setPersistPage(persistPage);
                    page.updatePage();
                }
            }
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            // Undoes onActivate in reverse order: the mediator observer is detached and the
            // editing mediator deactivated first, and base.onDeactivate runs last.
            inferenceMediator.deleteObserver(helper);
            mediator.deactivate();
            setMultiSelecting(false);
            // An open page is closed and forgotten; a page that is already closed stays
            // referenced.
            if (page != null && !page.isPageClosed())
            {
                page.closePage();
                page = null;
            }
            getContext().removeCurrentSelectionObserver(targetChecker);
            ClientContext.getSingleton().getUserProfile().deleteObserver(profileObserver);
            base.onDeactivate();
        }

        [JavaFlags(4)]
        public override Cursor getDragCursor()
        {
            Cursor cursor;
            cursor = Cursor.DEFAULT;
            return cursor;
        }

        private PointXYZ getCentroid(MatingInstance instance)
        {
            PointXYZ centroid;
            // Takes the translation part of the owner inclusion's transform as a point.
            centroid = instance.getOwner().getInclusion().getTransform().translationComponent().asPoint();
            return centroid;
        }

        public virtual bool isValidTopology(object instance)
        {
            bool valid;
            EdgeInstance edge;
            valid = true;
            // Only edges whose geometry is a spline are rejected; every other object, edge or not,
            // is valid.
            if (instance is EdgeInstance)
            {
                edge = (EdgeInstance)(instance);
                if (edge.getEdge().isSpline())
                {
                    valid = false;
                }
            }
            return valid;
        }

        public virtual bool filterDragCandidate(object candidate)
        {
            bool accepted;
            // Accepted only when the inference mediator can infer for it, its topology is valid,
            // and its member's reference set is neither constrained nor fixed.
            if (inferenceMediator.canInferConstraits(candidate))
            {
                if (!isValidTopology(candidate))
                {
                    accepted = false;
                    return accepted;
                }
                IDesignMember member;
                member = inferenceMediator.getMember(candidate);
                IReferenceSetXYZ referenceSet;
                referenceSet = member.getReferenceSet();
                if (referenceSet.isConstrained() || referenceSet.isFixed())
                {
                    accepted = false;
                    return accepted;
                }
                accepted = true;
                return accepted;
            }
            accepted = false;
            return accepted;
        }

        private void startInfering()
        {
            // Does nothing unless setDragMembers accepted a first instance.
            if (firstMatingInstance != null)
            {
                isInfering = true;
                obejct2jgl.Sequence snapshot;
                snapshot = getSnapshotBeforeDrag();
                // Previewing starts from the snapshot taken before the drag began.
                inferenceMediator.startPreviewing(firstMatingInstance, snapshot);
                MatingInstance instance = null;
                if (firstMatingInstance is MatingInstance)
                {
                    instance = (MatingInstance)(firstMatingInstance);
                }
                // For an unconstrained member the part's orientation is ignored while inferring;
                // stopInfering turns this off again.
                if (instance.getMember() != null && !instance.getMember().getReferenceSet().isConstrained())
                {
                    inferenceMediator.ignorePartOrientation(true);
                }
                // When mating regenerates the design, a proxy to the member's target is kept so
                // updateDragLocation can re-find the dragged instance, and the selection is
                // cleared.
                if (inferenceMediator.getMatingRegeneratesDesign() && instance != null)
                {
                    instance = (MatingInstance)(firstMatingInstance);
                    firstObjectProxy = getContext().getCurrentSession().createNewProxyObject(instance.getMember(), instance.getTarget());
                    getContext().clearSelection();
                }
                GeneralOptionsMediator options = new GeneralOptionsMediator();
                // Saves the alert setting, then turns alerts off and commits, so errors raised
                // while inferring do not alert the user mid-drag.
                alertUser = options.getAlertOnErrors();
                options.setAlertOnErrors(false);
                options.commit();
                // Colours are saved from the active canvas's builder, and both highlight and
                // rollover get the same override for the drag.
                DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getViewer().getActiveCanvas());
                previousHighlightColor = builder.getHighlightColor();
                previousRolloverColor = builder.getRolloverColor();
                int green = ColorScheme.convertWFCColorToColorInt(Color.GREEN);
                builder.overrideHighlightColor(-16711936);
                builder.overrideRolloverColor(-16711936);
                // The selection observer is detached for the drag; stopInfering re-adds it.
                getContext().removeCurrentSelectionObserver(targetChecker);
            }
        }

        public override bool doNotChangeSelectionWhileDragging()
        {
            bool keepSelection;
            // The selection is kept unchanged throughout a drag.
            keepSelection = true;
            return keepSelection;
        }

        [JavaFlags(4)]
        public override void setDragMembers(obejct2jgl.Sequence candidate)
        {
            // Only the front dragged object is considered. It is stored when it passes
            // filterDragCandidate and cleared when it fails; when inference is off, the page is
            // waiting, or nothing is dragged, the previous value stays.
            if (isInferencingEnabled() && !isWaitingUserAction() && candidate != null && !candidate.isEmpty())
            {
                obj front = candidate.front();
                firstMatingInstance = null;
                if (filterDragCandidate(front))
                    firstMatingInstance = (MatingInstance)(front);
            }
            base.setDragMembers(candidate);
        }

        [JavaFlags(4)]
        public override void startDragging(int currentX, int currentY)
        {
            // The base drag starts first, so its drag state exists before inference begins.
            base.startDragging(currentX, currentY);
            if (isInferencingEnabled() && !isWaitingUserAction())
                startInfering();
        }

        [JavaFlags(4)]
        public override void updateDragLocation(int currentX, int currentY)
        {
            bool previewed;
            DesignContext context;
            IDesignMember member;
            previewed = true;
            context = getContext();
            // Looked up before the branch because the proxy re-resolution at the end needs it too.
            member = inferenceMediator.getMember(firstMatingInstance);
            if (isInferencingEnabled() && isInfering)
            {
                IDesignInclusion inclusion = null;
                IDesignInclusion memberInclusion;
                memberInclusion = member != null ? member.getInclusion() : null;
                inclusion = memberInclusion;
                // The second instance is whatever valid mating instance is under the pointer now,
                // excluding the dragged member's own inclusion.
                secondMatingInstance = pickFirstValidObject(currentX, currentY, inclusion);
                // Each inference is bracketed by noteStartChange and noteStopChange; on failure
                // the stop comes before the base update.
                getContext().noteStartChange();
                previewed = inferenceMediator.inferConstraintsAndPreview(firstMatingInstance, secondMatingInstance);
                if (previewed)
                {
                    Point location = new Point(currentX, currentY);
                    if (getDragPoint() != null)
                    {
                        // The drag point is mapped through the member's current transform and
                        // projected to the screen, so the location follows where the preview moved
                        // the part.
                        PointXYZ dragPoint = member.getTransform().transform(getDragPoint());
                        location = getScreenPoint(dragPoint);
                    }
                    updateTransformRelativeToOriginal();
                    // A constrained member drives the base update at the projected location;
                    // otherwise only the last location is moved there. The raw pointer update
                    // follows in both cases.
                    if (member.getReferenceSet().isConstrained())
                    {
                        base.updateDragLocation(location.x, location.y);
                    }
                    else
                    {
                        setLastLocation(location);
                    }
                    base.updateDragLocation(currentX, currentY);
                    getContext().noteStopChange();
                }
                else
                {
                    getContext().noteStopChange();
                    base.updateDragLocation(currentX, currentY);
                }
            }
            else
            {
                base.updateDragLocation(currentX, currentY);
            }
            // While a proxy exists, the first instance is re-resolved after every move so it
            // refers to the target in the current session.
            if (firstObjectProxy != null)
            {
                firstMatingInstance = (MatingInstance)(c_findTarget(context, member));
            }
        }

        private object c_findTarget(DesignContext context, IDesignMember member)
        {
            // Turns the proxy into a target in the current session, then asks the context for that
            // member's target.
            return context.findTarget(member, getContext().getCurrentSession().findTargetFromProxy(firstObjectProxy));
        }

        [JavaFlags(4)]
        public virtual void editMatings()
        {
            // The editing mediator stays active exactly while constraints are being previewed.
            if (inferenceMediator.isPreviewingConstraints())
                mediator.activate();
            else
                mediator.deactivate();
        }

        [JavaFlags(4)]
        public override void recordChangeItemForDrag()
        {
            // A drag change item is recorded only when no constraint preview is pending.
            if (!inferenceMediator.isPreviewingConstraints())
            {
                base.recordChangeItemForDrag();
            }
        }

        [JavaFlags(4)]
        public override void stopDragging(int currentX, int currentY)
        {
            // Order matters: restore the inference state, sync the mediator with the preview,
            // refresh the page, then end the base drag.
            stopInfering();
            editMatings();
            updatePage();
            base.stopDragging(currentX, currentY);
        }

        [JavaFlags(4)]
        public override void cancelDragging()
        {
            stopInfering();
            base.cancelDragging();
        }

        [JavaFlags(4)]
        public virtual void stopInfering()
        {
            // The proxy is dropped on every stop, even when no inference was running.
            firstObjectProxy = null;
            if (isInferencingEnabled() && isInfering)
            {
                // Restores the colours and the alert option saved by startInfering.
                try
                {
                    DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getViewer().getActiveCanvas());
                    builder.overrideHighlightColor(previousHighlightColor);
                    builder.overrideRolloverColor(previousRolloverColor);
                    GeneralOptionsMediator options = new GeneralOptionsMediator();
                    options.setAlertOnErrors(alertUser);
                    options.commit();
                }
                finally
                {
                    isInfering = false;
                    getContext().addCurrentSelectionObserver(targetChecker);
                    inferenceMediator.ignorePartOrientation(false);
                }
            }
        }

        [JavaFlags(4)]
        public virtual void updatePreview()
        {
            // Guards checkValidSelection against the selection changes made below; the finally
            // block clears it even on failure.
            isUpdatingPreview = true;
            try
            {
                DesignContext context = getContext();
                obejct2jgl.Sequence inferences = inferenceMediator.getCurrentInferences();
                // With no inferences only the first object is selected, or the selection is
                // cleared when there is none.
                if (inferences.isEmpty())
                {
                    obj first = inferenceMediator.getFirstObject();
                    if (first != null)
                    {
                        context.select(first, true);
                    }
                    else
                    {
                        context.clearSelection();
                    }
                }
                else
                {
                    // Otherwise each inference's first and second instances are selected together
                    // inside a startSelectingCurrent/stopSelectingCurrent bracket.
                    context.startSelectingCurrent();
                    obejct2jgl.ForwardIterator iterator = inferences.start();
                    while (!iterator.atEnd())
                    {
                        MatingInference inference = (MatingInference)iterator.nextElement();
                        MatingInstance firstInstance = inference.getFirstInstance();
                        MatingInstance secondInstance = inference.getSecondInstance();
                        context.select(firstInstance, true);
                        context.select(secondInstance, false);
                    }
                    context.stopSelectingCurrent();
                }
            }
            finally
            {
                isUpdatingPreview = false;
            }
        }

        [JavaFlags(4)]
        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            bool executed;
            // While the page is active, the popup is refused and the page window flashes instead.
            if (page != null && page.isActive())
            {
                page.flashWindow();
                executed = false;
            }
            else
            {
                executed = base.executePopupMenuCommand(currentX, currentY);
            }
            return executed;
        }

        [JavaFlags(4)]
        public virtual void checkValidSelection(Selection selection)
        {
            // Selection changes caused by updatePreview are ignored; changes made during a drag
            // are also skipped below.
            if (isUpdatingPreview)
            {
                return;
            }
            obejct2jgl.Sequence selected = selection.getSelectedElements();
            int count = selected.size();
            if (!isInfering)
            {
                // An empty selection clears the preview by inferring with two nulls, but only
                // while the mediator is active and no mating is being applied.
                if (count == 0 && mediator.isActive() && !inferenceMediator.isApplyingCurrentMating())
                {
                    inferenceMediator.inferConstraintsAndPreview(null, null);
                }
                if (count == 1)
                {
                    obj element = selected.front();
                    // A single mating instance starts a preview from it alone. A single mating
                    // refreshes the preview while editing; when not editing, it refreshes only if
                    // the mating was in committedMatings, removing it from there first.
                    if (element is MatingInstance)
                    {
                        firstMatingInstance = (MatingInstance)(element);
                        inferenceMediator.inferConstraintsAndPreview(firstMatingInstance, null);
                    }
                    else if (element is IMating)
                    {
                        if (mediator.isActive())
                        {
                            updatePreview();
                        }
                        else if (committedMatings != null && committedMatings.contains(element))
                        {
                            committedMatings.remove(element);
                            updatePreview();
                        }
                    }
                }
                else if (count == 2)
                {
                    MatingInstance first = null;
                    MatingInstance second = null;
                    obj front = selected.front();
                    obj back = selected.back();
                    if (front is MatingInstance)
                    {
                        first = (MatingInstance)(front);
                    }
                    if (back is MatingInstance)
                    {
                        second = (MatingInstance)(back);
                    }
                    if (first != null && second != null)
                    {
                        // Keeps the previous first instance first: for selection [A, B] with
                        // firstMatingInstance B, first becomes B and second A.
                        if (second == firstMatingInstance)
                        {
                            MatingInstance swap = first;
                            first = second;
                            second = swap;
                        }
                        firstMatingInstance = first;
                        secondMatingInstance = second;
                        // Clears the selection, starts previewing from the session snapshot, then
                        // infers between the pair.
                        getContext().clearSelection();
                        inferenceMediator.startPreviewing(firstMatingInstance, getSession().getSnapshot());
                        inferenceMediator.inferConstraintsAndPreview(firstMatingInstance, secondMatingInstance);
                    }
                }
                else if (count > 2 && mediator.autoApply() && mediator.getFeasibleConstraints() != 0)
                {
                    obejct2jgl.Sequence remaining = new obejct2jgl.Array();
                    obejct2jgl.ForwardIterator iterator = selected.start();
                    while (!iterator.atEnd())
                    {
                        obj element = iterator.nextElement();
                        if (element is MatingInstance)
                        {
                            MatingInstance instance = (MatingInstance)(element);
                            if (instance != firstMatingInstance && instance != secondMatingInstance)
                            {
                                remaining.add(instance);
                            }
                        }
                    }
                    mediator.commit();
                    getContext().selectAll(remaining, true);
                }
                // The page is not refreshed while the current mating is being applied.
                if (!inferenceMediator.isApplyingCurrentMating())
                {
                    updatePage();
                }
            }
        }
        [InnerAttribute]
        [JavaFlags(32)]
        public class SelectionChecker : SelectionObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private MateInferenceListener listener;

            public override void updateSelectionObserver(Selection selection, obj argument)
            {
                listener.checkValidSelection(selection);
            }

            public SelectionChecker(MateInferenceListener listener)
            {
                this.listener = listener;
                if (listener == null)
                {
                    ObjectImpl.getClass(listener);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override obj MemberwiseClone()
            {
                ObjectImpl.clone(this);
                obj clone;
                clone = base.MemberwiseClone();
                return clone;
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                String text;
                text = ObjectImpl.jloToString(this);
                return text;
            }
        }
        [JavaInterfaces("1;java/util/Observer;")]
        [InnerAttribute]
        [JavaFlags(32)]
        public class ProfileOptionsObserver : java.util.Observer
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private MateInferenceListener listener;

            public virtual void update(java.util.Observable sender, obj argument)
            {
                if (sender is Profile && argument is NameValuePair)
                    listener.updateProfileOptions();
            }

            public ProfileOptionsObserver(MateInferenceListener listener)
            {
                this.listener = listener;
                if (listener == null)
                {
                    ObjectImpl.getClass(listener);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual obj MemberwiseClone()
            {
                ObjectImpl.clone(this);
                obj clone;
                clone = base.MemberwiseClone();
                return clone;
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                String text;
                text = ObjectImpl.jloToString(this);
                return text;
            }
        }
        [InnerAttribute]
        [JavaFlags(32)]
        public class MatingMediatorObserver : MediatorObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private MateInferenceListener listener;

            /// <summary>
            /// Handles notifications from the inference mediator.
            /// </summary>
            public override void updateMediatorObserver(Mediator source, obj argument)
            {
                if (argument is String)
                {
                    // A popup attempt only flashes an active page and stops; other strings fall
                    // through to the refresh below.
                    if (StringImpl.equals((String)(argument), EditMatingMediator.POPUPATTEMPTED))
                    {
                        if (listener.page != null && listener.page.isActive())
                        {
                            listener.page.flashWindow();
                        }
                        return;
                    }
                }
                else if (argument is obejct2jgl.Sequence)
                {
                    // A sequence argument becomes the committed matings list before the refresh.
                    listener.committedMatings = (obejct2jgl.Sequence)(argument);
                }
                // Reloads both instances from the mediator and reselects the preview. Outside a
                // drag it also syncs the editing mediator and the page, which stopDragging does
                // itself during a drag.
                listener.firstMatingInstance = (MatingInstance)(listener.inferenceMediator.getFirstObject());
                listener.secondMatingInstance = (MatingInstance)(listener.inferenceMediator.getSecondObject());
                listener.updatePreview();
                if (!listener.isInfering)
                {
                    listener.editMatings();
                    listener.updatePage();
                }
            }

            public MatingMediatorObserver(MateInferenceListener listener, Mediator mediator)
                : base(mediator)
            {
                this.listener = listener;
                if (listener == null)
                {
                    ObjectImpl.getClass(listener);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual obj MemberwiseClone()
            {
                ObjectImpl.clone(this);
                obj clone;
                clone = base.MemberwiseClone();
                return clone;
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                String text;
                text = ObjectImpl.jloToString(this);
                return text;
            }
        }
    }
}
