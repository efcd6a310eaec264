/*
 * Frame specializers that a DrawingSceneBuilder hands to frames so that each kind of drawing
 * object is set up and refreshed with the right settings. Each specializer is built with the
 * settings for one pass and keeps them in fields. The frame machinery then calls initialize for a
 * new frame and update for an existing one, passing the frame and its source object. Most
 * initialize methods set a mesh priority or owner and then run update, so first-time setup and
 * refresh share one code path. ConditionalViewSpecializer briefly overrides the builder's shared
 * recreateDimensionBitmaps flag while a frame updates. ViewDimensionLookup memoizes ViewDimension
 * wrappers in the builder's viewDimensionsMap.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.design;
using com.renvonix.drawing;
using System.Runtime.InteropServices;
using com.renvonix.engineering.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;

namespace com.renvonix.drawing.ui
{
	public sealed partial class DrawingSceneBuilder : SceneBuilder
	{
		/// <summary>
		/// Carries one refresh pass's settings to frames that implement IConditionalUpdate; the
		/// cast in update throws for any other frame type.
		/// </summary>
		public class ConditionalViewSpecializer : FrameSpecializer
		{
			private DrawingSceneBuilder sceneBuilder;
			/// <summary>
			/// Starting value for the view-changed flag; when true, every frame in the pass gets a
			/// view update.
			/// </summary>
			private bool updateAll;
			/// <summary>
			/// The object whose change started this pass, compared with each frame's source object.
			/// </summary>
			private Object changedObject;
			/// <summary>
			/// Value that sceneBuilder.recreateDimensionBitmaps is put back to after each frame's
			/// update.
			/// </summary>
			private bool forceFullUpdate;
			private bool forceViewUpdate;
			private int updateTaggedFieldInstances;
			private bool updateMeshData;
			private bool repositionDimension;
			private IBusyBodyContextObject busyBodyContextObject;

			public override void  update(FrameAdapter frame, Object object_Renamed)
			{
				// A frame belonging to a view that depends on the changed principal view always
				// gets a view update.
				bool showHighlight = updateAll;
				// Only a principal view has dependent views, so any other changed object leaves
				// showHighlight equal to updateAll.
				if (changedObject is IPrincipalView)
				{
					IPrincipalView view = (IPrincipalView) changedObject;
					if (view.getAllRecursiveDependentViews().contains(object_Renamed))
					{
						showHighlight = true;
					}
				}
				sceneBuilder.recreateDimensionBitmaps = this.forceFullUpdate || (object_Renamed.Equals(changedObject) && !sceneBuilder.context.isBatonHolder());
				DrawingSceneBuilder.IConditionalUpdate frameAdapter = (DrawingSceneBuilder.IConditionalUpdate) frame;
				// The frame gets a view update if forced or if showHighlight was set above.
				frameAdapter.updateState(forceViewUpdate || showHighlight, updateTaggedFieldInstances, updateMeshData, repositionDimension, busyBodyContextObject);
				// Restores the shared flag so the per-object override does not leak into later
				// frames.
				sceneBuilder.recreateDimensionBitmaps = this.forceFullUpdate;
			}
			
			/// <summary>
			/// A new frame always gets a full view update with no tagged-instance, mesh-data or
			/// reposition work.
			/// </summary>
			public override void  initialize(FrameAdapter frame, Object object_Renamed)
			{
				((DrawingSceneBuilder.IConditionalUpdate) frame).updateState(true, DrawingSceneBuilder.DO_NOT_UPDATE_TAG_INSTANCES, false, false, busyBodyContextObject);
			}
			
			public ConditionalViewSpecializer(DrawingSceneBuilder sceneBuilder, bool updateAll, Object changedObject, bool forceFullUpdate, bool forceViewUpdate, int updateTaggedFieldInstances, bool updateMeshData, bool repositionDimension, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
			{
				this.sceneBuilder = sceneBuilder;
				this.updateAll = updateAll;
				this.changedObject = changedObject;
				this.forceFullUpdate = forceFullUpdate;
				this.forceViewUpdate = forceViewUpdate;
				this.updateTaggedFieldInstances = updateTaggedFieldInstances;
				this.updateMeshData = updateMeshData;
				this.repositionDimension = repositionDimension;
				this.busyBodyContextObject = busyBodyContextObject;
			}
		}
		/// <summary>
		/// Supplies annotation line styles, with a colour override for callouts, and chooses
		/// between a full rebuild and a position-only refresh.
		/// </summary>
		public class AnnotationStyleSpecializer : StyledFrameSpecializer
		{
			private DrawingSceneBuilder sceneBuilder;
			/// <summary>
			/// When false, every callout gets the override colour; when true, only dissociated
			/// callouts do.
			/// </summary>
			private bool onlyDissociatedInRed;
			/// <summary>
			/// Selects a full source rebuild over a position-only refresh in update.
			/// </summary>
			private bool updateSize;

			public override LineStyle getLineStyle(Object object_Renamed)
			{
				Annotation ann = ((IAnnotationHolder) object_Renamed).getAnnotation();
				// The base style comes from the annotation's header properties, resolved against
				// the builder's layer manager.
				LineStyle ls = ann.getHeaderProperties().getLineStyle(sceneBuilder.getLayerManager());
				if ((ann is CalloutAnnotation))
				{
					// Example: with onlyDissociatedInRed true, an associated callout keeps its
					// layer colour and a dissociated one gets the fixed colour.
					if (!this.onlyDissociatedInRed || ((CalloutAnnotation) ann).isDissociated())
					{
						// Sets the colour on the style object just returned by
						// getHeaderProperties().getLineStyle.
						ls.setColor(unchecked((System.Int32) 0xffff0000));
					}
				}
				return ls;
			}
			
			public override void  initialize(FrameAdapter frame, Object object_Renamed)
			{
				// Text notes get their own mesh priority and all other annotations share one; the
				// priority is set before updateSource builds the meshes.
				frame.setDefaultMeshID(((((IAnnotationHolder) object_Renamed).getAnnotation() is TextNote)?TEXT_NOTE_MESH_PRIORITY:ANNOTATION_MESH_PRIORITY));
				frame.updateSource();
			}
			
			public override void  update(FrameAdapter frame, Object object_Renamed)
			{
				if (this.updateSize)
				{
					frame.updateSource();
				}
				else
				{
					((DecalAnnotationFrameAdapter) frame).updatePosition();
				}
			}
			
			public AnnotationStyleSpecializer(DrawingSceneBuilder sceneBuilder, bool onlyDissociatedInRed, bool updateSize)
			{
				this.sceneBuilder = sceneBuilder;
				this.onlyDissociatedInRed = onlyDissociatedInRed;
				this.updateSize = updateSize;
			}
		}
		/// <summary>
		/// Applies an owner, an arrowhead scale and display options to block-definition wrapper
		/// frames.
		/// </summary>
		public class BlockDefinitionSpecializer : FrameSpecializer
		{
			private DrawingSceneBuilder sceneBuilder;
			private IDraftingComponent owner;
			private double arrowHeadScale;
			private int displayTransparent;
			private bool displayBlockComponentOriginMarks;

			public override void  initialize(FrameAdapter frame, Object object_Renamed)
			{
				DrawingSceneBuilder.BlockDefinitionWrapper block = (DrawingSceneBuilder.BlockDefinitionWrapper) frame;
				// The owner is set only at initialize; later updates change just the scale and
				// display state.
				block.setOwner(this.owner);
				update(frame, object_Renamed);
			}
			
			public override void  update(FrameAdapter frame, Object object_Renamed)
			{
				DrawingSceneBuilder.BlockDefinitionWrapper block = (DrawingSceneBuilder.BlockDefinitionWrapper) frame;
				// The scale is set before updateState, so the state refresh sees the current
				// arrowhead scale.
				block.setArrowHeadScale(this.arrowHeadScale);
				block.updateState(this.displayTransparent, this.displayBlockComponentOriginMarks);
			}
			
			public BlockDefinitionSpecializer(DrawingSceneBuilder sceneBuilder, IDraftingComponent owner, double arrowHeadScale, int displayTransparent, bool displayBlockComponentOriginMarks)
			{
				this.sceneBuilder = sceneBuilder;
				this.owner = owner;
				this.arrowHeadScale = arrowHeadScale;
				this.displayTransparent = displayTransparent;
				this.displayBlockComponentOriginMarks = displayBlockComponentOriginMarks;
			}
		}
		/// <summary>
		/// Function object that maps a block dimension to its ViewDimension, creating each one at
		/// most once per builder.
		/// </summary>
		public class ViewDimensionLookup : com.fenvovio.jgl.UnaryFunction
		{
			private DrawingSceneBuilder sceneBuilder;
			private IDraftingComponent draftingComponent;

			virtual public Object execute(Object argument)
			{
				// A cached wrapper is reused, so repeated lookups of the same block dimension
				// return the same ViewDimension.
				DrawingSceneBuilder.ViewDimension viewDim = (DrawingSceneBuilder.ViewDimension) sceneBuilder.viewDimensionsMap.get(argument);
				if (viewDim == null)
				{
					// On a miss the argument must be an IBlockDimension; the new wrapper is stored
					// before it is returned, so the next call finds it.
					viewDim = new DrawingSceneBuilder.ViewDimension(sceneBuilder, (IBlockDimension) argument, draftingComponent);
					sceneBuilder.viewDimensionsMap.add(argument, viewDim);
				}
				return viewDim;
			}
			
			public ViewDimensionLookup(DrawingSceneBuilder sceneBuilder, IDraftingComponent draftingComponent)
			{
				this.sceneBuilder = sceneBuilder;
				this.draftingComponent = draftingComponent;
			}
			
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals")]
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override System.String ToString()
			{
				// Uses the vjsharp runtime's object string form.
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Styles and refreshes the frames of view dimensions, evaluating a dimension under the
		/// configuration of the view that shows it.
		/// </summary>
		public class ViewDimensionStyleSpecializer : StyledFrameSpecializer
		{
			private DrawingSceneBuilder sceneBuilder;
			/// <summary>
			/// Arrowhead scale pushed to each dimension frame on update.
			/// </summary>
			private double scaleFactor;
			/// <summary>
			/// Only an IDrawingView gets clippers and configuration handling in update; other
			/// components get the scale and rebuild only.
			/// </summary>
			private IDraftingComponent drawingView;

			public override LineStyle getLineStyle(Object object_Renamed)
			{
				// The line style is found by following ViewDimension to block dimension, to
				// DimensionUV, to its header properties.
				DrawingSceneBuilder.ViewDimension viewDimension = (DrawingSceneBuilder.ViewDimension) object_Renamed;
				IBlockDimension blockDimension = viewDimension.getBlockDimension();
				DimensionUV dim = blockDimension.getDimension();
				EntityHeaderProperties ehp = dim.getHeaderProperties();
				return ehp.getLineStyle(sceneBuilder.getLayerManager());
			}
			
			public override void  initialize(FrameAdapter frame, Object object_Renamed)
			{
				// The dimension mesh priority is set before update builds the meshes.
				frame.setDefaultMeshID(DIMENSION_MESH_PRIORITY);
				update(frame, object_Renamed);
			}
			
			public override void  update(FrameAdapter frame, Object object_Renamed)
			{
				((DecalDimensionFrameAdapter) frame).setArrowScaleFactor(this.scaleFactor);
				// Remains null unless the view has a design, which later turns off the restore
				// step.
				java.lang.Integer activeConfigID = null;
				java.lang.Integer configID = null;
				IDesign design = null;
				com.fenvovio.jgl.Sequence parameterModifications = null;
				//  set up clippers - only need for views
				if (((Object) this.drawingView is IDrawingView))
				{
					IDrawingView view = (IDrawingView) this.drawingView;
					((DecalDimensionFrameAdapter) frame).setClipperSet(view.getTransformedClipperSet());
					design = view.getDesign();
					if (design != null)
					{
						activeConfigID = design.getActiveConfiguration().getId();
						configID = new java.lang.Integer(view.getActiveConfigurationID());
						// A design configuration is switched only when the view shows a
						// configuration other than the active one.
						if (!activeConfigID.Equals(configID))
						{
							// Keeps the modifications returned by the switch so the original
							// parameters can be put back afterwards.
							parameterModifications = design.activateParametersForConfiguration(configID, null);
						}
					}
				}
				// The rebuild runs while the view's configuration is active. Example: with active
				// id 3 and view id 5, the parameters for 5 are activated, the frame is rebuilt,
				// and then 3 is restored.
				frame.updateSource();
				if (activeConfigID != null && !activeConfigID.Equals(configID))
				{
					((IDrawingView) this.drawingView).setHasCheckedLoadedDesigns(false);
					// Passes back the saved modifications to restore the configuration that was
					// active before this update.
					design.activateParametersForConfiguration(activeConfigID, parameterModifications);
				}
			}
			
			public ViewDimensionStyleSpecializer(DrawingSceneBuilder sceneBuilder, double scaleFactor, IDraftingComponent drawingView)
			{
				this.sceneBuilder = sceneBuilder;
				this.scaleFactor = scaleFactor;
				this.drawingView = drawingView;
			}
		}

	}
}
