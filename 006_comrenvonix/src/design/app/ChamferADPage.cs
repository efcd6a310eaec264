/*
 * Shows a dialog page for editing a chamfer given by a distance and an angle, with a flip check
 * box and a list of the selected entities. The constructor builds the controls, binds the page to
 * the mediator taken from the design context and loads the mediator's current values. User edits
 * go to the mediator through the value-changed handlers. Mediator updates come back through
 * ChamferPageHelper.updatePageHelper, which refreshes either the entity list or the three values.
 * The insideChange flag stops a value that is being pushed to the mediator from being written back
 * into the control that sent it.
 */
using com.renvonix.ui;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
    public class ChamferADPage : StandardPage
    {
        private ChamferADMediator mediator;
        private PageHelper helper;
        /// <summary>
        /// Set only while a handler is passing a control's value to the mediator. If the mediator
        /// calls back during that call, setAngleEdit and setDistanceEdit leave the control text
        /// alone, so the user's typing is not rewritten.
        /// </summary>
        private bool insideChange;
        public com.ms.wfc.core.Container components;
        private com.renvonix.ui.FlatLabel label1;
        private com.renvonix.ui.FlatLabel label2;
        private com.renvonix.ui.FlatLabel label3;
        private com.renvonix.engineering.ui.DistanceEdit distanceEdit;
        private com.renvonix.engineering.ui.AngleEdit angleEdit;
        private com.renvonix.ui.IconListBox entityList;
        private com.renvonix.ui.FlatCheckBox flipCheck;

        /// <summary>
        /// Order matters here: the controls must exist before initForm lays them out. initMediator
        /// must run before the three set calls, because setAngleEdit and setDistanceEdit call
        /// helper.checkDialogOk and helper is created in initMediator.
        /// </summary>
        private ChamferADPage(ChamferADMediator mediator)
        {
            components = new com.ms.wfc.core.Container();
            label1 = new com.renvonix.ui.FlatLabel();
            label2 = new com.renvonix.ui.FlatLabel();
            label3 = new com.renvonix.ui.FlatLabel();
            distanceEdit = new com.renvonix.engineering.ui.DistanceEdit();
            angleEdit = new com.renvonix.engineering.ui.AngleEdit();
            entityList = new com.renvonix.ui.IconListBox();
            flipCheck = new com.renvonix.ui.FlatCheckBox();
            setLocalizationMode(2);
            DesignContext dc = mediator.getContext();
            // The design context is attached to both edits before initForm calls setValue(0.0) on
            // them.
            angleEdit.setContext(dc);
            distanceEdit.setContext(dc);
            initForm();
            initMediator(mediator);
            // insideChange is still false at this point, so the mediator's current values are
            // written into the controls.
            setDistanceEdit(mediator.getDistance());
            setAngleEdit(mediator.getAngle().getRadians());
            setFlipCheck(mediator.getFlip());
            entityList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            setLayout(0);
        }

        /// <summary>
        /// Gets the chamfer mediator from the context, builds the page around it and shows it in a
        /// dialog driven by the page's own helper.
        /// </summary>
        public static void showBoss(com.ms.wfc.ui.Form owner, DesignContext context)
        {
            ChamferADMediator mediator = context.getChamferADMediator();
            ChamferADPage dlg = new ChamferADPage(mediator);
            PageHelper.showPageInDialog(owner, dlg, dlg.helper);
        }

        /// <summary>
        /// Parses the raw text of the angle edit as radians. Text that is not numeric makes
        /// Double.valueOf throw NumberFormatException.
        /// </summary>
        public virtual AngleUV getAngle()
        {
            return AngleUV.fromRadians(java.lang.Double.valueOf(angleEdit.getText()).doubleValue());
        }

        /// <summary>
        /// Parses the distance edit's text directly. The change handler reads getDoubleValue
        /// instead.
        /// </summary>
        public virtual double getDistance()
        {
            return java.lang.Double.valueOf(distanceEdit.getText()).doubleValue();
        }

        public virtual bool getFlip()
        {
            return flipCheck.getChecked();
        }

        private void initMediator(ChamferADMediator mediator)
        {
            this.mediator = mediator;
            // The page is passed twice, once typed for the helper's own calls and once as the
            // UserControl for the base class. The mediator is passed the same way, once as a
            // Mediator and once as a ChamferADMediator.
            helper = new ChamferADPage.ChamferPageHelper(this, this, mediator, mediator);
        }

        private void onTextChangeForDistance(object sender, com.ms.wfc.core.Event event_)
        {
            // Locking the mediator keeps this flag set and reset from interleaving with any other
            // code that locks the same mediator.
            lock (mediator)
            {
                insideChange = true;
                mediator.setDistance(distanceEdit.getDoubleValue());
                insideChange = false;
            }
        }

        private void onTextChangeForAngle(object sender, com.ms.wfc.core.Event event_)
        {
            lock (mediator)
            {
                insideChange = true;
                mediator.setAngle(angleEdit.getAngle());
                insideChange = false;
            }
        }

        /// <summary>
        /// The angle is in radians. Even when the control is skipped, the dialog's OK state is
        /// still rechecked.
        /// </summary>
        private void setAngleEdit(double angle)
        {
            if (!insideChange)
            {
                angleEdit.setValue(angle);
            }
            helper.checkDialogOk();
        }

        /// <summary>
        /// An InvalidFormatException from the control is reported rather than thrown, so the OK
        /// check below still runs.
        /// </summary>
        private void setDistanceEdit(double distance)
        {
            if (!insideChange)
            {
                try
                {
                    distanceEdit.setValue(distance);
                }
                catch (InvalidFormatException e)
                {
                    ApplicationContext.getSingleton().getProblemReporter().report(e);
                }
            }
            helper.checkDialogOk();
        }

        private void setEntityList(com.fenvovio.jgl.Sequence entities)
        {
            // Rebuilds the list from scratch. An empty sequence leaves it empty.
            entityList.removeAll();
            java.util.Enumeration entityElements = entities.elements();
            while (entityElements.hasMoreElements())
            {
                entityList.addItem(entityElements.nextElement());
            }
            // The OK recheck is skipped until the window handle exists. When it does run, the cast
            // assumes the parent form is a StandardDialog.
            if (getHandleCreated())
            {
                ((StandardDialog)(object)getParentForm()).checkOk();
            }
        }

        public virtual void setFlipCheck(bool flip)
        {
            flipCheck.setChecked(flip);
        }

        public override void dispose()
        {
            // The base page is disposed first, then the container that holds the designer
            // components.
            base.dispose();
            components.dispose();
        }

        // NOTE: The following code is subject to modifications.
        // Usually you should use the VJ++ visual designer to
        // maintain this code.
        private void initForm()
        {
            // Layout: the labels sit in a column at x=8 and the edits at x=72, with the entity
            // list and its heading at x=152. Tab indices run 0 to 6 in declaration order.
            setBackColor(com.ms.wfc.ui.Color.CONTROL);
            setSize(new com.ms.wfc.ui.Point(300, 86));
            setText(LString.getLocalizedString("DLG_ChamferADPage_335"));
            label1.setControlID("label1");
            label1.setLocation(new com.ms.wfc.ui.Point(8, 16));
            label1.setSize(new com.ms.wfc.ui.Point(64, 16));
            label1.setTabIndex(0);
            label1.setTabStop(false);
            label1.setText(LString.getLocalizedString("DLG_ChamferADPage_336"));
            label2.setControlID("label2");
            label2.setLocation(new com.ms.wfc.ui.Point(8, 40));
            label2.setSize(new com.ms.wfc.ui.Point(64, 16));
            label2.setTabIndex(1);
            label2.setTabStop(false);
            label2.setText(LString.getLocalizedString("DLG_ChamferADPage_337"));
            label3.setControlID("label3");
            label3.setLocation(new com.ms.wfc.ui.Point(152, 0));
            label3.setSize(new com.ms.wfc.ui.Point(136, 16));
            label3.setTabIndex(2);
            label3.setTabStop(false);
            label3.setText(LString.getLocalizedString("DLG_ChamferADPage_338"));
            distanceEdit.setControlID("distanceEdit");
            distanceEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            distanceEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            distanceEdit.setLocation(new com.ms.wfc.ui.Point(72, 16));
            distanceEdit.setSize(new com.ms.wfc.ui.Point(64, 20));
            distanceEdit.setTabIndex(3);
            distanceEdit.setText("");
            distanceEdit.setValue(0.0);
            // The handler is bound by method name as a string, so renaming onTextChangeForDistance
            // or onTextChangeForAngle breaks the binding without a compile error.
            distanceEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForDistance"));
            angleEdit.setControlID("angleEdit");
            angleEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            angleEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            angleEdit.setLocation(new com.ms.wfc.ui.Point(72, 40));
            angleEdit.setSize(new com.ms.wfc.ui.Point(64, 20));
            angleEdit.setTabIndex(4);
            angleEdit.setText("");
            angleEdit.setValue(0.0);
            angleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForAngle"));
            entityList.setControlID("entityList");
            entityList.setLocation(new com.ms.wfc.ui.Point(152, 16));
            entityList.setSize(new com.ms.wfc.ui.Point(136, 43));
            entityList.setTabIndex(5);
            entityList.setText("");
            entityList.setUseTabStops(true);
            flipCheck.setControlID("flipCheck");
            flipCheck.setLocation(new com.ms.wfc.ui.Point(72, 64));
            flipCheck.setSize(new com.ms.wfc.ui.Point(136, 16));
            flipCheck.setTabIndex(6);
            flipCheck.setText(LString.getLocalizedString("DLG_ChamferADPage_339"));
            // Registers all seven controls on the page in one call.
            setNewControls(new com.ms.wfc.ui.Control[]
                    { label1,
                    label2,
                    label3,
                    distanceEdit,
                    angleEdit,
                    entityList,
                    flipCheck});
        }

        /// <summary>
        /// Relays mediator updates into the page's private setters, which the generic PageHelper
        /// cannot reach.
        /// </summary>
        public class ChamferPageHelper : com.renvonix.ui.PageHelper
        {
            private ChamferADPage page;
            public readonly ChamferADMediator chamferMediator;

            public override void updatePageHelper(object argument)
            {
                // A Selection argument refreshes only the entity list. Any other argument reloads
                // angle, distance and flip. Unlike the two edits, flip is set even while
                // insideChange is true.
                if (argument is Selection)
                {
                    page.setEntityList(chamferMediator.getTopologyObjects());
                }
                else
                {
                    page.setAngleEdit(chamferMediator.getAngle().getRadians());
                    page.setDistanceEdit(chamferMediator.getDistance());
                    page.setFlipCheck(chamferMediator.getFlip());
                }
            }

            /// <summary>
            /// The base class receives the control and mediator in their generic types, while this
            /// class keeps the typed references for its own calls.
            /// </summary>
            public ChamferPageHelper(ChamferADPage page, com.ms.wfc.ui.UserControl pageControl, Mediator pageMediator, ChamferADMediator chamferMediator)
                : base(pageControl, pageMediator)
            {
                this.page = page;
                this.chamferMediator = chamferMediator;
            }
        }
    }
}
