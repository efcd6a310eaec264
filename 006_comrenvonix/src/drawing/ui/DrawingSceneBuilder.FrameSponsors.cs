/*
 * Supplies the factories that turn drawing-document objects into displayable frames for the scene
 * builder. Each sponsor keeps the DrawingSceneBuilder it was built with. In newInstance, a sponsor
 * casts the source object to the type it handles and wraps it in a frame or mesh adapter. Many
 * sponsors also set a mesh priority, or, when the canvas listener is a DraftingListener, make the
 * active drafting component the frame's owner. Projected segments are clipped against the view
 * being segmented before they are meshed, and the nested adapters read layer styles, colour
 * scheme, scale factors and unit options back from the builder when they draw.
 */
using System;

namespace com.renvonix.drawing.ui
{
	/// <summary>
	/// DrawingSceneBuilder handles display of drawing documents (and associated data types).
	/// </summary>
	public sealed partial class DrawingSceneBuilder : com.renvonix.engineering.ui.SceneBuilder
	{
		/// <summary>
		/// Builds a SegmentMeshAdapter for an IProjectedSegment after cutting its projected figure
		/// down to what the builder's viewBeingSegmented shows.
		/// </summary>
		public class ProjectedSegmentSponsor : com.renvonix.utils.FactorySponsor
		{
			/// <summary>
			/// The builder whose view, canvas and settings this sponsor reads when it creates
			/// adapters.
			/// </summary>
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				IProjectedSegment local = (IProjectedSegment) source;
				com.renvonix.geometry.FigureUV figureUV = local.getProjectedFigure();
				// The clipper set is flattened into alternating figure and transform entries for
				// clipByFigureAndTransformSet, so two clippers give a sequence of four entries.
				com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
				// The view is read from sceneBuilder at call time, so viewBeingSegmented must
				// refer to the right view before segments of that view are turned into meshes.
				com.fenvovio.jgl.ForwardIterator forwardIterator = sceneBuilder.viewBeingSegmented.getTransformedClipperSet().start();
				while(forwardIterator.hasMoreElements())
				{
					com.renvonix.utils.ViewClipper viewClipper = (com.renvonix.utils.ViewClipper) forwardIterator.nextElement();
					sequence.add(viewClipper.getClippingFigure());
					sequence.add(viewClipper.getOffsetTransform());
				}
				// With no clippers, the projected figure is used as it is rather than being
				// clipped by an empty set.
				com.renvonix.geometry.FigureUV figureUV2 = !sequence.isEmpty() ? figureUV.clipByFigureAndTransformSet(sequence) : figureUV;
				// Second stage: the view's own clipping figure, if it has one, trims whatever the
				// clippers left.
				com.renvonix.geometry.FigureUV figureUV3 = sceneBuilder.viewBeingSegmented.getClippingFigure();
				if(figureUV3 != null)
				{
					com.renvonix.geometry.FigureUV figureUV4 = figureUV3;
					// A composite holding exactly one figure is unwrapped so that single figure
					// does the clipping; a composite of two or more figures is used whole.
					if(figureUV3 is com.renvonix.geometry.CompositeFigureUV)
					{
						com.fenvovio.jgl.Sequence figures = ((com.renvonix.geometry.CompositeFigureUV) figureUV3).getFigures();
						if(figures.size() == 1)
						{
							figureUV4 = (com.renvonix.geometry.FigureUV) figures.at(0);
						}
					}
					// A composite result is clipped piece by piece and rebuilt, and pieces for
					// which clipFigure returns null are dropped; for example, three pieces with
					// one wholly outside give a composite of two.
					if(figureUV2 is com.renvonix.geometry.CompositeFigureUV)
					{
						com.renvonix.geometry.CompositeFigureUV compositeFigureUV = new com.renvonix.geometry.CompositeFigureUV();
						com.fenvovio.jgl.ForwardIterator forwardIterator2 = ((com.renvonix.geometry.CompositeFigureUV)figureUV2).getFigures().start();
						while(forwardIterator2.hasMoreElements())
						{
							com.renvonix.geometry.FigureUV figureUV5 = figureUV4.clipFigure((com.renvonix.geometry.FigureUV) forwardIterator2.nextElement());
							if(figureUV5 != null)
							{
								compositeFigureUV.addFigure(figureUV5);
							}
						}
						figureUV2 = compositeFigureUV;
					}
					else
					{
						figureUV2 = figureUV4.clipFigure(figureUV2);
					}
				}
				return new SegmentMeshAdapter(sceneBuilder, local, figureUV2);
			}

