/*
 * Keeps the placement, scale and repository-version state shared by items placed on a drawing
 * sheet, and leaves extent calculation and version updates to subclasses. Each inhabitant holds a
 * list of dependents. Offsets and scale changes pass from a parent down to its aligned dependents,
 * and terminate tears down the whole dependent tree. Version replacement either happens at once or
 * waits in pendingVersion until commitPendingVersionUpdate, and both paths can flag sourceChanged.
 * Constituent checks walk the repository constituent map from the pending or source version with a
 * pluggable predicate, and the obsolete answer is cached in a tri-state field until it is reset.
 */
using System;

using com.renvonix.repository;
using com.renvonix.engineering.server;
using com.renvonix.geometry;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

using com.renvonix.server;
using com.renvonix.utils;

namespace com.renvonix.drawing.server
{
    [Serializable] 
    public abstract partial class SheetInhabitant : DraftingComponent, ISheetInhabitant, IPlaneProducerXYZ
    {
        /// <summary>
        /// Tri-state values for constituentsObsoleteState; the uninitialized value means
        /// anyConstituentsObsolete has not computed its answer yet.
        /// </summary>
        [NonSerialized] public static int OBSOLETE_UNINITIALIZED = -1;
        [NonSerialized] public static int OBSOLETE_TRUE = 1;
        [NonSerialized] public static int OBSOLETE_FALSE = 0;
        // Workcache:
        private RepositoryVersionReference pendingVersion = null;
        /// <summary>
        /// Views that hang off this one; applyOffset, applyScale and terminate all walk this list.
        /// </summary>
        private Sequence dependentInhabitants =  new com.fenvovio.jgl.Array();
        private bool visible = true;
        private bool defaultUpdateChosen = false;
        private bool markupOnly = false;
        /// <summary>
        /// Cache for anyConstituentsObsolete; setAnyConstituentsObsolete with
        /// OBSOLETE_UNINITIALIZED forces a fresh walk.
        /// </summary>
        private int constituentsObsoleteState = OBSOLETE_UNINITIALIZED; // tri-state

        //state
        private double scaleDenominator;
        /// <summary>
        /// getScale divides the numerator by the denominator, so a 1:50 scale is stored as 1 and 50
        /// and gives 0.02. A zero denominator yields infinity or NaN rather than an exception.
        /// </summary>
        private double scaleNumerator;

        private DrawingSheet sheet;

        /// <summary>
        /// Bounding box in sheet coordinates. It moves with projectedWorldOrigin in
        /// setProjectedWorldOrigin and internalApplyOffset, and the subclass's setupExtents
        /// recomputes it. It is not serialized, so it is null after deserialization, and
        /// internalApplyOffset checks for that.
        /// </summary>
        [NonSerialized] private ExtentUV tightExtents = ExtentUV.EMPTY_UV;
        /// <summary>
        /// Supplies the plane for getPlane and getViewTransform, so it must be set before either is
        /// called.
        /// </summary>
        private IPlaneProducerXYZ planeProducer;
        [NonSerialized] private bool sourceChanged = false;
        [NonSerialized] private bool candidateForReprojection = false; // used only while replacing component versions.
        [NonSerialized] private bool hasMissingConfiguration = false;

        private RepositoryVersionReference version;
        /// <summary>
        /// Sheet position of the world origin; together with the design-unit-adjusted scale it
        /// defines viewToSheet.
        /// </summary>
        [NonSerialized] private PointUV projectedWorldOrigin;

        public abstract override double getDesignUnitAdjustedScale();

        /// <summary>
        /// Stores the arguments as given, with numerator before denominator. The workspace comes
        /// from the sheet; with no sheet it is null, and initialize can set it later.
        /// </summary>
        public SheetInhabitant(
            DrawingSheet sheet,
            PointUV projectedWorldOrigin,
            IPlaneProducerXYZ planeProducer,
            RepositoryVersionReference version,
            double scaleNumerator,
            double scaleDenominator)
            : base(sheet == null ? null : sheet.getWorkspace())
        {
            this.sheet = sheet;
            this.projectedWorldOrigin = projectedWorldOrigin;
            this.planeProducer = planeProducer;
            this.version = version;
            this.scaleNumerator = scaleNumerator;
            this.scaleDenominator = scaleDenominator;
        } // constructor

