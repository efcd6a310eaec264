/*
 * Runs the modal dialog page for a circular pattern. The page shows the picked primitives, the
 * number of copies, the angle, whether that angle is an included angle or a full revolution, the
 * direction, and the rotation center. Edits made by the user go one way into
 * CircularPatternMediator through the change handlers. Mediator changes come back through
 * CircularPatternPageHelper.updatePageHelper. That method either cancels the dialog, when the
 * mediator is no longer active, or calls populateDialog to rewrite every control from the
 * mediator. The insideChange flag links the two directions: while populateDialog writes values
 * into the controls, the handlers ignore the change events this causes, so nothing echoes back to
 * the mediator.
 */
using System;
using com.ms.wfc.ui;
using java.lang;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
namespace com.renvonix.engineering.app{
    /// <exclude/>
   public class CircularPatternPage : StandardPage
    {
        /// <summary>
        /// Returns the helper that initMediator creates; it is null until the constructor reaches
        /// initMediator.
        /// </summary>
        private PageHelper getHelper()
        {
            return this.helper;
        }
        // callback handler for page helper after model has been changed
        public class CircularPatternPageHelper : PageHelper
        {
            /// <summary>
            /// Back-reference to the owning page, so the nested helper can call the page's private
            /// populateDialog.
            /// </summary>
            private CircularPatternPage localCircularPatternPageRef;
            /// <summary>
            /// The same mediator object that is handed to the base as a plain Mediator, kept here
            /// with its concrete type for isActive checks.
            /// </summary>
            public readonly CircularPatternMediator circularPatternMediator;

            /// <summary>
            /// The argument is ignored. An inactive mediator closes the dialog through
            /// processCancel. Otherwise the controls are refreshed first, so checkDialogOk runs
            /// only after the refresh has also pushed the edit validity to the mediator through
            /// setValidValues. show also calls this method with null once the dialog has returned.
            /// </summary>
            public override void  updatePageHelper(object argument)
            {
                if (!circularPatternMediator.isActive())
                    processCancel(base.getDialog());
                else
                {
                    localCircularPatternPageRef.populateDialog();
                    checkDialogOk();
                }
            }

            /// <summary>
            /// initMediator passes the page itself as both paramref and parent, and passes the same
            /// mediator as both mediator and paramref2.
            /// </summary>
            public CircularPatternPageHelper(CircularPatternPage paramref, UserControl parent, Mediator mediator, CircularPatternMediator paramref2)
                : base(parent, mediator)
            {
                localCircularPatternPageRef = paramref;
                circularPatternMediator = paramref2;
            }
        }

        /// <summary>
        /// Source and target of every value this page shows or edits; it is taken from the
        /// BlockDefinitionContext in show.
        /// </summary>
        CircularPatternMediator mediator;
        PageHelper helper;
        /// <summary>
        /// Turns model objects into list items through adaptObject, and holds the action text
        /// override that the constructor sets and dispose clears.
        /// </summary>
        BlockListener listener;


        /// <summary>
        /// Reentrancy guard: true only while populateDialog is writing mediator values into the
        /// controls.
        /// </summary>
        private bool insideChange = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        /// <exclude/>
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

        /// <summary>
        /// The controls are created as fields and are positioned and wired in initForm; each label
        /// also serves as the caption label of its input control (see initResources).
        /// </summary>
        private com.renvonix.ui.FlatLabel primitiveLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.IconListBox primitiveList = new com.renvonix.ui.IconListBox();
        private com.renvonix.ui.FlatLabel numberLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.engineering.ui.IntegerEdit numberEdit = new com.renvonix.engineering.ui.IntegerEdit();
        private com.renvonix.ui.FlatGroupBox angleGroupBox = new com.renvonix.ui.FlatGroupBox();
        private com.renvonix.ui.FlatPictureBox includedAnglePictureBox = new com.renvonix.ui.FlatPictureBox();
        private com.renvonix.ui.FlatRadioButton includedAngleRadioButton = new com.renvonix.ui.FlatRadioButton();
        private com.renvonix.ui.FlatPictureBox revolutionAnglePictureBox = new com.renvonix.ui.FlatPictureBox();
        private com.renvonix.ui.FlatRadioButton revolutionAngleRadioButton = new com.renvonix.ui.FlatRadioButton();
        private com.renvonix.engineering.ui.AngleEdit angleEdit = new com.renvonix.engineering.ui.AngleEdit();
        private com.renvonix.ui.FlatCheckBox patternDirection = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatLabel centerLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatListBox rotationCenter = new com.renvonix.ui.FlatListBox();

