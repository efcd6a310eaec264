/*
 * Builds and refreshes the display-frame tree for a drawing sheet. The outer builder's helpers
 * decide which annotation holders need new frames, push block definitions and their dimensions
 * through specializers, and reset the overall extents. DrawingSheetWrapper creates a fixed set of
 * child frames once, and its updateSource paths clear and refill annotations, redlines, the
 * sheet's block definition, hatches, views, backgrounds and tables in that order.
 * BlockDefinitionWrapper rebuilds tagged text, line-style figure groups, decorators,
 * reference-point hot spots and dimensions under one root frame unless it is hidden. Both wrappers
 * share the builder's recreateDimensionBitmaps flag, which they raise around an update and then
 * restore or reset.
 */
using System;
using System.Collections.Generic;

using CORCollections = com.fenvovio.jgl;
using Constraint = com.renvonix.constraint;
using Design = com.renvonix.design;
using Engineering = com.renvonix.engineering;
using EngineeringUi = com.renvonix.engineering.ui;
using Geometry = com.renvonix.geometry;
using Ui = com.renvonix.ui.directX;
using Utils = com.renvonix.utils;

namespace com.renvonix.drawing.ui
{
	public sealed partial class DrawingSceneBuilder : com.renvonix.engineering.ui.SceneBuilder
	{
		    /// <summary>
		    /// Returns true when the notes open with a type-4 note and do not end with a type-5
		    /// note. It reads front() and back() directly, so callers must pass a non-empty
		    /// sequence.
		    /// </summary>
		    private bool changeStarted(CORCollections.Sequence observationNotes)
		    {
		        Utils.ObservationNote first;
		        Utils.ObservationNote last1;
		        first = (Utils.ObservationNote)(observationNotes.front());
		        last1 = (Utils.ObservationNote)(observationNotes.back());
		        return (first.type == 4 && last1.type != 5);
		    }

		    /// <summary>
		    /// Looks only at the last note: true when its type is 5, whatever the earlier notes
		    /// are. This is the same end value that changeStarted treats as finished.
		    /// </summary>
		    private bool changeStopped(CORCollections.Sequence observationNotes)
		    {
		        Utils.ObservationNote last;
		        last = (Utils.ObservationNote)(observationNotes.back());
		        return (last.type == 5);
		    }

		    /// <summary>
		    /// Resets overallExtents to the active sheet's own extents, or to the empty extent when
		    /// no sheet is active. It then asks each drawing-view frame among the sheet's
		    /// inhabitants to refresh its extents frame.
		    /// </summary>
		    private void setupOverallExtents()
		    {
		        if (activeSheet == null)
		        {
		            this.overallExtents = Geometry.ExtentUV.EMPTY_UV;
		        }
		        else
		        {
		            // ALI-6903 
		            this.overallExtents = activeSheet.getExtents();
		            CORCollections.ForwardIterator i = activeSheet.getInhabitants().start();
		            while (!i.atEnd())
		            {
		                ISheetInhabitant inhabitant = (ISheetInhabitant)(i.nextElement());
		                // An inhabitant with no frame yields null here. The type test below is
		                // false for null, so such inhabitants are skipped, as are frames of any
		                // other kind.
		                Ui.FrameAdapter inhabitantFrameAdapter = canvas.findFrameForObject(inhabitant);
		                // ALI-19334 we only want to grab Drawing Views.  Block Instances may have already been added to the
		                // overall extent
		                if (inhabitantFrameAdapter is DrawingViewWrapper)
		                {
		                    ((DrawingViewWrapper)inhabitantFrameAdapter).updateExtentsFrame();
		                }
		            }
		        }
		    }

		    /// <summary>
		    /// Convenience overload that passes no unscaled frame and turns repositioning off. The
		    /// five-argument form explains how recreateAnnotations changes the work done.
		    /// </summary>
		    private void updateAnnotationSet(CORCollections.Container annotationHolders,
					       Ui.FrameAdapter annotationSetFrame,
					       bool recreateAnnotations)
		    {
		        this.updateAnnotationSet(annotationHolders, annotationSetFrame, null, recreateAnnotations, false);
		    }

