/*
 * Works out what the drawing canvas draws in place of a selected or highlighted drawing object.
 * Each result is a sequence of pairs, each holding a canvas frame and the transform that places
 * that frame on the sheet. getPrimarySubstitutes and getSecondarySubstitutes first reject objects
 * that activeSheetContains places on a different sheet than the viewer's active one. They then
 * branch on the object's type, look up its visual on the canvas, recurse for inclusions and
 * parameters, and otherwise defer to the base observer. getSubstituteTransform and
 * getViewTransform supply the transforms, which are built from the owning view's scale, world
 * origin, plane, clipping region and part, exploded or section placement.
 */
namespace com.renvonix.drawing.ui
{
	
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Pair = com.fenvovio.jgl.Pair;
	using Sequence = com.fenvovio.jgl.Sequence;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using IAssemblyExplodedView = com.renvonix.design.IAssemblyExplodedView;
	using IDesignMember = com.renvonix.design.IDesignMember;
	using IMember = com.renvonix.design.IMember;
	using TimeStampedTopology = com.renvonix.design.ui.TimeStampedTopology;
	using ConstraintSymbol = com.renvonix.engineering.ConstraintSymbol;
	using TaggedFieldInstance = com.renvonix.engineering.TaggedFieldInstance;
	using BlockListener = com.renvonix.engineering.app.BlockListener;
	using ConstraintSymbolFrameBuilder = com.renvonix.engineering.app.ConstraintSymbolFrameBuilder;
	using DecalAnnotationFrameAdapter = com.renvonix.engineering.ui.DecalAnnotationFrameAdapter;
	using ComponentFrameAdapter = com.renvonix.engineering.ui.ComponentFrameAdapter;
	using TaggedFieldAdapter = com.renvonix.engineering.ui.TaggedFieldAdapter;
	using TaggedFieldInstanceAdapter = com.renvonix.engineering.ui.TaggedFieldInstanceAdapter;
	using IDrawingSheet = com.renvonix.drawing.IDrawingSheet;
	using IDrawingView = com.renvonix.drawing.IDrawingView;
	using IImageView = com.renvonix.drawing.IImageView;
	using IProjectedFHLSilhouetteEdge = com.renvonix.drawing.IProjectedFHLSilhouetteEdge;
	using IProjectedObject = com.renvonix.drawing.IProjectedObject;
	using IProjectedSegment = com.renvonix.drawing.IProjectedSegment;
	using IProjectedVertex = com.renvonix.drawing.IProjectedVertex;
	using IDetailView = com.renvonix.drawing.IDetailView;
	using ISheetInhabitant = com.renvonix.drawing.ISheetInhabitant;
	using ISectionView = com.renvonix.drawing.ISectionView;
	using ViewDesignInstance = com.renvonix.drawing.client.ViewDesignInstance;
	using ViewEdgeInstance = com.renvonix.drawing.client.ViewEdgeInstance;
	using ViewInclusionInstance = com.renvonix.drawing.client.ViewInclusionInstance;
	using ViewPartInstance = com.renvonix.drawing.client.ViewPartInstance;
	using ViewTopologyInstance = com.renvonix.drawing.client.ViewTopologyInstance;
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using Synchronizer = com.renvonix.utils.Synchronizer;
	using IAnnotationHolder = com.renvonix.engineering.IAnnotationHolder;
	using IBlockComponent = com.renvonix.engineering.IBlockComponent;
	using IBlockDimension = com.renvonix.engineering.IBlockDimension;
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	using IDecoratorPrimitive = com.renvonix.engineering.IDecoratorPrimitive;
	using IDecoratorPrimitiveHolder = com.renvonix.engineering.IDecoratorPrimitiveHolder;
	using IPrimitive = com.renvonix.engineering.IPrimitive;
	using ITaggedFieldDefinition = com.renvonix.engineering.ITaggedFieldDefinition;
	using IAbstractAnnotationHolder = com.renvonix.engineering.IAbstractAnnotationHolder;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
	using FramedObserver = com.renvonix.ui.directX.FramedObserver;
	using IParameter = com.renvonix.parametrics.IParameter;
	using IDraftingComponent = com.renvonix.drawing.IDraftingComponent;
	public sealed partial class DrawingFramedObserver : com.renvonix.ui.directX.FramedObserver
	{
		/// <summary>An assembly of more parts than this is highlighted part by part as boxes.</summary>
		private const int ASSEMBLY_USE_BOXES_SIZE_THRESHOLD = 100;

