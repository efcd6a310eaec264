/*
 * Builds a dialog page that edits the datum-target annotation held by the engineering context's
 * mediator. The static show method creates the page. Its constructor lays out the controls, sets
 * point-type defaults, then binds the mediator and copies the annotation into the controls. Each
 * control event writes its value back into the annotation, marks the mediator edited and calls
 * noteChanges. The nested helper's updatePageHelper either refreshes controls and preview or
 * cancels the dialog when the mediator is inactive. OK commits through the mediator and is enabled
 * only while it can commit, and the insideChange flag keeps programmatic control updates from
 * echoing back into the annotation.
 */
using System;

namespace com.renvonix.engineering.app
{
    public class DatumTargetPage : com.renvonix.ui.StandardPage
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.ms.wfc.core.Container components;

        
        /// <summary>
        /// Source and sink of the annotation for every handler. It is fetched from the owner's
        /// engineering context in initMediator and cleared in dispose.
        /// </summary>
        private com.renvonix.engineering.client.DatumTargetMediator mediator;
        
        /// <summary>
        /// Dialog glue created in initMediator. It is handed to showPageInDialog and asked to
        /// re-check the OK state after the handle is created and after each update.
        /// </summary>
        private com.renvonix.ui.PageHelper helper;

        private com.renvonix.ui.FlatEdit notationEdit1;

        private com.renvonix.ui.FlatEdit notationEdit2;

        private com.renvonix.ui.FlatEdit notationEdit3;

        private com.renvonix.ui.FlatEdit sizeEdit1;

        private com.renvonix.ui.FlatEdit sizeEdit2;

        private com.renvonix.ui.FlatCheckBox areaCheck;

        private com.renvonix.ui.FlatCheckBox outsideCheck;

        private com.renvonix.ui.FlatCheckBox bentArrowCheck;

        private com.renvonix.ui.FigureBox annotation;

        private com.renvonix.ui.FlatLabel araeLabel;

        private com.renvonix.ui.FlatLabel multiplyLabel;

        private com.renvonix.ui.FlatLabel notationLabel;

        private com.renvonix.ui.FlatLabel targetLabel;

        private com.renvonix.ui.FlatGroupBox targetAreaBox;

        private com.renvonix.ui.FlatRadioButton circularButton;

        private com.renvonix.ui.FlatRadioButton pointButton;

        private com.renvonix.ui.FlatRadioButton rectangularButton;

        private com.renvonix.ui.FlatListBox surfaceList;

        /// <summary>
        /// Re-entrancy guard. It is set while a handler or populateDialog is writing, so control
        /// events raised by those writes return without touching the annotation. Each guarded block
        /// resets it at its end.
        /// </summary>
        private bool insideChange;

        /// <summary>
        /// Browser hosting the dialog. It is cast to IEngineeringWorkspaceEditor to reach the
        /// mediator and asked for the target entry in setSurfaceList.
        /// </summary>
        private EngineeringBrowser owner;