		    /// <summary>
		    /// With recreateAnnotations true, every holder goes through updateFrame. Otherwise,
		    /// holders that already have a frame only get their position updated, or are also
		    /// refreshed and rendered when repositionAnnotation is set. Only holders without a
		    /// frame are created, unless repositioning sends every holder through again.
		    /// </summary>
		    private void updateAnnotationSet(CORCollections.Container annotationHolders,
				       Ui.FrameAdapter annotationSetFrame, Ui.FrameAdapter unscaledFrame,
				       bool recreateAnnotations, bool repositionAnnotation)
		    {
		        // Nothing is built or updated while annotations are hidden. Inside, BOM batching
		        // is on exactly when the session has a BOM table session, since the batch size is
		        // then 1 rather than 0.
		        if (context.getShowStatus("Show Annotations"))
		        {
		            //size of batch to lock the bom table data for assembly drawing sheet
		            int bomTableDataBatchSize = (context.getSession().getBOMTableSession() == null) ? 0 : 1;
		            //use bom batch processing if assembly drawing
		            bool useBomBatchProcessing = bomTableDataBatchSize > 0;

		            // Starts as an enumeration over every holder. The non-recreate branch may swap
		            // it for a narrower one before the shared loop below.
		            java.util.Enumeration e = annotationHolders.elements();
		            // Filled only on the non-recreate path, with holders the canvas has no frame
		            // for yet.
		            CORCollections.Sequence toCreate = new CORCollections.Array();

		            // ALI-20622 for performance reasons, we should update all annotations
		            //   or only update those annotations that do not have an existing frame
		            if (recreateAnnotations == false)
		            {
		                while (e.hasMoreElements())
		                {
		                    Engineering.IAnnotationHolder annotationHolder = (Engineering.IAnnotationHolder)(e.nextElement());
		                    // A frame found for an annotation holder is expected to be a decal
		                    // annotation frame, because this direct cast throws for any other
		                    // frame type. A null result passes through as no frame.
		                    EngineeringUi.DecalAnnotationFrameAdapter existingFrameAdapter =
		                        (EngineeringUi.DecalAnnotationFrameAdapter)
		                            (canvas.findFrameForObject(annotationHolder));
		                    if (existingFrameAdapter != null)
		                    {
		                        // ALI-21820 maybe reposition
		                        if (repositionAnnotation)
		                        {
		                            // Repositioning turns layer colouring off, refreshes the
		                            // annotation and renders the frame at once, before its
		                            // position is updated further down.
		                            existingFrameAdapter.setUseLayerColor(false);
		                            existingFrameAdapter.refreshAnnotation(false);
		                            // ALI- 20935 actually render message:
		                            canvas.render(existingFrameAdapter, null, false);
		                        }

		                    }
		                    // Unframed holders are queued for creation; framed holders only have
		                    // their position updated.
		                    if (existingFrameAdapter == null)
		                    {
		                        toCreate.add(annotationHolder);
		                    }
		                    else
		                    {
		                        existingFrameAdapter.updatePosition();
		                    }
		                }
                        // ALI-19180 early termination
                        if ((!repositionAnnotation)&&(toCreate.isEmpty()))
                        {
                            // Nothing is queued and nothing needs repositioning, so no specializer
                            // is built and no further frame is touched.
                            return;
                        }
                        // Example: three holders, one of them unframed, with repositionAnnotation
                        // false. Only that one holder reaches the loop below; with
                        // repositionAnnotation true, all three would.
                        e = (repositionAnnotation) ? annotationHolders.elements() : toCreate.elements();
		            }

		            // A single specializer instance is shared by every frame updated in this call.
		            // It carries the BOM batching and recreate flags.
		            Ui.StyledFrameSpecializer annotationSpecializer =
		                new AnnotationStyleSpecializer(this, useBomBatchProcessing, recreateAnnotations);
		            while (e.hasMoreElements())
		            {
		                object nextElement = e.nextElement();
		                // Each holder is created or updated as a child of annotationSetFrame and
		                // styled by the shared specializer.
		                updateFrame(nextElement, annotationSetFrame, false, null, annotationSpecializer);
		            }
		        }
		    }

		    /// <summary>
		    /// Wraps the owner's single block definition in a one-element array and hands it to
		    /// updateFrameSet. The BlockDefinitionSpecializer receives the tag-update mode and the
		    /// reposition flag.
		    /// </summary>
		    private void updateBlockDefinitionForDraftingComponent(IDraftingComponent owner,
								 Ui.FrameAdapter definitionSetFrame,
								 int updateTaggedFieldInstances, bool repositionDimension)
		    {

		        // This is the inverse of the owner's design-unit adjusted scale; for example, a
		        // scale of 4.0 gives 0.25. A zero scale gives positive infinity under double
		        // division rather than throwing.
		        double dgnAdjustedUnscale = 1.0 / owner.getDesignUnitAdjustedScale();
		        //ALI-8506

		        this.updateFrameSet(new CORCollections.Array(1, owner.getBlockDefinition()),
		                definitionSetFrame,
		                new BlockDefinitionSpecializer(this, owner, dgnAdjustedUnscale, updateTaggedFieldInstances, repositionDimension));
		    }

		    /// <summary>
		    /// Maps each block dimension through ViewDimensionLookup for this owner, then rebuilds
		    /// the styled dimension frames using the given arrow head scale.
		    /// </summary>
		    private void updateBlockDimensions(CORCollections.Sequence blockDimensions,
		                                       Ui.FrameAdapter dimensionSetFrame,
		                                       double arrowHeadScale,
		                                       IDraftingComponent owner)
		    {
		        // ALI-23512 add a class to control whether annotation visibility to cause clearing of dimension frame
		        if (false == context.getShowStatus("Show Annotations"))
		        {

		            // With annotations hidden, every child of the dimension frame is removed, so
		            // dimensions disappear together with the other annotations.
		            dimensionSetFrame.removeAllChildren();
		            return;
		        }
		        // ALI-10378
		        CORCollections.Container containerSet
		            = CORCollections.algorithms.Transforming.collect(blockDimensions,
		                                        new ViewDimensionLookup(this, owner));

		        CORCollections.Container containerSet1 = containerSet;

		        // updateStyledFrameSet receives the looked-up objects, not the raw dimensions
		        // passed in.
		        this.updateStyledFrameSet(containerSet1, dimensionSetFrame,
		            new ViewDimensionStyleSpecializer(this, arrowHeadScale, owner));
		    }

		    [com.ms.vjsharp.cor.InnerAttribute]
		    [com.ms.vjsharp.cor.JavaFlags(33)]
		    public partial class BlockDefinitionWrapper : Ui.FrameAdapter
		    {
		        /// <summary>
		        /// The builder whose overallExtents, recreateDimensionBitmaps flag and update
		        /// helpers this wrapper drives.
		        /// </summary>
		        private DrawingSceneBuilder sceneBuilder;
		        private Engineering.IBlockDefinition definition;
		        /// <summary>
		        /// Null until setOwner is called. It is passed on to figure, decorator and
		        /// reference-point frames, and to the dimension update.
		        /// </summary>
		        private IDraftingComponent owner;
		        /// <summary>
		        /// Set to 1.0 by the constructor. It is used both to fetch dimensions from the
		        /// definition and to style them.
		        /// </summary>
		        private double arrowHeadScale;
		        /// <summary>
		        /// While true, updateState does nothing and the root frame is detached from this
		        /// adapter's visuals.
		        /// </summary>
		        private bool hidden;
		        /// <summary>
		        /// The tagged sequences most recently handed to the builder; the hide methods use
		        /// them to remove text and then set them to null.
		        /// </summary>
		        private CORCollections.Sequence taggedDefinitions, taggedInstances, designTaggedInstances;
		        /// <summary>
		        /// Every other frame hangs under rootFrame, and only rootFrame is registered as
		        /// this wrapper's visual. Detaching, removing or clearing the root therefore
		        /// affects all of them together.
		        /// </summary>
		        private Ui.FrameAdapter rootFrame, dimensionSetFrame, taggedSetFrame, taggedDesignSetFrame, taggedDefinitionSetFrame,
		            blockFigureFrame, centerSetFrame, referencePointFrame;

