/*
 * Moves selected block items by a vector the user defines with a from point and a to point, and
 * previews the moved copies. State is kept in a BlockTranslationMediator from the context. Clicks
 * and point picks are routed to it by the current interest area. The nested TranslationObserver
 * responds to mediator changes by updating pick mode, lasso dragging, interest area and preview.
 * RolloverFilter narrows what can be picked in each area. initialize forces the listener to
 * include reference points in selection, and terminate restores the earlier setting, detaches the
 * observer and filter, and cancels the mediator.
 */
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
    public sealed class BlockTranslationPlugin : SelectionPlugin
    {
        /// <summary>
        /// Screen markers for the start and end points. They are null whenever the mediator has no
        /// such point.
        /// </summary>
        private com.renvonix.ui.directX.HotSpotUV startPointCrossHair, endPointCrossHair;

        /// <summary>
        /// These are static, so every initialize overwrites them from its color scheme for all
        /// instances.
        /// </summary>
        private static int FROM_POINT_COLOR;
        private static int TO_POINT_COLOR;
        private BlockTranslationMediator mediator;
        private MediatorObserver helper;
        private UnaryPredicate rolloverCallback;
        /// <summary>
        /// The listener's setting from before initialize forced it to true. terminate restores it.
        /// </summary>
        private bool originalRefPointSelection;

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
        /// In the selection area the base class handles the click. Otherwise the screen position
        /// becomes a reference point and is stored as start or end. Unlike setSelectedPoint, this
        /// does not move on to the next interest area. Any other area ignores the click.
        /// </summary>
        public override void click(int currentX, int currentY)
        {
            if (BlockTranslationMediator.SELECT_ITEMS.Equals(mediator.getCurrentInterestArea()))
                base.click(currentX, currentY);
            else
            {
                PointUV point = getListener().getReferencePoint(currentX, currentY).getPoint();
                if (BlockTranslationMediator.PICK_FROM_POINT.Equals(mediator.getCurrentInterestArea()))
                {
                    mediator.setStartPoint(point);
                    return;
                }
                if (BlockTranslationMediator.PICK_TO_POINT.Equals(mediator.getCurrentInterestArea()))
                {
                    mediator.setEndPoint(point);
                    return;
                }
            }
        }

        public override void initialize(BlockListener listener)
        {
            // Colors are read before initMediator creates the observer that draws with them. The
            // filter is registered only after initMediator, because it reads plugin.mediator on
            // every call.
            base.initialize(listener, "ACTION_BlockTranslationPlugin");
            originalRefPointSelection = listener.getIncludeReferencePointsInSelectionArea();
            listener.includeReferencePointsInSelectionArea(true);
            initPreviewColorSchemes(listener.getColorScheme());
            initMediator();
            getContext().addSelectionFilterCallback(rolloverCallback);
        }

        public override void initHints()
        {
            base.initHints();
            getListener().addHintString(BlockTranslationMediator.PICK_FROM_POINT, LString.getLocalizedString("DLG_BlockTranslation_MSG_1"));
            getListener().addHintString(BlockTranslationMediator.PICK_TO_POINT, LString.getLocalizedString("DLG_BlockTranslation_MSG_2"));
            getListener().addHintString(BlockTranslationMediator.SELECT_ITEMS, LString.getLocalizedString("DLG_BlockTranslation_MSG_3"));
            addInterestAreaHint(BlockTranslationMediator.PICK_FROM_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_From"));
            addInterestAreaHint(BlockTranslationMediator.PICK_TO_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_To"));
            // Picking starts with the item-selection prompt.
            getListener().updateHint(BlockTranslationMediator.SELECT_ITEMS);
        }

        public override void postInitialize()
        {
            // Runs the observer once with no argument, so pick mode, lasso, area and preview match
            // the mediator before any change is reported.
            helper.updateMediatorObserver(mediator, null);
        }

        /// <summary>
        /// Undoes initialize in reverse order. The preview is erased first, while the listener is
        /// still attached.
        /// </summary>
        public override void terminate()
        {
            erasePreview();
            mediator.deleteObserver(helper);
            getContext().removeSelectionFilterCallback(rolloverCallback);
            mediator.cancel();
            getListener().includeReferencePointsInSelectionArea(originalRefPointSelection);
            base.terminate();
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            getListener().updateHint(mediator.getCurrentInterestArea());
        }

        /// <summary>
        /// Hovering updates the mediator's start or end point without advancing the interest area.
        /// </summary>
        public override void previewSelectedPoint(PointUV selectedPoint)
        {
            if (BlockTranslationMediator.PICK_FROM_POINT.Equals(mediator.getCurrentInterestArea()))
            {
                mediator.setStartPoint(selectedPoint);
                return;
            }
            if (BlockTranslationMediator.PICK_TO_POINT.Equals(mediator.getCurrentInterestArea()))
            {
                mediator.setEndPoint(selectedPoint);
                return;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Confirming a point advances the sequence. Picking a from point switches to
        /// PICK_TO_POINT, and picking the to point switches back to PICK_FROM_POINT so another pair
        /// can be entered. In any other area the point is ignored.
        /// </summary>
        public override void setSelectedPoint(PointUV selectedPoint)
        {
            if (BlockTranslationMediator.PICK_FROM_POINT.Equals(mediator.getCurrentInterestArea()))
            {
                mediator.setStartPoint(selectedPoint);
                mediator.setCurrentInterestArea(BlockTranslationMediator.PICK_TO_POINT);
                return;
            }
            if (BlockTranslationMediator.PICK_TO_POINT.Equals(mediator.getCurrentInterestArea()))
            {
                mediator.setEndPoint(selectedPoint);
                mediator.setCurrentInterestArea(BlockTranslationMediator.PICK_FROM_POINT);
                return;
            }
            else
            {
                return;
            }
        }

        private void erasePreview()
        {
            removeCrossHairs();
            getListener().clearPreview();
        }

        private void initMediator()
        {
            mediator = getContext().getBlockTranslationMediator();
            // The mediator is activated before the observer is created. terminate later removes
            // that observer with deleteObserver.
            mediator.activate();
            helper = new TranslationObserver(this, mediator);
        }

        private void initPreviewColorSchemes(ColorScheme colorScheme)
        {
            FROM_POINT_COLOR = colorScheme.getColor(1);
            TO_POINT_COLOR = colorScheme.getColor(24);
        }

        private void removeCrossHairs()
        {
            if (startPointCrossHair != null)
            {
                startPointCrossHair.remove();
                startPointCrossHair = null;
            }
            if (endPointCrossHair != null)
            {
                endPointCrossHair.remove();
                endPointCrossHair = null;
            }
        }

        /// <summary>
        /// Both markers are rebuilt from scratch. A point the mediator has cleared leaves no marker
        /// behind.
        /// </summary>
        private void updateCrossHairs()
        {
            if (startPointCrossHair != null)
            {
                startPointCrossHair.remove();
                startPointCrossHair = null;
            }
            if (mediator.getStartPoint() != null)
            {
                startPointCrossHair = getListener().newHotSpotUV(null, mediator.getStartPoint());
                startPointCrossHair.setColor(FROM_POINT_COLOR);
                startPointCrossHair.setHotSpotType(1);
            }
            if (endPointCrossHair != null)
            {
                endPointCrossHair.remove();
                endPointCrossHair = null;
            }
            if (mediator.getEndPoint() != null)
            {
                endPointCrossHair = getListener().newHotSpotUV(null, mediator.getEndPoint());
                endPointCrossHair.setColor(TO_POINT_COLOR);
                endPointCrossHair.setHotSpotType(1);
            }
        }

        /// <summary>
        /// With no entities or no transform, an empty composite is still sent, which replaces the
        /// previous preview.
        /// </summary>
        private void updatePreview()
        {
            updateCrossHairs();
            TransformUV transform = mediator.getTransform();
            Sequence entities = mediator.getEntities();
            CompositeFigureUV compositefigureuv = new CompositeFigureUV();
            if (!entities.isEmpty() && transform != null)
            {
                for (ForwardIterator enumeration = entities.start(); !enumeration.atEnd();)
                    compositefigureuv.addFigure(((IBlockPrimitive)enumeration.nextElement()).getFigure().copy());

                compositefigureuv.applyTransform(transform);
            }
            getListener().updatePreview(compositefigureuv);
        }

        public BlockTranslationPlugin()
        {
            // The filter is created before the mediator exists, so it must not be called before
            // initialize.
            rolloverCallback = new RolloverFilter(this);
        }

        private sealed class RolloverFilter : UnaryPredicate
        {
            private readonly BlockTranslationPlugin plugin;

            public bool execute(object candidate)
            {
                InterestArea interestArea = plugin.mediator.getCurrentInterestArea();
                // While picking from or to points, only reference points, design points and
                // primitives whose figure is a NodeUV can be rolled over.
                if (BlockTranslationMediator.PICK_FROM_POINT.Equals(interestArea) || BlockTranslationMediator.PICK_TO_POINT.Equals(interestArea))
                    return candidate is IReferencePointUV || candidate is IDesignPoint
                        || (candidate is IBlockPrimitive && ((IBlockPrimitive)candidate).getFigure() is NodeUV);
                // Outside point picking, any primitive or reference point passes, but design
                // points do not.
                return candidate is IBlockPrimitive || candidate is IReferencePointUV;
            }

            public RolloverFilter(BlockTranslationPlugin plugin)
            {
                this.plugin = plugin;
            }
        }

        private sealed class TranslationObserver : MediatorObserver
        {
            private readonly BlockTranslationPlugin plugin;

            public override void updateMediatorObserver(Mediator target, object argument)
            {
                // Once the mediator is inactive, the listener switches back to its default plugin
                // and nothing else is updated.
                if (!plugin.mediator.isActive())
                {
                    plugin.getListener().setDefaultPlugin();
                    return;
                }
                // Pick-start mode is on only when nothing is selected and neither point is set.
                plugin.setPickStartMode(plugin.mediator.getEntities().isEmpty()
                    && plugin.mediator.getStartPoint() == null
                    && plugin.mediator.getEndPoint() == null);
                plugin.enableLassoDragging(BlockTranslationMediator.SELECT_ITEMS.Equals(plugin.mediator.getCurrentInterestArea()));
                plugin.setCurrentInterestArea(plugin.mediator.getCurrentInterestArea());
                plugin.updatePreview();
            }

            public TranslationObserver(BlockTranslationPlugin plugin, Mediator mediator)
                : base(mediator)
            {
                this.plugin = plugin;
            }
        }
    }
}