        #region subclasses implement these...
        public abstract void updateAllVersions();
        public abstract void updateVersion(RepositoryVersionReference version);
        /** The inhabitant has changed somewhere in one of its parent repo blocks,
         * notify it of the change.  The views should handle any logic regarding
         * doing the update or not themselves.  Also, if the parent notifies this
         * component that its root repo block (current version) has changed, then
         * this component should be updated to the current view.  The parameters
         * will indicate whether or not the parent notified the views of its root
         * repo block and the old and new repo references.  Views might also update
         * the versions of their dependents, but in this present model, they don't.
         * The default update version update will handle that at the drawing level.
         * This simplifies the code somewhat.
         */
        public abstract void onConstituentChanged(RepositoryVersionReference parentVersion, RepositoryVersionReference childVersion, bool isDefaultUpdate);
        /// <summary>
        /// Recomputes tightExtents for the current scale and plane. applyScale relies on it through
        /// setupExtents(bool) to find the new center, and setProjectedWorldOrigin calls it when no
        /// origin exists yet.
        /// </summary>
        public abstract void setupExtents();
        #endregion
        /// <summary>
        /// applyOffset checks this before moving a dependent with its parent. Returning false keeps
        /// that dependent in place, and its own dependents are not visited either.
        /// </summary>
        public virtual bool canOffsetWithParent()
        {
            return true;
        } // canOffsetWithParent
        /// <summary>
        /// Promotes a deferred default-update version to the source version and flags the source as
        /// changed. The pending slot is cleared in every case, so a second call does nothing.
        /// </summary>
        public virtual void commitPendingVersionUpdate()
        {
            if (pendingVersion != null)
            {
                sourceChanged = true;
                version = pendingVersion;
            } // if
            pendingVersion = null;
        } // commitPendingVersionUpdate
        /// <summary>
        /// Attaches this inhabitant to the given sheet. It first removes itself from that same
        /// sheet, so a repeated call does not list it twice; that removal is from the sheet passed
        /// in, not from any sheet held before. An existing workspace is kept.
        /// </summary>
        public virtual void initialize(DrawingSheet sheet)
        {
            if (sheet != null)
            { // To start over.
                sheet.removeInhabitant(this);
            } // if
            this.sheet = sheet;
            if (getWorkspace() == null && sheet != null)
            {
                setWorkspace(sheet.getWorkspace());
            }  // if
            if (this.sheet != null)
            {
                sheet.addInhabitant(this);
            }
        } // initialize
        /// <summary>
        /// Builds the whole dependent tree below this inhabitant, depth first. It starts from a
        /// clone of the direct dependents and copies each dependent's own recursive result into it.
        /// </summary>
        public Sequence getAllRecursiveDependentViews()
        {
            Sequence result = getDependentInhabitants();
            ForwardIterator pos = getDependentInhabitants().start();
            while (!pos.atEnd())
            {
                Copying.copy(
                    ((SheetInhabitant) pos.nextElement()).getAllRecursiveDependentViews(),
                    result);
            } // while
            return result;
        } // getAllRecursiveDependentViews
        /// <summary>
        /// Appends to alignedDependentViews each dependent that is an AlignedView and currently
        /// aligned, then that dependent's aligned descendants. A dependent that is not aligned, or
        /// not an AlignedView, ends that branch, so its own dependents are not collected.
        /// </summary>
        public void getAllAlignedRecursiveDependentViews(
            Sequence alignedDependentViews)
        {
            ForwardIterator pos = getDependentInhabitants().start();
            while (!pos.atEnd())
            {
                SheetInhabitant dependentView =
                    (SheetInhabitant) pos.nextElement();
                if (dependentView is AlignedView)
                { // dependent is aligned-able
                    if (((AlignedView) dependentView).isAligned())
                    { // aligned as such as to be moved with by the reference
                        alignedDependentViews.add(dependentView);
                        // Cascade.
                        dependentView.getAllAlignedRecursiveDependentViews(
                            alignedDependentViews);
                    } // if
                } // if
            } // while
        } // getAllAlignedRecursiveDependentViews
        public virtual bool getCandidateForReprojection()
        {
            return candidateForReprojection;
        } // getCandidateForReprojection
        /// <summary>
        /// Returns a member-wise clone of the list object rather than the field itself; the methods
        /// here iterate over this clone.
        /// </summary>
        public virtual Sequence getDependentInhabitants()
        {
            return (Sequence) dependentInhabitants.MemberwiseClone();
        } // getDependentInhabitants
        /// <summary>
        /// Hidden inhabitants report EMPTY_UV so they take no space; visible ones delegate to
        /// getExtents(true).
        /// </summary>
        public override ExtentUV getExtents()
        {
            if (!getVisible())
            { // not visible... This might not happen.
                return ExtentUV.EMPTY_UV;
            } // if visible but still need check
            return getExtents(true);
        } // getExtents
        /// <summary>
        /// At this level the flag is ignored and the tight extents are returned unchanged.
        /// </summary>
        public override ExtentUV getExtents(bool includeReferencePoints)
        {
            return getTightExtents();
        } // getExtents
        public virtual PointUV getLowerLeftCorner()
        {
            return tightExtents.lower;
        } // getLowerLeftCorner
        /// <summary>
        /// Identity hook applied to every movement that applyScale computes; subclasses can
        /// constrain or alter the vector.
        /// </summary>
        public virtual VectorUV getMovementVector(VectorUV rawMovement)
        {
            return rawMovement;
        } // getMovementVector
        public virtual RepositoryVersionReference getPendingVersion()
        {
            return pendingVersion;
        } // getPendingVersion
        public virtual PlaneXYZ getPlane()
        {
            return planeProducer.getPlane();
        } // getPlane
        public PointUV getProjectedWorldOrigin()
        {
            return projectedWorldOrigin;
        } // getProjectedWorldOrigin
        public virtual ISheetInhabitant getReferenceInhabitant()
        {
            return getReferenceInhabitantLocal(); 
        } // getReferenceInhabitant
        /**
         * getReferenceInhabitantLocal: Returns the reference inhabitant
         * of this inhabitant. If no reference inhabitant is set for
         * this inhabitant, it returns null. 
         */
        public virtual SheetInhabitant getReferenceInhabitantLocal()
        {
            return null;
        }// getReferenceInhabitantLocal
        public override double getScale()
        {
            return scaleNumerator / scaleDenominator;
        } // getScale
        public override double getScaleDenominator()
        {
            return scaleDenominator;
        } // getScaleDenominator
        public override double getScaleNumerator()
        {
            return scaleNumerator;
        } // getScaleNumerator
        public sealed override IDrawingSheet getSheet()
        {
            return sheet;
        } // getSheet
        public virtual RepositoryVersionReference getSourceVersion()
        {
            return version;
        } // getSourceVersion
        public virtual void addDependentInhabitant(
            SheetInhabitant dependentInhabitant)
        {
            dependentInhabitants.add(dependentInhabitant);
        } // addDependentInhabitant
        /// <summary>
        /// Moves this inhabitant by rawOffset, then applies the same offset to each dependent that
        /// allows it, which carries on through their dependents. Unaligned AlignedView dependents,
        /// and dependents whose canOffsetWithParent is false, stay put together with their
        /// subtrees.
        /// </summary>
        public virtual void applyOffset(PointUV rawOffset)
        {
            SheetInhabitant inhabitant = this;
            inhabitant.internalApplyOffset(rawOffset.u, rawOffset.v);
            ForwardIterator pos = getDependentInhabitants().start();
            while (!pos.atEnd())
            {
                SheetInhabitant view = (SheetInhabitant) pos.nextElement();
                if (view is AlignedView && !((AlignedView) view).isAligned())
                {
                    continue;
                } // if

                if (view.canOffsetWithParent())
                {
                    view.applyOffset(rawOffset);
                } // if
            } // while
        } // applyOffset
        /// <summary>
        /// Changes the scale but keeps the view centered where it was, then carries the dependents
        /// along. The denominator comes first here, unlike in the constructor. detailProportion is
        /// the new scale over the old one: going from 1/2 to 1/1 gives 1.0 / 0.5 = 2.
        /// </summary>
        public virtual void applyScale(
            double scaleDenominator,
            double scaleNumerator)
        {
            // Must be computed before the fields are overwritten, because it reads the old scale
            // through the getters.
            double detailProportion =
                (scaleNumerator / scaleDenominator) /
                (getScaleNumerator() / getScaleDenominator());
            this.scaleDenominator = scaleDenominator;
            this.scaleNumerator = scaleNumerator;

            // setupExtents(false) recomputes the extents at the new scale, which can shift the
            // center. The offset from the new center back to oldCenter restores it. The
            // applyOffset call also moves aligned dependents by that same amount.
            PointUV oldCenter = getTightExtents().getCenter();
            setupExtents(false);
            VectorUV offset = new VectorUV(
                getTightExtents().getCenter(),
                oldCenter);
            applyOffset(getMovementVector(offset).asPoint());

            // Handle dependent views:
            ForwardIterator pos = getDependentInhabitants().start();
            while (!pos.atEnd())
            {
                SheetInhabitant dependentView = (SheetInhabitant) pos.nextElement();
                if (dependentView is AlignedView && !((AlignedView) dependentView).isAligned())
                    continue;
                // Undoes the move that the applyOffset above passed to this dependent, so only the
                // spacing step below places it.
                dependentView.applyOffset(dependentView.getMovementVector(offset.reverse()).asPoint());

                // Detail views are only shifted back, so they keep their own scale and position.
                // Other dependents keep their distance from the old center, multiplied by
                // detailProportion. A dependent 10 units right of center with proportion 2 gives
                // current 10, scaled 20, difference 10, so it ends up 20 units away.
                if (!(dependentView is DetailView))
                {
                    VectorUV current = new VectorUV(
                        oldCenter,
                        dependentView.getTightExtents().getCenter());
                    VectorUV difference = current.scale(detailProportion).subtract(current);
                    dependentView.applyOffset(dependentView.getMovementVector(difference).asPoint());

                    // Rescaling the dependent repeats the same process for its own dependents.
                    dependentView.applyScale(scaleDenominator, scaleNumerator);
                } // if
            } // while
        } // applyScale

