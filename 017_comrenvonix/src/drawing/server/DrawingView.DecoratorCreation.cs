/*
 * Builds the decorations a drawing view draws over its geometry: center mark and center line
 * locators, cosmetic internal and external threads, external thread callouts and hole annotations.
 * Each public create method clears or snapshots what already exists. It then visits every drawing
 * member of an assembly design, or the design itself with a null member when it is a part.
 * Per-member helpers do the work, and a hasBuilt flag is set at the end. Hole annotations pass
 * from createHoleAnnotations through createHoleAnnotationForMember to createHoleAnnotationForFace.
 * The activeConfigurationID field picks the configuration for every lookup.
 */
namespace com.renvonix.drawing.server {
    using com.renvonix.engineering;
    using com.ms.vjsharp.cor;
    using java.util;
    using java.awt;
    using com.renvonix.design.ops;
    using System.Runtime.InteropServices;
    using com.fenvovio.jgl;
    using com.renvonix.design.server;
    using com.renvonix.design;
    using com.renvonix.geometry;
    using com.renvonix.engineering.server;
    using com.renvonix.utils;
    using com.renvonix.drawing;
    using com.renvonix.repository;
    using com.renvonix.topology;
    using com.renvonix.topology.server;

    public abstract partial class DrawingView : SheetInhabitant, IDrawingView, IPlaneProducerXYZ {

