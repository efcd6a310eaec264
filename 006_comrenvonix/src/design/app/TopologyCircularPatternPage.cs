/*
 * Builds and drives the property page for a circular topology pattern, which mirrors a shared
 * TopologyCircularPatternMediator fetched from the owning editor's context. User edits flow
 * outward: control event handlers write seed, no-cross faces, axis, angle mode, reverse,
 * check-results and name into the mediator, and two equation decorators bind the spacing and
 * pattern-count edits to mediator parameters. Mediator state flows back in through
 * CircularPatternPageHelper.updatePageHelper, which either cancels the dialog when the mediator is
 * inactive or calls populateDialog and then checkDialogOk. The insideChange flag is shared by
 * these paths so that controls rewritten by populateDialog do not push their values straight back
 * into the mediator, and so that a refresh reached during a user edit is skipped. The constructor
 * must run initForm before initMediator, because the decorators and helper wrap controls and the
 * mediator that those steps prepare.
 */
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
    public class TopologyCircularPatternPage : StandardPage
    {
        /// <summary>
        /// Re-entrancy guard shared by the handlers and populateDialog. While true, populateDialog
        /// returns at once and onAngleRadioChanged ignores radio events, so a refresh never echoes
        /// back into the mediator.
        /// </summary>
        private bool insideChange = false;
        /// <summary>
        /// Shared with the decorators and helper nested below, which read it through their page
        /// reference at call time rather than caching it.
        /// </summary>
        private TopologyCircularPatternMediator mediator;
        /// <summary>
        /// Holds a CircularPatternPageHelper, created in initMediator and handed to
        /// showPageInDialog in showPage.
        /// </summary>
        private PageHelper helper;
        private DesignEditor owner;
        private EquationDecorator spacingDecorator;
        private EquationDecorator patternNoDecorator;
        private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        private FlatLabel seedLabel = new FlatLabel();
        private IconListBox seedList = new IconListBox();
        private FlatLabel numInferredFacesLabel = new FlatLabel();
        private FlatLabel numberLabel = new FlatLabel();
        private IntegerEdit patternNoEdit = new IntegerEdit();
        private FlatGroupBox angleGroupBox = new FlatGroupBox();
        private FlatPictureBox includedAnglePictureBox = new FlatPictureBox();
        private FlatRadioButton includedAngleRadioButton = new FlatRadioButton();
        private FlatPictureBox revolutionAnglePictureBox = new FlatPictureBox();
        private FlatRadioButton revolutionAngleRadioButton = new FlatRadioButton();
        private AngleEdit spacingEdit = new AngleEdit();
        private FlatCheckBox reverseCheck = new FlatCheckBox();
        private FlatLabel axisLabel = new FlatLabel();
        private IconListBox rotationAxisList = new IconListBox();
        private FlatCheckBox checkResultsCheckBox = new FlatCheckBox();
        private FlatEdit nameEdit = new FlatEdit();
        private FlatLabel nameLabel = new FlatLabel();
        private FlatLabel noCrossLabel = new FlatLabel();
        private IconListBox noCrossFaceList = new IconListBox();

        /// <summary>
        /// Both measurement edits get the editor context before the form is laid out. initMediator
        /// comes after initForm because it wraps spacingEdit and patternNoEdit in decorators and
        /// needs the mediator before it builds the helper.
        /// </summary>
        public TopologyCircularPatternPage(DesignEditor owner)
        {
            setLocalizationMode(2);
            this.owner = owner;
            spacingEdit.setContext(owner.getContext());
            patternNoEdit.setContext(owner.getContext());
            initForm();
            initMediator();
            initUIScheme();
            setHelpID("Topology_Circular_Pattern");
            setLayout(0);
        }

        /// <summary>
        /// Records the focused selection list as the mediator's current interest area; the seed,
        /// no-cross and axis lists each map to their own constant, and focus on any other control
        /// resets the area to UNSPECIFIED_AREA. Label fonts are updated first so the focused list's
        /// caption turns bold.
        /// </summary>
        public override void childGotFocus(Control child)
        {
            base.childGotFocus(child);
            updateLabelFocus(child);
            if (child == seedList)
            {
                mediator.setCurrentInterestArea(TopologyPatternMediator.SEED_FACE);
            }
            else if (child == noCrossFaceList)
            {
                mediator.setCurrentInterestArea(TopologyPatternMediator.NO_CROSS_FACES);
            }
            else if (child == rotationAxisList)
            {
                mediator.setCurrentInterestArea(TopologyCircularPatternMediator.ROTATION_AXIS);
            }
            else
            {
                mediator.setCurrentInterestArea(TopologyPatternMediator.UNSPECIFIED_AREA);
            }
        }

        /// <summary>
        /// Layout is suspended across the whole sequence so the controls are not re-laid out once
        /// per change.
        /// </summary>
        public override void showPage()
        {
            this.suspendLayout();
            // A null or empty name is replaced by an indexed name built from the localized pattern
            // title, so the name edit never starts blank.
            if (mediator.getName() == null || mediator.getName().Length == 0)
            {
                mediator.setName(mediator.getIndexedName
                (LString.getLocalizedString("TOPOLOGY_PATTERN")));
            }
            com.renvonix.ui.PageHelper.showPageInDialog
            (owner, this, helper);
            // The null argument goes through the helper's override, which either cancels the
            // dialog or refills every control from the mediator and rechecks whether OK may be
            // enabled.
            helper.updatePageHelper(null);
            this.resumeLayout();
        }

        /// <summary>
        /// Fetches the mediator from the editor context and wraps each measurement edit in a
        /// decorator that reads and writes its mediator parameter. The helper is built last because
        /// its base constructor receives the mediator.
        /// </summary>
        private void initMediator()
        {
            mediator = owner.getContext().getTopologyCircularPatternMediator();
            spacingDecorator = new SpacingDecorator(this, owner, spacingEdit);
            spacingDecorator.setControlID("spacingDecorator");
            patternNoDecorator = new PatternNoDecorator(this, owner, patternNoEdit);
            patternNoDecorator.setControlID("patternNoDecorator");
            helper = new CircularPatternPageHelper(this, this, mediator);
        }

        /// <summary>
        /// All three selection lists share one localized icon set. Caption labels are tied to the
        /// name and count edits here, after initForm has created and placed them.
        /// </summary>
        private void initUIScheme()
        {
            seedList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            noCrossFaceList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            rotationAxisList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            nameEdit.setCaptionLabel(nameLabel);
            patternNoEdit.setCaptionLabel(numberLabel);
        }

        /// <summary>
        /// Runs only when the seed list has a selected item. The list and the mediator's seed are
        /// both cleared, then the sources of any items the list still reports as unselected are
        /// passed to the mediator's selectAll.
        /// </summary>
        private void onRemoveSelectedSeed(object sender, Event @event)
        {
            if (seedList.getSelectedItem() != null)
            {
                seedList.removeAll();
                mediator.clearSeed();
                mediator.selectAll(AdapterSelector.getAllSources(seedList.getUnselectedItems()));
            }
        }
        /// <summary>
        /// Same as onRemoveSelectedSeed but with no selection check, so it clears the seed even
        /// when nothing is selected.
        /// </summary>
        private void onClearAllSeed(object sender, Event @event)
        {
            seedList.removeAll();
            mediator.clearSeed();
            mediator.selectAll(AdapterSelector.getAllSources(seedList.getUnselectedItems()));
        }

        private void onClearAllNoCrossFaces(object sender, Event @event)
        {
            noCrossFaceList.removeAll();
            mediator.clearAllNoCrossFaceInstances();
            mediator.selectAll(AdapterSelector.getAllSources(noCrossFaceList.getUnselectedItems()));
        }

        /// <summary>
        /// Removal is by position: the selected list index picks the element from the mediator's
        /// no-cross sequence. This relies on setNoCrossFaceList having filled the list in the
        /// sequence's own order; for example, selecting the second row removes at(1). The trimmed
        /// sequence is written back through updateNoCrossFaceInstances.
        /// </summary>
        private void onRemoveNoCrossFace(object sender, Event @event)
        {
            if (noCrossFaceList.getSelectedIndex() >= 0)
            {
                Sequence allNoCrossFaces = mediator.getNoCrossFaceInstances();
                allNoCrossFaces.remove(allNoCrossFaces.at(noCrossFaceList.getSelectedIndex()));
                mediator.updateNoCrossFaceInstances(allNoCrossFaces);
                mediator.selectAll(AdapterSelector.getAllSources(noCrossFaceList.getUnselectedItems()));
            }
        }

        /// <summary>
        /// Reads the state from the sender rather than from checkResultsCheckBox, so it reflects
        /// whichever check box the click handler is attached to.
        /// </summary>
        private void onClickCheckResults(object sender, Event @event)
        {
            bool check = ((FlatCheckBox)sender).getChecked();
            mediator.setCheckResults(check);
        }

        /// <summary>
        /// The lock serializes this write with any other code that locks the same mediator.
        /// insideChange is raised around setName so that a populateDialog reached while the
        /// mediator handles the new name returns without overwriting the text the user is typing.
        /// </summary>
        private void onTextChangeForName(object sender, Event @event)
        {
            lock (mediator)
            {
                insideChange = true;
                mediator.setName(nameEdit.getText());
                insideChange = false;
            }
        }

        /// <summary>
        /// Guarded the same way as the name handler, so a refresh triggered by setReverse does not
        /// rewrite the page mid-change.
        /// </summary>
        private void reverseChanged(object source, Event e)
        {
            insideChange = true;
            mediator.setReverse(((com.renvonix.ui.FlatCheckBox)source).getChecked());
            insideChange = false;
        }

        /// <summary>
        /// Mirrors onRemoveSelectedSeed for the rotation axis. The list holds at most one entry, so
        /// removing the selection clears the axis entirely.
        /// </summary>
        private void onRemoveAxis(object sender, Event @event)
        {
            if (rotationAxisList.getSelectedItem() != null)
            {
                rotationAxisList.removeAll();
                mediator.clearAxis();
                mediator.selectAll(AdapterSelector.getAllSources(rotationAxisList.getUnselectedItems()));
            }
        }

        /// <summary>
        /// Both radio buttons share this handler and both fire when the selection moves, once for
        /// the one being cleared and once for the one being checked. Only the newly checked button
        /// writes to the mediator: included angle sets complete revolution off, revolution angle
        /// sets it on. Events raised while populateDialog sets the buttons are dropped by the
        /// guard.
        /// </summary>
        private void onAngleRadioChanged(object sender, Event @event)
        {
            if (insideChange) return;
            if (sender == includedAngleRadioButton)
            {
                if (includedAngleRadioButton.getChecked()) 
                {
                    mediator.setUseCompleteRevolution(false);
                }
            }
            else if (sender == revolutionAngleRadioButton)
            {
                if (revolutionAngleRadioButton.getChecked())
                {
	                mediator.setUseCompleteRevolution(true);
                }
            }
        }

        /// <summary>
        /// Unconditional variant of onRemoveAxis.
        /// </summary>
        private void onClearAllAxis(object sender, Event @event)
        {
            rotationAxisList.removeAll();
            mediator.clearAxis();
            mediator.selectAll(AdapterSelector.getAllSources(rotationAxisList.getUnselectedItems()));
        }

        /// <summary>
        /// Copies all mediator state into the controls. The whole body is skipped while
        /// insideChange is set, so a refresh triggered from inside a user edit does nothing.
        /// </summary>
        private void populateDialog()
        {

            if (!insideChange)
            {
                insideChange = true;
                setSeedFace();
                setNoCrossFaceList();
                setCheckResult();
                setRotationAxis();
                patternNoDecorator.resetValue();
                setReverse();
                spacingDecorator.resetValue();
                // The spacing edit is disabled in complete-revolution mode. Each radio button is
                // changed only when its state disagrees with the mediator. Example:
                // completeRevolution is true and included angle is checked, so the first test
                // finds true == true and unchecks it, and the second finds false != true and
                // checks revolution angle. Buttons already in the right state are left alone and
                // raise no event.
                bool completeRevolution = mediator.getUseCompleteRevolution();
                spacingEdit.setEnabled(!completeRevolution);
                if (includedAngleRadioButton.getChecked() == completeRevolution)
                {
                    includedAngleRadioButton.setChecked(!completeRevolution);
                }
                if (revolutionAngleRadioButton.getChecked() != completeRevolution)
                {
                    revolutionAngleRadioButton.setChecked(completeRevolution);
                }
                // The name is written last, after every other control has been refreshed.
                setOperationName();
                insideChange = false;
            }
        }

        /// <summary>
        /// The seed list holds at most one adapter. The inferred-face label is refreshed even when
        /// there is no seed. It shows the mediator's bump-face count followed by a localized
        /// suffix, so a count of 3 gives "3" plus that text with nothing between them.
        /// </summary>
        private void setSeedFace()
        {
            seedList.removeAll();
			MatingInstance face = mediator.getSeedFace();
			if (face != null)
			{
				seedList.addItem(owner.getAdapterSelector().getAdapter(face));
			}
			numInferredFacesLabel.setText(mediator.getNumberBumpFaces() + LString.getLocalizedString("TOPO_PATTERN_PATTERNED_FACES"));
        }

        /// <summary>
        /// Rebuilds the list in the sequence's iteration order, which onRemoveNoCrossFace depends
        /// on when it maps a list index back to a sequence element.
        /// </summary>
        private void setNoCrossFaceList()
        {
            Sequence faces = mediator.getNoCrossFaceInstances();
            noCrossFaceList.removeAll();
            ForwardIterator i = faces.start();
            while (!i.atEnd())
            {
                noCrossFaceList.addItem(owner.getAdapterSelector().forceAdapter(i.get()));
                i.advance();
            }
        }

        private void setCheckResult()
        {
            checkResultsCheckBox.setChecked(mediator.getCheckResults());
        }

        private void setOperationName()
        {
            nameEdit.setText(mediator.getName());
        }

        /// <summary>
        /// Unlike the other lists, this one gets the adapter's display text rather than the adapter
        /// object.
        /// </summary>
        private void setRotationAxis()
        {
            rotationAxisList.removeAll();
            object reference = mediator.getAxisInstance();
            if (reference != null)
            {
                rotationAxisList.addItem(owner.getAdapterSelector().getAdapter(reference).getText());
            }
        }

        private void setReverse()
        {
            reverseCheck.setChecked(mediator.isReverse());
        }

        /// <summary>
        /// Each of the three selection labels is bold only when its own list is the focused child,
        /// so at most one label is bold at a time. Any other child returns all three to the normal
        /// font.
        /// </summary>
        public virtual void updateLabelFocus(Control child)
        {
            if (child == seedList)
            {
                seedLabel.setFont(BOLD_FONT);
            }
            else
            {
                seedLabel.setFont(NORMAL_FONT);
            }
            if (child == noCrossFaceList)
            {
                noCrossLabel.setFont(BOLD_FONT);
            }
            else
            {
                noCrossLabel.setFont(NORMAL_FONT);
            }
            if (child == rotationAxisList)
            {
                axisLabel.setFont(BOLD_FONT);
            }
            else
            {
                axisLabel.setFont(NORMAL_FONT);
            }
        }

        /// <summary>
        /// Loads a localized image and makes its white pixels transparent so the picture blends
        /// with the page background.
        /// </summary>
        private static Bitmap getTransparentBitmap(string bitmapName)
        {
            Bitmap bmp = (Bitmap)LImage.getLocalizedImage(bitmapName);
            bmp.setTransparentColor(Color.WHITE);
            bmp.setTransparent(true);
            return bmp;
        }

        /// <summary>
        /// Creates the layout, captions, tab order and event wiring for every control. The handlers
        /// are bound by method-name strings, so renaming a handler method breaks its binding. Only
        /// the controls passed to setNewControls become children of the page or of the angle group
        /// box.
        /// </summary>
        private void initForm()
        {
            setSize(new Point(193, 253));
            setText(LString.getLocalizedString("Topology_Circular_Pattern"));
            
            seedLabel.setControlID("seedLabel");
            seedLabel.setLocation(new Point(8, 3));
            seedLabel.setSize(new Point(70, 16));
            seedLabel.setTabStop(false);
            seedLabel.setText(LString.getLocalizedString("TOPO_PATTERN_SEED_FACE"));
            seedLabel.setTextAlign(17);
            numInferredFacesLabel.setControlID("numInferredFacesLabel");
            numInferredFacesLabel.setLocation(new Point(91, 4));
            numInferredFacesLabel.setSize(new Point(136, 16));
            numInferredFacesLabel.setTabStop(false);
            numInferredFacesLabel.setTextAlign(17);
           
            
            seedList.setControlID("seedList");
            seedList.setLocation(new Point(8, 24));
            seedList.setSize(new Point(176, 21));
            seedList.setTabIndex(1);
            seedList.setText("");
            seedList.setUseTabStops(true);
            seedList.addOnRemoveItems(new EventHandler(this, "onRemoveSelectedSeed"));
            seedList.addOnClearAllItems(new EventHandler(this, "onClearAllSeed"));

            numberLabel.setControlID("numberLabel");
            numberLabel.setLocation(new Point(8, 58));
            numberLabel.setSize(new Point(47, 20));
            numberLabel.setTabStop(false);
            numberLabel.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
            numberLabel.setTextAlign(17);
            patternNoEdit.setControlID("patternNoEdit");
            patternNoEdit.setLocation(new Point(58, 54));
            patternNoEdit.setSize(new Point(127, 20));
            patternNoEdit.setTabIndex(5);
            // The count edit starts at 1 until the decorator's resetValue fills in the mediator's
            // value.
            patternNoEdit.setText("1");
            patternNoEdit.setShowFormatted(true);
            angleGroupBox.setControlID("angleGroupBox");
            angleGroupBox.setLocation(new Point(8, 78));
            angleGroupBox.setSize(new Point(178, 94));
            angleGroupBox.setTabIndex(3);
            angleGroupBox.setTabStop(false);
            angleGroupBox.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_ANGLE"));
            includedAnglePictureBox.setControlID("includedAnglePictureBox");
            includedAnglePictureBox.setLocation(new Point(40, 16));
            includedAnglePictureBox.setSize(new Point(30, 25));
            includedAnglePictureBox.setTabIndex(6);
            includedAnglePictureBox.setTabStop(false);
            includedAnglePictureBox.setText("");
            // Both angle pictures are only illustrations. They are disabled and take no tab stop,
            // while the radio buttons beside them carry the choice.
            includedAnglePictureBox.setImage(getTransparentBitmap("INCLUDED_ANGLE"));
            includedAnglePictureBox.setEnabled(false);
            includedAngleRadioButton.setControlID("includedAngleRadioButton");
            includedAngleRadioButton.setLocation(new Point(70, 20));
            includedAngleRadioButton.setSize(new Point(20, 20));
            includedAngleRadioButton.setTabIndex(0);
            includedAngleRadioButton.setTabStop(true);
            // Included angle starts checked and revolution angle unchecked. populateDialog later
            // corrects either one to match the mediator.
            includedAngleRadioButton.setChecked(true);
            includedAngleRadioButton.setText("");
            includedAngleRadioButton.addOnCheckedChanged(new EventHandler(this, "onAngleRadioChanged"));
            revolutionAnglePictureBox.setControlID("revolutionAnglePictureBox");
            revolutionAnglePictureBox.setLocation(new Point(95, 16));
            revolutionAnglePictureBox.setSize(new Point(30, 27));
            revolutionAnglePictureBox.setTabIndex(6);
            revolutionAnglePictureBox.setTabStop(false);
            revolutionAnglePictureBox.setText("");
            revolutionAnglePictureBox.setImage(getTransparentBitmap("REVOLUTION_ANGLE"));
            revolutionAnglePictureBox.setEnabled(false);
            revolutionAngleRadioButton.setControlID("revolutionAngleRadioButton");
            revolutionAngleRadioButton.setLocation(new Point(124, 20));
            revolutionAngleRadioButton.setSize(new Point(20, 20));
            revolutionAngleRadioButton.setTabIndex(1);
            revolutionAngleRadioButton.setTabStop(true);
            revolutionAngleRadioButton.setChecked(false);
            revolutionAngleRadioButton.setText("");
            revolutionAngleRadioButton.addOnCheckedChanged(new EventHandler(this, "onAngleRadioChanged"));
            spacingEdit.setControlID("spacingEdit");
            spacingEdit.setBackColor(Color.CONTROL);
            spacingEdit.setLocation(new Point(10, 44));
            spacingEdit.setSize(new Point(157, 20));
            spacingEdit.setTabIndex(8);
            reverseCheck.setControlID("reverseCheck");
            reverseCheck.setLocation(new Point(10, 66));
            reverseCheck.setSize(new Point(115, 23));
            reverseCheck.setTabIndex(9);
            reverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
            reverseCheck.setChecked(false);
            reverseCheck.setThreeState(false);
            reverseCheck.setCheckState(0);
            reverseCheck.addOnCheckedChanged(new EventHandler(this, "reverseChanged"));
            axisLabel.setControlID("axisLabel");
            axisLabel.setLocation(new Point(8, 183));
            axisLabel.setSize(new Point(50, 16));
            axisLabel.setTabStop(false);
            axisLabel.setText(LString.getLocalizedString("RENVONIX_CENTER"));
            axisLabel.setTextAlign(17);
            rotationAxisList.setControlID("rotationAxisList");
            rotationAxisList.setLocation(new Point(58, 181));
            rotationAxisList.setSize(new Point(128, 20));
            rotationAxisList.setTabIndex(4);
            rotationAxisList.setText("");
            rotationAxisList.setUseTabStops(true);
            rotationAxisList.addOnRemoveItems(new EventHandler(this, "onRemoveAxis"));
            rotationAxisList.addOnClearAllItems(new EventHandler(this, "onClearAllAxis"));
            checkResultsCheckBox.setControlID("checkResultsCheckBox");
            checkResultsCheckBox.setLocation(new Point(58, 200));
            checkResultsCheckBox.setSize(new Point(120, 23));
            checkResultsCheckBox.setTabIndex(3);
            checkResultsCheckBox.setText(LString.getLocalizedString("TOPO_PATTERN_CHECK_RESULTS"));
            checkResultsCheckBox.setChecked(false);
            checkResultsCheckBox.setThreeState(false);
            checkResultsCheckBox.setCheckState(0);
            // This box uses a click handler, whereas the other check boxes use checked-changed
            // handlers.
            checkResultsCheckBox.addOnClick(new EventHandler(this, "onClickCheckResults"));
            nameLabel.setControlID("nameLabel");
            nameLabel.setLocation(new Point(8, 233));
            nameLabel.setSize(new Point(46, 20));
            nameLabel.setTabStop(false);
            nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
            nameLabel.setTextAlign(17);
            nameEdit.setControlID("nameEdit");
            nameEdit.setLocation(new Point(58, 231));
            nameEdit.setSize(new Point(130, 20));
            nameEdit.setTabIndex(11);
            nameEdit.setText("");
            nameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));
            noCrossLabel.setControlID("noCrossLabel");
            noCrossLabel.setLocation(new Point(8, 22));
            noCrossLabel.setSize(new Point(136, 16));
            noCrossLabel.setTabStop(false);
            noCrossLabel.setText("No Cross Faces:");
            noCrossLabel.setTextAlign(17);
            noCrossFaceList.setControlID("noCrossFaceList");
            noCrossFaceList.setLocation(new Point(8, 39));
            noCrossFaceList.setSize(new Point(290, 54));
            noCrossFaceList.setTabIndex(2);
            noCrossFaceList.setText("");
            noCrossFaceList.setUseTabStops(true);
            noCrossFaceList.addOnRemoveItems(new EventHandler(this, "onRemoveNoCrossFace"));
            noCrossFaceList.addOnClearAllItems(new EventHandler(this, "onClearAllNoCrossFaces"));

            // The page's direct children. The angle controls are added to the group box below
            // instead.
            setNewControls(new Control[] {
                seedLabel,
                seedList,
                numInferredFacesLabel,
                numberLabel,
                patternNoEdit,
                angleGroupBox,
                axisLabel,
                rotationAxisList,
                checkResultsCheckBox,
                nameLabel,
                nameEdit});
            angleGroupBox.setNewControls(new Control[] {
                includedAnglePictureBox,
                includedAngleRadioButton,
                revolutionAnglePictureBox,
                revolutionAngleRadioButton,
                spacingEdit,
                reverseCheck});
        }

        /// <summary>
        /// Binds spacingEdit to the mediator's spacing parameter. getParameter and
        /// setParameterValue both go through page.mediator, so they always use the page's current
        /// mediator.
        /// </summary>
        public class SpacingDecorator : EquationDecorator
        {
            private TopologyCircularPatternPage page;

            public SpacingDecorator(TopologyCircularPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getSpacing();
            }

            public override void setParameterValue(object value)
            {
                page.mediator.setSpacing(value);
            }
        }

        /// <summary>
        /// Binds patternNoEdit to the mediator's pattern-count parameter, in the same way
        /// SpacingDecorator binds spacing.
        /// </summary>
        public class PatternNoDecorator : EquationDecorator
        {
            private TopologyCircularPatternPage page;

            public PatternNoDecorator(TopologyCircularPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getPatternNo();
            }

            public override void setParameterValue(object value)
            {
                page.mediator.setPatternNo(value);
            }
        }

        /// <summary>
        /// Page helper that refreshes the page from the mediator whenever updatePageHelper is
        /// called, including the call at the end of showPage.
        /// </summary>
        public class CircularPatternPageHelper : PageHelper
        {
            private TopologyCircularPatternPage page;

            public CircularPatternPageHelper(TopologyCircularPatternPage page, UserControl control, Mediator pageMediator)
                : base(control, pageMediator)
            {
                this.page = page;
            }

            /// <summary>
            /// An inactive mediator cancels the dialog instead of refreshing it. Otherwise every
            /// control is refilled before checkDialogOk runs, so the OK check sees the current
            /// values.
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
                    checkDialogOk();
                }
            }
        }
    }
}
