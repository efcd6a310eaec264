/*
 * Runs a dialog page where the user picks one B-spline curve and sets a slope magnitude and angle
 * for the point being moved. All state lives in a modification mediator taken from the listener's
 * context, and every edit is passed straight to it. The constructor builds, lays out and labels
 * the controls, then creates the mediator and the nested helper. From then on the helper refreshes
 * the form when the mediator changes, or cancels the dialog once the mediator is inactive. On OK
 * the helper copies the listener's inferences into the mediator and then commits.
 */
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using Sequence = com.fenvovio.jgl.Sequence;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;

namespace com.renvonix.engineering.app
{
    public class BSplineModificationPage : StandardPage
    {
        /// <summary>
        /// Links mediator notifications and the dialog's OK handling back to the owning page
        /// through the stored page reference.
        /// </summary>
        private sealed class ModificationHelper : PageHelper
        {
            private readonly BSplineModificationPage page;

            /// <summary>
            /// The argument is ignored. An inactive mediator cancels the dialog. Otherwise the form
            /// is redrawn from mediator state and the OK button's state is checked again.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());
                    return;
                }
                else
                {
                    page.updateForm();
                    checkDialogOk();
                    return;
                }
            }

            public override bool processOk(StandardDialog dialog)
            {
                // A null or empty inference sequence is skipped. Each element is cast to
                // BlockInference, so the sequence must hold only that type.
                Sequence bag = page.listener.getInferenceConsort().getInferences();
                if (bag != null && !bag.isEmpty())
                {
                    // The iterator is advanced by nextElement inside the body, not in the for
                    // header.
                    for (ForwardIterator enumeration = bag.start(); !enumeration.atEnd();)
                        page.mediator.setInference((BlockInference)enumeration.nextElement());
                }
                // The commit runs only after every inference has been handed to the mediator.
                page.mediator.commitCurrentModification();
                return true;
            }

