/*
 * Lets the user edit the center mark or center line of the first selected element in a modal
 * dialog, and commits the edits only when the dialog closes with OK. show takes the mediator from
 * the browser context, wraps this page in a StandardDialog and calls doApplyAction on OK. The
 * constructor lays out the form, fills the style combo and then binds the mediator to the selected
 * primitive, after which the nested helper copies the mediator's values into the controls. Each
 * control's change handler writes its new value back into the mediator. The shared insideChange
 * flag makes those handlers return early while the page itself is writing values into its
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using com.renvonix.geometry;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
    public class CenterLinePropertiesPage : com.renvonix.ui.StandardPage
    {
        // internal state
        private com.renvonix.geometry.CenterLineBundle bundle;

        private DrawingBrowser browser;
        private com.renvonix.ui.PageHelper helper;
        /// <summary>
        /// Set while the page or its helper writes into its own controls, so that the change events
        /// those writes raise return at once instead of echoing the values back into the mediator.
        /// </summary>
        private bool insideChange;
        /// <summary>
        /// Holds the values being edited: handlers write into it, the helper reads from it, and
        /// doApplyAction commits it.
        /// </summary>
        private com.renvonix.drawing.client.CenterLinePropertiesMediator mediator;

        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        private com.renvonix.ui.FlatPictureBox centerMarkPictureBox = new com.renvonix.ui.FlatPictureBox();
        private com.renvonix.ui.FlatButton defaultButton = new com.renvonix.ui.FlatButton();
        private com.renvonix.engineering.ui.AngleEdit directionAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
        private com.renvonix.ui.FlatLabel directionLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.engineering.ui.DistanceEdit extensionEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private com.renvonix.ui.FlatLabel extensionLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.engineering.ui.DistanceEdit gapEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private com.renvonix.ui.FlatLabel gapLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatLabel styleLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatLabel shortDashLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatComboBox styleComboBox = new com.renvonix.ui.FlatComboBox();
        private com.renvonix.engineering.ui.DistanceEdit shortDashEdit = new com.renvonix.engineering.ui.DistanceEdit();

        /// <summary>
        /// Commits whatever the handlers have pushed into the mediator; show calls this only when
        /// the dialog returns OK.
        /// </summary>
        public virtual void doApplyAction()
        {
            mediator.commit();
        }
        /// <summary>
        /// Precondition: browser is non-null, and its context supplies the mediator that the page
        /// edits.
        /// </summary>
        public static void show(DrawingBrowser/*!*/ browser)
        {
            com.renvonix.drawing.client.CenterLinePropertiesMediator cpm = browser.getContext().
                                                                getCenterLinePropertiesMediator();
            CenterLinePropertiesPage /*!*/clp = new CenterLinePropertiesPage(browser, cpm);
            com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, clp);
            // On any result other than OK the mediator is not committed by this method.
            if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
            { // user pressed ok button
                clp.doApplyAction();
            }
            // Runs on both the OK and the non-OK path once showDialog has returned.
            dialog.dispose();
        }

        /// <summary>
        /// The order of steps matters: the edits need the context before the form is built, and
        /// initMediator must run last because its helper loads values into controls that initForm
        /// and initDialogFields have already set up.
        /// </summary>
        public CenterLinePropertiesPage(DrawingBrowser/*!*/ browser,
                                        com.renvonix.drawing.client.CenterLinePropertiesMediator/*!*/ mediator)
            : base()
        {
            // set resource init state to localized
            this.setLocalizationMode(2);
            this.browser = browser;

            // All four value edits share the browser's context.
            this.extensionEdit.setContext(browser.getContext());
            this.gapEdit.setContext(browser.getContext());
            this.shortDashEdit.setContext(browser.getContext());
            this.directionAngleEdit.setContext(browser.getContext());

            this.initForm();
            // Runs before initMediator, so the mediator is still null here; the insideChange flag
            // that initDialogFields sets stops the style combo's handler from reaching that null
            // mediator if adding entries raises a selection change.
            this.initDialogFields();
            this.initMediator(mediator);

            // Set help id
            setHelpID("Centerline_Properties");
            this.setLayout(0);
        }

        /// <summary>
        /// Stores the mediator and binds it to the current first selected element. If that element
        /// is not an IDecoratorPrimitive, which includes null, the method returns early: the helper
        /// then stays null, no primitive is set and the Default button does nothing.
        /// </summary>
        private void initMediator(CenterLinePropertiesMediator/*!*/ med)
        {
            this.mediator = med;
            // A plain cast, so a selected element that is not an IPrimitive throws here.
            com.renvonix.engineering.IPrimitive/*!*/ prim = (com.renvonix.engineering.IPrimitive)
                browser.getContext().getCurrentFirstSelectedElement();
            if (!(prim is com.renvonix.engineering.IDecoratorPrimitive))
            {
                return;
            }
            // Center lines of type CenterLineUV get no editable direction, so their direction
            // label and angle edit are greyed out.
            if (((com.renvonix.engineering.IDecoratorPrimitive)
                                            prim).getFigure() is com.renvonix.geometry.CenterLineUV)
            {
                this.directionLabel.setEnabled(false);
                this.directionAngleEdit.setEnabled(false);
            }
            mediator.setPrimitive((com.renvonix.engineering.IDecoratorPrimitive)prim);
            // Setup the drawing viewer in the mediator
            this.mediator.setOwningView(((com.renvonix.drawing.ui.
                    DrawingSceneBuilder)this.browser.getActiveSheetViewer().getSceneBuilder()).
                                                getDraftingComponent(prim));
            // The page acts as both the helper's page and its owner control;
            // updatePageHelper(null) then performs the first load of the controls from the
            // mediator.
            this.helper = new CenterLinePropertiesPage.CenterLinePageHelper(this, this, this.mediator);
            helper.updatePageHelper(null);
        }
        /// <summary>
        /// Fills the style combo with two entries, marks with value 1 and lines with value 2, and
        /// passes the current workspace style along with each entry.
        /// </summary>
        private void initDialogFields()
        {
            insideChange = true;
            // The center line style combo box
            Object/*!*/ centerStyleObj = this.browser.
                                                    getContext().getWorkspaceProperty("Center Marks Style");
            // If the "Center Marks Style" workspace property is missing or is not an Integer,
            // style 2 is used, which is the value of the lines entry.
            int centerLineStyle = (!(centerStyleObj is java.lang.Integer)
                                   ? 2
                                   : ((java.lang.Integer)centerStyleObj).intValue());
            this.styleComboBox.addHelperEntry(LString.getLocalizedString("CENTER_MARKS_MARKS"),
                                             1,
                                             centerLineStyle);
            this.styleComboBox.addHelperEntry(LString.getLocalizedString("CENTER_MARKS_LINES"),
                                             2,
                                             centerLineStyle);
            this.insideChange = false;
        }

        /// <summary>
        /// The style combo is enabled only for a CenterMarkUV. For a mark, style 1 disables gap and
        /// extension and shows CENTER_MARK, while any other style enables them and shows
        /// CENTER_MARK_LINESTYLE. For any other figure only the CENTER_LINE image is set, and gap
        /// and extension keep whatever enabled state they had before.
        /// </summary>
        private void enableRelevantFields(CenterFigureUV/*!*/ centerFigure)
        {
            bool isCenterMark = centerFigure is CenterMarkUV;
            this.styleComboBox.setEnabled(isCenterMark);
            if (isCenterMark)
            {
                int style = this.mediator.getCenterMarkStyle();
                this.gapEdit.setEnabled(style != 1);
                this.extensionEdit.setEnabled(style != 1);
                if (style == 1)
                    this.centerMarkPictureBox.setImage(this.getTransparentBitmap("CENTER_MARK"));
                else
                    this.centerMarkPictureBox.setImage(this.getTransparentBitmap("CENTER_MARK_LINESTYLE"));
            }
            else
            {
                this.centerMarkPictureBox.setImage(this.getTransparentBitmap("CENTER_LINE"));
            }
        }
        /// <summary>
        /// Loads the localized image, which must be a Bitmap for the cast to succeed, and makes its
        /// white pixels transparent.
        /// </summary>
        private com.ms.wfc.ui.Bitmap getTransparentBitmap(String bitmapName)
        {
            com.ms.wfc.ui.Bitmap bitmap = (com.ms.wfc.ui.Bitmap)com.renvonix.executive.locale.LImage.getLocalizedImage(
                                                                                                                bitmapName);
            bitmap.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
            bitmap.setTransparent(true);
            return bitmap;
        }

        /// <summary>
        /// Disposes the base page first and then the container created with the page.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            components.dispose();
        }

        #region Event Handles

        /// <summary>
        /// Reads the selected entry's Integer value (1 or 2) into the mediator, then recomputes
        /// field enablement and the preview image from the mediator's figure.
        /// </summary>
        private void onCenterMarkStyleComboChanged(Object/*!*/ source, com.ms.wfc.core.Event/*!*/ e)
        {
            if (this.insideChange)
                return;
            this.insideChange = true;

            int centerMarkStyle = ((java.lang.Integer)this.styleComboBox.getSelectedHelperObject()).intValue();
            this.mediator.setCenterMarkStyle(centerMarkStyle);
            this.enableRelevantFields(mediator.getCenterLineFigureUV());

            this.insideChange = false;
        }
        /// <summary>
        /// This handler and the three after it follow the same pattern: return if a programmatic
        /// update is running, otherwise copy the edit's current value into the matching mediator
        /// setter under the insideChange guard.
        /// </summary>
        private void onCenterLineExtensionChanged(Object/*!*/ source, com.ms.wfc.core.Event/*!*/ e)
        {
            if (this.insideChange)
                return;
            this.insideChange = true;
            this.mediator.setExtension(this.extensionEdit.getDoubleValue());
            this.insideChange = false;
        }
        private void onCenterLineGapChanged(Object/*!*/ source, com.ms.wfc.core.Event/*!*/ e)
        {
            if (insideChange)
                return;
            this.insideChange = true;
            this.mediator.setGap(this.gapEdit.getDoubleValue());
            this.insideChange = false;
        }
        /// <summary>
        /// Feeds the short-dash edit's value to the mediator's short dash.
        /// </summary>
        private void onCenterMarkSizeChanged(Object/*!*/ source, com.ms.wfc.core.Event/*!*/ e)
        {
            if (insideChange)
                return;
            this.insideChange = true;
            this.mediator.setShortDash(this.shortDashEdit.getDoubleValue());
            this.insideChange = false;
        }

        /// <summary>
        /// The direction is read with getAngle rather than getDoubleValue.
        /// </summary>
        private void onDirectionAngleEditChanged(Object/*!*/ sender, com.ms.wfc.core.Event/*!*/ e)
        {
            if (insideChange)
                return;
            this.insideChange = true;
            this.mediator.setDirection(directionAngleEdit.getAngle());
            this.insideChange = false;
        }

        /// <summary>
        /// Does nothing when no decorator primitive was bound, because initMediator then left the
        /// helper null.
        /// </summary>
        private void onSetDefaultProperties(Object source, com.ms.wfc.core.Event e)
        {
            if (insideChange || helper == null)
                return;
            this.insideChange = true;
            // Replaces the mediator's bundle with copy() of the context's default bundle, and then
            // reloads every control from the mediator.
            mediator.setCenterLineBundle(browser.getContext().getDefaultCenterLineBundle().copy());
            helper.updatePageHelper(null);
            this.insideChange = false;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds a 290x180 client area. Labels sit at x 8 and edits at x 186, in rows 26 pixels
        /// apart starting at y 2 (2, 28, 54, 80, 106). The preview image and the Default button go
        /// below these rows.
        /// </summary>
        private void initForm()
        {
            this.setText(LString.getLocalizedString( "Centerline_Properties" ));
            this.setClientSize(new com.ms.wfc.ui.Point(290, 180));

            // initialize the StyleLabel.
            this.styleLabel.setControlID("styleLabel");
            this.styleLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
            this.styleLabel.setSize(new com.ms.wfc.ui.Point(132, 16));
            this.styleLabel.setTabIndex(1);
            this.styleLabel.setTabStop(false);
            this.styleLabel.setText(LString.getLocalizedString("CENTERMARK_STYLE_LABEL"));


            // Initialize the StyleComboBox.
            this.styleComboBox.setControlID("styleComboBox");
            this.styleComboBox.setLocation(new com.ms.wfc.ui.Point(186, 2));
            this.styleComboBox.setSize(new com.ms.wfc.ui.Point(90, 21));
            this.styleComboBox.setTabIndex(2);
            this.styleComboBox.setText("");
            this.styleComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            // The selection handler is attached here, before initDialogFields adds any entries.
            this.styleComboBox.addOnSelectedIndexChanged(new
                                    com.ms.wfc.core.EventHandler(this.onCenterMarkStyleComboChanged));

            // initialize the ShortDashLabel.
            this.shortDashLabel.setControlID("shortDashLabel");
            this.shortDashLabel.setLocation(new com.ms.wfc.ui.Point(8, 28));
            this.shortDashLabel.setSize(new com.ms.wfc.ui.Point(132, 16));
            this.shortDashLabel.setTabIndex(3);
            this.shortDashLabel.setTabStop(false);
            this.shortDashLabel.setText(LString.getLocalizedString("SHORT_DASH_LABEL"));


            // Initialize the ShortDashEdit.
            this.shortDashEdit.setControlID("shortDashEdit");
            this.shortDashEdit.setLocation(new com.ms.wfc.ui.Point(186, 28));
            this.shortDashEdit.setSize(new com.ms.wfc.ui.Point(90, 21));
            this.shortDashEdit.setTabIndex(4);
            this.shortDashEdit.setText("");
            this.shortDashEdit.setSpinnerWidth(16);
            this.shortDashEdit.setAcceptEquations(false);
            // Changes in the value edits are routed to their handlers through addOnValueChanged.
            this.shortDashEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onCenterMarkSizeChanged));



            // initialize the ExtensionLabel.
            this.extensionLabel.setControlID("extensionLabel");
            this.extensionLabel.setLocation(new com.ms.wfc.ui.Point(8, 54));
            this.extensionLabel.setSize(new com.ms.wfc.ui.Point(132, 16));
            this.extensionLabel.setTabIndex(5);
            this.extensionLabel.setTabStop(false);
            this.extensionLabel.setText(LString.getLocalizedString("EXTENSION_LABEL"));


            // Initialize the ExtensionEdit.
            this.extensionEdit.setControlID("extensionEdit");
            this.extensionEdit.setLocation(new com.ms.wfc.ui.Point(186, 54));
            this.extensionEdit.setSize(new com.ms.wfc.ui.Point(90, 21));
            this.extensionEdit.setTabIndex(6);
            this.extensionEdit.setText("");
            this.extensionEdit.setSpinnerWidth(16);
            this.extensionEdit.setAcceptEquations(false);
            this.extensionEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onCenterLineExtensionChanged));

            // initialize the GapLabel.
            this.gapLabel.setControlID("gapLabel");
            this.gapLabel.setLocation(new com.ms.wfc.ui.Point(8, 80));
            this.gapLabel.setSize(new com.ms.wfc.ui.Point(132, 16));
            this.gapLabel.setTabIndex(7);
            this.gapLabel.setTabStop(false);
            this.gapLabel.setText(LString.getLocalizedString("GAP_LABEL"));


            // Initialize the GapEdit.
            this.gapEdit.setControlID("gapEdit");
            this.gapEdit.setLocation(new com.ms.wfc.ui.Point(186, 80));
            this.gapEdit.setSize(new com.ms.wfc.ui.Point(90, 21));
            this.gapEdit.setTabIndex(8);
            this.gapEdit.setText("");
            this.gapEdit.setSpinnerWidth(16);
            this.gapEdit.setAcceptEquations(false);
            this.gapEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onCenterLineGapChanged));


            // initialize the DirectionLabel.
            this.directionLabel.setControlID("directionLabel");
            this.directionLabel.setLocation(new com.ms.wfc.ui.Point(8, 106));
            this.directionLabel.setSize(new com.ms.wfc.ui.Point(132, 16));
            this.directionLabel.setTabIndex(9);
            this.directionLabel.setTabStop(false);
            this.directionLabel.setText(LString.getLocalizedString("RENVONIX_DIRECTION"));
            this.directionLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);


            this.directionAngleEdit.setControlID("directionAngleEdit");
            this.directionAngleEdit.setLocation(new com.ms.wfc.ui.Point(186, 106));
            this.directionAngleEdit.setSize(new com.ms.wfc.ui.Point(90, 21));
            this.directionAngleEdit.setTabIndex(10);
            this.directionAngleEdit.setShowSpinner(true);
            // This starting angle of 0 is replaced when the helper loads the mediator's direction.
            this.directionAngleEdit.setValue(0d);
            this.directionAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onDirectionAngleEditChanged));

            // Initialize the Center Mark Picture Box
            this.centerMarkPictureBox.setControlID("centerMarkPictureBox");
            this.centerMarkPictureBox.setLocation(new com.ms.wfc.ui.Point(8, 132));
            this.centerMarkPictureBox.setSize(new com.ms.wfc.ui.Point(80, 42));
            this.centerMarkPictureBox.setTabIndex(11);
            this.centerMarkPictureBox.setTabStop(false);
            // Default preview only; enableRelevantFields picks the real image once the mediator is
            // bound.
            this.centerMarkPictureBox.setImage(getTransparentBitmap("CENTER_MARK_LINESTYLE"));
            this.centerMarkPictureBox.setEnabled(false);

            // Initialize the Default Button.
            this.defaultButton.setControlID("defaultButton");
            this.defaultButton.setLocation(new com.ms.wfc.ui.Point(201, 146));
            this.defaultButton.setSize(new com.ms.wfc.ui.Point(75, 23));
            this.defaultButton.setTabIndex(12);
            this.defaultButton.setText(LString.getLocalizedString("DEFAULT"));
            // The Default button works only after initMediator has created the helper.
            this.defaultButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onSetDefaultProperties));
            this.defaultButton.setEnabled(true);


            // Set the new controls in all pages
            this.setNewControls(new com.ms.wfc.ui.Control[] {
            this.gapEdit,
            this.extensionEdit,
            this.shortDashEdit,
            this.styleComboBox,
            this.gapLabel,
            this.extensionLabel,
            this.shortDashLabel,
            this.styleLabel,
            this.directionLabel,
            this.directionAngleEdit,
            this.centerMarkPictureBox,
            this.defaultButton});
        }
        #endregion

        /// <summary>
        /// Connects the page to the PageHelper base class, and reaches the page's private controls
        /// and state through the page field.
        /// </summary>
        public class CenterLinePageHelper : com.renvonix.ui.PageHelper
        {
            private CenterLinePropertiesPage page;

            /// <summary>
            /// The argument is ignored. If the mediator is inactive the dialog is cancelled and no
            /// control is touched. Otherwise all values are loaded while insideChange is set, so
            /// the value-changed handlers do not write them back into the mediator.
            /// </summary>
            public override void updatePageHelper(Object argument)
            {
                if (!this.page.mediator.isActive())
                {
                    this.processCancel(this.getDialog());
                    return;
                }
                this.page.insideChange = true;
                this.page.shortDashEdit.setValue(this.page.mediator.getShortDash());
                this.page.extensionEdit.setValue(this.page.mediator.getExtension());
                this.page.gapEdit.setValue(this.page.mediator.getGap());
                this.page.directionAngleEdit.setAngle(this.page.mediator.getDirection());
                this.page.styleComboBox.setSelectedHelper(
                              new java.lang.Integer(this.page.mediator.getCenterMarkStyle()));
                // Enablement is refreshed after the style combo is set, so it reflects the style
                // that was just loaded.
                this.page.enableRelevantFields(this.page.mediator.getCenterLineFigureUV());
                this.page.insideChange = false;
                // Called after the flag is cleared, so OK availability reflects the values that
                // were just loaded.
                this.page.helper.checkDialogOk();
            }

            /// <summary>
            /// Base construction receives the owner control and the mediator, and the typed page
            /// reference is kept for reaching its fields.
            /// </summary>
            public CenterLinePageHelper(CenterLinePropertiesPage/*!*/ page,
                             com.ms.wfc.ui.UserControl/*!*/ owner,
                             com.renvonix.utils.Mediator/*!*/ helperMediator) : base(owner, helperMediator)
            {
                this.page = page;
            }
        }

    }
}