			/// <summary>
			/// The class argument goes to FactorySponsor, and the builder is kept for newInstance.
			/// A null builder makes the GetType call throw a NullReferenceException, so
			/// construction stops at once; the other constructors here follow the same pattern.
			/// </summary>
			public ProjectedSegmentSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}
		}

		/// <summary>
		/// Wraps each IProjectedVertex in a ProjectedVertexFrameAdapter bound to the builder;
		/// vertices get no clipping here.
		/// </summary>
		public class ProjectedVertexSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				return new ProjectedVertexFrameAdapter(sceneBuilder, (IProjectedVertex) source);
			}

			public ProjectedVertexSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}
		}

		/// <summary>
		/// Wraps a block definition in a BlockDefinitionWrapper tied to the builder.
		/// </summary>
		public class BlockDefinitionSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				return new BlockDefinitionWrapper(sceneBuilder, (com.renvonix.engineering.IBlockDefinition) source);
			}

			public BlockDefinitionSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}
		}

		/// <summary>
		/// Builds a plain ComponentFrameAdapter on the builder's canvas for a block component.
		/// </summary>
		public class BlockComponentSponsor : com.renvonix.engineering.ui.ComponentFrameSponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				com.renvonix.engineering.ui.ComponentFrameAdapter componentFrameAdapter = new com.renvonix.engineering.ui.ComponentFrameAdapter(sceneBuilder.getCanvas(), (com.renvonix.engineering.IBlockComponent) source);
				// Ownership is set only in drafting sessions. When the canvas listener is a
				// DraftingListener, its context is cast to DraftingContext and the active drafting
				// component becomes the frame's owner; otherwise no owner is set here.
				if(sceneBuilder.getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
				{
					componentFrameAdapter.setOwner(((com.renvonix.drawing.client.DraftingContext)((com.renvonix.drawing.app.DraftingListener) sceneBuilder.getCanvas().getListener()).getContext()).getActiveDraftingComponent());
				}
				return componentFrameAdapter;
			}

			/// <summary>
			/// Canvas, listener, class and int are passed straight to ComponentFrameSponsor; only
			/// the builder is kept here.
			/// </summary>
			public BlockComponentSponsor(DrawingSceneBuilder b, com.renvonix.ui.directX.GeometryCanvas dummy0, com.renvonix.ui.directX.GeometryListener dummy1, java.lang.Class dummy2, int dummy3)
				: base(dummy0, dummy1, dummy2, dummy3)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}
		}

		/// <summary>
		/// Like BlockComponentSponsor, but it creates a BlockInstanceFrameAdapter, which draws the
		/// instance's definition under the instance transform and keeps a separate highlight frame.
		/// </summary>
		public class BlockInstanceSponsor : com.renvonix.engineering.ui.ComponentFrameSponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				// The adapter gets this sponsor so it can reach the builder's layer manager each
				// time it rebuilds.
				com.renvonix.engineering.ui.ComponentFrameAdapter componentFrameAdapter = new BlockInstanceFrameAdapter(this, sceneBuilder.getCanvas(), (com.renvonix.engineering.IBlockComponent)source);
				if(sceneBuilder.getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
				{
					componentFrameAdapter.setOwner(((com.renvonix.drawing.client.DraftingContext)((com.renvonix.drawing.app.DraftingListener) sceneBuilder.getCanvas().getListener()).getContext()).getActiveDraftingComponent());
				}
				return componentFrameAdapter;
			}

			public BlockInstanceSponsor(DrawingSceneBuilder b, com.renvonix.ui.directX.GeometryCanvas dummy0, com.renvonix.ui.directX.GeometryListener dummy1, java.lang.Class dummy2, int dummy3)
				: base(dummy0, dummy1, dummy2, dummy3)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			/// <summary>
			/// Frame for one block instance: this frame and its child frames carry the definition
			/// geometry, while highlightFrame holds the instance's own figure.
			/// </summary>
			public class BlockInstanceFrameAdapter : com.renvonix.engineering.ui.ComponentFrameAdapter
			{
				private BlockInstanceSponsor parentSponsor;
				/// <summary>
				/// Replaced on every updateSource call; getHighlightFrame returns null until the
				/// first update has run.
				/// </summary>
				private com.renvonix.ui.directX.FrameAdapter highlightFrame;

				public override void updateSource()
				{
					// Children from the previous update are cleared first so that repeated updates
					// do not pile up duplicate meshes.
					clearRecursive();
					if(highlightFrame != null)
					{
						// The old highlight frame releases its meshes before a new frame replaces
						// it.
						highlightFrame.releaseAllMeshes();
						highlightFrame = null;
					}
					highlightFrame = getCanvas().newFrameAdapter();
					com.renvonix.engineering.IBlockInstance iBlockInstance = (com.renvonix.engineering.IBlockInstance) getSource();
					com.renvonix.engineering.IBlockDefinition definition = iBlockInstance.getDefinition();
					setTransform(iBlockInstance.getInstanceTransform().asXYZ());
					com.renvonix.engineering.EntityLayerManager layerManager = parentSponsor.sceneBuilder.getLayerManager();
					// Each line style that the layer manager overrides gets its own StyledFrame
					// child, which holds the part of the definition drawn in that style; two
					// overridden styles make two child frames.
					com.fenvovio.jgl.Sequence overriddenLineStyles = definition.getOverriddenLineStyles(layerManager);
					for(com.fenvovio.jgl.ForwardIterator iterator = overriddenLineStyles.start(); iterator.hasMoreElements();)
					{
						com.renvonix.geometry.LineStyle lineStyle = (com.renvonix.geometry.LineStyle) iterator.nextElement();
						// The StyledFrame has this adapter as its parent and takes its default
						// mesh ID, so its meshes keep the same priority.
						StyledFrame styledFrame = new StyledFrame(this, getCanvas(), iBlockInstance, this);
						styledFrame.setDefaultMeshID(getDefaultMeshID());
						styledFrame.setLineStyle(lineStyle);
						styledFrame.newWireMesh(definition.getFigureByOverriddenLineStyle(lineStyle, layerManager), true);
					}
					// Geometry that no override touches is meshed directly on this frame.
					newWireMesh(definition.getNonOverriddenFigure());
					com.renvonix.geometry.FigureUV figure = iBlockInstance.getFigure();
					// The instance figure goes only to the highlight frame; an instance without a
					// figure leaves that frame empty.
					if(figure != null)
					{
						highlightFrame.newWireMesh(figure, true);
					}
				}

				public  override com.renvonix.ui.directX.FrameAdapter getHighlightFrame()
				{
					return highlightFrame;
				}

				public BlockInstanceFrameAdapter(BlockInstanceSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, com.renvonix.engineering.IBlockComponent dummy1) : base(dummy0, dummy1)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
				}

				/// <summary>
				/// Child frame holding the part of a block definition drawn in one overridden line
				/// style; it adds nothing to FrameAdapter beyond its constructor.
				/// </summary>
				class StyledFrame : com.renvonix.ui.directX.FrameAdapter
				{
					private BlockInstanceFrameAdapter parentAdapter;

					public StyledFrame(BlockInstanceFrameAdapter b, com.renvonix.ui.directX.GeometryCanvas canvas, System.Object source, com.renvonix.ui.directX.FrameAdapter parent) : base(canvas, source, parent)
					{
						parentAdapter = b;
						if(b == null)
						{
							b.GetType();
						}
					}
				}
			}
		}

		/// <summary>
		/// Wraps an IReferencePointUV in a ReferencePointFrameAdapter and, in drafting sessions,
		/// makes the active drafting component its owner, as the block sponsors do.
		/// </summary>
		public class ReferencePointSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				ReferencePointFrameAdapter referencePointFrameAdapter = new ReferencePointFrameAdapter(sceneBuilder, (com.renvonix.constraint.IReferencePointUV) source);
				if(sceneBuilder.getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
				{
					referencePointFrameAdapter.setOwner(((com.renvonix.drawing.client.DraftingContext)((com.renvonix.drawing.app.DraftingListener) sceneBuilder.getCanvas().getListener()).getContext()).getActiveDraftingComponent());
				}
				return referencePointFrameAdapter;
			}

			public ReferencePointSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}
		}

		/// <summary>
		/// Builds a frame with no parent frame for an object that holds a redline.
		/// </summary>
		public class RedlineSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				com.renvonix.ui.directX.FrameAdapter frameAdapter = new RedlineHolderFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
				// The default mesh ID is the redline priority constant, distinct from the
				// annotation, text note and dimension priorities used by the other sponsors.
				frameAdapter.setDefaultMeshID(REDLINE_MESH_PRIORITY);
				return frameAdapter;
			}

			public RedlineSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			/// <summary>
			/// Redline frame whose source is an IRedlineHolder. The redline is fetched from the
			/// holder on each call, so a replaced redline is picked up without recreating the
			/// frame.
			/// </summary>
			public class RedlineHolderFrameAdapter : com.renvonix.engineering.ui.RedlineFrameAdapter
			{
				private RedlineSponsor parentSponsor;

				public override com.renvonix.engineering.Redline getRedline()
				{
					return ((com.renvonix.engineering.IRedlineHolder) getSource()).getRedline();
				}

				/// <summary>
				/// Drawing points are planar: z is dropped and x, y become a PointUV mapped to the
				/// screen, so (3, 4, 9) is mapped as (3, 4).
				/// </summary>
				public override com.ms.wfc.ui.Point getScreenPoint(com.renvonix.geometry.PointXYZ point)
				{
					com.renvonix.geometry.PointUV pointUV = new com.renvonix.geometry.PointUV(point.x, point.y);
					return planeToScreen(pointUV);
				}

				public override double getScaleFactor()
				{
					return base.getScaleFactor();
				}

				public override double getTextScaleFactor()
				{
					return base.getTextScaleFactor();
				}

				public RedlineHolderFrameAdapter(RedlineSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, System.Object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2) : base(dummy0, dummy1, dummy2)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
				}
			}
		}

		/// <summary>
		/// Builds a two-dimensional decal annotation frame for an IAnnotationHolder and flags it as
		/// being for drawings when the builder is.
		/// </summary>
		public class AnnotationSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				com.renvonix.ui.directX.FrameAdapter frameAdapter = new AnnotationHolderFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
				((com.renvonix.engineering.ui.DecalAnnotationFrameAdapter) frameAdapter).setTwoDimensional(true);
				((com.renvonix.engineering.ui.DecalAnnotationFrameAdapter) frameAdapter).setForDrawings(sceneBuilder.isForDrawings());
				// Text notes get TEXT_NOTE_MESH_PRIORITY; every other annotation gets
				// ANNOTATION_MESH_PRIORITY.
				bool isTextNote = ((com.renvonix.engineering.IAnnotationHolder)source).getAnnotation() is com.renvonix.engineering.TextNote;
				frameAdapter.setDefaultMeshID(!isTextNote ? ANNOTATION_MESH_PRIORITY : TEXT_NOTE_MESH_PRIORITY);
				return frameAdapter;
			}

			public AnnotationSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			public class AnnotationHolderFrameAdapter : com.renvonix.engineering.ui.DecalAnnotationFrameAdapter
			{
				private AnnotationSponsor parentSponsor;

				/// <summary>
				/// Read from the holder on each call, like the redline adapter, so the frame
				/// follows a replaced annotation.
				/// </summary>
				public override com.renvonix.engineering.Annotation getAnnotation()
				{
					return ((com.renvonix.engineering.IAnnotationHolder) getSource()).getAnnotation();
				}

				/// <summary>
				/// The colour comes from the annotation's header line style, resolved through the
				/// layer manager; without header properties, a fixed entry of the builder's colour
				/// scheme is used.
				/// </summary>
				public override int getAnnotationColor()
				{
					com.renvonix.engineering.EntityHeaderProperties headerProperties = getAnnotation().getHeaderProperties();
					int color;
					if(headerProperties != null)
					{
						color = headerProperties.getLineStyle(parentSponsor.sceneBuilder.getLayerManager()).getColor();
					}
					else
					{
						color = parentSponsor.sceneBuilder.getColorScheme().getColor(4);
					}
					return color;
				}

				/// <summary>
				/// Without header properties, the annotation takes the line style of the layer
				/// manager's current entity layer, so its look follows whichever layer is current
				/// when this is called.
				/// </summary>
				public override com.renvonix.geometry.LineStyle getAnnotationLineStyle()
				{
					com.renvonix.engineering.EntityHeaderProperties headerProperties = getAnnotation().getHeaderProperties();
					com.renvonix.geometry.LineStyle lineStyle;
					if(headerProperties != null)
					{
						lineStyle = headerProperties.getLineStyle(parentSponsor.sceneBuilder.getLayerManager());
					}
					else
					{
						lineStyle = parentSponsor.sceneBuilder.getLayerManager().getEntityLayerById(parentSponsor.sceneBuilder.getLayerManager().getCurrentEntityLayerId()).getLineStyle();
					}
					return lineStyle;
				}

				/// <summary>
				/// Leaders are drawn at unit scale rather than at the scene scale.
				/// </summary>
				public override double getLeaderScaleFactor()
				{
					return 1.0;
				}

				public AnnotationHolderFrameAdapter(AnnotationSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, System.Object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2) : base(dummy0, dummy1, dummy2)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
				}
			}
		}

		/// <summary>
		/// Builds hatch frames whose pattern scale follows the scene.
		/// </summary>
		public class HatchSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				return new SceneHatchFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
			}

			public HatchSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			public class SceneHatchFrameAdapter : com.renvonix.engineering.ui.HatchFrameAdapter
			{
				private HatchSponsor parentSponsor;
				/// <summary>
				/// Read once from the colour scheme in the constructor, so a later colour scheme
				/// change reaches only hatch frames created afterwards.
				/// </summary>
				private int hatchColor;

				/// <summary>
				/// Read from the builder on every call, so a change of scene scale is seen at the
				/// next redraw.
				/// </summary>
				public override double getScaleFactor()
				{
					return parentSponsor.sceneBuilder.getSceneScaleFactor();
				}

				public override int getHatchColor()
				{
					return hatchColor;
				}

				public SceneHatchFrameAdapter(HatchSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, System.Object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2) : base(dummy0, dummy1, dummy2)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
					hatchColor = parentSponsor.sceneBuilder.getColorScheme().getColor(38);
				}
			}
		}

		/// <summary>
		/// Builds dimension frames for ViewDimension sources, with no parent frame.
		/// </summary>
		public class DimensionSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				return new ViewDimensionFrameAdapter(this, sceneBuilder.getCanvas(), source, null);
			}

			public DimensionSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			/// <summary>
			/// Dimension frame whose source is a ViewDimension; the dimension data, its parameter
			/// and its owner all come from that wrapper.
			/// </summary>
			public class ViewDimensionFrameAdapter : com.renvonix.engineering.ui.DecalDimensionFrameAdapter
			{
				private DimensionSponsor parentSponsor;
				private double cachedScaleFactor;

				public override com.renvonix.engineering.DimensionUV getDimension()
				{
					return ((ViewDimension) getSource()).getDimension();
				}

				/// <summary>
				/// Same planar mapping as for redlines: z is dropped and x, y are mapped to the
				/// screen.
				/// </summary>
				public virtual com.ms.wfc.ui.Point getScreenPoint(com.renvonix.geometry.PointXYZ point)
				{
					com.renvonix.geometry.PointUV pointUV = new com.renvonix.geometry.PointUV(point.x, point.y);
					return planeToScreen(pointUV);
				}

				public override double getDimensionTextScaleFactor()
				{
					return parentSponsor.sceneBuilder.getSceneTextScaleFactor();
				}

				/// <summary>
				/// Uses the header line style's colour when the dimension has header properties;
				/// otherwise it uses the builder's dimension colour.
				/// </summary>
				public override int getDimensionTextColor()
				{
					com.renvonix.engineering.EntityHeaderProperties headerProperties = getDimension().getHeaderProperties();
					int result;
					if(headerProperties != null)
					{
						result = headerProperties.getLineStyle(parentSponsor.sceneBuilder.getLayerManager()).getColor();
					}
					else
					{
						result = parentSponsor.sceneBuilder.getDimensionColor();
					}
					return result;
				}

				/// <summary>
				/// There are two paths. When the builder's recreateDimensionBitmaps flag is set,
				/// the text, clipping and base frame are rebuilt in full. Otherwise only the
				/// scale-based update runs with half the text scale factor, so a text scale of 3.0
				/// passes 1.5.
				/// </summary>
				public override void updateSource()
				{
					setForDrawings(parentSponsor.sceneBuilder.isForDrawings());
					if(parentSponsor.sceneBuilder.recreateDimensionBitmaps)
					{
						// The parameter string, or null when equations are hidden or there is no
						// parameter, is stored on the dimension before the base rebuild, so the
						// new text includes it.
						getDimension().setParameterString(getParameterString());
						System.Object dimensionOwner = ((ViewDimension) getSource()).getOwner();
						// Only dimensions owned by an IDrawingView take that view's transformed
						// clipper set; for any other owner, setClipperSet is not called.
						if(dimensionOwner != null && dimensionOwner is IDrawingView)
						{
							setClipperSet(((IDrawingView) dimensionOwner).getTransformedClipperSet());
						}
						base.updateSource();
					}
					else
					{
						updateSource(getDimensionTextScaleFactor() / 2.0);
					}
				}

				public virtual void clearCache()
				{
					cachedScaleFactor = 0.0;
				}

				/// <summary>
				/// Builds the rich text "name = value" shown when unit options ask for equations.
				/// It returns null when they do not, or when the dimension has no parameter.
				/// </summary>
				private System.String getParameterString()
				{
					com.renvonix.engineering.DimensionStyle defaultDimStyle = parentSponsor.sceneBuilder.getContext().getEngineeringSession().getEngineeringWorkspace().getDefaultDimStyle();
					bool showEquations = parentSponsor.sceneBuilder.getContext().getUnitOptions().getShowEquations();
					com.renvonix.parametrics.IParameter parameter = !showEquations ? null : ((ViewDimension) getSource()).getParameter();
					System.String result;
					if(parameter == null)
					{
						result = null;
					}
					else
					{
						System.String name = parameter.getName();
						System.String displayText = null;
						// For a parameter with an equation, the displayable equation from the
						// primary measurement is tried first. Any exception is swallowed, and the
						// finally block falls back to the raw equation, so such a parameter always
						// ends up with some equation text.
						if(parameter.getEquation() != null)
						{
							try
							{
								displayText = ((ViewDimension) getSource()).getDimension().getMeasurementAnnotation().getPrimaryMeasurement().getDisplayableEquation(parameter);
							}
							catch(System.Exception)
							{
							}
							finally
							{
								if(displayText == null)
								{
									displayText = parameter.getEquation();
								}
							}
						}
						// A parameter without an equation shows its measured value instead. A
						// temporary DimensionAnnotation is built in the workspace default style
						// with no parameter string, prefix or suffix, and the string of its first
						// text object is taken.
						if(displayText == null)
						{
							com.renvonix.engineering.DimensionAnnotation dimensionAnnotation = new com.renvonix.engineering.DimensionAnnotation(defaultDimStyle, getDimension().getHeaderProperties(), getDimension().getMeasurementAnnotation());
							dimensionAnnotation.setParameterString(null);
							dimensionAnnotation.setSuffixString("");
							dimensionAnnotation.setPrefixString("");
							displayText = ((com.renvonix.engineering.Text) dimensionAnnotation.getTextObjects().front()).getString();
						}
						// The three parts are joined by RichTextHelper in the measurement's font;
						// for example, name, "=" and "2*d1" for a parameter driven by that
						// equation.
						System.String[] list = new System.String[3];
						list[0] = name;
						list[1] = "=";
						list[2] = displayText;
						result = com.renvonix.utils.RichTextHelper.appendRichTextStrings(list, 2, getDimension().getMeasurementAnnotation().getFont());
					}
					return result;
				}

				public ViewDimensionFrameAdapter(DimensionSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, System.Object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2) : base(dummy0, dummy1, dummy2)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
				}
			}
		}

		/// <summary>
		/// Builds non-decal frames for tagged field definitions at dimension mesh priority, owned
		/// by the active drafting component in drafting sessions.
		/// </summary>
		public class TaggedFieldDefinitionSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				com.renvonix.engineering.ui.TaggedFieldAdapter frameAdapter = new TaggedFieldDefinitionFrameAdapter(this, sceneBuilder.getCanvas(), (com.renvonix.engineering.ITaggedFieldDefinition) source, null);
				frameAdapter.setDefaultMeshID(DIMENSION_MESH_PRIORITY);
				if(sceneBuilder.getCanvas().getListener() is com.renvonix.drawing.app.DraftingListener)
				{
					frameAdapter.setOwner(((com.renvonix.drawing.client.DraftingContext)((com.renvonix.drawing.app.DraftingListener) sceneBuilder.getCanvas().getListener()).getContext()).getActiveDraftingComponent());
				}
				return frameAdapter;
			}

			public TaggedFieldDefinitionSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			public class TaggedFieldDefinitionFrameAdapter : com.renvonix.engineering.ui.TaggedFieldAdapter
			{
				private TaggedFieldDefinitionSponsor parentSponsor;

				/// <summary>
				/// Tagged field definitions turn off decal use on their frames.
				/// </summary>
				public override bool useDecal()
				{
					return false;
				}

				public TaggedFieldDefinitionFrameAdapter(TaggedFieldDefinitionSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, com.renvonix.engineering.ITaggedFieldDefinition dummy1, com.renvonix.ui.directX.FrameAdapter dummy2) : base(dummy0, dummy1, dummy2)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
				}
			}
		}

		/// <summary>
		/// Builds non-decal frames for tagged field instances; unlike definitions, no mesh priority
		/// or owner is set here.
		/// </summary>
		public class TaggedFieldInstanceSponsor : com.renvonix.utils.FactorySponsor
		{
			private DrawingSceneBuilder sceneBuilder;

			override public System.Object newInstance(System.Object source)
			{
				return new TaggedFieldInstanceFrameAdapter(this, sceneBuilder.getCanvas(), (com.renvonix.engineering.TaggedFieldInstance) source, null);
			}

			public TaggedFieldInstanceSponsor(DrawingSceneBuilder b, java.lang.Class dummy0)
				: base(dummy0)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}

			public class TaggedFieldInstanceFrameAdapter : com.renvonix.engineering.ui.TaggedFieldInstanceAdapter
			{
				private TaggedFieldInstanceSponsor parentSponsor;

				public override bool useDecal()
				{
					return false;
				}

				public TaggedFieldInstanceFrameAdapter(TaggedFieldInstanceSponsor b, com.renvonix.ui.directX.GeometryCanvas dummy0, com.renvonix.engineering.TaggedFieldInstance dummy1, com.renvonix.ui.directX.FrameAdapter dummy2) : base(dummy0, dummy1, dummy2)
				{
					parentSponsor = b;
					if(b == null)
					{
						b.GetType();
					}
				}
			}
		}

		/// <summary>
		/// Specializer that makes a frame rebuild from its source both when it is first set up and
		/// on every later update.
		/// </summary>
		public class UpdateSourceSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			private DrawingSceneBuilder sceneBuilder;

			/// <summary>
			/// Initialisation is handled as an update, so a frame's first build and all later
			/// rebuilds go through the same updateSource path.
			/// </summary>
			override public void initialize(com.renvonix.ui.directX.FrameAdapter frame, System.Object @object)
			{
				update(frame, @object);
			}

			override public void update(com.renvonix.ui.directX.FrameAdapter frame, System.Object @object)
			{
				frame.updateSource();
			}

			public UpdateSourceSpecializer(DrawingSceneBuilder b)
			{
				sceneBuilder = b;
				if(b == null)
				{
					b.GetType();
				}
			}
		}
	}
}