        /// <summary>
        /// Rebuilds both locator lists from scratch by walking the block definition's decorator
        /// primitives. Only center figures whose source is an OperationTargetProxy become locators.
        /// In a projecting view the locator is recomputed from the target face, and a primitive
        /// whose topology is no longer valid is queued for removal. Otherwise the locator already
        /// stored in the figure is reused. Center lines keep only LineUV locators and center marks
        /// keep only CircleUV locators; any other figure kind is dropped without being removed.
        /// </summary>
        public virtual void createCenterMarksandLines(bool isProjectingView, bool centerMarksVisible, bool centerLinesVisible) {
            this.centerMarkLocators.clear();
            this.centerLineLocators.clear();
            // Collects primitives to delete; they are removed only after the walk, so the
            // decorator collection being iterated is not changed under its iterator.
            Sequence sequence = new Array();
            ForwardIterator iterator = this.getBlockDefinitionLocal().getDecoratorPrimitivesLocal().start();
            while (iterator.hasMoreElements()) {
                DecoratorPrimitive primitive = (DecoratorPrimitive)iterator.nextElement();
                // A failure on one primitive is printed and logged, and the loop moves on to the
                // next one, so one bad primitive does not stop the rebuild.
                try {
                    FigureUV element = primitive.getUnclippedFigure();
                    if (element is CenterFigureUV) {
                        object primitiveSource = primitive.getSource();
                        // Primitives with any other kind of source are left untouched: they get no
                        // locator and are not removed.
                        if (primitiveSource is OperationTargetProxy) {
                            OperationTargetProxy proxy = (OperationTargetProxy) primitiveSource;
                            if (element is CenterLineUV) {
                                if (isProjectingView) {
                                    IFace face = (IFace) this.findTargetObject(proxy, false);
                                    DesignMember member = this.getDesignMemberUpdated(proxy.getMemberLocal());
                                    if (this.isValidTopology(member, face)) {
                                        // A part view has no member, so the identity transform is
                                        // used; for a member, the projected member transform
                                        // places the face in this view.
                                        TransformXYZ matrix = (member == null) ? TransformXYZ.IDENTITY_TRANSFORM : this.getProjectedMemberTransform(member);
                                        FigureUV uv = this.getCenterFigureLocatorForFace(face, member, matrix, true);
                                        // Any figure other than a line is discarded for a center
                                        // line, but the primitive itself stays.
                                        if (uv is LineUV) {
                                            this.centerLineLocators.add(new Locator(this, uv, proxy, primitive.isVisible()));
                                        }
                                    }
                                    else {
                                        // Invalid topology in a projecting view means the face or
                                        // member no longer matches, so the primitive is deleted
                                        // after the loop.
                                        sequence.add(primitive);
                                    }
                                }
                                else {
                                    // A non-projecting view does not recompute anything; it trusts
                                    // the locator saved inside the center line figure.
                                    FigureUV locator = ((CenterLineUV) element).getLocator();
                                    if (locator is LineUV) {
                                        this.centerLineLocators.add(new Locator(this, locator, proxy, primitive.isVisible()));
                                    }
                                }
                            }
                            else if (element is CenterMarkUV) {
                                // Same steps as the center line branch, except that only a
                                // CircleUV result becomes a center mark locator.
                                if (isProjectingView) {
                                    IFace face2 = (IFace) this.findTargetObject(proxy, false);
                                    DesignMember member2 = this.getDesignMemberUpdated(proxy.getMemberLocal());
                                    if (this.isValidTopology(member2, face2)) {
                                        TransformXYZ xyz2 = (member2 == null) ? TransformXYZ.IDENTITY_TRANSFORM : this.getProjectedMemberTransform(member2);
                                        FigureUV uv3 = this.getCenterFigureLocatorForFace(face2, member2, xyz2, true);
                                        if (uv3 is CircleUV) {
                                            this.centerMarkLocators.add(new Locator(this, uv3, proxy, primitive.isVisible()));
                                        }
                                    }
                                    else {
                                        sequence.add(primitive);
                                    }
                                }
                                else {
                                    FigureUV uv4 = ((CenterMarkUV) element).getLocator();
                                    if (uv4 is CircleUV) {
                                        this.centerMarkLocators.add(new Locator(this, uv4, proxy, primitive.isVisible()));
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception exception) {
                    java.lang.System.@out.println("Exception in DrawingView.createCenterMarksandLines () - " + exception.Message);
                    ApplicationContext.logException(exception);
                }
            }
            // Deferred removal pass over the primitives queued above.
            iterator = sequence.start();
            while (iterator.hasMoreElements()) {
                this.getBlockDefinitionLocal().removeDecoratorPrimitive((DecoratorPrimitive)iterator.nextElement());
            }
            // The visibility flags are used only here, for the solid-body locators collected after
            // the proxy-based ones.
            this.collectCenterMarkAndLineLocatorsforSolidBodies(isProjectingView, centerMarksVisible, centerLinesVisible);
            // Both flags are set even if some primitives threw, because those exceptions were
            // caught inside the loop.
            this.hasBuiltCenterLines = true;
            this.hasBuiltCenterMarks = true;
        }
        
        /// <summary>
        /// Cleans the old internal threads first, then converts the workspace start and empty
        /// angles from degrees for each call. A design that is neither an assembly nor a part gets
        /// no threads, but the built flag is still set.
        /// </summary>
        public virtual void createInternalThreads() {
            this.cleanInternalThreads();
            ThreadRepresentationOptions threadRepresentationOptions = this.getWorkspace().getThreadRepresentationOptions();
            IDesign design = this.getDesign();
            if (design is IDesignAssembly) {
                Sequence globalMembers = ((IDesignAssembly) design).getAllMembersForDrawings(false, false, this.activeConfigurationID);
                ForwardIterator iterator = globalMembers.start();
                while (iterator.hasMoreElements()) {
                    DesignMember member = (DesignMember)iterator.nextElement();
                    // Each drawing member of the active configuration is processed with the same
                    // angles and a null second argument.
                    this.createInternalThreadsForMember(member, null, AngleUV.fromDegrees(threadRepresentationOptions.internalStartAngle), AngleUV.fromDegrees(threadRepresentationOptions.internalEmptyAngle), true);
                }
            }
            else if (design is IDesignPart) {
                this.createInternalThreadsForMember(null, null, AngleUV.fromDegrees(threadRepresentationOptions.internalStartAngle), AngleUV.fromDegrees(threadRepresentationOptions.internalEmptyAngle), true);
            }
            // This flag is shared with createExternalThreads, so it says either thread kind was
            // built, not both.
            this.hasBuiltCosmeticThreads = true;
        }

        /// <summary>
        /// Mirrors createInternalThreads, but uses the external angles and also passes the
        /// workspace's runout-visible option to each member call.
        /// </summary>
        public virtual void createExternalThreads() {
            this.cleanExternalThreads();
            ThreadRepresentationOptions threadRepresentationOptions = this.getWorkspace().getThreadRepresentationOptions();
            IDesign design = this.getDesign();
            if (design is IDesignAssembly) {
                Sequence globalMembers = ((IDesignAssembly) design).getAllMembersForDrawings(false, false, this.activeConfigurationID);
                ForwardIterator iterator = globalMembers.start();
                while (iterator.hasMoreElements()) {
                    DesignMember member = (DesignMember)iterator.nextElement();
                    this.createExternalThreadsForMember(member, null, AngleUV.fromDegrees(threadRepresentationOptions.externalStartAngle), AngleUV.fromDegrees(threadRepresentationOptions.externalEmptyAngle), threadRepresentationOptions.externalRunoutVisible, true, true);
                }
            }
            else if (design is IDesignPart) {
                this.createExternalThreadsForMember(null, null, AngleUV.fromDegrees(threadRepresentationOptions.externalStartAngle), AngleUV.fromDegrees(threadRepresentationOptions.externalEmptyAngle), threadRepresentationOptions.externalRunoutVisible, true, true);
            }
            this.hasBuiltCosmeticThreads = true;
        }
        
        /// <summary>
        /// Snapshots the existing external thread callouts, creates callouts per member, and
        /// optionally hands the new holders to the caller. Existing callouts are not removed here.
        /// </summary>
        public virtual void createExternalThreadCallouts(Sequence createdExternalThreadCallouts) {
            Sequence sequence = new Array();
            IDesign design = this.getDesign();
            // For each existing callout, stores Pair(stateID, Pair(part, configurationID)) in
            // tempExistingExternalThreadCallouts. The part and configuration come from the
            // callout's member GUID, or from the design itself when no member matches.
            ForwardIterator iterator = this.getExternalThreadCallouts().start();
            while (!iterator.atEnd()) {
                IAnnotationHolder holder = (AnnotationHolder)iterator.nextElement();
                ExternalThreadCallout annotation = (ExternalThreadCallout) holder.getAnnotation();
                Guid designMemberGuid = annotation.getDesignMemberGuid();
                DesignMember member = this.findDesignMember(designMemberGuid);
                DesignPart part = null;
                java.lang.Integer configurationID = null;
                if (member != null) {
                    Sequence matchingConfigurations = new Array();
                    part = (DesignPart) member.getPart(this.activeConfigurationID, matchingConfigurations);
                    // getPart fills matchingConfigurations; its first entry is taken as the
                    // member's configuration.
                    configurationID = (java.lang.Integer) matchingConfigurations.front();
                }
                else {
                    part = (DesignPart) this.getDesign();
                    configurationID = this.activeConfigurationID;
                }
                ((Sequence)this.tempExistingExternalThreadCallouts).add(new Pair(new java.lang.Integer(annotation.getStateID()), new Pair(part, configurationID)));
            }
            // Each per-member call returns a sequence of holders, so sequence becomes a sequence
            // of sequences.
            if (design is IDesignAssembly) {
                Sequence allMembersForDrawings = ((IDesignAssembly) design).getAllMembersForDrawings(false, false, this.activeConfigurationID);
                ForwardIterator iterator2 = allMembersForDrawings.start();
                while (iterator2.hasMoreElements()) {
                    DesignMember member2 = (DesignMember)iterator2.nextElement();
                    sequence.add(this.createExternalThreadCalloutForMember(member2, null, null));
                }
            }
            else if (design is IDesignPart) {
                sequence.add(this.createExternalThreadCalloutForMember(null, null, null));
            }
            // A null argument means the caller does not want the new holders; the nested sequences
            // are flattened into the argument only when it is given.
            if (createdExternalThreadCallouts != null) {
                ForwardIterator iterator3 = sequence.start();
                while (iterator3.hasMoreElements()) {
                    Sequence sequence3 = (Array)iterator3.nextElement();
                    ForwardIterator iterator2 = sequence3.start();
                    while (iterator2.hasMoreElements()) {
                        AnnotationHolder holder2 = (AnnotationHolder)iterator2.nextElement();
                        createdExternalThreadCallouts.add(holder2);
                    }
                }
            }
            ((Sequence)this.tempExistingExternalThreadCallouts).clear();
            this.hasBuiltExternalThreadCallouts = true;
        }

        /// <summary>
        /// A null argument means a full rebuild: all existing hole annotations are removed first.
        /// With a non-null argument, existing annotations stay, and the per-member step skips holes
        /// they already cover.
        /// </summary>
        public virtual void createHoleAnnotations(Sequence createdAnnotationHolders) {
            Sequence sequence = new Array();
            if (createdAnnotationHolders == null) {
                ForwardIterator iterator = this.getHoleAnnotations().start();
                while (!iterator.atEnd()) {
                    AnnotationHolder holder = (AnnotationHolder)iterator.nextElement();
                    this.removeAnnotation(holder);
                }
            }
            IDesign design = this.getDesign();
            if (design is IDesignAssembly) {
                Sequence allMembersForDrawings = ((IDesignAssembly) design).getAllMembersForDrawings(false, false, this.activeConfigurationID);
                ForwardIterator iterator2 = allMembersForDrawings.start();
                while (iterator2.hasMoreElements()) {
                    DesignMember member = (DesignMember)iterator2.nextElement();
                    sequence.add(this.createHoleAnnotationForMember(member, null));
                }
            }
            else if (design is IDesignPart) {
                sequence.add(this.createHoleAnnotationForMember(null, null));
            }
            // Flattens the per-member sequences into the caller's list, the same way as for
            // external thread callouts.
            if (createdAnnotationHolders != null) {
                ForwardIterator iterator3 = sequence.start();
                while (iterator3.hasMoreElements()) {
                    Sequence sequence4 = (Array)iterator3.nextElement();
                    ForwardIterator iterator2 = sequence4.start();
                    while (iterator2.hasMoreElements()) {
                        AnnotationHolder holder2 = (AnnotationHolder)iterator2.nextElement();
                        createdAnnotationHolders.add(holder2);
                    }
                }
            }
            this.hasBuiltHoleAnnotations = true;
        }
        
        /// <summary>
        /// Returns null when the face has no symmetry axis, when its center falls outside the
        /// view's clipping figure, or when clipping against the boundary set gives no point. When
        /// an operation is given, the diameter, center node index and default callout structure
        /// come from it. When it is null, the diameter and nodeIndex arguments are used, so both
        /// must be non-null, and hole and thread data are looked up by the face's state ID.
        /// </summary>
        private HoleAnnotation createHoleAnnotationForFace(IFace face, DesignMember designMember, DesignPart designPart, java.lang.Integer memberConfigId, HoleOperation operation, java.lang.Double diameter, double holeDepth, int noOfNodes, PointUV node, java.lang.Integer nodeIndex) {
            HoleAnnotation annotation;
            if (face.getSymmetryAxis() == null) {
                annotation = null;
            }
            else {
                TransformXYZ flattenedFaceTransform = this.getFlattenedFaceTransform(face);
                // The face center is moved by the flattened face transform and mapped into view
                // UV; puv2 is the same point in sheet coordinates.
                PointUV puv = this.getPlane().mapXYZtoUV(flattenedFaceTransform.transform(face.getCenter()));
                PointUV puv2 = this.viewToSheet().transform(puv);
                FigureUV clippingFigure = this.getClippingFigure();
                // The clipping test uses the view point puv, not the sheet point.
                if ((clippingFigure != null) && !clippingFigure.isPointInFigure(puv)) {
                    annotation = null;
                }
                else {
                    PointUV clippedPoint = puv.getClippedPoint(this.getBoundaryClipperSet());
                    if (clippedPoint == null) {
                        annotation = null;
                    }
                    else {
                        double holeDiameter = (operation == null) ? diameter.doubleValue() : operation.getHole().getDiameter();
                        // A 45-degree unit direction; the leader start is pushed along it by
                        // diameter times scale in sheet space. For example, diameter 10 and scale
                        // 0.5 give an offset of 5 along the diagonal.
                        VectorUV vuv = AngleUV.HALF_PI.divideBy(2.0).asVector().normalize();
                        double designUnitAdjustedScale = this.getDesignUnitAdjustedScale();
                        PointUV puv3 = puv2.offset(vuv.normalize().scale((double) (holeDiameter * designUnitAdjustedScale)));
                        // One typographic point is 1/72 inch, which is 25.4 / 72 millimetres.
                        double millimetresPerPoint = 0.35277777777777775;
                        PointUV puv4 = puv3;
                        AnnotationOptions annotationOptions = this.getWorkspace().getAnnotationOptions();
                        if (annotationOptions.annotationBentLeader) {
                            // A bent leader shifts the start right by 1.5 font heights. For
                            // example, a 10 pt font gives 15 × 0.3528 ≈ 5.29 mm.
                            puv4 = puv3.offset((1.5 * annotationOptions.annotationFont.getSizeInPoints()) * millimetresPerPoint, 0.0);
                        }
                        Leader leader = new Leader(annotationOptions.annotationArrowHead);
                        // The possibly shifted point becomes both the leader's from-point and the
                        // annotation's source point.
                        PointHolderXYZ sourcePoint = new PointHolderXYZ(puv4.asXYZ());
                        leader.setFromPoint(sourcePoint);
                        java.lang.Integer configurationID = this.activeConfigurationID;
                        // For a member, the first configuration that getPart matches replaces the
                        // active one.
                        if (designMember != null) {
                            Array matchingConfigurations = new Array();
                            designMember.getPart(this.activeConfigurationID, matchingConfigurations);
                            configurationID = (java.lang.Integer) matchingConfigurations.at(0);
                        }
                        DesignWorkspace owner = (DesignWorkspace) designPart.getOwner();
                        TopologyContext topologyContextForConfiguration = owner.getTopologyContextForConfiguration(configurationID, false);
                        int stateID = face.getStateID(false);
                        // When an operation is given, or the state ID is not found, the annotation
                        // gets -1 and empty hole and thread data arrays.
                        int indexForState = -1;
                        Array holeDatas = new Array();
                        Array threadDatas = new Array();
                        if (operation == null) {
                            indexForState = topologyContextForConfiguration.getStateIDs().indexOf(new java.lang.Integer(stateID));
                            if (indexForState >= 0) {
                                holeDatas = (Array) topologyContextForConfiguration.getHoleDatas().at(indexForState);
                                threadDatas = (Array) topologyContextForConfiguration.getThreadDatas().at(indexForState);
                            }
                        }
                        int centerNodeIndex = (operation == null) ? nodeIndex.intValue() : operation.getHoleCenterNodeIndexForFace(face, configurationID);
                        Guid guid = (designMember == null) ? Guid.NULL_GUID : designMember.getGuid();
                        TransformXYZ projectedMemberTransform = (designMember == null) ? TransformXYZ.IDENTITY_TRANSFORM : this.getProjectedMemberTransform(designMember);
                        Sequence proposedAnnotations = (operation == null) ? null : operation.getDefaultCalloutStructure();
                        int defaultUnits = (designPart == null) ? 201 : designPart.getWorkspace().getDefaultUnits();
                        MeasurementFormat updatedMeasurementFormat = this.getUpdatedMeasurementFormat(DelimiterSet.getUnitConversionFactor(defaultUnits));
                        HoleAnnotation annotation2 = new HoleAnnotation(annotationOptions, new EntityHeaderProperties(0, null), sourcePoint, new Array(1, leader), operation, stateID, guid, designPart, holeDepth, noOfNodes, new Array(), proposedAnnotations, updatedMeasurementFormat, node, centerNodeIndex, flattenedFaceTransform, projectedMemberTransform, holeDatas, threadDatas);
                        // Without a default callout structure (the operation-less case), the
                        // annotation prepares its own.
                        if (proposedAnnotations == null) {
                            annotation2.setCalloutStructure(annotation2.prepareCalloutStructure(false), true);
                        }
                        annotation2.setHasLeader(true);
                        // The end point is computed only after construction, from the view plane,
                        // the sheet transform, the scale and the clipper set.
                        annotation2.updateToPoint(this.getPlane(), this.viewToSheet(), this.getDesignUnitAdjustedScale(), this.getBoundaryClipperSet());
                        annotation2.setUnitOptions(this.getWorkspace().getUnitOptions());
                        annotation = annotation2;
                    }
                }
            }
            return annotation;
        }
        
        /// <summary>
        /// Resolves part, configuration, version, GUID and transform for the member, or for the
        /// design itself when the member is null. It records which hole state IDs already carry
        /// annotations, then creates new annotations along one of two paths. One path uses hole
        /// operations from face-operation pairs; the other uses stored topology data read through
        /// the root reference view's solid body. It returns the new holders, which are already
        /// added to the view.
        /// </summary>
        private Sequence createHoleAnnotationForMember(DesignMember designMember, IFace face) {
            DesignPart designPart = null;
            java.lang.Integer memberConfigId = null;
            HoleAnnotation annotation = null;
            Sequence createdHolders = new Array();
            RepositoryVersionReference designVersion = null;
            Guid memberGuid = Guid.NULL_GUID;
            TransformXYZ identity = TransformXYZ.IDENTITY_TRANSFORM;
            if (designMember != null) {
                Array matchingConfigurations = new Array();
                designPart = (DesignPart) designMember.getPart(this.activeConfigurationID, matchingConfigurations);
                memberConfigId = (java.lang.Integer) matchingConfigurations.at(0);
                designVersion = ((DesignWorkspace) designPart.getOwner()).getCurrentVersion();
                memberGuid = designMember.getGuid();
                identity = this.getProjectedMemberTransform(designMember);
            }
            else {
                designVersion = this.getDesignVersion();
                designPart = (DesignPart) this.getDesign();
                memberConfigId = this.activeConfigurationID;
            }
            // Holds the state IDs of holes already annotated for this part, so each hole gets at
            // most one annotation.
            com.fenvovio.jgl.Set set = new com.fenvovio.jgl.HashSet(false);
            ForwardIterator iterator = this.getHoleAnnotations().start();
            while (!iterator.atEnd()) {
                AnnotationHolder holder = (AnnotationHolder)iterator.nextElement();
                HoleAnnotation annotation2 = (HoleAnnotation) holder.getAnnotation();
                IDesignPart part = annotation2.getDesignPart();
                // An annotation without a part is attached to this part when its member GUID
                // matches. For a part view, memberGuid is NULL_GUID, so annotations carrying
                // NULL_GUID match.
                if ((part == null) && annotation2.getDesignMemberGuid().Equals(memberGuid)) {
                    annotation2.setDesignPart(designPart);
                }
                if ((annotation2.getDesignPart() != null) && annotation2.getDesignPart().Equals(designPart)) {
                    set.add(new java.lang.Integer(annotation2.getHoleInfoProviderStateID()));
                }
            }
            DesignWorkspace owner = (DesignWorkspace) designPart.getOwner();
            TopologyContext topologyContextForConfiguration = owner.getTopologyContextForConfiguration(memberConfigId, false);
            bool threadDataRead = false;
            // A view of a design part never reads the stream, so threadDataRead becomes true and
            // the operation path is taken.
            System.Runtime.InteropServices.ComTypes.IStream holeOpDataForVersion = this.isViewOfDesignPart() ? null : this.getHoleOpDataForVersion(designVersion);
            if (holeOpDataForVersion != null) {
                // The stream is read into the part only when the topology context has not yet read
                // its thread data.
                if (!topologyContextForConfiguration.getThreadDataRead()) {
                    designPart.getHoleOpDataFromStream(holeOpDataForVersion, memberConfigId);
                }
                java.lang.Integer holeFaceCount = (java.lang.Integer) topologyContextForConfiguration.getNoOfHoleFaces().get(memberConfigId);
                // Only a negative stored hole-face count selects the operation path. A null or
                // non-negative count leaves threadDataRead false, which selects the stored-data
                // path.
                if ((holeFaceCount != null) && (holeFaceCount.intValue() < 0)) {
                    threadDataRead = true;
                }
            }
            else {
                threadDataRead = true;
            }
            if (threadDataRead) {
                // The full workspace is loaded before the face-operation pairs are queried.
                IDesignSession designSessionForVersion = this.getWorkspace().getDesignSessionForVersion(designVersion, true);
                designSessionForVersion.loadFullWorkspace();
                FaceOperationAssociator faceOperationPairs = designPart.getFaceOperationPairs(java.lang.Class.FromType(typeof(IHoleOperation)), memberConfigId);
                ForwardIterator iterator2 = faceOperationPairs.start();
                while (!iterator2.atEnd()) {
                    Pair pair = (Pair)iterator2.nextElement();
                    IFace face2 = FaceOperationAssociator.getFace(pair);
                    HoleOperation operation = (HoleOperation) FaceOperationAssociator.getOperation(pair);
                    // In a flat sheet-metal view, a passed face with state ID 0 is swapped for the
                    // valid face from the major face-operation pairs before matching.
                    if ((this.isFlatViewOfSheetMetalPart() && (face != null)) && (face.getStateID() == 0)) {
                        face = this.getHoleMajorFaceOperationPairs().getValidFace(face, designMember);
                    }
                    // A null face means every hole face is considered; otherwise only the pair
                    // whose face equals it.
                    if ((face == null) || face2.Equals(face)) {
                        if (this.isValidTopology(designMember, face2)) {
                            bool isValidPlane = this.isValidSketchPlane(face2, operation, null);
                            // Keyed by the operation's state ID, so several faces of one hole
                            // operation yield a single annotation.
                            bool isNotAnnotated = set.get(new java.lang.Integer(operation.getStateID())) == null;
                            if (isValidPlane && isNotAnnotated) {
                                // Operation path: the diameter and depth come from the operation,
                                // with zero nodes and no node point or index.
                                annotation = this.createHoleAnnotationForFace(face2, designMember, designPart, null, operation, null, operation.getHoleDepth(), 0, null, null);
                                if (annotation != null) {
                                    AnnotationHolder holder2 = new AnnotationHolder(annotation);
                                    this.addAbstractAnnotationHolder(holder2);
                                    createdHolders.add(holder2);
                                    set.add(new java.lang.Integer(operation.getStateID()));
                                }
                            }
                        }
                    }
                }
            }
            else {
                // Stored-data path: faces come from the root reference view's solid body for this
                // member GUID. With no body and no face, the list stays empty and nothing is
                // created.
                DrawingView rootReferenceViewLocal = this.getRootReferenceViewLocal();
                ISolidBody sourceViewDesignSolidBody = this.getSourceViewDesignSolidBody(rootReferenceViewLocal, memberGuid);
                Sequence sequence3 = new Array();
                if (face != null) {
                    sequence3.add(face);
                }
                else if (sourceViewDesignSolidBody != null) {
                    sequence3 = sourceViewDesignSolidBody.getFaces(false, false);
                }
                ForwardIterator iterator3 = sequence3.start();
                while (!iterator3.atEnd()) {
                    IFace face3 = (IFace)iterator3.nextElement();
                    // Topology validity is checked against the root reference view, not this view.
                    if (rootReferenceViewLocal.isValidTopology(designMember, face3)) {
                        java.lang.Integer faceStateID = new java.lang.Integer(face3.getStateID(false));
                        if (set.get(faceStateID) == null) {
                            // The face must appear among the context's state IDs; the lists below
                            // are keyed by Pair(faceStateID, memberConfigId).
                            int index = topologyContextForConfiguration.getStateIDs().indexOf(faceStateID);
                            if (index >= 0) {
                                Pair pair2 = new Pair(faceStateID, memberConfigId);
                                Sequence nodeCentroids = (Sequence) topologyContextForConfiguration.getNodeCentroids().get(pair2);
                                Sequence nodeIndices = (Sequence) topologyContextForConfiguration.getNodeIndices().get(pair2);
                                Sequence holeDepths = (Sequence) topologyContextForConfiguration.getHoleDepths().get(pair2);
                                Sequence faceIndices = (Sequence) topologyContextForConfiguration.getFaceIndices().get(pair2);
                                java.lang.Integer topologyIndex = new java.lang.Integer(topologyContextForConfiguration.findTopologyIndex(face3, sourceViewDesignSolidBody));
                                // The lists fetched above are parallel, so one slot indexes them
                                // all. For example, faceIndices [4, 7, 9] with topology index 7
                                // gives slot 1, which selects the second centroid, node index,
                                // depth and original state ID.
                                int slot = faceIndices.indexOf(topologyIndex);
                                if (slot >= 0) {
                                    PointUV point = (PointUV) nodeCentroids.at(slot);
                                    java.lang.Integer nodeIndex = (java.lang.Integer) nodeIndices.at(slot);
                                    java.lang.Double holeDepth = (java.lang.Double) holeDepths.at(slot);
                                    Sequence originalStateIDs = (Sequence) topologyContextForConfiguration.getOriginalStateIDs().get(pair2);
                                    java.lang.Integer originalStateID = (java.lang.Integer) originalStateIDs.at(slot);
                                    // Hole and thread data are fetched by the original state ID
                                    // (originalStateID), and only if this face's own state ID appears in the
                                    // original-ID list.
                                    if (originalStateIDs.indexOf(faceStateID) >= 0) {
                                        // index now points at the original state ID. Entry 0 of
                                        // its hole data is used as the diameter and entry 2 of its
                                        // thread data as the sketch plane.
                                        index = topologyContextForConfiguration.getStateIDs().indexOf(originalStateID);
                                        if (index >= 0) {
                                            java.lang.Double diameter = (java.lang.Double) ((Array) topologyContextForConfiguration.getHoleDatas().at(index)).at(0);
                                            PlaneXYZ plane = (PlaneXYZ) ((Array) topologyContextForConfiguration.getThreadDatas().at(index)).at(2);
                                            // The node count is the number of distinct centroids,
                                            // not the length of the list.
                                            int noOfNodes = this.getUniqueNodesCount(nodeCentroids);
                                            bool hasValidSketchPlane = this.isValidSketchPlane(face3, null, plane);
                                            if (hasValidSketchPlane) {
                                                annotation = this.createHoleAnnotationForFace(face3, designMember, designPart, memberConfigId, null, diameter, holeDepth.doubleValue(), noOfNodes, point, nodeIndex);
                                                if (annotation != null) {
                                                    AnnotationHolder content = new AnnotationHolder(annotation);
                                                    this.addAbstractAnnotationHolder(content);
                                                    createdHolders.add(content);
                                                    // Records the face's state ID so the same face state
                                                    // is not annotated twice.
                                                    set.add(faceStateID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The COM stream is released on both paths once annotation creation is finished.
            if (holeOpDataForVersion != null) {
                Marshal.ReleaseComObject(holeOpDataForVersion);
                holeOpDataForVersion = null;
            }
            // The rootStorage field is released and cleared on every call.
            if (this.rootStorage != null) {
                Marshal.ReleaseComObject(this.rootStorage);
                this.rootStorage = null;
            }
            return createdHolders;
        }
    }
}
