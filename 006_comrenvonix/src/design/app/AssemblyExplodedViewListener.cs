/*
 * Lets the user drag selected parts of an assembly in an exploded view and records the move in the
 * assembly's exploded-view session. A selection observer is registered on activation and removed
 * on deactivation, and it keeps partList in step with the current selection. startDragging also
 * adds the grabbed part when it is not already listed. During a drag, each pointer move becomes a
 * 3D offset on a plane through the first part's centroid. That offset is projected onto the
 * selected triad axis when there is one, applied at once to every listed part's frame on the
 * canvas, and added to cumulativeVector, which stopDragging sends to the session in one moveMember
 * call.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{

/**
 * Listener for moving parts in an exploded view.
 */
public class AssemblyExplodedViewListener : PartInstanceListener
{
    /// <summary>
    /// Part grabbed by startDragging that was not already in partList; it is listed only for that
    /// drag and removed again in stopDragging. Null when the grabbed part was already listed.
    /// </summary>
    public PartInstance ctrlDragInstance = null;
    private SelectionObserver localSelectionObserver;

    /// <summary>
    /// Sum of all offsets applied during the current drag; null until the first movement and reset
    /// to null once stopDragging has handed it to the session.
    /// </summary>
    private VectorXYZ cumulativeVector;

    /// <summary>
    /// Design editor owning this listener.
    /// </summary>
    private DesignEditor  editor;
    /// <summary>
    /// Canvas cached at construction; updatePartLocations finds frames and repaints through this
    /// one.
    /// </summary>
    private com.renvonix.ui.directX.GeometryCanvas canvas;

    /// <summary>
    /// List of designInstances being moved.
    /// </summary>
    private Sequence partList = new com.fenvovio.jgl.Array(); // ListOf PartInstances
    private VectorXYZ currentDirection = null;

    private IAssemblyExplodedView assemblyExplodedView;

    /// <summary>
    /// Last pointer position seen, set by startDragging and updateDragLocation, so each move is
    /// measured from the previous position rather than from where the drag began.
    /// </summary>
    private int oldX;
    private int oldY;

    private int currentSelectionFilter = 0;

    //--------------------------------------------------------------------------
    /**
     * Construct.
     */
    public AssemblyExplodedViewListener(DesignEditor  editor,
        DesignSceneViewer viewer, String actionTextResourceID, IAssemblyExplodedView inputExplodedView)
        : base(viewer, actionTextResourceID)
    {
        // The observer forwards each selection change to managePartSelection, but it only receives
        // changes after onActivate registers it.
        localSelectionObserver = new SelectionObserverAnonymousInnerClassHelper2(this);
        assemblyExplodedView = inputExplodedView;
        this.editor = editor;
        canvas = getActiveCanvas();
        activateDefault();
    }

    //--------------------------------------------------------------------------
    /**
     * @see PartInstanceListener#mayDisplayTriad()
     */
    public override bool mayDisplayTriad()
    {
        return true;
    }
    //--------------------------------------------------------------------------
    /**
     * @see PartInstanceListener#moveAssemblyMember(int,int)
     */
    public override bool moveAssemblyMember(int currentX, int currentY)
    {
        // Does nothing and reports false when no parts are listed.
        if (partList.size() > 0)
        {
            moveSelectedParts(currentX, currentY);
            return true;
        }
        else
        {
            return false;
        }
    }
    //--------------------------------------------------------------------------
    /**
     * Move the selected parts.
     */
    public virtual void moveSelectedParts(int currentX, int currentY)
    {
        AssemblyExplodedViewListener pThis = this;
        if (partList.size() > 0)
        {
            PartInstance partInstance = (PartInstance)partList.at(0);
            DesignContext context = getContext();
            bool    collaborating = context.isCollaborating();
            // In a collaborative session only the baton holder may move parts; pointer moves from
            // other participants are ignored.
            if (!collaborating || context.isBatonHolder())
            {
                GeometryCanvas  canvas = pThis.getActiveCanvas();

                Rectangle rect = canvas.getClientRect();

                // Positions outside the canvas client area are ignored, as are repeats of the
                // previous position, which would give a zero offset.
                if (rect.contains(currentX, currentY))
                {
                    if (currentX != oldX || currentY != oldY)
                    {
                        // The centroid of the first listed part's design extents anchors the plane
                        // used for all listed parts.
                        PointXYZ   originalPosition = partInstance.getDesign().
                                getExtents().getCentroid();

                        // Get Mouse Press ray and and Original Position to define a plane such that the
                        // ray is normal to the plane, and the original position is in the plane
                        RayXYZ     originalDragRay = canvas.getSelectionRay(oldX, oldY);
                        // The plane passes through that centroid and faces the ray of the previous
                        // pointer position. Intersecting both pointer rays with it turns a screen
                        // movement into a world movement at the part's depth.
                        PlaneXYZ   normalPlane = new PlaneXYZ(originalPosition,
                                originalDragRay.getVector().reverse());

                        // Get the intersection points where the current mouse ray intersects and
                        // where the mouse press ray intersects

                        PointXYZ   originalIntersectionPointTransformed = normalPlane.getRayIntersectXYZ(
                                canvas.getSelectionRay(currentX, currentY));
                        // Where the previous ray meets the plane, the point the new hit is
                        // measured from.
                        PointXYZ   originalIntersectionPoint = normalPlane.getRayIntersectXYZ(
                                originalDragRay);

                        // Original Delta Vector, Delta Direction and Delta Vector in the direction of the
                        // triad arrow.
                        VectorXYZ  originalDeltaVector =
                                new VectorXYZ(originalIntersectionPoint, originalIntersectionPointTransformed);

                        // The selected triad axis, normalised, or null when no axis is selected
                        // and movement is free within the plane.
                        VectorXYZ  originalDeltaDirection = (pThis.getDragDirection() == null) ?
                                null : pThis.getDragDirection().normalize();

                        // Projects the offset onto the axis. With direction (2,0,0) normalised to
                        // (1,0,0) and offset (3,4,0), the dot product is 3 and the applied offset
                        // is (3,0,0). Without an axis the full offset is used.
                        VectorXYZ  originalOrthogonalDeltaVector = (originalDeltaDirection == null) ? originalDeltaVector :
                                originalDeltaDirection.scale(originalDeltaVector.dotProduct(originalDeltaDirection));

                        //		 If this is the first change, then just set the cumulative vector
                        //		 to be the original delta (orthogonalized).
                        if (cumulativeVector == null)
                        {
                            this.cumulativeVector = new VectorXYZ(originalOrthogonalDeltaVector);
                        }
                        else
                        {
                            cumulativeVector = cumulativeVector.add(originalOrthogonalDeltaVector);
                        }

                        // Only this step's offset is applied, because earlier steps are already in
                        // the frames' transforms; the total goes to the session at stopDragging.
                        pThis.updatePartLocations(partList, originalOrthogonalDeltaVector);
                    }
                }
            }
        }
    }
    
