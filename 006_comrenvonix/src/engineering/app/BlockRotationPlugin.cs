/*
 * Rotates blocks as a selection-mode plugin that mirrors a shared BlockRotationMediator. The
 * mediator holds the interest area (select items, pick center point, select angle), the chosen
 * entities, the center point and the transform, and the plugin routes clicks and point picks into
 * it. initialize must run first: it installs a rollover filter, forces reference points into area
 * selection and activates the mediator. postInitialize then pushes one update so the view matches
 * the mediator. Mediator notifications reach MediatorHelper, which either hands control to the
 * default plugin when the mediator goes inactive or refreshes pick mode, lasso dragging, hints and
 * the preview, and terminate undoes the initialize steps.
 */
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public sealed class BlockRotationPlugin : SelectionPlugin
	{
		/// <summary>
		/// Marker drawn at the mediator's center point; null when no center point is set or after
		/// the preview is erased.
		/// </summary>
		private com.renvonix.ui.directX.HotSpotUV centerPointCrossHair;

        /// <summary>
        /// Read from the listener's color scheme in initialize; being static, it is shared by all
        /// instances and overwritten by each initialize.
        /// </summary>
        static int CENTER_POINT_COLOR;
		private BlockRotationMediator mediator = null;
		private MediatorObserver helper = null;
		private UnaryPredicate rolloverCallback = null;
		/// <summary>
		/// The listener's reference-point selection setting as it was before initialize forced it
		/// on; terminate restores it.
		/// </summary>
		private bool originalRefPointSelection = false;

		public override bool getRestrictPick()
        {
            return false;
        }

        public override bool getMultiSelect()
        {
            return true;
        }

        public override bool isDirectCoordinateEntryAllowed()
        {
            return true;
        }

        /// <summary>
        /// Decides which objects under the cursor can be picked, depending on the mediator's
        /// current interest area.
        /// </summary>
        public class RolloverFilter : UnaryPredicate
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BlockRotationPlugin plugin;

			public RolloverFilter(BlockRotationPlugin plugin)
			{
				this.plugin = plugin;
				if (null == plugin)
				{
					ObjectImpl.getClass(plugin);
				}
			}

			/// <summary>
			/// Example: a block primitive whose figure is not a NodeUV is rejected while picking
			/// the center point but accepted in the item and angle areas.
			/// </summary>
			public virtual bool execute(object candidate)
			{
				InterestArea area = plugin.mediator.getCurrentInterestArea();
				bool isPickingCenterPoint = BlockRotationMediator.PICK_CENTER_POINT.Equals(area);
				if (isPickingCenterPoint)
				{
					// Only point-like candidates are allowed here, so the center lands on a
					// reference point, design point or node.
					return candidate is IReferencePointUV || candidate is IDesignPoint || (candidate is IBlockPrimitive && ((IBlockPrimitive)candidate).getFigure() is NodeUV);
				}
				else
				{
					return candidate is IBlockPrimitive || candidate is IReferencePointUV;
				}
			}

			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

        /// <summary>
        /// Keeps the plugin in step with the mediator each time the mediator notifies its
        /// observers.
        /// </summary>
        public class MediatorHelper : MediatorObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BlockRotationPlugin plugin;

			public MediatorHelper(BlockRotationPlugin plugin, Mediator mediator) : base(mediator)
			{
				this.plugin = plugin;
				if (null == plugin)
				{
					ObjectImpl.getClass(plugin);
				}
			}

			/// <summary>
			/// An inactive mediator, such as one that has been cancelled, hands control to the
			/// listener's default plugin; otherwise the plugin state is rebuilt from the mediator.
			/// </summary>
			public override void updateMediatorObserver(Mediator target, object argument)
			{
				if (!this.plugin.mediator.isActive())
				{
					this.plugin.getListener().setDefaultPlugin();
				}
				else
				{
					// Start mode applies only while nothing has been chosen yet, meaning no
					// entities and no center point.
					this.plugin.setPickStartMode(this.plugin.mediator.getEntities().isEmpty() && null == this.plugin.mediator.getCenterPoint());
					// Lasso dragging is on only in the item-selection area and off while picking
					// the center or the angle.
					this.plugin.enableLassoDragging(BlockRotationMediator.SELECT_ITEMS.Equals(this.plugin.mediator.getCurrentInterestArea()));
					this.plugin.setCurrentInterestArea(this.plugin.mediator.getCurrentInterestArea());
					// Comes last, so the crosshair and the transformed preview reflect the state
					// set just above.
					this.plugin.updatePreview();
				}
			}

			public new virtual System.Object MemberwiseClone()
			{
			   ObjectImpl.clone(this);
			   return base.MemberwiseClone();
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
        /// <summary>
        /// The filter is created here so it already exists when initialize registers it with the
        /// context.
        /// </summary>
        public BlockRotationPlugin()
		{
			rolloverCallback = new RolloverFilter(this);
		}

		public override void initialize(BlockListener listener)
		{
			BlockRotationPlugin @this = this;
			base.initialize(listener, "ACTION_BlockRotationPlugin");
			// Saved before the next line overwrites it, so terminate can put it back.
			this.originalRefPointSelection = listener.getIncludeReferencePointsInSelectionArea();
			listener.includeReferencePointsInSelectionArea(true);
			// Sets CENTER_POINT_COLOR before postInitialize can draw the first crosshair.
			@this.initPreviewColorSchemes(listener.getColorScheme());
			@this.initMediator();
            getContext().addSelectionFilterCallback(this.rolloverCallback);
		}

		/// <summary>
		/// Registers a hint for each of the three interest areas plus the extra center-point hint,
		/// then shows the item-selection hint as the starting one.
		/// </summary>
		public override void initHints()
		{
			base.initHints();
			getListener().addHintString(BlockRotationMediator.PICK_CENTER_POINT, LString.getLocalizedString("DLG_BlockRotation_MSG_1"));
			getListener().addHintString(BlockRotationMediator.SELECT_ANGLE, LString.getLocalizedString("DLG_BlockRotation_MSG_2"));
			getListener().addHintString(BlockRotationMediator.SELECT_ITEMS, LString.getLocalizedString("DLG_BlockRotation_MSG_3"));
			addInterestAreaHint(BlockRotationMediator.PICK_CENTER_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Center"));
			getListener().updateHint(BlockRotationMediator.SELECT_ITEMS);
		}

		public override void postInitialize()
		{
			// The helper is created in initialize, so this must follow it; it applies mediator
			// state before any real notification arrives.
			this.helper.updateMediatorObserver(this.mediator, null);
		}

		public override void terminate()
		{
			BlockRotationPlugin @this = this;
			@this.erasePreview();
			// The observer is removed before cancel, so the cancel's notification cannot reach the
			// helper and call setDefaultPlugin during teardown.
			this.mediator.deleteObserver(this.helper);
			this.mediator.cancel();
            getContext().removeSelectionFilterCallback(this.rolloverCallback);
			getListener().includeReferencePointsInSelectionArea(this.originalRefPointSelection);
			base.terminate();
		}

		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			// The hint is refreshed on every mouse move so it follows the current interest area.
			getListener().updateHint(this.mediator.getCurrentInterestArea());
		}

		/// <summary>
		/// In the item area the click goes to normal selection picking. In the center-pick area it
		/// is snapped to the listener's reference point under the cursor, which becomes the center.
		/// In the angle area it is ignored here.
		/// </summary>
		public override void click(int currentX, int currentY)
		{
			if (BlockRotationMediator.SELECT_ITEMS.Equals(this.mediator.getCurrentInterestArea()))
			{
				base.click(currentX, currentY);
			}
			else if (BlockRotationMediator.PICK_CENTER_POINT.Equals(this.mediator.getCurrentInterestArea()))
			{
				PointUV point = getListener().getReferencePoint(currentX, currentY).getPoint();
				this.mediator.setCenterPoint(point);
			}
		}
		
		/// <summary>
		/// Both previewed and committed points set the center while picking it, so the center
		/// follows a point while it is still being previewed; in other areas both are ignored.
		/// </summary>
		public override void previewSelectedPoint(PointUV selectedPoint)
		{
			if (BlockRotationMediator.PICK_CENTER_POINT.Equals(this.mediator.getCurrentInterestArea()))
			{
				this.mediator.setCenterPoint(selectedPoint);
			}
		}
		
		public override void setSelectedPoint(PointUV selectedPoint)
		{
			if (BlockRotationMediator.PICK_CENTER_POINT.Equals(this.mediator.getCurrentInterestArea()))
			{
				this.mediator.setCenterPoint(selectedPoint);
			}
		}

		private void erasePreview()
		{
			BlockRotationPlugin @this = this;
			@this.removeCrossHairs();
			getListener().clearPreview();
		}

		/// <summary>
		/// Activates the shared mediator from the context before the helper is built around it.
		/// </summary>
		private void initMediator()
		{
			mediator = getContext().getBlockRotationMediator();
			this.mediator.activate();
			this.helper = new MediatorHelper(this, this.mediator);
		}

		private void initPreviewColorSchemes(com.renvonix.utils.ColorScheme colorScheme)
		{
            CENTER_POINT_COLOR = colorScheme.getColor(1);
        }
		
        private void removeCrossHairs()
        {
            if (null != this.centerPointCrossHair)
            {
                this.centerPointCrossHair.remove();
				this.centerPointCrossHair = null;
            }
        }

		/// <summary>
		/// Always drops the old marker and makes a new one at the current center point, so moving
		/// the center leaves no stale marker; with no center point, nothing is drawn.
		/// </summary>
		private void updateCrossHairs()
		{
			if(null != this.centerPointCrossHair)
			{
				this.centerPointCrossHair.remove();
				this.centerPointCrossHair = null;
			}
			if(null != this.mediator.getCenterPoint())
			{
				this.centerPointCrossHair = getListener().newHotSpotUV(null, this.mediator.getCenterPoint());
				this.centerPointCrossHair.setColor(CENTER_POINT_COLOR);
				this.centerPointCrossHair.setHotSpotType(1);
			}
		}
		
		/// <summary>
		/// Sends a preview even when there are no entities or no transform yet; the composite is
		/// then empty and replaces any earlier preview.
		/// </summary>
		private void updatePreview()
		{
			BlockRotationPlugin @this = this;
			@this.updateCrossHairs();
			TransformUV transform = this.mediator.getTransform();
			Sequence entities = this.mediator.getEntities();
			CompositeFigureUV previewFigure = new CompositeFigureUV();
			if (!entities.isEmpty() && null != transform)
			{
				ForwardIterator iter = entities.start();
				while (!iter.atEnd())
				{
					// The figures are copied so the transform applied below moves only the preview
					// and not the selected primitives.
					previewFigure.addFigure(((IBlockPrimitive)iter.nextElement()).getFigure().copy());
				}
				previewFigure.applyTransform(transform);
				
			}
			getListener().updatePreview(previewFigure);
		}
	}
}