            /// <summary>
            /// initMediator passes the page itself as dummy0 and the mediator as dummy1.
            /// </summary>
            public ModificationHelper(BSplineModificationPage page, UserControl dummy0, Mediator dummy1)
                : base(dummy0, dummy1)
            {
                this.page = page;
            }
        }

        private PageHelper helper;
        private IEngineeringWorkspaceEditor owner;
        private BlockListener listener;
        private BSplineModificationMediator mediator;
        /// <summary>
        /// True only while updateForm writes mediator values into the slope editors. It makes the
        /// value-changed handlers ignore those writes, so values are not echoed back to the
        /// mediator.
        /// </summary>
        private bool insideChange;
        public com.ms.wfc.core.Container components;
        private FlatLabel curveLabel;
        private IconListBox curveList;
        private FlatGroupBox slopeCondGroup;
        private FlatLabel slopeMagLabel;
        private FlatLabel slopeAngLabel;
        private DistanceEdit slopeMagEdit;
        private AngleEdit slopeAngEdit;
        private FlatLabel statusLabel;
        private FlatLabel statusField;

        /// <summary>
        /// Order matters here. Controls exist before the editors get their context. initForm and
        /// initFormControls run before initMediator, because the helper's first update calls
        /// updateForm, which reads every control. The helper is assigned in initMediator and is
        /// needed by show and onCreateHandle.
        /// </summary>
        private BSplineModificationPage(IEngineeringWorkspaceEditor owner, BlockListener listener)
        {
            components = new com.ms.wfc.core.Container();
            curveLabel = new FlatLabel();
            curveList = new IconListBox();
            slopeCondGroup = new FlatGroupBox();
            slopeMagLabel = new FlatLabel();
            slopeAngLabel = new FlatLabel();
            slopeMagEdit = new DistanceEdit();
            slopeAngEdit = new AngleEdit();
            statusLabel = new FlatLabel();
            statusField = new FlatLabel();
            setLocalizationMode(2);
            this.listener = listener;
            this.owner = owner;
            EngineeringContext context = owner.getEngineeringContext();
            slopeMagEdit.setContext(context);
            slopeAngEdit.setContext(context);
            initForm();
            initFormControls();
            initResources();
            setHelpID("Move_Curve_Points");
            initMediator();
            updateForm();
            setLayout(0);
        }

        /// <summary>
        /// owner must also be a StandardBrowser, or the cast throws. The page's own helper is given
        /// to the dialog so the helper handles OK and cancel. A message is then posted to the new
        /// dialog's window handle.
        /// </summary>
        public static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context)
        {
            BSplineModificationPage bsplinemodificationpage = new BSplineModificationPage(owner, listener);
            StandardDialog dialog = PageHelper.showPageInDialog((StandardBrowser)owner, bsplinemodificationpage, bsplinemodificationpage.helper, 3);
            User32.PostMessage(dialog.getHandle(), 6, 1, 0);
        }

        /// <summary>
        /// The OK state is checked again once the window handle exists.
        /// </summary>
        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
            helper.checkDialogOk();
        }

        public override void onDispose(Event @event)
        {
            base.onDispose(@event);
            components.dispose();
            // The references are dropped after the base disposes the page, so the page no longer
            // holds the editor, listener or mediator.
            owner = null;
            listener = null;
            mediator = null;
        }

        /// <summary>
        /// Each position depends on the right or bottom edge of an earlier control, so sizes must
        /// be set before the locations that read them. Example: curveList spans y 26 to 46, so the
        /// group starts at 49 and ends at 109. statusLabel then starts at 112 and statusField at
        /// 135, ending at 155. The page becomes 201 by 160.
        /// </summary>
        private void initFormControls()
        {
            curveLabel.setLocation(new Point(4, 4));
            curveLabel.setSize(new Point(50, 20));
            curveList.setLocation(new Point(4, 26));
            curveList.setSize(new Point(192, 20));
            slopeCondGroup.setSize(new Point(190, 60));
            slopeMagLabel.setSize(new Point(75, 20));
            slopeAngLabel.setSize(new Point(75, 20));
            slopeMagEdit.setSize(new Point(75, 20));
            slopeAngEdit.setSize(new Point(75, 20));
            slopeCondGroup.setLocation(new Point(5, curveList.getBottom() + 3));
            // The slope controls are placed inside slopeCondGroup, so these coordinates are
            // measured from the group's corner. The angle column starts at 95, five pixels right
            // of the magnitude label's edge at 90.
            slopeMagLabel.setLocation(new Point(15, 15));
            slopeAngLabel.setLocation(new Point(slopeMagLabel.getRight() + 5, 15));
            slopeMagEdit.setLocation(new Point(15, slopeMagLabel.getBottom()));
            slopeAngEdit.setLocation(new Point(slopeMagEdit.getRight() + 5, slopeAngLabel.getBottom()));
            statusLabel.setSize(new Point(50, 20));
            statusField.setSize(new Point(192, 20));
            statusLabel.setLocation(new Point(4, slopeCondGroup.getBottom() + 3));
            statusField.setLocation(new Point(4, statusLabel.getBottom() + 3));
            setSize(new Point(curveList.getRight() + 5, statusField.getBottom() + 5));
        }

        private void initMediator()
        {
            // helper is created here with this page standing in as the control. It is run once at
            // once so the form matches the mediator before the dialog opens; the selection
            // argument it is given is ignored.
            mediator = listener.getContext().getBSplineModificationMediator();
            helper = new ModificationHelper(this, this, mediator);
            helper.updatePageHelper(listener.getContext().getCurrentSelectedElements());
        }

        private void initResources()
        {
            setText(LString.getLocalizedString("Move_Curve_Points"));
            curveLabel.setText(LString.getLocalizedString("DLG_BsplineModification_1"));
            // Ties each input to its caption label.
            curveList.setCaptionLabel(curveLabel);
            slopeCondGroup.setText(LString.getLocalizedString("RENVONIX_SLOPE_SPECIFICAT"));
            slopeMagLabel.setText(LString.getLocalizedString("RENVONIX_MAGNITUDE"));
            slopeAngLabel.setText(LString.getLocalizedString("RENVONIX_ANGLE"));
            slopeMagEdit.setCaptionLabel(slopeMagLabel);
            slopeAngEdit.setCaptionLabel(slopeAngLabel);
            statusLabel.setText(LString.getLocalizedString("DLG_BsplineModification_2"));
            statusField.setForeColor(Color.INFOTEXT);
            statusField.setBorderStyle(1);
        }

        /// <summary>
        /// Both editors lead to the same method, so the mediator always gets magnitude and angle
        /// together.
        /// </summary>
        private void onChangeAngle(object source, Event e)
        {
            if (!insideChange)
                processChangeSlope();
        }

        private void onChangeMagnitude(object source, Event e)
        {
            if (!insideChange)
                processChangeSlope();
        }

        private void onListClearAllItems(object sender, Event @event)
        {
            // Clearing the list clears the mediator's whole selection.
            mediator.clearSelectedItems();
        }

        private void onListRemoveItems(object sender, Event @event)
        {
            // The items still unselected are the ones left after removal. Their sources replace
            // the mediator's selection.
            mediator.selectAll(AdapterSelector.getAllSources(curveList.getUnselectedItems()));
        }

        private void processChangeSlope()
        {
            double magnitude = slopeMagEdit.getDoubleValue();
            double theta = slopeAngEdit.getDoubleValue();
            mediator.setSlopeCondition(magnitude, theta);
        }

        /// <summary>
        /// The list is rebuilt each time and holds at most one entry. A null primitive, or a figure
        /// that is not a BSplineCurveUV, leaves it empty.
        /// </summary>
        private void setCurveList(IBlockPrimitive primitive)
        {
            AdapterSelector adaptorselector = owner.getAdapterSelector();
            curveList.removeAll();
            if (primitive != null && (primitive.getFigure() is BSplineCurveUV))
                curveList.addItem(listener.adaptObject(primitive));
        }

        /// <summary>
        /// The curve label is bold only while the mediator waits for a curve pick. The slope group
        /// is enabled only after a curve parameter is set. The slope editors are refreshed only in
        /// the move-curve-point area, while the status text is refreshed every time.
        /// </summary>
        private void updateForm()
        {
            InterestArea interestarea = mediator.getCurrentInterestArea();
            curveLabel.setFont(!BSplineModificationMediator.INT_PICK_CURVE.Equals(interestarea) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
            IBlockPrimitive primitive = mediator.getSelectedPrimitive();
            setCurveList(primitive);
            slopeCondGroup.setEnabled(mediator.curveParameterSpecified());
            if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(interestarea))
            {
                // The flag is set so any value-changed event raised by setValue skips
                // processChangeSlope.
                insideChange = true;
                slopeMagEdit.setValue(mediator.getSlopeMagnitude());
                slopeAngEdit.setValue(mediator.getSlopeAngle());
                insideChange = false;
            }
            statusField.setText(mediator.getModificationStatus());
        }

        private void initForm()
        {
            curveLabel.setControlID("curveLabel");
            curveLabel.setTabIndex(0);
            curveLabel.setTabStop(false);
            curveLabel.setTextAlign(17);
            curveList.setControlID("curveList");
            curveList.setTabIndex(1);
            curveList.setText("");
            curveList.setDrawMode(1);
            curveList.setSelectionMode(3);
            curveList.setUseTabStops(true);
            // The handlers are bound by method name as a string, so renaming onListRemoveItems or
            // onListClearAllItems breaks these bindings without any compile error.
            curveList.addOnRemoveItems(new EventHandler(this, "onListRemoveItems"));
            curveList.addOnClearAllItems(new EventHandler(this, "onListClearAllItems"));
            slopeCondGroup.setControlID("slopeCondGroup");
            slopeCondGroup.setTabIndex(8);
            slopeCondGroup.setTabStop(false);
            slopeMagLabel.setControlID("slopeMagLabel");
            slopeMagLabel.setTabIndex(11);
            slopeMagLabel.setTabStop(false);
            slopeMagLabel.setTextAlign(17);
            slopeAngLabel.setControlID("slopeAngLabel");
            slopeAngLabel.setTabIndex(12);
            slopeAngLabel.setTabStop(false);
            slopeAngLabel.setTextAlign(17);
            slopeMagEdit.setControlID("slopeMagEdit");
            slopeMagEdit.setCursor(Cursor.DEFAULT);
            slopeMagEdit.setTabIndex(13);
            slopeMagEdit.setSpinnerWidth(16);
            slopeMagEdit.addOnValueChanged(new EventHandler(this, "onChangeMagnitude"));
            slopeAngEdit.setControlID("slopeAngEdit");
            slopeAngEdit.setCursor(Cursor.DEFAULT);
            slopeAngEdit.setTabIndex(14);
            slopeAngEdit.setSpinnerWidth(16);
            // The angle's starting value is set before its change handler is attached, so it never
            // reaches the mediator.
            slopeAngEdit.setValue(0.0);
            slopeAngEdit.setShowEquationForError(true);
            slopeAngEdit.addOnValueChanged(new EventHandler(this, "onChangeAngle"));
            statusLabel.setControlID("statusLabel");
            statusLabel.setTabIndex(16);
            statusLabel.setTabStop(false);
            statusLabel.setTextAlign(17);
            statusField.setControlID("statusField");
            statusField.setTabIndex(17);
            statusField.setTabStop(false);
            statusField.setTextAlign(17);
            // The slope labels and editors belong to the group, and the group and the rest belong
            // to the page.
            slopeCondGroup.setNewControls(new Control[] {
                slopeMagLabel, slopeAngLabel, slopeMagEdit, slopeAngEdit
            });
            setNewControls(new Control[] {
                curveLabel, curveList, slopeCondGroup, statusLabel, statusField
            });
        }
    }
}
