using System;  

using com.renvonix.constraint;  
using com.renvonix.constraint.server;  
using com.renvonix.design;  
using com.renvonix.design.ops;  
using com.renvonix.design.server;  
using com.renvonix.design.light;  
using com.renvonix.drawing;  
using com.renvonix.engineering;  
using com.renvonix.engineering.server;  
using com.renvonix.geometry;  
using com.renvonix.net;  
using com.renvonix.parametrics;  
using com.renvonix.parametrics.server;  
using com.renvonix.repository;  
using com.renvonix.topology;  
using com.renvonix.topology.server;  
using com.renvonix.utils;  
using com.fenvovio.jgl;  
using com.ms.com;  
using com.ms.vjsharp.cor;
using COMCallbackWrappers;  
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.drawing.server
{
    public abstract partial class DrawingView : SheetInhabitant, IDrawingView, IPlaneProducerXYZ
    {
        #region Private Utility Methods

        /// <summary>
        /// Find the corresponding flattened face for a face on the physical design.
        /// This method will return null if the face does not exist in the flat pattern.
        /// Note that this method only works for flat patterns (ones that contain only
        /// curve projection data).
        /// </summary>
        /// <param name="faceFromDesign">the face on the actual design; must be non-null</param>
        /// <returns>the face of the flattened design that corresponds to the same feature;
        /// returns null if the face is not found</returns>
        private IFace getFlattenedFace(IFace faceFromDesign)
        {
            IFace retval = null;
            try
            {
                // Only flat views of sheet-metal parts carry the flattened projection bodies
                // searched here; every other view returns null without looking.
                if (isFlatViewOfSheetMetalPart())
                {
                    String autograph = faceFromDesign.getFullAutograph();
                    Sequence projBodies = this.getProjectionBodies();
                    if (projBodies != null)
                    {
                        ForwardIterator solidIter = projBodies.start();
                        while (solidIter.hasMoreElements())
                        {
                            ISolidBody body = (ISolidBody)solidIter.nextElement();
                            Sequence seq = body.getFaces(false, false);
                            ForwardIterator iter = seq.start();
                            while (iter.hasMoreElements())
                            {
                                IFace face = (IFace)iter.nextElement();
                                // Faces are matched by full autograph, not by identity, because
                                // the flattened projection bodies are separate bodies from the
                                // design; the first match across all projection bodies wins.
                                if (autograph.Equals(face.getFullAutograph()))
                                {
                                    return face;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception t)
            {
                // Any failure during the search is wrapped and dropped, so a thrown exception
                // looks the same to callers as a face that is not in the flat pattern: null comes
                // back.
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
            }
            return retval;
        }
        #endregion Private Utility Methods

        /// <summary>
        /// Return if the view should project the latest design with overrides applied even though
        /// the view is tracking the primary history layer.
        /// </summary>      
        public virtual bool getHaveOverridenFHLRequest()
        {
            return this.haveOverridenFHLRequest;
        }

        /// <summary>
        /// Return the last face on the member's design solid body whose state ID matches
        /// the given hole operation state.
        /// </summary>
        private IFace getHoleFaceByOperation(int holeOperationStateId, Guid memberGuid)
        {
            IFace result = null;

            ISolidBody body = getDesignSolidBody(memberGuid);
            if (body == null)
                return result;

            Sequence seq = body.getFaces(false, false);

            ForwardIterator fi = seq.start();
            // Every face is visited and later matches overwrite earlier ones, so when several
            // faces share the state ID the last one in body order is returned; null means no face
            // matched or the body was missing.
            while (!fi.atEnd())
            {
                IFace face = (IFace)fi.nextElement();
                if (face.getStateID(false) == holeOperationStateId)
                    result = face;
            }

            return result;
        }

        /// <summary>
        /// Find the operation for this topology
        /// </summary>
        private HoleOperation getHoleOperation(IFace face, DesignMember member)
        {
            HoleOperation ret = (HoleOperation)getHoleMajorFaceOperationPairs().getOperation(face, member);

            return ret;
        }

        /// <summary>
        /// Finds all flat faces on designs from the operation
        /// </summary>
        /// <remarks>This method only works for hole projections.
        /// </remarks>        
        private Sequence getAllHoleFacesByOperation(IDesignOperation holeOperation, int holeOperationStateId,
            Guid memberGuid)
        {
            Sequence seq = new Array();

            // Flat sheet-metal views take hole faces from the major-face/operation pairs, because
            // the flattened faces do not keep the design's state IDs; other views filter the root
            // reference view's body by state ID instead.
            if (isFlatViewOfSheetMetalPart())
            {
                ForwardIterator iter = getHoleMajorFaceOperationPairs().start();

                while (!iter.atEnd())
                {
                    Pair p = (Pair)iter.nextElement();
                    IFace face = FaceOperationAssociator.getFace(p);
                    HoleOperation operation = (HoleOperation)FaceOperationAssociator.getOperation(p);

                    // Reference comparison on purpose: only pairs holding this exact operation
                    // instance count, not an equal-looking one.
                    if (operation == holeOperation)
                        seq.add(face);
                }
            }
            else
            {
                // The body comes from the root reference view rather than this view, so derived
                // views match against the same design body their source projected.
                ISolidBody body = getSourceViewDesignSolidBody(this.getRootReferenceViewLocal(), memberGuid);
                if (body == null)
                    return seq;

                Sequence bseq = body.getFaces(false, false);

                ForwardIterator fi = bseq.start();
                while (!fi.atEnd())
                {
                    IFace face = (IFace)fi.nextElement();
                    if (face.getStateID(false) == holeOperationStateId)
                        seq.add(face);
                }
            }

            return seq;
        }

        private Pair getOperationTransformPair(IFace face, TopologyOperation rawOperation)
        {
            // A tapped operation applies directly, so it is paired with the identity transform.
            if (rawOperation is ITappedOperation)
                return new Pair(rawOperation, TransformXYZ.IDENTITY_TRANSFORM);

            if (rawOperation is PatternOperation)
            {
                // For a pattern, the face's sub-state ID selects which pattern instance produced
                // it, and that instance carries its own transform.
                int faceSubstateId = face.getSubStateID();

                Pair p = ((PatternOperation)rawOperation).getOperationTransformPair(faceSubstateId);
                // A pattern pair is accepted only when it yields a tapped operation and a
                // transform; anything else falls through to null, meaning no tapped operation
                // applies.
                if (p.first is ITappedOperation && p.second is TransformXYZ)
                    return p;
            }

            return null;
        }

        /// <summary>
        /// Find the tapped operation for this topology
        /// </summary>
        private TopologyOperation getTappedOperation(IFace face, DesignMember member)
        {
            TopologyOperation ret = getTappedHoleFaceOperationPairs().getOperation(face, member);

            return ret;
        }

        private ISolidBody getSourceViewDesignSolidBody(DrawingView sourceView, Guid guid)
        {
            ISolidBody body = sourceView.getDesignSolidBody(guid, true);

            // A light solid body stands in for the full body; callers here need real faces, so the
            // loaded body behind it is used.
            if (body is LightPartWorkspace.LightSolidBody)
                body = ((LightPartWorkspace.LightSolidBody)body).getLoadedSolidBody();

            return body;
        }

        private PointUV getTitleAnchorPointUV()
        {
            ExtentUV extents = getEdgeExtents();
            PointUV center = extents.getCenter();

            double sheetScale = this.getWorkspace().getDefaultTextSize();
            double textSize = sheetScale * VIEW_TITLE_TEXT_SIZE_FACTOR;
            // The title is centred by shifting left by an estimated half width: text height times
            // character count times the width factor. For example, text size 5, a 10-character
            // title and factor 0.5 give an offset of 25.
            double offsetX = textSize * viewTitle.Length * CHARACTER_WIDTH_CONVERTER;

            // The anchor sits half a text height below the lower edge of the view's extents, so
            // the title clears the geometry.
            return new PointUV(center.u - offsetX, extents.lower.v - (textSize / 2));
        }

        private int getUniqueNodesCount(Sequence nodes)
        {
            Sequence seq = new Array();

            ForwardIterator iter = nodes.start();
            while (iter.hasMoreElements())
            {
                PointUV node = (PointUV)iter.nextElement();
                // Nodes that appear more than once are added only once, so the result is the
                // number of distinct points. For example, nodes A, B, A, C give 3. The count and
                // contains calls make this quadratic in the number of nodes.
                if (nodes.count(node) > 1)
                {
                    // Only add the node if it's not already added 
                    if (!seq.contains(node))
                        seq.add(node);
                }
                else
                    seq.add(node);
            }
            return seq.size();
        }

        private MeasurementFormat getUpdatedMeasurementFormat(double unitConversionFactor)
        {
            MeasurementFormat format = getWorkspace().getDistanceFactory().newFormat();
            this.updateDistanceMeasurementFormat(format, unitConversionFactor);
            return format;
        }

        public virtual bool isFlatViewOfSheetMetalPart()
        {
            IDesign design = getDesign();
            // All three conditions must hold: flat-pattern display, a part rather than an
            // assembly, and a sheet-metal part.
            return showAsFlatPattern() &&
                   design is IDesignPart &&
                   ((IDesignPart)design).isSheetMetalPart();
        }

        /// <summary>
        /// returns whether the face is a major face on the solidBody for the feature which is
        /// the target of the operation for this drawing view and belongs to member
        /// </summary>
        /// <param name="context">the topology context to search in</param>
        /// <param name="face">check for this face</param>
        /// <param name="solidBody">check within this solidBody for major faces</param>
        /// <param name="memberConfigID">the configuration id of the member upon which the drawing-view operation operates</param>
        /// <returns>whether the face is a major face</returns>
        private bool isMajorFaceForOperation(TopologyContext context,
                                                IFace face,
                                                ISolidBody solidBody,
                                                java.lang.Integer memberConfigID)
        {
            bool retval = false;

            java.lang.Integer majorIndex = new java.lang.Integer(context.findTopologyIndex(face, solidBody));

            java.lang.Integer stateID = new java.lang.Integer(face.getStateID(false));

            // A face whose state ID is unknown to the context can never be a major face, so the
            // function returns false before the index table is consulted.
            int stateIndex = context.getStateIDs().indexOf(stateID);

            if (stateIndex < 0)
                return false;

            // Face indices are keyed by state ID together with member configuration ID, so the
            // same feature in another configuration does not match.
            Pair p = new Pair(stateID, memberConfigID);
            Sequence seq = (Sequence)context.getFaceIndices().get(p);

            if (seq == null)
                return false;

            // The face counts as major only when its own topology index in the body is listed for
            // that state and configuration.
            int faceIndex = seq.indexOf(majorIndex);

            if (faceIndex < 0)
                return false;

            return true;
        }

        /**
         * Validates that the hole face and the hole operation generate a valid sketch plane.
         */
        private bool isValidSketchPlane(IFace face, HoleOperation operation, PlaneXYZ startPlane)
        {
            if (face == null)
                return false;

            // shortcut:  only need to check against the height of the drawing plane, since
            // all valid sketch planes are parallel.  this should be fast.
            TransformXYZ modelToFlat = this.getFlattenedFaceTransform(face);
            // With no hole operation, the caller's start plane stands in for the thread start
            // plane.
            PlaneXYZ threadStart = (operation == null) ? startPlane : operation.getThreadStartPlane();
            // The thread start plane is moved into flat space with the same face transform used
            // for projection before the check is made.
            PlaneXYZ sketchPlane = modelToFlat.transform(threadStart);

            return sketchPlane.isParallel(this.getPlane());
        }

        /// <summary>
        /// Checks if the view object is related to a design (i.e view is not
        /// an orphan)
        /// </summary>
        /// <returns></returns>
        private bool isViewOfDesignPart()
        {
            if (getDesign() is DesignPart)
                return true;

            return false;
        }

        private OperationTargetProxy newTopologyTargetProxy(IDesignMember designMember,
                                                       ITopologyObject topologyObject)
        {
            return newTopologyTargetProxy(designMember, topologyObject, null);
        }

        /// <summary>
        /// Creates a target proxy for the specified topology object
        /// </summary>

        /// <param name="designMember">design member which the topology object belongs to</param>        
        /// <returns></returns>
        [JavaFlags(4)]
        public virtual OperationTargetProxy newTopologyTargetProxy(IDesignMember designMember,
                                                       ITopologyObject topologyObject, ISolidBody solidBody)
        {
            DesignMember member;
            OperationTargetProxy proxy;

            member = (DesignMember)designMember;

            proxy = new OperationTargetProxy(member, topologyObject);

            DesignWorkspace designWorkspace;

            // The workspace comes from the member's part when a member is given, otherwise from
            // the view's own design; everything after this depends on which workspace owns the
            // topology.
            if (member != null)
                designWorkspace = (DesignWorkspace)Orb.getSingleton().narrow(member.getPart().getOwner());
            else
                designWorkspace = (DesignWorkspace)Orb.getSingleton().narrow(getDesign().getOwner());

            // for Edges coming in from stepFileVersion == 2 or less (which was take down in CapFace AB),
            // we re-construct the Edges from the Faces
            if (shouldUseCapFaceData(designWorkspace))
            {
                if (topologyObject is IEdge && member != null)
                {
                    Face face = ((Edge)topologyObject).getManifoldChildFace();
                    IFace otherFace = face == null ? null : face.getOtherManifoldFaceAcrossEdge();
                    String faceFullAutograph = face == null ? null : face.getFullAutograph();

                    // When the manifold child face has a full autograph, the silhouette is rebuilt
                    // from that one face; otherwise both faces across the edge are used. If face
                    // is null no reconstruction is done, and a null member skips this block.
                    if (faceFullAutograph != null)
                        solidBody = designWorkspace.reconstructSilhouetteEdgesFromOneFace(solidBody,
                                                                                    faceFullAutograph,
                                                                                    member.getReferenceFrame(),
                                                                                    member.getPart().getEntityTolerance());
                    else if (face != null)
                        solidBody = designWorkspace.reconstructSilhouetteEdgesFromManifoldFaces(solidBody,
                                                                                        face.getAutograph(),
                                                                                        otherFace == null ? null : otherFace.getAutograph(),
                                                                                        member.getReferenceFrame(),
                                                                                        member.getPart().getEntityTolerance());
                    proxy.setSolidBody(solidBody);
                }
            }

            // The autograph upgrade runs last so it sees the proxy's final solid body.
            proxy.upgradeAutograph(topologyObject);

            return proxy;
        }

        private void onVersionChangeInternal(RepositoryVersionReference parentVersion,
                                             RepositoryVersionReference oldVersion,
                                             RepositoryVersionReference newVersion,
                                             bool isDefaultUpdate)
        {
            if (this.isFoundInThisView(parentVersion, oldVersion, newVersion))
            {
                // A non-default update marks the projection data for deletion and flags an
                // obsolete constituent version. A default update only records that choice. Either
                // way the source is marked changed.
                if (!isDefaultUpdate)
                {
                    projectionDataPendingDelete = true;
                    this.setHasObsoleteConstituentRvr(true);
                }
                else
                    setDefaultUpdateChosen(true);
                setSourceChanged(true);
            }
        }

        private void setIsViewReprojectedWithPHL(bool isViewReprojectedWithPHL)
        {
            this.isViewReprojectedWithPHL = isViewReprojectedWithPHL;
        }

        private void setHasProjectedLatestDesign(bool hasProjectedLatestDesign)
        {
            this.hasProjectedLatestDesign = hasProjectedLatestDesign;
        }

        private void setHasObsoleteConstituentRvr(bool hasObsoleteConstituentRvr)
        {
            this.hasObsoleteConstituentRvr = hasObsoleteConstituentRvr;
        }

        /// <summary>
        /// Setup a list of block dimensions for a block definition which originated
        /// from a drawing against Guids.
        /// </summary>
        private void setupDimensionsUsingGuids(bool addNew)
        {
            Drawing drawing = getWorkspace().getOwnedDrawingLocal();
            BlockDefinition blockDef = getBlockDefinitionLocal();
            // The paper-space scale is the inverse of the view scale. For example, a view at 1:2,
            // with an adjusted scale of 0.5, gives 2.
            double standardScale = 1 / this.getDesignUnitAdjustedScale();

            // The dimension pool is adjusted before the view's dimensions are read, so the lookup
            // below sees current data.
            this.adjustDimensionPool();

            // get the properly-attributed dimensions (a subset), and apply updates to those we've already
            // put into the block definition
            HashMap dimMap = drawing.getDimensionsForView(this);
            // The loop works on a clone because it removes dimensions from the block definition
            // while iterating.
            Sequence bdims = (Sequence)blockDef.getDimensions().MemberwiseClone();
            ForwardIterator iter = bdims.start();
            while (!iter.atEnd())
            {
                BlockDimension bdim = (BlockDimension)iter.nextElement();

                Guid guid = bdim.getGuid();
                if (guid == null)
                    continue;

                // Block dimensions are matched to the drawing's dimensions by guid; block
                // dimensions without a guid are left untouched.
                DrawingDimensionAdapter dimAdaptor = (DrawingDimensionAdapter)dimMap.get(guid);
                // dimension is not associated with this view (perspective or otherwise), so
                // remove it from the block definition
                if (dimAdaptor == null)
                {
                    blockDef.removeDimension(bdim);
                    continue;
                }

                DimensionUV dim = dimAdaptor.getCurrentlyProjectedDimension(this);

                // it would be impsossible to make a call to getPlaceHolderParameter of
                // BlockDimension without tying the drafting module to the dimension
                // entity (which is not desirable), and also wouldn't be possible to set
                // a measurement (the whole purpose of this) if drafting weren't listening
                // to the dimension.
                //
                // so...we set up a new dimension and substitute it for the one in our hands
                DimensionUV retiredDim = bdim.getDimension();
                Object driver;
                // The placeholder parameter is kept only when the new dimension is driven by a
                // Parameter; any other driver clears it.
                bdim.setDimension(dim);
                driver = dim.getDriver();
                bdim.setPlaceHolderParameter(driver is Parameter ? (Parameter)driver : null);
                dim.setPaperSpaceScale(standardScale);

                // needed to keep dimension style in sync with a previous setup.
                // the dimension is probably new;  the style may be user-chosen
                DimensionUV.setDimensionStyle(dim, retiredDim);

                // if the dimensions are the same type, copy the given DimensionUV's properties
                // to the new one.

                // This copies values including settings regarding the net position
                // of the text line(s) of the dimension
                if ((retiredDim.GetType() == dim.GetType()))
                {
                    dim.setMeasurementAnnotation(retiredDim.getMeasurementAnnotation());
                    dim.setTextPoint(retiredDim.getTextPoint());
                    if (retiredDim.getHeaderProperties() != null)
                    {
                        dim.setHeaderProperties(retiredDim.getHeaderProperties());
                    }
                    dim.setSuppressLineBooleans(retiredDim.getSuppressLineBits());
                }
            }

            // dimensions have already been set up once and we're simply responding to a repository version equalization
            // or part update...we're done.
            if (!addNew && this.hasBuiltDimensions)
                return;

            // grab only the ones that are new and/or we haven't considered, it's far
            // less expensive
            Sequence newlyDim = this.hasBuiltDimensions ? drawing.getNewlyAvailableDimensionsToProject(this) :
                                                        drawing.getAllAvailableDimensionsToProject(this);

            ForwardIterator diter = newlyDim.start();
            while (!diter.atEnd())
            {
                DimensionUV dim = (DimensionUV)diter.nextElement();
                if (dim == null)
                    continue;

                Object driver = dim.getDriver();
                if (!(driver is Parameter))
                    driver = null;

                blockDef.addDimension(new BlockDimension(dim, (Parameter)driver, true));
            }

            // ...this is required because the view's SheetInhabitant workplane
            // may have been appended to this drawing after the drawing was created.
            // it should go away at some point and be handled from Drawing / wherever the dimensions are
            // stored.
            this.hasBuiltDimensions = true;
        }

        private bool shouldUpdateUnresolvedPrimitive(BlockPrimitive primitive, bool hasMultipleSegments)
        {
            DraftingSession session = (DraftingSession)this.getBlockDefinitionSession();
            // The session answers for a list of primitives, so this single primitive is wrapped in
            // a one-element list.
            Sequence primitives = new Array(1, primitive);
            Sequence dims = new Array();
            Sequence constraints = new Array();
            session.getDimensionsFromPrimitives(primitives, dims, constraints);

            if (!dims.isEmpty())
            {
                // Only the first dimension found is looked at.
                BlockDimension bdim = (BlockDimension)dims.front();
                DimensionUV dim = bdim.getDimension();

                // A non-circular dimension is recorded as unresolved even when the function goes
                // on to return true.
                if (!(dim is CircularDimensionUV))
                    unresolvedDimensions.add(bdim);

                // Cartesian dimensions and equal-distance or symmetry constraints stop the
                // primitive from being updated, presumably because moving it would break what they
                // hold.
                if (dim is CartesianDimensionUV)
                    return false;
            }

            if (!constraints.isEmpty())
            {
                java.util.Enumeration e = constraints.elements();
                while (e.hasMoreElements())
                {
                    Object o = e.nextElement();
                    if (o is IConstraintEqualDistanceUV ||
                        o is IConstraintSymmetryUV)
                        return false;
                }
            }
            return true;
        }

        /// <summary>   
        /// In the release of the wrapper that corresponds to stepFileVersion 11,
        /// we made capFace data available through the SMACIS Context API.
        /// If not updating from that version or earlier, front end should be
        /// retrieving capFaceData through the updated API
        /// </summary>
        /// <param name="designWorkspace"></param>
        /// <returns></returns>
        private bool shouldUseCapFaceData(DesignWorkspace designWorkspace)
        {
            SerializedWorkspace sWorkspace = ((DesignSession)designWorkspace.getDesignSession()).getInitializeWorkspace();

            //set to null in case the step file version is not available
            System.String stepFileVersionString = (System.String)sWorkspace.getProperty("stepFileVersion");
        // A missing stepFileVersion property leaves the version null, which gives false.
        ProductVersion fileVersion = (stepFileVersionString == null)? null : new ProductVersion(stepFileVersionString);

        // Cap-face data is used only when the major version is strictly greater than 11; a version
        // of 11 or below, or no version at all, gives false.
        if((fileVersion != null) && fileVersion.getMajorVersion() > 11)
            return true;

            return false;
}

        /// <summary>
        /// Apply a TransformUV to every annotation in this view and its related views
        /// </summary>
        /// <param name="transform">the transform to apply; must be non-null</param>
        /// <param name="updateSectionViews">an indication of whether to update section
        /// views based on the transform of section annotations in this view</param>
        private void transformAnnotations(TransformUV transform, bool updateSectionViews)
        {
            // The holders are fetched again on every pass, so the loop always reads the current
            // list.
            for (int i = 0; i < this.getAnnotationHolders().size(); ++i)
            {
                IAnnotationHolder a = (IAnnotationHolder)this.getAnnotationHolders().at(i);
                Annotation annot = a.getAnnotation();
                annot.applyTransform(transform);

                // don't need to do this more than once. this method is called in a loop and
                // each time it every time it does it causes a reprojection of the section view
                // say hello to the huge performance hit when moving drawing view on a sheet
                // with tons of annotations.
                if (updateSectionViews && (annot is SectionAnnotation))
                {
                    // A section annotation that has moved makes its dependent section view rebuild
                    // from it, and that rebuild is costly, so callers pass updateSectionViews only
                    // when it is needed.
                    SectionAnnotation sectionAn = (SectionAnnotation)a.getAnnotation();
                    SectionView sv = this.getDependentSectionView(sectionAn);
                    if (sv != null)
                        sv.setSectionViewAnnotation(sectionAn, true);
                }
            }
        }

        private void transformAssociatedAnnotations(TransformUV transform)
        {
            for (int i = 0; i < this.getAnnotationHolders().size(); ++i)
            {
                IAnnotationHolder a = (IAnnotationHolder)this.getAnnotationHolders().at(i);
                Annotation annot = a.getAnnotation();
                // Only annotations attached by a leader are moved here; free annotations keep
                // their sheet position.
                if (annot.hasAssociatedLeader())
                {
                    annot.applyTransform(transform);
                }
            }
        }

        /// <summary>
        /// Update the dimensionExtents member after a dimension is added/modified
        /// </summary>
        private void updateDimensionExtents()
        {
            Sequence seq = this.getVisibleDimensions();
            // Both extents are reset before the union, so dimensions that have been removed or
            // hidden stop counting.
            this.dimensionExtents = ExtentUV.EMPTY_UV;
            this.dimensionExtentsNoPoints = ExtentUV.EMPTY_UV;
            ForwardIterator iter = seq.start();
            while (iter.hasMoreElements())
            {
                BlockDimension bdim = (BlockDimension)iter.nextElement();
                DimensionUV dim = bdim.getDimension();

                this.dimensionExtents = this.dimensionExtents.union(dim.getExtents());
                this.dimensionExtentsNoPoints = this.dimensionExtentsNoPoints.union(dim.getExtents(false));
            }

            // The union is taken in block space, then scaled to the sheet and offset to the
            // projected world origin; the order matters, since scaling after the offset would also
            // scale the origin.
            double scale = this.getDesignUnitAdjustedScale();
            this.dimensionExtents = this.dimensionExtents.scale(scale);
            this.dimensionExtentsNoPoints = this.dimensionExtentsNoPoints.scale(scale);

            PointUV origin = this.getProjectedWorldOrigin();
            this.dimensionExtents = this.dimensionExtents.offset(origin);
            this.dimensionExtentsNoPoints = this.dimensionExtentsNoPoints.offset(origin);

            // Clipped extents are cleared so they are recomputed from the new dimension extents.
            this.clippedExtents = null;
        }

        private void updateSegmentPropertyAdapters()
        {
            // The map is cloned and cleared so that adapters can be re-keyed by the segments of
            // the current projection.
            HashMap oldMap = (HashMap)this.getEdgeSegmentPropertyAdaptersHashMap().MemberwiseClone();
            this.getEdgeSegmentPropertyAdaptersHashMap().clear();
            try
            {
                // populate the correct properties adapters as figures in the current projection - quickly resume as in the scenario
                // where we send an edit command and then undo quickly the previous projections sent could be stale, returning null
                // from the getSegment call. null values are filtered out at the drawing level as well as at the client.
                if (oldMap != null)
                {
                    java.util.Enumeration e = oldMap.elements();

                    while (e.hasMoreElements())
                    {
                        ProjectedSegmentPropertyAdapter adapter = (ProjectedSegmentPropertyAdapter)e.nextElement();

                        IProjectedSegment ips = adapter.getSegment(this, false);// the SectionView will pick up the
                        // updated projections in this call

                        // leave the old objects around if the edges get wiped out
                        if (ips != null)
                        {
                            OperationTargetProxy proxy = adapter.getSegmentProxy();
                            EntityHeaderProperties props = adapter.getHeaderProperties();
                            this.getEdgeSegmentPropertyAdaptersHashMap().add(ips, new ProjectedSegmentPropertyAdapter(proxy, props));
                        }
                    }
                }
            }
            catch (System.Exception t)
            {
                System.Exception up = t;
                Console.WriteLine("Exception in DrawingView.updateSegmentPropertyAdapters () - " + up.Message);
                ApplicationContext.logException(up);
            }
        }

        /// <summary>
        /// Updates MeasurementFormat (see: i2phase1blockDef)
        /// </summary>
        private void updateDistanceMeasurementFormat(MeasurementFormat destinationFormat,
                                                    double unitConversionFactor)
        {
            int designModelUnit = this.getSheetLocal().getWorkspace().getDistanceUnit();
            MeasurementFormat fmt = getWorkspace().getDistanceFactory().newFormat();
            fmt.reconcileDistanceMeasurementFormat(destinationFormat, unitConversionFactor, designModelUnit);
        }

        /// <summary>
        /// Updates hatch patterns for instance property adapters
        /// </summary>        
        [JavaFlags(4)]
        public virtual void updateInstancePropertyAdapterHatches(HashMap hatchFigureMap,
                                                                 DesignAssembly designAssembly)
        {
            Hatch parentHatch = this.getRootHatch();
            bool autoOffsetHatchAngle = this.getDetailingOptions(2).autoOffsetHatchAngle;
            AngleUV angleUV = this.getDetailingOptions(4).hatchingAngleOffset;
            // When offsetting is on, each component's hatch angle advances by this many degrees
            // from the previous component's.
            double angleOffsetValue = angleUV.getDegrees();
            double nextHatchAngle = parentHatch.getHatchingAngle();
            HashMap assmPropAdapters = this.getInstancePropertyAdapterMap();
            Sequence topLevelNodes = assemblyHelper.getChildren(null);
            ForwardIterator iter = topLevelNodes.start();
            while (iter.hasMoreElements())
            {
                AssemblyHelper.InclusionNode inclusionNode =
                        (AssemblyHelper.InclusionNode)iter.nextElement();
                Sequence parentGuidPath = new Array();
                // The running angle is threaded through every top-level node and its descendants
                // in tree order, so each later part gets the next offset.
                nextHatchAngle = updateInclusionsInstancePropertyAdapterHatches(inclusionNode,
                                                                                hatchFigureMap,
                                                                                designAssembly,
                                                                                parentHatch,
                                                                                parentGuidPath,
                                                                                nextHatchAngle,
                                                                                autoOffsetHatchAngle,
                                                                                angleOffsetValue);
            }
        }

        private double updateInclusionsInstancePropertyAdapterHatches(AssemblyHelper.InclusionNode inclusionNode,
                                                                      HashMap hatchFigureMap,
                                                                      DesignAssembly designAssembly,
                                                                      Hatch parentHatch,
                                                                      Sequence parentGuidPath,
                                                                      double nextHatchAngle,
                                                                      bool offsetHatchAngles,
                                                                      double angleOffsetValue)
        {
            DesignInclusion inclusion = inclusionNode.getInclusion();
            IDesign includedDesign = inclusion.getIncludedDesign();
            if (includedDesign is DesignAssembly)
            {
                // Each branch gets its own copy of the guid path, so sibling subassemblies do not
                // see each other's guids.
                Sequence guidPath = (Sequence)parentGuidPath.MemberwiseClone();
                guidPath.pushBack(inclusion.getGuid());
                AssemblyInstancePropertyAdapter assmPropAdapter = getAssmPropAdapterFromPath(designAssembly,
                                                                                          guidPath);
                Hatch guidHatch = null;
                if (assmPropAdapter != null)
                    guidHatch = assmPropAdapter.getHatch();
                // A subassembly's own hatch is merged over the inherited one, and the result is
                // what its children inherit.
                Hatch hatch = Hatch.mergeHatches(parentHatch,
                                                 guidHatch);
                if (assmPropAdapter != null)
                    assmPropAdapter.setHatch(hatch);

                Sequence children = assemblyHelper.getChildren(inclusionNode);
                ForwardIterator iter = children.start();
                while (iter.hasMoreElements())
                {
                    AssemblyHelper.InclusionNode childNode = (AssemblyHelper.InclusionNode)iter.nextElement();
                    nextHatchAngle = updateInclusionsInstancePropertyAdapterHatches(childNode,
                                                                                    hatchFigureMap,
                                                                                    designAssembly,
                                                                                    hatch,
                                                                                    guidPath,
                                                                                    nextHatchAngle,
                                                                                    offsetHatchAngles,
                                                                                    angleOffsetValue);
                }
            }
            else
            {
                // A part inclusion is handled through the root member node of its first member.
                DesignMember member = (DesignMember)inclusion.getMembers().front();
                AssemblyHelper.MemberNode mn = inclusionNode.findMemberNode(member);
                AssemblyHelper.MemberNode root = mn.getRootMemberNode();

                DesignMember designMember = root.getMember();

                // update part hatch pattern and projection request for this component
                nextHatchAngle = updatePartInstanceHatch(designMember,
                                                        hatchFigureMap,
                                                        parentHatch,
                                                        nextHatchAngle,
                                                        offsetHatchAngles,
                                                        angleOffsetValue);
            }
            return nextHatchAngle;
        }

        /// <summary>
        /// Updates hatch pattern for instance property adapters
        /// </summary>        
        [JavaFlags(4)]
        public virtual double updatePartInstanceHatch(DesignMember rootDesignMember,
                                                        HashMap hatchFigureMap,
                                                        Hatch parentHatch,
                                                        double nextHatchAngle,
                                                        bool offsetHatchAngles,
                                                        double angleOffsetValue)
        {
            //
            // Nothing to do, wait for sub-classes to do the work
            //
            return nextHatchAngle;
        }

        /// <summary>
        /// Sets the root hatch pattern for this view, which will be used
        /// whenever component projections need to be hatched
        /// </summary>
        /// <param name="newRootHatch">hatch element</param>
        public virtual void setRootHatch(Hatch newRootHatch)
        {
            // The override flag is set first so that the override hatch is actually used in place
            // of the inherited detailing options.
            this.setOverrideFlags(1);
            this.getOverrideDetailingOptions().hatch = newRootHatch;
        }

        private AssemblyInstancePropertyAdapter getAssmPropAdapterFromPath(DesignAssembly designAssembly,
                                                                            Sequence guidPath)
        {
            this.getInstancePropertyAdapterMap();
            AssemblyInstancePropertyAdapter returnPropAdapter = null;
            DesignSubAssemblyMember subAssemblyMember =
                designAssembly.findDesignSubAssemblyMember(guidPath);
            if (subAssemblyMember != null)
                returnPropAdapter =
                   (AssemblyInstancePropertyAdapter)this.getInstancePropertyAdapterMap().
                    get(subAssemblyMember.getGuid());
            return returnPropAdapter;
        }     

        /// <summary>
        /// Holds the projection context together with the projected edges and vertices of a design
        /// </summary>
        public class DesignProjectionData
        {
            public ProjectionContext projectionContext;
            public Sequence edges;
            public Sequence vertices;

            private DesignProjectionData(ProjectionContext projectionContext, Sequence edges, Sequence vertices)
            {
                this.projectionContext = projectionContext;
                this.edges = edges;
                this.vertices = vertices;
            }

            public DesignProjectionData()
            {
                edges = new Array();
                vertices = new Array();
            }

            public static DesignProjectionData newInstance(ProjectionContext projectionContext, Sequence edges, Sequence vertices)
            {
                return new DesignProjectionData(projectionContext, edges, vertices);
            }
        }

        private partial class Locator
        {
            private bool preExisting;
            public FigureUV figure;
            public OperationTargetProxy proxy;
            public bool isVisible;

            public Locator(FigureUV figure, OperationTargetProxy proxy, bool isVisible)
                : this(figure, proxy, isVisible, true)
            {
            }

            public Locator(FigureUV figure, OperationTargetProxy proxy, bool isVisible, bool preExisting)
            {
                this.figure = figure;
                this.proxy = proxy;
                this.isVisible = isVisible;
                this.preExisting = preExisting;
            }

            public override int GetHashCode()
            {
                // Locators hash by proxy alone, so two locators with equal proxies land in the
                // same bucket whatever their figures are.
                return proxy.GetHashCode();
            }
        }
    }
}
