/*
 * Edits a circular component pattern (seed components, a center axis, copy count and angle, layer
 * count, spacing and twist, and a name) whose values live in a mediator taken from the design
 * context. User input flows one way through the event handlers and the equation decorators into
 * the mediator, and the other way through PatternPageHelper.updatePageHelper, which copies
 * mediator values back into the controls. showPage must build the form, then call initMediator,
 * before the first refresh, because the helper and every decorator it resets are created there.
 * The insideChange flag is shared by page and helper to stop control updates from echoing back
 * into the mediator.
 */
using System;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.renvonix.design.client;
using com.fenvovio.jgl;
using com.renvonix.executive;

namespace com.renvonix.design.app
{
    public partial class CircularComponentPatternPage : StandardPage
    {
        /// <summary>
        /// Shared by every instance: set once a page's window handle exists and cleared in
        /// processCancel, so while it is non-null any showPage call focuses that page instead of
        /// building a second one.
        /// </summary>
        static CircularComponentPatternPage currentPage = null;
        /// <summary>
        /// True while the helper writes mediator values into the controls or while a reverse
        /// checkbox is forwarded; onAngleRadioChanged ignores events and updatePageHelper skips its
        /// copy step while it is set.
        /// </summary>
        bool insideChange = false;
        /// <summary>
        /// Null until initMediator runs; every handler below dereferences it without a check.
        /// </summary>
        CircularComponentPatternMediator mediator = null;
        PageHelper helper = null;
        DesignEditor owner;
        /// <summary>
        /// Captured from the active scene viewer at construction and may be null; showPage sets its
        /// action text override and dispose clears it.
        /// </summary>
        GeometryListener listener;
        EquationDecorator circularAngleDecorator;
        EquationDecorator circularCountDecorator;
        EquationDecorator layerSpacingDecorator;
        EquationDecorator layerTwistAngleDecorator;
        EquationDecorator layerCountDecorator;

        /// <summary>
        /// Only stores state here; the controls are configured later by initForm inside showPage.
        /// </summary>
        public CircularComponentPatternPage(DesignEditor owner)
        {
            this.setLocalizationMode(2);
            this.owner = owner;
            this.setHelpID("CIRCULAR_PART_SUBASSEMBLY_PATTERN");
            listener = owner.getActiveSceneViewer().getCurrentListener();
        }


        public override void dispose()
        {
            if (listener != null)
            {
                // Clearing the override before base disposal stops the listener from keeping this
                // page's action text after the page is gone.
                listener.setActionTextResourceIDOverride(null);
            }
            base.dispose();
        }

        public override void showPage()
        {
            if (currentPage != null)
            {
                currentPage.focus();
            }
            else
            {

                // The five measurement edits receive the design context before the form is laid
                // out and before decorators are attached to them.
                DesignContext context = owner.getContext();
                this.circularCountEdit.setContext(context);
                this.circularAngleEdit.setContext(context);
                this.layerSpacingEdit.setContext(context);
                this.layerCountEdit.setContext(context);
                this.twistAngleEdit.setContext(context);

                // initialize the form
                this.initForm();
                // Must precede updatePageHelper below, since helper is null until initMediator
                // creates it and the refresh resets the decorators made there.
                this.initMediator();
                this.initResources();

                this.setLayout(0);

                // The first refresh fills every control from the mediator before the dialog is
                // shown.
                this.helper.updatePageHelper(null);

                PageHelper.showPageInDialog(owner, this, helper);
            }

            // Runs in both branches, so the focus path also sets this instance's listener text.
            if (listener != null)
            {
                listener.setActionTextResourceIDOverride("ACTION_CircularComponentListener");
            }
        }

        /// <summary>
        /// currentPage is assigned here rather than in showPage, so it becomes non-null only once
        /// the window actually exists.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);

            //  Ask the helper class if OK is enabled
            helper.checkDialogOk();

            currentPage = this;
        }

