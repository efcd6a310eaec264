/*
 * Edits a linear pattern of features along up to two directions, with every setting held in a
 * mediator taken from the editor's design context. The constructor gives the design context to the
 * spacing and count edits, then lays out and wires the controls, then fetches the mediator and
 * builds four equation decorators and a PageUpdateHelper around it, then sets images and caption
 * labels. Control events push values into the mediator. PageUpdateHelper.updatePageHelper pulls
 * them back through setAll, or cancels the dialog once the mediator is inactive. The insideChange
 * flag keeps these two paths from running inside each other.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
	/////////////////////////////
	public class FeatureLinearPatternPage : StandardPage
	{
		/// <summary>
		/// Set while a handler pushes a control value into the mediator and while setAll refreshes
		/// the controls. setAll returns without doing anything when it is true, so a refresh that
		/// starts during either of these leaves the controls alone.
		/// </summary>
		bool insideChange = false;
		/// <summary>
		/// Assigned in initMediator. The nested decorators and PageUpdateHelper read it through
		/// their page reference on each call rather than keeping their own copy.
		/// </summary>
		FeatureLinearPatternMediator mediator;
		PageHelper helper;
		DesignEditor owner;
		/// <summary>
		/// The spacing decorators wrap the DistanceEdits and the count decorators wrap the
		/// IntegerEdits. Each binds one edit to one mediator parameter.
		/// </summary>
		EquationDecorator spacingDecorator1, spacingDecorator2, patternNoDecorator1, patternNoDecorator2;

		/// <summary>
		/// Field initializers have already created every control before this body runs, so the
		/// edits can take the context before initForm lays them out. initMediator must come before
		/// anything that uses mediator or helper, including showPage.
		/// </summary>
		public FeatureLinearPatternPage(DesignEditor owner) {
			this.setLocalizationMode(2);
			this.owner = owner;
			DesignContext context = owner.getContext();
			// set context for measurement editor
			firstSpacing.setContext(context);
			firstPatternNo.setContext(context);
			secondSpacing.setContext(context);
			secondPatternNo.setContext(context);
			initForm();
			initMediator();
			initUIScheme();
			this.setHelpID("Feature_Linear_Pattern");
			setLayout(0);
		}

		/// <summary>
		/// The controls are first refreshed from the mediator through the helper. A missing name is
		/// then replaced by an indexed name built from the localized pattern text, and the page is
		/// shown in a dialog owned by the editor.
		/// </summary>
		public override void showPage() {
			helper.updatePageHelper(null);
			// The null test comes first so Length is never read on a null name, and an empty
			// string counts as missing too.
			if (mediator.getName() == null  ||  mediator.getName().Length == 0)
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("FEATURE_PATTERN")));
			PageHelper.showPageInDialog(owner, this, helper);
		}
		////////////////////////////////////
		// update UI
		void enableFirstDirection(bool enable)
		{
			firstDirectionList.setEnabled(enable);
			firstSpacing.setEnabled(enable);
			firstReverseCheck.setEnabled(enable);
		}
		void enableSecondDirection(bool enable)
		{
			secondDirectionList.setEnabled(enable);
			secondSpacing.setEnabled(enable);
			secondReverseCheck.setEnabled(enable);
		}
		/// <summary>
		/// Each decorator is given the page itself, so its overrides reach the mediator assigned on
		/// the line just above. The helper is created last and takes this page both as the page to
		/// refresh and as its control.
		/// </summary>
		void initMediator() {
			mediator = owner.getContext().getFeatureLinearPatternMediator();
			spacingDecorator1 = new FirstSpacingDecorator(this, owner, firstSpacing);
			spacingDecorator1.setControlID("spacingDecorator1");
			spacingDecorator2 = new SecondSpacingDecorator(this, owner, secondSpacing);
			spacingDecorator2.setControlID("spacingDecorator2");
			patternNoDecorator1 = new FirstPatternNoDecorator(this, owner, firstPatternNo);
			patternNoDecorator1.setControlID("patternNoDecorator1");
			patternNoDecorator2 = new SecondPatternNoDecorator(this, owner, secondPatternNo);
			patternNoDecorator2.setControlID("patternNoDecorator2");

			helper = new PageUpdateHelper(this, this, mediator);
		}
		/// <summary>
		/// All three lists share one localized icon list. Each edit or list is tied to the label
		/// that captions it.
		/// </summary>
		void initUIScheme() {
			featureList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			firstDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			secondDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			nameEdit.setCaptionLabel(nameLabel);
			featureList.setCaptionLabel(featureLabel);
			firstDirectionList.setCaptionLabel(directionLabel1);
			firstPatternNo.setCaptionLabel(numberLabel1);
			firstSpacing.setCaptionLabel(spacingLabel1);
			secondDirectionList.setCaptionLabel(directionLabel2);
			secondPatternNo.setCaptionLabel(numberLabel2);
			secondSpacing.setCaptionLabel(spacingLabel2);
		}
		/// <summary>
		/// The list and the mediator's feature set are emptied together, so the rows keep matching
		/// the sequence that onRemoveItems indexes into.
		/// </summary>
		void onClearAllItems(object sender, Event @event) {
			featureList.removeAll();
			mediator.clearAllFeatures();
		}
		void onRemoveItems(object sender, Event @event) {
			// With no row selected nothing is removed.
			int[] selected = featureList.getSelectedIndices();
			if (selected.Length > 0) {
				// The items at the selected rows are removed from the mediator's feature sequence,
				// the last first so the others keep their index, and the reduced sequence is handed
				// back; this relies on the list rows being in the same order as that sequence,
				// which setFeatureList keeps.
				Sequence features = mediator.getFeatures();
				// Example, if the selected indices come in ascending order: features [A,B,C,D]
				// with rows {1,3} selected removes D at index 3 first, then B at index 1, leaving
				// [A,C]. Going forward would remove B first, shift D to index 2, and then at(3)
				// would point past the end.
				for (int k = selected.Length - 1; k >= 0; k--)
					features.remove(features.at(selected[k]));
				mediator.removeSelectedFeature(features);
			}
		}
		/// <summary>
		/// setSecondDirection never puts more than one item in this list. So clearing it when any
		/// row is selected matches onClearAllSecondDirection, except that this handler does nothing
		/// with no selection.
		/// </summary>
		void onRemoveSecondDirection(object sender, Event @event) {
			// With no selected item the list and the mediator's second direction are left as they
			// are.
			if (secondDirectionList.getSelectedItem() != null) {
				secondDirectionList.removeAll();
				mediator.clearDirection2();
				// The sources are read from the list's unselected items after removeAll has run,
				// and they are passed to the mediator's selectAll.
				mediator.selectAll(AdapterSelector.getAllSources(secondDirectionList.getUnselectedItems()));
			}
		}
		void onClearAllSecondDirection(object sender, Event @event) {
			secondDirectionList.removeAll();
			mediator.clearDirection2();
			mediator.selectAll(AdapterSelector.getAllSources(secondDirectionList.getUnselectedItems()));
		}
		/// <summary>
		/// Same logic as onRemoveSecondDirection, applied to the first direction's list and
		/// mediator slot.
		/// </summary>
		void onRemoveFirstDirection(object sender, Event @event) {
			if (firstDirectionList.getSelectedItem() != null) {
				firstDirectionList.removeAll();
				mediator.clearDirection1();
				mediator.selectAll(AdapterSelector.getAllSources(firstDirectionList.getUnselectedItems()));
			}
		}
		void onClearAllFirstDirection(object sender, Event @event) {
			firstDirectionList.removeAll();
			mediator.clearDirection1();
			mediator.selectAll(AdapterSelector.getAllSources(firstDirectionList.getUnselectedItems()));
		}

		/// <summary>
		/// The cast holds because this handler is registered only on patternGeometryCheckBox. The
		/// flag is raised around the push so that setAll does nothing while the push runs.
		/// </summary>
		void onPatternGeometryCheckChanged(object source, Event e) {
			insideChange = true;
			mediator.setPatternGeometry(((FlatCheckBox)source).getChecked());
			insideChange = false;
		}
		void onTextChangeForName(object sender, Event @event) {
			// Of the handlers shown, only this one locks the mediator object. Pushing the name is
			// therefore serialized against any other code that locks the same object.
			lock (mediator) {
				insideChange = true;
				mediator.setName(nameEdit.getText());
				insideChange = false;
			}
		}
		/// <summary>
		/// Both reverse check boxes share this handler. The source is compared against each one and
		/// at most one of them matches, so only its own direction's reverse flag is written.
		/// </summary>
		void onReverseCheckChanged(object source, Event e) {
			insideChange = true;
			if (source.Equals (firstReverseCheck)) {
				mediator.setReverse1(((FlatCheckBox)source).getChecked());
			}
			if (source.Equals (secondReverseCheck)) {
				mediator.setReverse2(((FlatCheckBox)source).getChecked());
			}
			insideChange = false;
		}
		/// <summary>
		/// When insideChange is already set, the whole refresh is skipped. Otherwise it runs in
		/// this order: feature list, geometry flag, counts, directions, spacings, reverse flags,
		/// then name.
		/// </summary>
		void setAll() {
			if (insideChange == false) {
				insideChange = true;
				setFeatureList();
				patternGeometryCheckBox.setChecked(mediator.getPatternGeometry());
				// The counts and spacings are not read here directly. resetValue on each decorator
				// refreshes its edit, and the decorator's getParameter override reads the current
				// parameter from the mediator.
				setFirstPatternNo();
				setSecondPatternNo();
				setFirstDirection();
				setSecondDirection();
				setFirstSpacing();
				setSecondSpacing();
				setReverse1();
				setReverse2();
				setOperationName();
				insideChange = false;
			}
		}
		/// <summary>
		/// The list is rebuilt from scratch by walking the sequence from start until atEnd. Each
		/// feature becomes one row through forceAdapter, so row k always shows sequence item k.
		/// </summary>
		void setFeatureList() {
			Sequence seq = mediator.getFeatures();
			featureList.removeAll();
			ForwardIterator it = seq.start();
			while (!it.atEnd()) {
				featureList.addItem(owner.getAdapterSelector().forceAdapter(it.get()));
				it.advance();
			}
		}
		/// <summary>
		/// The list is cleared and then holds at most the one mating instance the mediator returns.
		/// A null direction leaves it empty.
		/// </summary>
		void setFirstDirection() {
			firstDirectionList.removeAll();
			MatingInstance mate =  mediator.getFirstDirection();
			if (mate!=null)
				firstDirectionList.addItem(owner.getAdapterSelector().getAdapter(mate));
		}
		/// <summary>
		/// The count and spacing setters all delegate to their decorator's resetValue, which reads
		/// the parameter from the mediator.
		/// </summary>
		void setFirstPatternNo() {
			patternNoDecorator1.resetValue();
		}
		void setFirstSpacing() {
			spacingDecorator1.resetValue();
		}
		void setOperationName() {
			nameEdit.setText(mediator.getName());
		}
		void setReverse1() {
			firstReverseCheck.setChecked(mediator.isReverse1());
		}
		void setReverse2() {
			secondReverseCheck.setChecked(mediator.isReverse2());
		}
		/// <summary>
		/// Mirrors setFirstDirection for the second direction: at most one item, and none when the
		/// mediator has no second direction.
		/// </summary>
		void setSecondDirection() {
			secondDirectionList.removeAll();
			MatingInstance mate =  mediator.getSecondDirection();
			if (mate!=null)
				secondDirectionList.addItem(owner.getAdapterSelector().getAdapter(mate));
		}
		void setSecondPatternNo() {
			patternNoDecorator2.resetValue();
		}
		void setSecondSpacing() {
			spacingDecorator2.resetValue();
		}
		/*
		 * Sets the mediator's interest area according to the control that got focus
		 */
		public override void childGotFocus(Control child) {
			// The base handling runs first. Each group box counts as part of its direction, and
			// controls not named here, such as the name edit and the labels, leave the interest
			// area unchanged.
			base.childGotFocus(child);
			if (child == featureList)
				mediator.setCurrentInterestArea(FeaturePatternMediator.FEATURE);
			else if (child == firstDirectionList || child == firstPatternNo || child == firstSpacing || child == firstReverseCheck ||
					child == groupBox1)
				mediator.setCurrentInterestArea(FeatureLinearPatternMediator.DIRECTION_ONE);
			else if (child == secondDirectionList || child == secondPatternNo || child == secondSpacing || child == secondReverseCheck ||
					child == groupBox2)
				mediator.setCurrentInterestArea(FeatureLinearPatternMediator.DIRECTION_TWO);
			else if (child == patternGeometryCheckBox)
				mediator.setCurrentInterestArea(FeaturePatternMediator.PATTERN_GEOMETRY);
		}

		/// <summary>
		/// The page is 328 by 260. The group boxes start at x=8 and x=167, each 155 wide, so the
		/// second ends at 322. The feature list, at x=8 and 314 wide, ends at the same place. The
		/// name row sits at y=240, below the boxes, which end at 90+145=235.
		/// </summary>
		void initForm() {
			setSize(new Point(328, 260));
			setText(LString.getLocalizedString("Feature_Linear_Pattern"));
			featureLabel.setControlID("featureLabel");
			featureLabel.setLocation(new Point(8, 2));
			featureLabel.setSize(new Point(136, 16));
			featureLabel.setTabIndex(0);
			featureLabel.setTabStop(false);
			featureLabel.setText(LString.getLocalizedString("RENVONIX_FEATURES_TO_PATTERN"));
			featureLabel.setTextAlign(ContentAlignment.TOP_LEFT);
			patternGeometryCheckBox.setControlID("patternGeometryCheckBox");
			patternGeometryCheckBox.setLocation(new Point(200, 0));
			patternGeometryCheckBox.setSize(new Point(120, 22));
			patternGeometryCheckBox.setTabIndex(2);
			patternGeometryCheckBox.setText(LString.getLocalizedString("RENVONIX_PATTERN_GEOMETRY"));
			patternGeometryCheckBox.setChecked(true);
			patternGeometryCheckBox.setThreeState(false);
			patternGeometryCheckBox.setCheckState(CheckState.UNCHECKED);
			// Handlers are bound by method name string, so renaming a handler method also needs
			// the string here changed, or the binding no longer finds it.
			patternGeometryCheckBox.addOnClick(new EventHandler(this, "onPatternGeometryCheckChanged"));
			featureList.setControlID("featureList");
			featureList.setLocation(new Point(8, 22));
			featureList.setSize(new Point(314, 74));
			featureList.setTabIndex(1);
			featureList.setText("");
			featureList.setUseTabStops(true);
			// Removing rows and clearing the feature list go to onRemoveItems and onClearAllItems,
			// which also update the mediator's feature sequence.
			featureList.addOnRemoveItems(new EventHandler(this, "onRemoveItems"));
			featureList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
			groupBox1.setControlID("groupBox1");
			groupBox1.setLocation(new Point(8, 90));
			groupBox1.setSize(new Point(155, 145));
			groupBox1.setTabIndex(3);
			groupBox1.setTabStop(false);
			groupBox1.setText (LString.getLocalizedString("DLG_FeatureLinearPatternPage_538"));
			groupBox2.setControlID("groupBox2");
			groupBox2.setLocation(new Point(167, 90));
			groupBox2.setSize(new Point(155, 145));
			groupBox2.setTabIndex(4);
			groupBox2.setTabStop(false);
			groupBox2.setText (LString.getLocalizedString("DLG_FeatureLinearPatternPage_539"));
			directionLabel1.setControlID("directionLabel1");
			directionLabel1.setLocation(new Point(8, 16));
			directionLabel1.setSize(new Point(80, 16));
			directionLabel1.setTabIndex(0);
			directionLabel1.setTabStop(false);
			directionLabel1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_534"));
			directionLabel1.setTextAlign(ContentAlignment.TOP_LEFT);
			firstDirectionList.setControlID("firstDirectionList");
			firstDirectionList.setLocation(new Point(8, 32));
			firstDirectionList.setSize(new Point(136, 21));
			firstDirectionList.setTabIndex(1);
			firstDirectionList.setText("");
			firstDirectionList.setUseTabStops(true);
			// Removing the first direction and clearing it are bound to separate handlers. Only
			// the remove handler checks for a selected item first.
			firstDirectionList.addOnRemoveItems(new EventHandler(this, "onRemoveFirstDirection"));
			firstDirectionList.addOnClearAllItems(new EventHandler(this, "onClearAllFirstDirection"));
			firstReverseCheck.setControlID("firstReverseCheck");
			firstReverseCheck.setLocation(new Point(8, 51));
			firstReverseCheck.setSize(new Point(115, 23));
			firstReverseCheck.setTabIndex(2);
			firstReverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
			firstReverseCheck.setChecked(false);
			firstReverseCheck.setThreeState(false);
			firstReverseCheck.setCheckState(CheckState.UNCHECKED);
			// The second reverse check is bound to this same handler at its own registration
			// further down, and the handler tells the two apart by source.
			firstReverseCheck.addOnClick(new EventHandler(this, "onReverseCheckChanged"));
			spacingLabel1.setControlID("spacingLabel1");
			spacingLabel1.setLocation(new Point(8, 74));
			spacingLabel1.setSize(new Point(48, 16));
			spacingLabel1.setTabIndex(3);
			spacingLabel1.setTabStop(false);
			spacingLabel1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
			spacingLabel1.setTextAlign(ContentAlignment.TOP_LEFT);
			firstSpacing.setControlID("firstSpacing");
			firstSpacing.setBackColor(Color.CONTROL);
			firstSpacing.setLocation(new Point(8, 91));
			firstSpacing.setSize(new Point(138, 20));
			firstSpacing.setTabIndex(4);
			firstSpacing.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
			numberLabel1.setControlID("numberLabel1");
			numberLabel1.setLocation(new Point(8, 116));
			numberLabel1.setSize(new Point(80, 20));
			numberLabel1.setTabIndex(5);
			numberLabel1.setTabStop(false);
			numberLabel1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
			numberLabel1.setTextAlign(ContentAlignment.TOP_LEFT);
			firstPatternNo.setControlID("firstPatternNo");
			firstPatternNo.setLocation(new Point(62, 116));
			firstPatternNo.setSize(new Point(84, 20));
			firstPatternNo.setTabIndex(6);
			// The count edits start with the text "1", and setShowFormatted turns on formatted
			// display of the value.
			firstPatternNo.setText("1");
			firstPatternNo.setShowFormatted(true);
			directionLabel2.setControlID("directionLabel2");
			directionLabel2.setLocation(new Point(8, 16));
			directionLabel2.setSize(new Point(80, 16));
			directionLabel2.setTabIndex(0);
			directionLabel2.setTabStop(false);
			directionLabel2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_534"));
			directionLabel2.setTextAlign(ContentAlignment.TOP_LEFT);
			secondDirectionList.setControlID("secondDirectionList");
			secondDirectionList.setLocation(new Point(8, 32));
			secondDirectionList.setSize(new Point(136, 21));
			secondDirectionList.setTabIndex(1);
			secondDirectionList.setText("");
			secondDirectionList.setUseTabStops(true);
			// Same wiring as the first direction list, bound to the second direction's handlers.
			secondDirectionList.addOnRemoveItems(new EventHandler(this, "onRemoveSecondDirection"));
			secondDirectionList.addOnClearAllItems(new EventHandler(this, "onClearAllSecondDirection"));
			secondReverseCheck.setControlID("secondReverseCheck");
			secondReverseCheck.setLocation(new Point(8, 51));
			secondReverseCheck.setSize(new Point(115, 23));
			secondReverseCheck.setTabIndex(2);
			secondReverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
			secondReverseCheck.setChecked(false);
			secondReverseCheck.setThreeState(false);
			secondReverseCheck.setCheckState(CheckState.UNCHECKED);
			secondReverseCheck.addOnClick(new EventHandler(this, "onReverseCheckChanged"));
			spacingLabel2.setControlID("spacingLabel2");
			spacingLabel2.setLocation(new Point(8, 74));
			spacingLabel2.setSize(new Point(48, 16));
			spacingLabel2.setTabIndex(3);
			spacingLabel2.setTabStop(false);
			spacingLabel2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
			spacingLabel2.setTextAlign(ContentAlignment.TOP_LEFT);
			secondSpacing.setControlID("secondSpacing");
			secondSpacing.setBackColor(Color.CONTROL);
			secondSpacing.setLocation(new Point(8, 91));
			secondSpacing.setSize(new Point(138, 20));
			secondSpacing.setTabIndex(4);
			secondSpacing.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
			numberLabel2.setControlID("numberLabel2");
			numberLabel2.setLocation(new Point(8, 116));
			numberLabel2.setSize(new Point(50, 20));
			numberLabel2.setTabIndex(5);
			numberLabel2.setTabStop(false);
			numberLabel2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
			numberLabel2.setTextAlign(ContentAlignment.TOP_LEFT);
			secondPatternNo.setControlID("secondPatternNo");
			secondPatternNo.setLocation(new Point(62, 116));
			secondPatternNo.setSize(new Point(84, 20));
			secondPatternNo.setTabIndex(6);
			secondPatternNo.setText("1");
			secondPatternNo.setShowFormatted(true);
			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new Point(8, 240));
			nameLabel.setSize(new Point(46, 20));
			nameLabel.setTabIndex(15);
			nameLabel.setTabStop(false);
			nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
			nameLabel.setTextAlign(ContentAlignment.TOP_LEFT);
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new Point(73, 240));
			nameEdit.setSize(new Point(247, 20));
			nameEdit.setTabIndex(9);
			nameEdit.setText("");
			nameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));
			// Only these seven controls belong to the page directly. The direction controls belong
			// to their group box, which is why both boxes use identical child coordinates such as
			// (8,32) for their direction lists.
			this.setNewControls(new Control[] {groupBox2, featureLabel, featureList,  patternGeometryCheckBox,
												groupBox1, nameEdit,  nameLabel});
			// Direction one's seven controls are placed inside groupBox1, so the locations set
			// above count from that box.
			groupBox1.setNewControls(new Control[] {firstSpacing, firstReverseCheck, firstPatternNo, directionLabel1,
												firstDirectionList, spacingLabel1, numberLabel1});
			groupBox2.setNewControls(new Control[] {numberLabel2, secondSpacing, spacingLabel2,
												secondDirectionList, directionLabel2, secondPatternNo, secondReverseCheck});
		}
		private FlatLabel featureLabel = new FlatLabel();
		private FlatLabel directionLabel1 = new FlatLabel();
		private FlatLabel spacingLabel1 = new FlatLabel();
		private IconListBox secondDirectionList = new IconListBox();
		private DistanceEdit secondSpacing = new DistanceEdit();
		private FlatLabel numberLabel1 = new FlatLabel();
		private IntegerEdit secondPatternNo = new IntegerEdit();
		private IconListBox featureList = new IconListBox();
		private IconListBox firstDirectionList = new IconListBox();
		private FlatLabel directionLabel2 = new FlatLabel();
		private FlatLabel numberLabel2 = new FlatLabel();
		private IntegerEdit firstPatternNo = new IntegerEdit();
		private FlatCheckBox secondReverseCheck = new FlatCheckBox();
		private DistanceEdit firstSpacing = new DistanceEdit();
		private FlatCheckBox firstReverseCheck = new FlatCheckBox();
		private FlatLabel spacingLabel2 = new FlatLabel();
		private FlatEdit nameEdit = new FlatEdit();
		private FlatLabel nameLabel = new FlatLabel();
		private FlatGroupBox groupBox1 = new FlatGroupBox();
		private FlatGroupBox groupBox2 = new FlatGroupBox();
		private FlatCheckBox patternGeometryCheckBox = new FlatCheckBox();

		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

		/// <summary>
		/// getParameter reads the first spacing from the page's mediator and setParameterValue
		/// writes a new value back, both on each call. The other three decorators below follow the
		/// same pattern for their own parameter.
		/// </summary>
		public class FirstSpacingDecorator : EquationDecorator {
			private FeatureLinearPatternPage page;
			public override IParameter getParameter () { IParameter param = page.mediator.getFirstSpacing();
				return param;}
			public override void setParameterValue (object value) { page.mediator.setFirstSpacing(value); }
			public FirstSpacingDecorator(FeatureLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
				this.page = page;
			}
		}

		public class SecondSpacingDecorator : EquationDecorator {
			private FeatureLinearPatternPage page;
			public override IParameter getParameter () { IParameter param = page.mediator.getSecondSpacing();
				return param;}
			public override void setParameterValue (object value) { page.mediator.setSecondSpacing(value); }
			public SecondSpacingDecorator(FeatureLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
				this.page = page;
			}
		}

		/// <summary>
		/// The IntegerEdit count controls are passed in as the MeasurementEdit the base constructor
		/// takes, so each count value goes to the mediator through setFirstPatternNo or
		/// setSecondPatternNo.
		/// </summary>
		public class FirstPatternNoDecorator : EquationDecorator {
			private FeatureLinearPatternPage page;
			public override IParameter getParameter () { IParameter param = page.mediator.getFirstPatternNo();
				return param;}
			public override void setParameterValue (object value) { page.mediator.setFirstPatternNo(value); }
			public FirstPatternNoDecorator(FeatureLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
				this.page = page;
			}
		}

		public class SecondPatternNoDecorator : EquationDecorator {
			private FeatureLinearPatternPage page;
			public override IParameter getParameter () { IParameter param = page.mediator.getSecondPatternNo();
				return param;}
			public override void setParameterValue (object value) { page.mediator.setSecondPatternNo(value); }
			public SecondPatternNoDecorator(FeatureLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
				this.page = page;
			}
		}

		/// <summary>
		/// Connects mediator updates to the page. It is created in initMediator and also called
		/// directly by showPage with a null argument, which is ignored.
		/// </summary>
		public class PageUpdateHelper : PageHelper {
			private FeatureLinearPatternPage page;
			public override void updatePageHelper(object argument){
				// An inactive mediator cancels the dialog at once and skips the refresh, so setAll
				// never reads from a mediator that is no longer active.
				if (!page.mediator.isActive()) {
					processCancel(getDialog());
					return;
				}
				// The controls are refreshed first, and checkDialogOk is called only after they
				// hold the mediator's current values.
				page.setAll();
				checkDialogOk();
			}
			public PageUpdateHelper(FeatureLinearPatternPage page, UserControl control, Mediator mediator) : base(control, mediator) {
				this.page = page;
			}
		}
	}
}