    //--------------------------------------------------------------------------
    public override void onActivate()
    {
        base.onActivate();
        // Selection tracking is live only while the listener is active; onDeactivate removes this
        // same observer.
        getContext().addCurrentSelectionObserver(localSelectionObserver);
    }
    //--------------------------------------------------------------------------
    public override void onDeactivate()
    {
        getContext().removeCurrentSelectionObserver(localSelectionObserver);
        base.onDeactivate();
    }
    //--------------------------------------------------------------------------
    public override bool showRotationArrowsInTriad()
    {
        return false;
    }
    //--------------------------------------------------------------------------
    protected override void startChording(int currentX, int currentY)
    {
        // startChangingView and stopChangingView bracket the base chording handling on the viewer.
        getViewer().startChangingView();
        base.startChording(currentX, currentY);
    }
    //--------------------------------------------------------------------------
    protected override void stopChording(int currentX, int currentY)
    {
        base.stopChording(currentX, currentY);
        getViewer().stopChangingView();
    }
    //--------------------------------------------------------------------------
    /**
     * @see PartInstanceListener#startDragging(int,int)
     */
    public override void startDragging(int currentX, int currentY)
    {
        AssemblyExplodedViewListener pThis = this;
        base.startDragging(currentX, currentY);
        // If the grabbed part is not yet listed, the list is rebuilt from the current selection
        // and the part added, so it moves along with the selection. If it is already listed,
        // ctrlDragInstance is cleared so stopDragging leaves the list as it is.
        this.ctrlDragInstance = getDragInstance();
        if (this.ctrlDragInstance != null)
        {
            if (!partList.contains(this.ctrlDragInstance))
            {
                pThis.managePartSelection(getContext().getCurrentSelection());
                pThis.addToPartList(this.ctrlDragInstance);
            }
            else
            {
                this.ctrlDragInstance = null;
            }
        }
        // Starting point for the first offset computed in moveSelectedParts.
        oldX = currentX;
        oldY = currentY;
    }
    //--------------------------------------------------------------------------
    /**
     * @see PartInstanceListener#stopDragging(int,int)
     */
    public override void stopDragging(int currentX, int currentY)
    {
        try
        {
            // Here, we send each of the selectedParts to  move.
            com.fenvovio.jgl.Array selectedParts = new com.fenvovio.jgl.Array();
            // Collects the member of each listed part, in list order, for the session call.
            com.fenvovio.jgl.ForwardIterator i = partList.start();
            while (!i.atEnd())
            {
                selectedParts.add(((PartInstance)i.nextElement()).getMember());
            }
            // A drag without movement sends nothing to the session.
            if (cumulativeVector != null)
            {
                    getContext().getAssemblyExplodedViewSession()
                        .moveMember(selectedParts, cumulativeVector);

                cumulativeVector = null;
            }
        }
        catch (Exception e)
        {
            // Failures from the session are reported, and the list cleanup below still runs.
            ApplicationContext.report(e);
        }

        // Undoes the addition made in startDragging so the temporarily grabbed part does not stay
        // in the list.
        if (ctrlDragInstance != null)
        {
            partList.remove(ctrlDragInstance);
        }
        ctrlDragInstance = null;

        base.stopDragging(currentX, currentY);
    }
    //--------------------------------------------------------------------------
    /**
     * @see PartInstanceListener#updateChordLocation(int,int)
     */
    protected override void updateChordLocation(int currentX, int currentY)
    {
        // Clears the drag instance before the base chord update runs.
        this.setDragInstance(null);
        base.updateChordLocation(currentX, currentY);
    }
    //--------------------------------------------------------------------------
    /**
     * @see PartInstanceListener#updateDragLocation(int,int)
     */
    public override void updateDragLocation(int currentX, int currentY)
    {
        base.updateDragLocation(currentX, currentY);
        // Storing the position makes it the reference for the next offset.
        oldX = currentX;
        oldY = currentY;
    }
    //--------------------------------------------------------------------------
    public override bool ctrlDragEnabled()
    {
        return false;
    }