        // check enabled status for the layer edits usage depends on layer count count
        void checkIfLayersEnabled()
        {
            // With no layer count parameter the edits keep whatever enabled state they had.
            if (null == mediator.getLayerCount())
                return;

            // layerCount == 1 ? then disable layer edits
            if (mediator.getLayerCount().getInteger().intValue() > 1)
            {
                // For example, a layer count of 3 enables spacing and twist, while 1 disables both
                // since a single layer has nothing to space or twist.
                layerSpacingEdit.setEnabled(true);
                twistAngleEdit.setEnabled(true);
            }
            else
            {
                layerSpacingEdit.setEnabled(false);
                twistAngleEdit.setEnabled(false);
            }
        }

        /// <summary>
        /// Each decorator ties one edit to a mediator parameter through its getParameter and
        /// setParameterValue overrides; the helper is built last with the page as both owner and
        /// control.
        /// </summary>
        void initMediator()
        {
            mediator = owner.getContext().getCircularComponentPatternMediator();

            circularCountDecorator = new CircularCountDecorator(this, owner, circularCountEdit);
            circularCountDecorator.setControlID("circularCountDecorator");
            circularCountDecorator.setVisible(true);

            circularAngleDecorator = new CircularAngleDecorator(this, owner, circularAngleEdit);
            circularAngleDecorator.setControlID("circularAngleDecorator");
            circularAngleDecorator.setVisible(true);

            layerCountDecorator = new LayerCountDecorator(this, owner, layerCountEdit);
            layerCountDecorator.setControlID("layerCountDecorator");

            layerSpacingDecorator = new LayerSpacingDecorator(this, owner, layerSpacingEdit);
            layerSpacingDecorator.setControlID("layerSpacingDecorator");
            layerSpacingDecorator.setVisible(true);

            layerTwistAngleDecorator = new LayerTwistAngleDecorator(this, owner, twistAngleEdit);
            layerTwistAngleDecorator.setControlID("layerTwistAngleDecorator");
            layerTwistAngleDecorator.setVisible(true);

            helper = new PatternPageHelper(this, this, mediator);
        }

        void initResources()
        {
        }

        #region Private methods

        /// <summary>
        /// Shared by both list boxes; it acts on the mediator's current interest area, not on the
        /// sender, and does nothing when the area is neither CENTER nor COMPONENT.
        /// </summary>
        void onClearAllItems(Object sender, com.ms.wfc.core.Event e)
        {

            System.Object interestArea = mediator.getCurrentInterestArea();

            if (interestArea == CircularComponentPatternMediator.CENTER)
            {
                mediator.setCenterAxis(null);
            }
            else if (interestArea == CircularComponentPatternMediator.COMPONENT)
            {
                mediator.removeAll();
            }
        }

        void onNameChanged(Object sender, com.ms.wfc.core.Event e)
        {
            mediator.setName(nameEdit.getText());
        }

        /// <summary>
        /// For components, the mediator is handed the sources of the list items that are not
        /// selected; the center axis is simply cleared because that list holds at most one entry.
        /// </summary>
        void onRemoveItems(Object sender, com.ms.wfc.core.Event e)
        {

            System.Object interestArea = mediator.getCurrentInterestArea();

            if (interestArea == CircularComponentPatternMediator.CENTER)
            {
                mediator.setCenterAxis(null);
            }
            else if (interestArea == CircularComponentPatternMediator.COMPONENT)
            {
                mediator.selectAll(AdapterSelector.getAllSources(seedItemList.getUnselectedItems()));
            }
        }

        /// <summary>
        /// Handles both checkboxes, telling them apart by reference; insideChange stays true across
        /// the mediator call so a refresh triggered meanwhile does not rewrite the controls.
        /// </summary>
        void onReverseCheckChanged(object source, com.ms.wfc.core.Event e)
        {
            insideChange = true;

            if (source.Equals(circularAngleReverseDirectionCheck))
            {
                mediator.setCircularAngleReversed(((FlatCheckBox)source).getChecked());
            }

            if (source.Equals(layerSpacingeReverseDirectionCheck))
            {
                mediator.setLayerSpacingReversed(((FlatCheckBox)source).getChecked());
            }

            insideChange = false;
        }

