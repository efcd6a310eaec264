/*
 * Builds and maintains the frame tree that draws a sketch on a canvas: its display and guide
 * primitives, dimensions, constraint hot spots, the coordinate-system glyph and read-only design
 * sketches. activate creates the root and set frames, registers the frame sponsors, applies scheme
 * colors and attaches the roots under the builder's scene and preview frames; deactivate detaches,
 * empties and removes them again and unregisters the same sponsors. Between the two, the update
 * methods hand sequences of source objects to updateFrameSet or updateStyledFrameSet together with
 * a nested specializer that sets up and refreshes each child frame. ComponentSpecializer fills the
 * shared hotspots set, which updateComponents then passes to updateConstraintHotSpots.
 */
using System;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.ui.directX;
using com.renvonix.engineering;
using com.renvonix.parametrics;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.ui;
using com.fenvovio.jgl;
using com.renvonix.engineering.ui;

namespace com.renvonix.design.app.sketchXYZ
{
	public partial class SketchXYZSubScene : com.renvonix.ui.directX.FrameBuilder
	{
		/// <summary>
		/// Supplies the context, the CCS-glyph switch, the arrow scale factor and the entity layer
		/// manager that the frames read.
		/// </summary>
		private com.renvonix.design.app.sketchXYZ.SketchXYZListener listener;
		internal com.renvonix.design.ui.DesignSceneBuilder builder;
		private TransformXYZ transform;
		private com.renvonix.engineering.LineManager lineManager;
		/// <summary>
		/// Frames of design sketches that updateDesignSketches took off their former parents.
		/// </summary>
		private com.fenvovio.jgl.Array hiddenSketchFrames;
		/// <summary>
		/// Frames registered through registerFrame (dimension frames, via
		/// DimensionStyledSpecializer); unregisterFrames clears and removes each of them during
		/// deactivate.
		/// </summary>
		private com.fenvovio.jgl.HashSet frameSet;
		/// <summary>
		/// Billboard meshes created by addConstraintHotSpot; getConstraintHotSpots hands out a copy
		/// and removeConstraintHotSpots empties it.
		/// </summary>
		private com.fenvovio.jgl.Array constraintHotSpots;
		/// <summary>
		/// Reference points collected by ComponentSpecializer.initialize; updateComponents turns
		/// them into hot-spot frames, and only removeConstraintHotSpots empties the set.
		/// </summary>
		private com.fenvovio.jgl.HashSet hotspots;
		/// <summary>
		/// Texture id and anchor shared by every billboard this class creates (hot spots and block
		/// points); the constructor fills all three from the builder, replacing the -1 initial
		/// values.
		/// </summary>
		private int sketchNodePreloadedTextureId;
		private int textureAnchorX;
		private int textureAnchorY;
		private com.renvonix.ui.directX.FrameAdapter subSceneRoot;
		internal com.renvonix.ui.directX.FrameAdapter previewFrame;
		private com.renvonix.ui.directX.FrameAdapter sketchRoot;
		private com.renvonix.ui.directX.FrameAdapter coordinateSetFrame;
		internal com.renvonix.ui.directX.FrameAdapter dimensionSetFrame;
		internal com.renvonix.ui.directX.FrameAdapter displayPrimitiveSetFrame;
		private com.renvonix.ui.directX.FrameAdapter centerLineSetFrame;
		private com.renvonix.ui.directX.FrameAdapter guidePrimitiveSetFrame;
		internal com.renvonix.ui.directX.FrameAdapter hotSpotFrame;
		internal com.renvonix.ui.directX.FrameAdapter selectionSetFrame;
		private com.renvonix.ui.directX.FrameAdapter designSketchFiguresSetFrame;
		private com.renvonix.ui.directX.FrameAdapter designSketchPointsSetFrame;
		internal com.renvonix.ui.directX.FrameAdapter guideLinesSetFrame;
		internal com.renvonix.ui.directX.FrameAdapter previewToolSetFrame;
		private com.renvonix.ui.directX.FrameAdapter ccsFrame;
		private DimensionPrimitiveFrameSponsor dimensionPrimitiveFrameSponsor;
		private IPrimitiveXYZFrameSponsor primitiveFrameSponsor;
		private HintLineFigureSponsor hintLineFigureSponsor;
		private com.renvonix.engineering.app.ConstraintSymbolFrameSponsor constraintSymbolFrameSponsor;
		private FactorySponsor referencePointXYZSponsor;
		private FactorySponsor blockPrimitiveSponsor;
		private FactorySponsor blockReferencePointSponsor;
		/// <summary>
		/// Colors read from the color scheme by setSchemeColors; dimensionColor is also the text
		/// color fallback for dimensions without header properties.
		/// </summary>
		private int hatchColor;
		private int dimensionColor;
		private int inferenceColor;
		private int primitiveColor;
		private int previewColorLight;
		private int previewColorDark;
		private int previewSelectColor;
		private int rolloverColor;
		private int instanceColor;
		private int centerlineColor;
		/// <summary>
		/// Only allocates collections and reads texture information; no frames exist until activate
		/// runs. The dimension sponsor is built here but registered with the canvas only in
		/// activate.
		/// </summary>
		public SketchXYZSubScene(com.renvonix.design.app.sketchXYZ.SketchXYZListener listener, com.renvonix.ui.directX.GeometryCanvas canvas, com.renvonix.design.ui.DesignSceneBuilder builder, TransformXYZ transform) : base(canvas)
		{
			dimensionPrimitiveFrameSponsor = new DimensionPrimitiveFrameSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ)));
			lineManager = new com.renvonix.engineering.LineManager();
			hiddenSketchFrames = new com.fenvovio.jgl.Array();
			frameSet = new com.fenvovio.jgl.HashSet();
			constraintHotSpots = new com.fenvovio.jgl.Array();
			hotspots = new com.fenvovio.jgl.HashSet();
			sketchNodePreloadedTextureId = -1;
			textureAnchorX = -1;
			textureAnchorY = -1;
			this.listener = listener;
			this.builder = builder;
			this.transform = transform;
			// The builder returns a pair whose first element is the boxed texture id and whose
			// second element is another pair holding the boxed anchor x and y.
			com.fenvovio.jgl.Pair p = builder.getSketchNodeImageIdInfo(false);
			this.sketchNodePreloadedTextureId = ((java.lang.Integer)p.first).intValue();
			com.fenvovio.jgl.Pair ap = (com.fenvovio.jgl.Pair)p.second;
			this.textureAnchorX = ((java.lang.Integer)ap.first).intValue();
			this.textureAnchorY = ((java.lang.Integer)ap.second).intValue();
		}

		/// <summary>
		/// Empties a frame by releasing the meshes of each child and removing it. The loop runs
		/// once per child counted at the start and always takes index 0, so it relies on each
		/// remove taking that child out of parentFrame and shifting the next one to the front. An
		/// empty frame leaves the loop untouched.
		/// </summary>
		public static void removeAdaptedFrames(com.renvonix.ui.directX.FrameAdapter parentFrame)
		{
			int unLength = parentFrame.countChildren();
            while(unLength > 0) 
            {
                unLength--;
				com.renvonix.ui.directX.FrameAdapter child = parentFrame.getChild(0);
				child.releaseAllMeshes();
                child.remove();
            }
		}

		/// <summary>
		/// Must run before setSchemeColors, the update methods or deactivate, because it creates
		/// every set frame those methods dereference.
		/// </summary>
		public virtual void activate()
		{
			// Marks the context's current design sketch as hidden in the builder; deactivate
			// resets this to null.
			builder.setHiddenSketch(listener.getContext().getCurrentDesignSketch());
			// subSceneRoot and previewFrame are the two roots; attachToScene hangs them under the
			// builder's scene and preview frames, and every other frame except hotSpotFrame and
			// ccsFrame sits below one of them.
			subSceneRoot = canvas.newFrameAdapter();
			previewFrame = canvas.newFrameAdapter();
			sketchRoot = subSceneRoot.newChild();
			previewFrame.setTransform(transform);
			sketchRoot.setTransform(transform);
			// coordinateSetFrame has to be assigned before updateCCS, which adds the glyph frame
			// under it.
			coordinateSetFrame = builder.getCoordinateSystemFrame();
			updateCCS();
			dimensionSetFrame = sketchRoot.newChild();
			displayPrimitiveSetFrame = sketchRoot.newChild();
			centerLineSetFrame = sketchRoot.newChild();
			guidePrimitiveSetFrame = sketchRoot.newChild();
			// Guide primitives draw with the line manager's pattern registered under the id
			// "CENTER".
			guidePrimitiveSetFrame.setLinePattern(lineManager.getPatternById("CENTER"));
			// The hot-spot frame lives in the canvas overlay set rather than under sketchRoot, so
			// it receives its own copy of the transform here and in updateFrameTransforms, and
			// detachFromScene must clear it separately.
			hotSpotFrame = builder.getCanvas().getOverlaySet().newChild();
			hotSpotFrame.setTransform(transform);
			selectionSetFrame = previewFrame.newChild();
			designSketchFiguresSetFrame = subSceneRoot.newChild();
			designSketchPointsSetFrame = subSceneRoot.newChild();
			guideLinesSetFrame = previewFrame.newChild();
			previewToolSetFrame = previewFrame.newChild();
			// Each sponsor registered below is paired with a removeFrameSponsor or
			// removeFigureOverlaySponsor call in deactivate; a sponsor added here without that
			// pairing would outlive the sub-scene.
			primitiveFrameSponsor = new IPrimitiveXYZFrameSponsor(canvas, listener, java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)), getPrimitivePenWidth());
			hintLineFigureSponsor = new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.HintLineFigureSponsor(this, canvas);
			constraintSymbolFrameSponsor = new com.renvonix.engineering.app.ConstraintSymbolFrameSponsor(canvas);
			canvas.registerVisualSponsor(primitiveFrameSponsor);
			canvas.registerVisualSponsor(dimensionPrimitiveFrameSponsor);
			canvas.registerFigureOverlaySponsor(hintLineFigureSponsor);
			canvas.registerVisualSponsor(constraintSymbolFrameSponsor);
			referencePointXYZSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)));
			blockPrimitiveSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)));
			blockReferencePointSponsor = canvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(com.renvonix.design.client.sketchXYZ.SketchBlockPoint)));
			// Colors are applied only after all set frames exist, since setSchemeColors configures
			// each of them.
			ColorScheme scheme = builder.getColorScheme();
			setSchemeColors(scheme);
			attachToScene();
		}

		/// <summary>
		/// Adds a billboard frame for a reference point unless the canvas already has a frame for
		/// that object, so repeated calls for the same point add nothing. The new frame is
		/// positioned by translating to the point, and its mesh is recorded in constraintHotSpots.
		/// </summary>
		public virtual void addConstraintHotSpot(com.renvonix.constraint.IReferencePointXYZ refPoint)
		{
			com.renvonix.ui.directX.FrameAdapter child = canvas.findFrameForObject(refPoint);
			if (child == null)
			{
				child = canvas.newFrameForObject(refPoint);
				hotSpotFrame.addChild(child);
				child.setDefaultMeshID(536870912);
				com.renvonix.ui.directX.MeshAdapter poi = child.newPreloadedBillboardMesh(sketchNodePreloadedTextureId, textureAnchorX, textureAnchorY);
				child.setTransform(com.renvonix.geometry.TransformXYZ.newTranslation(refPoint.getPoint()));
				child.updateSource();
				constraintHotSpots.add(poi);
			}
		}

		/// <summary>
		/// Called once from activate; detachFromScene reverses it.
		/// </summary>
		public virtual void attachToScene()
		{
			builder.getSceneFrame().addChild(subSceneRoot);
			builder.getPreviewFrame().addChild(previewFrame);
		}

		/// <summary>
		/// Removing the two roots does not reach hotSpotFrame, which sits in the overlay set, so
		/// its children are cleared here explicitly.
		/// </summary>
		public virtual void detachFromScene()
		{
			builder.getSceneFrame().removeChild(subSceneRoot);
			builder.getPreviewFrame().removeChild(previewFrame);
			hotSpotFrame.clearRecursive();
		}

		public virtual com.renvonix.design.client.sketchXYZ.SketchXYZContext getContext()
		{
			return listener.getContext();
		}

		/// <summary>
		/// Returns a MemberwiseClone of the list object rather than the field itself, so callers do
		/// not hold the instance that removeConstraintHotSpots clears.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getConstraintHotSpots()
		{
			return (com.fenvovio.jgl.Sequence) constraintHotSpots.MemberwiseClone();
		}

		public virtual int getDimensionColor()
		{
			return dimensionColor;
		}

		/// <summary>
		/// Fixed at 2; used for the primitive sponsor and for the pen width of the display and
		/// center-line set frames.
		/// </summary>
		public virtual int getPrimitivePenWidth()
		{
			return 2;
		}

		/// <summary>
		/// Null frames are ignored; the set holds each frame once however often it is registered.
		/// </summary>
		public virtual void registerFrame(com.renvonix.ui.directX.FrameAdapter frame)
		{
			if (frame != null)
			{
				frameSet.add(frame);
			}
		}

		/// <summary>
		/// Removes the hot-spot frames and forgets both the meshes and the collected reference
		/// points, so the next updateComponents starts with an empty hotspots set.
		/// </summary>
		public virtual void removeConstraintHotSpots()
		{
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(hotSpotFrame);
			constraintHotSpots.clear();
			hotspots.clear();
		}

		/// <summary>
		/// Turns on color override for most set frames so their children draw in one scheme color,
		/// and z-buffer override for all set frames except the two design-sketch frames.
		/// guideLinesSetFrame gets only the z-buffer override and keeps its children's own colors.
		/// The set frames are dereferenced without null checks, so this may only run between
		/// activate and deactivate.
		/// </summary>
		public virtual void setSchemeColors(ColorScheme colorScheme)
		{
			hatchColor = colorScheme.getColor(16);
			dimensionColor = colorScheme.getColor(5);
			inferenceColor = colorScheme.getColor(18);
			primitiveColor = colorScheme.getColor(19);
			previewColorLight = colorScheme.getColor(22);
			previewColorDark = colorScheme.getColor(23);
			previewSelectColor = colorScheme.getColor(24);
			rolloverColor = colorScheme.getColor(1);
			instanceColor = colorScheme.getColor(26);
			centerlineColor = colorScheme.getColor(27);
			int axisColor = colorScheme.getColor(2);
			// Dimensions use dimensionColor, primitives, center lines, selection and preview tools
			// use primitiveColor, guides use centerlineColor and hot spots use hatchColor.
			dimensionSetFrame.setZBufferOverride(true);
			dimensionSetFrame.setColorOverride(true);
			dimensionSetFrame.setColor(dimensionColor);
			displayPrimitiveSetFrame.setZBufferOverride(true);
			displayPrimitiveSetFrame.setColorOverride(true);
			displayPrimitiveSetFrame.setColor(primitiveColor);
			displayPrimitiveSetFrame.setPenWidth(getPrimitivePenWidth());
			centerLineSetFrame.setZBufferOverride(true);
			centerLineSetFrame.setColorOverride(true);
			centerLineSetFrame.setColor(primitiveColor);
			centerLineSetFrame.setPenWidth(getPrimitivePenWidth());
			guidePrimitiveSetFrame.setZBufferOverride(true);
			guidePrimitiveSetFrame.setColorOverride(true);
			guidePrimitiveSetFrame.setColor(centerlineColor);
			hotSpotFrame.setZBufferOverride(true);
			hotSpotFrame.setColorOverride(true);
			hotSpotFrame.setColor(hatchColor);
			selectionSetFrame.setZBufferOverride(true);
			selectionSetFrame.setColorOverride(true);
			selectionSetFrame.setColor(primitiveColor);
			guideLinesSetFrame.setZBufferOverride(true);
			previewToolSetFrame.setZBufferOverride(true);
			previewToolSetFrame.setColorOverride(true);
			previewToolSetFrame.setColor(primitiveColor);
			designSketchFiguresSetFrame.setColorOverride(true);
			designSketchFiguresSetFrame.setColor(colorScheme.getColor(33));
			designSketchPointsSetFrame.setColorOverride(true);
			designSketchPointsSetFrame.setColor(colorScheme.getColor(34));
			// The glyph frame exists only while listener.showCCSGlyph() was true at the last
			// updateCCS.
			if (ccsFrame != null)
			{
				ccsFrame.setColorOverride(true);
				ccsFrame.setColor(axisColor);
			}
			// Repaint so the new colors appear at once.
			canvas.invalidate();
		}

		/// <summary>
		/// Each registered frame is cleared recursively and removed from its parent.
		/// </summary>
		private void unregisterFrames()
		{
			com.fenvovio.jgl.HashSetIterator i = frameSet.begin();
			while (!i.atEnd())
			{
				com.renvonix.ui.directX.FrameAdapter child = (com.renvonix.ui.directX.FrameAdapter) i.get();
				child.clearRecursive();
				child.remove();
				i.advance();
			}
		}

		/// <summary>
		/// Creates the glyph frame under coordinateSetFrame on the first call that finds the glyph
		/// enabled and only refreshes it on later calls; when the glyph is disabled, any existing
		/// frame is cleared, removed and dropped, so the next enable builds a new one.
		/// </summary>
		public virtual void updateCCS()
		{
			if (!listener.showCCSGlyph())
			{
				if (ccsFrame != null)
				{
					ccsFrame.clearRecursive();
					ccsFrame.remove();
					ccsFrame = null;
				}
			}
			else
			{
				if (ccsFrame == null)
				{
					ccsFrame = canvas.newFrameForObject(listener.getContext().getCCS());
					coordinateSetFrame.addChild(ccsFrame);
				}
				ccsFrame.updateSource();
			}
		}

		/// <summary>
		/// Refreshes the display primitives, then the guide primitives, through the private
		/// overload; each of the two calls also refreshes the hot spots, so those are rebuilt once
		/// after the display pass and again after the guide pass.
		/// </summary>
		public virtual void updateComponents(com.fenvovio.jgl.Sequence displayPrimitives, com.fenvovio.jgl.Sequence guidePrimitives)
		{
			SketchXYZSubScene scen = this;
			// The display set passes 67108864 * 2 = 134217728 to ComponentSpecializer, which uses
			// it as the default mesh id.
			scen.updateComponents(canvas, displayPrimitives, displayPrimitiveSetFrame, 67108864 * 2);
			// Only guides whose getSource() is null are shown; a guide with a source is left out
			// of guidePrimitiveSetFrame.
			com.fenvovio.jgl.Sequence showableGuides = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = guidePrimitives.start();
			while (iter.hasMoreElements())
			{
				IFigurePrimitiveXYZ prim = (IFigurePrimitiveXYZ) iter.nextElement();
				if (prim.getSource() == null)
				{
					showableGuides.add(prim);
				}
			}
			// Guides pass 16777216 as their default mesh id.
			scen.updateComponents(canvas, showableGuides, guidePrimitiveSetFrame, 16777216);
		}

		/// <summary>
		/// The specializer is told to reinitialize only when the container is empty; for a
		/// non-empty container mustReInitialize answers false for every point.
		/// </summary>
		public virtual void updateConstraintHotSpots(com.fenvovio.jgl.Container referencePoints)
		{
			bool mustReInitialize = referencePoints.isEmpty();
			updateFrameSet(referencePoints, hotSpotFrame, false, new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.ConstraintHotSpotSpecializer(this, mustReInitialize));
		}

		/// <summary>
		/// The styled overload lets DimensionStyledSpecializer supply each dimension's line style;
		/// arrowHeadScale is not passed on here, and DecalDimensionXYZFrameAdapter reads the scale
		/// from the listener instead.
		/// </summary>
		public virtual void updateDimensions(com.fenvovio.jgl.Sequence dimensions, double arrowHeadScale)
		{
			updateStyledFrameSet(dimensions, dimensionSetFrame, new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.DimensionStyledSpecializer(this));
		}

		/// <summary>
		/// The canvas argument is not used. Hot spots are updated after the frame set because
		/// ComponentSpecializer.initialize adds reference points to hotspots during updateFrameSet.
		/// </summary>
		private void updateComponents(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence components, com.renvonix.ui.directX.FrameAdapter parentFrame, int priority)
		{
			updateFrameSet(components, parentFrame, true, new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.ComponentSpecializer(this, priority));
			updateConstraintHotSpots(hotspots);
		}

		/// <summary>
		/// Rebuilds both design-sketch set frames from scratch on every call: one child frame for
		/// each sketch's block primitives and one for its reference points.
		/// </summary>
		public virtual void updateDesignSketches(com.fenvovio.jgl.Sequence designSketches)
		{
			SketchXYZSubScene scen = this;
			designSketchFiguresSetFrame.clearRecursive();
			designSketchPointsSetFrame.clearRecursive();
			// Both frames take the context's transform, not the sub-scene transform used by
			// sketchRoot.
			designSketchFiguresSetFrame.setTransform(listener.getContext().getTransform());
			designSketchPointsSetFrame.setTransform(listener.getContext().getTransform());
			com.fenvovio.jgl.ForwardIterator iter = designSketches.start();
			while (iter.hasMoreElements())
			{
				IDesignSketch designSketch = (IDesignSketch) iter.nextElement();
				// A frame the canvas already holds for this sketch is detached from its parent and
				// kept in hiddenSketchFrames.
				com.renvonix.ui.directX.FrameAdapter frame = canvas.findFrameForObject(designSketch);
				if (frame != null)
				{
					hiddenSketchFrames.add(frame);
					com.renvonix.ui.directX.FrameAdapter parent = frame.getParent();
					if (parent != null)
					{
						parent.removeChild(frame);
					}
				}
				com.renvonix.ui.directX.FrameAdapter displayFrame = designSketchFiguresSetFrame.newChild();
				com.renvonix.ui.directX.FrameAdapter referencePointsFrame = designSketchPointsSetFrame.newChild();
				// The primitives pass collects UV reference points into this list and the
				// reference-points pass reads it, so the two calls must stay in this order.
				com.fenvovio.jgl.Sequence referencePoints = new com.fenvovio.jgl.SList();
				scen.updateSketchPrimitives(designSketch, referencePoints, displayFrame);
				scen.updateSketchReferencePoints(designSketch, referencePoints, referencePointsFrame);
			}
		}

		/// <summary>
		/// Re-applies the stored transform to the three frames that received it in activate;
		/// children inherit it from these frames.
		/// </summary>
		public virtual void updateFrameTransforms()
		{
			sketchRoot.setTransform(transform);
			previewFrame.setTransform(transform);
			hotSpotFrame.setTransform(transform);
		}

		/// <summary>
		/// Reverses activate: detaches first, empties every set frame (releasing their meshes),
		/// removes and nulls the set frames, tears down the roots and the glyph frame, unregisters
		/// all seven sponsors and clears the hidden sketch. After this, activate must run again
		/// before any update method or setSchemeColors.
		/// </summary>
		public virtual void deactivate()
		{
			SketchXYZSubScene scen = this;
			detachFromScene();
			// Dimension frames are registered in frameSet and are cleared and removed here before
			// the set frames are emptied.
			scen.unregisterFrames();
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(dimensionSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(selectionSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(previewToolSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(guideLinesSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(centerLineSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(displayPrimitiveSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(guidePrimitiveSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(hotSpotFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(designSketchFiguresSetFrame);
			com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.removeAdaptedFrames(designSketchPointsSetFrame);
			// Nulling the set frames means later use without a new activate fails on a null
			// reference.
			designSketchFiguresSetFrame.remove();
			designSketchFiguresSetFrame = null;
			designSketchPointsSetFrame.remove();
			designSketchPointsSetFrame = null;
			dimensionSetFrame.remove();
			dimensionSetFrame = null;
			selectionSetFrame.remove();
			selectionSetFrame = null;
			guideLinesSetFrame.remove();
			guideLinesSetFrame = null;
			previewToolSetFrame.remove();
			previewToolSetFrame = null;
			guidePrimitiveSetFrame.remove();
			guidePrimitiveSetFrame = null;
			hotSpotFrame.remove();
			hotSpotFrame = null;
			centerLineSetFrame.remove();
			centerLineSetFrame = null;
			displayPrimitiveSetFrame.remove();
			displayPrimitiveSetFrame = null;
			previewFrame.remove();
			previewFrame.removeAllChildren();
			previewFrame.removeAllVisuals();
			sketchRoot.remove();
			sketchRoot.removeAllChildren();
			sketchRoot.removeAllVisuals();
			if (ccsFrame != null)
			{
				ccsFrame.removeAllChildren();
				ccsFrame.remove();
				ccsFrame = null;
			}
			// Removes subSceneRoot from its parent; detachFromScene has already taken it out of
			// the builder's scene frame.
			if (subSceneRoot != null)
			{
				subSceneRoot.remove();
			}
			// Every sponsor added or registered in activate is removed here, including the three
			// class sponsors from addFrameSponsorForClass.
			canvas.removeFrameSponsor(primitiveFrameSponsor);
			canvas.removeFrameSponsor(dimensionPrimitiveFrameSponsor);
			canvas.removeFigureOverlaySponsor(hintLineFigureSponsor);
			canvas.removeFrameSponsor(constraintSymbolFrameSponsor);
			canvas.removeFrameSponsor(referencePointXYZSponsor);
			canvas.removeFrameSponsor(blockPrimitiveSponsor);
			canvas.removeFrameSponsor(blockReferencePointSponsor);
			builder.setHiddenSketch((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)null);
			canvas.invalidate();
		}

		/// <summary>
		/// Wraps each display primitive of the sketch's block definition in a SketchBlockPrimitive
		/// that pairs it with the sketch, and appends its IReferencePointUV reference figures to
		/// the caller's list; other figure types are skipped.
		/// </summary>
		private void updateSketchPrimitives(IDesignSketch designSketch, com.fenvovio.jgl.Sequence referencePoints, com.renvonix.ui.directX.FrameAdapter parent)
		{
			SketchXYZSubScene det = this;
			com.fenvovio.jgl.Sequence displayPrims = designSketch.getBlockDefinition().getDisplayPrimitives();
			com.fenvovio.jgl.Sequence adapters = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = displayPrims.start();
			while (iter.hasMoreElements())
			{
				com.renvonix.engineering.IBlockPrimitive prim = (com.renvonix.engineering.IBlockPrimitive) iter.nextElement();
				adapters.add(new com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive(designSketch, prim));
				com.fenvovio.jgl.Sequence referenceFigures = prim.getReferenceFigures();
				// A primitive without reference figures contributes no points.
				if (referenceFigures != null)
				{
					com.fenvovio.jgl.ForwardIterator iter2 = referenceFigures.start();
					while (iter2.hasMoreElements())
					{
						object referenceFigure = iter2.nextElement();
						if (referenceFigure is IReferencePointUV)
						{
							referencePoints.add(referenceFigure);
						}
					}
				}
			}
			// The three-argument overload is used here, unlike the component updates.
			det.updateFrameSet(adapters, parent, new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.BlockPrimitiveSpecializer(det));
		}

		/// <summary>
		/// Pairs each collected UV point with its sketch so BlockPointSpecializer can map it
		/// through the sketch plane.
		/// </summary>
		private void updateSketchReferencePoints(IDesignSketch sketch, com.fenvovio.jgl.Sequence referencePoints, com.renvonix.ui.directX.FrameAdapter parent)
		{
			SketchXYZSubScene det = this;
			com.fenvovio.jgl.Sequence adapters = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = referencePoints.start();
			while (iter.hasMoreElements())
			{
				adapters.add(new com.renvonix.design.client.sketchXYZ.SketchBlockPoint(sketch, (IReferencePointUV) iter.nextElement()));
			}
			det.updateFrameSet(adapters, parent, new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.BlockPointSpecializer(det));
		}

		public partial class DecalDimensionXYZFrameAdapter : com.renvonix.ui.directX.FrameAdapter
		{
			/// <summary>
			/// Outer frame for one dimension primitive: it sits in the dimension's plane, and an
			/// inner DecalDimensionPrimitiveFrameAdapter, given this frame as parent, draws the
			/// dimension itself.
			/// </summary>
			private SketchXYZSubScene subScene;
			private com.renvonix.engineering.IDimensionXYZ dimension;
			/// <summary>The inner frame that draws the dimension in its plane.</summary>
			private com.renvonix.ui.directX.FrameAdapter dimensionFrame;

			/// <summary>
			/// Created by DimensionPrimitiveFrameSponsor for each IDimensionPrimitiveXYZ source on
			/// the canvas.
			/// </summary>
			public DecalDimensionXYZFrameAdapter(com.renvonix.design.app.sketchXYZ.SketchXYZSubScene subScene, com.renvonix.ui.directX.GeometryCanvas canvas, IDimensionPrimitiveXYZ source) : base(canvas, source, null)
			{
				this.subScene = subScene;
				dimension = source.getDimensionXYZ();
				setDefaultMeshID(67108864);
				dimensionFrame = new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.DecalDimensionPrimitiveFrameAdapter(subScene, canvas, source, this);
				dimensionFrame.setDefaultMeshID(67108864);
				// Runs only after dimensionFrame is assigned, because the override of updateSource
				// dereferences it.
				updateSource();
			}

			public virtual void setArrowScaleFactor(double arrowHeadScale)
			{
				// The inner frame is a DecalDimensionPrimitiveFrameAdapter, which derives from
				// DecalDimensionFrameAdapter, so this check passes for frames built by the
				// constructor.
				if (dimensionFrame is com.renvonix.engineering.ui.DecalDimensionFrameAdapter)
				{
					((com.renvonix.engineering.ui.DecalDimensionFrameAdapter) dimensionFrame).setArrowScaleFactor(arrowHeadScale);
				}
			}

			/// <summary>
			/// Order matters: the plane transform is set first, the base refresh follows, then the
			/// listener's current arrow scale is pushed to the inner frame before the inner frame
			/// refreshes itself.
			/// </summary>
			public override void updateSource()
			{
				setTransform(dimension.getPlane().asTransform());
				base.updateSource();
				setArrowScaleFactor(subScene.listener.getArrowScaleFactor());
				dimensionFrame.updateSource();
			}
		}

		/// <summary>
		/// Sponsor for LineXYZ sources that yields overlay adapters; each one draws its line in
		/// gray and never reports a hit.
		/// </summary>
		private class HintLineFigureSponsor : com.renvonix.utils.FactorySponsor
		{
			private SketchXYZSubScene subScene;
			private com.renvonix.ui.directX.GeometryCanvas canvas;

			public HintLineFigureSponsor(com.renvonix.design.app.sketchXYZ.SketchXYZSubScene subScene, com.renvonix.ui.directX.GeometryCanvas canvas) : base(java.lang.Class.FromType(typeof(com.renvonix.geometry.LineXYZ)))
			{
				this.subScene = subScene;
				this.canvas = canvas;
			}

			public override object newInstance(object source)
			{
				return new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.HintLineFigureSponsor.HintLineOverlayAdapter(this, canvas, source, false);
			}

			/// <summary>
			/// Overlay adapter that only draws: it exposes no UV figure and never reports a hit.
			/// </summary>
			public class HintLineOverlayAdapter : com.renvonix.ui.directX.FigureOverlayAdapter
			{
				private SketchXYZSubScene.HintLineFigureSponsor sponsor;

				public override FigureUV getFigure()
				{
					return null;
				}

				/// <summary>
				/// Answers false for every point and priority, so hint lines never take part in hit
				/// testing.
				/// </summary>
				public override bool isHit(int x, int y, int priority)
				{
					return false;
				}

				/// <summary>
				/// Draws the source figure off screen in gray; a null source draws nothing.
				/// </summary>
				public override void render()
				{
					FigureXYZ figure = (FigureXYZ) getSource();
					if (figure != null)
					{
						getCanvas().drawOffscreenFigure(figure, com.ms.wfc.ui.Color.@GRAY.getValue(), 2, 1, false);
					}
				}

				public HintLineOverlayAdapter(SketchXYZSubScene.HintLineFigureSponsor outer_HintLineFigureSponsor, com.renvonix.ui.directX.GeometryCanvas canvas, object source, bool flag) : base(canvas, source, flag)
				{
					sponsor = outer_HintLineFigureSponsor;
				}
			}
		}

		/// <summary>
		/// Creates a DecalDimensionXYZFrameAdapter for each dimension primitive source.
		/// </summary>
		public class DimensionPrimitiveFrameSponsor : com.renvonix.utils.FactorySponsor
		{
			private SketchXYZSubScene subScene;

			public override object newInstance(object source)
			{
				return new com.renvonix.design.app.sketchXYZ.SketchXYZSubScene.DecalDimensionXYZFrameAdapter(subScene, subScene.getCanvas(), (IDimensionPrimitiveXYZ) source);
			}

			public DimensionPrimitiveFrameSponsor(SketchXYZSubScene outer_SketchXYZSubScene, java.lang.Class sponsoredClass) : base(sponsoredClass)
			{
				subScene = outer_SketchXYZSubScene;
			}
		}

		/// <summary>
		/// Specializer for the hot-spot frames: each frame gets a billboard at its reference point.
		/// </summary>
		public class ConstraintHotSpotSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			private SketchXYZSubScene subScene;
			private bool reinitialize;

			/// <summary>
			/// Uses the same texture id and anchor as the outer class, then positions the frame
			/// through update.
			/// </summary>
			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				frame.setDefaultMeshID(536870912);
				frame.newPreloadedBillboardMesh(subScene.sketchNodePreloadedTextureId, subScene.textureAnchorX, subScene.textureAnchorY);
				update(frame, @object);
			}

			/// <summary>
			/// Answers the flag fixed at construction, the same for every object.
			/// </summary>
			public override bool mustReInitialize(object @object)
			{
				return reinitialize;
			}

			/// <summary>
			/// Moves the frame by a translation to the reference point's current position and
			/// refreshes it.
			/// </summary>
			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				com.renvonix.geometry.PointXYZ refPt = ((IReferencePointXYZ) @object).getPoint();
				frame.setTransform(TransformXYZ.newTranslation(refPt));
				frame.updateSource();
			}

			public ConstraintHotSpotSpecializer(SketchXYZSubScene outer_SketchXYZSubScene, bool c)
			{
				subScene = outer_SketchXYZSubScene;
				reinitialize = c;
			}
		}

		/// <summary>
		/// Specializer for dimension frames; the line style comes from each dimension's header
		/// properties, resolved against the listener's entity layer manager.
		/// </summary>
		public class DimensionStyledSpecializer : com.renvonix.ui.directX.StyledFrameSpecializer
		{
			private SketchXYZSubScene subScene;

			public override LineStyle getLineStyle(object @object)
			{
				IDimensionPrimitiveXYZ prim = (IDimensionPrimitiveXYZ) @object;
				return prim.getDimension().getHeaderProperties().getLineStyle(subScene.listener.getEntityLayerManager());
			}

			/// <summary>
			/// Registering the frame lets deactivate clear and remove it through unregisterFrames.
			/// </summary>
			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				subScene.registerFrame(frame);
				update(frame, @object);
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				frame.updateSource();
			}

			public DimensionStyledSpecializer(SketchXYZSubScene outer_SketchXYZSubScene)
			{
				subScene = outer_SketchXYZSubScene;
			}
		}

		/// <summary>
		/// Specializer for display and guide primitives; meshId is the priority passed to the
		/// private updateComponents.
		/// </summary>
		public class ComponentSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			private SketchXYZSubScene subScene;
			private int meshId;

			/// <summary>
			/// Besides setting the mesh id, gathers hot-spot reference points from figure
			/// primitives into the outer hotspots set.
			/// </summary>
			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				frame.setDefaultMeshID(meshId);
				frame.updateSource();
				if (@object is IFigurePrimitiveXYZ)
				{
					IFigurePrimitiveXYZ figurePrim = (IFigurePrimitiveXYZ) @object;
					// Only primitives that are not driven, or whose figure is a NodeXYZ,
					// contribute reference points.
					if (!figurePrim.isDriven() || figurePrim.getFigure() is NodeXYZ)
					{
						com.fenvovio.jgl.Sequence referenceFigures = figurePrim.getReferenceFigures();
						com.fenvovio.jgl.ForwardIterator iter = referenceFigures.start();
						while (iter.hasMoreElements())
						{
							object referenceFigure = iter.nextElement();
							if (referenceFigure is IReferencePointXYZ)
							{
								// hotspots is a set, so a point reached again adds nothing new.
								subScene.hotspots.add(referenceFigure);
							}
						}
					}
				}
			}

			/// <summary>
			/// Answers true for every object.
			/// </summary>
			public override bool mustReInitialize(object @object)
			{
				return true;
			}

			public ComponentSpecializer(SketchXYZSubScene outer_SketchXYZSubScene, int c)
			{
				subScene = outer_SketchXYZSubScene;
				meshId = c;
			}
		}

		/// <summary>
		/// Specializer for block primitives of design sketches: each frame gets a wire mesh of the
		/// primitive's UV figure, placed in the sketch plane.
		/// </summary>
		public class BlockPrimitiveSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			private SketchXYZSubScene subScene;

			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Default mesh id 536870912 / 16 = 33554432.
				frame.setDefaultMeshID(536870912 / 16);
				update(frame, @object);
			}

			public override bool mustReInitialize(object @object)
			{
				return false;
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Old meshes are released first so that each update leaves at most one wire mesh
				// on the frame.
				frame.releaseAllMeshes();
				com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive bp = (com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) @object;
				com.renvonix.engineering.IBlockPrimitive part = bp.primitive;
				FigureUV figureUV = part.getFigure();
				// A primitive without a figure gets no mesh, but its transform is still set.
				if (figureUV != null)
				{
					frame.newWireMesh(figureUV);
				}
				com.renvonix.geometry.PlaneXYZ plane = bp.sketch.getPlane();
				// The concatenation holds only the plane transform.
				frame.setTransform(TransformXYZ.newConcatenation(new TransformXYZ[]{plane.asTransform()}));
			}

			public BlockPrimitiveSpecializer(SketchXYZSubScene outer_SketchXYZSubScene)
			{
				subScene = outer_SketchXYZSubScene;
			}
		}

		/// <summary>
		/// Specializer for block reference points: each frame is a billboard at the point mapped
		/// from sketch UV into XYZ.
		/// </summary>
		public class BlockPointSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			private SketchXYZSubScene subScene;

			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Default mesh id 536870912 / 2 = 268435456; the billboard uses the outer class's
				// texture and anchor.
				frame.setDefaultMeshID(536870912 / 2);
				frame.newPreloadedBillboardMesh(subScene.sketchNodePreloadedTextureId, subScene.textureAnchorX, subScene.textureAnchorY);
				update(frame, @object);
			}

			public override bool mustReInitialize(object @object)
			{
				return false;
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				com.renvonix.design.client.sketchXYZ.SketchBlockPoint spt = (com.renvonix.design.client.sketchXYZ.SketchBlockPoint) @object;
				PointUV point2d = spt.blockPoint.getPoint();
				// The UV point goes through the sketch plane's mapUVtoXYZ and becomes a
				// translation.
				frame.setTransform(TransformXYZ.newTranslation(spt.sketch.getPlane().mapUVtoXYZ(point2d)));
				frame.updateSource();
			}

			public BlockPointSpecializer(SketchXYZSubScene outer_SketchXYZSubScene)
			{
				subScene = outer_SketchXYZSubScene;
			}
		}

		/// <summary>
		/// Inner dimension frame: it supplies the dimension, a fixed text scale of 1.0 and a text
		/// color, and tags the dimension with a "name=value" parameter string when equations are
		/// shown.
		/// </summary>
		private class DecalDimensionPrimitiveFrameAdapter : com.renvonix.engineering.ui.DecalDimensionFrameAdapter
		{
			private SketchXYZSubScene subScene;
			/// <summary>The source's dimension, fetched once by getDimension.</summary>
			private DimensionUV dimension;

			public DecalDimensionPrimitiveFrameAdapter(com.renvonix.design.app.sketchXYZ.SketchXYZSubScene subScene, com.renvonix.ui.directX.GeometryCanvas canvas, object source, com.renvonix.ui.directX.FrameAdapter parent) : base(canvas, source, parent)
			{
				this.subScene = subScene;
			}

			public override double getDimensionTextScaleFactor()
			{
				return 1.0;
			}

			/// <summary>
			/// Fetches the dimension from the source on the first call only and caches it; the
			/// field is assigned before getParameterString runs because that method reads it.
			/// </summary>
			public override DimensionUV getDimension()
			{
				SketchXYZSubScene.DecalDimensionPrimitiveFrameAdapter det = this;
				if (dimension == null)
				{
					IDimensionPrimitiveXYZ primitive = (IDimensionPrimitiveXYZ) getSource();
					dimension = primitive.getDimension();
					dimension.setParameterString(det.getParameterString());
				}
				return dimension;
			}

			/// <summary>
			/// Uses the color of the header properties' line style from the context's layer
			/// manager, or the sub-scene's scheme dimension color when the dimension has no header
			/// properties.
			/// </summary>
			public override int getDimensionTextColor()
			{
				EntityHeaderProperties props = getDimension().getHeaderProperties();
				int result_14;
				if (props != null)
				{
					result_14 = props.getLineStyle(subScene.getContext().getLayerManager()).getColor();
				}
				else
				{
					result_14 = subScene.getDimensionColor();
				}
				return result_14;
			}

			/// <summary>
			/// Recomputes the parameter string on every refresh, so a change to the show-equations
			/// option or the parameter shows on the next update.
			/// </summary>
			public override void updateSource()
			{
				SketchXYZSubScene.DecalDimensionPrimitiveFrameAdapter det = this;
				dimension = getDimension();
				dimension.setParameterString(det.getParameterString());
				setForDrawings(false);
				base.updateSource();
			}

			/// <summary>
			/// Returns null when equations are off or the primitive has no parameter. Otherwise the
			/// value is the displayable equation when the parameter has one, falling back to the
			/// user expression if that yields null or throws, and the measurement's display string
			/// if both are null. For example, a parameter named d1 with no equation and display
			/// string "25 mm" gives "d1=25 mm".
			/// </summary>
			private string getParameterString()
			{
				IDimensionPrimitiveXYZ prim = (IDimensionPrimitiveXYZ) getSource();
				UnitOptions unitOptions = subScene.getContext().getUnitOptions();
				IParameter parameter = (unitOptions.getShowEquations() == false ? null : prim.getParameter());
				if (parameter == null)
				{
					return null;
				}
				string parameterName = parameter.getName();
				string measurementString = null;
				com.renvonix.engineering.DimensionAnnotation measurement = dimension.getMeasurementAnnotation();
				if (parameter != null && parameter.getEquation() != null)
				{
					MeasurementParser parser;
					try
					{
						parser = (parameter is IAngleParameter ? subScene.getContext().getAngleParser() : subScene.getContext().getDistanceParser());
						measurementString = measurement.getPrimaryMeasurement().getDisplayableEquation(parameter);
					}
					catch (System.Exception e)
					{
					}
					finally
					{
						// Runs on success and on a caught exception alike, so a failing equation
						// still falls back to the user expression.
						if (measurementString == null)
						{
							measurementString = parameter.getUserExpression();
						}
					}
				}
				// Reached when the parameter has no equation, or when both the equation and the
				// user expression gave null.
				if (measurementString == null)
				{
					measurementString = measurement.getPrimaryMeasurement().getDisplayString(measurement.getShowDimensionUnits());
				}
				return parameterName + "=" + measurementString;
			}
		}
	}
}
