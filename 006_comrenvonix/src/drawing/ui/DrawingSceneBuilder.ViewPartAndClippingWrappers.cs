/*
 * Builds and refreshes the scene-graph frames for a drawing: one wrapper per drawing view, one per
 * oriented part instance, and one per planar clipping body. The view wrapper's updateState is the
 * main path. It gathers projected edges, hatches, annotations, decorators and exploded-view trails
 * into child frames, then attaches them under a scaled frame and an unscaled frame. The
 * part-instance and clipping-body wrappers hold solid-body references with the scene builder's
 * topologyBuilder. They swap these references when the body changes and release them in
 * onFrameRemove. Clipping-body wrappers count their references on the part-instance wrappers they
 * hold and remove a part wrapper once its count reaches zero.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.design.ui;
using com.renvonix.drawing.client;
using com.renvonix.ui.directX;

namespace com.renvonix.drawing.ui
{
	public sealed partial class DrawingSceneBuilder : SceneBuilder
	{
		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("2;com/renvonix/drawing/ui/DrawingSceneBuilder+IConditionalUpdate;com/renvonix/drawing/ui/DrawingSceneBuilder+IAnnotationFrame;")]
		public partial class DrawingViewWrapper : FrameAdapter
		{
			/// <summary>
			/// Rebuilds the exploded-view trail wires. Each member guid gets its own child frame,
			/// and each projected trail segment of that member becomes one wire mesh in it, clipped
			/// to the view's clipping figure when there is one. The method returns early, with the
			/// frame left empty, when aux data is off, the line style of layer id 2 is invisible,
			/// the view is clipped or a section view, or there is no exploded-view adapter.
			/// </summary>
			[JavaFlags(0)]
			public virtual void updateExplodedViewSetFrame()
			{
				try
				{
					// Clearing happens before any check, so a view that stops qualifying shows no
					// stale trails.
					explodedViewSetFrame.clearRecursive();
					if (!view.showExplodedViewAuxData())
					{
						return;
					}
					LineStyle lineStyle = sceneBuilder.getLayerManager().getEntityLayerById(2).getLineStyle();
					if (!lineStyle.getIsVisible())
					{
						return;
					}
					// A clipper set only counts as clipping when it is non-null and non-empty.
					bool isClipped = ((view.getClipperSet() != null) && (!view.getClipperSet().isEmpty()));
					bool isSection = view is ISectionView;
					if (isClipped || isSection)
					{
						return;
					}
					IAssemblyExplodedViewAdapter assemblyExplodedViewAdapter = view.getAssemblyExplodedViewAdapter();
					if (assemblyExplodedViewAdapter == null)
					{
						return;
					}
					explodedViewSetFrame.setLineStyle(lineStyle);
					FigureUV clippingFigure = view.getClippingFigure();
					java.util.Enumeration enumeration = assemblyExplodedViewAdapter.getMemberGuids().elements();
					while (enumeration.hasMoreElements())
					{
						com.renvonix.utils.Guid member = (com.renvonix.utils.Guid)enumeration.nextElement();
						// A child frame is added for every member, even one whose trail sequence
						// is empty.
						FrameAdapter frameAdapter = getCanvas().newFrameAdapter();
						Sequence projectedTrailSegments = assemblyExplodedViewAdapter.getProjectedTrailSegments(member);
						ForwardIterator forwardIterator = projectedTrailSegments.start();
						while (!forwardIterator.atEnd())
						{
							IProjectedTrailSegment projectedTrailSegment = (IProjectedTrailSegment)forwardIterator.nextElement();
							FigureUV figure = projectedTrailSegment.getFigure();
							if (clippingFigure != null)
							{
								figure = clippingFigure.clipFigure(figure);
							}
							frameAdapter.newWireMesh(figure);
						}
						explodedViewSetFrame.addChild(frameAdapter);
					}
				}
				catch (System.Exception ex)
				{
					// Any exception is wrapped and logged and the method returns normally, so
					// frames added before the failure stay in place.
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(ex);
					ApplicationContext.logException(throwable);
				}
			}

			/// <summary>
			/// Passes this wrapper's view and definitionSetFrame, with both arguments unchanged, to
			/// the scene builder's updateBlockDefinitionForDraftingComponent.
			/// </summary>
			[JavaFlags(0)]
			public virtual void updateBlockDefinition(int updateTaggedFieldInstances, bool repositionDimension)
			{
				DrawingSceneBuilder drawingSceneBuilder = this.sceneBuilder;
				IDrawingView view = this.view;
				FrameAdapter definitionSetFrame = this.definitionSetFrame;
				int updateTaggedFieldInstances2 = updateTaggedFieldInstances;
				bool repositionDimension2 = repositionDimension;
				drawingSceneBuilder.updateBlockDefinitionForDraftingComponent(view, definitionSetFrame, updateTaggedFieldInstances2, repositionDimension2);
			}

			/// <summary>
			/// Replaces the single hidden extents mesh with a rectangle around the view extents,
			/// grown in proportion to 0.1 of their largest dimension. The old mesh is removed from
			/// the frame and released first, so repeated calls never leave more than one.
			/// </summary>
			[JavaFlags(0)]
			public virtual void updateExtentsFrame()
			{
				ExtentUV extentUV = view.getExtents().expandAsRatioOfMaximumDimension(0.1);
				if (extentsMesh != null)
				{
					extentsFrame.removeVisualMesh(extentsMesh);
					extentsMesh.release();
					extentsMesh = null;
				}
				extentsMesh = extentsFrame.newWireMesh(new RectangleUV(extentUV), true);
				// Created hidden, so the rectangle adds no visible lines.
				extentsMesh.setVisible(false);
				// This overwrites the bounding box that updateState sets from the unexpanded
				// extents just before calling this method, so the final box includes the margin.
				setBoundingBox(new ExtentXYZ(new PointXYZ(extentUV.lower.u, extentUV.lower.v, 0.0), new PointXYZ(extentUV.upper.u, extentUV.upper.v, 0.0)));
			}

			/// <summary>
			/// Rebuilds the hatch frame from scratch. Each hatch that has a figure is handed to the
			/// scene builder's updateFrame with a ViewHatchSpecializer. A null hatch sequence
			/// leaves the frame empty.
			/// </summary>
			public virtual void updateDrawingViewHatchSet()
			{
				hatchSetFrame.removeAllChildren();
				Sequence hatches = view.getHatches();
				if (hatches != null)
				{
					ForwardIterator forwardIterator = hatches.start();
					while (forwardIterator.hasMoreElements())
					{
						Hatch hatch = (Hatch)forwardIterator.get();
						if (hatch.getFigure() != null)
						{
							sceneBuilder.updateFrame(hatch, hatchSetFrame, false, new DrawingSceneBuilder.DrawingViewWrapper.ViewHatchSpecializer(this));
						}
						// advance sits outside the figure check, so a hatch without a figure is
						// skipped instead of stalling the loop.
						forwardIterator.advance();
					}
				}
			}

			/// <summary>
			/// With an empty clipper set, the caller's hatchFigure is scaled in place and returned
			/// as is. Otherwise a new composite is built. For every clipper, each child of
			/// hatchFigure is clipped by that clipper's figure, and each resulting piece is moved
			/// by the clipper's offset transform and added. For example, two clippers and three
			/// child figures make six clipFigureMeshes calls.
			/// </summary>
			private CompositeFigureUV clipCompositeFigureUV(Sequence clipperSet, CompositeFigureUV hatchFigure, double scale)
			{
				CompositeFigureUV compositeFigureUV;
				if (!clipperSet.isEmpty())
				{
					compositeFigureUV = new CompositeFigureUV();
					ForwardIterator forwardIterator = clipperSet.start();
					while (forwardIterator.hasMoreElements())
					{
						ViewClipper viewClipper = (ViewClipper)forwardIterator.nextElement();
						FigureUV clippingFigure = viewClipper.getClippingFigure();
						TransformUV offsetTransform = viewClipper.getOffsetTransform();
						ForwardIterator forwardIterator2 = hatchFigure.getFigures().start();
						while (forwardIterator2.hasMoreElements())
						{
							CompositeFigureUV compositeFigureUV2 = (CompositeFigureUV)forwardIterator2.nextElement();
							// Every child of hatchFigure, and every piece returned here, is cast
							// to CompositeFigureUV, so plain figures would fail the cast.
							CompositeFigureUV compositeFigureUV3 = FigureUV.clipFigureMeshes(clippingFigure, compositeFigureUV2);
							Sequence figures = compositeFigureUV3.getFigures();
							java.util.Enumeration enumeration = figures.elements();
							while (enumeration.hasMoreElements())
							{
								CompositeFigureUV compositeFigureUV4 = (CompositeFigureUV)enumeration.nextElement();
								compositeFigureUV4.applyTransform(offsetTransform);
								compositeFigureUV.addFigure(compositeFigureUV4);
							}
						}
					}
					// Scaling comes after the offsets, so the offsets are scaled too. An offset of
					// 5 along u at scale 2 ends up as 10.
					compositeFigureUV.applyTransform(TransformUV.newScale(scale));
				}
				else
				{
					hatchFigure.applyTransform(TransformUV.newScale(scale));
					compositeFigureUV = hatchFigure;
				}
				return compositeFigureUV;
			}

			/// <summary>
			/// Ordinary refresh: no tagged-field update, no mesh-data update, no dimension
			/// repositioning and no busy-body context.
			/// </summary>
			public virtual void updateState(bool viewHasChanged)
			{
				updateState(viewHasChanged, DrawingSceneBuilder.DO_NOT_UPDATE_TAG_INSTANCES, false, false, null);
			}

			/// <summary>
			/// When repositionDimension is set, only the block definition is refreshed and all
			/// other frames are left as they are. Otherwise the view is rebuilt in this order:
			/// frame visibility, projection data, transforms and extents, block definition,
			/// exploded trails, edges and vertices, decorators, hatches, annotations, styled
			/// segments. Only at the end are the visual frames reattached.
			/// </summary>
			public virtual void updateState(bool viewHasChanged, int updateTaggedFieldInstances, bool updateMeshData, bool repositionDimension, IBusyBodyContextObject busyBodyContextObject)
			{
				DrawingSceneBuilder.DrawingViewWrapper drawingViewWrapper = this;
				if (repositionDimension)
				{
					updateBlockDefinition(updateTaggedFieldInstances, repositionDimension);
				}
				else
				{
					// Both frames are removed and re-added only for a visible view, so an
					// invisible view drops out of the scene while its frames are kept.
					drawingViewWrapper.removeChild(scaleFrame);
					drawingViewWrapper.removeChild(unscaledFrame);
					if (view.getVisible())
					{
						addChild(scaleFrame);
						addChild(unscaledFrame);
					}
					bool isProjected = true;
					Sequence sequence = null;
					Sequence sequence2 = null;
					// A null edgeSetFrame means edges were never built, so the first call fetches
					// projection data even when viewHasChanged is false.
					if (viewHasChanged || (edgeSetFrame == null))
					{
						// The pair holds a Boolean isProjected first and, second, a pair of the
						// edge sequence and the projection-vertex sequence, which feed buildEdges
						// and buildProjectionVertices below.
						Pair pair = view.getPHLProjectedData();
						isProjected = ((java.lang.Boolean)pair.first).booleanValue();
						Pair pair2 = (Pair)pair.second;
						sequence = (Sequence)pair2.first;
						sequence2 = (Sequence)pair2.second;
					}
					else
					{
						isProjected = view.getIsProjected();
					}
					scaleFrame.removeAllVisuals();
					unscaledFrame.removeAllVisuals();
					PointUV projectedWorldOrigin = view.getProjectedWorldOrigin();
					ExtentUV extents = view.getExtents();
					// overallExtents only grows here, as the union of every view this method
					// processes.
					sceneBuilder.overallExtents = sceneBuilder.overallExtents.union(extents);
					double designUnitAdjustedScale = view.getDesignUnitAdjustedScale();
					// Only the scaled frame gets the scale-and-origin transform. The unscaled
					// frame, which holds annotations and hatches, is not given it here.
					scaleFrame.setTransform(TransformXYZ.newScale(designUnitAdjustedScale).multiply(TransformXYZ.newTranslation(projectedWorldOrigin.asXYZ())));
					setBoundingBox(new ExtentXYZ(new PointXYZ(extents.lower.u, extents.lower.v, 0.0), new PointXYZ(extents.upper.u, extents.upper.v, 0.0)));
					updateExtentsFrame();
					updateBlockDefinition(updateTaggedFieldInstances, false);
					updateExplodedViewSetFrame();
					// Same condition as the fetch above, so buildEdges and buildProjectionVertices
					// only ever get freshly fetched, non-stale sequences.
					if (viewHasChanged || (edgeSetFrame == null))
					{
						buildEdges(sequence);
						buildProjectionVertices(sequence2);
						drawingViewWrapper.updateVertices(vertexSetFrame, DrawingSceneBuilder.VISIBLE_MESH_PRIORITY);
						// Faceted hidden-line visuals are only built when the advanced render
						// state is 1.
						if (ApplicationContext.getAdvancedRenderState() == 1)
						{
							drawingViewWrapper.buildFacetedHiddenLineVisuals(isProjected, busyBodyContextObject);
						}
					}
					// Non-detail views use layer id 0 for decorators. Detail views use the
					// detailViewLayerId from the detailing options.
					int linePatternID = 0;
					if (view is IDetailView)
					{
						linePatternID = sceneBuilder.context.getDetailingOptions().detailViewLayerId;
					}
					drawingViewWrapper.updateDecorators(view.getDecoratingFigures(), linePatternID, decoratorSetFrame);
					updateDrawingViewHatchSet();
					// Styled annotation children are removed before updateAnnotationSet rebuilds
					// them, so annotations are not doubled.
					FrameBuilder.removeStyledChildren(annotationSetFrame);
					sceneBuilder.updateAnnotationSet(view.getAnnotationHolders(), annotationSetFrame, true);
					drawingViewWrapper.updateSegmentsByLineStyle(updateMeshData);
					// This refresh runs on every call for a non-projected view, whereas the build
					// above only runs when edges are rebuilt.
					if (!isProjected && ApplicationContext.getAdvancedRenderState() == 1)
					{
						drawingViewWrapper.updateFacetedHiddenLineVisuals();
					}
					if (view.showExplodedViewAuxData())
					{
						scaleFrame.addVisualFrame(explodedViewSetFrame);
					}
					// Hidden and tangent edge frames are attached only when the view shows them,
					// even though their styles are always set in updateSegmentsByLineStyle.
					scaleFrame.addVisualFrame(edgeSetFrame);
					unscaledFrame.addVisualFrame(annotationSetFrame);
					unscaledFrame.addVisualFrame(hatchSetFrame);
					edgeSetFrame.addVisualFrame(visibleEdgeSetFrame);
					if (view.showHiddenLines())
					{
						edgeSetFrame.addVisualFrame(hiddenEdgeSetFrame);
					}
					if (view.showTangentEdges())
					{
						edgeSetFrame.addVisualFrame(tangentEdgeSetFrame);
					}
					edgeSetFrame.addVisualFrame(styledEdgeSetFrame);
					edgeSetFrame.addVisualFrame(vertexSetFrame);
					edgeSetFrame.addVisualFrame(decoratorSetFrame);
				}
			}

			/// <summary>
			/// Releases all meshes first, so decorators never pile up across calls. Figures are
			/// drawn only when the sequence is non-null and both the chosen layer and its line
			/// style are visible.
			/// </summary>
			private void updateDecorators(Sequence decoratingFigures, int linePatternID, FrameAdapter setFrame)
			{
				setFrame.releaseAllMeshes();
				EntityLayerManager layerManager = sceneBuilder.getLayerManager();
				EntityLayer entityLayerById = layerManager.getEntityLayerById(linePatternID);
				LineStyle lineStyle = entityLayerById.getLineStyle();
				if ((decoratingFigures != null) && (entityLayerById.getIsVisible() && lineStyle.getIsVisible()))
				{
					setFrame.setLineStyle(lineStyle);
					ForwardIterator forwardIterator = decoratingFigures.start();
					while (forwardIterator.hasMoreElements())
					{
						setFrame.newWireMesh((FigureUV)forwardIterator.nextElement());
					}
				}
			}

			/// <summary>
			/// Same as the full overload with updateMeshData false.
			/// </summary>
			private void updateSegment(IProjectedSegment segment, FrameAdapter setFrame, int priority, bool recreateMesh)
			{
				DrawingSceneBuilder.DrawingViewWrapper drawingViewWrapper = this;
				drawingViewWrapper.updateSegment(segment, setFrame, priority, recreateMesh, false);
			}

			/// <summary>
			/// Puts the segment's mesh into the set frame under the given priority. The mesh is
			/// made by the segment sponsor when there is none yet, or again when recreateMesh asks
			/// for it (the old one is released and unmapped first); a kept mesh is only told
			/// whether to update its mesh data.
			/// </summary>
			private void updateSegment(IProjectedSegment segment, FrameAdapter setFrame, int priority, bool recreateMesh, bool updateMeshData)
			{
				GeometryCanvas canvas = getCanvas();
				// The canvas maps each segment object to its mesh, so an earlier mesh is found and
				// reused across rebuilds.
				MeshAdapter mesh = (MeshAdapter)canvas.findVisualForObject(segment);
				if ((mesh != null) && recreateMesh)
				{
					mesh.release();
					// The mapping is dropped as well as the mesh, so newVisualForObject below
					// makes a fresh mesh and the released one cannot be found again.
					canvas.removeVisualMapping(mesh);
					mesh = null;
				}
				if (mesh == null)
				{
					mesh = (MeshAdapter)canvas.newVisualForObject(segment);
				}
				else
				{
					mesh.setUpdateMeshData(updateMeshData);
				}
				// The priority is carried as the mesh ID.
				mesh.setID(priority);
				setFrame.addVisualMesh(mesh);
			}

			/// <summary>
			/// Same as the full overload with updateMeshData false.
			/// </summary>
			private void updateSegments(Sequence segments, HashSet styledSegments, FrameAdapter setFrame, int priority, bool recreateMesh)
			{

				DrawingSceneBuilder.DrawingViewWrapper drawingViewWrapper = this;
				drawingViewWrapper.updateSegments(segments, styledSegments, setFrame, priority, recreateMesh, false);
			}

			/// <summary>
			/// Adds a mesh to setFrame for each segment not found in styledSegments. A null
			/// styledSegments filters nothing. While the loop runs, the scene builder's
			/// viewBeingSegmented names this view, and it is reset to null afterwards.
			/// </summary>
			private void updateSegments(Sequence segments, HashSet styledSegments, FrameAdapter setFrame, int priority, bool recreateMesh, bool updateMeshData)
			{
				DrawingSceneBuilder.DrawingViewWrapper drawingViewWrapper = this;
				sceneBuilder.viewBeingSegmented = view;
				GeometryCanvas canvas = getCanvas();
				ForwardIterator forwardIterator = segments.start();
				while (forwardIterator.hasMoreElements())
				{
					IProjectedSegment projectedSegment = (IProjectedSegment)forwardIterator.nextElement();
					// A segment counts as styled when the set's get returns non-null for it.
					if ((styledSegments == null) || (styledSegments.get(projectedSegment) == null))
					{
						drawingViewWrapper.updateSegment(projectedSegment, setFrame, priority, recreateMesh, updateMeshData);
					}
				}
				sceneBuilder.viewBeingSegmented = null;
			}

			/// <summary>
			/// Draws edge segments by line style. Each visible override style gets its own child
			/// frame of styledEdgeSetFrame. The remaining segments go to the default frames:
			/// visible on layer id -2, tangent on -3, hidden on 3.
			/// </summary>
			private void updateSegmentsByLineStyle(bool updateMeshData)
			{
				DrawingSceneBuilder.DrawingViewWrapper drawingViewWrapper = this;
				EntityLayerManager layerManager = sceneBuilder.getLayerManager();
				// Meshes are rebuilt only for a clipped view whose scale changed since the last
				// call. For example, lastScale 1 and scale 2 gives true; the next call at scale 2
				// gives false. An unclipped view never rebuilds here.
				bool rebuildMeshes = ((view.getClipperSet() != null) && (!view.getClipperSet().isEmpty())) && (lastScale != view.getScale());
				lastScale = view.getScale();
				FrameBuilder.removeStyledChildren(styledEdgeSetFrame);
				Sequence edgeSegmentLineStyles = view.getEdgeSegmentLineStyles(layerManager);
				HashSet hashSet = new HashSet();
				ForwardIterator forwardIterator = edgeSegmentLineStyles.start();
				while (!forwardIterator.atEnd())
				{
					LineStyle lineStyle = (LineStyle)forwardIterator.nextElement();
					Sequence edgeSegmentsByLineStyle = view.getEdgeSegmentsByLineStyle(lineStyle, layerManager);
					ForwardIterator forwardIterator2 = edgeSegmentsByLineStyle.start();
					while (!forwardIterator2.atEnd())
					{
						// Segments are collected before the visibility check, so a segment whose
						// override style is invisible is left out of the default frames too and is
						// not drawn at all.
						hashSet.add(forwardIterator2.nextElement());
					}
					if (lineStyle.getIsVisible())
					{
						FrameAdapter frameAdapter = styledEdgeSetFrame.newChild();
						frameAdapter.setLineStyle(lineStyle);
						drawingViewWrapper.updateSegments(edgeSegmentsByLineStyle, null, frameAdapter, DrawingSceneBuilder.VISIBLE_MESH_PRIORITY, rebuildMeshes);
					}
				}
				EntityLayer entityLayerById = layerManager.getEntityLayerById(-3);
				LineStyle lineStyle2 = entityLayerById.getLineStyle();
				tangentEdgeSetFrame.setLineStyle(lineStyle2);
				tangentEdgeSetFrame.removeAllVisuals();
				LineStyle lineStyle3 = layerManager.getEntityLayerById(-2).getLineStyle();
				visibleEdgeSetFrame.setLineStyle(lineStyle3);
				unStyledVisibleEdgeSetFrame.removeAllVisuals();
				if (lineStyle3.getIsVisible())
				{
					drawingViewWrapper.updateSegments(visibleSegments, hashSet, unStyledVisibleEdgeSetFrame, DrawingSceneBuilder.VISIBLE_MESH_PRIORITY, rebuildMeshes);
				}
				// Tangent edges need showTangentEdges and a visible layer id -3. Here the layer's
				// visibility is tested, not its line style's.
				if (view.showTangentEdges() && entityLayerById.getIsVisible())
				{
					drawingViewWrapper.updateSegments(tangentVisibleSegments, hashSet, tangentEdgeSetFrame, DrawingSceneBuilder.VISIBLE_MESH_PRIORITY, rebuildMeshes, updateMeshData);
				}
				LineStyle lineStyle4 = layerManager.getEntityLayerById(3).getLineStyle();
				hiddenEdgeSetFrame.setLineStyle(lineStyle4);
				hiddenEdgeSetFrame.removeAllVisuals();
				// Hidden tangent segments share the hidden frame and its priority, and are added
				// only when both hidden lines and tangent edges are shown.
				if (view.showHiddenLines() && lineStyle4.getIsVisible())
				{
					drawingViewWrapper.updateSegments(hiddenSegments, hashSet, hiddenEdgeSetFrame, DrawingSceneBuilder.HIDDEN_MESH_PRIORITY, rebuildMeshes, updateMeshData);
					if (view.showTangentEdges())
					{
						drawingViewWrapper.updateSegments(tangentHiddenSegments, hashSet, hiddenEdgeSetFrame, DrawingSceneBuilder.HIDDEN_MESH_PRIORITY, rebuildMeshes, updateMeshData);
					}
				}
			}

			/// <summary>
			/// A source update is treated as a changed view, which forces projection data to be
			/// fetched again.
			/// </summary>
			public override void updateSource()
			{
				updateState(true);
			}

			/// <summary>
			/// Gives the vertex frame the fixed colour 16777215 with override on, then builds one
			/// visual per projection vertex through a ViewVertexSpecializer. A null
			/// projectionVertices leaves the frame unchanged.
			/// </summary>
			private void updateVertices(FrameAdapter vertexSetFrame, int priority)
			{
				vertexSetFrame.setColor(16777215);
				vertexSetFrame.setColorOverride(true);
				if (projectionVertices != null)
				{
					sceneBuilder.updateFrameSet(projectionVertices, vertexSetFrame, true, new DrawingSceneBuilder.DrawingViewWrapper.ViewVertexSpecializer(this));
				}
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public partial class OrientedPartInstanceWrapper : FrameAdapter
		{
			private DrawingSceneBuilder sceneBuilder;
			private OrientedPartInstanceIdentifier orientedPartIdentifier;
			/// <summary>
			/// The body whose reference is currently held with topologyBuilder. It is compared on
			/// each rebuild and its reference is released in onFrameRemove.
			/// </summary>
			private ISolidBody partsPreviousBody;
			/// <summary>
			/// references is changed only by addReference and removeReference.
			/// partsPreviousTimeStamp is set on each body change, and is -1 when there is no body.
			/// </summary>
			private int partsPreviousTimeStamp, references;
			private FrameAdapter tangentEdgeSet, consolidatedTangentEdgeSet, silhouetteEdgeSet, consolidatedSilhouetteEdgeSet, consodidatedSilhouetteEdgeMeshHolderFrame;

			/// <summary>
			/// Creates four child frames: silhouette and tangent sets, which are hidden, and their
			/// consolidated counterparts, which skip picking. The consolidated silhouette set holds
			/// one more child that receives the consolidated meshes. Silhouette frames get content
			/// type 3 and tangent frames content type 1.
			/// </summary>
			[JavaFlags(0)]
			public OrientedPartInstanceWrapper(DrawingSceneBuilder sceneBuilder, OrientedPartInstanceIdentifier orientedPartIdentifier)
				: base(sceneBuilder.getCanvas(), orientedPartIdentifier, null)
			{
				this.sceneBuilder = sceneBuilder;
				tangentEdgeSet = null;
				consolidatedTangentEdgeSet = null;
				silhouetteEdgeSet = null;
				consolidatedSilhouetteEdgeSet = null;
				consodidatedSilhouetteEdgeMeshHolderFrame = null;
				this.orientedPartIdentifier = orientedPartIdentifier;
				silhouetteEdgeSet = newChild();
				silhouetteEdgeSet.setVisible(false);
				consolidatedSilhouetteEdgeSet = newChild();
				consolidatedSilhouetteEdgeSet.setSkipPick(true);
				consodidatedSilhouetteEdgeMeshHolderFrame = consolidatedSilhouetteEdgeSet.newChild();
				consodidatedSilhouetteEdgeMeshHolderFrame.setSkipPick(true);
				tangentEdgeSet = newChild();
				tangentEdgeSet.setVisible(false);
				consolidatedTangentEdgeSet = newChild();
				consolidatedTangentEdgeSet.setSkipPick(true);
				silhouetteEdgeSet.setContentType(3);
				consolidatedSilhouetteEdgeSet.setContentType(3);
				tangentEdgeSet.setContentType(1);
				consolidatedTangentEdgeSet.setContentType(1);
			}

			/// <summary>
			/// Returns the count after the change. PlanarClippingBodyWrapper increments it when it
			/// takes this frame.
			/// </summary>
			public virtual int addReference()
			{
				references++;
				return references;
			}

			/// <summary>
			/// Returns the count after the change. PlanarClippingBodyWrapper removes this frame
			/// when the result is 0.
			/// </summary>
			public virtual int removeReference()
			{
				references += -1;
				return references;
			}

			/// <summary>
			/// Applies the identifier's transform and attaches tangent edges. On rebuildScene it
			/// also swaps the held body reference when the body changed, sets the bounding box and
			/// rebuilds silhouette meshes from the candidate faces.
			/// </summary>
			[JavaFlags(0)]
			public virtual void updateState(bool viewHasChanged, IBusyBodyContextObject key, bool rebuildScene)
			{
				TransformXYZ transform = orientedPartIdentifier.getTransform();
				setTransform(transform);
				ISolidBody solidBody = orientedPartIdentifier.getSolidBody();
				if (solidBody != null)
				{
					SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().findVisualForObject(solidBody);
					if (solidBodyWrapper != null)
					{
						sceneBuilder.topologyBuilder.attachTangentEdges(solidBody, tangentEdgeSet, consolidatedTangentEdgeSet, orientedPartIdentifier.showTangentEdges());
					}
					else if (partsPreviousBody != null)
					{
						java.lang.Integer sourceHandle = partsPreviousBody.getSourceHandle();
						java.lang.Integer sourceHandle2 = solidBody.getSourceHandle();
						if ((sourceHandle != null) && ((sourceHandle2 != null) && (sourceHandle.intValue() == sourceHandle2.intValue())))
						{
							sceneBuilder.topologyBuilder.attachTangentEdges(partsPreviousBody, tangentEdgeSet, consolidatedTangentEdgeSet, orientedPartIdentifier.showTangentEdges());
						}
					}
					else
					{
						java.lang.System.@out.println("!!!!! OrientedPartInstanceWrapper.updateState() ... SolidBodyWrapper not found !!!!!");
					}
				}
				if (rebuildScene)
				{
					silhouetteEdgeSet.releaseAllMeshes();
					consodidatedSilhouetteEdgeMeshHolderFrame.releaseAllMeshes();
					ISolidBody solidBody2 = orientedPartIdentifier.getSolidBody();
					if ((solidBody2 != null) || (partsPreviousBody != null))
					{
						bool partBodyChanged;
						// Change rule: no previous body and a current body counts as changed, both
						// null does not, otherwise Equals decides.
						if (partsPreviousBody == null)
						{
							if (solidBody2 == null)
							{
								partBodyChanged = false;
							}
							else
							{
								partBodyChanged = true;
							}
						}
						else
						{
							partBodyChanged = !partsPreviousBody.Equals(solidBody2);
						}
						if (partBodyChanged)
						{
							if (partsPreviousBody != null)
							{
								// The old reference is dropped before the new one is added, so at
								// most one body reference is held through this field.
								sceneBuilder.topologyBuilder.removeSolidBodyReference(partsPreviousBody);
							}
							partsPreviousBody = solidBody2;
							if (partsPreviousBody != null)
							{
								sceneBuilder.topologyBuilder.addSolidBodyReference(partsPreviousBody, orientedPartIdentifier.isSheetMetalPart());
							}
							partsPreviousTimeStamp = ((partsPreviousBody != null) ? partsPreviousBody.getTimeStamp() : (-1));
							viewHasChanged = true;
						}
						if (solidBody2 != null)
						{
							ExtentXYZ extents = null;
							extents = solidBody2.getExtents();
							setBoundingBox(extents);
							Sequence sequence = null;
							Sequence candidateSilhouetteFaces = null;
							candidateSilhouetteFaces = orientedPartIdentifier.getCandidateSilhouetteFaces();
							VectorXYZ viewVector = orientedPartIdentifier.getViewVector();
							if ((candidateSilhouetteFaces != null) && (!candidateSilhouetteFaces.isEmpty()))
							{
								// Candidate faces become silhouette meshes for the view vector,
								// and the drawing context then turns them into projected FHL
								// silhouette edges for this view and member.
								Sequence sequence2 = getCanvas().newSilhouetteMeshesForFaces(candidateSilhouetteFaces, viewVector);
								DrawingContext drawingContext = (DrawingContext)sceneBuilder.getContext();
								sequence = drawingContext.createProjectedFHLSilhouetteEdgesForMeshes(sequence2, orientedPartIdentifier.getDrawingView(), orientedPartIdentifier.getMember());
								if (sequence != null)
								{
									ForwardIterator forwardIterator = sequence.start();
									while (forwardIterator.hasMoreElements())
									{
										IProjectedFHLSilhouetteEdge projectedFHLSilhouetteEdge = (IProjectedFHLSilhouetteEdge)forwardIterator.nextElement();
										// An existing mesh adapter for the edge is reused; one is
										// created only when the canvas has none.
										SilhouetteEdgeMeshAdapter silhouetteEdgeMeshAdapter = (SilhouetteEdgeMeshAdapter)getCanvas().findVisualForObject(projectedFHLSilhouetteEdge);
										if (silhouetteEdgeMeshAdapter == null)
										{
											silhouetteEdgeMeshAdapter = (SilhouetteEdgeMeshAdapter)getCanvas().newVisualForObject(projectedFHLSilhouetteEdge);
										}
										silhouetteEdgeSet.addVisual(silhouetteEdgeMeshAdapter);
									}
									// Consolidated meshes go into the holder frame, which is the
									// frame getSilhouetteEdgeSet returns.
									silhouetteEdgeSet.consolidateMeshes(consodidatedSilhouetteEdgeMeshHolderFrame);
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Releases silhouette meshes and removes every child frame, then drops the held body
			/// reference before the base removal runs.
			/// </summary>
			[JavaFlags(4)]
			public override void onFrameRemove(bool deferComCalls)
			{
				silhouetteEdgeSet.releaseAllMeshes(deferComCalls);
				silhouetteEdgeSet.remove(deferComCalls);
				consodidatedSilhouetteEdgeMeshHolderFrame.releaseAllMeshes(deferComCalls);
				consodidatedSilhouetteEdgeMeshHolderFrame.remove(deferComCalls);
				consolidatedSilhouetteEdgeSet.remove(deferComCalls);
				tangentEdgeSet.remove(deferComCalls);
				consolidatedTangentEdgeSet.remove(deferComCalls);
				if (partsPreviousBody != null)
				{
					sceneBuilder.topologyBuilder.removeSolidBodyReference(partsPreviousBody);
				}
				base.onFrameRemove(deferComCalls);
			}

			/// <summary>
			/// Returns whichever frame the enumeration of the consolidated tangent set's visual
			/// frames yields first. When that set is null, it returns the consolidated tangent set
			/// itself.
			/// </summary>
			[JavaFlags(0)]
			public virtual FrameAdapter getTangentEdgeSet()
			{
				HashSet visualFrames = consolidatedTangentEdgeSet.getVisualFrames();
				FrameAdapter result;
				if (visualFrames != null)
				{
					result = (FrameAdapter)visualFrames.elements().nextElement();
				}
				else
				{
					result = consolidatedTangentEdgeSet;
				}
				return result;
			}

			[JavaFlags(0)]
			public virtual FrameAdapter getSilhouetteEdgeSet()
			{
				return consodidatedSilhouetteEdgeMeshHolderFrame;
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public partial class PlanarClippingBodyWrapper : FrameAdapter
		{
			private DrawingSceneBuilder sceneBuilder;
			private DrawingViewPlanarClippingBodyIdentifier clippingBodyIdentifier;
			/// <summary>
			/// The clipping body whose reference is held. When it is replaced or this frame is
			/// removed, its reference is dropped, its source is deleted and it is removed from the
			/// identifier.
			/// </summary>
			private ISolidBody previousPlanarBody;
			private FrameAdapter facesSetFrame, edgesSetFrame, memberSetFrame, orientedMemberSetFrame;

			/// <summary>
			/// Faces and edges get non-pickable frames with content types 8 and 7. The two member
			/// frames hold configured and oriented part-instance wrappers added later.
			/// </summary>
			[JavaFlags(0)]
			public PlanarClippingBodyWrapper(DrawingSceneBuilder sceneBuilder, DrawingViewPlanarClippingBodyIdentifier clippingBodyIdentifier)
				: base(sceneBuilder.getCanvas(), clippingBodyIdentifier, null)
			{
				this.sceneBuilder = sceneBuilder;
				this.clippingBodyIdentifier = clippingBodyIdentifier;
				facesSetFrame = newChild();
				facesSetFrame.setContentType(8);
				facesSetFrame.setSkipPick(true);
				edgesSetFrame = newChild();
				edgesSetFrame.setContentType(7);
				edgesSetFrame.setSkipPick(true);
				memberSetFrame = newChild();
				orientedMemberSetFrame = newChild();
			}

			/// <summary>
			/// Each add raises the wrapper's count, and onFrameRemove lowers it. A wrapper held by
			/// several clipping bodies is removed only when the last of them releases it.
			/// </summary>
			public virtual void addConfiguredPartInstanceWrapper(DrawingSceneBuilder.ConfiguredPartInstanceWrapper instWrapper)
			{
				memberSetFrame.addVisualFrame(instWrapper);
				instWrapper.addReference();
			}

			public virtual void addOrientedPartInstanceWrapper(DrawingSceneBuilder.OrientedPartInstanceWrapper instWrapper)
			{
				orientedMemberSetFrame.addVisualFrame(instWrapper);
				instWrapper.addReference();
			}

			/// <summary>
			/// Removes the face and edge frames and releases the held body. It then lowers the
			/// count of every member wrapper, removing those that reach zero, before removing the
			/// member frames themselves.
			/// </summary>
			[JavaFlags(4)]
			public override void onFrameRemove(bool deferComCalls)
			{
				edgesSetFrame.remove(deferComCalls);
				facesSetFrame.remove(deferComCalls);
				edgesSetFrame = null;
				facesSetFrame = null;
				if (previousPlanarBody != null)
				{
					sceneBuilder.topologyBuilder.removeSolidBodyReference(previousPlanarBody);
					previousPlanarBody.deleteSource();
					clippingBodyIdentifier.removePlanarClippingBody(previousPlanarBody);
				}
				HashSet hashSet = memberSetFrame.removeAllVisualsAndReturnFrames(deferComCalls);
				if (hashSet != null)
				{
					java.util.Enumeration enumeration = hashSet.elements();
					while (enumeration.hasMoreElements())
					{
						DrawingSceneBuilder.ConfiguredPartInstanceWrapper configuredPartInstanceWrapper = (DrawingSceneBuilder.ConfiguredPartInstanceWrapper)enumeration.nextElement();
						int configuredRefsLeft = configuredPartInstanceWrapper.removeReference();
						// Zero means no other holder remains, so the wrapper frame is removed too.
						if (configuredRefsLeft == 0)
						{
							configuredPartInstanceWrapper.remove(deferComCalls);
						}
					}
				}
				HashSet hashSet2 = orientedMemberSetFrame.removeAllVisualsAndReturnFrames(deferComCalls);
				if (hashSet2 != null)
				{
					java.util.Enumeration enumeration2 = hashSet2.elements();
					while (enumeration2.hasMoreElements())
					{
						DrawingSceneBuilder.OrientedPartInstanceWrapper orientedPartInstanceWrapper = (DrawingSceneBuilder.OrientedPartInstanceWrapper)enumeration2.nextElement();
						int orientedRefsLeft = orientedPartInstanceWrapper.removeReference();
						if (orientedRefsLeft == 0)
						{
							orientedPartInstanceWrapper.remove(deferComCalls);
						}
					}
				}
				memberSetFrame.remove(deferComCalls);
				orientedMemberSetFrame.remove(deferComCalls);
				memberSetFrame = null;
				orientedMemberSetFrame = null;
				base.onFrameRemove(deferComCalls);
			}

			/// <summary>
			/// Hands the identifier's current clipping body, the refinements flag and the key to
			/// topologyBuilder.refreshSolidBody.
			/// </summary>
			[JavaFlags(0)]
			public virtual void refreshSolidBody(bool refinementsWereSet, IBusyBodyContextObject key, bool rebuildScene)
			{
				ISolidBody planarClippingBody = clippingBodyIdentifier.getPlanarClippingBody();
				sceneBuilder.topologyBuilder.refreshSolidBody(planarClippingBody, refinementsWereSet, key);
			}

			/// <summary>
			/// A null transform keeps the current one. On rebuildScene the content type becomes 4
			/// without a body and 6 with one. A changed body swaps the held reference, and a
			/// present body is updated and attached into the edge and face frames.
			/// </summary>
			[JavaFlags(0)]
			public virtual void updateState(bool viewHasChanged, IBusyBodyContextObject key, bool rebuildScene)
			{
				TransformXYZ transform = clippingBodyIdentifier.getTransform();
				if (transform != null)
				{
					setTransform(transform);
				}
				if (rebuildScene)
				{
					facesSetFrame.removeAllVisuals();
					edgesSetFrame.removeAllVisuals();
					ISolidBody planarClippingBody = clippingBodyIdentifier.getPlanarClippingBody();
					if (planarClippingBody == null)
					{
						setContentType(4);
					}
					else
					{
						setContentType(6);
					}
					if ((planarClippingBody != null) || (previousPlanarBody != null))
					{
						bool clippingBodyChanged;
						// Same change rule as the part wrapper: no previous body and a current
						// body is a change, both null is not, otherwise Equals decides.
						if (previousPlanarBody == null)
						{
							if (planarClippingBody == null)
							{
								clippingBodyChanged = false;
							}
							else
							{
								clippingBodyChanged = true;
							}
						}
						else
						{
							clippingBodyChanged = !previousPlanarBody.Equals(planarClippingBody);
						}
						if (clippingBodyChanged)
						{
							if (previousPlanarBody != null)
							{
								sceneBuilder.topologyBuilder.removeSolidBodyReference(previousPlanarBody);
								// Unlike the part wrapper, a replaced clipping body also has its
								// source deleted and is removed from the identifier.
								previousPlanarBody.deleteSource();
								clippingBodyIdentifier.removePlanarClippingBody(previousPlanarBody);
							}
							previousPlanarBody = planarClippingBody;
							if (previousPlanarBody != null)
							{
								sceneBuilder.topologyBuilder.addSolidBodyReference(previousPlanarBody, false);
							}
						}
						if (planarClippingBody != null)
						{
							ExtentXYZ extents = null;
							extents = planarClippingBody.getExtents();
							setBoundingBox(extents);
							// The body is updated before it is attached, so the attached frames
							// reflect its current state.
							sceneBuilder.topologyBuilder.updateSolidBody(planarClippingBody, null, true, key, null);
							sceneBuilder.topologyBuilder.attachSolidBody(planarClippingBody, edgesSetFrame, facesSetFrame, null, null);
						}
					}
				}
			}
		}
	}
}