		        /// <summary>
		        /// Creates a fresh root frame and its fixed children. The dimension set gets a
		        /// forced dimension colour and the reference-point frame gets colour value 0. The
		        /// owner stays null here.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public BlockDefinitionWrapper(DrawingSceneBuilder b, Engineering.IBlockDefinition definition):
                base(b.getCanvas(), definition, null)
		        {
                    sceneBuilder = b;
		            arrowHeadScale = 1.0;
		            this.definition = definition;
		            rootFrame = getCanvas().newFrameAdapter();
		            dimensionSetFrame = rootFrame.newChild();
		            dimensionSetFrame.setColorOverride(true);
		            dimensionSetFrame.setColor(DrawingSceneBuilder.DIMENSION_COLOR);

		            taggedSetFrame = rootFrame.newChild();
                    // ALI-10383
		            taggedDesignSetFrame = rootFrame.newChild();
		            taggedDefinitionSetFrame = rootFrame.newChild();
		            blockFigureFrame = rootFrame.newChild();
		            centerSetFrame = rootFrame.newChild();

		            referencePointFrame = rootFrame.newChild();
		            referencePointFrame.setColor(0);

                        // The root is attached as a visual only after every child frame exists.
                        addVisualFrame(rootFrame);
                    }

		        /// <summary>
		        /// The root frame was made by the canvas rather than through newChild, so it is
		        /// removed explicitly before the base removal runs.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(4)]
				   
				   public override void onFrameRemove(bool deferComCalls)
		        {
		            rootFrame.remove(deferComCalls);
		            base.onFrameRemove(deferComCalls);
		        }

		        /// <summary>
		        /// Recursively clears the separately held root tree, passing on the defer flag,
		        /// before the base release runs.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(4)]
				   
				   public override void onFrameRelease(bool deferComCalls)
		        {
		            rootFrame.clearRecursive(deferComCalls);
		            base.onFrameRelease(deferComCalls);
		        }

		        /// <summary>
		        /// Returns the owner's boundary clipper set only when the owner is a drawing view.
		        /// A sheet, any other owner, or no owner yields null.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual CORCollections.Sequence getClipperSet()
		        {
		            Object owner = this.getOwner();
		            CORCollections.Sequence boundaryClipperSet;
		            if (owner != null && owner is IDrawingView)
		            {
		                IDrawingView idv = (IDrawingView)(this.getOwner());
		                boundaryClipperSet = idv.getBoundaryClipperSet();
		            }
		            else
		            {
		                boundaryClipperSet = null;
		            }

		            return boundaryClipperSet;
		        }

		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual Ui.FrameAdapter getDimensionSetFrame()
		        {
		            return dimensionSetFrame;
		        }

		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual IDraftingComponent getOwner()
		        {
		            return owner;
		        }

		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual void setArrowHeadScale(double arrowHeadScale)
		        {
		            this.arrowHeadScale = arrowHeadScale;
		        }

		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual void setOwner(IDraftingComponent owner)
		        {
		            this.owner = owner;
		        }

		        /// <summary>
		        /// Default refresh: leaves tagged field instances alone and does a full rebuild
		        /// rather than a dimension-only pass.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual void updateState()
		        {
		            updateState(DO_NOT_UPDATE_TAG_INSTANCES, false);
		        }

		        /// <summary>
		        /// Skipped entirely while hidden. With repositionDimension false, it widens the
		        /// builder's overallExtents by this definition, rebuilds tagged text, figures and
		        /// hot spots, and clears the styled dimension frames. In both modes it then
		        /// regenerates the dimensions, so a reposition pass redoes only those.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual void updateState(int updateTaggedFieldInstances, bool repositionDimension)
		        {

		            // ALI-9087 ignore if hidden
		            if (!hidden)
		            {
		                if (!repositionDimension)
		                {
		                    // ALI-8520.
		                    sceneBuilder.overallExtents = sceneBuilder.overallExtents.union(definition.getExtents());

		                    // Show all definition tags with layer status = visible
		                    showTaggedDefinitions();

		                    // Show proper block field instances
		                    showTaggedInstances(updateTaggedFieldInstances);

		                    // Components already given View Scale & Design Unit Adjusted Scaling
		                    displayFiguresByLineStyle();

		                    // ALI-7791 ensure hot spots updated
		                    updateConstraintHotSpots(definition.getReferencePoints());

		                    // ALI-5534 clear only as we will draw
		                    Ui.FrameBuilder.removeStyledChildren(dimensionSetFrame);
		                }
		                // Dimensions are fetched against getClipperSet(), so a drawing-view owner
		                // clips them while other owners pass null.
		                sceneBuilder.updateBlockDimensions(definition.getDimensions(getClipperSet(), arrowHeadScale),
		                        dimensionSetFrame, arrowHeadScale, owner);
		            }
		        }

                /// <summary>
                /// Acts only when the flag changes. Hiding detaches the root and drops
                /// reference-point visuals; showing reattaches it and runs a full updateState.
                /// Either way recreateDimensionBitmaps ends up false, even on a call that changes
                /// nothing.
                /// </summary>
                [com.ms.vjsharp.cor.JavaFlags(0)]
				   public virtual void setHidden(bool hidden)
		        {
		            if (hidden != this.hidden)
		            {
		                // The new value is stored before branching, so the updateState call in the
		                // else branch sees hidden as false and does not return early.
		                if ((this.hidden = hidden) == true)
		                {
		                    // hide everything
		                    removeVisualFrame(rootFrame);
		                    referencePointFrame.removeAllVisuals();
		                }
		                else
		                {
		                    // ALI-11207. Make sure about creating new dimension bitmaps
		                    addVisualFrame(rootFrame);
		                    // Raised only for the following updateState call. After the if, the
		                    // flag is set to false rather than restored to its earlier value.
		                    sceneBuilder.recreateDimensionBitmaps = true;
                            updateState();
		                }
		            }
                    // ALI-11208
                    sceneBuilder.recreateDimensionBitmaps = false;
                }

