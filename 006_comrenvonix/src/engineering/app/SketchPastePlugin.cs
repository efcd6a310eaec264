/*
 * Places the contents of a block clipboard into the block being edited, tracking them with the
 * mouse. On initialize it flattens the clipboard's primitives, guides, instance figures and tagged
 * fields into one list. It records each entity's offset from the first entity's reference point
 * and computes a unit conversion factor. Each mouse move rebuilds a preview frame from scaled
 * copies placed at the cursor. A click pastes through the session with a translation inside a
 * change transaction.
 */
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public class SketchPastePlugin : BlockInferencePlugin
	{
		private static readonly InterestArea PASTE_SKETCH = new InterestArea();
		
		private IBlockClipboardWorkspace blockClipboardWorkspace;
		/// <summary>
		/// Entities and offsetBetweenEntities are parallel lists: entry n of the offsets belongs to
		/// entity n, and updateMoveLocation relies on that by index.
		/// </summary>
		private Sequence sketchEntitiesToPaste;
		private Sequence offsetBetweenEntities;
		/// <summary>
		/// The first entity's reference point, in clipboard units; it becomes the anchor that is
		/// placed at the cursor.
		/// </summary>
		private PointUV referencePoint;
		private FrameAdapter previewFrame;
		private bool pickThresholdSet;
		/// <summary>
		/// Clipboard model unit factor times the factor between the clipboard's and the session's
		/// unit indices, e.g. 2.0 times 0.5 gives 1.0.
		/// </summary>
		private double conversionFactor;
		
		public SketchPastePlugin(IBlockClipboardWorkspace blockClipboardWorkspace)
		{
			this.blockClipboardWorkspace = null;
			this.sketchEntitiesToPaste = new Array();
			this.offsetBetweenEntities = new Array();
			this.referencePoint = null;
			this.previewFrame = null;
			this.pickThresholdSet = false;
			this.blockClipboardWorkspace = blockClipboardWorkspace;
		}
		
		
		public override System.String getDefaultCursorID()
		{
			return "EDITSKETCH_CURSOR";
		}

		public override void onEscape()
		{
			base.onEscape();
			sketchEntitiesToPaste.clear();
			erasePreview();
			this.previewFrame = null;
			getListener().setDefaultPlugin();
		}
		
		
		public override bool activateDefaultOnPopupMenu()
		{
			return true;
		}

		public override void  initialize(BlockListener listener)
		{
			base.initialize(listener);
			// Entities must be collected before offsets are computed, because the offset pass
			// walks this list.
			setSketchEntitiesToPaste();
			setOffsetBetweenSketchEntities();
			setConversionFactor();
			// The preview is drawn in its own child frame, so erasing it leaves the rest of the
			// preview scene alone.
			this.previewFrame = getListener().getSubScenePreviewFrame().newChild();
		}

		public override void  initHints()
		{
			base.initHints();
			getListener().addHintString(PASTE_SKETCH, LString.getLocalizedString("PASTE_SKETCH"));
			getListener().updateHint(PASTE_SKETCH);
		}

		public override void  click(int currentX, int currentY)
		{
			// With no anchor point there is nothing placeable, so the click is ignored.
			if (referencePoint == null)
				return ;
			setupChangeTransaction();
			IReferencePointUV destinationPointUV = getListener().getReferencePoint(currentX, currentY);
			// The anchor is scaled into session units and then moved onto the picked point: with
			// anchor (10, 4), factor 2 and a click at (50, 30), the offset is (50, 30) minus (20,
			// 8), which is (30, 22).
			PointUV offset = destinationPointUV.getPoint().subtract(this.referencePoint.scale(this.conversionFactor));
			TransformUV t = TransformUV.newTranslation(offset);
			IReferencePointUV pastedReferencePoint = getSession().pasteSketch(blockClipboardWorkspace, t, destinationPointUV, conversionFactor);
			// Constraints are applied to the pasted reference point inside the same transaction as
			// the paste.
			applyHorzVertContraints(pastedReferencePoint);
			closeChangeTransaction();
		}
		
		public override void  terminate()
		{
			erasePreview();
			base.terminate();
		}

		public override void  updateMoveLocation(int currentX, int currentY)
		{
			BlockListener listener = getListener();

			listener.getRolloverHelper().resetRollover();
			listener.clearInferenceHotSpot();
			// The pick threshold is updated only on the first move after the plugin starts.
			if (!pickThresholdSet)
			{
				getListener().updatePickThreshold(true);
				pickThresholdSet = true;
			}
			int index = 0;
			Sequence displaySymbols = new Array();
			HashMap taggedFieldPositionsMap = new HashMap();
			IReferencePointUV destinationPointUV = listener.getReferencePoint(currentX, currentY);

			for (ForwardIterator i = sketchEntitiesToPaste.start(); i.hasMoreElements(); )
			{
				object o = i.nextElement();
				if (o is FigureUV)
				{
					// Scaling and moving act on what copy() returns, not on the stored clipboard
					// entity, which is reused on every move.
					FigureUV f = ((FigureUV) o).copy();
					VectorUV entityOffset = ((VectorUV) offsetBetweenEntities.at(index)).scale(this.conversionFactor);
					// The figure is scaled by the unit factor and then repositioned at the cursor
					// plus its scaled offset, keeping the pasted layout's spacing in session
					// units.
					f.applyTransform(TransformUV.newScale(conversionFactor));
					f.modifyFigure(destinationPointUV.getPoint().offset(entityOffset));
					Sequence items = getPreviewDisplaySymbols(f);
					for (ForwardIterator j = items.start(); j.hasMoreElements(); )
					{
						DisplaySymbol s = (DisplaySymbol) j.nextElement();
						displaySymbols.add(s);
					}
				}
				else if (o is ITaggedFieldDefinition)
				{
					ITaggedFieldDefinition taggedFieldDefinition = (ITaggedFieldDefinition) o;
					VectorUV entityOffset = ((VectorUV) offsetBetweenEntities.at(index)).scale(this.conversionFactor);
					// Tagged fields are not drawn as symbols; only their target position is
					// recorded for updatePreview.
					taggedFieldPositionsMap.add(taggedFieldDefinition, destinationPointUV.getPoint().offset(entityOffset));
				}
				// The index advances for every entity, including ones of neither kind, to stay
				// aligned with offsetBetweenEntities.
				index++;
			}
			updatePreview(displaySymbols, taggedFieldPositionsMap);
			getListener().updateHint(PASTE_SKETCH);
		}
		
		private void  erasePreview()
		{
			// The frame is null after onEscape, so erasing must tolerate it.
			if (previewFrame != null)
			{
				previewFrame.clearRecursive();
				previewFrame.removeAllChildren();
			}
		}
		
		private void  updatePreview(Sequence displaySymbols, HashMap taggedFieldPositionsMap)
		{
			// The whole preview is rebuilt on each call rather than updated in place.
			erasePreview();
			for (ForwardIterator i = displaySymbols.start(); i.hasMoreElements(); )
			{
				DisplaySymbol symbol = (DisplaySymbol) i.nextElement();
				int segments = getListener().getSceneBuilder().getFigureSegmentCount();
				// Preview curves use twice the scene builder's segment count.
				symbol.getFigure().setSegmentCount(2 * segments);
				FrameAdapter childFrame = previewFrame.newChild();
				symbol.updateFrame(childFrame);
			}
			
			for (HashMapIterator i = taggedFieldPositionsMap.begin(); !i.atEnd(); i.advance())
			{
				ITaggedFieldDefinition taggedFieldDefinition = (ITaggedFieldDefinition) i.key();
				PointUV taggedFieldPoint = (PointUV) i.value();
				// Each tagged field is previewed as an adapter showing its default value at the
				// recorded point, using its own format and rotation and drawing into the preview
				// frame.
				TaggedFieldAdapter taggedFieldAdapter = new TaggedFieldAdapterInnerHelper(this, getListener().getSceneBuilder().getCanvas(), taggedFieldDefinition.getDefaultValue(), taggedFieldPoint, taggedFieldDefinition.getTextBundle().getFormat(), taggedFieldDefinition.getRotationAngle(), previewFrame);
				taggedFieldAdapter.setDefaultMeshID(33554432);
				taggedFieldAdapter.setBlockDefinitionScaleFactor(getListener().getArrowScaleFactor());
				taggedFieldAdapter.updateSource();
			}
			// The canvas is invalidated and then updated so the new preview appears immediately.
			getListener().getActiveCanvas().invalidate();
			getListener().getActiveCanvas().update();
		}
		
		private void  setConversionFactor()
		{
			double modelUnitConversionFactor = blockClipboardWorkspace.getModelUnitConversionFactor();
			int blockDefinitionModelUnitsIndex = blockClipboardWorkspace.getModelUnitsIndex();
			int editingBlockModelUnitsIndex = getListener().getContext().getSession().getModelUnitsIndex();
			// The two unit indices select a factor between the clipboard block's units and the
			// editing session's units.
			double blockDefinitionSessionConversionFactor = DelimiterSet.getConversionFactor(blockDefinitionModelUnitsIndex, editingBlockModelUnitsIndex);
			this.conversionFactor = modelUnitConversionFactor * blockDefinitionSessionConversionFactor;
		}
		
		private void  setSketchEntitiesToPaste()
		{
			
			// Geometry
			// -------------------------------------------
			Sequence displayPrimitives = blockClipboardWorkspace.getOwnedBlock().getDisplayPrimitives();
			// The order of collection (geometry, guides, instances, tagged fields) fixes the order
			// of the offsets and of preview placement.
			for (ForwardIterator e = displayPrimitives.start(); e.hasMoreElements(); )
			{
				sketchEntitiesToPaste.add(((IBlockPrimitive) e.nextElement()).getFigure());
			}
			
			// Guides
			// -------------------------------------------
			Sequence guidePrimitives = blockClipboardWorkspace.getOwnedBlock().getGuidePrimitives();
			for (ForwardIterator e = guidePrimitives.start(); e.hasMoreElements(); )
			{
				sketchEntitiesToPaste.add(((IBlockPrimitive) e.nextElement()).getFigure());
			}
			
			// Instances
			// -------------------------------------------
			Sequence instances = blockClipboardWorkspace.getOwnedBlock().getInstances();
			for (ForwardIterator e = instances.start(); e.hasMoreElements(); )
			{
				
				FigureUV figure = ((IBlockInstance) e.nextElement()).getFigure();
				if (figure is CompositeFigureUV)
				{
					// Composite instance figures are flattened recursively so each leaf figure is
					// placed and previewed on its own.
					Sequence flatArray = new Array();
					((CompositeFigureUV) figure).getRecursiveFigures(flatArray);
					for (ForwardIterator e2 = flatArray.start(); e2.hasMoreElements(); )
					{
						sketchEntitiesToPaste.add((FigureUV) e2.nextElement());
					}
				}
				else
				{
					sketchEntitiesToPaste.add(figure);
				}
			}
			
			// TaggedFields
			// -------------------------------------------
			Sequence taggedFields = blockClipboardWorkspace.getOwnedBlock().getTaggedFieldDefinitions();
			for (ForwardIterator e = taggedFields.start(); e.hasMoreElements(); )
			{
				sketchEntitiesToPaste.add((ITaggedFieldDefinition) e.nextElement());
			}
		}
		
		private void  setOffsetBetweenSketchEntities()
		{
			PointUV referencePoint = null;
			this.offsetBetweenEntities.clear();
			for (ForwardIterator i = sketchEntitiesToPaste.start(); i.hasMoreElements(); )
			{
				object o = i.nextElement();
				if (o is FigureUV)
				{
					referencePoint = ((FigureUV) o).getReferencePoint();
				}
				else if (o is ITaggedFieldDefinition)
				{
					referencePoint = ((ITaggedFieldDefinition) o).getPositionPoint();
				}
				
				// The first entity's point becomes the anchor, and every offset is built from the
				// anchor to that entity's point, so the first entry pairs the anchor with itself.
				if (this.referencePoint == null)
				{
					this.referencePoint = referencePoint;
				}
				this.offsetBetweenEntities.add(new VectorUV(this.referencePoint, referencePoint));
			}
		}
		
		public class TaggedFieldAdapterInnerHelper : TaggedFieldAdapter
		{
			public TaggedFieldAdapterInnerHelper(SketchPastePlugin ntc, com.renvonix.ui.directX.GeometryCanvas dummy1, string dummy2, PointUV dummy3, int dummy4, AngleUV dummy5, FrameAdapter dummy6) : base(dummy1, dummy2, dummy3, dummy4, dummy5, dummy6)
			{
				InitBlock(ntc);
			}
			private void  InitBlock(SketchPastePlugin ntc)
			{
				this.enclosingInstance = ntc;
			}
			public override bool useDecal()
			{
				bool done = true;
				// Decals are used only when the scene builder is not building drawings.
				return !Enclosing_Instance.getListener().getSceneBuilder().isForDrawings() && done;
			}
			private SketchPastePlugin enclosingInstance;
			public SketchPastePlugin Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
		}
	}
}
