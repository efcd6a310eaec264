/*
 * Defines small command objects that each apply one change to a BlockSubScene owned by a
 * BlockListener. Each command captures the listener and any data it needs in its constructor,
 * keeps that data in readonly fields, and does all its work in execute(subScene). That work goes
 * through the sub-scene's frames and canvas and through the listener's scene builder, selector,
 * color scheme and clipper set. Most commands end by invalidating the sub-scene canvas so the
 * change is redrawn. DeactivateSubSceneFunction and UpdateGridFunction switch remedial rendering
 * off and back on. AdaptObjectFunction is the odd one out: it is a per-element UnaryFunction
 * rather than a sub-scene command.
 */
using System;
using System.ComponentModel;




using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.util;

namespace com.renvonix.engineering.app {
	public abstract partial class BlockListener : com.renvonix.engineering.app.PropertyAnnotationListener, com.renvonix.engineering.ui.ISketchListener {
		private com.renvonix.ui.directX.HotSpotUV inferenceHotSpot;

		public partial class ClearSelectionPreviewFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			/// <summary>
			/// Removes both the child frames and the directly attached visuals of the selection-set
			/// frame, so neither kind of preview content is left behind. It then calls update right
			/// after invalidate, so the redraw is requested within this call and not left for
			/// later.
			/// </summary>
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				subScene.selectionSetFrame.removeAllChildren();
				subScene.selectionSetFrame.removeAllVisuals();
				subScene.canvas.invalidate();
				subScene.canvas.update();
			}
			/// <summary>
			/// Needs nothing beyond the owning listener, because execute works only on the
			/// sub-scene it is given.
			/// </summary>
			public ClearSelectionPreviewFunction(BlockListener outer) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				// ObjectImpl.clone(this) runs before the shallow copy made by
				// base.MemberwiseClone; the attribute declares that CloneNotSupportedException may
				// be thrown. Every command class in this file repeats this pattern.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				// The text comes from ObjectImpl.jloToString rather than the default .NET
				// ToString; every class here does the same.
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Keeps at most one dimension preview frame on the sub-scene in step with the given
		/// dimension; a null dimension removes the preview.
		/// </summary>
		[InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		[JavaFlags(32)]
		public class DimensionPreviewFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			[JavaFlags(16)]
			public readonly bool fullUpdate;
			[JavaFlags(16)]
			public readonly DimensionUV dimension;
			[JavaFlags(16)]
			public readonly bool preview;
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				if (subScene.dimensionPreviewFrame != null) {
					// An existing frame is discarded when no dimension is given or when it was
					// built for a different source. A frame whose source equals this dimension is
					// kept and reused, so repeated previews of one dimension avoid recreating
					// frames.
					if (this.dimension == null || !this.dimension.Equals(subScene.dimensionPreviewFrame.getSource())) {
						subScene.dimensionPreviewFrame.remove();
						subScene.dimensionPreviewFrame = null;
					}
				}
				if (this.dimension != null) {
					bool frameCreated = false;
					// A frame is only created when none survived the check above. frameCreated records
					// this so the new frame gets a full source update below.
					if (subScene.dimensionPreviewFrame == null) {
						// The new frame is added under previewFrame. The cast to
						// DecalDimensionFrameAdapter below assumes the canvas made that type for a
						// dimension; any other type throws InvalidCastException.
						subScene.dimensionPreviewFrame = subScene.canvas.newFrameForObject(this.dimension);
						subScene.previewFrame.addChild(subScene.dimensionPreviewFrame);
						frameCreated = true;
					}

					DecalDimensionFrameAdapter f = (DecalDimensionFrameAdapter) subScene.dimensionPreviewFrame;
					// Color override is switched on before the color is set, and this repeats on
					// every execute, including for reused frames.
					f.setColorOverride(true);

					// The scene builder's dimension color is the default. A dimension that has
					// header properties takes color-scheme entry 22 instead.
					int color = this.listener.getSceneBuilder().getDimensionColor();
					EntityHeaderProperties hp = this.dimension.getHeaderProperties();
					if (hp != null) {
						color = this.listener.getColorScheme().getColor(22);
					}

					f.setColor(color);

					// Arrow scale, drawing mode, clipper set and the preview flag are copied from
					// the listener on every call, so a reused frame picks up the current settings.
					f.setArrowScaleFactor(this.listener.arrowScaleFactor);
					f.setForDrawings(this.listener.getSceneBuilder().isForDrawings());
					f.setClipperSet(this.listener.getClipperSet());
					f.setPreview(this.preview);
					// Example: the same dimension previewed again with fullUpdate false keeps its
					// frame, frameCreated stays false, and only updatePosition runs. A different
					// dimension creates a new frame, so updateSource runs whatever fullUpdate
					// says.
					if (this.fullUpdate || frameCreated) {
						f.updateSource();
					} else {
						f.updatePosition();
					}
				}
				// Runs even when dimension is null, so removing the preview is also redrawn.
				subScene.canvas.invalidate();
			}
			public DimensionPreviewFunction(BlockListener outer, DimensionUV dimension, bool preview, bool fullUpdate) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.dimension = dimension;
				this.preview = preview;
				this.fullUpdate = fullUpdate;
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Rebuilds the sub-scene's component frames. Block instances, display primitives and
		/// center lines are read from the context's definition for each visible line style. Guide
		/// primitives, hatches, tagged fields and annotations come from the sequences passed to the
		/// constructor.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class UpdateComponentsFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			[JavaFlags(16)]
			public readonly Sequence annotations;
			[JavaFlags(16)]
			public readonly Sequence guidePrimitives;
			[JavaFlags(16)]
			public readonly Sequence hatches;
			[JavaFlags(16)]
			public readonly Sequence taggedFields;
			[JavaFlags(16)]
			public readonly Sequence taggedFieldInstanceData;
			[JavaFlags(16)]
			public readonly Sequence taggedFieldInstances;
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				// These six frames are cleared before the loop because the loop below only adds
				// frames to them, one line style at a time.
				this.listener.removeAdaptedFrames(subScene.blockInstancesFrame);
				this.listener.removeAdaptedFrames(subScene.defaultDisplayPrimitivesFrame);
				this.listener.removeAdaptedFrames(subScene.magnitudeNotDefinedPrimitivesFrame);
				this.listener.removeAdaptedFrames(subScene.magnitudeDefinedPrimitivesFrame);
				this.listener.removeAdaptedFrames(subScene.fullyDefinedPrimitivesFrame);
				this.listener.removeAdaptedFrames(subScene.centerLineSetFrame);
				EntityLayerManager elm = this.listener.getEntityLayerManager();
				// The line styles are resolved against the entity layer manager, and the same
				// manager is passed to every per-style lookup below.
				Sequence lineStyles = this.listener.context.getDefinition().getLineStyles(elm);
				ForwardIterator fi = lineStyles.start();
				while (!fi.atEnd()) {
					LineStyle ls = (LineStyle) fi.nextElement();
					// A line style that is not visible contributes no block instances, display
					// primitives or center lines.
					if (ls.getIsVisible()) {
						// The constraint symbol builder is reinitialized once for each visible
						// line style, before that style's components are built.
						this.listener.constraintSymbolFrameBuilder.initialize();
						Sequence blockInstanceList = this.listener.context.getDefinition().getBlockInstancesByLineStyle(ls, elm);
						if (!blockInstanceList.isEmpty()) {
							// The line style is applied to the frame only outside a SketchContext;
							// in a sketch the frame keeps whatever style it already has.
							if (ls != null && !(this.listener.context is SketchContext)) {
								subScene.blockInstancesFrame.setLineStyle(ls);
							}
							this.listener.updateComponents(subScene.canvas, blockInstanceList, subScene.blockInstancesFrame, 134217728);
						}
						Sequence displayPrims = this.listener.context.getDefinition().getDisplayPrimitivesByLineStyle(ls, elm);
						if (!displayPrims.isEmpty()) {
							Sequence fullyDefined;
							Sequence magnitudeDefined;
							Sequence magnitudeNotDefined;
							// With DOF coloring on, the style's display primitives are split into
							// three new lists by DOF status, and each list goes to its own frame.
							// Otherwise all of them go to the default display-primitives frame.
							if (this.listener.context.showDOFColor()) {
								fullyDefined = new com.fenvovio.jgl.Array();
								magnitudeDefined = new com.fenvovio.jgl.Array();
								magnitudeNotDefined = new com.fenvovio.jgl.Array();
								this.listener.segregatePrimitivesByDOFStatus(displayPrims, fullyDefined, magnitudeDefined, magnitudeNotDefined);

								this.listener.updateDisplayPrimitives(fullyDefined, ls, subScene.fullyDefinedPrimitivesFrame, subScene.canvas);
								this.listener.updateDisplayPrimitives(magnitudeDefined, ls, subScene.magnitudeDefinedPrimitivesFrame, subScene.canvas);
								this.listener.updateDisplayPrimitives(magnitudeNotDefined, ls, subScene.magnitudeNotDefinedPrimitivesFrame, subScene.canvas);
							} else {
								this.listener.updateDisplayPrimitives(displayPrims, ls, subScene.defaultDisplayPrimitivesFrame, subScene.canvas);
							}
						}
						Sequence centerLinePrims = this.listener.context.getDefinition().getDecoratorsByLineStyle(ls, elm);
						if (!centerLinePrims.isEmpty()) {
							// Each line style gets its own new child under centerLineSetFrame, so
							// one style's setting does not overwrite another's. By contrast, block
							// instances share blockInstancesFrame.
							FrameAdapter f = subScene.centerLineSetFrame.newChild();
							if (ls != null && !(this.listener.context is SketchContext)) {
								f.setLineStyle(ls);
							}
							this.listener.updateComponents(subScene.canvas, centerLinePrims, f, 16777216);
						}
					}
				}
				// Guide primitives are drawn only when the listener reports that they should be
				// displayed.
				if (this.listener.displayGuidePrimitives()) {
					this.listener.updateComponents(subScene.canvas, this.guidePrimitives, subScene.guidePrimitiveSetFrame, 16777216);
				}
				this.listener.updateComponents(subScene.canvas, this.hatches, subScene.hatchSetFrame, 268435456);
				// Tagged fields and annotations each have their set frame cleared just before
				// being rebuilt. Tagged field instances are updated into their own set frame
				// together with their instance data.
				this.listener.removeAdaptedFrames(subScene.taggedFieldSetFrame);