		/// <summary>
		/// Source of the active sheet; activeSheetContains reads it on every call, so a sheet
		/// switch takes effect at the next substitute lookup.
		/// </summary>
		private readonly SheetViewer viewer;

		/// <summary>
		/// Canvas, selection priority and selection colour go straight to the base observer; only
		/// the viewer is kept here.
		/// </summary>
		public DrawingFramedObserver(SheetViewer viewer, com.renvonix.ui.directX.GeometryCanvas canvas, int selectionPriority, int selectionColor) : base(canvas, selectionPriority, selectionColor)
		{
			this.viewer = viewer;
		}

		/// <summary>
		/// Returns the primary highlight frames for an object, each paired with its transform.
		/// Objects on another sheet get an empty Array. Some view-design cases return null. Any
		/// type not handled here, or a handled type whose visual is not found on the canvas, falls
		/// through to the base implementation at the end.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence getPrimarySubstitutes(object original)
		{
			DrawingFramedObserver _this = this;
			if (!_this.activeSheetContains(original))
			{
				// An empty sequence suppresses the highlight entirely instead of letting the base
				// observer try.
				return new com.fenvovio.jgl.Array();
			}
			else
			{
				if (original is IDrawingView)
				{
					com.renvonix.drawing.IDrawingView view = ((com.renvonix.drawing.IDrawingView)original);
					// findVisualForObject yields null when no visual exists for the view, in which
					// case control drops to the base fallback.
					DrawingSceneBuilder.DrawingViewWrapper wrapper = ((com.renvonix.drawing.ui.DrawingSceneBuilder.DrawingViewWrapper)(object)_this.getCanvas().findVisualForObject(view));
					if (wrapper != null)
					{
						// The view's extents frame is used with the identity transform, so no view
						// scaling is applied to it here.
						return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(wrapper.getExtentsFrame(), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM));
					}
				}
				else
				{
					if (original is com.renvonix.drawing.client.ViewEdgeInstance)
					{
						object substitute = null;

						com.renvonix.drawing.client.ViewEdgeInstance viewEdgeInstance = ((com.renvonix.drawing.client.ViewEdgeInstance)original);
						com.renvonix.topology.IEdge edge = viewEdgeInstance.getEdge();
						// The edge instance is replaced by a TimeStampedTopology built from its
						// edge, but the transform is still computed from the original instance so
						// it lands in the right view.
						substitute = com.renvonix.design.ui.TimeStampedTopology.newInstance(edge, edge, true, true);

						return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(substitute, _this.getSubstituteTransform(original)));
					}
					else
					{
						if (original is com.renvonix.drawing.IProjectedFHLSilhouetteEdge)
						{
							// A silhouette edge serves as its own frame; only its transform is
							// derived.
							return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(original, _this.getSubstituteTransform(original)));
						}
						else
						{
							if (original is com.renvonix.drawing.IImageView)
							{
								com.renvonix.drawing.IImageView view = ((com.renvonix.drawing.IImageView)original);
								ImageViewWrapper wrapper = ((com.renvonix.drawing.ui.ImageViewWrapper)(object)_this.getCanvas().findVisualForObject(view));
								if (wrapper != null)
								{
									return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(wrapper.getHighlightFrame(), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM));
								}
							}
							else
							{
								if (original is com.renvonix.drawing.IDrawingSheet)
								{
									com.renvonix.drawing.IDrawingSheet sheet = ((com.renvonix.drawing.IDrawingSheet)original);
									DrawingSceneBuilder.DrawingSheetWrapper wrapper = ((com.renvonix.drawing.ui.DrawingSceneBuilder.DrawingSheetWrapper)(object)_this.getCanvas().findVisualForObject(sheet));
									if (wrapper != null)
									{
										return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(wrapper.getHighlightFrame(), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM));
									}
								}
								else
								{
									if (original is com.renvonix.drawing.client.ViewInclusionInstance)
									{
										com.renvonix.drawing.client.ViewInclusionInstance inclusion = ((com.renvonix.drawing.client.ViewInclusionInstance)original);

										// The included design is resolved through this same
										// method, so it passes its own active-sheet check and type
										// dispatch.
										return _this.getPrimarySubstitutes(inclusion.getIncludedDesign());
									}
									else
									{
										if (original is com.renvonix.drawing.client.ViewDesignInstance)
										{
											com.renvonix.drawing.client.ViewDesignInstance viewDesignInstance = ((com.renvonix.drawing.client.ViewDesignInstance)original);

											com.renvonix.drawing.IDrawingView containingView = viewDesignInstance.getView();
											// The design instance is checked through its
											// containing view, because the earlier check on the
											// instance itself may not apply to this type.
											if (!_this.activeSheetContains(containingView))
											{
												return new com.fenvovio.jgl.Array();
											}
											else
											{
												DrawingSceneBuilder.DrawingViewWrapper viewWrapper = ((com.renvonix.drawing.ui.DrawingSceneBuilder.DrawingViewWrapper)(object)_this.getCanvas().findVisualForObject(containingView));
												if (viewWrapper != null)
												{
													Sequence frames = new com.fenvovio.jgl.Array();

													// If it's a single part drawing view, just use the segments of the whole view.
													// If it's an assembly with more than a few parts, just use part boxes.
													// Otherwise use segments.
													if (containingView.getDesign() is com.renvonix.design.IDesignPart)
													{
														com.renvonix.ui.directX.FrameAdapter substitute = viewWrapper.getMemberSegmentsSetFrame(null, false);
														frames.add(new com.fenvovio.jgl.Pair(substitute, _this.getViewTransform(containingView)));
													}
													else
													{
														// Gathers every part instance of the assembly. For
														// example, 150 parts exceeds the threshold of 100
														// and are drawn as boxes, while exactly 100 still
														// use segments.
														Sequence subParts = new com.fenvovio.jgl.Array();
														viewDesignInstance.collectAllSubParts(subParts);
														bool useBoxes = subParts.size() > ASSEMBLY_USE_BOXES_SIZE_THRESHOLD;
														for (ForwardIterator iter = subParts.start(); !iter.atEnd(); )
														{
															com.renvonix.drawing.client.ViewPartInstance subPartInstance = (com.renvonix.drawing.client.ViewPartInstance)iter.nextElement();
															com.renvonix.design.IDesignMember partMember = subPartInstance.getMember();
															// Part instances without a design member are
															// skipped, since the frame is looked up by the
															// member's guid.
															if (partMember != null)
															{
																// Every part frame gets the same plain view
																// transform, not a per-part transform.
																com.renvonix.ui.directX.FrameAdapter substitute = viewWrapper.getMemberSegmentsSetFrame(partMember.getGuid(), useBoxes);
																frames.add(new com.fenvovio.jgl.Pair(substitute, _this.getViewTransform(containingView)));
															}
														}
													}

													// An assembly whose parts yield no frames returns
													// null rather than an empty sequence, and does not
													// reach the base fallback.
													return (frames.size() <= 0 ? null : frames);
												}
												else
												{
													// A missing view wrapper also returns null here,
													// unlike the other branches, which fall back to the
													// base observer.
													return null;
												}
											}
										}
										else
										{
											if (original is com.renvonix.engineering.ConstraintSymbol)
											{
												// Delegated to the block listener's symbol frame
												// builder; the result is null when the canvas
												// listener is not a BlockListener.
												return _this.getConstraintSymbolPrimarySubstitutes(((com.renvonix.engineering.ConstraintSymbol)original));
											}
											else
											{
												if (original is com.renvonix.parametrics.IParameter)
												{
													return _this.getParameterPrimarySubstitutes(((com.renvonix.parametrics.IParameter)original));
												}
												else
												{
													if (original is com.renvonix.engineering.IAnnotationHolder)
													{
														// Annotation holders use the highlight frame of
														// their decal adapter, placed with the holder's own
														// substitute transform.
														DecalAnnotationFrameAdapter wrapper = ((com.renvonix.engineering.ui.DecalAnnotationFrameAdapter)(object)_this.getCanvas().findVisualForObject(original));
														if (wrapper != null)
														{
															return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(wrapper.getHighlightFrame(), _this.getSubstituteTransform(original)));
														}
													}
													else
													{
														if (original is com.renvonix.engineering.IBlockComponent)
														{
															com.renvonix.engineering.IBlockComponent component = ((com.renvonix.engineering.IBlockComponent)original);

															Sequence candidateVisuals = new com.fenvovio.jgl.Array();
															Sequence substitutes = new com.fenvovio.jgl.Array();

															// A decorator primitive that belongs to a holder
															// highlights all of the holder's decorator
															// primitives together, so selecting one lights up
															// the whole decoration.
															if (component is com.renvonix.engineering.IDecoratorPrimitive)
															{
																com.renvonix.engineering.IDecoratorPrimitive decoratorPrimitive = ((com.renvonix.engineering.IDecoratorPrimitive)component);
																com.renvonix.engineering.IDecoratorPrimitiveHolder decoratorPrimitiveHolder = decoratorPrimitive.getDecoratorPrimitiveHolder();
																if (decoratorPrimitiveHolder == null)
																{
																	candidateVisuals.add(component);
																}
																else
																{
																	// The collection is replaced by the holder's own
																	// sequence; the loop below only reads it.
																	candidateVisuals = decoratorPrimitiveHolder.getDecoratorPrimitives();
																}
															}
															else
															{
																candidateVisuals.add(component);
															}

															for (ForwardIterator iter = candidateVisuals.start(); !iter.atEnd(); )
															{
																object primitive = iter.nextElement();
																ComponentFrameAdapter wrapper = ((com.renvonix.engineering.ui.ComponentFrameAdapter)(object)_this.getCanvas().findVisualForObject(primitive));
																if (wrapper != null)
																{
																	// Each frame uses the transform of the selected
																	// component, not of the primitive found, so all of
																	// them are placed alike.
																	substitutes.add(new com.fenvovio.jgl.Pair(wrapper.getHighlightFrame(), _this.getSubstituteTransform(original)));
																}
															}

															// Returned even when empty, so block components
															// never reach the base fallback.
															return substitutes;
														}
														else
														{
															if (original is com.renvonix.engineering.ITaggedFieldDefinition)
															{
																TaggedFieldAdapter wrapper = ((com.renvonix.engineering.ui.TaggedFieldAdapter)(object)_this.getCanvas().findVisualForObject(original));
																if (wrapper != null)
																{
																	return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(wrapper.getHighlightFrame(), _this.getSubstituteTransform(original)));
																}
															}
															else
															{
																if (original is com.renvonix.engineering.TaggedFieldInstance)
																{
																	TaggedFieldInstanceAdapter wrapper = ((com.renvonix.engineering.ui.TaggedFieldInstanceAdapter)(object)_this.getCanvas().findVisualForObject(original));
																	if (wrapper != null)
																	{
																		return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(wrapper.getHighlightFrame(), _this.getSubstituteTransform(original)));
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
							}
						}
					}
				}
				// Reached for unhandled types and for handled types whose visual lookup returned
				// null.
				return base.getPrimarySubstitutes(original);
			}
		}

		/// <summary>
		/// Returns secondary highlight frames. Sheets, drawing views and image views get none, and
		/// nor does anything off the active sheet. Block primitives get the frames of their end
		/// reference points, and all other types go to the base observer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence getSecondarySubstitutes(object original)
		{
			DrawingFramedObserver _this = this;
			Sequence result;
			if (!_this.activeSheetContains(original))
			{
				result = new com.fenvovio.jgl.Array();
			}
			else if (original is IDrawingSheet)
			{
				result = new com.fenvovio.jgl.Array();
			}
			else if (original is IDrawingView)
			{
				result = new com.fenvovio.jgl.Array();
			}
			else if (original is IImageView)
			{
				result = new com.fenvovio.jgl.Array();
			}
			else if (original is com.renvonix.engineering.IBlockPrimitive)
			{
				result = _this.getBlockPrimtiveSubstitutes(((com.renvonix.engineering.IBlockPrimitive)original));
			}
			else
			{
				result = base.getSecondarySubstitutes(original);
			}
			return result;
		}

		/// <summary>
		/// Builds the transform that places an object's frame on the sheet. Projected segments and
		/// vertices use the plain view transform. Topology instances and silhouette edges get a
		/// full chain from part space to screen. Annotations and dimensions use their owning view,
		/// or the block listener's context when no view owner is found. Everything else uses the
		/// base transform.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.geometry.TransformXYZ getSubstituteTransform(object original)
		{
			DrawingFramedObserver _this = this;
			if (original is IProjectedSegment)
			{
				com.renvonix.drawing.IProjectedSegment segment = ((com.renvonix.drawing.IProjectedSegment)original);
				return _this.getViewTransform(segment.getDrawingView());
			}
			else if (original is com.renvonix.drawing.client.ViewTopologyInstance || original is IProjectedFHLSilhouetteEdge)
			{
				com.renvonix.drawing.IDrawingView drawingView = null;
				int clippingRegionId = 0;
				com.renvonix.design.IDesignMember partMember = null;
				com.renvonix.geometry.TransformXYZ designSpaceTransform = null;

				// Topology instances take view, clipping region, member and design-space transform
				// from their part instance.
				if (original is com.renvonix.drawing.client.ViewTopologyInstance)
				{
					com.renvonix.drawing.client.ViewTopologyInstance topologyInstance = ((com.renvonix.drawing.client.ViewTopologyInstance)original);

					com.renvonix.drawing.client.ViewPartInstance partInstance = topologyInstance.getPart();
					drawingView = partInstance.getView();
					clippingRegionId = topologyInstance.getClippingRegionId();
					partMember = partInstance.getMember();
					designSpaceTransform = partInstance.getTransform();
				}
				else
				{
					com.renvonix.drawing.IProjectedFHLSilhouetteEdge silhouette = ((com.renvonix.drawing.IProjectedFHLSilhouetteEdge)original);

					drawingView = silhouette.getDrawingView();
					clippingRegionId = silhouette.getClippingRegionId();
					// A silhouette edge with no member stays in identity design space; one with a
					// member uses the member's transform.
					designSpaceTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;

					partMember = silhouette.getMember();
					if (partMember != null)
					{
						designSpaceTransform = partMember.getTransform();
					}
				}

				com.renvonix.geometry.PointUV worldOrigin = drawingView.getProjectedWorldOrigin();
				double designUnitAdjustedScale = drawingView.getDesignUnitAdjustedScale();
				// Same scale-and-translate as getViewTransform, except that the origin is lifted
				// to XYZ before the translation is built.
				com.renvonix.geometry.TransformXYZ transformWorldToScreen = com.renvonix.geometry.TransformXYZ.newScale(designUnitAdjustedScale).multiply(com.renvonix.geometry.TransformXYZ.newTranslation(worldOrigin.asXYZ()));

				com.renvonix.geometry.PlaneXYZ drawingPlane = drawingView.getPlane();
				// The plane's transform is inverted before it is chained.
				com.renvonix.geometry.TransformXYZ transformPlaneToModel = drawingPlane.asTransform().invert();
				// May be null, and that decides below whether a clipping region step is part of
				// the chain.
				com.renvonix.geometry.TransformXYZ modelRegionTransform = drawingView.getClippedModelTransform(clippingRegionId);
				com.renvonix.geometry.TransformXYZ viewToGlobalTransform = designSpaceTransform;

				// Ordinary design views use the part's design space transform. Section views,
				// and detail views derived from section views, are already positioned relative
				// to the section view and use identity. Exploded views use the member's
				// exploded transform.
				if (drawingView is IDetailView)
				{
					IDetailView detailView = ((IDetailView)drawingView);
					IDrawingView referenceView = detailView.getReferenceView();
					if (referenceView is ISectionView)
					{
						drawingView = referenceView;
					}
				}

				if (drawingView is ISectionView)
				{
					// Section geometry is already positioned relative to the section view, so the
					// part's design-space transform is dropped.
					viewToGlobalTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				}
				else if (drawingView.getAssemblyExplodedView() != null)
				{
					IAssemblyExplodedView explodedView = drawingView.getAssemblyExplodedView();
					// Exploded views take the member's exploded placement instead; for a
					// silhouette edge without a member this is asked for a null member.
					viewToGlobalTransform = explodedView.getTransform(partMember);
				}

				com.renvonix.geometry.TransformXYZ transform = null;
				if (modelRegionTransform != null)
				{
					// With a clipping region the chain runs part placement, region, plane inverse,
					// then world-to-screen; without one the region step is simply left out.
					transform = com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[4]{viewToGlobalTransform, modelRegionTransform, transformPlaneToModel, transformWorldToScreen});
				}
				else
				{
					transform = com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[3]{viewToGlobalTransform, transformPlaneToModel, transformWorldToScreen});
				}

				return transform;
			}
			else
			{
				if (original is com.renvonix.constraint.IReferencePointUV)
				{
					// Reference points owned by a drawing view use that view's transform.
					// Otherwise they continue to the block checks below, where they are also
					// listed.
					DrawingSceneBuilder.ReferencePointFrameAdapter adapter = ((com.renvonix.drawing.ui.DrawingSceneBuilder.ReferencePointFrameAdapter)(object)_this.getCanvas().findFrameForObject(original));
					if (adapter != null && adapter.getOwner() is com.renvonix.drawing.IDrawingView)
					{
						return _this.getViewTransform(((com.renvonix.drawing.IDrawingView)(object)adapter.getOwner()));
					}
				}
				if (original is com.renvonix.engineering.ITaggedFieldDefinition)
				{
					TaggedFieldAdapter adapter = ((com.renvonix.engineering.ui.TaggedFieldAdapter)(object)_this.getCanvas().findFrameForObject(original));
					if (adapter != null && adapter.getOwner() is com.renvonix.drawing.IDrawingView)
					{
						return _this.getViewTransform(((com.renvonix.drawing.IDrawingView)(object)adapter.getOwner()));
					}
				}
				// View dimensions carry their owner directly, so no canvas frame lookup is needed.
				if (original is DrawingSceneBuilder.ViewDimension && ((DrawingSceneBuilder.ViewDimension)original).getOwner() is com.renvonix.drawing.IDrawingView)
				{
					return _this.getViewTransform(((com.renvonix.drawing.IDrawingView)(object)((DrawingSceneBuilder.ViewDimension)original).getOwner()));
				}
				else
				{
					// Block components first try the owning view of their canvas frame. All of
					// these types then fall back to the transform of the block listener's context
					// when the canvas has a BlockListener.
					if (original is com.renvonix.engineering.IBlockComponent || original is com.renvonix.engineering.IBlockDimension || original is com.renvonix.constraint.IReferencePointUV || original is com.renvonix.engineering.ConstraintSymbol)
					{
						if (original is com.renvonix.engineering.IBlockComponent)
						{
							ComponentFrameAdapter adapter = ((com.renvonix.engineering.ui.ComponentFrameAdapter)(object)_this.getCanvas().findFrameForObject(original));
							if (adapter != null && adapter.getOwner() is com.renvonix.drawing.IDrawingView)
							{
								return _this.getViewTransform(((com.renvonix.drawing.IDrawingView)(object)adapter.getOwner()));
							}
						}
						object listener = _this.getCanvas().getListener();
						if (listener is com.renvonix.engineering.app.BlockListener)
						{
							com.renvonix.engineering.app.BlockListener blockListener = ((com.renvonix.engineering.app.BlockListener)listener);
							return blockListener.getContext().getTransform();
						}
					}
					// Reached also by block types when the listener is not a BlockListener, before
					// the base fallback.
					if (original is IProjectedVertex)
					{
						com.renvonix.drawing.IProjectedVertex vertex = ((com.renvonix.drawing.IProjectedVertex)original);
						return _this.getViewTransform(vertex.getDrawingView());
					}
					else
					{
						return base.getSubstituteTransform(original);
					}
				}
			}
		}

