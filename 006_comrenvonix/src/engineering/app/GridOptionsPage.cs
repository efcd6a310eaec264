/*
 * Builds the grid options page, which sets grid spacing along three axes and toggles grid display
 * and snapping, laid out either as a dialog page or as a one-row overlay strip. The constructor
 * lays out the controls for the chosen layout, links caption labels, and then creates a
 * GridOptionsPageHelper bound to the GridOptionsMediator. When the control is created, that helper
 * pulls the mediator's spacings and flags into the controls. Changes flow back through the change
 * handlers: each one range-checks the edit's value, converts its units and writes it to the
 * mediator. hasChanged, commitChanges and cancelChanges all delegate to that same mediator.
 */
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.drawing;
using com.renvonix.drawing.client;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Options page whose controls mirror one GridOptionsMediator, which all reads and writes go
    /// through. The layout is chosen once at construction from DIALOG_LAYOUT or OVERLAY_LAYOUT.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
    public class GridOptionsPage : StandardPage, IOptionsPage
    {
        /// <summary>
        /// Uses the dialog layout, which places all three spacing edits.
        /// </summary>
        public GridOptionsPage(GridOptionsMediator gridMediator, EngineeringContext context) : this(gridMediator, context, DIALOG_LAYOUT)
        {
        }

        /// <summary>
        /// The order matters: initForm creates the layout and registers the change handlers,
        /// initUIScheme then links caption labels, and initMediator creates the helper that
        /// onCreateControl later uses to fill the controls. The layoutType field must be set before
        /// initForm and initUIScheme run, because both branch on it.
        /// </summary>
        public GridOptionsPage(GridOptionsMediator gridMediator, EngineeringContext context, int layoutType)
        {
            this.setLocalizationMode(2);
            this.engineeringContext = context;
            this.layoutType = layoutType;
            this.uSpacingEdit.setContext(context);
            this.vSpacingEdit.setContext(context);
            this.wSpacingEdit.setContext(context);
            initForm();
            initUIScheme();
            initResources();
            this.setHelpID("Grid");
            this.initMediator(gridMediator);
            // In the dialog layout, spacingBox is a sibling of gridGroup placed inside its bounds,
            // so it is raised above the group box to stay visible.
            this.spacingBox.bringToFront();
            this.setLayout(0);
            // When the mediator reports a drawing, the third axis is not editable, so the W edit
            // and its Z caption are disabled. The overlay layout never places these controls.
            if (gridMediator.getIsDrawing())
            {
                this.wSpacingEdit.setEnabled(false);
                this.flatLabel3.setEnabled(false);
            }
        }

        /// <summary>
        /// The focused MeasurementEdit commits its pending value first, so a number still being
        /// typed is counted before the mediator is asked whether anything changed.
        /// </summary>
        public virtual bool hasChanged()
        {
            Control component = this.getActiveControl();
            if (this.getActiveControl() is MeasurementEdit) 
            {
                ((MeasurementEdit)component).commitCurrentValue();
            }
            return this.gridMediator.hasChanged();
        }

        public virtual void cancelChanges()
        {
            this.gridMediator.cancel();
        }

        public virtual void commitChanges()
        {
            this.gridMediator.commit();
        }

        /// <summary>
        /// Always true; invalid spacings are rejected earlier in the change handlers and never
        /// reach the mediator.
        /// </summary>
        public virtual bool canCommit()
        {
            return true;
        }

        public static void show(Control owner)
        {
        }

        /// <summary>
        /// This writes the mediator's spacings into the edits with the same unit conversion as
        /// updateUSpacing and the other helper updates.
        /// </summary>
        public virtual void populate()
        {
            // Only the spacing edits are refreshed here; unlike the helper's updatePageHelper, the
            // show-grid and snap check boxes are left as they are.
            this.updateUSpacing(this.gridMediator.getUSpacing());
            this.updateVSpacing(this.gridMediator.getVSpacing());
            this.updateWSpacing(this.gridMediator.getWSpacing());
        }

        public override void onCreateControl()
        {
            base.onCreateControl();
            // Fills every control from the mediator once the control exists, replacing the
            // placeholder zeros set in initForm.
            this.helper.updatePageHelper(null);
        }

        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
            this.helper.checkDialogOk();
        }

        /// <summary>
        /// Accepts only spacings strictly between 0 and 10000, measured in the edit's own value
        /// before any unit conversion. For example, 0 or -1 shows the first warning, 10000 shows
        /// the second, and 12.5 passes. On rejection the user sees a warning and the caller skips
        /// the mediator update, so the mediator keeps its previous value.
        /// </summary>
        private bool checkSpacing(double spacing)
        {
            bool spacingValid;
            if (spacing <= 0d) 
            {
                WarningPage.show(LString.getLocalizedString("DLG_GridOptionsPage_1047"), LString.getLocalizedString("DLG_GridOptionsPage_1048"));
                spacingValid = false;
            }
            else if (spacing >= 10000d) 
            {
                WarningPage.show(LString.getLocalizedString("DLG_GridOptionsPage_1049"), LString.getLocalizedString("DLG_GridOptionsPage_1048"));
                spacingValid = false;
            }
            else 
            {
                spacingValid = true;
            }
            return spacingValid;
        }

        private void initMediator(GridOptionsMediator gridMediator)
        {
            this.gridMediator = gridMediator;
            // The same mediator is passed twice: once as the generic Mediator for the PageHelper
            // base class and once typed, so that updatePageHelper can read grid-specific values.
            this.helper = new GridOptionsPage.GridOptionsPageHelper(this, this, gridMediator, gridMediator);
        }

        private void initResources()
        {
        }

        /// <summary>
        /// Caption labels are linked only in the dialog layout. Pairing follows position: the U
        /// edit goes with the X label (flatLabel2), V with Y (flatLabel1) and W with Z
        /// (flatLabel3).
        /// </summary>
        private void initUIScheme()
        {
            if (this.layoutType == DIALOG_LAYOUT) 
            {
                this.vSpacingEdit.setCaptionLabel(this.flatLabel1);
                this.uSpacingEdit.setCaptionLabel(this.flatLabel2);
                this.wSpacingEdit.setCaptionLabel(this.flatLabel3);
            }
        }

        /// <summary>
        /// A value outside checkSpacing's range is dropped, so the edit can show a number the
        /// mediator does not have. Valid values are converted with convertFromModelToDisplayUnits
        /// before being stored.
        /// </summary>
        private void onUSpacingEditValueChanged(object source, Event @event)
        {
            this.insideChange = true;
            double uSpacing = this.uSpacingEdit.getDoubleValue();
            if (this.checkSpacing(uSpacing)) 
            {
                // Worked example with illustrative factors: if the distance factory's conversion
                // factor is 2 and the active view's unit factor is 3, an edit value of 5 is stored
                // in the mediator as 5 * 2 * 3 = 30.
                double newUSpacing = this.convertFromModelToDisplayUnits(uSpacing);
                this.gridMediator.setUSpacing(newUSpacing);
            }
            this.insideChange = false;
        }

        /// <summary>
        /// Same flow as the U handler, applied to the V spacing.
        /// </summary>
        private void onVSpacingEditValueChanged(object source, Event @event)
        {
            this.insideChange = true;
            double vSpacing = this.vSpacingEdit.getDoubleValue();
            if (this.checkSpacing(vSpacing)) 
            {
                double newVSpacing = this.convertFromModelToDisplayUnits(vSpacing);
                this.gridMediator.setVSpacing(newVSpacing);
            }
            this.insideChange = false;
        }

        /// <summary>
        /// Same flow as the U handler, applied to the W spacing. Only the dialog layout registers
        /// this handler.
        /// </summary>
        private void onWSpacingEditValueChanged(object source, Event @event)
        {
            this.insideChange = true;
            double wSpacing = this.wSpacingEdit.getDoubleValue();
            if (this.checkSpacing(wSpacing)) 
            {
                double newWSpacing = this.convertFromModelToDisplayUnits(wSpacing);
                this.gridMediator.setWSpacing(newWSpacing);
            }
            this.insideChange = false;
        }

        /// <summary>
        /// Check boxes report through their click events, so the mediator is updated on each click
        /// with the box's new checked state.
        /// </summary>
        private void onSnapToGridChanged(object source, Event @event)
        {
            this.gridMediator.setSnapToGrid(this.snapToGridCheck.getChecked());
        }

        private void onShowGridChanged(object source, Event @event)
        {
            this.gridMediator.setVisible(this.showGridCheck.getChecked());
        }

        /// <summary>
        /// The update methods below write mediator values into controls. The helper calls them, so
        /// they stay private to the page but reachable from the nested class.
        /// </summary>
        private void updateSnapToGrid(bool snapToGrid)
        {
            this.snapToGridCheck.setChecked(snapToGrid);
        }

        private void updateVisible(bool visible)
        {
            this.showGridCheck.setChecked(visible);
        }

        private void updateUSpacing(double value)
        {
            // Converts the mediator's value into the edit's units, mirroring the change handlers.
            // With the example factors 2 and 3, a stored 30 shows as 30 / 2 / 3 = 5, provided
            // getConversionFactor with swapped indexes returns the reciprocal.
            double newValue = this.convertFromDisplayToModelUnits(value);
            this.uSpacingEdit.setValue(newValue);
        }

        private void updateVSpacing(double value)
        {
            double newValue = this.convertFromDisplayToModelUnits(value);
            this.vSpacingEdit.setValue(newValue);
        }

        private void updateWSpacing(double value)
        {
            double newValue = this.convertFromDisplayToModelUnits(value);
            this.wSpacingEdit.setValue(newValue);
        }

        /// <summary>
        /// Used when values travel from the mediator to the edits. The conversion goes from the
        /// current unit index to the default unit index, and then the active view's design model
        /// unit factor is divided out. Without an active view, only the distance factory's factor
        /// applies.
        /// </summary>
        private double convertFromDisplayToModelUnits(double displayUnitValue)
        {
            MeasurementFactory factory = this.engineeringContext.getDistanceFactory();
            string defaultUnitString = factory.getDelimiters().getDefaultUnitString();
            string currentUnitString = factory.getCurrentUnitString();
            int index = DelimiterSet.getInternalUnitIndex(defaultUnitString);
            int fromIndex = DelimiterSet.getInternalUnitIndex(currentUnitString);
            double conversionFactor = DelimiterSet.getConversionFactor(fromIndex, index);
            IDrawingView activeViewForGrid = this.getActiveViewForGrid();
            if (activeViewForGrid != null) 
            {
                conversionFactor /= DelimiterSet.getUnitConversionFactor(activeViewForGrid.getDesignModelUnits());
            }

            return displayUnitValue * conversionFactor;
        }

        /// <summary>
        /// Used when values travel from the edits to the mediator. It is the mirror of
        /// convertFromDisplayToModelUnits: the index pair runs from default to current, and the
        /// view's unit factor multiplies instead of divides. Any change to one method must be
        /// matched in the other, or values drift each time the page is refreshed.
        /// </summary>
        private double convertFromModelToDisplayUnits(double modelUnitValue)
        {
            MeasurementFactory factory = this.engineeringContext.getDistanceFactory();
            string defaultUnitString = factory.getDelimiters().getDefaultUnitString();
            string currentUnitString = factory.getCurrentUnitString();
            int fromIndex = DelimiterSet.getInternalUnitIndex(defaultUnitString);
            int toIndex = DelimiterSet.getInternalUnitIndex(currentUnitString);
            double conversionFactor = DelimiterSet.getConversionFactor(fromIndex, toIndex);
            IDrawingView activeViewForGrid = this.getActiveViewForGrid();
            if (activeViewForGrid != null) 
            {
                conversionFactor *= DelimiterSet.getUnitConversionFactor(activeViewForGrid.getDesignModelUnits());
            }

            return modelUnitValue * conversionFactor;
        }

        /// <summary>
        /// Returns the active view of the current drafting context only when the engineering
        /// context is a DrawingContext that has one. Otherwise it returns null, which makes both
        /// conversions skip the design-model-units factor.
        /// </summary>
        private IDrawingView getActiveViewForGrid()
        {
            IDrawingView returnValue;
            if (this.engineeringContext is DrawingContext) 
            {
                DraftingContext context = ((DrawingContext)this.engineeringContext).getCurrentDraftingContext();
                if (context != null) 
                {
                    returnValue = context.getActiveView();
                    return returnValue;
                }
            }

            returnValue = null;
            return returnValue;
        }

        private void initForm()
        {
            // Dialog layout: an outer grid group box holds the two check boxes, and a separate
            // spacing box, placed 16 pixels inside the group's top-left corner, holds the three
            // labelled edits.
            if (this.layoutType == DIALOG_LAYOUT) 
            {
                this.setSize(new Point(430, 175));
                this.setText(LString.getLocalizedString("Grid"));
                this.gridGroup.setControlID("gridGroup");

                this.gridGroup.setLocation(new Point(8, 8));
                this.gridGroup.setSize(new Point(398, 128));
                this.gridGroup.setTabIndex(0);
                this.gridGroup.setTabStop(false);
                this.gridGroup.setText(LString.getLocalizedString("DLG_GridOptionsPage_1051"));
                this.spacingBox.setControlID("spacingBox");

                // The position is taken from gridGroup's own location, so moving the group box
                // moves the spacing box with it. Both are children of the page rather than nested.
                this.spacingBox.setLocation(new Point(this.gridGroup.getLeft() + 16, this.gridGroup.getTop() + 16));
                this.spacingBox.setSize(new Point(160, 104));
                this.spacingBox.setTabIndex(0);
                this.spacingBox.setTabStop(false);
                this.spacingBox.setText(LString.getLocalizedString("DLG_GridOptionsPage_1052"));
                this.spacingBox.bringToFront();
                this.flatLabel1.setControlID("flatLabel1");

                // Label rows sit at y = 26, 50 and 74, level with the edits at y = 24, 48 and 72,
                // so X, Y and Z line up with the U, V and W edits.
                this.flatLabel1.setLocation(new Point(8, 50));
                this.flatLabel1.setSize(new Point(24, 20));
                this.flatLabel1.setTabIndex(0);
                this.flatLabel1.setTabStop(false);
                this.flatLabel1.setText(LString.getLocalizedString("RENVONIX_GRIDOPTIONSPAGE_Y_PRIME"));
                this.flatLabel1.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
                this.flatLabel2.setControlID("flatLabel2");

                this.flatLabel2.setLocation(new Point(8, 26));
                this.flatLabel2.setSize(new Point(24, 20));
                this.flatLabel2.setTabIndex(0);
                this.flatLabel2.setTabStop(false);
                this.flatLabel2.setText(LString.getLocalizedString("RENVONIX_GRIDOPTIONSPAGE_X_PRIME"));
                this.flatLabel2.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
                this.flatLabel3.setControlID("flatLabel3");

                this.flatLabel3.setLocation(new Point(8, 74));
                this.flatLabel3.setSize(new Point(24, 20));
                this.flatLabel3.setTabIndex(0);
                this.flatLabel3.setTabStop(false);
                this.flatLabel3.setText(LString.getLocalizedString("RENVONIX_GRIDOPTIONSPAGE_Z_PRIME"));
                this.flatLabel3.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
                this.uSpacingEdit.setControlID("uSpacingEdit");

                this.uSpacingEdit.setLocation(new Point(32, 24));
                this.uSpacingEdit.setSize(new Point(122, 20));
                this.uSpacingEdit.setTabIndex(1);
                this.uSpacingEdit.setText("");
                this.uSpacingEdit.setSpinnerWidth(16);
                this.uSpacingEdit.setAcceptEquations(false);
                // Handlers are bound by method name as a string, so renaming the private handler
                // methods silently breaks the binding.
                this.uSpacingEdit.addOnValueChanged(new EventHandler(this, "onUSpacingEditValueChanged"));
                // Placeholder value; the real spacing arrives from the mediator through
                // updatePageHelper when the control is created.
                this.uSpacingEdit.setValue(0d);
                this.vSpacingEdit.setControlID("vSpacingEdit");

                this.vSpacingEdit.setLocation(new Point(32, 48));
                this.vSpacingEdit.setSize(new Point(122, 20));
                this.vSpacingEdit.setTabIndex(2);
                this.vSpacingEdit.setText("");
                this.vSpacingEdit.setSpinnerWidth(16);
                this.vSpacingEdit.setAcceptEquations(false);
                this.vSpacingEdit.addOnValueChanged(new EventHandler(this, "onVSpacingEditValueChanged"));
                this.vSpacingEdit.setValue(0d);
                this.wSpacingEdit.setControlID("wSpacingEdit");

                this.wSpacingEdit.setLocation(new Point(32, 72));
                this.wSpacingEdit.setSize(new Point(122, 20));
                this.wSpacingEdit.setTabIndex(3);
                this.wSpacingEdit.setText("");
                this.wSpacingEdit.setSpinnerWidth(16);
                this.wSpacingEdit.setAcceptEquations(false);
                this.wSpacingEdit.addOnValueChanged(new EventHandler(this, "onWSpacingEditValueChanged"));
                this.wSpacingEdit.setValue(0d);
                this.showGridCheck.setControlID("showGridCheck");

                this.showGridCheck.setLocation(new Point(210, 32));
                this.showGridCheck.setSize(new Point(100, 18));
                this.showGridCheck.setTabIndex(1);
                this.showGridCheck.setText(LString.getLocalizedString("DLG_GridOptionsPage_1055"));
                this.showGridCheck.setChecked(false);
                this.showGridCheck.setThreeState(false);
                this.showGridCheck.setCheckState(CheckState.UNCHECKED);
                // The checked state is forced to unchecked here and then set from the mediator's
                // flag when the page is filled.
                this.showGridCheck.addOnClick(new EventHandler(this, "onShowGridChanged"));
                this.snapToGridCheck.setControlID("snapToGridCheck");

                this.snapToGridCheck.setLocation(new Point(210, 50));
                this.snapToGridCheck.setSize(new Point(100, 18));
                this.snapToGridCheck.setTabIndex(2);
                this.snapToGridCheck.setText(LString.getLocalizedString("DLG_GridOptionsPage_1056"));
                this.snapToGridCheck.setChecked(false);
                this.snapToGridCheck.setThreeState(false);
                this.snapToGridCheck.setCheckState(CheckState.UNCHECKED);
                this.snapToGridCheck.addOnClick(new EventHandler(this, "onSnapToGridChanged"));
                // Only the two boxes are direct children of the page. The check boxes belong to
                // gridGroup, and the edits and labels belong to spacingBox.
                this.setNewControls(new Control[] {
                    this.gridGroup,
                    this.spacingBox
                });

                this.gridGroup.setNewControls(new Control[] {
                    this.snapToGridCheck,
                    this.showGridCheck
                });

                this.spacingBox.setNewControls(new Control[] {
                    this.uSpacingEdit,
                    this.vSpacingEdit,
                    this.wSpacingEdit,
                    this.flatLabel2,
                    this.flatLabel1,
                    this.flatLabel3
                });

                // Returning here keeps the overlay branch from reconfiguring the same controls.
                return;
            }

            // Overlay layout: a single row, 550 by 50, with only the U (X) and V (Y) spacing
            // edits. The W edit and Z label are never added to any container and the W change
            // handler is not registered. Any layoutType other than the two constants builds no
            // controls.
            if (this.layoutType == OVERLAY_LAYOUT) 
            {
                this.setSize(new Point(550, 50));
                this.setText(LString.getLocalizedString("Grid_Overlay"));
                this.gridGroupForOverlay.setControlID("gridGroup_Overlay");

                this.gridGroupForOverlay.setLocation(new Point(0, 0));
                this.gridGroupForOverlay.setSize(new Point(442, 28));
                this.gridGroupForOverlay.setTabIndex(0);
                this.gridGroupForOverlay.setTabStop(false);
                this.showGridCheck.setControlID("showGridCheck_Overlay");

                this.showGridCheck.setLocation(new Point(5, 5));
                this.showGridCheck.setSize(new Point(105, 18));
                this.showGridCheck.setTabIndex(3);
                this.showGridCheck.setText(LString.getLocalizedString("RENVONIX_SKETCHOVERLAY_SHOW_GRID"));
                this.showGridCheck.setChecked(false);
                this.showGridCheck.setThreeState(false);
                this.showGridCheck.setCheckState(CheckState.UNCHECKED);
                // The same check box and handler are reused in both layouts, with different IDs,
                // captions and positions.
                this.showGridCheck.addOnClick(new EventHandler(this, "onShowGridChanged"));
                this.flatLabel2.setControlID("flatLabel2_Overlay");

                this.flatLabel2.setLocation(new Point(105, 6));
                this.flatLabel2.setSize(new Point(70, 20));
                this.flatLabel2.setTabIndex(0);
                this.flatLabel2.setTabStop(false);
                this.flatLabel2.setText(LString.getLocalizedString("RENVONIX_SKETCHOVERLAY_GRID_X"));
                this.flatLabel2.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
                this.uSpacingEdit.setControlID("uSpacingEdit_Overlay");

                this.uSpacingEdit.setLocation(new Point(180, 4));
                this.uSpacingEdit.setSize(new Point(84, 20));
                this.uSpacingEdit.setTabIndex(1);
                this.uSpacingEdit.setText("");
                this.uSpacingEdit.setSpinnerWidth(16);
                this.uSpacingEdit.setAcceptEquations(false);
                this.uSpacingEdit.addOnValueChanged(new EventHandler(this, "onUSpacingEditValueChanged"));
                this.uSpacingEdit.setValue(0d);
                this.flatLabel1.setControlID("flatLabel1_Overlay");

                this.flatLabel1.setLocation(new Point(265, 6));
                this.flatLabel1.setSize(new Point(75, 20));
                this.flatLabel1.setTabIndex(0);
                this.flatLabel1.setTabStop(false);
                this.flatLabel1.setText(LString.getLocalizedString("RENVONIX_SKETCHOVERLAY_GRID_Y"));
                this.flatLabel1.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
                this.vSpacingEdit.setControlID("vSpacingEdit_Overlay");

                this.vSpacingEdit.setLocation(new Point(350, 4));
                this.vSpacingEdit.setSize(new Point(84, 20));
                this.vSpacingEdit.setTabIndex(2);
                this.vSpacingEdit.setText("");
                this.vSpacingEdit.setSpinnerWidth(16);
                this.vSpacingEdit.setAcceptEquations(false);
                this.vSpacingEdit.addOnValueChanged(new EventHandler(this, "onVSpacingEditValueChanged"));
                this.vSpacingEdit.setValue(0d);
                this.snapToGridCheck.setControlID("snapToGridCheck_Overlay");

                this.snapToGridCheck.setLocation(new Point(445, 5));
                this.snapToGridCheck.setSize(new Point(120, 18));
                this.snapToGridCheck.setTabIndex(4);
                this.snapToGridCheck.setText(LString.getLocalizedString("RENVONIX_SKETCHOVERLAY_SNAP_GRID"));
                this.snapToGridCheck.setChecked(false);
                this.snapToGridCheck.setThreeState(false);
                this.snapToGridCheck.setCheckState(CheckState.UNCHECKED);
                this.snapToGridCheck.addOnClick(new EventHandler(this, "onSnapToGridChanged"));
                // The snap check box is placed at x = 445, past the 442-pixel-wide bordered panel,
                // so it is added directly to the page rather than inside the panel.
                this.gridGroupForOverlay.setNewControls(new Control[] {
                    this.uSpacingEdit,
                    this.vSpacingEdit,
                    this.flatLabel2,
                    this.flatLabel1,
                    this.showGridCheck
                });

                this.setNewControls(new Control[] {
                    this.gridGroupForOverlay,
                    this.snapToGridCheck
                });
            }
        }

        /// <summary>
        /// Values accepted by the layoutType constructor argument; initForm and initUIScheme
        /// compare against them.
        /// </summary>
        public const int DIALOG_LAYOUT = 0;
        public const int OVERLAY_LAYOUT = 1;
        /// <summary>
        /// Set to true for the duration of each spacing change handler and reset to false at its
        /// end.
        /// </summary>
        private bool insideChange;
        private GridOptionsMediator gridMediator;
        /// <summary>
        /// Created in initMediator; used by onCreateControl to fill the controls and by
        /// onCreateHandle for the dialog OK check.
        /// </summary>
        private PageHelper helper;
        private PageHelper gridOptionsHelper;
        /// <summary>
        /// Provides the distance factory for unit conversion and is given to each spacing edit.
        /// When it is a DrawingContext, it also supplies the active view.
        /// </summary>
        private EngineeringContext engineeringContext;
        private int layoutType;
        public Container components = new Container();
        private FlatGroupBox gridGroup = new FlatGroupBox();
        private FlatGroupBox spacingBox = new FlatGroupBox();
        private FlatLabel flatLabel1 = new FlatLabel();
        private FlatLabel flatLabel2 = new FlatLabel();
        private FlatLabel flatLabel3 = new FlatLabel();
        private DistanceEdit vSpacingEdit = new DistanceEdit();
        private DistanceEdit uSpacingEdit = new DistanceEdit();
        private DistanceEdit wSpacingEdit = new DistanceEdit();
        private FlatCheckBox showGridCheck = new FlatCheckBox();
        private FlatCheckBox snapToGridCheck = new FlatCheckBox();
        private BorderedFlatPanel gridGroupForOverlay = new BorderedFlatPanel();

        /// <summary>
        /// Bridges the generic PageHelper refresh to this page: on updatePageHelper it reads every
        /// grid value from the typed mediator and pushes it into the page's controls. The argument
        /// is not used.
        /// </summary>
        public class GridOptionsPageHelper : PageHelper
        {
            private GridOptionsPage page;
            public readonly GridOptionsMediator gridMediator;

            public override void updatePageHelper(object argument)
            {
                // Spacings go through the page's update methods so they are unit-converted. The
                // two flags are copied into the check boxes unchanged.
                this.page.updateUSpacing(this.gridMediator.getUSpacing());
                this.page.updateVSpacing(this.gridMediator.getVSpacing());
                this.page.updateWSpacing(this.gridMediator.getWSpacing());
                this.page.updateVisible(this.gridMediator.isVisible());
                this.page.updateSnapToGrid(this.gridMediator.snapToGrid());
            }

            /// <summary>
            /// The control and mediator go to the PageHelper base class. The typed mediator is kept
            /// separately for the grid-specific getters.
            /// </summary>
            public GridOptionsPageHelper(GridOptionsPage page, UserControl control, Mediator mediator, GridOptionsMediator gridMediator) : base(control, mediator)
            {
                this.page = page;
                this.gridMediator = gridMediator;
            }
        }
    }
}