        public DrawingSheet getSheetLocal()
        {
            return sheet;
        } // getSheetLocal
        public override ExtentUV getTightExtents()
        {
            return tightExtents;
        } // getTightExtents
        /// <summary>
        /// Maps world points into this view's plane by inverting the plane's transform, then
        /// applies the design-unit-adjusted scale.
        /// </summary>
        public virtual TransformXYZ getViewTransform()
        {
            return TransformXYZ.newConcatenation(
                new TransformXYZ[]
                {
                    getPlane().asTransform().invert(),
                    TransformXYZ.newScale(getDesignUnitAdjustedScale())
                });
        } // getViewTransform
        public virtual bool isMarkupOnly()
        {
            return markupOnly;
        } // isMarkupOnly
        public virtual void removeDependentInhabitant(
            SheetInhabitant dependentInhabitant)
        {
            dependentInhabitants.remove(dependentInhabitant);
        } // removeDependentInhabitant
        /**
         * Replaces version on this inhabitant as appropriate.
         */
        public virtual void replaceVersion(
            RepositoryVersionReference parentReference,
            RepositoryVersionReference oldVersion,
            RepositoryVersionReference newVersion,
            bool isDefaultUpdate)
        {
            // Takes effect only when parentReference is null or equals the workspace's current
            // version, and the source version has the same repository identifiers as oldVersion;
            // otherwise nothing changes.
            RepositoryVersionReference curParent = getWorkspace().getCurrentVersion();
            bool contextMatches = false;
            if (parentReference == null || curParent.Equals(parentReference))
            {
                contextMatches = true;
            }
            if (contextMatches && getSourceVersion() != null && getSourceVersion().isEquivalentRepoIdentifiers(oldVersion))
            {
                // A default update with a real change waits in pendingVersion for
                // commitPendingVersionUpdate. When old and new compare equal under equals(...,
                // false), the version is swapped at once and no change is flagged.
                if (isDefaultUpdate)
                {
                    if (!oldVersion.equals(newVersion, false))
                    {
                        pendingVersion = newVersion;
                    } // if
                    else
                    {
                        version = newVersion;
                    } // else
                } // if
                else
                {
                    // An explicit update takes effect now. It flags sourceChanged only when the
                    // versions differ and neither one is a temporary reference.
                    version = newVersion;
                    if (!oldVersion.equals(newVersion, false))
                    {
                        if (!(oldVersion.isTemporaryReference() || newVersion.isTemporaryReference()))
                        {
                            sourceChanged = true;
                        }
                    } // if
                } // else
            }
        } // replaceVersion
        /// <summary>
        /// Takes one of the OBSOLETE_ values; OBSOLETE_UNINITIALIZED makes the next
        /// anyConstituentsObsolete call walk the constituents again.
        /// </summary>
        public virtual void setAnyConstituentsObsolete(int anyConstituentsObsolete)
        {
            constituentsObsoleteState = anyConstituentsObsolete;
        } // setAnyConstituentsObsolete
        public virtual void setCandidateForReprojection(bool candidateForReprojection)
        {
            this.candidateForReprojection = candidateForReprojection;
        } // setCandidateForReprojection
        public virtual void setDefaultUpdateChosen(bool inputValue)
        {
            defaultUpdateChosen = inputValue;
        } // setDefaultUpdateChosen
        public virtual void setIsMarkupOnly(bool isMarkupOnly)
        {
            this.markupOnly = isMarkupOnly;
        } // setIsMarkupOnly
        public virtual void setHasMissingConfiguration(bool hasMissingConfiguration)
        {
            this.hasMissingConfiguration = hasMissingConfiguration;
        }
        /// <summary>
        /// Moves the inhabitant so its lower-left corner lands on the given point, by shifting the
        /// origin by the difference. Moving the corner from (1,1) to (4,2) shifts the origin and
        /// the extents by (3,1).
        /// </summary>
        public virtual void setLowerLeftCorner(PointUV lowerLeftCorner)
        {
            PointUV adjustment = lowerLeftCorner.subtract(getLowerLeftCorner());
            setProjectedWorldOrigin(getProjectedWorldOrigin().add(adjustment));
        } // setLowerLeftCorner
        public virtual void setPendingVersion(RepositoryVersionReference pendingVersion)
        {
            this.pendingVersion = pendingVersion;
        } // setPendingVersion
        public virtual void setSheet(DrawingSheet sheet)
        {
            this.sheet = sheet;
        } // setSheet
        public virtual void setPlaneProducer(IPlaneProducerXYZ planeProducer)
        {
            this.planeProducer = planeProducer;
        } // setPlaneProducer
        /// <summary>
        /// Moves the origin and shifts tightExtents by the same amount; moving the origin from
        /// (2,3) to (5,3) moves the extents 3 along u. If no origin exists yet, setupExtents runs
        /// first, and the subtraction below needs projectedWorldOrigin to be non-null by then.
        /// </summary>
        public virtual void setProjectedWorldOrigin(
            PointUV newProjectedWorldOrigin)
        {
            if (projectedWorldOrigin == null)
            {
                setupExtents();
            }
            PointUV adjustment = newProjectedWorldOrigin.subtract(projectedWorldOrigin);
            projectedWorldOrigin = newProjectedWorldOrigin;
            tightExtents = tightExtents.offset(adjustment);
        } // setProjectedWorldOrigin
        public virtual void setScaleNumerator(double scaleNumerator)
        {
            this.scaleNumerator = scaleNumerator;
        } // setScaleNumerator
        public virtual void setScaleDenominator(double scaleDenominator)
        {
            this.scaleDenominator = scaleDenominator;
        } // setScaleDenominator

