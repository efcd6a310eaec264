/*
 * Tracks which design states (features) the user has picked for a pattern operation, using the
 * current selection after a nested rebroadcaster filters it. Selection events reach noteChanges,
 * which adds or removes states in the feature list, sets the changed flag and regenerates the
 * design when a selected pattern operation is still pending. Preview edges come from a map of
 * solid-body edges keyed by state ID; the map is built on demand and dropped after regeneration or
 * deactivation. onActivate registers the rebroadcaster as a selection observer, and onDeactivate
 * unregisters it and clears the selection, the features and the edge map.
 */
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
    public abstract class FeaturePatternMediator : DesignStateMediator
    {
        /// <summary>
        /// Interest area the rebroadcaster sets when it sees a selectable state; noteChanges only
        /// updates features while the current area is this one or unspecified.
        /// </summary>
        public static readonly InterestArea FEATURE = new InterestArea("FEATURE");
        public static InterestArea PATTERN_GEOMETRY;
        /// <summary>
        /// Picked design states; reorderFeatures rebuilds this list in the design's own state
        /// order.
        /// </summary>
        private Sequence features;
        /// <summary>
        /// Cache of solid-body edges keyed by boxed state ID; null means not built yet, and
        /// getEdgeMap rebuilds it on the next request.
        /// </summary>
        private HashMap edgeMap;
        private bool patternGeometry;
        /// <summary>
        /// Reported by featuresChanged; noteChanges clears it at the start of each call and sets it
        /// only when features were added or removed.
        /// </summary>
        private bool changed;
        /// <summary>
        /// Observes the context's current selection only between onActivate and onDeactivate.
        /// </summary>
        private SelectionRebroadcaster rebroadcaster;
        //================================================================================
        public FeaturePatternMediator(DesignContext context, java.lang.Class validClass) : 
                base(context,validClass)
        {
            features = new Array();
            edgeMap = null;
            patternGeometry = true;
            changed = true;
            // This mediator is passed twice: once as the mediator whose filters are queried and
            // once as the object to notify.
            rebroadcaster = new FeaturePatternMediator.FeatureRebroadcaster(this, this);
        }
        //================================================================================
        public abstract bool isSelectableState(IDesignState designState);
        //================================================================================
        public override bool canCommit()
        {
            bool valid = true;
            // Works on the result of getFeatures rather than the field itself.
            Sequence selected = getFeatures();
            ForwardIterator iterator = selected.start();
            while (!iterator.atEnd())
            {
                // A shell operation among the picked features blocks the commit at once.
                if (((IDesignState) iterator.get()).getOperation() as IShellOperation != null)
                {
                    return false;
                }
                iterator.advance();
            }
            // Nothing picked also blocks the commit.
            return !selected.isEmpty() && valid;
        }
        //================================================================================
        public virtual Sequence getFeatures()
        {
            return (Sequence) features.MemberwiseClone();
        }
        //================================================================================
        public virtual ExtentXYZ getFeatureExtents()
        {
            // The extent is the union of all preview edge extents; with no edges the
            // default-constructed ExtentXYZ is returned unchanged.
            Sequence edges = getPreviewEdges();
            ExtentXYZ extents = new ExtentXYZ();
            ForwardIterator iterator = edges.start();
            while (!iterator.atEnd())
            {
                extents = extents.add(((IEdge) iterator.get()).getExtents());
                iterator.advance();
            }
            return extents;
        }
        //================================================================================
        public virtual bool getPatternGeometry()
        {
            return patternGeometry;
        }
        //================================================================================
        public virtual Sequence getPreviewEdges()
        {
            FeaturePatternMediator mediator = this;
            Sequence edges = new Array();
            // The map is null when the design is not a part or has no solid body, and the result
            // is then an empty sequence.
            HashMap map = mediator.getEdgeMap();
            if (map != null)
            {
                ForwardIterator iterator = mediator.features.start();
                while (!iterator.atEnd())
                {
                    IDesignState state = (IDesignState) iterator.nextElement();
                    // Keys are boxed the same way getEdgeMap stores them, and values enumerates
                    // every edge stored under one state, so a feature that made three edges adds
                    // all three.
                    java.lang.Integer stateId = new java.lang.Integer(state.getStateID());
                    java.util.Enumeration values = map.values(stateId);
                    while (values.hasMoreElements())
                    {
                        object edge = values.nextElement();
                        edges.add(edge);
                    }
                }
            }
            return edges;
        }
        //================================================================================
        public override void noteChanges(object argument)
        {
            // Cleared here so the flag only reflects this call; arguments other than the
            // rebroadcast selection leave it false.
            changed = false;
            InterestArea area = getCurrentInterestArea();
            if (isActive())
            {
                if (area == com.renvonix.utils.Mediator.UNSPECIFIED || area == FEATURE)
                {
                    // Only the rebroadcaster's filtered selection updates the features; any other
                    // argument still gets the regeneration check and the base call.
                    if (rebroadcaster.getRebroadcastSelection().Equals(argument))
                    {
                        changed = false; // reset
                        Selection selection = (Selection) argument;
                        Set added = selection.getAddedElements();
                        // Example: a change that adds two states and removes one grows the list by
                        // two, then shrinks it by one, and leaves changed true.
                        if (added.size() > 0)
                        {
                            changed = true;
                            java.util.Enumeration addedElements = added.elements();
                            while (addedElements.hasMoreElements())
                            {
                                this.features.add(addedElements.nextElement());
                            }
                        }
                        Set removed = selection.getRemovedElements();
                        if (removed.size() > 0)
                        {
                            changed = true;
                            java.util.Enumeration removedElements = removed.elements();
                            while (removedElements.hasMoreElements())
                            {
                                this.features.remove(removedElements.nextElement());
                            }
                        }
                    }
                }
            }
            // The edge cache is dropped after regeneration so the next preview reads edges from
            // the regenerated body.
            if (needRegeneration())
            {
                getContext().getCurrentSession().regenerateDesign(false, true);
                edgeMap = null;
            }
            // Runs last so that base listeners see the updated features and edge cache.
            base.noteChanges(argument);
        }
        //================================================================================
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void clearFeatures()
        {
            features.clear();
            // Marks the change so featuresChanged reports the now empty list.
            changed = true;
        }
        //================================================================================
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            // Registered after base activation; changed is forced true so the first query after
            // activation reports a change.
            getContext().addCurrentSelectionObserver(rebroadcaster);
            changed = true;
        }
        //================================================================================
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDeactivate()
        {
            // Unregistering first means later selection changes no longer reach this mediator
            // while its selection, features and edge cache are being emptied.
            getContext().removeCurrentSelectionObserver(rebroadcaster);
            rebroadcaster.getRebroadcastSelection().clear();
            clearFeatures();
            if (edgeMap != null)
            {
                edgeMap.clear();
            }
            edgeMap = null;
            changed = true;
            base.onDeactivate();
        }
        //================================================================================
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool needRegeneration()
        {
            // True when any picked state holds a pattern operation that has not been executed and
            // whose state has no errors and is not suppressed; the loop checks every feature with
            // no early exit.
            bool regenerate = false;
            ForwardIterator iterator = features.start();
            while (!iterator.atEnd())
            {
                IDesignState state = (IDesignState) iterator.nextElement();
                IDesignOperation operation = state.getOperation();
                if (operation as IPatternOperation != null && ((IPatternOperation) operation).isNotExecuted() && !state.hasErrors() && !state.isSuppressed())
                {
                    regenerate = true;
                }
            }
            return regenerate;
        }
        //================================================================================
        public override void removeAll()
        {
            // Restores the default pattern-geometry setting before the base clears the rest.
            patternGeometry = true;
            base.removeAll();
        }
        //================================================================================
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void reorderFeatures()
        {
            // Walks design states in order and appends each picked feature that equals the current
            // state, so features C, A in a design A, B, C become A, C, and picked states no longer
            // in the design are dropped.
            bool regenerate = false;
            Sequence ordered = new Array();
            Sequence states = getContext().getCurrentDesign().getDesign().getStates();
            ForwardIterator stateIterator = states.start();
            while (!stateIterator.atEnd())
            {
                IDesignState state = (IDesignState) stateIterator.nextElement();
                ForwardIterator featureIterator = this.features.start();
                while (!featureIterator.atEnd())
                {
                    IDesignState feature = (IDesignState) featureIterator.nextElement();
                    IDesignOperation operation = feature.getOperation();
                    // Features scanned along the way are also checked for a pending pattern
                    // operation, the same test needRegeneration uses.
                    if (operation as IPatternOperation != null && ((IPatternOperation) operation).isNotExecuted() && !feature.hasErrors() && !feature.isSuppressed())
                    {
                        regenerate = true;
                    }
                    if (feature.Equals(state))
                    {
                        ordered.add(feature);
                        // The break adds each design state at most once, even if it appears more
                        // than once in the feature list.
                        break;
                    }
                }
            }
            this.features = ordered;
            if (regenerate)
            {
                // Unlike noteChanges, this regeneration passes a single argument.
                getContext().getCurrentSession().regenerateDesign(false);
            }
        }
        //================================================================================
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setFeatures(Sequence features)
        {
            // clearFeatures also marks the change; the caller's sequence is only read, and its
            // elements are copied into the existing list.
            clearFeatures();
            com.fenvovio.jgl.algorithms.Copying.copy(features, this.features);
        }
        //================================================================================
        public virtual void setPatternGeometry(bool value)
        {
            patternGeometry = value;
        }
        //================================================================================
        public virtual bool featuresChanged()
        {
            return changed;
        }
        //================================================================================
        private HashMap getEdgeMap()
        {
            // Returns the cached map without looking at the design again.
            if (edgeMap != null)
            {
                return edgeMap;
            }
            IDesign design = getContext().getCurrentDesign().getDesign();
            // Only a part with a solid body yields a map; otherwise edgeMap stays null and the
            // next call tries again.
            if (design as IDesignPart != null)
            {
                IDesignPart part = (IDesignPart) design;
                ISolidBody body = part.getSolidBody();
                if (body != null)
                {
                    Sequence edges = body.getEdges();
                    edgeMap = new HashMap(true);
                    ForwardIterator iterator = edges.start();
                    while (!iterator.atEnd())
                    {
                        IEdge edge = (IEdge) iterator.nextElement();
                        // Each edge is stored under the boxed ID of the state that produced it,
                        // matching the lookup in getPreviewEdges.
                        edgeMap.add(new java.lang.Integer(edge.getStateID()), edge);
                    }
                }
            }
            return edgeMap;
        }
        //================================================================================
        private int getCurrentStateIndex()
        {
            FeaturePatternMediator mediator = this;
            // Position of the design's current state in the state list, or -1 if it is not there.
            int index = mediator.getStates().indexOf(mediator.getContext().getCurrentDesign().getDesign().getCurrentState());
            // While an operation is being edited, its own state is left out, so a current state at
            // index 5 gives 4.
            return (mediator.getCurrentOperation() != null) ? (index - 1) : index;
        }
        //================================================================================
        private Sequence getStates()
        {
            return getContext().getCurrentDesign().getDesign().getStates();
        }
        [com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute()]
        public class FeatureRebroadcaster : SelectionRebroadcaster
        {
            [com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private FeaturePatternMediator mediator;
            public override object rebroadcastObject(object candidate)
            {
                bool patternable = true;
                int currentIndex = mediator.getCurrentStateIndex();
                // The interest area switches to FEATURE for any selectable state, even when the
                // tests below then reject it.
                if (candidate as IDesignState != null && mediator.isSelectableState((IDesignState) candidate))
                {
                    mediator.setCurrentInterestArea(FeaturePatternMediator.FEATURE);
                    // Only states at or before the current state index pass; with current index 4,
                    // a candidate at index 6 returns null.
                    if (mediator.getStates().indexOf(candidate) <= mediator.getCurrentStateIndex())
                    {
                        // Cast to IDesignPartState, and only operations whose patternable flag is
                        // true are accepted.
                        if (((IDesignPartState) candidate).getOperation().getIsPatternable() == patternable)
                        {
                            return candidate;
                        }
                        return null;
                    }
                }
                return null;
            }
            public FeatureRebroadcaster(FeaturePatternMediator mediator, com.renvonix.utils.Notable notable) : 
                    base(notable)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
                }
            }
            [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