		/// <summary>
		/// Decides whether an object belongs to the viewer's active sheet. Sheets compare by
		/// equality, sheet inhabitants by their sheet, and annotation holders by their owner's
		/// sheet. With no active sheet, or for any other type, it returns true, so unknown objects
		/// are never filtered out here.
		/// </summary>
		private bool activeSheetContains(object original)
		{
			com.renvonix.drawing.IDrawingSheet activeSheet = viewer.getActiveSheet();
			if (activeSheet != null)
			{
				if (original is IDrawingSheet)
				{
					com.renvonix.drawing.IDrawingSheet sheet = ((com.renvonix.drawing.IDrawingSheet)original);
					return activeSheet.Equals(sheet);
				}
				else if (original is ISheetInhabitant)
				{
					com.renvonix.drawing.ISheetInhabitant inhabitant = ((com.renvonix.drawing.ISheetInhabitant)original);
					return inhabitant.getSheet().Equals(activeSheet);
				}
				else if (original is IAbstractAnnotationHolder)
				{
					IAbstractAnnotationHolder holder = ((com.renvonix.engineering.IAbstractAnnotationHolder)original);
					return holder.getOwner().getSheet().Equals(activeSheet);
				}
			}
			return true;
		}

		/// <summary>
		/// Collects the frames of the reference points at the start and end of the primitive's
		/// figure, giving zero to two pairs. Each transform comes from getSubstituteTransform's
		/// reference point branch. If both ends resolve to the same reference point, it is added
		/// twice.
		/// </summary>
		private Sequence getBlockPrimtiveSubstitutes(com.renvonix.engineering.IBlockPrimitive blockPrimitive)
		{
			Sequence substitutes = new com.fenvovio.jgl.Array();

			com.renvonix.geometry.FigureUV figure = blockPrimitive.getFigure();
			com.renvonix.constraint.IReferencePointUV start = blockPrimitive.getReferencePoint(figure.getStart());
			com.renvonix.constraint.IReferencePointUV end = blockPrimitive.getReferencePoint(figure.getEnd());

			if (start != null)
			{
				// Reference points without a canvas frame are skipped silently.
				com.renvonix.ui.directX.FrameAdapter startFrame = getCanvas().findFrameForObject(start);
				if (startFrame != null)
				{
					substitutes.add(new com.fenvovio.jgl.Pair(startFrame, getSubstituteTransform(start)));
				}
			}

			if (end != null)
			{
				com.renvonix.ui.directX.FrameAdapter endFrame = getCanvas().findFrameForObject(end);
				if (endFrame != null)
				{
					substitutes.add(new com.fenvovio.jgl.Pair(endFrame, getSubstituteTransform(end)));
				}
			}

			return substitutes;
		}