        /// <summary>
        /// Only the button that becomes checked sends a call, so one toggle of the pair produces a
        /// single setUseCompleteRevolution call and the unchecking event is ignored.
        /// </summary>
        void onAngleRadioChanged(object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return;

            if (sender == this.includedAngleRadioButton)
            {
                if (this.includedAngleRadioButton.getChecked())
                {
                    mediator.setUseCompleteRevolution(false);
                }
            }
            else if (sender == this.revolutionAngleRadioButton)
            {
                if (this.revolutionAngleRadioButton.getChecked())
                {
                    mediator.setUseCompleteRevolution(true);
                }
            }
        }

        void onCenterAxisGetFocus(Object sender, com.ms.wfc.core.Event e)
        {
            mediator.setCurrentInterestArea(CircularComponentPatternMediator.CENTER);
        }

        void onComponentGetFocus(Object sender, com.ms.wfc.core.Event e)
        {
            mediator.setCurrentInterestArea(CircularComponentPatternMediator.COMPONENT);
        }

        /// <summary>
        /// Any other child resets the interest area to UNSPECIFIED, so the area follows whichever
        /// control has focus.
        /// </summary>
        public override void childGotFocus(com.ms.wfc.ui.Control child)
        {
            base.childGotFocus(child);

            if (child == seedItemList)
            {
                mediator.setCurrentInterestArea(CircularComponentPatternMediator.COMPONENT);
            }
            else if (child == patternAxisList)
            {
                mediator.setCurrentInterestArea(CircularComponentPatternMediator.CENTER);
            }
            else
            {
                mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
            }
        }