		        /// <summary>
		        /// Empties the figure and centre-mark frames, then walks the definition's line
		        /// styles. Each visible style gets one child container holding its block instances
		        /// followed by its display primitives, and a second container under centerSetFrame
		        /// for its decorators. A container is created only when its style has at least one
		        /// item, so empty styles add no frames.
		        /// </summary>
		        private void displayFiguresByLineStyle()
		        {
		            Ui.FrameBuilder.removeStyledChildren(blockFigureFrame);
		            Ui.FrameBuilder.removeStyledChildren(centerSetFrame);

		            Engineering.EntityLayerManager layerManager = sceneBuilder.getLayerManager();


		            CORCollections.Sequence lineStyles = definition.getLineStyles(layerManager);
		            CORCollections.ForwardIterator iterStyles = lineStyles.start();

		            while (!(iterStyles.atEnd()))
		            {
		                Geometry.LineStyle ls = (Geometry.LineStyle)(iterStyles.nextElement());

		                // Skip the line style if it is not visible.
		                if (!ls.getIsVisible())
		                {
		                    // nextElement has already advanced the iterator, so continuing here
		                    // moves on to the next style. Invisible styles get neither a figure
		                    // group nor a decorator group.
		                    continue;
		                }

		                CORCollections.Sequence instances = definition.getBlockInstancesByLineStyle(ls, layerManager);
		                CORCollections.Sequence drawingPrimitives = definition.getDisplayPrimitivesByLineStyle(ls, layerManager);

		                // Instances are added first and primitives after, so frames are added to
		                // the container in that order.
		                CORCollections.Sequence someCollection = new CORCollections.Array();

		                CORCollections.ForwardIterator iter = instances.start();
		                while (!(iter.atEnd()))
		                {
		                    someCollection.add(iter.nextElement());
		                }

		                //copy elements for drawing primitives
		                CORCollections.ForwardIterator iter1 = drawingPrimitives.start();
		                while (!(iter1.atEnd()))
		                {
		                    someCollection.add(iter1.nextElement());
		                }

		                java.util.Enumeration i = someCollection.elements();

		                if (i.hasMoreElements())
		                {
		                    Ui.FrameAdapter newFigureContainer = blockFigureFrame.newChild();
		                    newFigureContainer.setLineStyle(ls);

		                    while (i.hasMoreElements())
		                    {
		                        // The cast requires the forced visual of every instance and
		                        // primitive to be a ComponentFrameAdapter.
		                        EngineeringUi.ComponentFrameAdapter figureFrame =
		                            (EngineeringUi.ComponentFrameAdapter)(getCanvas().forceVisualForObject(i.nextElement()));

		                        // Components are not drafting comps so we do not want GVS & DUAS
		                        figureFrame.setOwner(owner);
		                        // Figures get the sketch mesh priority, while decorators further
		                        // down get the centre-mark priority.
		                        figureFrame.setDefaultMeshID(SKETCH_MESH_PRIORITY);

		                        newFigureContainer.addVisual(figureFrame);
		                        // Force an update source as new nodes were
		                        // assigned above for the primitives on a line style.
		                        figureFrame.updateSource();

		                    }
		                }

		                // Now do the decorator scheme
		                CORCollections.Sequence decorators = definition.getDecoratorsByLineStyle(ls, layerManager);

		                java.util.Enumeration iDecorator = decorators.elements();

		                if (iDecorator.hasMoreElements())
		                {
		                    // Decorators of a style share one container that carries the same line
		                    // style as that style's figure group.
		                    Ui.FrameAdapter newcenterSetFrame = centerSetFrame.newChild();
		                    newcenterSetFrame.setLineStyle(ls);

		                    while (iDecorator.hasMoreElements())
		                    {
		                        EngineeringUi.ComponentFrameAdapter decoratorFrame =
		                            (EngineeringUi.ComponentFrameAdapter)(getCanvas().forceVisualForObject(iDecorator.nextElement()));

		                        // Components are not drafting comps so we do not want GVS & DUAS
		                        decoratorFrame.setOwner(owner);
		                        decoratorFrame.setDefaultMeshID(CENTER_MARKS_PRIORITY);

		                        newcenterSetFrame.addVisual(decoratorFrame);
		                        // Force an update source as new nodes were
		                        // assigned above for the primitives on a line style.
		                        decoratorFrame.updateSource();

		                    }
		                }

		            }//while
		        }

		        /// <summary>
		        /// Removes the builder's text for the last shown definitions and forgets them, so a
		        /// second call does nothing.
		        /// </summary>
		        private void hideTaggedDefinitions()
		        {
		            if (taggedDefinitions != null)
		            {
		                sceneBuilder.removeTaggedText(taggedDefinitions);
		                taggedDefinitions = null;
		            }
		        }

		        /// <summary>
		        /// Follows the same pattern, but only for the drawing-tag sequence;
		        /// designTaggedInstances is left as it is.
		        /// </summary>
		        private void hideTaggedInstances()
		        {
		            if (taggedInstances != null)
		            {
		                sceneBuilder.removeTaggedInstanceText(taggedInstances);
		                taggedInstances = null;
		            }
		        }