    //--------------------------------------------------------------------------
    private void addToPartList(PartInstance inputPart)
    {
        // Keeps partList free of duplicates, so a part reached through several selected elements
        // is moved once per step.
        if (!(partList.contains(inputPart)))
        {
            partList.add(inputPart);
        }
    }
    //--------------------------------------------------------------------------
    private VectorXYZ getDragDirection()
    {
        AxisXYZ     selectedAxis = getSelectedTriadAxis();
        return (selectedAxis == null) ? null : selectedAxis.direction;
    }
    //--------------------------------------------------------------------------
    private void managePartSelection(Selection selection)
    {
        AssemblyExplodedViewListener pThis = this;
        // A null selection leaves the current list untouched; otherwise the list is cleared and
        // rebuilt.
        if (selection != null)
        {
            Sequence        primaryContext = selection.getSelectedElements();
            partList.clear();
            com.fenvovio.jgl.ForwardIterator primaryIter = primaryContext.start();
            while (!primaryIter.atEnd())
            {
                Object next = primaryIter.nextElement();
                // A selected part is taken directly. A topology element counts through its owner
                // when that owner is a part. An assembly counts through all its sub-parts, and
                // other element types are skipped.
                if (next is PartInstance)
                {
                    pThis.addToPartList((PartInstance)next);
                }
                else if (next is TopologyInstance)
                {
                    if (((TopologyInstance)next).getOwner() is PartInstance)
                    {
                        pThis.addToPartList((PartInstance)(
                            ((TopologyInstance)next).getOwner()));
                    }
                }
                else if (next is AssemblyInstance)
                {
                    // Sub-parts are gathered into a fresh list, then added one by one through the
                    // duplicate check.
                    Sequence subParts = new com.fenvovio.jgl.Array();
                    ((AssemblyInstance) next).collectAllSubParts(subParts);
                    com.fenvovio.jgl.ForwardIterator iter = subParts.start();
                    while (!iter.atEnd())
                    {
                        PartInstance subPart = (PartInstance) iter.nextElement();
                        pThis.addToPartList(subPart);
                    }
                }
            }
        }        
    }
    //--------------------------------------------------------------------------
    private bool isInPartList(PartInstance inputPart)
    {
        if (partList.indexOf(inputPart) != -1)
        {
            return true;
        }
        return false;
    }
    //--------------------------------------------------------------------------
    private void removeFromPartList(PartInstance inputPart)
    {
        partList.remove(inputPart);
    }
    //--------------------------------------------------------------------------
    private void setDragDirection(VectorXYZ newDirection)
    {
        currentDirection = newDirection;
    }
    //--------------------------------------------------------------------------
    private void updatePartLocations(Sequence parts, VectorXYZ inputVector)
    {
        if (parts != null)
        {
            com.fenvovio.jgl.ForwardIterator p = parts.start();
            while (!p.atEnd())
            {
                PartInstance        partInstance = (PartInstance) p.nextElement();
                // Appends a translation after each part's existing frame transform; each listed
                // part is expected to have a frame on the cached canvas.
                FrameAdapter        frameAdapter =  canvas.findFrameForObject(partInstance);
                frameAdapter.addTransformAfter(TransformXYZ.newTranslation(inputVector));    
            }
        }
        // Repaints even when parts is null.
        canvas.invalidate();    
    }

    /// <summary>
    /// Forwards selection changes to the owning listener's managePartSelection.
    /// </summary>
    public class SelectionObserverAnonymousInnerClassHelper2 : SelectionObserver
    {
        private AssemblyExplodedViewListener outerInstance;

        public override void  updateSelectionObserver(Selection selection, System.Object argument)
        {
            outerInstance.managePartSelection(selection);
        }
        public SelectionObserverAnonymousInnerClassHelper2(AssemblyExplodedViewListener outerInstance)
        {
            this.outerInstance = outerInstance;
        }
    }

} // class AssemblyExplodedViewListener
} // package