        /// <summary>
        /// Private, so pages are only built through show. The two edit controls get the mediator's
        /// context before initForm sets their first values, and the helper exists before show reads
        /// page.helper.
        /// </summary>
        private CircularPatternPage(BlockListener listener, CircularPatternMediator mediator)
            : base()
        {
            this.mediator = mediator;
            this.setLocalizationMode(2);
            this.listener = listener;

            this.angleEdit.setContext(this.mediator.getContext());
            this.numberEdit.setContext(this.mediator.getContext());

            initForm();
            initMediator(mediator);
            initResources();
            setHelpID("Circular_Pattern");
            // Paired with dispose, which resets this override to null.
            listener.setActionTextResourceIDOverride("ACTION_CircularPatternListener");
            setLayout(0);
        }

        /// <summary>
        /// Show this page in a modal dialog.
        /// </summary>
        /// <param name="owner"> The browser that launches the page </param>
        /// <param name="listener"> The listener of the block being edited</param>
        /// <param name="context"> The status parameters to build this screen with</param>
        /// <exclude/>
        public static void show(StandardBrowser owner, BlockListener listener, BlockDefinitionContext context)
        {
            CircularPatternPage page = new CircularPatternPage(listener, context.getCircularPatternMediator());
            // Shows the page in a dialog and uses the helper created by initMediator.
            PageHelper.showPageInDialog(owner, page, page.helper);

            // to make sure we disconnect any obsolete references from the parent browser reference
            if (page.getHelper() != null)
                page.getHelper().updatePageHelper(null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public override void dispose()
        {
            // Undoes the override set in the constructor before the base disposes the controls.
            this.listener.setActionTextResourceIDOverride(null);
            base.dispose();
        }


        private void initMediator(CircularPatternMediator mediator)
        {
            this.helper = new CircularPatternPageHelper(this, this, mediator, mediator);
        }

        /// <summary>
        /// Links each input control to its label.
        /// </summary>
        private void initResources()
        {
            primitiveList.setCaptionLabel(primitiveLabel);
            numberEdit.setCaptionLabel(numberLabel);
            rotationCenter.setCaptionLabel(centerLabel);
        }


        /// <summary>
        /// Pushes the angle as a double; it is skipped while populateDialog is setting angleEdit.
        /// </summary>
        private void onTextChangeForAngle(object source, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return;

            mediator.setAngle(angleEdit.getDoubleValue());
        }

        /// <summary>
        /// Pushes the copy count as an int; it is skipped while populateDialog is setting
        /// numberEdit.
        /// </summary>
        private void onTextChangeForNumbers(object source, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return;

            mediator.setNumber(numberEdit.getIntValue());
        }

        /// <summary>
        /// The direction sent is the inverse of the box: checked gives setDirection(false). This
        /// matches populateDialog, which checks the box when isCounterClockWise is false. The
        /// handler is wired to onClick, not to a checked-state event.
        /// </summary>
        private void patternDirection_checkedChanged(object source, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return;

            mediator.setDirection(!(patternDirection.getChecked()));
        }



        /// <summary>
        /// Copies the whole mediator state into the controls and then recomputes validity.
        /// </summary>
        private void populateDialog()
        {
            if (insideChange == true)  // don't recurse when we make update calls           
                return;
            // Set before any control is written, because setValue and setChecked raise the
            // value-changed and checked-changed handlers. Those handlers would otherwise send the
            // values straight back to the mediator.
            insideChange = true;
            setPrimitiveList();
            numberEdit.setValue(mediator.getNumber());
            patternDirection.setChecked(!(mediator.isCounterClockWise()));
            setCenter();
            angleEdit.setValue(mediator.getAngle());
            bool useComplete = mediator.getUseCompleteRevolution();
            // The angle can only be edited when a full revolution is not in use.
            angleEdit.setEnabled(!useComplete);
            // Each radio button is written only when its state differs, so
            // includedAngleRadioButton ends up checked exactly when useComplete is false. Example:
            // if useComplete is true and the included button is checked, the first test matches
            // and unchecks it. The revolution button, which is unchecked, is not equal to true, so
            // it gets checked.
            if (includedAngleRadioButton.getChecked() == useComplete)
                includedAngleRadioButton.setChecked(!useComplete);

            if (revolutionAngleRadioButton.getChecked() != useComplete)
                revolutionAngleRadioButton.setChecked(useComplete);

            // Runs after both edits hold their new values, so the validity matches what is shown.
            setValidValues();
            insideChange = false;
        }

        /// <summary>
        /// Reports valid only when both edits are valid; a valid number with an invalid angle
        /// reports false.
        /// </summary>
        private void setValidValues()
        {
            if (numberEdit.valueIsValid() && (angleEdit.valueIsValid()))
                mediator.setValidValues(true);
            else
                mediator.setValidValues(false);
        }

        /// <summary>
        /// Rebuilds the list from scratch, one adapted item per primitive; an empty sequence leaves
        /// the list empty.
        /// </summary>
        private void setPrimitiveList()
        {
            Sequence primitives = mediator.getPrimitives();
            primitiveList.removeAll();
            for (ForwardIterator i = primitives.start(); !i.atEnd(); i.advance())
                primitiveList.addItem(listener.adaptObject(i.get()));
        }

        /// <summary>
        /// The list ends up holding at most one item, and none when the mediator has no rotation
        /// center. Both branches add the item adapted by the listener.
        /// </summary>
        private void setCenter()
        {
            this.rotationCenter.removeAll();
            object rotationCenterObject = this.mediator.getRotationCenter();
            if (rotationCenterObject != null)
            {
                if (rotationCenterObject is IBlockPrimitive)
                    this.rotationCenter.addItem(listener.adaptObject(rotationCenterObject));
                else
                {
                    IAdapter adapt = listener.adaptObject(rotationCenterObject);
                    this.rotationCenter.addItem(adapt);
                }
            }
        }



        /// <summary>
        /// Records which input has focus as the mediator's interest area; CircularPatternPlugin
        /// reads that area to choose the hint. Focus on any other control leaves the area
        /// unchanged.
        /// </summary>
        public override void childGotFocus(Control child)
        {
            base.childGotFocus(child);

            if (child == primitiveList)
                this.mediator.setCurrentInterestArea(CircularPatternMediator.SET_PRIMITIVE_LIST);
            else if (child == angleEdit)
                this.mediator.setCurrentInterestArea(CircularPatternMediator.SET_ANGLE_EDIT);
            else if (child == numberEdit)
                this.mediator.setCurrentInterestArea(CircularPatternMediator.NUMBER_EDIT);
            else if (child == rotationCenter)
                mediator.setCurrentInterestArea(CircularPatternMediator.ROTATIONCENTER);
        }

        /// <summary>
        /// Only the button that became checked acts; the unchecking event from its partner is
        /// ignored. Included means no full revolution, and revolution means full revolution.
        /// </summary>
        private void onAngleRadioChanged(object sender, com.ms.wfc.core.Event args)
        {
            if (insideChange == true)
                return;

            if (sender == includedAngleRadioButton)
            {
                if (includedAngleRadioButton.getChecked())
                    mediator.setUseCompleteRevolution(false);
            }
            else if (sender == revolutionAngleRadioButton)
            {
                if (revolutionAngleRadioButton.getChecked())
                    mediator.setUseCompleteRevolution(true);
            }
        }


        /// <summary>
        /// Only the mediator is changed here; the list shows the result the next time
        /// populateDialog rebuilds it.
        /// </summary>
        private void onClearAllPrimitives(object source, com.ms.wfc.core.Event e)
        {
            mediator.removeAll();
        }

        private void onRemovePrimitives(object source, com.ms.wfc.core.Event e)
        {
            // Removal is expressed by selecting the sources of the items that were not selected,
            // that is, the primitives that stay in the pattern.
            mediator.selectAll(AdapterSelector.getAllSources(primitiveList.getUnselectedItems()));
        }

        ///<summary>
        /// Get a bitmap from a resource file that has had it's transparency color set
        /// to the transparent color.
        ///</summary>
        private static Bitmap getTransparentBitmap(string bitmapName)
        {
            // The image is cast to Bitmap, and its white pixels are made transparent.
            Bitmap bitmap = (Bitmap)LImage.getLocalizedImage(bitmapName);
            bitmap.setTransparentColor(Color.WHITE);
            bitmap.setTransparent(true);
            return bitmap;
        }

        /// <summary>
        /// Sizes and positions are pixel Points. The number starts at 2, the angle at 0, the
        /// included-angle button checked and the direction box unchecked. populateDialog replaces
        /// these values once the mediator reports.
        /// </summary>
        private void initForm()
        {
            this.setSize(new com.ms.wfc.ui.Point(193, 270));
            this.setText(LString.getLocalizedString("Circular_Pattern"));

            primitiveLabel.setControlID("primitiveLabel");
            this.primitiveLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
            this.primitiveLabel.setSize(new com.ms.wfc.ui.Point(130, 16));
            this.primitiveLabel.setTabIndex(0);
            this.primitiveLabel.setTabStop(false);
            this.primitiveLabel.setText(LString.getLocalizedString("DLG_CircularPatternPage_991"));
            this.primitiveLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

            primitiveList.setControlID("primitiveList");
            this.primitiveList.setLocation(new com.ms.wfc.ui.Point(8, 22));
            this.primitiveList.setSize(new com.ms.wfc.ui.Point(180, 105));
            this.primitiveList.setTabIndex(1);
            this.primitiveList.setText("");
            primitiveList.setUseTabStops(true);
            // Clear-all and remove requests from the list go to the mediator instead of editing
            // the list directly.
            this.primitiveList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllPrimitives));
            this.primitiveList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemovePrimitives));

