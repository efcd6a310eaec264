/*
 * Applies a color scheme to a block sub-scene's display frames, keeps their transforms in step
 * with the listener, places or clears point-hint billboards, and tears the sub-scene down. The
 * remaining classes are small helpers that each keep a back-reference to the object that created
 * them. There are predicates that return false for text adapters and are passed to the
 * mesh-release calls, and a factory for hatch frame adapters. Observers route cursor, profile and
 * model changes into the listener and its owner's status text, and a canvas function adds one
 * constraint hot-spot billboard per reference point. Two sub-scene functions either clear hints
 * and preview meshes or only repaint. The BlockSubScene frame fields are shared by all its
 * methods, and deactivate sets most of them to null, so the other sub-scene methods must not run
 * after it.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.constraint;
using com.renvonix.engineering;
using com.renvonix.executive;
using com.renvonix.client;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
   public abstract partial class BlockListener
      : PropertyAnnotationListener
      , com.renvonix.engineering.ui.ISketchListener
   {
      public partial class BlockSubScene
      {
        /// <summary>
        /// All color fields are read from the scheme first, and the frames are then set from those
        /// fields, so the assignments must stay above the setColor calls. The canvas is invalidated
        /// at the end so the next paint uses the new colors.
        /// </summary>
        public virtual void  setSchemeColors(ColorScheme colorScheme)
		{
			// The sketch node color comes from the scene builder for this scheme instead of a
			// direct scheme lookup like the other colors.
			SKETCH_NODE_COLOR = listener.getSceneBuilder().getSketchNodeColor(colorScheme);
			TRUE_HATCH_COLOR = colorScheme.getColor(ColorScheme.TRUE_HATCH_COLOR_INDEX);
			DIMENSION_COLOR = colorScheme.getColor(ColorScheme.DESIGN_DIMENSION_COLOR_INDEX);
			INFERENCE_COLOR = colorScheme.getColor(ColorScheme.INFERENCE_COLOR_INDEX);
			PRIMITIVE_COLOR = colorScheme.getColor(ColorScheme.PRIMITIVE_COLOR_INDEX);
			PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = colorScheme.getColor(ColorScheme.PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR_INDEX);
			PRIMITIVE_MAGNITUDE_DEFINED_COLOR = colorScheme.getColor(ColorScheme.PRIMITIVE_MAGNITUDE_DEFINED_COLOR_INDEX);
			PRIMITIVE_FULLY_DEFINED_COLOR = colorScheme.getColor(ColorScheme.PRIMITIVE_FULLY_DEFINED_COLOR_INDEX);
			PREVIEW_COLOR_LIGHT = colorScheme.getColor(ColorScheme.PREVIEW_COLOR_LIGHT_INDEX);
			PREVIEW_COLOR_DARK = colorScheme.getColor(ColorScheme.PREVIEW_COLOR_DARK_INDEX);
			PREVIEW_BLOCKSELECT_COLOR = colorScheme.getColor(ColorScheme.PREVIEW_BLOCKSELECT_COLOR_INDEX);
			ROLLOVER_COLOR = colorScheme.getColor(ColorScheme.ROLLOVER_COLOR_INDEX);
			HIGHLIGHT_COLOR = colorScheme.getColor(ColorScheme.HIGHLIGHT_COLOR_INDEX);
			INSTANCE_COLOR = colorScheme.getColor(ColorScheme.INSTANCE_COLOR_INDEX);
			CENTERLINE_COLOR = colorScheme.getColor(ColorScheme.CENTERLINE_COLOR_INDEX);

			// Each frame below gets the same pattern: z-buffer override on, color override on,
			// then its color.
			dimensionSetFrame.setZBufferOverride(true);
			dimensionSetFrame.setColorOverride(true);
			dimensionSetFrame.setColor(DIMENSION_COLOR);

			blockInstancesFrame.setZBufferOverride(true);
			blockInstancesFrame.setColorOverride(true);
			blockInstancesFrame.setColor(PRIMITIVE_COLOR);
			// The primitive pen width from listener is applied to blockInstancesFrame,
			// displayPrimitivesFrame and centerLineSetFrame.
			blockInstancesFrame.setPenWidth(listener.getPrimitivePenWidth());

			// displayPrimitivesFrame gets overrides and pen width but no color. Instead, four
			// frames get one color each, for default, magnitude-undefined, magnitude-defined and
			// fully defined primitives.
			displayPrimitivesFrame.setZBufferOverride(true);
			displayPrimitivesFrame.setColorOverride(true);
			displayPrimitivesFrame.setPenWidth(listener.getPrimitivePenWidth());
			defaultDisplayPrimitivesFrame.setColor(PRIMITIVE_COLOR);
			magnitudeNotDefinedPrimitivesFrame.setColor(PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR);
			magnitudeDefinedPrimitivesFrame.setColor(PRIMITIVE_MAGNITUDE_DEFINED_COLOR);
			fullyDefinedPrimitivesFrame.setColor(PRIMITIVE_FULLY_DEFINED_COLOR);

			centerLineSetFrame.setZBufferOverride(true);
			centerLineSetFrame.setColorOverride(true);
			centerLineSetFrame.setColor(PRIMITIVE_COLOR);
			centerLineSetFrame.setPenWidth(listener.getPrimitivePenWidth());

			// Guide primitives and point hints both use CENTERLINE_COLOR.
			guidePrimitiveSetFrame.setZBufferOverride(true);
			guidePrimitiveSetFrame.setColorOverride(true);
			guidePrimitiveSetFrame.setColor(CENTERLINE_COLOR);

			hotSpotFrame.setZBufferOverride(true);
			hotSpotFrame.setColorOverride(true);
			hotSpotFrame.setColor(SKETCH_NODE_COLOR);

			// Fully defined hot spots share the fully defined primitive color, so both kinds of
			// fully defined element look alike.
			fullyDefinedHotSpotFrame.setZBufferOverride(true);
			fullyDefinedHotSpotFrame.setColorOverride(true);
			fullyDefinedHotSpotFrame.setColor(PRIMITIVE_FULLY_DEFINED_COLOR);

			pointHintsFrame.setZBufferOverride(true);
			pointHintsFrame.setColorOverride(true);
			pointHintsFrame.setColor(CENTERLINE_COLOR);

			hatchSetFrame.setZBufferOverride(true);
			hatchSetFrame.setColorOverride(true);
			hatchSetFrame.setColor(TRUE_HATCH_COLOR);

			// Tagged fields, tagged field instances and annotations all take INSTANCE_COLOR.
			taggedFieldInstanceSetFrame.setZBufferOverride(true);
			taggedFieldInstanceSetFrame.setColorOverride(true);
			taggedFieldInstanceSetFrame.setColor(INSTANCE_COLOR);

			taggedFieldSetFrame.setZBufferOverride(true);
			taggedFieldSetFrame.setColorOverride(true);
			taggedFieldSetFrame.setColor(INSTANCE_COLOR);

			annotationSetFrame.setZBufferOverride(true);
			annotationSetFrame.setColorOverride(true);
			annotationSetFrame.setColor(INSTANCE_COLOR);

			selectionSetFrame.setZBufferOverride(true);
			selectionSetFrame.setColorOverride(true);
			selectionSetFrame.setColor(PRIMITIVE_COLOR);

			previewToolSetFrame.setZBufferOverride(true);
			previewToolSetFrame.setColorOverride(true);
			previewToolSetFrame.setColor(PRIMITIVE_COLOR);

			canvas.invalidate();
		}

        /// <summary>
        /// Keeps the listed frames on the same listener transform as the sub-scene root. Call this after
        /// listener.transform changes, otherwise these layers draw out of step with the model.
        /// </summary>
        public virtual void  updateFrameTransforms()
		{
			// The root and these four frames receive the same listener.transform in one pass; no
			// other frame transform is set here.
			subSceneRoot.setTransform(listener.transform);
			previewFrame.setTransform(listener.transform);
			hotSpotFrame.setTransform(listener.transform);
			fullyDefinedHotSpotFrame.setTransform(listener.transform);
			pointHintsFrame.setTransform(listener.transform);
		}

        /// <summary>
        /// Uses the normal node image size; pass true to the other overload for the medium size.
        /// </summary>
        public virtual void  updatePointHintsFrame(PointXYZ pointLocation)
		{
			updatePointHintsFrame(pointLocation, false);
		}

        /// <summary>
        /// A null location clears every point hint; any other location adds one billboard node
        /// image there. The medium flag picks the image size set returned by listener.
        /// </summary>
        public virtual void  updatePointHintsFrame(PointXYZ pointLocation, bool useMediumNodeSize)
		{
			if (pointLocation == null)
			{
				listener.removeAdaptedFrames(pointHintsFrame);
			}
			else
			{
				// The hint's source is a placeholder reference point that always reports the
				// origin. The hint's position therefore comes only from the translation set below.
				// Each non-null call adds another hint, so call with null first to show just one.
				IReferencePointUV rp = new AnonymousClassIReferencePointUV_1(this);
				FrameAdapter fa = canvas.newFrameForObject(rp);
				pointHintsFrame.addChild(fa);

				// Expected layout is (image id, (width, height)), all as java.lang.Integer. A
				// different shape makes the casts below throw InvalidCastException.
				Pair pair = listener.getSketchNodeImageIdInfo(useMediumNodeSize);
				int wID = ((java.lang.Integer)pair.first).intValue();
				Pair dimens = (Pair)pair.second;
				int imageWidth = ((java.lang.Integer)dimens.first).intValue();
				int imageHeight = ((java.lang.Integer)dimens.second).intValue();
				// Mesh id 0 is set before the billboard is built. The returned mesh is not kept,
				// so the hint is only reachable later through pointHintsFrame.
				fa.setDefaultMeshID(0);
				MeshAdapter mesh = fa.newPreloadedBillboardMesh
				(
					wID,
					imageWidth,
					imageHeight
				);

				// The translation to pointLocation places the billboard, and updateSource must
				// follow so the frame picks up the new transform and mesh.
				fa.setTransform(TransformXYZ.newTranslation(pointLocation));
				fa.updateSource();
			}
		}

        public virtual GeometryCanvas getSubSceneCanvas()
		{
			return canvas;
		}

        /// <summary>
        /// Tears down this sub-scene: adapted frames are removed through listener first, while the frame
        /// fields still point at them, and only then are the frames detached and cleared. Most
        /// frame fields are null afterwards, so setSchemeColors, updateFrameTransforms or
        /// updatePointHintsFrame called after this would throw a NullReferenceException.
        /// </summary>
        public virtual void  deactivate()
		{
			// The sub-scene is detached from the scene before any of its frames are emptied.
			detachFromScene();

			listener.removeAdaptedFrames(blockInstancesFrame);
			listener.removeAdaptedFrames(dimensionSetFrame);
			listener.removeAdaptedFrames(selectionSetFrame);
			// Preview tool meshes are released recursively. The predicate returns false for
			// TextFigureFrameAdapter objects and true for everything else.
			previewToolSetFrame.callRemoveAndReleaseMeshesOnAllChildrenRecursive
			(
				new AnonymousClassUnaryPredicate_2(this)
			);
			listener.removeAdaptedFrames(taggedFieldSetFrame);
			listener.removeAdaptedFrames(taggedFieldInstanceSetFrame);
			listener.removeAdaptedFrames(annotationSetFrame);
			listener.removeAdaptedFrames(centerLineSetFrame);
			listener.removeAdaptedFrames(defaultDisplayPrimitivesFrame);
			listener.removeAdaptedFrames(magnitudeNotDefinedPrimitivesFrame);
			listener.removeAdaptedFrames(magnitudeDefinedPrimitivesFrame);
			listener.removeAdaptedFrames(fullyDefinedPrimitivesFrame);
			// For guide primitives, the predicate returns false only for TextPrimitiveFrameAdapter
			// objects.
			listener.removeAdaptedFrames
			(
				guidePrimitiveSetFrame,

				new AnonymousClassUnaryPredicate_3(this)
			);
			listener.removeAdaptedFrames(hatchSetFrame);
			listener.removeAdaptedFrames(hotSpotFrame);
			listener.removeAdaptedFrames(fullyDefinedHotSpotFrame);
			listener.removeAdaptedFrames(pointHintsFrame);

			// Each frame is now removed from its parent and its field set to null. Because the
			// listener calls above still need these fields, the removal must come after them.
			blockInstancesFrame.remove();
			blockInstancesFrame = null;
			dimensionSetFrame.remove();
			dimensionSetFrame = null;
			selectionSetFrame.remove();
			selectionSetFrame = null;
			previewToolSetFrame.remove();
			previewToolSetFrame = null;
			guidePrimitiveSetFrame.remove();
			guidePrimitiveSetFrame = null;
			hatchSetFrame.remove();
			hatchSetFrame = null;
			hotSpotFrame.remove();
			hotSpotFrame = null;
			fullyDefinedHotSpotFrame.remove();
			fullyDefinedHotSpotFrame = null;
			pointHintsFrame.remove();
			pointHintsFrame = null;
			centerLineSetFrame.remove();
			centerLineSetFrame = null;
			defaultDisplayPrimitivesFrame.remove();
			defaultDisplayPrimitivesFrame = null;
			magnitudeNotDefinedPrimitivesFrame.remove();
			magnitudeNotDefinedPrimitivesFrame = null;
			magnitudeDefinedPrimitivesFrame.remove();
			magnitudeDefinedPrimitivesFrame = null;
			fullyDefinedPrimitivesFrame.remove();
			fullyDefinedPrimitivesFrame = null;
			// displayPrimitivesFrame and previewFrame are emptied of children and visuals but keep
			// their fields, so they stay non-null after deactivate.
			displayPrimitivesFrame.remove();
			displayPrimitivesFrame.removeAllChildren();
			displayPrimitivesFrame.removeAllVisuals();
			taggedFieldSetFrame.remove();
			taggedFieldSetFrame = null;
			taggedFieldInstanceSetFrame.remove();
			taggedFieldInstanceSetFrame = null;
			annotationSetFrame.remove();
			annotationSetFrame = null;
			previewFrame.remove();
			previewFrame.removeAllChildren();
			previewFrame.removeAllVisuals();

			// subSceneRoot is the only frame here that is checked for null before use.
			listener.removeDOFLegend();
			if (subSceneRoot != null)
			{
				subSceneRoot.remove();
			}
			// Four frame sponsors and one figure overlay sponsor are taken off the canvas.
			canvas.removeFrameSponsor(primitiveFrameSponsor);
			canvas.removeFrameSponsor(textPrimitiveFrameSponsor);
			canvas.removeFrameSponsor(instanceFrameSponsor);
			canvas.removeFigureOverlaySponsor(figureOverlaySponsor);
			canvas.removeFrameSponsor(constraintSymbolFrameSponsor);

			// A final invalidate makes the canvas repaint without this sub-scene's content.
			canvas.invalidate();
		}

        public class AnonymousClassIReferencePointUV_1 : IReferencePointUV
        {
          private void InitBlockInstance(BlockListener.BlockSubScene enclosingInstance)
          {
            this.enclosingInstance = enclosingInstance;
          }
          private BlockListener.BlockSubScene enclosingInstance;
          public BlockListener.BlockSubScene Enclosing_Instance
          {
            get
            {
              return enclosingInstance;
            }

          }
          public AnonymousClassIReferencePointUV_1(BlockListener.BlockSubScene enclosingInstance)
          {
            InitBlockInstance(enclosingInstance);
          }
          public virtual Sequence getDependentPoints()
          {
            return null;
          }
          public virtual double distance(IReferencePointUV point)
          {
            return 0;
          }
          public virtual double distance(PointUV point)
          {
            return 0.0;
          }
          public virtual PointUV getPoint()
          {
            return new PointUV(0.0, 0.0);
          }
          public virtual int getStatus()
          {
            return 0;
          }
          public virtual int getDOFStatus()
          {
            // Always reports UNDER_DEFINED, whatever the hint's location.
            return IReferenceFigureUV.UNDER_DEFINED;
          }
          public virtual bool isConstrained()
          {
            return false;
          }
          public virtual bool isEqual(IReferenceFigureUV other)
          {
            return false;
          }
          public virtual bool isFixed()
          {
            return false;
          }
        }

        /// <summary>
        /// Passed to the preview tool release in deactivate. It returns false for
        /// TextFigureFrameAdapter and true for any other argument, including null.
        /// </summary>
        public class AnonymousClassUnaryPredicate_2 : UnaryPredicate
        {
          private void InitBlockInstance(BlockListener.BlockSubScene enclosingInstance)
          {
            this.enclosingInstance = enclosingInstance;
          }
          private BlockListener.BlockSubScene enclosingInstance;
          public BlockListener.BlockSubScene Enclosing_Instance
          {
            get
            {
              return enclosingInstance;
            }

          }
          public AnonymousClassUnaryPredicate_2(BlockListener.BlockSubScene enclosingInstance)
          {
            InitBlockInstance(enclosingInstance);
          }
          public virtual bool execute(object argument)
          {
            bool pred;
            if (argument is TextFigureFrameAdapter)
              pred = false;
            else
              pred = true;

            return pred;
          }
        } //end class AnonymousClassUnaryPredicate_2

        /// <summary>
        /// Passed when removing guide primitives in deactivate. It returns false for
        /// TextPrimitiveFrameAdapter and true for any other argument.
        /// </summary>
        public class AnonymousClassUnaryPredicate_3 : UnaryPredicate
        {
          private void InitBlockInstance(BlockListener.BlockSubScene enclosingInstance)
          {
            this.enclosingInstance = enclosingInstance;
          }
          private BlockListener.BlockSubScene enclosingInstance;
          public BlockListener.BlockSubScene Enclosing_Instance
          {
            get
            {
              return enclosingInstance;
            }

          }
          public AnonymousClassUnaryPredicate_3(BlockListener.BlockSubScene enclosingInstance)
          {
            InitBlockInstance(enclosingInstance);
          }
          public virtual bool execute(object argument)
          {
            bool pred;
            if (argument is TextPrimitiveFrameAdapter)
              pred = false;
            else
              pred = true;


            return pred;
          }
        } // end class AnonymousClassUnaryPredicate_3
      }

		/// <summary>
		/// A FactorySponsor whose newInstance wraps each source object in a hatch adapter on the
		/// listener's active canvas, with no parent frame. The java.lang.Class argument is passed
		/// straight to the base constructor.
		/// </summary>
		public class AnonymousClassFactorySponsor : FactorySponsor
		{
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassFactorySponsor(BlockListener enclosingInstance, java.lang.Class dummy0):base(dummy0)
			{
				InitBlockInstance(enclosingInstance);
			}
			public override object newInstance(object source)
			{
				// The canvas is taken from getActiveCanvas at creation time, so adapters made
				// while another canvas is active belong to that canvas.
				return new AnonymousClassHatchFrameAdapter(this, enclosingInstance.getActiveCanvas(), source, null);
			}

        /// <summary>
        /// A hatch adapter that fixes its color once, when it is constructed, but reads the scale
        /// factor anew on each call. A later color scheme change therefore does not recolor
        /// adapters that already exist, while scale changes take effect right away.
        /// </summary>
        public class AnonymousClassHatchFrameAdapter : HatchFrameAdapter
        {
          private void InitBlockInstance(BlockListener.AnonymousClassFactorySponsor enclosingInstance)
          {
            this.enclosingInstance = enclosingInstance;
          }
          private BlockListener.AnonymousClassFactorySponsor enclosingInstance;
          public BlockListener.AnonymousClassFactorySponsor Enclosing_Instance
          {
            get
            {
              return enclosingInstance;
            }

          }
          public AnonymousClassHatchFrameAdapter(BlockListener.AnonymousClassFactorySponsor enclosingInstance, GeometryCanvas dummy0, Object dummy1, FrameAdapter dummy2)
            : base(dummy0, dummy1, dummy2)
          {
            InitBlockInstance(enclosingInstance);
            // The listener is reached in two steps, through the factory sponsor's own
            // back-reference, and its current scheme supplies the hatch color.
            this.hatchColor = Enclosing_Instance.enclosingInstance.getColorScheme().getColor(ColorScheme.TRUE_HATCH_COLOR_INDEX);
          }
          private int hatchColor;
          public override int getHatchColor()
          {
            return this.hatchColor;
          }
          public override double getScaleFactor()
          {
            // Queried on every call, so the value follows the scene builder's current scale.
            return Enclosing_Instance.enclosingInstance.getSceneBuilder().getSceneScaleFactor();
          }
        }//end class Anonymous HatchFrameAdapter
    }// AnonymousClassFactorySponsor

    /// <summary>
    /// Shows a PointUV location in the owner's status bar, formatted by updateLocationText. Other
    /// arguments, or a missing owner, are ignored.
    /// </summary>
    public class AnonymousClassPropertyChangeListener1 : java.util.Observer
    {
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassPropertyChangeListener1(BlockListener enclosingInstance)
			{
				InitBlockInstance(enclosingInstance);
			}
        /// <summary>
        /// For example, if an observable sends a PointUV while owner is set, its text goes to
        /// setStatusLocationText; a string argument does nothing.
        /// </summary>
        public virtual void  update(java.util.Observable sender, Object argument)
        {
            if (Enclosing_Instance.owner != null && argument is PointUV)
            {
                Enclosing_Instance.owner.setStatusLocationText(Enclosing_Instance.updateLocationText((PointUV)argument));
            }
        }
    } //end class AnonymousClassPropertyChangeListener1

    public class AnonymousClassObserver_2 : java.util.Observer
    {
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassObserver_2(BlockListener enclosingInstance)
			{
				InitBlockInstance(enclosingInstance);
			}
        /// <summary>
        /// Only reacts when a Profile sends a NameValuePair, and only when the pair's name is
        /// either the context's user profile key or the general options key. The whole pair is then
        /// handed to updateListener.
        /// </summary>
        public virtual void  update(java.util.Observable sender, Object argument)
        {
            if (sender is Profile && argument is NameValuePair)
            {
                NameValuePair nvp = (NameValuePair)argument;
                // Equals is called on the pair's name, so a pair with a null name throws here.
                if (nvp.getName().Equals(Enclosing_Instance.context.getUserProfileKey()) || nvp.getName().Equals(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY))
                {
                    Enclosing_Instance.updateListener(argument);
                }
            }
        }
    } //end class AnonymousClassObserver_2

		public class AnonymousClassObserver_3 : java.util.Observer
		{
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassObserver_3(BlockListener enclosingInstance)
			{
				InitBlockInstance(enclosingInstance);
			}
        /// <summary>
        /// Selection arguments are skipped entirely. For block events, the constraint symbol
        /// alerter is told first, then the listener updates. The DOF status text is computed last,
        /// so it reflects the state after updateListener.
        /// </summary>
        public virtual void  update(java.util.Observable sender, Object argument)
        {
            if (!(argument is Selection))
            {
                if (Enclosing_Instance.isBlockEvent(argument))
                {
                        Enclosing_Instance.constraintSymbolAlerter.noteChanges(argument);
                }
                Enclosing_Instance.updateListener(argument);
                // The DOF text is refreshed only when an owner exists and
                // shouldUpdateStatusDOFText accepts the argument.
                if (Enclosing_Instance.owner != null && Enclosing_Instance.shouldUpdateStatusDOFText(argument))
                {
                    Enclosing_Instance.owner.setStatusDOFText(Enclosing_Instance.getDOFText());
                }
            }
        }
    } // end class AnonymousClassObserver_3

    /// <summary>
    /// Adds a billboard hot spot for one reference point to a canvas, at most once per canvas. A
    /// later run finds the existing frame for rp and does nothing.
    /// </summary>
    public class AnonymousClassGeometryCanvasFunction1 : GeometryCanvasFunction
    {
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			/// <summary>
			/// The image id and size come in as constructor arguments and are kept in read-only
			/// fields, so every canvas this function runs on gets the same image.
			/// </summary>
			public AnonymousClassGeometryCanvasFunction1(BlockListener enclosingInstance, IReferencePointUV rp, int wID, int imageWidth, int imageHeight)
			{
				InitBlockInstance(enclosingInstance);
				this.rp = rp;
				this.wID = wID;
				this.imageWidth = imageWidth;
				this.imageHeight = imageHeight;
			}

			public readonly int wID;

			public readonly IReferencePointUV rp;

			public readonly int imageWidth;

			public readonly int imageHeight;
        public override void executeCanvas(GeometryCanvas canvas)
        {
            FrameAdapter fa = canvas.findFrameForObject(rp);
            if (fa == null)
            {
                fa = canvas.newFrameForObject(this.rp); //FrameAdapter
                // The new frame goes under the hotSpotFrame of the sub-scene that belongs to this
                // canvas.
                Enclosing_Instance.getSubSceneForCanvas(canvas).hotSpotFrame.addChild(fa);
                // The default mesh id is set before the billboard mesh is built, as in
                // updatePointHintsFrame, but with a different value.
                fa.setDefaultMeshID(536870912);
                MeshAdapter mesh = fa.newPreloadedBillboardMesh(wID, imageWidth, imageHeight);
                // The position is read from rp once, here. Moving rp later does not move an
                // existing hot spot, because the frame is found and reused without being updated.
                fa.setTransform(TransformXYZ.newTranslation(rp.getPoint().asXYZ()));
                fa.updateSource();
                // Each created mesh is collected in the listener's constraintHotSpots.
                Enclosing_Instance.constraintHotSpots.add(mesh);
            }
        }
    } // end class AnonymousClassGeometryCanvasFunction1

    public class AnonymousClassIBlockSubSceneFunction : IBlockSubSceneFunction
    {
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassIBlockSubSceneFunction(BlockListener enclosingInstance)
			{
				InitBlockInstance(enclosingInstance);
			}
        /// <summary>
        /// Clears point hints, then releases preview tool meshes except text figure adapters. If
        /// the preview frame has no children, no repaint is requested here.
        /// </summary>
        public virtual void execute(BlockListener.BlockSubScene subScene)
        {
            subScene.updatePointHintsFrame(null);

            FrameAdapter fa = subScene.previewToolSetFrame;
            // The child count check means a repaint is only forced when there was preview content
            // to release.
            if (fa.countChildren() != 0)
            {
                subScene.previewToolSetFrame.callRemoveAndReleaseMeshesOnAllChildrenRecursive
                (
                    new AnonymousClassUnaryPredicate_1(this)
                );

                subScene.canvas.invalidate();
                subScene.canvas.update(); //update through paint without invalidation
            }
        }
        /// <summary>
        /// Returns false for TextFigureFrameAdapter and true for any other argument, the same test
        /// as the sub-scene's own deactivate predicate.
        /// </summary>
        public class AnonymousClassUnaryPredicate_1 : UnaryPredicate
        {
          private void InitBlockInstance(BlockListener.AnonymousClassIBlockSubSceneFunction enclosingInstance)
          {
            this.enclosingInstance = enclosingInstance;
          }
          private BlockListener.AnonymousClassIBlockSubSceneFunction enclosingInstance;
          public BlockListener.AnonymousClassIBlockSubSceneFunction Enclosing_Instance
          {
            get
            {
              return enclosingInstance;
            }

          }
          public AnonymousClassUnaryPredicate_1(BlockListener.AnonymousClassIBlockSubSceneFunction enclosingInstance)
          {
            InitBlockInstance(enclosingInstance);
          }
          public virtual bool execute(object argument)
          {
            bool pred;
            if (argument is TextFigureFrameAdapter)
              pred = false;
            else
              pred = true;

            return pred;
          }
        } // end class AnonymousClassUnaryPredicate_1
       } // end class AnonymousClassIBlockSubSceneFunction

    public class AnonymousClassIBlockSubSceneFunction1 : IBlockSubSceneFunction
    {
			private void  InitBlockInstance(BlockListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BlockListener enclosingInstance;
			public BlockListener Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassIBlockSubSceneFunction1(BlockListener enclosingInstance)
			{
				InitBlockInstance(enclosingInstance);
			}
        /// <summary>
        /// Only requests a repaint of the sub-scene's canvas; no frames are changed.
        /// </summary>
        public virtual void execute(BlockListener.BlockSubScene subScene)
        {
            subScene.canvas.invalidate();
        }
    } //end class AnonymousClassIBlockSubSceneFunction1

    public partial class ClearSelectionPreviewFunction : IBlockSubSceneFunction
    {
			private BlockListener listener;
    } // end class ClearSelectionPreviewFunction
  }
}