        /// <summary>
        /// A null sequence leaves the list untouched; otherwise the list is cleared and only the
        /// first item is shown. In a design boolean context a seed whose member's inclusion is a
        /// blank part is rejected, leaving the list empty.
        /// </summary>
        void setItemList(Sequence items)
        {
            if (items != null)
            {
                this.seedItemList.removeAll();

                if (!items.isEmpty())
                {
                    object firstItem = items.at(0);
                    if (firstItem != null)
                    {
                        // Do not allow seeds taken from non-design geometry
                        bool isBlankPart = false;
                        if (this.owner.getContext().getIsDesignBooleanContext())
                        {
                            if (firstItem is PartInstance)
                            {
                                IDesignMember member = ((PartInstance)firstItem).getMember();
                                if (member != null)
                                {
                                    IDesignInclusion inclusion = member.getInclusion();
                                    if (inclusion.isBlankPart())
                                    {
                                        isBlankPart = true;
                                    }
                                }
                            }
                            else if (firstItem is TopologyInstance)
                            {
                                IDesignMember member = ((TopologyInstance)firstItem).getPart().getMember();
                                if (member != null)
                                {
                                    IDesignInclusion inclusion = member.getInclusion();
                                    if (inclusion.isBlankPart())
                                    {
                                        isBlankPart = true;
                                    }
                                }
                            }
                        }

                        if (!isBlankPart)
                        {
                            if (firstItem is DesignInstance)
                            {
                                // A design instance with an owning inclusion is shown as that
                                // inclusion; without an owner the instance itself is listed.
                                InclusionInstance inclusion = ((DesignInstance)firstItem).getOwner();
                                if (inclusion != null)
                                {
                                    firstItem = inclusion;
                                }

                            }
                            this.seedItemList.addItem(owner.getAdapterSelector().forceAdapter(firstItem));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears first, so a null axis leaves the list empty.
        /// </summary>
        void setCenterAxis(MatingInstance matingInstance)
        {
            patternAxisList.removeAll();

            if (matingInstance != null)
            {
                patternAxisList.addItem(owner.getAdapterSelector().forceAdapter(matingInstance));
            }
        }

        void setPatternName(string inputName)
        {
            this.nameEdit.setText(inputName);
        }

        #region small helper methods
        static com.ms.wfc.ui.Bitmap getTransparentBitmap(string bitmapName)
        {
            // White pixels of the localized image are made transparent before it is placed in a
            // picture box.
            com.ms.wfc.ui.Bitmap bitmap = (com.ms.wfc.ui.Bitmap)LImage.getLocalizedImage(bitmapName);
            bitmap.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
            bitmap.setTransparent(true);
            return bitmap;
        }
        #endregion
        #endregion

        #region page helper
        /// <summary>
        ///  Refreshes the page controls from the mediator and tracks the dialog state
        /// </summary>
        public class PatternPageHelper : PageHelper
        {
            CircularComponentPatternPage outer;
            /// <summary>
            /// Set to true when processOk begins.
            /// </summary>
            bool inProcessOk;

            public PatternPageHelper(CircularComponentPatternPage page, com.ms.wfc.ui.UserControl control, Mediator pageMediator)
                : base(control, pageMediator)
            {
                outer = page;
                inProcessOk = false;
            }

            public override void updatePageHelper(object argument)
            {
                // An inactive mediator cancels the dialog instead of refreshing it.
                if (!outer.mediator.isActive())
                {
                    this.processCancel(getDialog());
                }
                else
                {
                    // Skipped while a change is being forwarded, so values are not copied back
                    // mid-update.
                    if (!outer.insideChange)
                    {
                        outer.insideChange = true;

                        // Copy over the mediator values to the edit boxes
                        outer.setItemList(outer.mediator.getSeedComponents());
                        outer.setCenterAxis(outer.mediator.getCenterAxis());

                        outer.setPatternName(outer.mediator.getName());

                        // Parameter fields
                        outer.circularAngleDecorator.resetValue();
                        outer.circularCountDecorator.resetValue();
                        outer.layerCountDecorator.resetValue();
                        outer.layerSpacingDecorator.resetValue();
                        outer.layerTwistAngleDecorator.resetValue();

                        outer.circularAngleReverseDirectionCheck.setChecked(outer.mediator.getCircularAngleReversed());
                        outer.layerSpacingeReverseDirectionCheck.setChecked(outer.mediator.getLayerSpacingReversed());

                        bool useCompleteRevolution = outer.mediator.getUseCompleteRevolution();
                        // A complete revolution needs no angle, so the angle edit is disabled when
                        // it is used.
                        outer.circularAngleEdit.setEnabled(!useCompleteRevolution);

                        // setChecked is called only when a button disagrees; for example,
                        // useCompleteRevolution true unchecks a checked included-angle button and
                        // checks the revolution button, and both events are ignored because
                        // insideChange is true.
                        if (outer.includedAngleRadioButton.getChecked() == useCompleteRevolution)
                            outer.includedAngleRadioButton.setChecked(!useCompleteRevolution);

                        if (outer.revolutionAngleRadioButton.getChecked() != useCompleteRevolution)
                            outer.revolutionAngleRadioButton.setChecked(useCompleteRevolution);

                        outer.checkIfLayersEnabled();

                        outer.insideChange = false;
                    }

                    // Runs even when the copy step was skipped, so OK enablement tracks the
                    // mediator on every refresh.
                    outer.helper.checkDialogOk();
                }
            }


            public override void processCancel(StandardDialog dialog)
            {
                // Clearing the static reference lets the next showPage build and show a fresh
                // page.
                CircularComponentPatternPage.currentPage = null;
                base.processCancel(dialog);
            }

            public override bool processOk(StandardDialog dialog)
            {
                this.inProcessOk = true;

                // The base result is returned unchanged.
                bool notAllParamsSet = base.processOk(dialog);

                return notAllParamsSet;
            }
        }
        #endregion
    }
}
