/*
 * Builds and maintains the frame tree a block listener draws into, and supplies helpers that sort
 * primitives and hot spots by degree-of-freedom status, refresh frame sets, snap the cursor to
 * primitive endpoints, and manage popups, cursors, the DOF legend and the layer dialog.
 * BlockSubScene.activate creates the sub-scene's frames and its five visual sponsors, registers
 * the sponsors with the canvas, then attaches the root and preview frames to the builder's scene.
 * attachToScene and detachFromScene only re-parent or clear frames that activate created, so
 * activate must run first. Most update helpers pass a sequence, a target frame and a specializer
 * object to the canvas's scene builder, which does the per-item work. Listener fields such as
 * substitutePoint, highlightPoints, dofLegendAdapter and recreateTaggedFieldInstanceBitmaps are
 * written here and shared with the rest of the class.
 */
using System;
namespace com.renvonix.engineering.app
{
	public abstract partial class BlockListener : com.renvonix.engineering.app.PropertyAnnotationListener, com.renvonix.engineering.ui.ISketchListener
	{
		[com.ms.vjsharp.cor.JavaFlags(36)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public partial class BlockSubScene
		{
			public com.renvonix.ui.directX.GeometryCanvas canvas;
			public com.renvonix.engineering.ui.SceneBuilder builder;

			/// <summary>
			/// Root of the persistent block drawing. activate creates it with content type 5 and
			/// the listener's transform, and attachToScene adds it to the builder's scene frame.
			/// Most set frames are children of it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter subSceneRoot;

			/// <summary>
			/// Parent of the selection and preview-tool frames. It is attached to the builder's
			/// preview frame, not the scene frame, so it is added and removed separately from
			/// subSceneRoot.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter previewFrame;

			/// <summary>
			/// Created under the canvas overlay set rather than subSceneRoot, so removing the root
			/// does not remove it. detachFromScene clears it explicitly.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter hotSpotFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter fullyDefinedHotSpotFrame;

			/// <summary>
			/// Child of the canvas volatile set. Unlike the hot spot frames, it is given no
			/// transform in activate.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter pointHintsFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter blockInstancesFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter selectionSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter previewToolSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter dimensionSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter dimensionPreviewFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter centerLineSetFrame;

			/// <summary>
			/// Parent of the four DOF-status primitive frames, so those buckets are grouped under
			/// one frame inside subSceneRoot.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter displayPrimitivesFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter defaultDisplayPrimitivesFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter magnitudeNotDefinedPrimitivesFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter magnitudeDefinedPrimitivesFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter fullyDefinedPrimitivesFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter guidePrimitiveSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter hatchSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter taggedFieldSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter taggedFieldInstanceSetFrame;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.ui.directX.FrameAdapter annotationSetFrame;

			/// <summary>
			/// activate creates each sponsor and registers it with canvas. The two component
			/// sponsors are built with the IPrimitive and IBlockInstance types and the listener's
			/// primitive pen width.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.utils.FactorySponsor primitiveFrameSponsor;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.utils.FactorySponsor textPrimitiveFrameSponsor;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.utils.FactorySponsor instanceFrameSponsor;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.utils.FactorySponsor figureOverlaySponsor;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.utils.FactorySponsor constraintSymbolFrameSponsor;

			/// <summary>
			/// Enclosing listener, which supplies the transform, line manager, pen width and color
			/// scheme that activate uses.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.BlockListener listener;

			/// <summary>
			/// Only stores references and builds no frames. activate must be called before
			/// attachToScene or detachFromScene, because both dereference frames that only activate
			/// assigns.
			/// </summary>
			public BlockSubScene(BlockListener b, com.renvonix.ui.directX.GeometryCanvas canvas, com.renvonix.engineering.ui.SceneBuilder builder)
			{
				this.listener = b;
				if (b == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				this.canvas = canvas;
				this.builder = builder;
			} //BlockListener.BlockSubScene

			public virtual void activate()
			{
				// The root and preview frames get the same listener transform, so geometry drawn
				// in either uses the same coordinate mapping.
				subSceneRoot = canvas.newFrameAdapter();
				subSceneRoot.setContentType(5);
				previewFrame = canvas.newFrameAdapter();
				previewFrame.setContentType(5);
				previewFrame.setTransform(listener.transform);
				subSceneRoot.setTransform(listener.transform);
				dimensionSetFrame = subSceneRoot.newChild();
				taggedFieldSetFrame = subSceneRoot.newChild();
				taggedFieldInstanceSetFrame = subSceneRoot.newChild();
				annotationSetFrame = subSceneRoot.newChild();
				centerLineSetFrame = subSceneRoot.newChild();
				blockInstancesFrame = subSceneRoot.newChild();
				displayPrimitivesFrame = subSceneRoot.newChild();
				// These four children share the bucket names that segregatePrimitivesByDOFStatus
				// fills, plus a default bucket.
				defaultDisplayPrimitivesFrame = displayPrimitivesFrame.newChild();
				magnitudeNotDefinedPrimitivesFrame = displayPrimitivesFrame.newChild();
				magnitudeDefinedPrimitivesFrame = displayPrimitivesFrame.newChild();
				fullyDefinedPrimitivesFrame = displayPrimitivesFrame.newChild();
				guidePrimitiveSetFrame = subSceneRoot.newChild();
				// Guide and hatch frames both take the "CENTER" pattern from the listener's line
				// manager, so their contents inherit that dash pattern.
				guidePrimitiveSetFrame.setLinePattern(listener.lineManager.getPatternById("CENTER"));
				hatchSetFrame = subSceneRoot.newChild();
				hatchSetFrame.setLinePattern(listener.lineManager.getPatternById("CENTER"));
				// Hot spot frames come from the builder canvas's overlay set and point hints from
				// its volatile set, outside subSceneRoot, which is why detachFromScene clears them
				// on their own.
				hotSpotFrame = builder.getCanvas().getOverlaySet().newChild();
				hotSpotFrame.setTransform(listener.transform);
				fullyDefinedHotSpotFrame = builder.getCanvas().getOverlaySet().newChild();
				fullyDefinedHotSpotFrame.setTransform(listener.transform);
				pointHintsFrame = builder.getCanvas().getVolatileSet().newChild();
				selectionSetFrame = previewFrame.newChild();
				previewToolSetFrame = previewFrame.newChild();
				// Each activate call constructs new sponsor objects and registers them, so a
				// second activate adds a further set of registrations.
				primitiveFrameSponsor = new com.renvonix.engineering.ui.ComponentFrameSponsor(canvas, listener, java.lang.Class.FromType(typeof(IPrimitive)), listener.getPrimitivePenWidth());
				textPrimitiveFrameSponsor = new com.renvonix.engineering.ui.TextPrimitiveFrameSponsor(canvas, listener, listener.getPrimitivePenWidth());
				instanceFrameSponsor = new com.renvonix.engineering.ui.ComponentFrameSponsor(canvas, listener, java.lang.Class.FromType(typeof(IBlockInstance)), listener.getPrimitivePenWidth());
				figureOverlaySponsor = new com.renvonix.engineering.ui.FigureOverlaySponsor(canvas);
				constraintSymbolFrameSponsor = new ConstraintSymbolFrameSponsor(canvas);
				canvas.registerVisualSponsor(textPrimitiveFrameSponsor);
				canvas.registerVisualSponsor(primitiveFrameSponsor);
				canvas.registerVisualSponsor(instanceFrameSponsor);
				canvas.registerFigureOverlaySponsor(figureOverlaySponsor);
				canvas.registerVisualSponsor(constraintSymbolFrameSponsor);
				// Scheme colors are applied before attachToScene, so the frames are colored by the
				// time they join the scene.
				setSchemeColors(listener.getColorScheme());
				attachToScene();
			} //activate

			public virtual void attachToScene()
			{
				// Only the two top-level frames are re-parented. Their children travel with them,
				// and the overlay and volatile frames stay where activate placed them.
				builder.getSceneFrame().addChild(subSceneRoot);
				builder.getPreviewFrame().addChild(previewFrame);
			} //attachToScene

			public virtual void detachFromScene()
			{
				// The frames are detached but not released, so attachToScene can add them back
				// later. The three frames outside the root are emptied with clearRecursive
				// instead.
				builder.getSceneFrame().removeChild(subSceneRoot);
				builder.getPreviewFrame().removeChild(previewFrame);
				hotSpotFrame.clearRecursive();
				fullyDefinedHotSpotFrame.clearRecursive();
				pointHintsFrame.clearRecursive();
			} //detachFromScene
		} //BlockSubScene

		/// <summary>
		/// Each default pair names a class, or the literal text "null", and holds an array of
		/// command strings. For example, ("null", ["A", null, "B"]) gives the adapters [A, null,
		/// B], registered under a null class. Null strings stay as null slots in the adapter array.
		/// </summary>
		private void registerPopups()
		{
			com.renvonix.ui.StandardBrowser browser =  (com.renvonix.ui.StandardBrowser)(object)getEditor();
			com.renvonix.utils.NameValuePair[] popupPairs = com.renvonix.engineering.app.EngineeringDefaults.getDefaultPopups();
			for ( int i = 0; i < popupPairs.Length; i++)
			{
				string[] popupstrings = (string[])popupPairs[i].getValue();
				com.renvonix.ui.PopupCommandAdapter[] popupAdapters = new com.renvonix.ui.PopupCommandAdapter[popupstrings.Length];
				for ( int j = 0; j < popupstrings.Length; j++)
				{
					if (popupstrings[j] == null)
						popupAdapters[j] = null;
					else
						popupAdapters[j] = new com.renvonix.ui.PopupCommandAdapter(popupstrings[j], browser);
				}
				// If a class name does not resolve, Class.forName throws ClassNotFoundException.
				// The catch skips only that pair and the loop goes on with the next one.
				try
				{
					string className = popupPairs[i].getName();
					if (com.ms.vjsharp.lang.StringImpl.equals(className, "null"))
						context.registerPopupConnector(null, new com.renvonix.ui.PopupMenu.Connector(popupAdapters));
					else
						context.registerPopupConnector(java.lang.Class.forName(className), new com.renvonix.ui.PopupMenu.Connector(popupAdapters));
				}
				catch ( java.lang.ClassNotFoundException ignored)
				{
				}
			}
		} //registerPopups

		private void registerSetLayerConnectors()
		{
			// A single layer connector is registered for the container type. It wraps this
			// listener, and its connector class is what reaches showLayerPage.
			context.registerSetLayerConnector(java.lang.Class.FromType(typeof(com.fenvovio.jgl.Container)), new com.renvonix.engineering.app.BlockListener.LayerPropertiesConnector(this));
		} //registerSetLayerConnectors

		/// <summary>
		/// Seeds the layer-options mediator from the selection, shows the layer page in a dialog,
		/// and returns true only when showDialog returns 1.
		/// </summary>
		private bool showLayerPage(com.fenvovio.jgl.Container layerInhabitants, com.fenvovio.jgl.Container allSelectedItems)
		{
			com.renvonix.engineering.client.EntityLayerOptionsMediator mediator = getContext().getEntityLayerOptionsMediator();
			com.renvonix.engineering.app.SetEntityLayerPage layerPage = new SetEntityLayerPage(mediator);
			// -1000 marks "no single current layer". The other values are the defaults sent to the
			// mediator when no line style is found.
			int currentID = -1000;
			int newColor = -1;
			double newScale = 1.0;
			double newWeight = 0.1;
			com.renvonix.geometry.LinePattern newPattern = null;
			bool newOverRide = false;
			com.renvonix.geometry.LineStyle ls = null;
			// Single-selection path. The one inhabitant's layer, line style and override flag are
			// copied into the mediator. If the item is not a header-properties owner, the defaults
			// above are used.
			if (allSelectedItems.size() == 1 && layerInhabitants.size() == 1)
			{
				object item = layerInhabitants.start().get();
				if (item is com.renvonix.engineering.IHeaderPropertiesOwner)
				{
					currentID = (( com.renvonix.engineering.IHeaderPropertiesOwner)item).getHeaderProperties().getLayerID();
					ls = (( com.renvonix.engineering.IHeaderPropertiesOwner)item).getHeaderProperties().getLineStyle(getContext().getLayerManager());
					// The override check is on whenever the header has a non-null overridable.
					newOverRide = (( com.renvonix.engineering.IHeaderPropertiesOwner)item).getHeaderProperties().getHeaderOverridable() != null;
				}
				if (ls != null)
				{
					newColor = ls.getColor();
					newScale = ls.getLineScale();
					newWeight = ls.getWeight();
					newPattern = ls.getLinePattern();
				}
				mediator.setCurrentId(currentID);
				mediator.setNewColor(newColor);
				mediator.setNewLinePattern(newPattern);
				mediator.setNewScale(newScale);
				mediator.setNewWeight(newWeight);
				mediator.setOverRideCheck(newOverRide);
			}
			else 
			{
				// Multi-selection path. A common layer is computed only when every selected item
				// is a layer inhabitant (equal counts). On this path only the layer id is passed
				// to the mediator.
				if (allSelectedItems.size() == layerInhabitants.size())
				{
					int tempLayerID = -1000;
					{
						com.fenvovio.jgl.ForwardIterator iterator = layerInhabitants.start();
						while (!iterator.atEnd())
						{
							object layerInhabitant = iterator.get();
							if (layerInhabitant is com.renvonix.engineering.IHeaderPropertiesOwner)
							{
								// Example: inhabitant layers 3, 3, 5. The first sets currentID to
								// 3, the second matches, and the third differs, which resets
								// currentID to -1000 and ends the scan. Inhabitants that are not
								// header owners are skipped.
								tempLayerID = (( com.renvonix.engineering.IHeaderPropertiesOwner)layerInhabitant).getHeaderProperties().getLayerID();
								if (currentID != -1000)
								{
									if (tempLayerID != currentID)
									{
										currentID = -1000;
										ls = null;
										break;
									}
								}
								else 
								{
									currentID = tempLayerID;
									if (ls == null)
									{
										ls =  (( com.renvonix.engineering.IHeaderPropertiesOwner)layerInhabitant).getHeaderProperties().getLineStyle(getContext().getLayerManager());
									}
								}
							}// if
							iterator.advance();
						}//while - for
					}//Block - for
					mediator.setCurrentId(currentID);
				} // if
				else 
				{
					// When the counts differ, currentID is still -1000 here, so the mediator gets
					// "no single layer".
					mediator.setCurrentId(currentID);
				}
			}
			com.renvonix.ui.StandardBrowser browser = getEditor().getStandardBrowser();
			com.renvonix.ui.StandardDialog pageDialog = new BlockListener.BlockStandardDialog(this, browser, layerPage);
			pageDialog.setBorderStyle(6);
			return (pageDialog.showDialog(browser, null) == 1);
		} //showLayerPage

		private void removePopups()
		{
			// The active canvas's menu is kept in canvasPopupMenu before ClearPopupMenuFunction
			// runs across all canvases. restorePopups later applies SetPopupMenuFunction the same
			// way.
			canvasPopupMenu = getActiveCanvas().getPopupMenu();
			processAllCanvases(new BlockListener.ClearPopupMenuFunction(this));
		} //removePopups

		/// <summary>
		/// Sorts each display primitive into one of three output sequences. B-splines skip the DOF
		/// check: with well-defined reference points they go to fully defined, otherwise to
		/// magnitude-not-defined. Other figures use the primary reference figure's DOF status.
		/// Status 2, 3 or 4 means magnitude-not-defined. Any other status means fully defined if
		/// the reference points are well defined, otherwise magnitude-defined. Example: a line with
		/// status 0 and undefined points goes to magnitudeDefinedPrimitives.
		/// </summary>
		private void segregatePrimitivesByDOFStatus(com.fenvovio.jgl.Sequence displayPrimitives, com.fenvovio.jgl.Sequence fullyDefinedPrimitives, com.fenvovio.jgl.Sequence magnitudeDefinedPrimitives, com.fenvovio.jgl.Sequence magnitudeNotDefinedPrimitives)
		{
			{
				com.fenvovio.jgl.ForwardIterator iterator = displayPrimitives.start();
				while (!iterator.atEnd())
				{
					// Every element is cast to IBlockPrimitive, so the input sequence must hold
					// only block primitives.
					com.renvonix.engineering.IBlockPrimitive primitive = ( com.renvonix.engineering.IBlockPrimitive)iterator.get();
					if (primitive.getFigure() is com.renvonix.geometry.BSplineCurveUV)
					{
						if (areReferencePointsWellDefined(primitive))
						{
							fullyDefinedPrimitives.add(primitive);
						}
						else 
						{
							magnitudeNotDefinedPrimitives.add(primitive);
						}
					}
					else 
					{
						// For non-spline primitives, a primary reference figure is required here.
						int DOFStatus = primitive.getPrimaryReferenceFigure().getDOFStatus();
						if (DOFStatus == 2 || DOFStatus == 3 || DOFStatus == 4)
						{
							magnitudeNotDefinedPrimitives.add(primitive);
						}
						else 
						{
							if (areReferencePointsWellDefined(primitive))
							{
								fullyDefinedPrimitives.add(primitive);
							}
							else 
							{
								magnitudeDefinedPrimitives.add(primitive);
							}
						}
					}
					iterator.advance();
				}
			}
		} //segregatePrimitivesByDOFStatus

		/// <summary>
		/// Only IReferencePointUV items are sorted. A DOF status of 0 counts as fully defined and
		/// any other value as under-defined. Other item types appear in neither output.
		/// </summary>
		private void segregateHotSpotsByDOFStatus(com.fenvovio.jgl.Sequence hotSpots, com.fenvovio.jgl.Sequence fullyDefinedHotSpots, com.fenvovio.jgl.Sequence underDefinedHotSpots)
		{
			{
				com.fenvovio.jgl.ForwardIterator iterator = hotSpots.start();
				while (!iterator.atEnd())
				{
					object item = iterator.get();
					if (item is com.renvonix.constraint.IReferencePointUV)
					{
						if ((( com.renvonix.constraint.IReferencePointUV)item).getDOFStatus() == 0)
						{
							fullyDefinedHotSpots.add(item);
						}
						else 
						{
							underDefinedHotSpots.add(item);
						}
					}
					iterator.advance();
				}
			}
		} //segregateHotSpotsByDOFStatus

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void updateSegmentFormat()
		{
			// The format must be prepared by the context before the conversion factors are read
			// from it. The trailing precision of 2 is set afterwards on the same format object.
			context.prepareDistanceMeasurementFormat(statusBarDistanceFormat.getFormat());
			com.renvonix.engineering.MeasurementFormat format = statusBarDistanceFormat.getFormat();
			unitConversionFactorInListener = format.getConversionFactor();
			displayUnitConversionFactorInListener = format.getDisplayUnitConversionFactor();
			format.setTrailingPrecision(2);
		} //updateSegmentFormat

		/// <summary>
		/// Convenience overload that passes a null predicate.
		/// </summary>
		private void removeAdaptedFrames(com.renvonix.ui.directX.FrameAdapter parentFrame)
		{
			removeAdaptedFrames(parentFrame, null);
		} //removeAdaptedFrames

		private void removeAdaptedFrames(com.renvonix.ui.directX.FrameAdapter parentFrame, com.fenvovio.jgl.UnaryPredicate childFramePredicate)
		{
			// The predicate is handed to the frame so that it can decide which children are
			// removed and have their meshes released.
			parentFrame.callRemoveAndReleaseMeshesOnAllChildren(childFramePredicate);
		} //removeAdaptedFrames

		private void setInferenceHotSpot(com.renvonix.geometry.PointUV intersectionPoint)
		{
			// The old hot spot is cleared first, so at most one inference hot spot is held at a
			// time. The new one has no owning object.
			clearInferenceHotSpot();
			this.inferenceHotSpot = this.newHotSpotUV(null, intersectionPoint);
		} //setInferenceHotSpot

		private void updateAnnotations(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence annotations, com.renvonix.ui.directX.FrameAdapter annotationSetFrame)
		{
			// The scene builder walks the annotations and fills annotationSetFrame, with
			// AnnotationFrameSpecializer shaping each frame.
			getSceneBuilderForCanvas(canvas).updateStyledFrameSet(annotations, annotationSetFrame, new BlockListener.AnnotationFrameSpecializer(this));
		} //updateAnnotations

		private void updateComponents(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence components, com.renvonix.ui.directX.FrameAdapter parentFrame, int priority)
		{
			// Default overload: it asks for re-initialization and for visual meshes to be
			// released.
			updateComponents(canvas, components, parentFrame, priority, true, true);
		} //updateComponents

		private void updateComponents(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence components, com.renvonix.ui.directX.FrameAdapter parentFrame, int priority, bool mustReinitialize, bool releaseVisualMeshes)
		{
			// mustReinitialize and priority go to the specializer, and releaseVisualMeshes goes to
			// the scene builder itself.
			getSceneBuilderForCanvas(canvas).updateFrameSet(components, parentFrame, releaseVisualMeshes, new BlockListener.PrimitiveFrameSpecializer(this, priority, mustReinitialize));
		} //updateComponents

		private void updateDimensions(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence dimensions, com.renvonix.ui.directX.FrameAdapter dimensionSetFrame, int priority, double arrowHeadScale)
		{
			// priority and arrowHeadScale are carried by DimensionFrameSpecializer to each
			// dimension frame the builder updates.
			getSceneBuilderForCanvas(canvas).updateStyledFrameSet(dimensions, dimensionSetFrame, new BlockListener.DimensionFrameSpecializer(this, priority, arrowHeadScale));
		} //updateDimensions

		/// <summary>
		/// An empty sequence creates no frame. Each non-empty call adds a new child under
		/// primitiveFrame that holds this batch, and the batch is updated with a fixed priority.
		/// </summary>
		private void updateDisplayPrimitives(com.fenvovio.jgl.Sequence primitives, com.renvonix.geometry.LineStyle lineStyle, com.renvonix.ui.directX.FrameAdapter primitiveFrame, com.renvonix.ui.directX.GeometryCanvas canvas)
		{
			if (!primitives.isEmpty())
			{
				com.renvonix.ui.directX.FrameAdapter primitiveForTransaction = primitiveFrame.newChild();
				// The line style is applied to the batch frame only when one is given and the
				// context is not a SketchContext.
				if (lineStyle != null && !(context is com.renvonix.design.client.SketchContext))
					primitiveForTransaction.setLineStyle(lineStyle);
				updateComponents(canvas, primitives, primitiveForTransaction, 134217728);
			}
		} //updateDisplayPrimitives

		/// <summary>
		/// isFirstTime is true when no constraint hot spots exist yet. Outside drawing mode, the
		/// session's node reference points are also passed along. Meshes are not released during
		/// this update.
		/// </summary>
		private void updateHotSpots(com.fenvovio.jgl.Sequence hotSpotPoints, com.renvonix.ui.directX.FrameAdapter hotSpotFrame)
		{
			bool isFirstTime = constraintHotSpots.size() == 0;
			com.renvonix.ui.directX.GeometryCanvas canvas = getActiveCanvas();
			bool sketchMode = getSceneBuilder().isForDrawings();
			com.fenvovio.jgl.Sequence nodeReferencePoints = null;
			if (!sketchMode)
				nodeReferencePoints = session.getNodeReferencePoints();
			// The image ids come in nested pairs: first is the medium id, and second is a pair
			// holding the small id and the medium-large id.
			com.fenvovio.jgl.Pair sketchNodeIDs = getSketchNodeImageIdInfo(false);
			int sketchNodeMediumImageID = ((java.lang.Integer)sketchNodeIDs.first).intValue();
			com.fenvovio.jgl.Pair sketchNodeSmallMediumImageID = (com.fenvovio.jgl.Pair)sketchNodeIDs.second;
			int sketchNodeSmallImageID = ((java.lang.Integer)sketchNodeSmallMediumImageID.first).intValue();
			int sketchNodeMediumLargeImageID = ((java.lang.Integer)sketchNodeSmallMediumImageID.second).intValue();
			com.fenvovio.jgl.Sequence nodeReferencePoints_Renamed = nodeReferencePoints;
			bool showRefNodes = showReferenceNodes();
			getSceneBuilderForCanvas(getActiveCanvas()).updateFrameSet(hotSpotPoints, hotSpotFrame, false, new BlockListener.ConstraintPointFrameSpecializer(this, sketchMode, nodeReferencePoints_Renamed, sketchNodeMediumImageID, sketchNodeSmallImageID, sketchNodeMediumLargeImageID, isFirstTime, showRefNodes));
		} //updateHotSpots

		private string updateLocationText(com.renvonix.geometry.PointUV location)
		{
			// Both coordinates go through getFormattedMeasurement and are inserted into the
			// localized "RENVONIX_LOCATION_TEXT" template.
			return com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOCATION_TEXT", getFormattedMeasurement(location.u, false), getFormattedMeasurement(location.v, false));
		} //updateLocationText

		private void setLastPoint(com.renvonix.geometry.PointUV lastPoint)
		{
			// A null argument leaves the previous lastPoint in place.
			if (lastPoint != null)
			{
				this.lastPoint = lastPoint;
			}
		} //setLastPoint

		/// <summary>
		/// Resets the highlight and substitute state, then uses the first block primitive found in
		/// objects. The list gets the snapped endpoint (if any), then the midpoint for lines and
		/// arcs. Example: a cursor near a line's start gives [start, midpoint], and an arc far from
		/// its ends gives [midpoint]. A spline with no snap leaves highlightPoints null.
		/// </summary>
		private void setHighlightPoints(com.fenvovio.jgl.Container objects, int screenX, int screenY)
		{
			highlightPoints = null;
			substituteObject = null;
			substitutePoint = null;
			com.renvonix.engineering.IBlockPrimitive rolloverPrimitive = null;
			com.renvonix.geometry.FigureUV tempFigure = null;
			com.fenvovio.jgl.ForwardIterator iterator = objects.start();
			while (!iterator.atEnd())
			{
				object obj = iterator.get();
				if (obj is com.renvonix.engineering.IBlockPrimitive)
				{
					rolloverPrimitive = ( com.renvonix.engineering.IBlockPrimitive)obj;
					tempFigure = rolloverPrimitive.getFigure();
					break;
				}
				iterator.advance();
			}
			if (rolloverPrimitive != null)
			{
				this.setSubstitute(rolloverPrimitive, screenX, screenY);
				if (this.substitutePoint != null || tempFigure is com.renvonix.geometry.LineUV || tempFigure is com.renvonix.geometry.CircularArcUV)
				{
					highlightPoints = new com.fenvovio.jgl.Array();
					if (this.substitutePoint != null)
					{
						highlightPoints.add(this.substitutePoint.asXYZ());
					}
					if (tempFigure is com.renvonix.geometry.LineUV || tempFigure is com.renvonix.geometry.CircularArcUV)
					{
						highlightPoints.add(tempFigure.getMidpoint().asXYZ());
					}
				}
			}
		} //setHighlightPoints

		/// <summary>
		/// Snaps to the rollover primitive's start or end point when the cursor is within 10 pixels
		/// of it. Non-primitives, and primitives with a reference figure while reference nodes are
		/// shown, leave both substitutes null.
		/// </summary>
		private void setSubstitute(object rolloverObject, int currentX, int currentY)
		{
			substitutePoint = null;
			substituteObject = null;
			if (!(rolloverObject is com.renvonix.engineering.IBlockPrimitive))
			{
				return ;
			}
			if (showReferenceNodes() && (( com.renvonix.engineering.IBlockPrimitive)rolloverObject).getPrimaryReferenceFigure() != null)
			{
				return ;
			}
			// -1.0 means the scale has not been measured yet, so it is computed on first use.
			if (getActivePlugin().mmPerPixel == -1.0)
				getActivePlugin().setMMPerPixel();
			com.renvonix.geometry.PointUV startPoint = (( com.renvonix.engineering.IBlockPrimitive)rolloverObject).getFigure().getStart();
			com.renvonix.geometry.PointUV endPoint = (( com.renvonix.engineering.IBlockPrimitive)rolloverObject).getFigure().getEnd();
			com.renvonix.geometry.PointUV cursorPoint = getPoint(currentX, currentY);
			com.renvonix.geometry.TransformUV correctiveTransform = getCorrectivePlaneTransform();
			// Cursor and endpoints are compared after the same corrective plane transform, and the
			// distance in mm is then converted to pixels. Example: with 0.25 mm per pixel, a 2 mm
			// gap is 8 px, which is within the threshold.
			com.renvonix.geometry.PointUV transformedCursorPoint = correctiveTransform.transform(cursorPoint);
			if (startPoint != null)
			{
				com.renvonix.geometry.PointUV transformedStartPoint = correctiveTransform.transform(startPoint);
				double mmDiffStart = transformedCursorPoint.distance(transformedStartPoint);
				double pixelDiffStart = mmDiffStart / getActivePlugin().mmPerPixel;
				if (pixelDiffStart <= 10.0)
				{
					substitutePoint = startPoint;
					substituteObject = rolloverObject;
				}
			}
			// The start point is checked first. When both ends are within range, the start wins,
			// because the end is tested only if no substitute was set.
			if (substitutePoint == null && endPoint != null)
			{
				com.renvonix.geometry.PointUV transformedEndPoint = correctiveTransform.transform(endPoint);
				double mmDiffEnd = transformedCursorPoint.distance(transformedEndPoint);
				double pixelDiffEnd = mmDiffEnd / getActivePlugin().mmPerPixel;
				if (pixelDiffEnd <= 10.0)
				{
					substitutePoint = endPoint;
					substituteObject = rolloverObject;
				}
			}
		} //setSubstitute

		private void updateDOFLegend()
		{
			// When DOF color is on, the legend is created lazily on the active canvas and
			// refreshed. Otherwise it is removed.
			if (this.context.showDOFColor())
			{
				if (this.dofLegendAdapter == null)
					this.dofLegendAdapter = new com.renvonix.engineering.ui.DOFLegendAdapter(this.getActiveCanvas());
				this.dofLegendAdapter.updateSource();
			}
			else 
				this.removeDOFLegend();
		} //updateDOFLegend

		private void removeDOFLegend()
		{
			if (this.dofLegendAdapter != null)
				this.dofLegendAdapter.remove();
			// The field is cleared even when no adapter existed, so the next updateDOFLegend
			// builds a new legend.
			this.dofLegendAdapter = null;
		} //removeDOFLegend

		private void restorePopups()
		{
			processAllCanvases(new BlockListener.SetPopupMenuFunction(this));
		} //restorePopups

		/// <summary>
		/// Returns true when the owner has not set DOF status text. Otherwise, an
		/// ObservationSummary containing a note of type 4 or 5 suppresses the update. Other
		/// arguments allow it.
		/// </summary>
		private bool shouldUpdateStatusDOFText(object argument)
		{
			if (!owner.hasSetStatusDOFText())
				return true;
			if (argument is com.renvonix.utils.ObservationSummary)
			{
				com.fenvovio.jgl.ForwardIterator iterator = ((com.renvonix.utils.ObservationSummary)argument).getNotes().start();
				while (!iterator.atEnd())
				{
					com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)iterator.get();
					if (note.type == 4 || note.type == 5)
					{
						return false;
					}
					iterator.advance();
				}
			}
			return true;
		} //shouldUpdateStatusDOFText

		public virtual void updateTaggedFieldPositions(com.fenvovio.jgl.Sequence draggedObjects)
		{
			// TaggedFieldUpdateFunction runs once per sub-scene with the same dragged objects.
			processAllSubScenes(new BlockListener.TaggedFieldUpdateFunction(this, draggedObjects));
		} //updateTaggedFieldPositions

		private void updateTaggedField(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence taggedFieldDefinitions, com.renvonix.ui.directX.FrameAdapter taggedFieldSetFrame)
		{
			getSceneBuilderForCanvas(canvas).updateStyledFrameSet(taggedFieldDefinitions, taggedFieldSetFrame, new BlockListener.TaggedFieldStyleSpecializer(this));
		} //updateTaggedField

		/// <summary>
		/// Rebuilds the instance frame from scratch each time. Instances and transforms are walked
		/// together until either runs out. The transform iterator advances only for visible
		/// instances, so transforms are paired with visible instances in order.
		/// </summary>
		private void updateTaggedFieldInstances(com.renvonix.ui.directX.GeometryCanvas canvas, com.fenvovio.jgl.Sequence instances, com.fenvovio.jgl.Sequence transforms, com.renvonix.ui.directX.FrameAdapter taggedFieldInstanceSetFrame)
		{
			taggedFieldInstanceSetFrame.removeAllVisuals();
			com.fenvovio.jgl.ForwardIterator instancesIterator = instances.start();
			com.fenvovio.jgl.ForwardIterator transformsIterator = transforms.start();
			while (instancesIterator.hasMoreElements() && transformsIterator.hasMoreElements())
			{
				com.renvonix.engineering.TaggedFieldInstance taggedFieldInstance = (com.renvonix.engineering.TaggedFieldInstance)instancesIterator.nextElement();
				if (taggedFieldInstance.getBlockInstance().getHeaderProperties().isVisible(getEntityLayerManager()))
				{
					// The canvas is expected to return a TaggedFieldInstanceAdapter for this
					// object, because the result is cast straight to that type.
					com.renvonix.engineering.ui.TaggedFieldInstanceAdapter taggedFieldInstanceAdapter = ( com.renvonix.engineering.ui.TaggedFieldInstanceAdapter)canvas.forceVisualForObject(taggedFieldInstance);
					taggedFieldInstanceAdapter.setDefaultMeshID(33554432);
					taggedFieldInstanceAdapter.setCorrectiveTransform((com.renvonix.geometry.TransformUV)transformsIterator.nextElement());
					// Adapters are re-initialized only while the flag is set. The flag is cleared
					// after the loop, so only one pass does the re-initialization.
					if (recreateTaggedFieldInstanceBitmaps)
						taggedFieldInstanceAdapter.initialize();
					taggedFieldInstanceAdapter.updateSource();
					taggedFieldInstanceSetFrame.addVisual(taggedFieldInstanceAdapter);
				}
			}
			recreateTaggedFieldInstanceBitmaps = false;
		} //updateTaggedFieldInstances

		private void unregisterFrames()
		{
			com.fenvovio.jgl.HashSetIterator iterator = frameSet.begin();
			while (!iterator.atEnd())
			{
				com.renvonix.ui.directX.FrameAdapter frame = (com.renvonix.ui.directX.FrameAdapter)iterator.get();
				// Non-text frames are cleared recursively with the non-text predicate before
				// removal. Text frames are removed without clearing. The frames themselves are not
				// taken out of frameSet here.
				if (!(frame is com.renvonix.engineering.ui.TextPrimitiveFrameAdapter))
				{
					frame.clearRecursive(false, new BlockListener.NonTextFramePredicate(this));
				}
				frame.remove();
				iterator.advance();
			}
		} //unregisterFrames

		private void useDesiredCursor()
		{
			// The cursor image is reloaded only when the desired id differs from the current one.
			// A null id falls back to "EDITSKETCH_CURSOR".
			if (currentCursorId == null || !com.ms.vjsharp.lang.StringImpl.equals(currentCursorId, desiredCursorId))
			{
				currentCursorId = desiredCursorId;
				com.ms.wfc.ui.Cursor myCursor =  (com.ms.wfc.ui.Cursor)com.renvonix.executive.locale.LImage.getLocalizedImage(getCurrentCursorId() != null?getCurrentCursorId():"EDITSKETCH_CURSOR");
				this.rolloverHelper.setDefaultCursor(myCursor);
				// The rollover helper's default and the active canvas get the same cursor object.
				getActiveCanvas().setCursor(myCursor);
			}
		} //useDesiredCursor

		public virtual void setRefRelativePoint(com.renvonix.constraint.IReferencePointUV refPoint)
		{
			// Only stores the point. The relative-point pick mode elsewhere in the class reads it.
			m_vpss_refRelativePoint = refPoint;
		} //setRefRelativePoint

		public virtual void exitRelativePointPickMode()
		{
			// Forwarded only when the active plugin is a BlockDefinitionPlugin. Otherwise nothing
			// happens.
			if (activePlugin is com.renvonix.engineering.app.BlockDefinitionPlugin)
                activePlugin.exitRelativePointPickMode();
		} //exitRelativePointPickMode
		//BlockListener
	}
}