        /// <summary>
        /// Called by applyOffset; skips the origin or the extents when either is null.
        /// </summary>
        private void internalApplyOffset(
            double uAdjustment,
            double vAdjustment)
        { // This occurs upon application of a parent-applied offset.
            if (projectedWorldOrigin != null)
                projectedWorldOrigin =
                    projectedWorldOrigin.offset(uAdjustment, vAdjustment);
            if (tightExtents != null)
                tightExtents = tightExtents.offset(uAdjustment, vAdjustment);
        } // internalApplyOffset
        /**
         * Call a predicate function for all constituents of this
         * component's version. If it returns RETURN_TRUE for any constituent,
         * traversal halts and returns true. For any other result, traversal
         * continues to the next constituents. This method will return false 
         * if the callback has not returned true after a complete traversal of all 
         * constituents. If this component doesn't have a version,
         * or constituent maps don't exist, then it returns false without
         * calling the predicate method.
         */
        private bool traverseConstituents(
            VersionCheckPredicate versionCheckPredicate)
        {
            // Since the default pending update version has priority...
            RepositoryVersionReference rootVersion = pendingVersion != null ? pendingVersion : getSourceVersion();
            if (rootVersion != null)
            {
                EngineeringSession rootSession = (EngineeringSession) getWorkspace().getEngineeringSession().getRootSession();
                ConstituentMap constituentMap = rootSession.getConstituentMapLocal();
                if (constituentMap == null)
                {
                    return false;
                }
                Drawing drawingPart = getWorkspace().getOwnedDrawingLocal();
                RepositoryVersionReference curVersionRef = getWorkspace().getCurrentVersion();
                // The first check pairs the workspace's current version with the root, before any
                // constituent is visited.
                int state = versionCheckPredicate.execute(curVersionRef, rootVersion);
                if (state == versionCheckPredicate.RETURN_TRUE)
                {
                    return true;
                }
                // Queue-driven walk over the constituent map: each version taken from the queue
                // has its constituents checked and then queued in turn. Only RETURN_TRUE stops the
                // walk; RETURN_FALSE and CONTINUE both let it go on.
                Queue queue = new Queue();
                queue.push(rootVersion);
                while (!queue.isEmpty())
                {
                    RepositoryVersionReference next = (RepositoryVersionReference) queue.pop();
                    Object constituents = constituentMap.getConstituents(next); 
                    // Entries that are not a Sequence are neither checked nor expanded.
                    if (constituents is Sequence)
                    { // Could be String.
                        Sequence constituentList = (Sequence) constituents;
                        ForwardIterator pos = constituentList.start();
                        while (!pos.atEnd())
                        {
                            RepositoryVersionReference preindent = (RepositoryVersionReference) pos.nextElement();
                            // A constituent that the drawing marks obsolete is swapped for the
                            // session's recorded replacement under this parent. The replacement is
                            // what gets checked and walked further.
                            if (drawingPart.isObsoleteVersion(preindent))
                            {
                                RepositoryVersionReference postindent = rootSession.getReplacedReference(next, preindent);
                                state = versionCheckPredicate.execute(next, postindent);
                                if (state == versionCheckPredicate.RETURN_TRUE)
                                {
                                    return true;
                                }
                                queue.add(postindent);
                            }
                            else
                            {
                                state = versionCheckPredicate.execute(next, preindent);
                                if (state == versionCheckPredicate.RETURN_TRUE)
                                {
                                    return true;
                                }
                                queue.add(preindent);
                            } // else
                        } // while
                    } // if
                } // while
            } // if
            return false;
        } // traverseConstituents