            numberLabel.setControlID("numberLabel");
            this.numberLabel.setLocation(new com.ms.wfc.ui.Point(8, 126));
            this.numberLabel.setSize(new com.ms.wfc.ui.Point(47, 20));
            this.numberLabel.setTabIndex(4);
            this.numberLabel.setTabStop(false);
            this.numberLabel.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
            this.numberLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

            numberEdit.setControlID("numberEdit");
            this.numberEdit.setLocation(new com.ms.wfc.ui.Point(58, 122));
            this.numberEdit.setSize(new com.ms.wfc.ui.Point(127, 20));
            this.numberEdit.setTabIndex(5);
            this.numberEdit.setValue(2.0);
            this.numberEdit.setShowEquationForError(true);
            this.numberEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForNumbers));

            angleGroupBox.setControlID("angleGroupBox");
            this.angleGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 146));
            this.angleGroupBox.setSize(new com.ms.wfc.ui.Point(178, 94));
            this.angleGroupBox.setTabIndex(3);
            this.angleGroupBox.setTabStop(false);
            this.angleGroupBox.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_ANGLE"));

            includedAnglePictureBox.setControlID("includedAnglePictureBox");
            this.includedAnglePictureBox.setLocation(new com.ms.wfc.ui.Point(40, 16));
            this.includedAnglePictureBox.setSize(new com.ms.wfc.ui.Point(30, 25));
            this.includedAnglePictureBox.setTabIndex(6);
            this.includedAnglePictureBox.setTabStop(false);
            this.includedAnglePictureBox.setText("");
            this.includedAnglePictureBox.setImage(getTransparentBitmap("INCLUDED_ANGLE"));
            this.includedAnglePictureBox.setEnabled(false);

            includedAngleRadioButton.setControlID("includedAngleRadioButton");
            this.includedAngleRadioButton.setLocation(new com.ms.wfc.ui.Point(70, 20));
            this.includedAngleRadioButton.setSize(new com.ms.wfc.ui.Point(20, 20));
            this.includedAngleRadioButton.setTabIndex(0);
            this.includedAngleRadioButton.setTabStop(true);
            this.includedAngleRadioButton.setChecked(true);
            this.includedAngleRadioButton.setText("");
            // Both radio buttons share one handler, which tells them apart by sender.
            this.includedAngleRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onAngleRadioChanged));

            revolutionAnglePictureBox.setControlID("revolutionAnglePictureBox");
            this.revolutionAnglePictureBox.setLocation(new com.ms.wfc.ui.Point(95, 16));
            this.revolutionAnglePictureBox.setSize(new com.ms.wfc.ui.Point(30, 27));
            this.revolutionAnglePictureBox.setTabIndex(6);
            this.revolutionAnglePictureBox.setTabStop(false);
            this.revolutionAnglePictureBox.setText("");
            this.revolutionAnglePictureBox.setImage(getTransparentBitmap("REVOLUTION_ANGLE"));
            this.revolutionAnglePictureBox.setEnabled(false);

            this.revolutionAngleRadioButton.setControlID("revolutionAngleRadioButton");
            this.revolutionAngleRadioButton.setLocation(new com.ms.wfc.ui.Point(124, 20));
            this.revolutionAngleRadioButton.setSize(new com.ms.wfc.ui.Point(20, 20));
            this.revolutionAngleRadioButton.setTabIndex(1);
            this.revolutionAngleRadioButton.setTabStop(true);
            this.revolutionAngleRadioButton.setChecked(false);
            this.revolutionAngleRadioButton.setText("");
            this.revolutionAngleRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onAngleRadioChanged));

            angleEdit.setControlID("angleEdit");
            this.angleEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            this.angleEdit.setLocation(new com.ms.wfc.ui.Point(10, 44));
            this.angleEdit.setSize(new com.ms.wfc.ui.Point(157, 20));
            this.angleEdit.setTabIndex(7);
            this.angleEdit.setText(LString.getLocalizedString("DLG_SweepSketchPage_705"));
            this.angleEdit.setSpinnerWidth(16);
            this.angleEdit.setValue(0.0);
            this.angleEdit.setShowEquationForError(true);
            this.angleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForAngle));

            patternDirection.setControlID("patternDirection");
            this.patternDirection.setLocation(new com.ms.wfc.ui.Point(10, 66));
            this.patternDirection.setSize(new com.ms.wfc.ui.Point(115, 23));
            this.patternDirection.setTabIndex(8);
            this.patternDirection.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
            this.patternDirection.setChecked(false);
            this.patternDirection.setThreeState(false);
            this.patternDirection.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
            // Wired to onClick, so a click is what sends the direction to the mediator.
            this.patternDirection.addOnClick(new com.ms.wfc.core.EventHandler(this.patternDirection_checkedChanged));

            this.centerLabel.setControlID("centerLabel");
            this.centerLabel.setLocation(new com.ms.wfc.ui.Point(8, 251));
            this.centerLabel.setSize(new com.ms.wfc.ui.Point(50, 16));
            this.centerLabel.setTabIndex(2);
            this.centerLabel.setTabStop(false);
            this.centerLabel.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_525"));
            this.centerLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

            this.rotationCenter.setControlID("rotationCenter");
            this.rotationCenter.setLocation(new com.ms.wfc.ui.Point(58, 249));
            this.rotationCenter.setSize(new com.ms.wfc.ui.Point(128, 20));
            this.rotationCenter.setTabIndex(3);
            this.rotationCenter.setText("");
            this.rotationCenter.setUseTabStops(true);

            // Top-level controls of the page. The angle controls are attached to angleGroupBox
            // separately below.
            this.setNewControls(new com.ms.wfc.ui.Control[]{
									this.numberEdit,
                                    this.numberLabel,
									this.primitiveLabel,
									this.primitiveList,
									this.angleGroupBox,
									this.centerLabel,
									this.rotationCenter});

            this.angleGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.includedAnglePictureBox,
									this.includedAngleRadioButton,
									this.revolutionAnglePictureBox,
									this.revolutionAngleRadioButton,									
                                    this.angleEdit,
									this.patternDirection});

        }
    }
}
