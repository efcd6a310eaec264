using System;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// The geometry listener of a scene viewer: every design, drawing, sketch and add-on listener
	/// derives from it. It binds the listener to its scene provider, and gives each mouse and key
	/// step of GeometryListener a default that subclasses override where they act.
	/// </summary>
	public abstract class SceneListener : GeometryListener
	{
		/// <summary>The rollover status that leaves the hints alone and only sets the cursor.</summary>
		public static readonly RolloverStatus ROLLOVER_DEFAULT = new RolloverStatus(null, null);

		private ISceneProvider sceneProvider;

		public SceneListener(ISceneProvider sceneProvider, String actionTextResourceID)
			: base(sceneProvider.getListenerContext(), actionTextResourceID)
		{
			this.sceneProvider = sceneProvider;
		}

		/// <summary>The hint texts the listener shows, by the key its subclasses give them in initHints.</summary>
		private HashMap hints = new HashMap();

		private Object currentHintKey;

		private bool multiSelecting;

		private bool clearOnEmptyClick;

		private bool selectionEnabled = true;

		private bool zoomEnabled = true;

		private bool rotationEnabled = true;

		private bool movementEnabled = true;

		public ISceneProvider getSceneProvider()
		{
			return sceneProvider;
		}

		/// <summary>The scene builder of the viewer's main canvas.</summary>
		public SceneBuilder getSceneBuilder()
		{
			return ((SceneViewer) sceneProvider).getSceneBuilder();
		}

		public SceneBuilder getSceneBuilderForCanvas(GeometryCanvas canvas)
		{
			return ((SceneViewer) sceneProvider).getSceneBuilderForCanvas(canvas);
		}

		/// <summary>Runs the function on the scene builder of every canvas of the viewer.</summary>
		public void processAllBuilders(SceneBuilderFunction function)
		{
			processAllCanvases(new BuilderOfCanvasFunction(this, function));
		}

		private class BuilderOfCanvasFunction : GeometryCanvasFunction
		{
			private readonly SceneListener listener;

			private readonly SceneBuilderFunction function;

			public BuilderOfCanvasFunction(SceneListener listener, SceneBuilderFunction function)
			{
				this.listener = listener;
				this.function = function;
			}

			public override void executeCanvas(GeometryCanvas canvas)
			{
				function.execute(listener.getSceneBuilderForCanvas(canvas));
			}
		}

		public virtual AdapterSelector getAdapterSelector()
		{
			return sceneProvider.getAdapterSelector();
		}

		public virtual RolloverHelper getRolloverHelper()
		{
			return sceneProvider.getRolloverHelper();
		}

		/// <summary>Subclasses register their hint texts here with addHintString.</summary>
		public virtual void initHints()
		{
		}

		public void addHintString(Object key, String hint)
		{
			hints.put(key, hint);
		}

		/// <summary>Shows the hint registered under the key in the browser's status bar.</summary>
		public void updateHint(Object key)
		{
			currentHintKey = key;
			updateHint();
		}

		/// <summary>Shows the current hint again (after a rollover hint replaced it).</summary>
		public void updateHint()
		{
			StandardBrowser browser = sceneProvider.getBrowser() as StandardBrowser;
			if (browser != null)
			{
				Object hint = currentHintKey == null ? null : hints.get(currentHintKey);
				browser.setHint(hint == null ? "" : (String) hint);
			}
		}

		/// <summary>The hints and cursor text shown while the mouse rests on the object: by default none.</summary>
		public virtual RolloverStatus findRolloverStatus(Object rolledOverObject)
		{
			return ROLLOVER_DEFAULT;
		}

		public RolloverStatus updateRolloverStatus(Object rolledOverObject)
		{
			return findRolloverStatus(rolledOverObject);
		}

		/// <summary>Rolls the scene's rollover over whatever lies under the location.</summary>
		public void updateRollover(int currentX, int currentY)
		{
			updateRollover(currentX, currentY, true);
		}

		/// <summary>As updateRollover, and with findBestView a drawing view under the location counts too.</summary>
		public void updateRollover(int currentX, int currentY, bool findBestView)
		{
			RolloverHelper helper = getRolloverHelper();
			if (helper != null)
			{
				helper.setCurrentListener(this);
				helper.rolloverLocation(currentX, currentY, findBestView);
			}
		}

		public virtual Cursor getCurrentCursor()
		{
			return Cursor.DEFAULT;
		}

		public void setMultiSelecting(bool multiSelecting)
		{
			this.multiSelecting = multiSelecting;
		}

		public bool isMultiSelecting()
		{
			return multiSelecting;
		}

		public void setClearOnEmptyClick(bool clearOnEmptyClick)
		{
			this.clearOnEmptyClick = clearOnEmptyClick;
		}

		/// <summary>Whether a click on empty space clears the selection.</summary>
		public virtual bool getClearOnEmptyClick()
		{
			return clearOnEmptyClick;
		}

		public void enableSelection()
		{
			selectionEnabled = true;
		}

		public void disableSelection()
		{
			selectionEnabled = false;
		}

		public bool isSelectionEnabled()
		{
			return selectionEnabled;
		}

		public void enableZoom()
		{
			zoomEnabled = true;
		}

		public void disableZoom()
		{
			zoomEnabled = false;
		}

		public bool isZoomEnabled()
		{
			return zoomEnabled;
		}

		public void enableRotation()
		{
			rotationEnabled = true;
		}

		public void disableRotation()
		{
			rotationEnabled = false;
		}

		public bool isRotationEnabled()
		{
			return rotationEnabled;
		}

		public void enableMovement()
		{
			movementEnabled = true;
		}

		public void disableMovement()
		{
			movementEnabled = false;
		}

		public bool isMovementEnabled()
		{
			return movementEnabled;
		}

		public void enableGrid(TransformXYZ transform)
		{
			getSceneBuilder().enableGrid(transform);
		}

		public void disableGrid()
		{
			getSceneBuilder().disableGrid();
		}

		/// <summary>The objects under the location go into the set.</summary>
		public virtual void fillPickSet(int currentX, int currentY, Set adapterSet)
		{
			Container found = getSceneBuilder().findObjectsAtLocation(currentX, currentY);
			if (found == null)
				return;
			for (ForwardIterator it = found.start(); !it.atEnd(); it.advance())
				adapterSet.add(it.get());
		}

		/// <summary>The clipping objects that cut the scene: none by default.</summary>
		public virtual Sequence getClipperSet()
		{
			return new com.fenvovio.jgl.Array();
		}

		public virtual InterestArea getCurrentInterestArea()
		{
			return null;
		}

		/// <summary>Acts on an object chosen from a pick list; subclasses select it.</summary>
		public virtual void executeSelectCommand(Object @object)
		{
		}

		/// <summary>The objects under the mouse that an extended pick steps through, and the one at hand.</summary>
		private Sequence pickList;
		private int pickIndex;

		public bool isPickListActive()
		{
			return pickList != null;
		}

		/// <summary>
		/// Picks through overlapping objects: the first call lists the objects under the mouse,
		/// each further call steps to the next of them, round the list. A click accepts the one at
		/// hand; the popup menu drops the list.
		/// </summary>
		public virtual void pickObjectExtended()
		{
			if (pickList == null)
			{
				Point location = getLastLocation();
				Set found = new HashSet();
				fillPickSet(location.x, location.y, found);
				if (found.isEmpty())
					return;
				pickList = new com.fenvovio.jgl.Array();
				for (ForwardIterator it = found.start(); !it.atEnd(); it.advance())
					pickList.add(it.get());
				pickIndex = 0;
			}
			else
			{
				pickIndex = (pickIndex + 1) % pickList.size();
			}
		}

		/// <summary>Selects the object at hand in the pick list, and closes the list.</summary>
		public void acceptPickList()
		{
			Object picked = pickList.at(pickIndex);
			pickList = null;
			executeSelectCommand(picked);
		}

		public void removePickList()
		{
			pickList = null;
		}

		/// <summary>True when there are objects under the mouse for an extended pick.</summary>
		public bool hasSomethingPicked()
		{
			Point location = getLastLocation();
			Set found = new HashSet();
			fillPickSet(location.x, location.y, found);
			return !found.isEmpty();
		}

		/// <summary>The canvas point where a world point shows.</summary>
		public Point getScreenPoint(PointXYZ point)
		{
			return getActiveCanvas().worldToScreen(point);
		}

		/// <summary>
		/// Adds to the result each item whose figure lies inside the area from start to end or,
		/// unless only containment counts, crosses it. Items with neither a figure nor a point
		/// are left out.
		/// </summary>
		public void checkToSelect(Sequence items, Sequence result, PointUV start, PointUV end, bool checkOnlyForContainment)
		{
			if (items == null)
				return;
			ExtentUV area = new ExtentUV(start, end);
			for (ForwardIterator it = items.start(); !it.atEnd(); it.advance())
			{
				Object item = it.get();
				FigureUV figure = item is com.renvonix.engineering.IBlockComponent ? ((com.renvonix.engineering.IBlockComponent) item).getFigure()
					: item is com.renvonix.constraint.IReferencePointUV ? new NodeUV(((com.renvonix.constraint.IReferencePointUV) item).getPoint()) : null;
				if (figure != null && (figure.isInsideExtents(area) || (!checkOnlyForContainment && figure.isIntersectingExtents(area))))
					result.add(item);
			}
		}

		public virtual bool rotateViewAroundPickedPoint()
		{
			return false;
		}

		public virtual void startRotatingView(int currentX, int currentY)
		{
			sceneProvider.startChangingView();
		}

		public virtual void stopRotatingView()
		{
			sceneProvider.stopChangingView();
		}

		public RayXYZ getRay(int x, int y)
		{
			return getActiveCanvas().getSelectionRay(x, y);
		}

		/// <summary>Pans the scene by the mouse travel since the last location.</summary>
		public void moveScene(int currentX, int currentY)
		{
			if (!movementEnabled)
				return;
			Point last = getLastLocation();
			GeometryCanvas canvas = getActiveCanvas();
			PointUV from = canvas.getFrontPoint(last.x, last.y);
			PointUV to = canvas.getFrontPoint(currentX, currentY);
			canvas.panViewport(from.u - to.u, from.v - to.v);
		}

		public override void cancel()
		{
		}

		public override void cancelDragging()
		{
		}

		public override void cancelMiddleDragging()
		{
		}

		/// <summary>
		/// Selects what the mouse rests on (the context's rollover, with the point where it was
		/// picked); a click on nothing clears the selection. While multi-selecting, or with
		/// control held, the object is added to the selection.
		/// </summary>
		public override void executeClickCommand(int currentX, int currentY)
		{
			if (!selectionEnabled)
				return;
			SceneBuilder builder = getSceneBuilder();
			builder.getContext().select(builder.getContext().getRollover(), builder.getLastPickedPoint(), !multiSelecting && !isControlling());
		}

		public override void executeDoubleClickCommand(int currentX, int currentY)
		{
		}

		public override void executeMiddleClickCommand(int currentX, int currentY)
		{
		}

		/// <summary>False: the listener shows no popup menu of its own.</summary>
		public override bool executePopupMenuCommand(int currentX, int currentY)
		{
			return false;
		}

		public override void executePropertiesCommand(int currentX, int currentY)
		{
		}

		public override void onActivate()
		{
		}

		public override void onDeactivate()
		{
		}

		public override void onEscape()
		{
		}

		public override void onSuspend()
		{
		}

		public override void onResume()
		{
		}

		public override void setRolloverDelay(int delayInMilliseconds)
		{
		}

		public override void startAlting()
		{
		}

		public override void startControlling()
		{
		}

		public override void startDragging(int currentX, int currentY)
		{
		}

		public override void startMiddleDragging(int currentX, int currentY)
		{
		}

		public override void startShifting()
		{
		}

		public override void stopAlting()
		{
		}

		public override void stopControlling()
		{
		}

		public override void stopDragging(int currentX, int currentY)
		{
		}

		public override void stopMiddleDragging(int currentX, int currentY)
		{
		}

		public override void stopShifting()
		{
		}

		public override void updateCamera()
		{
		}

		public override void updateDragLocation(int currentX, int currentY)
		{
		}

		public override void updateMiddleDragLocation(int currentX, int currentY)
		{
		}

		/// <summary>Rolls over what lies under the mouse.</summary>
		public override void updateMoveLocation(int currentX, int currentY)
		{
			updateRollover(currentX, currentY);
		}

		public override void wheelRoll(double delta)
		{
		}

		/// <summary>Zooms the active canvas about the location, a wheel notch at a time.</summary>
		public override void wheelRoll(double delta, int currentX, int currentY)
		{
			if (!zoomEnabled)
				return;
			getActiveCanvas().zoom(delta > 0 ? 1.25 : 0.8, currentX, currentY);
			wheelRoll(delta);
		}
	}
}