        /// <summary>
        /// Computes the answer once, by running ObsoleteVersionCheckPredicate over the constituent
        /// walk, and caches it as OBSOLETE_TRUE or OBSOLETE_FALSE. Later calls return the cached
        /// value until setAnyConstituentsObsolete resets it.
        /// </summary>
        public virtual bool anyConstituentsObsolete()
        {
            if (constituentsObsoleteState == OBSOLETE_UNINITIALIZED)
            {
                Drawing drawingPart = getWorkspace().getOwnedDrawingLocal();
                VersionCheckPredicate versionCheckPredicate =
                    new ObsoleteVersionCheckPredicate(this, drawingPart);
                bool obsoleteFound = traverseConstituents(versionCheckPredicate);
                if (obsoleteFound)
                {
                    constituentsObsoleteState = OBSOLETE_TRUE;
                }
                else
                {
                    constituentsObsoleteState = OBSOLETE_FALSE;
                }
            } // if
            return constituentsObsoleteState == OBSOLETE_TRUE;
        } // anyConstituentsObsolete
        public virtual bool getVisible()
        {
            return visible;
        } // getVisible
        public virtual bool getHasMissingConfiguration()
        {
            return hasMissingConfiguration;
        }
        /// <summary>
        /// This flag and the next one are always false at this level.
        /// </summary>
        public virtual bool getHasProjectedLatestDesign()
        {
            return false;
        } // getHasProjectedLatestDesign
        public virtual bool getHasObsoleteConstituentRvr()
        {
            return false;
        } // getHasObsoleteConstituentRvr
        public virtual void setVisible(bool visible)
        {
            this.visible = visible;
        } // setVisible
        /**
         * hasSourceChanged:  Returns true if the source for this inhabitant has changed;
         * false if not.
         */
        public virtual bool hasSourceChanged()
        {
            return sourceChanged;
        } // hasSourceChanged
        /**
         * isFoundInThisView: Returns true if this inhabitant contains a pending version
         * update to updateOldChildVersion.
         */
        public virtual bool isFoundInThisView(RepositoryVersionReference inputParentVersion,
            RepositoryVersionReference inputOldChildVersion,
            RepositoryVersionReference inputNewChildVersion)
        { // Internally, we believe/hope/know no renames have occured.
            // Delegates to traverseConstituents with a VersionCheckPredicateImpl built from the
            // three references. The answer therefore comes from the same walk, including the start
            // from the pending version.
            SheetInhabitant sub = this;
            VersionCheckPredicate versionCheckPredicate =
                new VersionCheckPredicateImpl(sub,
                                        inputParentVersion,
                                        inputOldChildVersion,
                                        inputNewChildVersion);
            return sub.traverseConstituents(versionCheckPredicate);
        } // isFoundInThisView
        public virtual void setTightExtents(ExtentUV tightExtents)
        {
            this.tightExtents = tightExtents;
        } // setTightExtents
        /// <summary>
        /// Unlike setProjectedWorldOrigin, this leaves tightExtents where they are.
        /// </summary>
        public virtual void setProjectedWorldOriginOnly(PointUV projectedWorldOrigin)
        {
            this.projectedWorldOrigin = projectedWorldOrigin;
        } // setProjectedWorldOriginOnly
        /**
         * setSourceChanged:  Sets sourceChanged equal to the value of inputValue.
         */
        public virtual void setSourceChanged(bool inputValue)
        {
            sourceChanged = inputValue;
        } // setSourceChanged
        /// <summary>
        /// The flag is ignored here; the abstract setupExtents does the work.
        /// </summary>
        public virtual void setupExtents(bool calculateExtents)
        {
            setupExtents();
        } // setupExtents
        /// <summary>
        /// Detaches from the sheet and the workspace, then removes each dependent from the list and
        /// terminates it, which continues down the tree. The list is nulled afterwards, and the
        /// null check in the loop lets a repeated call skip the dependents.
        /// </summary>
        public override void terminate()
        {
            setSheet(null);
            setWorkspace(null);

            while (dependentInhabitants != null && !dependentInhabitants.isEmpty())
            {
                SheetInhabitant inhanbitant = (SheetInhabitant) dependentInhabitants.popFront();
                inhanbitant.terminate();
            }

            sheet = null;
            planeProducer = null;
            version = null;
            dependentInhabitants = null;
            base.terminate();
        } // terminate
        public virtual void updateFormatHolders()
        {
        }
        /// <summary>
        /// Builds the view-to-sheet mapping from the design-unit-adjusted scale and a translation
        /// by the projected world origin, so the origin must be set.
        /// </summary>
        public TransformUV viewToSheet()
        {
            PointUV projectedOrigin = getProjectedWorldOrigin();
            return TransformUV.newScale(getDesignUnitAdjustedScale()).multiply(TransformUV.newTranslation(projectedOrigin.u, projectedOrigin.v));
        } // viewToSheet
        public bool wasDefaultUpdateChosen()
        {
            return defaultUpdateChosen;
        } // wasDefaultUpdateChosen

        /// <summary>
        /// Callback for traverseConstituents, called with each parent and child version pair. The
        /// walk compares results only against RETURN_TRUE, so any other result, including
        /// RETURN_FALSE, lets it continue. The codes are readonly instance fields, so they are read
        /// through the predicate instance.
        /// </summary>
        public abstract class VersionCheckPredicate
        {
            public readonly int RETURN_TRUE = 0;
            public readonly int RETURN_FALSE = 1;
            public readonly int CONTINUE = 2;

            private readonly SheetInhabitant enclosingInhabitant;

            public VersionCheckPredicate(SheetInhabitant enclosingInhabitant)
            {
                this.enclosingInhabitant = enclosingInhabitant;
            }

            public abstract int execute(
                RepositoryVersionReference parentReference,
                RepositoryVersionReference childReference);
        } // VersionCheckPredicate
    } // SheetInhabitant

}