				this.listener.updateTaggedField(subScene.canvas, this.taggedFields, subScene.taggedFieldSetFrame);
				this.listener.updateTaggedFieldInstances(subScene.canvas, this.taggedFieldInstances, this.taggedFieldInstanceData, subScene.taggedFieldInstanceSetFrame);
				this.listener.removeAdaptedFrames(subScene.annotationSetFrame);
				this.listener.updateAnnotations(subScene.canvas, this.annotations, subScene.annotationSetFrame);
				subScene.canvas.invalidate();
			}

			public UpdateComponentsFunction(BlockListener outer, Sequence guidePrimitives, Sequence hatches, Sequence taggedFields, Sequence taggedFieldInstances, Sequence taggedFieldInstanceData, Sequence annotations) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.guidePrimitives = guidePrimitives;
				this.hatches = hatches;
				this.taggedFields = taggedFields;
				this.taggedFieldInstances = taggedFieldInstances;
				this.taggedFieldInstanceData = taggedFieldInstanceData;
				this.annotations = annotations;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Applies the captured color scheme to the whole sub-scene and then invalidates the
		/// canvas.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class SchemeColorsFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			[JavaFlags(16)]
			public readonly ColorScheme colorScheme;
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				subScene.setSchemeColors(this.colorScheme);
				subScene.canvas.invalidate();
			}
			public SchemeColorsFunction(BlockListener outer, ColorScheme colorScheme) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.colorScheme = colorScheme;
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class UpdateDimensionsFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			/// <summary>
			/// Passed unchanged, together with dimensionMode, to the listener's updateDimensions.
			/// </summary>
			[JavaFlags(16)]
			public readonly double dimensionFactor;
			[JavaFlags(16)]
			public readonly int dimensionMode;
			[JavaFlags(16)]
			public readonly Sequence dimensions;
			/// <summary>
			/// Styled children are removed before the status check, so when "Show Annotations" is
			/// off the dimensions are cleared and not redrawn. The cast throws if the listener's
			/// context is not an EngineeringContext.
			/// </summary>
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				FrameBuilder.removeStyledChildren(subScene.dimensionSetFrame);
				if (((EngineeringContext) this.listener.context).getShowStatus("Show Annotations")) {
					this.listener.updateDimensions(subScene.canvas, this.dimensions, subScene.dimensionSetFrame, this.dimensionMode, this.dimensionFactor);
				}
				subScene.canvas.invalidate();
			}
			public UpdateDimensionsFunction(BlockListener outer, Sequence dimensions, int dimensionMode, double dimensionFactor) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.dimensions = dimensions;
				this.dimensionMode = dimensionMode;
				this.dimensionFactor = dimensionFactor;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Calls updateSource on every grandchild of displayPrimitivesFrame, that is, the frames
		/// inside each child group, and leaves the canvas as it is.
		/// </summary>
		[InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		[JavaFlags(32)]
		public class RefreshPrimitiveFramesFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				FrameAdapter f = subScene.displayPrimitivesFrame;
				// The outer bound is read again on each pass, while the inner bound is read once
				// into J. Example: two children holding 3 and 1 frames give 4 updateSource calls.
				for (int I = 0; I < f.countChildren(); I++) {
					FrameAdapter f2 = f.getChild(I);
					for (int J = f2.countChildren(), K = 0; K < J; K++) {
						f2.getChild(K).updateSource();
					}
				}
			}
			public RefreshPrimitiveFramesFunction(BlockListener outer) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32)]
		[InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class GenerateConstraintSymbolsFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			[JavaFlags(16)]
			public readonly Sequence primitives;
			/// <summary>
			/// Generates constraint symbols for each given primitive that already has a frame on
			/// this canvas; primitives without a frame are skipped. Every element must be an
			/// IBlockPrimitive, or the cast throws.
			/// </summary>
			public virtual void execute(com.renvonix.engineering.app.BlockListener.BlockSubScene subScene) {
				GeometryCanvas gc = subScene.canvas;
				ForwardIterator fi = this.primitives.start();
				while (!fi.atEnd()) {
					IBlockPrimitive bp = (IBlockPrimitive) fi.nextElement();
					FrameAdapter fa = gc.findFrameForObject(bp);
					if (fa != null) {
						this.listener.constraintSymbolFrameBuilder.generateSymbols(fa, bp);
					}
				}
				gc.invalidate();
			}
			public GenerateConstraintSymbolsFunction(BlockListener outer, Sequence primitives) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.primitives = primitives;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Updates the frame of one dimension inside dimensionSetFrame through the scene builder.
		/// The setup specific to that frame is left to a DimensionSpecializer created for this
		/// sub-scene.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class UpdateDimensionFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			[JavaFlags(16)]
			public readonly IBlockDimension dimension;
			public virtual void execute(BlockListener.BlockSubScene subScene) {
				// A new specializer is made on every execute, because it holds the sub-scene
				// passed in here.
				StyledFrameSpecializer ss = new DimensionSpecializer(this, subScene);
				this.listener.getSceneBuilder().updateFrame(this.dimension, subScene.dimensionSetFrame, false, null, ss);
			}
			public UpdateDimensionFunction(BlockListener outer, IBlockDimension dimension) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.dimension = dimension;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
			/// <summary>
			/// Supplies the line style and the frame setup for the dimension owned by the enclosing
			/// UpdateDimensionFunction.
			/// </summary>
			[InnerAttribute()]
			[JavaFlags(32)]
			public class DimensionSpecializer : StyledFrameSpecializer {
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32770)]
				private BlockListener.UpdateDimensionFunction owner;
				[JavaFlags(16)]
				public readonly BlockListener.BlockSubScene subScene;
				public override LineStyle getLineStyle(object @object) {
					// Ignores its argument and always uses the owner's dimension. The dimension
					// must be an IDimensionProducer, or the cast throws; its header properties
					// give the line style through the entity layer manager.
					return ((IDimensionProducer) this.owner.dimension).getDimension().getHeaderProperties().getLineStyle(this.owner.listener.getEntityLayerManager());
				}
				public override void initialize(FrameAdapter frame, object @object) {
					// First-time setup sets the mesh ID and arrow scale, then defers to update, so
					// every update step also runs on a new frame.
					frame.setDefaultMeshID(this.owner.listener.getDimensionPriority());
					((DecalDimensionFrameAdapter) frame).setArrowScaleFactor(this.owner.listener.arrowScaleFactor);
					this.update(frame, @object);
				}
				public override void update(FrameAdapter frame, object @object) {
					// Reapplies the dimension priority and the current clipper set before
					// rebuilding the frame from its source. In a drafting session the frame is
					// also rendered right away.
					frame.setDefaultMeshID(this.owner.listener.getDimensionPriority());
					((DecalDimensionFrameAdapter) frame).setClipperSet(this.owner.listener.getClipperSet());
					frame.updateSource();
					if (this.owner.listener.session is com.renvonix.drawing.IDraftingSession) {
						this.renderDimensionFrame(frame);
					}
				}
				/// <summary>
				/// Renders dimensionSetFrame once on the active canvas in sheet coordinates. When
				/// the definition's owner is a drawing view, its view-to-sheet transform is used;
				/// otherwise the identity transform is used.
				/// </summary>
				void renderDimensionFrame(FrameAdapter frame) {
					TransformXYZ localToView = TransformXYZ.IDENTITY_TRANSFORM;
					DecalAnnotationFrameAdapter daf = ((DecalDimensionFrameAdapter) frame).getDimensionAnnotationFrame();
					// The annotation part, when present, is switched to layer color and refreshed
					// before rendering.
					if (daf != null) {
						daf.setUseLayerColor(true);
						daf.refreshAnnotation(true);
					}
					// The frame's transform is saved so that the view-to-sheet transform is used
					// only for this render. It is put back straight after, before the volatile set
					// is requested on the canvas.
					TransformXYZ savedXform = this.subScene.dimensionSetFrame.getTransform();
					IBlockDefinitionOwner IBdo = this.owner.dimension.getDefinition().getOwner();
					if (IBdo is com.renvonix.drawing.IDrawingView) {
						localToView = ((com.renvonix.drawing.IDrawingView) IBdo).viewToSheet().asXYZ();
					}
					this.subScene.dimensionSetFrame.setTransform(localToView);
					this.owner.listener.getActiveCanvas().render(this.subScene.dimensionSetFrame, null, false);
					this.subScene.dimensionSetFrame.setTransform(savedXform);
					this.owner.listener.getActiveCanvas().setWantVolatileSet(true);
				}
				public DimensionSpecializer(BlockListener.UpdateDimensionFunction owner, BlockListener.BlockSubScene subScene) {
					this.owner = owner;
					if (owner == null) {
						ObjectImpl.getClass(owner);
					}
					this.subScene = subScene;
				}
			}
		}
		/// <summary>
		/// Replaces the preview tool frames with one new child frame per display symbol.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class PreviewFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			[JavaFlags(16)]
			public readonly Sequence symbols;
			public virtual void execute(BlockListener.BlockSubScene subScene) {
				// The predicate passed here is false only for TextFigureFrameAdapter frames; the
				// predicate decides which children the recursive remove-and-release applies to.
				subScene.previewToolSetFrame.callRemoveAndReleaseMeshesOnAllChildrenRecursive(new NonTextFigurePredicate(this));
				// A null symbols sequence only clears the preview.
				if (this.symbols != null) {
					ForwardIterator fi = this.symbols.start();
					while (!fi.atEnd()) {
						// get reads the current element without moving; advance at the end of the
						// loop moves on. Each element must be a DisplaySymbol.
						DisplaySymbol ds = (DisplaySymbol) fi.get();
						int segCnt = this.listener.getSceneBuilder().getFigureSegmentCount();
                        // Each figure gets twice the builder's figure segment count; for example,
                        // a count of 16 sets 32 segments.
                        ds.getFigure().setSegmentCount(2 * segCnt);
						com.renvonix.ui.directX.FrameAdapter f = subScene.previewToolSetFrame.newChild();
						ds.updateFrame(f);
						fi.advance();
					}
				}
				subScene.canvas.invalidate();
				subScene.canvas.update();
			}
			public PreviewFunction(BlockListener outer, Sequence symbols) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
				this.symbols = symbols;
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
			[InnerAttribute()]
			[JavaFlags(32)]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
			public class NonTextFigurePredicate : UnaryPredicate {
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32770)]
				private BlockListener.PreviewFunction owner;
				public virtual bool execute(object argument) {
					bool result;
					if (argument is TextFigureFrameAdapter) {
						result = false;
					} else {
						result = true;
					}
					return result;
				}
				public NonTextFigurePredicate(BlockListener.PreviewFunction owner) {
					this.owner = owner;
					if (owner == null) {
						ObjectImpl.getClass(owner);
					}
				}
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				[JavaFlags(4227077)]
				public virtual object MemberwiseClone() {
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				[JavaFlags(4227073)]
				public override string ToString() {
					return ObjectImpl.jloToString(this);
				}
			}
		}
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		[InnerAttribute()]
		public class DeactivateSubSceneFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			/// <summary>
			/// Remedial rendering is switched off before the sub-scene is deactivated;
			/// UpdateGridFunction switches it back on.
			/// </summary>
			public virtual void execute(BlockListener.BlockSubScene subScene) {
				subScene.canvas.enableRemedialRendering(false);
				subScene.deactivate();
			}
			public DeactivateSubSceneFunction(BlockListener outer) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class UpdateGridFunction : com.renvonix.engineering.app.BlockListener.IBlockSubSceneFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			/// <summary>
			/// The grid is enabled using the listener's current transform, remedial rendering is
			/// turned back on, and then the frame transforms are updated.
			/// </summary>
			public virtual void execute(BlockListener.BlockSubScene subScene) {
				subScene.builder.enableGrid(this.listener.transform);
				subScene.canvas.enableRemedialRendering(true);
				subScene.updateFrameTransforms();
			}
			public UpdateGridFunction(BlockListener outer) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public partial class AdaptObjectFunction : com.fenvovio.jgl.UnaryFunction {
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockListener listener;
			/// <summary>
			/// Forces the selector to create an adapter for the argument. The result is always
			/// null, so only the side effect matters.
			/// </summary>
			public virtual object execute(object argument) {
				this.listener.selector.forceAdapter(argument);
				return null;
			}
			public AdaptObjectFunction(BlockListener outer) {
				this.listener = outer;
				if (outer == null) {
					ObjectImpl.getClass(outer);
				}
			}
		}
	}
}