		        /// <summary>
		        /// Always empties the definition frame. The tags are recorded and styled only when
		        /// the definition has any; with none, taggedDefinitions keeps whatever value it had
		        /// before.
		        /// </summary>
		        private void showTaggedDefinitions()
		        {
		            CORCollections.Sequence tagDefs = definition.getTaggedFieldDefinitions();

		            // Clear out the child frame.
		            taggedDefinitionSetFrame.removeAllChildren();

		            if (!(tagDefs.isEmpty()))
		            {
		                taggedDefinitions = tagDefs;
		                sceneBuilder.updateStyledFrameSet(tagDefs, taggedDefinitionSetFrame, new TaggedFieldSpecializer(this));
		            }
		        }

		        /// <summary>
		        /// Clears both tag frames, then visits every block instance whose header properties
		        /// are visible under the context's entity layer manager. Each tagged field instance
		        /// is sorted into the design or drawing list, and its transform goes to a parallel
		        /// list at the same index. The two lists are then applied to their own frames.
		        /// </summary>
		        private void showTaggedInstances(int updateTaggedFieldInstances)
		        {
		            CORCollections.Sequence instances = definition.getInstances();

		            CORCollections.Sequence iTaggedDesignDrawingSeq = new CORCollections.Array();
		            CORCollections.Sequence iTaggedDimensionDrawingSeq = new CORCollections.Array();
		            CORCollections.Sequence iTaggedDesignDimensionSeq = new CORCollections.Array();
		            CORCollections.Sequence iTaggedDrawingSeq = new CORCollections.Array();

		            taggedSetFrame.removeAllChildren();
		            taggedDesignSetFrame.removeAllChildren();

		            //show the value of all the tagged field instances
		            CORCollections.ForwardIterator iter = instances.start();
		            while (!(iter.atEnd()))
		            {

		                // get reads the current element without moving; advance at the end of the
		                // loop body moves to the next one.
		                Engineering.IBlockInstance instance = (Engineering.IBlockInstance)(iter.get());

		                // Sets to appropriate visibility
		                if (instance.getHeaderProperties().isVisible(sceneBuilder.context.getEntityLayerManager()))
		                {
		                    // Changed to get all header properties (default value & overrides)
                            java.util.Enumeration eInstanceHeaderProps = instance.getAllTaggedFieldInstances().elements();
		                    // Transforms are read in step with the tag instances, one per tag.
		                    // This pairing relies on both collections having equal length and
		                    // matching order.
		                    java.util.Enumeration eInstanceHeaderPropsTransforms = instance.getTransformsForTaggedFieldInstances().elements();

		                    while (eInstanceHeaderProps.hasMoreElements())
		                    {
		                        Engineering.TaggedFieldInstance curTFI = (Engineering.TaggedFieldInstance)(eInstanceHeaderProps.nextElement());
		                        Geometry.TransformUV curTFITransform = (Geometry.TransformUV)(eInstanceHeaderPropsTransforms.nextElement());

		                        // Sort tags into design and drawing specific tag collections
		                        // Transforms go into separate sequences for design and drawing
		                        // tags, kept in step with the tag collections passed to the
		                        // apply calls below.
		                        if (curTFI.getTaggedFieldDefinition().isDesignTag())
		                        {
		                            iTaggedDesignDrawingSeq.add(curTFI);
		                            iTaggedDesignDimensionSeq.add(curTFITransform);
		                        }
		                        else
		                        {
		                            iTaggedDrawingSeq.add(curTFI);
		                            iTaggedDimensionDrawingSeq.add(curTFITransform);
		                        }
		                    }
		                }

		                iter.advance();
		            }

		            // Records the drawing-tag list for hideTaggedInstances, then applies it even
		            // when empty. The last argument requests a refresh only when the mode equals
		            // UPDATE_NON_DESIGN_TAG_INSTANCES.
		            if ((taggedInstances = iTaggedDrawingSeq) != null)
		            {
		                sceneBuilder.applyTaggedInstanceText(
		                    iTaggedDrawingSeq,
		                    taggedSetFrame,
		                    iTaggedDimensionDrawingSeq,
		                    (updateTaggedFieldInstances == UPDATE_NON_DESIGN_TAG_INSTANCES)
		                );
		            }

		            // Design tags go to their own frame and are refreshed only when the mode
		            // equals UPDATE_DESIGN_TAG_INSTANCES.
		            if ((designTaggedInstances = iTaggedDesignDrawingSeq) != null)
		            {
		                sceneBuilder.applyTaggedInstanceText(
		                    iTaggedDesignDrawingSeq,
		                    taggedDesignSetFrame,
		                    iTaggedDesignDimensionSeq,
		                    (updateTaggedFieldInstances == UPDATE_DESIGN_TAG_INSTANCES)
		                );
		            }
		        }

		        /// <summary>
		        /// The image info arrives as nested pairs, (id, (x, y)), giving the billboard image
		        /// and its hot-spot offset. The reference-point visuals are then replaced with one
		        /// frame per point, each translated to that point's position.
		        /// </summary>
		        private void updateConstraintHotSpots(CORCollections.Sequence referencePoints)
		        {
		            CORCollections.Pair sketchNodeIdInfo
		                = sceneBuilder.getSketchNodeImageIdInfo(false);
		            int imageID = ((java.lang.Integer)(sketchNodeIdInfo.first)).intValue();
		            CORCollections.Pair imageHotSpot
		                = (CORCollections.Pair)(sketchNodeIdInfo.second);
		            int imageHotSpotX = ((java.lang.Integer)(imageHotSpot.first)).intValue();
		            int imageHotSpotY = ((java.lang.Integer)(imageHotSpot.second)).intValue();
		            Ui.GeometryCanvas cv = getCanvas();
		            // always replace any previous reference point set...
		            referencePointFrame.removeAllVisuals();
		            CORCollections.ForwardIterator i = referencePoints.start();
		            //ALI05730
		            while (i.hasMoreElements())
		            {
		                Constraint.IReferencePointUV refPointUV =
		                    (Constraint.IReferencePointUV)(i.nextElement());
		                Ui.FrameAdapter existingFrameAdapter =
		                    cv.findFrameForObject(refPointUV);
		                if (existingFrameAdapter == null)
		                {
		                    // A point without an existing canvas frame gets a new one with an
		                    // invisible preloaded billboard mesh and this wrapper's owner. The
		                    // cast below requires that new frame to be a
		                    // ReferencePointFrameAdapter.
		                    existingFrameAdapter = cv.newFrameForObject(refPointUV);
		                    Ui.MeshAdapter hotSpotMesh
		                        = existingFrameAdapter.newPreloadedBillboardMesh
		                            (imageID, imageHotSpotX, imageHotSpotY);
		                    hotSpotMesh.setVisible(false);

		                    // ALI-7791 to localize specializer to right owner
		                    ((ReferencePointFrameAdapter)(existingFrameAdapter)).setOwner(owner);
		                }
		                // The translation is set for reused and new frames alike, so a point that
		                // has moved is placed at its current position on every call.
		                existingFrameAdapter.setTransform
			                (Geometry.TransformXYZ.newTranslation(refPointUV.getPoint().asXYZ()));
		                referencePointFrame.addVisualFrame(existingFrameAdapter);
		            }
		        }
		    }