		/// <summary>
		/// Asks the block listener's constraint symbol frame builder for the symbol's frames and
		/// pairs each with the symbol's substitute transform, which is recomputed for every frame.
		/// Returns null when the canvas listener is not a BlockListener.
		/// </summary>
		private Sequence getConstraintSymbolPrimarySubstitutes(com.renvonix.engineering.ConstraintSymbol symbol)
		{
			object listener = getCanvas().getListener();
			if (listener is com.renvonix.engineering.app.BlockListener)
			{
				Sequence substitutes = new com.fenvovio.jgl.Array();
				com.renvonix.engineering.app.ConstraintSymbolFrameBuilder cymbolFrameBuilder = ((com.renvonix.engineering.app.BlockListener)listener).getConstraintSymbolFrameBuilder();

				Sequence frames = cymbolFrameBuilder.getPrimarySubstitutes(symbol);
				for (java.util.Enumeration iter = frames.elements(); iter.hasMoreElements(); )
				{
					object frame = iter.nextElement();
					Pair substitute = new com.fenvovio.jgl.Pair(frame, getSubstituteTransform(symbol));
					substitutes.add(substitute);
				}

				return substitutes;
			}
			return null;
		}

		/// <summary>
		/// A parameter is highlighted through its owner. A block dimension owner is used as the
		/// frame itself, with its own transform. Any other owner goes back through
		/// getPrimarySubstitutes, including its active-sheet check and possible null result.
		/// </summary>
		private Sequence getParameterPrimarySubstitutes(com.renvonix.parametrics.IParameter parameter)
		{
			object owner = parameter.getOwner();
			if (owner is com.renvonix.engineering.IBlockDimension)
			{
				return new com.fenvovio.jgl.Array(1, new com.fenvovio.jgl.Pair(((com.renvonix.engineering.IBlockDimension)owner), getSubstituteTransform(owner)));
			}
			else
			{
				return getPrimarySubstitutes(owner);
			}
		}

		/// <summary>
		/// The sheet placement of a drawing view: its design-unit-adjusted scale combined with a
		/// translation to its projected world origin. It is used for objects that need no part,
		/// plane or clipping step.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ getViewTransform(IDrawingView drawingView)
		{
			com.renvonix.geometry.PointUV worldOrigin = drawingView.getProjectedWorldOrigin();
			double designUnitAdjustedScale = drawingView.getDesignUnitAdjustedScale();
			return com.renvonix.geometry.TransformXYZ.newScale(designUnitAdjustedScale).multiply(com.renvonix.geometry.TransformUV.newTranslation(worldOrigin).asXYZ());
		}
	}
}