        /// <summary>
        /// Opens the page in a dialog owned by the browser. When the mediator is modifying an
        /// existing annotation, the helper's default buttons are used; otherwise an explicit button
        /// set is passed.
        /// </summary>
        public static void show(EngineeringBrowser owner)
        {
            DatumTargetPage datumTargetPage = new DatumTargetPage(owner);
            com.renvonix.engineering.client.DatumTargetMediator datumTargetMediator = ((com.renvonix.engineering.ui.IEngineeringWorkspaceEditor)owner).getEngineeringContext().getDatumTargetMediator();
            if (datumTargetMediator.isModifyingAnnotation())
            {
                com.renvonix.ui.PageHelper.showPageInDialog(owner, datumTargetPage, datumTargetPage.helper);
            }
            else
            {
                int dialogButtons = 12;
                com.renvonix.ui.PageHelper.showPageInDialog(owner, datumTargetPage, datumTargetPage.helper, dialogButtons);
            }
        }
        /// <summary>
        /// Disposes the designer container and drops the mediator and owner references held by the
        /// page.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            components.dispose();
            mediator = null;
            owner = null;
        }
        /// <summary>
        /// Once the window handle exists, the helper evaluates whether OK may be enabled, which
        /// follows mediator.canCommit.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            helper.checkDialogOk();
        }
        /// <summary>
        /// Shared click handler for the three target-type radio buttons. It sets the target type
        /// from whichever button fired and rebuilds the datum reference list. It enables only the
        /// inputs that type uses: point keeps the second and third notation edits, circular enables
        /// the first size edit, and rectangular enables both size edits. Circular and rectangular
        /// also enable the area and outside checks.
        /// </summary>
        private void buttonPressed(object source, com.ms.wfc.core.Event e)
        {
            if (!insideChange)
            {
                insideChange = true;
                DatumTargetAnnotation datumTargetAnnotation = (DatumTargetAnnotation)mediator.getAnnotation();
                // The first notation is kept for every type, but the second and third are added
                // only for point targets. Blank or whitespace-only entries are skipped. Example:
                // notations "A","B","C" become ["A"] when circular is pressed.
                com.fenvovio.jgl.Sequence object0 = new com.fenvovio.jgl.Array();
                if (notationEdit1.getText().Trim().Length != 0)
                {
                    object0.add(notationEdit1.getText().Trim());
                }
                if (source.Equals(pointButton))
                {
                    datumTargetAnnotation.setTargetType(0);
                    if (notationEdit2.getText().Trim().Length != 0)
                    {
                        object0.add(notationEdit2.getText().Trim());
                    }
                    if (notationEdit3.getText().Trim().Length != 0)
                    {
                        object0.add(notationEdit3.getText().Trim());
                    }
                    notationEdit2.setEnabled(true);
                    notationEdit3.setEnabled(true);
                    sizeEdit1.setEnabled(false);
                    sizeEdit2.setEnabled(false);
                    areaCheck.setEnabled(false);
                    outsideCheck.setEnabled(false);
                }
                if (source.Equals(circularButton))
                {
                    datumTargetAnnotation.setTargetType(1);
                    notationEdit2.setEnabled(false);
                    notationEdit3.setEnabled(false);
                    sizeEdit1.setEnabled(true);
                    sizeEdit2.setEnabled(false);
                    areaCheck.setEnabled(true);
                    outsideCheck.setEnabled(true);
                }
                if (source.Equals(rectangularButton))
                {
                    datumTargetAnnotation.setTargetType(2);
                    notationEdit2.setEnabled(false);
                    notationEdit3.setEnabled(false);
                    sizeEdit1.setEnabled(true);
                    sizeEdit2.setEnabled(true);
                    areaCheck.setEnabled(true);
                    outsideCheck.setEnabled(true);
                }
                // The rebuilt list is written back for every button, even when the type did not
                // change.
                datumTargetAnnotation.setDatumRefs(object0);
                // Every handler ends with this pair, which flags the edit and lets the mediator
                // publish it.
                mediator.setIsEdited(true);
                mediator.noteChanges();
                insideChange = false;
            }
        }
        /// <summary>
        /// Click handler for the three check boxes. Each writes its own checked state into the
        /// matching annotation flag, then reports the edit like the other handlers.
        /// </summary>
        private void checkedChanged(object source, com.ms.wfc.core.Event e)
        {
            if (!insideChange)
            {
                insideChange = true;
                DatumTargetAnnotation datumTargetAnnotation = (DatumTargetAnnotation)mediator.getAnnotation();
                if (source.Equals(areaCheck))
                {
                    datumTargetAnnotation.setAreaDisplay(areaCheck.getChecked());
                }
                else if (source.Equals(bentArrowCheck))
                {
                    datumTargetAnnotation.setBentLeader(bentArrowCheck.getChecked());
                }
                else if (source.Equals(outsideCheck))
                {
                    datumTargetAnnotation.setDisplayOutside(outsideCheck.getChecked());
                }
                mediator.setIsEdited(true);
                mediator.noteChanges();
                insideChange = false;
            }
        }
        /// <summary>
        /// Text handler for all five edits. A change to either size edit stores both size texts,
        /// untrimmed, as a two-element array. A change to any notation edit rebuilds the reference
        /// list from all three edits, trimmed and skipping blanks.
        /// </summary>
        private void edit_textChanged(object source, com.ms.wfc.core.Event e)
        {
            if (!insideChange)
            {
                insideChange = true;
                DatumTargetAnnotation datumTargetAnnotation = (DatumTargetAnnotation)mediator.getAnnotation();
                if (source.Equals(sizeEdit1) || source.Equals(sizeEdit2))
                {
                    string[] strings = new string[2];
                    strings[0] = sizeEdit1.getText();
                    strings[1] = sizeEdit2.getText();
                    datumTargetAnnotation.setTargetArea(strings);
                }
                else if (source.Equals(notationEdit1) || source.Equals(notationEdit2) || source.Equals(notationEdit3))
                {
                    // Gaps close up. If only the first and third edits hold text, the list becomes
                    // ["first","third"], and populateDialog later shows the third value in the
                    // second edit.
                    com.fenvovio.jgl.Sequence object0 = new com.fenvovio.jgl.Array();
                    if (notationEdit1.getText().Trim().Length != 0)
                    {
                        object0.add(notationEdit1.getText().Trim());
                    }
                    if (notationEdit2.getText().Trim().Length != 0)
                    {
                        object0.add(notationEdit2.getText().Trim());
                    }
                    if (notationEdit3.getText().Trim().Length != 0)
                    {
                        object0.add(notationEdit3.getText().Trim());
                    }
                    // Unlike buttonPressed, this ignores the target type and takes text from all
                    // three edits.
                    datumTargetAnnotation.setDatumRefs(object0);
                }
                mediator.setIsEdited(true);
                mediator.noteChanges();
                insideChange = false;
            }
        }
        /// <summary>
        /// Order matters here. Controls are created before initForm lays them out and wires events.
        /// initUIScheme then applies point-type defaults, and initMediator runs last, binding the
        /// mediator and overwriting those defaults from the annotation. insideChange starts false
        /// so populateDialog is not skipped.
        /// </summary>
        private DatumTargetPage(EngineeringBrowser owner)
        {
            DatumTargetPage datumTargetPage = this;
            

            components = new com.ms.wfc.core.Container();
            notationEdit1 = new com.renvonix.ui.FlatEdit();
            notationEdit2 = new com.renvonix.ui.FlatEdit();
            notationEdit3 = new com.renvonix.ui.FlatEdit();
            sizeEdit1 = new com.renvonix.ui.FlatEdit();
            sizeEdit2 = new com.renvonix.ui.FlatEdit();
            areaCheck = new com.renvonix.ui.FlatCheckBox();
            outsideCheck = new com.renvonix.ui.FlatCheckBox();
            bentArrowCheck = new com.renvonix.ui.FlatCheckBox();
            annotation = new com.renvonix.ui.FigureBox();
            araeLabel = new com.renvonix.ui.FlatLabel();
            multiplyLabel = new com.renvonix.ui.FlatLabel();
            notationLabel = new com.renvonix.ui.FlatLabel();
            targetLabel = new com.renvonix.ui.FlatLabel();
            targetAreaBox = new com.renvonix.ui.FlatGroupBox();
            circularButton = new com.renvonix.ui.FlatRadioButton();
            pointButton = new com.renvonix.ui.FlatRadioButton();
            rectangularButton = new com.renvonix.ui.FlatRadioButton();
            surfaceList = new com.renvonix.ui.FlatListBox();
            insideChange = false;
            this.setLocalizationMode(2);
            this.owner = owner;
            datumTargetPage.initForm();
            datumTargetPage.initUIScheme();
            datumTargetPage.initMediator();
            setHelpID("Datum_Target");
            this.setLayout(0);
        }
        /// <summary>
        /// Adapter the dialog calls for updates, OK processing and OK enablement. It forwards each
        /// call to the enclosing page and its mediator.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class DatumTargetPageHelper : com.renvonix.ui.PageHelper
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private DatumTargetPage page;

            /// <summary>
            /// If the mediator has become inactive, the dialog is cancelled; otherwise controls and
            /// preview are refreshed from the annotation. The OK state is re-checked in both cases.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    page.populateDialog();
                    page.updatePreview();
                }
                page.helper.checkDialogOk();
            }
            /// <summary>
            /// Commits the current annotation through the mediator and always lets the dialog
            /// close.
            /// </summary>
            public override bool processOk(com.renvonix.ui.StandardDialog dialog)
            {
                page.mediator.commitCurrentAnnotation();
                return true;
            }
            /// <summary>
            /// OK is enabled only while the mediator reports that it can commit.
            /// </summary>
            public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
            {
                return page.mediator.canCommit();
            }
            public DatumTargetPageHelper(DatumTargetPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator pageMediator) :base(control, pageMediator)
            {
                this.page = page;
            }
        }

		/// <summary>
		/// Fetched once when the type is initialized, so every page shares this color.
		/// </summary>
		private static com.ms.wfc.ui.Color DIALOG_BACKGROUND = com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor();

		/// <summary>
		/// Binds the page to the engineering context's datum-target mediator. Unless an existing
		/// annotation is being modified, the mediator is first asked to ensure a clean annotation.
		/// The helper is built only after the mediator because its constructor takes it, and then
		/// the controls and preview are filled.
		/// </summary>
		private void initMediator()
		{
			DatumTargetPage datumTargetPage = this;
            
			mediator = ((com.renvonix.engineering.ui.IEngineeringWorkspaceEditor)owner).getEngineeringContext().getDatumTargetMediator();
			if (!mediator.isModifyingAnnotation())
			{
				mediator.ensureCleanAnnotation();
			}
			helper = new DatumTargetPage.DatumTargetPageHelper(this, this, mediator);
            
			datumTargetPage.populateDialog();
			datumTargetPage.updatePreview();
		}
		/// <summary>
		/// Default state for a point target: point is selected, and the size inputs and
		/// area/outside checks are disabled. Caption labels tie inputs to their labels; both size
		/// edits share araeLabel and all three notation edits share notationLabel.
		/// </summary>
		private void initUIScheme()
		{			
			this.setBackColor(DIALOG_BACKGROUND);
			pointButton.setChecked(true);
			sizeEdit1.setEnabled(false);
			sizeEdit2.setEnabled(false);
			areaCheck.setEnabled(false);
			outsideCheck.setEnabled(false);
			surfaceList.setCaptionLabel(targetLabel);
			sizeEdit1.setCaptionLabel(araeLabel);
			sizeEdit2.setCaptionLabel(araeLabel);
			notationEdit1.setCaptionLabel(notationLabel);
			notationEdit2.setCaptionLabel(notationLabel);
			notationEdit3.setCaptionLabel(notationLabel);
		}
		/// <summary>
		/// Copies the annotation into the controls under the insideChange guard, so the text and
		/// check events this raises are ignored. Up to three datum references fill the notation
		/// edits in order, and missing ones clear the edit with null. Example: two references fill
		/// edits one and two and clear edit three; a fourth or later reference is not shown.
		/// </summary>
		private void populateDialog()
		{
			if (!insideChange)
			{
				insideChange = true;
                DatumTargetAnnotation datumTargetAnnotation = (DatumTargetAnnotation)mediator.getAnnotation();
                com.fenvovio.jgl.Sequence vector = datumTargetAnnotation.getDatumRefs();
				int notationCount = vector.size();
				notationEdit1.setText((notationCount <= 0) ? null : vector.at(0).ToString());
				notationEdit2.setText((notationCount <= 1) ? null : vector.at(1).ToString());
				notationEdit3.setText((notationCount <= 2) ? null : vector.at(2).ToString());
				// The result is indexed at 0 and 1, so it must hold at least two entries.
				string[] targetArea = datumTargetAnnotation.getTargetArea();
				sizeEdit1.setText(targetArea[0]);
				sizeEdit2.setText(targetArea[1]);
				areaCheck.setChecked(datumTargetAnnotation.isAreaDisplay());
				outsideCheck.setChecked(datumTargetAnnotation.isDisplayOutside());
				bentArrowCheck.setChecked(datumTargetAnnotation.bentLeader());
				// Enabling follows the same type rules as buttonPressed. A type other than 0, 1 or
				// 2 leaves every radio button unchecked and disables all type-specific inputs.
				int newNumber = datumTargetAnnotation.getTargetType();
				pointButton.setChecked(newNumber == 0);
				circularButton.setChecked(newNumber == 1);
				rectangularButton.setChecked(newNumber == 2);
				notationEdit2.setEnabled(newNumber == 0);
				notationEdit3.setEnabled(newNumber == 0);
				sizeEdit1.setEnabled(newNumber == 1 || newNumber == 2);
				sizeEdit2.setEnabled(newNumber == 2);
				areaCheck.setEnabled(newNumber == 1 || newNumber == 2);
				outsideCheck.setEnabled(newNumber == 1 || newNumber == 2);
				// The surface list is refreshed inside the guard too.
				this.setSurfaceList();
				insideChange = false;
			}
		}
		/// <summary>
		/// Replaces the list contents with the single entry the owner reports as the target for
		/// this mediator.
		/// </summary>
		private void setSurfaceList()
		{
            surfaceList.removeAll();
            surfaceList.addItem(owner.getTarget(mediator));
		}
		/// <summary>
		/// Points the preview figure at the mediator's current annotation, drawn with a fixed
		/// offset.
		/// </summary>
		private void updatePreview()
		{
			annotation.setOffset(-0.5, -0.25);
			annotation.setAnnotation(mediator.getAnnotation());
		}
		/// <summary>
		/// Sets the page's size and title, then positions, labels and wires each control. Edits
		/// raise edit_textChanged, check boxes raise checkedChanged on click, and radio buttons
		/// raise buttonPressed on click. Handlers are bound by the method-name strings given here,
		/// so these strings must match the handler names.
		/// </summary>
		private void initForm()
		{
            this.setSize(new com.ms.wfc.ui.Point(322, 266));
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Datum_Target"));
			notationEdit1.setControlID("notationEdit1");
			notationEdit1.setLocation(new com.ms.wfc.ui.Point(114, 204));
            notationEdit1.setSize(new com.ms.wfc.ui.Point(46, 20));
			notationEdit1.setTabIndex(3);
			notationEdit1.setText("");
            notationEdit1.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "edit_textChanged"));
			notationEdit2.setControlID("notationEdit2");
			notationEdit2.setLocation(new com.ms.wfc.ui.Point(186, 204));
            notationEdit2.setSize(new com.ms.wfc.ui.Point(46, 20));
			notationEdit2.setTabIndex(4);
			notationEdit2.setText("");
            notationEdit2.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "edit_textChanged"));
			notationEdit3.setControlID("notationEdit3");
			notationEdit3.setLocation(new com.ms.wfc.ui.Point(258, 204));
            notationEdit3.setSize(new com.ms.wfc.ui.Point(46, 20));
			notationEdit3.setTabIndex(5);
			notationEdit3.setText("");
            notationEdit3.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "edit_textChanged"));
			sizeEdit1.setControlID("sizeEdit1");
			// The size edits, check boxes, radio buttons and their labels are positioned relative
			// to targetAreaBox, which receives them at the end.
			sizeEdit1.setLocation(new com.ms.wfc.ui.Point(175, 16));
            sizeEdit1.setSize(new com.ms.wfc.ui.Point(56, 20));
			sizeEdit1.setTabIndex(4);
			sizeEdit1.setText("");
            sizeEdit1.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "edit_textChanged"));
			sizeEdit2.setControlID("sizeEdit2");
			sizeEdit2.setEnabled(false);
			sizeEdit2.setLocation(new com.ms.wfc.ui.Point(239, 16));
            sizeEdit2.setSize(new com.ms.wfc.ui.Point(56, 20));
			sizeEdit2.setTabIndex(6);
			sizeEdit2.setText("");
            sizeEdit2.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "edit_textChanged"));
			areaCheck.setControlID("areaCheck");
			areaCheck.setLocation(new com.ms.wfc.ui.Point(138, 36));
            areaCheck.setSize(new com.ms.wfc.ui.Point(88, 18));
			areaCheck.setTabIndex(7);
			areaCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("SHOW_TEXT"));
			areaCheck.setChecked(false);
			areaCheck.setThreeState(false);
            areaCheck.setCheckState(0);
            areaCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "checkedChanged"));
			outsideCheck.setControlID("outsideCheck");
			outsideCheck.setLocation(new com.ms.wfc.ui.Point(138, 56));
            outsideCheck.setSize(new com.ms.wfc.ui.Point(167, 18));
			outsideCheck.setTabIndex(8);
			outsideCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1018"));
			outsideCheck.setChecked(false);
			outsideCheck.setThreeState(false);
            outsideCheck.setCheckState(0);
            outsideCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "checkedChanged"));
			bentArrowCheck.setControlID("bentArrowCheck");
			bentArrowCheck.setLocation(new com.ms.wfc.ui.Point(8, 248));
            bentArrowCheck.setSize(new com.ms.wfc.ui.Point(98, 16));
			bentArrowCheck.setTabIndex(8);
			bentArrowCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1019"));
			bentArrowCheck.setChecked(false);
			bentArrowCheck.setThreeState(false);
            bentArrowCheck.setCheckState(0);
            bentArrowCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "checkedChanged"));
			annotation.setControlID("annotation");
			annotation.setLocation(new com.ms.wfc.ui.Point(8, 8));
            annotation.setSize(new com.ms.wfc.ui.Point(308, 92));
			annotation.setTabIndex(0);
			annotation.setTabStop(false);
			annotation.setText("");
			araeLabel.setControlID("araeLabel");
			araeLabel.setLocation(new com.ms.wfc.ui.Point(138, 16));
            araeLabel.setSize(new com.ms.wfc.ui.Point(32, 16));
			araeLabel.setTabIndex(3);
			araeLabel.setTabStop(false);
			araeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1020"));
			araeLabel.setTextAlign(17);
			multiplyLabel.setControlID("multiplyLabel");
			multiplyLabel.setLocation(new com.ms.wfc.ui.Point(231, 16));
            multiplyLabel.setSize(new com.ms.wfc.ui.Point(8, 16));
			multiplyLabel.setTabIndex(5);
			multiplyLabel.setTabStop(false);
			multiplyLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("VALREVO"));
			multiplyLabel.setTextAlign(17);
			notationLabel.setControlID("notationLabel");
			notationLabel.setLocation(new com.ms.wfc.ui.Point(8, 204));
            notationLabel.setSize(new com.ms.wfc.ui.Point(95, 23));
			notationLabel.setTabIndex(2);
			notationLabel.setTabStop(false);
			notationLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1021"));
			notationLabel.setTextAlign(17);
			targetLabel.setControlID("targetLabel");
			targetLabel.setLocation(new com.ms.wfc.ui.Point(8, 228));
            targetLabel.setSize(new com.ms.wfc.ui.Point(48, 16));
			targetLabel.setTabIndex(6);
			targetLabel.setTabStop(false);
			targetLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExtrudeSketchPage_516"));
			targetLabel.setTextAlign(17);
			targetAreaBox.setControlID("targetAreaBox");
			targetAreaBox.setLocation(new com.ms.wfc.ui.Point(8, 108));
            targetAreaBox.setSize(new com.ms.wfc.ui.Point(308, 88));
			targetAreaBox.setTabIndex(1);
			targetAreaBox.setTabStop(false);
			targetAreaBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1022"));
			circularButton.setControlID("circularButton");
			circularButton.setLocation(new com.ms.wfc.ui.Point(8, 36));
            circularButton.setSize(new com.ms.wfc.ui.Point(100, 18));
			circularButton.setTabIndex(1);
			circularButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1023"));
            circularButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "buttonPressed"));
			pointButton.setControlID("pointButton");
			pointButton.setLocation(new com.ms.wfc.ui.Point(8, 16));
            pointButton.setSize(new com.ms.wfc.ui.Point(100, 16));
			pointButton.setTabIndex(0);
			pointButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1024"));
            pointButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "buttonPressed"));
			rectangularButton.setControlID("rectangularButton");
			rectangularButton.setLocation(new com.ms.wfc.ui.Point(8, 56));
            rectangularButton.setSize(new com.ms.wfc.ui.Point(130, 18));
			rectangularButton.setTabIndex(2);
			rectangularButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumTargetPage_1025"));
            rectangularButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "buttonPressed"));
			surfaceList.setControlID("surfaceList");
			surfaceList.setLocation(new com.ms.wfc.ui.Point(114, 228));
            surfaceList.setSize(new com.ms.wfc.ui.Point(190, 21));
			surfaceList.setTabIndex(7);
			surfaceList.setText("");
			surfaceList.setUseTabStops(true);
			// Top-level controls only; the target-type group's contents go into targetAreaBox
			// separately below. A new control must be placed in the right array to appear.
			com.ms.wfc.ui.Control[] controls = new com.ms.wfc.ui.Control[9];
			controls[0] = targetLabel;
			controls[1] = surfaceList;
			controls[2] = notationLabel;
			controls[3] = notationEdit3;
			controls[4] = notationEdit2;
			controls[5] = notationEdit1;
			controls[6] = bentArrowCheck;
			controls[7] = targetAreaBox;
			controls[8] = annotation;
			this.setNewControls(controls);
			com.ms.wfc.ui.Control[] controls0 = new com.ms.wfc.ui.Control[9];
			controls0[0] = outsideCheck;
			controls0[1] = areaCheck;
			controls0[2] = multiplyLabel;
			controls0[3] = rectangularButton;
			controls0[4] = circularButton;
			controls0[5] = pointButton;
			controls0[6] = araeLabel;
			controls0[7] = sizeEdit1;
			controls0[8] = sizeEdit2;
			targetAreaBox.setNewControls(controls0);
		}
	}
}