		    [com.ms.vjsharp.cor.JavaFlags(32)]
            [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/ui/DrawingSceneBuilder+IAnnotationFrame;")]
		    [com.ms.vjsharp.cor.InnerAttribute]
		    public partial class DrawingSheetWrapper : Ui.FrameAdapter
		    {
		        /// <summary>
		        /// Both names refer to the same builder, assigned together in the constructor.
		        /// </summary>
		        private DrawingSceneBuilder drx, sceneBuilder;
		        private IDrawingSheet sheet;
		        private Ui.FrameAdapter backgroundSetFrame, viewSetFrame, sheetSizeFrame, blockSetFrame, definitionSetFrame, annotationSetFrame,
		            redlineSetFrame, activeDraftingComponentDesignatorFrame, hatchSetFrame, tableSetFrame;
		        /// <summary>
		        /// The current outline around the active drafting component, or null when no
		        /// outline is shown.
		        /// </summary>
		        private Ui.MeshAdapter activeDraftingComponentDesignatorMesh;
		        private Ui.MeshAdapter sheetSizeMesh;
		        /// <summary>
		        /// Set to empty at the end of the constructor; only setViewportExtents changes it
		        /// afterwards.
		        /// </summary>
		        private Geometry.ExtentUV viewportExtents;

		        /// <summary>
		        /// Creates the child frames in a fixed order, giving each content type 5 except
		        /// viewSetFrame. It then applies the scheme colours and runs a full updateSource
		        /// with views recreated.
		        /// </summary>
		        [com.ms.vjsharp.cor.JavaFlags(0)]
				   public DrawingSheetWrapper(DrawingSceneBuilder b, IDrawingSheet sheet)
                    : base(b.getCanvas(), sheet, null)
		        {

		            drx = sceneBuilder = b;
		            this.sheet = sheet;
		            setIgnoreMeshColors(true);

		            backgroundSetFrame = newChild();
		            backgroundSetFrame.setContentType(5);

		            viewSetFrame = newChild();
		            sheetSizeFrame = newChild();
		            sheetSizeFrame.setContentType(5);

                    blockSetFrame = newChild();
                    blockSetFrame.setContentType(5);

		            definitionSetFrame = newChild();
		            definitionSetFrame.setContentType(5);
		            annotationSetFrame = newChild();
		            annotationSetFrame.setContentType(5);

		            redlineSetFrame = newChild();
		            redlineSetFrame.setContentType(5);

		            activeDraftingComponentDesignatorFrame = newChild();
		            activeDraftingComponentDesignatorFrame.setContentType(5);

		            hatchSetFrame = newChild();
		            hatchSetFrame.setContentType(5);
                    // ALI-20437
                    tableSetFrame = newChild();
                    tableSetFrame.setContentType(5);

		            // setSchemeColors writes to every child frame, so it has to run after all of
		            // them are created and before updateSource fills them.
		            setSchemeColors();
		            updateSource(true);
		            viewportExtents = Geometry.ExtentUV.EMPTY_UV;
		        }

		        public virtual Ui.FrameAdapter getAnnotationSetFrame()
		        {
		            return annotationSetFrame;
		        }

		        /// <summary>
		        /// This wrapper has no unscaled frame, so callers always get null.
		        /// </summary>
		        public virtual Ui.FrameAdapter getUnscaledFrame()
		        {
		            return null;
		        }

		        /// <summary>
		        /// Highlighting is drawn through the sheet size frame.
		        /// </summary>
		        public virtual Ui.FrameAdapter getHighlightFrame()
		        {
		            return sheetSizeFrame;
		        }

		        public virtual IDrawingSheet getSheet()
		        {
		            return sheet;
		        }

		        public virtual Geometry.ExtentUV getViewportExtents()
		        {
		            return viewportExtents;
		        }

		        public virtual Ui.FrameAdapter getViewSetFrame()
		        {
		            return viewSetFrame;
		        }

		        public virtual Ui.FrameAdapter getBackgroundSetFrame()
		        {
		            return backgroundSetFrame;
		        }

		        /// <summary>
		        /// Removes any previous outline first. For a non-null component, it draws a wire
		        /// rectangle around the component's extents, expanded by a ratio of their largest
		        /// dimension: 0.1 normally, or 0.02 when the component is the sheet itself. Passing
		        /// null only clears the outline.
		        /// </summary>
		        public virtual void highlightActiveDraftingComponent(IDraftingComponent activeDraftingComponent)
		        {
		            // Destroy any old mesh...
		            if (activeDraftingComponentDesignatorMesh != null)
		            {
		                activeDraftingComponentDesignatorFrame.removeVisualMesh(activeDraftingComponentDesignatorMesh);
		                activeDraftingComponentDesignatorMesh = null;
		            }

                    if(activeDraftingComponent != null)
		            {
                        // ALI-18844 Need to make this bigger if we are dealing with the drafting sheet.
		                double padding = 0.1;

                        // ALI-18844
		                if (activeDraftingComponent is IDrawingSheet)
		                    padding = padding / 5;

		                Geometry.ExtentUV extent
		                    = activeDraftingComponent.getExtents().expandAsRatioOfMaximumDimension(padding);

		                activeDraftingComponentDesignatorMesh
		                    = activeDraftingComponentDesignatorFrame.newWireMesh
			                    (new Geometry.RectangleUV(extent));
		            }
		        }

		        /// <summary>
		        /// The block set uses the builder's rollover colour, views and definitions share
		        /// the visible colour, and annotations and tables share the annotation colour. The
		        /// redline frame gets the override flag but no colour here.
		        /// </summary>
		        public virtual void setSchemeColors()
		        {
		            blockSetFrame.setColorOverride(true);
		            blockSetFrame.setColor(drx.getRolloverColor());

		            viewSetFrame.setColorOverride(true);
		            viewSetFrame.setColor(DrawingSceneBuilder.VISIBLE_COLOR);

		            sheetSizeFrame.setColorOverride(true);
		            sheetSizeFrame.setColor(DrawingSceneBuilder.SHEET_SIZE_COLOR);

		            definitionSetFrame.setColorOverride(true);
		            definitionSetFrame.setColor(DrawingSceneBuilder.VISIBLE_COLOR);

		            redlineSetFrame.setColorOverride(true);

		            activeDraftingComponentDesignatorFrame.setColorOverride(true);
		            activeDraftingComponentDesignatorFrame.setColor(DrawingSceneBuilder.ACTIVE_VIEW_RECT_COLOR);

		            annotationSetFrame.setColorOverride(true);
		            annotationSetFrame.setColor(DrawingSceneBuilder.ANNOTATION_COLOR);

                    tableSetFrame.setColorOverride(true);
                    tableSetFrame.setColor(DrawingSceneBuilder.ANNOTATION_COLOR);
                }

		        public virtual void setViewportExtents(Geometry.ExtentUV viewportExtents)
		        {
		            this.viewportExtents = viewportExtents;
		        }

		        /// <summary>
		        /// Removes both the child frames and the visuals attached directly to the redline
		        /// frame.
		        /// </summary>
		        public virtual void clearRedlines()
		        {
		            redlineSetFrame.removeAllChildren();
		            redlineSetFrame.removeAllVisuals();
		        }

		        public virtual void updateRedlineSet(CORCollections.Container redlines)
		        {
		            updateRedlineSet(redlines, false);
		        }

		        /// <summary>
		        /// Clearing happens first when requested, regardless of state. Redlines are then
		        /// drawn only when Show Markups is on and this wrapper is the builder's active
		        /// sheet wrapper, so an inactive sheet that was cleared shows none.
		        /// </summary>
		        public virtual void updateRedlineSet(CORCollections.Container redlines, bool clearExisting)
		        {

		            if (clearExisting)
		            {
		                clearRedlines();
		            }

		            // ALI-16175 check that we aren't in reference-only mode
		            if (drx.context.getShowStatus("Show Markups") &&
		                (drx.activeSheetWrapper == this))
		            {
		                for (java.util.Enumeration e = redlines.elements(); e.hasMoreElements(); )
		                {
		                    drx.updateFrame(e.nextElement(), redlineSetFrame, false, drx.getStandardFrameSpecializer());
		                }
		            }
		        }

		        public virtual void updateSheet()
		        {
		            this.updateSheet(DO_NOT_UPDATE_TAG_INSTANCES);
		        }

		        /// <summary>
		        /// Forces dimension bitmaps to be recreated while the sheet's own block definition
		        /// is updated. The caller's value is restored afterwards, so the flag looks
		        /// unchanged from outside.
		        /// </summary>
		        public virtual void updateSheet(int updateTaggedFieldInstances)
		        {
		            bool opd = drx.recreateDimensionBitmaps;
		            drx.recreateDimensionBitmaps = true;
		            drx.updateBlockDefinitionForDraftingComponent(sheet, definitionSetFrame,
		                    updateTaggedFieldInstances, false);
		            this.updateSheetSize();
		            drx.recreateDimensionBitmaps = opd;
		        }

		        /// <summary>
		        /// Full rebuild in a fixed order: annotations are recreated, then redlines are
		        /// cleared and redrawn, followed by the sheet definition, hatches, views,
		        /// backgrounds and tables. Each set is emptied before it is refilled. Apart from
		        /// the brief raise inside updateSheet, the dimension-bitmap flag is left as it is.
		        /// </summary>
		        public override void updateSource(bool recreateViews)
		        {

		            Ui.FrameBuilder.removeStyledChildren(annotationSetFrame);
		            // ALI-9657
		            drx.updateAnnotationSet(this.getAnnotationHolders(), annotationSetFrame, true);

		            // ALI-10764 check to see if need to recreate redlines
		            this.updateRedlineSet(sheet.getRedlineHolders(), true);

		            updateSheet();

		            // force update the hatched fields
		            hatchSetFrame.removeAllChildren();
		            this.updateHatchSet();
		            viewSetFrame.removeAllChildren();

		            this.updateViews(sheet.getInhabitants(), null, false, recreateViews,
		                         DO_NOT_UPDATE_TAG_INSTANCES, false, null);
		            backgroundSetFrame.removeAllChildren();
		            updateBackgrounds(sheet.getImageViews());

		            tableSetFrame.removeAllChildren();
		            updateTables(sheet.getTables());
		        }

		        /// <summary>
		        /// Runs the same sequence as updateSource, but holds recreateDimensionBitmaps true
		        /// across annotations, redlines, sheet, hatches, views and backgrounds. The flag is
		        /// restored before tables are rebuilt. The argument decides whether views are
		        /// recreated.
		        /// </summary>
		        public virtual void updateSourceOnProfileChange(bool updateViewsOnProfileChanged)
		        {
		            // ALI-5765 eliminate wasteful dimension recreation...this method
		            //  doesn't ever alter GVS or DUAS

		            bool opd = drx.recreateDimensionBitmaps;
		            drx.recreateDimensionBitmaps = true;

		            Ui.FrameBuilder.removeStyledChildren(annotationSetFrame);
		            // ALI-9657
		            drx.updateAnnotationSet(this.getAnnotationHolders(), annotationSetFrame, true);

		            // ALI-10765 check to see if any redlines active...
		            this.updateRedlineSet(sheet.getRedlineHolders(), true);

		            // ALI-3835 need to do this every time
		            updateSheet();

		            // force update the hatched fields
		            hatchSetFrame.removeAllChildren();
		            this.updateHatchSet();
		            viewSetFrame.removeAllChildren();
		            this.updateViews(sheet.getInhabitants(), null, false, updateViewsOnProfileChanged,
		                         DO_NOT_UPDATE_TAG_INSTANCES, false, null);
		            backgroundSetFrame.removeAllChildren();
		            updateBackgrounds(sheet.getImageViews());

		            drx.recreateDimensionBitmaps = opd;

		            tableSetFrame.removeAllChildren();
		            updateTables(sheet.getTables());
		        }

                /// <summary>
                /// A null container is skipped. Each table is drawn through the drawing table
                /// adapter the context returns for it, not through the table object itself.
                /// </summary>
                public virtual void updateTables(CORCollections.Container tables)
                {
                    if(tables != null)
		            {
                        //just add anotation for each table
                        for (java.util.Enumeration e = tables.elements(); e.hasMoreElements(); )
                        {
                            IDrawingTable table = (IDrawingTable)(e.nextElement());
                            Object mdt = drx.context.getDrawingTableAdapter(table);
		                    drx.updateFrame(mdt, tableSetFrame, false, drx.getStandardFrameSpecializer());
                        }
                    }
                }

		        /// <summary>
		        /// Updates views for all the sheet's inhabitants with the given argument and update
		        /// flag, leaving tag instances alone.
		        /// </summary>
		        public virtual void updateViews(System.Object argument, bool update)
		        {
		            updateViews(sheet.getInhabitants(), argument, false, update,
		                    DO_NOT_UPDATE_TAG_INSTANCES, false, null);
		        }

                // ALI19320f
		        private int[] getProgressSteps(CORCollections.Container views, int numViews)
		        {
		            // Gives each element a weight, then turns the weights into rounded
		            // percentages. A part view weighs 9 the first time its part is seen and 1
		            // after that. An assembly view adds 9 or 1 for each member part, using the
		            // same seen set. Other design views weigh 1, and non-view elements weigh 0.
		            // numViews must be at least the number of elements.
		            int[] newview = new int[numViews];

		            // use a hashset instead of a vector approach as far more efficient
                    CORCollections.HashSet knownDesigns = new CORCollections.HashSet();

		            int viewIndex = 0;
		            int total = 0;
                    java.util.Enumeration e = views.elements();
		            while (e.hasMoreElements())
		            {
                        object nv = e.nextElement();
		                if (nv is IDrawingView)
		                {
		                    IDrawingView dv = (IDrawingView)nv;
		                    Design.IDesign design = dv.getDesign();
		                    if (design is Design.IDesignPart)
		                    {
		                        // A null lookup means the design has not been counted yet, so it
		                        // earns the larger first-seen weight.
		                        if (knownDesigns.get(design) == null)
		                        {
		                            newview[viewIndex] = 9;
		                            knownDesigns.add(design);
		                        }
		                        else
		                        {
		                            newview[viewIndex] = 1;
		                        }
		                    }
		                    else
		                        if (design is Design.IDesignAssembly)
		                        {
		                            // The active configuration decides which assembly members are
		                            // counted toward the weight.
		                            int configurationID = dv.getActiveConfigurationID();
		                            Design.IDesignAssembly designAssembly = (Design.IDesignAssembly)design;
		                            CORCollections.Sequence designMembers =
		                                    designAssembly.getAllMembersForConfiguration(
		                                            new java.lang.Integer(configurationID));
		                            int assemblyCount = 0;
                                    java.util.Enumeration e2 = designMembers.elements();
		                            while (e2.hasMoreElements())
		                            {
                                        Design.IDesignMember member = (Design.IDesignMember)(e2.nextElement());
		                                Design.IDesignPart part = member.getPart();
		                                if (knownDesigns.get(part) == null)
		                                {
		                                    assemblyCount += 9;
		                                    knownDesigns.add(part);
		                                }
		                                else
		                                {
		                                    assemblyCount += 1;
		                                }
		                            }

		                            newview[viewIndex] = assemblyCount;
		                        }
		                        else
		                        {
		                            newview[viewIndex] = 1;
		                        }
		                }

		                total += newview[viewIndex];
		                viewIndex++;
		            }

		            int totalCopy = 0;
		            int maxIndex = 0;
		            int maxPosition = 0;
		            int wantTotal = 100;
		            // Example: three first-seen parts weigh 9 each, total 27, so each rounds from
		            // 33.33 to 33 and the sum is 99. Slots beyond the element count stay 0.
		            for (int a = 0; a < numViews; a++)
		            {
		                double percentage = (newview[a] * 100.0) / total;
		                newview[a] = (int)(java.lang.Math.round(percentage));

		                // We want total to be 100 even after rounding
		                if (newview[a] > maxIndex)
		                {
		                    // The strict comparison keeps the first of several equal largest
		                    // shares, so in the example the first view receives the correction.
		                    maxIndex = newview[a];
		                    maxPosition = a;
		                }
		                totalCopy = newview[a] + totalCopy;
		            }

		            // Any rounding shortfall or excess is added to the largest share; in the
		            // example, 100 minus 99 turns the first 33 into 34.
		            if ((totalCopy != wantTotal))
		            {
		                int fix = wantTotal - totalCopy;
		                newview[maxPosition] = (newview[maxPosition] + fix);
		            }

		            return newview;
		        }
		    }
		}
}
