/*
 * Edits a helical boss or helical cut through a dialog page and keeps its controls in step with a
 * shared HelixMediator taken from the editor's design context. The constructor builds the layout,
 * links each input to its caption label, takes the mediator, wraps every numeric edit in an
 * equation decorator that reads and writes one mediator parameter, and registers a line adapter
 * sponsor with the editor's adapter selector. showBoss or showCut sets the boolean operator, then
 * showPage loads localized texts, fills the controls from the mediator through Populate and shows
 * the page in a dialog. Combo, radio, check box and name events write each change straight to the
 * mediator. Which controls are enabled or visible comes from integer helix type, pitch type and
 * condition type codes that are the combo box indexes.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.topology;


namespace com.renvonix.design.app
{
	
	/**
	 * The Helix page.
	 */
	public class HelixPage : StandardPage
	{
		/// <summary>
		/// Adapter factory registered with the owner's adapter selector in the constructor and
		/// removed again in onDispose. Both steps are skipped when it is null.
		/// </summary>
		FactorySponsor lineSponsor;

		/// <summary>
		/// Shared helix mediator. It supplies every value Populate shows and receives every
		/// handler's change, and the decorators reach it through outerInstance. It stays null until
		/// InitMediator runs, so nothing that reads it may run earlier.
		/// </summary>
		private HelixMediator mediator;
		/// <summary>
		/// HelixPageHelper created in InitMediator. Its updatePageHelper reloads the page from the
		/// mediator, or cancels the dialog when the mediator is not active.
		/// </summary>
		private PageHelper helper;
		private DesignEditor owner;

		/// <summary>
		/// Each decorator binds one measurement edit to one mediator parameter. They stay null
		/// until InitMediator, which is why Populate checks each one before it calls resetValue.
		/// </summary>
		private EquationDecorator pitchEndDecorator = null;
		private EquationDecorator pitchRatioDecorator = null;
		private EquationDecorator revolutionDecorator = null;
		private EquationDecorator endFlatAngleDecorator = null;
		private EquationDecorator endTransitionAngleDecorator = null;
		private EquationDecorator startFlatAngleDecorator = null;
		private EquationDecorator startTransitionAngleDecorator = null;
		private EquationDecorator taperDecorator = null;
		private EquationDecorator pitchDecorator = null;
		private EquationDecorator heightDecorator = null; 

		/// <summary>
		/// All controls are created here with their fields. InitForm gives them position, size, tab
		/// order and handlers, and then places them in their parents.
		/// </summary>
		private FlatTabControl tabControl = new FlatTabControl();
		private StandardTabPage mainTabPage = new StandardTabPage();
		private FlatLabel nameLabel = new FlatLabel();
		private FlatEdit nameEdit = new FlatEdit();
		private FlatLabel sketchLabel = new FlatLabel();
		private IconListBox sketchList = new IconListBox();
		private FlatLabel axisLabel = new FlatLabel();
		private FlatListBox axisList = new FlatListBox();
		private FlatRadioButton clockwiseRadioButton = new FlatRadioButton();
		private FlatRadioButton counterClockwiseRadioButton = new FlatRadioButton();
		private FlatCheckBox reverseCheckBox = new FlatCheckBox();
		private FlatLabel typeLabel = new FlatLabel();
		private FlatComboBox typeComboBox = new FlatComboBox();
		private FlatLabel heightLabel = new FlatLabel();
		private DistanceEdit heightEdit = new DistanceEdit();
		private FlatLabel pitchLabel = new FlatLabel();
		private DistanceEdit pitchEdit = new DistanceEdit();
		private FlatLabel revolutionLabel = new FlatLabel();
		private DoubleEdit revolutionEdit = new DoubleEdit();
		private StandardTabPage advancedTabPage = new StandardTabPage();
		private AngleEdit taperEdit = new AngleEdit();
		private FlatLabel taperLabel = new FlatLabel();
		private FlatLabel orientationLabel = new FlatLabel();
		private FlatRadioButton parallelRadioButton = new FlatRadioButton();
		private FlatRadioButton normalRadioButton = new FlatRadioButton();
		private FlatGroupBox startConditionGroupBox = new FlatGroupBox();
		private FlatLabel startConditionTypeLabel = new FlatLabel();
		private FlatComboBox startConditionComboBox = new FlatComboBox();
		private FlatLabel startTransitionAngleLabel = new FlatLabel();
		private FlatLabel startFlatAngleLabel = new FlatLabel();
		private AngleEdit startTransitionAngleEdit = new AngleEdit();
		private AngleEdit startFlatAngleEdit = new AngleEdit();
		private FlatComboBox pitchTypeComboBox = new FlatComboBox();
		private DoubleEdit pitchRatioEdit = new DoubleEdit();
		private DistanceEdit pitchEndEdit = new DistanceEdit();
		private FlatLabel pitchTypeLabel = new FlatLabel();
		private FlatLabel pitchRatioLabel = new FlatLabel();
		private FlatLabel pitchEndLabel = new FlatLabel();
		private FlatGroupBox endConditionGroupBox = new FlatGroupBox();
		private FlatLabel endConditionTypeLabel = new FlatLabel();
		private FlatLabel endTransitionAngleLabel = new FlatLabel();
		private FlatLabel endFlatAngleLabel = new FlatLabel();
		private AngleEdit endTransitionAngleEdit = new AngleEdit();
		private AngleEdit endFlatAngleEdit = new AngleEdit();
		private FlatComboBox endConditionTypeComboBox = new FlatComboBox();

		/**
		 * HelixPage constructor.
		 */
		public HelixPage(DesignEditor owner)
		{
			this.setLocalizationMode(2);

			this.owner = owner;
			// Every measurement and number edit gets the editor's design context before it is
			// formatted or shown.
			DesignContext context = owner.getContext();

			heightEdit.setContext(context);
			pitchEdit.setContext(context);
			taperEdit.setContext(context);
			startTransitionAngleEdit.setContext(context);
			startFlatAngleEdit.setContext(context);
			pitchEndEdit.setContext(context);
			endTransitionAngleEdit.setContext(context);
			endFlatAngleEdit.setContext(context);

			// The ratio edit is set to 3 decimal places and the revolution edit below to 5.
			// resetFormat follows each setPrecision call.
			pitchRatioEdit.setContext(context);
			pitchRatioEdit.setPrecision(3);
			pitchRatioEdit.resetFormat();

			revolutionEdit.setContext(context);
			revolutionEdit.setPrecision(5);
			revolutionEdit.resetFormat();

			// The order matters. InitForm wires the handlers, and those handlers call methods on
			// mediator. InitMediator creates helper, which updatePageHelper uses at the end of the
			// constructor. Calling updatePageHelper before InitMediator would dereference a null
			// helper.
			InitForm();
			InitUIScheme();
			InitMediator();

			// The sponsor lets the selector build adapters for IBlockPrimitive sources, the type
			// that SetAxis passes to getAdapter when it fills axisList.
			lineSponsor = NewLineSponsor(owner.getAdapterSelector());
			if (lineSponsor != null)
			{
				owner.getAdapterSelector().registerSponsor(lineSponsor);
			}

			// The first load goes through the helper. If the mediator is inactive the helper's
			// dialog is cancelled; otherwise Populate runs and the OK state is checked.
			helper.updatePageHelper(null);
			setLayout(0);
		}

		/// <summary>
		/// Sets the union operator before the page is shown, so InitResources picks the boss
		/// default name and Populate the "Helical_Boss" title and help ID.
		/// </summary>
		public virtual void showBoss()
		{
			mediator.setOperator(BooleanOperator.UNION_OPERATOR);
			showPage();
		}

		/// <summary>
		/// Sets the subtraction operator. Any operator other than union gives the cut default name
		/// and the "Helical_Cut" title.
		/// </summary>
		public virtual void showCut()
		{
			mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
			showPage();
		}

		/**
		 * Create or update the page.
		 */
		public override void showPage()
		{
			// InitResources must fill the combo item lists before Populate runs. Populate selects
			// an index only when the item count is larger than the mediator value, so with empty
			// lists every selection would be skipped.
			InitResources();
			Populate();
			PageHelper.showPageInDialog(owner, this, helper);
		}

		/**
		 * Check for a focus change to see since we may want to notify the label the list/edit
		 * we are selecting.
		 */
		public override void childGotFocus(com.ms.wfc.ui.Control child)
		{
			// Sets the mediator's interest area from the focused child. The second test is a
			// separate if/else, so focus on any control other than axisList, sketchList included,
			// ends with SELECT_SKETCH. Only axisList leaves SELECT_AXIS in place.
			base.childGotFocus(child);
			if (child == sketchList)
			{
				mediator.setCurrentInterestArea(SketchOperationMediator.SELECT_SKETCH);
			}
			if (child == axisList)
			{
				mediator.setCurrentInterestArea(HelixMediator.SELECT_AXIS);
			}
			else
			{
				mediator.setCurrentInterestArea(SketchOperationMediator.SELECT_SKETCH);
			}
		}

		/**
		 * Enable or disable the End Conditions.
		 */
		void EnableEndConditions(int helixType, int conditionType)
		{
			// Helix type 3 disables the whole end group. Any other type enables the group, and the
			// two angle edits and their labels only when the condition type is 1, the second end
			// condition item. Example: helixType 1 with conditionType 0 gives an enabled group
			// with the angle fields off.
			if (helixType == 3)
			{
				endConditionGroupBox.setEnabled(false);
			}
			else
			{
				endConditionGroupBox.setEnabled(true);
				endFlatAngleEdit.setEnabled(conditionType == 1);
				endFlatAngleLabel.setEnabled(conditionType == 1);
				endTransitionAngleEdit.setEnabled(conditionType == 1);
				endTransitionAngleLabel.setEnabled(conditionType == 1);
			}
		}

		/// <summary>
		/// Each of these small helpers toggles an edit together with its caption label, so a label
		/// never looks active beside a disabled input.
		/// </summary>
		private void EnableHeightControls(bool enable)
		{
			heightEdit.setEnabled(enable);
			heightLabel.setEnabled(enable);
		}

		private void EnablePitchControls(bool enable)
		{
			pitchEdit.setEnabled(enable);
			pitchLabel.setEnabled(enable);
		}

		private void EnablePitchEndControls(bool enable)
		{
			pitchEndEdit.setEnabled(enable);
			pitchEndLabel.setEnabled(enable);
		}

		private void EnablePitchRatioControls(bool enable)
		{
			pitchRatioEdit.setEnabled(enable);
			pitchRatioLabel.setEnabled(enable);
		}

		private void EnablePitchTypeControls(bool enable)
		{
			pitchTypeComboBox.setEnabled(enable);
			pitchTypeLabel.setEnabled(enable);
		}

		private void EnableRevolutionControls(bool enable)
		{
			revolutionEdit.setEnabled(enable);
			revolutionLabel.setEnabled(enable);
		}

		/**
		 * Enable or disable the Start Conditions.
		 */
		void EnableStartConditions(int helixType, int conditionType)
		{
			// Same rule as the end conditions: type 3 disables the group, and otherwise condition
			// type 1 alone enables the start angle edits and labels.
			if (helixType == 3)
			{
				startConditionGroupBox.setEnabled(false);
			}
			else
			{
				startConditionGroupBox.setEnabled(true);
				startFlatAngleEdit.setEnabled(conditionType == 1);
				startFlatAngleLabel.setEnabled(conditionType == 1);
				startTransitionAngleEdit.setEnabled(conditionType == 1);
				startTransitionAngleLabel.setEnabled(conditionType == 1);
			}
		}

		private void EnableTaperControls(bool enable)
		{
			taperEdit.setEnabled(enable);
			taperLabel.setEnabled(enable);
		}


		/**
		 * Initialize the mediator.
		 */
		void InitMediator()
		{
			// The helper receives this page twice, as its outer page and as the UserControl it
			// manages, along with the mediator whose activity decides between reload and cancel.
			mediator = owner.getContext().getHelixMediator();
			helper = new HelixPageHelper(this, this, mediator);

			// Each decorator gets the page, so it can reach the mediator, the owner as the
			// workspace editor, and the edit it serves. The parameter it shows comes from the
			// matching mediator getter, and changes go to the matching setter.
			heightDecorator = new HeightEquationDecorator(this, owner, heightEdit);
			pitchDecorator = new PitchEquationDecorator(this, owner, pitchEdit);
			taperDecorator = new TaperEquationDecorator(this, owner, taperEdit);
			startTransitionAngleDecorator = new StartTransitionAngleEquationDecorator(this, owner, startTransitionAngleEdit);
			startFlatAngleDecorator = new StartFlatAngleEquationDecorator(this, owner, startFlatAngleEdit);
			endTransitionAngleDecorator = new EndTransitionAngleEquationDecorator(this, owner, endTransitionAngleEdit);
			endFlatAngleDecorator = new EndFlatAngleEquationDecorator(this, owner, endFlatAngleEdit);
			revolutionDecorator = new RevolutionEquationDecorator(this, owner, revolutionEdit);
			pitchRatioDecorator = new PitchRatioEquationDecorator(this, owner, pitchRatioEdit);
			pitchEndDecorator = new PitchEndEquationDecorator(this, owner, pitchEndEdit);
		}

		/**
		 * Load the localized texts and list items into the controls and give the
		 * operation a default name if it has none.
		 */
		private void InitResources()
		{
			// This runs on every showPage, so all texts and combo item lists are loaded again each
			// time the page is shown.
			sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

			mainTabPage.setText(LString.getLocalizedString("DLG_HelixPage_1"));
			nameLabel.setText(LString.getLocalizedString("DLG_HelixPage_2"));
			sketchLabel.setText(LString.getLocalizedString("SKETCH_TO_REVOLVE"));
			axisLabel.setText(LString.getLocalizedString("REFERENCE_LINE_AS_AXIS"));
			clockwiseRadioButton.setText(LString.getLocalizedString("DLG_HelixPage_4"));
			counterClockwiseRadioButton.setText(LString.getLocalizedString("DLG_HelixPage_35"));
			reverseCheckBox.setText(LString.getLocalizedString("DLG_HelixPage_5"));
			typeLabel.setText(LString.getLocalizedString("DLG_HelixPage_6"));
			heightLabel.setText(LString.getLocalizedString("DLG_HelixPage_7"));
			pitchLabel.setText(LString.getLocalizedString("DLG_HelixPage_8"));
			revolutionLabel.setText(LString.getLocalizedString("DLG_HelixPage_9"));
			advancedTabPage.setText(LString.getLocalizedString("DLG_HelixPage_10"));
			taperLabel.setText(LString.getLocalizedString("DLG_HelixPage_11"));
			orientationLabel.setText(LString.getLocalizedString("DLG_HelixPage_12"));
			parallelRadioButton.setText(LString.getLocalizedString("DLG_HelixPage_13"));
			normalRadioButton.setText(LString.getLocalizedString("DLG_HelixPage_14"));
			startConditionGroupBox.setText(LString.getLocalizedString("DLG_HelixPage_15"));
			startConditionTypeLabel.setText(LString.getLocalizedString("DLG_HelixPage_16"));
			startTransitionAngleLabel.setText(LString.getLocalizedString("DLG_HelixPage_17"));
			startFlatAngleLabel.setText(LString.getLocalizedString("DLG_HelixPage_18"));
			pitchTypeLabel.setText(LString.getLocalizedString("DLG_HelixPage_19"));
			pitchRatioLabel.setText(LString.getLocalizedString("DLG_HelixPage_20"));
			pitchEndLabel.setText(LString.getLocalizedString("DLG_HelixPage_21"));
			endConditionGroupBox.setText(LString.getLocalizedString("DLG_HelixPage_22"));
			endConditionTypeLabel.setText(LString.getLocalizedString("DLG_HelixPage_23"));
			endTransitionAngleLabel.setText(LString.getLocalizedString("DLG_HelixPage_24"));
			endFlatAngleLabel.setText(LString.getLocalizedString("DLG_HelixPage_25"));

			// Four helix types at indexes 0 to 3, which become the helix type code. Elsewhere 0
			// turns off the pitch controls, 1 turns off revolutions, 2 and 3 turn off height, and
			// 3 also turns off reverse, taper, pitch type and both condition groups.
			object[] items = new Object[] {LString.getLocalizedString("DLG_HelixPage_26"), 
				LString.getLocalizedString("DLG_HelixPage_27"), 
				LString.getLocalizedString("DLG_HelixPage_28"),
				LString.getLocalizedString("DLG_HelixPage_29")};
			typeComboBox.setItems(items);

			// The two condition types at indexes 0 and 1 are shared by the start and end combos.
			// Index 1 enables the transition and flat angle fields.
			object[] items2 = new Object[] {LString.getLocalizedString("DLG_HelixPage_30"),
				LString.getLocalizedString("DLG_HelixPage_31")};

			startConditionComboBox.setItems(items2);
			endConditionTypeComboBox.setItems(items2);

			// Three pitch types, 0 to 2. Types 0 and 1 show the ratio field and only type 1
			// enables it. Type 2 swaps in the pitch end field, which sits at the same place.
			object[] items3 = new Object[] {LString.getLocalizedString("DLG_HelixPage_32"),
				LString.getLocalizedString("DLG_HelixPage_33"),
				LString.getLocalizedString("DLG_HelixPage_34")};

			pitchTypeComboBox.setItems(items3);

			// A null or empty name is replaced with an indexed name built from the localized boss
			// or cut base text. That base follows the operator, so the operator must already be
			// set, as showBoss and showCut do before showPage.
			string name = this.mediator.getName();
			if (name == null || name.Length == 0)
			{
				BooleanOperator booleanOperator = this.mediator.getOperator();
				mediator.setName(this.mediator.getIndexedName(LString.getLocalizedString(
						booleanOperator.Equals(BooleanOperator.UNION_OPERATOR)
						? "DLG_HelixPage_Default_BOSS_Name"
						: "DLG_HelixPage_Default_CUT_Name")));
			}

		}

		/// <summary>
		/// Links each input to its caption label. The labels themselves are not tab stops in
		/// InitForm.
		/// </summary>
		private void InitUIScheme()
		{
			sketchList.setCaptionLabel(sketchLabel);
			axisList.setCaptionLabel(axisLabel);
			typeComboBox.setCaptionLabel(typeLabel);
			heightEdit.setCaptionLabel(heightLabel);
			revolutionEdit.setCaptionLabel(revolutionLabel);
			pitchEdit.setCaptionLabel(pitchLabel);
			pitchTypeComboBox.setCaptionLabel(pitchTypeLabel);
			pitchRatioEdit.setCaptionLabel(pitchRatioLabel);
			pitchEndEdit.setCaptionLabel(pitchEndLabel);
			taperEdit.setCaptionLabel(taperLabel);
			nameEdit.setCaptionLabel(nameLabel);
			startConditionComboBox.setCaptionLabel(startConditionTypeLabel);
			startTransitionAngleEdit.setCaptionLabel(startTransitionAngleLabel);
			startFlatAngleEdit.setCaptionLabel(startFlatAngleLabel);
			endConditionTypeComboBox.setCaptionLabel(endConditionTypeLabel);
			endTransitionAngleEdit.setCaptionLabel(endTransitionAngleLabel);
			endFlatAngleEdit.setCaptionLabel(endFlatAngleLabel);
		}

		/// <summary>
		/// Builds a LineFactorySponsor keyed to the IBlockPrimitive type, wrapped as a
		/// java.lang.Class through FromType, and tied to the given selector.
		/// </summary>
		FactorySponsor NewLineSponsor(AdapterSelector selector)
		{
			return new LineFactorySponsor(this, java.lang.Class.FromType(typeof(IBlockPrimitive)), selector);
		}

		/// <summary> Clean up any resources being used.</summary>
		public override void onDispose(com.ms.wfc.core.Event e)
		{
			// Base disposal runs first, then the sponsor is removed so the shared selector no
			// longer holds a factory bound to this page.
			base.onDispose(e);
			if (lineSponsor != null)
			{
				owner.getAdapterSelector().removeSponsor(lineSponsor);
			}
		}

		/// <summary> Respond to a EndCondition change.</summary>
		void OnEndConditionComboBox_Changed(System.Object sender, com.ms.wfc.core.Event e)
		{
			// The selected index is sent unchanged as the end condition type code.
			mediator.setEndConditionType(endConditionTypeComboBox.getSelectedIndex());
		}

		/// <summary> Setter for the operation name.</summary>
		void OnNameEdit_TextChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Each text-change event writes the whole current text of the name edit to the
			// mediator.
			mediator.setName(nameEdit.getText());
		}

		/// <summary> Respond to a selection of orientation radio button. </summary>
		void OnOrientationRadioButton_Changed(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Both orientation buttons share this handler. It reads only parallelRadioButton, so
			// checking the normal button sends false.
			mediator.setParallelOrientation(parallelRadioButton.getChecked());
		}

		/// <summary> Respond to a change.</summary>
		void OnPitchTypeComboBox_Changed(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Only the mediator changes here. The page recomputes enabled and visible states when
			// Populate runs again, for example through the helper's updatePageHelper.
			mediator.setPitchType(pitchTypeComboBox.getSelectedIndex());
		}

		/// <summary> Respond to a change.</summary>
		void OnReverseCheckBox_Clicked(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Writes the check state of reverse. Populate disables this box for helix type 3.
			mediator.setReverse(reverseCheckBox.getChecked());
		}

		/// <summary> Respond to a selection of the rotation radio button. </summary>
		void OnRotationRadioButton_Clicked(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Both rotation buttons share this click handler. Clockwise checked sends true, and
			// anything else sends false.
			mediator.setClockwise(clockwiseRadioButton.getChecked());
		}

		/// <summary> Respond to a StartCondition change.</summary>
		void OnStartConditionComboBox_Changed(System.Object sender, com.ms.wfc.core.Event e)
		{
			// The selected index is sent unchanged as the start condition type code.
			mediator.setStartConditionType(startConditionComboBox.getSelectedIndex());
		}

		/// <summary> Respond to a change.</summary>
		void OnTypeComboBox_Changed(System.Object sender, com.ms.wfc.core.Event e)
		{
			// The selected index becomes the helix type code that drives the enable rules in
			// Populate and SetPitchControlsStatus.
			mediator.setHelixType(typeComboBox.getSelectedIndex());
		}

		/// <summary> Load the data into the page.</summary>
		void Populate()
		{
			// Loads all page state from the mediator: title, sketch, axis, name, direction flags,
			// then the type codes with their enable and visible rules, and finally the decorated
			// values.
			BooleanOperator operation = mediator.getOperator();

			string titleKey =
				operation.Equals(BooleanOperator.UNION_OPERATOR)
				? "Helical_Boss"
				: "Helical_Cut";

			setText(LString.getLocalizedString(titleKey));
			setHelpID(titleKey);

			// The helper's dialog can be absent, so its caption is copied from the page title only
			// when there is one.
			StandardDialog helperDialog = helper.getDialog();
			if (helperDialog != null)
			{
				helperDialog.setText(getText());
			}

			// SetSelectedSketch also asks the helper to recheck the dialog's OK state.
			SetSelectedSketch(mediator.getSketch());
			SetAxis(mediator.getAxis());

			nameEdit.setText(mediator.getName());

			// Only the button that matches the mediator is set checked. The other button is not
			// cleared here.
			if (mediator.getClockwise())
			{
				clockwiseRadioButton.setChecked(true);
			}
			else
			{
				counterClockwiseRadioButton.setChecked(true);
			}

			reverseCheckBox.setChecked(mediator.getReverse());

			if (mediator.getParallelOrientation())
			{
				parallelRadioButton.setChecked(true);
			}
			else
			{
				normalRadioButton.setChecked(true);
			}

			// The index is applied only when it is inside the list. For example, type 4 with four
			// items leaves the current selection unchanged, though the enable rules below still
			// use 4.
			int helixType = mediator.getHelixType();
			if (typeComboBox.getItemCount() > helixType)
			{
				typeComboBox.setSelectedIndex(mediator.getHelixType());
			}
			// Worked cases: type 1 disables revolutions, types 2 and 3 disable height, and type 3
			// also disables reverse and taper. Type 0 keeps revolutions and height on and leaves
			// pitch to SetPitchControlsStatus.
			this.EnableRevolutionControls(!(helixType == 1));
			this.EnableHeightControls(!(helixType == 2 || helixType == 3));
			this.SetPitchControlsStatus();
			reverseCheckBox.setEnabled(!(helixType == 3));
			this.EnableTaperControls(!(helixType == 3));


			int pitchType = mediator.getPitchType();
			if (pitchTypeComboBox.getItemCount() > pitchType)
			{
				pitchTypeComboBox.setSelectedIndex(pitchType);
			}

			pitchRatioEdit.setEnabled(pitchType == 1);
			pitchRatioLabel.setEnabled(pitchType == 1);

			// The ratio field stays visible for types 0 and 1 (enabled only for 1) and hides for
			// 2, while the pitch end field shows only for 2. They share one position, so at most
			// one of them is visible.
			pitchRatioEdit.setVisible((pitchType == 1) || (pitchType == 0));
			pitchRatioLabel.setVisible((pitchType == 1) || (pitchType == 0));

			pitchEndEdit.setVisible(pitchType == 2);
			pitchEndLabel.setVisible(pitchType == 2);
			pitchEndEdit.setEnabled(pitchType == 2);
			pitchEndLabel.setEnabled(pitchType == 2);

			int startType = mediator.getStartConditionType();
			if (startConditionComboBox.getItemCount() > startType)
			{
				startConditionComboBox.setSelectedIndex(startType);
			}
			// The start and end groups use the helix type read above together with their own
			// condition code.
			this.EnableStartConditions(helixType, startType);

			int endType = mediator.getEndConditionType();
			if (endConditionTypeComboBox.getItemCount() > endType)
			{
				endConditionTypeComboBox.setSelectedIndex(endType);
			}
			this.EnableEndConditions(helixType, endType);

			// Each edit's value is reset through its decorator only after the combos and radios
			// are set. The null checks skip any decorator not yet created.
			if (heightDecorator != null) heightDecorator.resetValue();
			if (revolutionDecorator != null) revolutionDecorator.resetValue();
			if (pitchDecorator != null) pitchDecorator.resetValue();
			if (pitchRatioDecorator != null) pitchRatioDecorator.resetValue();
			if (pitchEndDecorator != null) pitchEndDecorator.resetValue();
			if (taperDecorator != null) taperDecorator.resetValue();
			if (startTransitionAngleDecorator != null) startTransitionAngleDecorator.resetValue();
			if (startFlatAngleDecorator != null) startFlatAngleDecorator.resetValue();
			if (endTransitionAngleDecorator != null) endTransitionAngleDecorator.resetValue();
			if (endFlatAngleDecorator != null) endFlatAngleDecorator.resetValue();
			// Final pass so the helix type rule wins over the pitch type settings made above.
			this.SetPitchControlsStatus();
		}

		/// <summary> Set and display the axis.</summary>
		void SetAxis(IBlockPrimitive axis)
		{
			// The list is emptied and then holds at most one adapter. A null axis leaves it empty.
			axisList.removeAll();
			if (axis != null)
			{
				axisList.addItem(owner.getAdapterSelector().getAdapter(axis));
			}
		}

		/// <summary> Set the status of the Pitch controls.</summary>
		void SetPitchControlsStatus()
		{
			// Helix type 0 turns every pitch control off. Type 3 keeps only the pitch edit. Any
			// other type enables pitch and pitch type and then follows the pitch type: 0 disables
			// ratio and end but leaves their visibility alone, 1 enables and shows ratio and hides
			// end, and 2 enables and shows end and hides ratio.
			int helixType = mediator.getHelixType();
			if (helixType == 0)
			{
				EnablePitchControls(false);
				EnablePitchTypeControls(false);
				EnablePitchRatioControls(false);
				EnablePitchEndControls(false);
				return;
			}
			else if (helixType == 3)
			{
				EnablePitchControls(true);
				EnablePitchTypeControls(false);
				EnablePitchRatioControls(false);
				EnablePitchEndControls(false);
				return;
			}

			// Those helix types have pitch controls.
			EnablePitchControls(true);
			EnablePitchTypeControls(true);

			int pitchType = mediator.getPitchType();
			if (pitchType == 0)
			{
				EnablePitchRatioControls(false);
				EnablePitchEndControls(false);
			}
			else
			{
				EnablePitchRatioControls(pitchType == 1);
				ShowPitchRatioControls(pitchType == 1);

				EnablePitchEndControls(pitchType == 2);
				ShowPitchEndControls(pitchType == 2);
			}
		}

		/// <summary> Display the selected sketch.</summary>
		void SetSelectedSketch(IDesignSketch sketch)
		{
			// The list is emptied and gets at most one adapter, obtained through forceAdapter for
			// the sketch. A null sketch leaves it empty.
			sketchList.removeAll();
			if (sketch != null)
			{
				IAdapter adapter = owner.getAdapterSelector().forceAdapter(sketch);
				sketchList.addItem(adapter);
			}

			// The OK state is rechecked after every sketch change, including a change to no
			// sketch.
			helper.checkDialogOk();
		}

		/// <summary>
		/// Visibility only. Enabled state is handled separately by EnablePitchEndControls.
		/// </summary>
		private void ShowPitchEndControls(bool show)
		{
			pitchEndEdit.setVisible(show);
			pitchEndLabel.setVisible(show);
		}

		/// <summary>
		/// Visibility only. Enabled state is handled separately by EnablePitchRatioControls.
		/// </summary>
		private void ShowPitchRatioControls(bool show)
		{
			pitchRatioEdit.setVisible(show);
			pitchRatioLabel.setVisible(show);
		}

		/// <summary>
		/// Lays out the 277 by 333 page. The name label and edit sit on the page below the tab
		/// control. The main tab holds sketch, axis, direction, type, height, revolutions, pitch
		/// and taper, and the advanced tab holds the start and end condition groups and the
		/// orientation radios. The parent lists at the end place each control.
		/// </summary>
		private void InitForm()
		{
			// 
			// initialize the properties
			// 
			this.setSize(new com.ms.wfc.ui.Point(277, 333));

			// 
			// tabControl
			// 
			this.tabControl.setControlID("tabControl");
			this.tabControl.setLocation(new com.ms.wfc.ui.Point(4, 4));
			this.tabControl.setSize(new com.ms.wfc.ui.Point(268, 301));
			this.tabControl.setTabIndex(0);
			this.tabControl.setSelectedIndex(1);

			// 
			// mainTabPage
			// 
			this.mainTabPage.setControlID("mainTabPage");
			this.mainTabPage.setLocation(new com.ms.wfc.ui.Point(4, 25));
			this.mainTabPage.setSize(new com.ms.wfc.ui.Point(260, 255));
			this.mainTabPage.setTabIndex(0);

			// 
			// nameLabel
			// 
			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new com.ms.wfc.ui.Point(16, 313));
			this.nameLabel.setSize(new com.ms.wfc.ui.Point(60, 16));
			this.nameLabel.setTabIndex(1);
			this.nameLabel.setTabStop(false);

			// 
			// nameEdit
			// 
			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new com.ms.wfc.ui.Point(76, 309));
			this.nameEdit.setSize(new com.ms.wfc.ui.Point(184, 20));
			this.nameEdit.setTabIndex(2);
			// The name edit is the only text control that writes back on every text change.
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.OnNameEdit_TextChanged));

			// 
			// sketchLabel
			// 
			this.sketchLabel.setControlID("sketchLabel");
			this.sketchLabel.setLocation(new com.ms.wfc.ui.Point(16, 8));
			this.sketchLabel.setSize(new com.ms.wfc.ui.Point(140, 20));
			this.sketchLabel.setTabIndex(0);
			this.sketchLabel.setTabStop(false);

			// 
			// sketchList
			// 
			this.sketchList.setControlID("sketchList");
			this.sketchList.setLocation(new com.ms.wfc.ui.Point(160, 4));
			this.sketchList.setSize(new com.ms.wfc.ui.Point(80, 25));
			this.sketchList.setTabIndex(1);

			// 
			// axisLabel
			// 
			this.axisLabel.setControlID("axisLabel");
			this.axisLabel.setLocation(new com.ms.wfc.ui.Point(16, 30));
			this.axisLabel.setSize(new com.ms.wfc.ui.Point(140, 20));
			this.axisLabel.setTabIndex(2);
			this.axisLabel.setTabStop(false);

			// 
			// axisList
			// 
			this.axisList.setControlID("axisList");
			this.axisList.setLocation(new com.ms.wfc.ui.Point(160, 28));
			this.axisList.setSize(new com.ms.wfc.ui.Point(80, 20));
			this.axisList.setTabIndex(3);

			// 
			// clockwiseRadioButton
			// 
			this.clockwiseRadioButton.setControlID("clockwiseRadioButton");
			this.clockwiseRadioButton.setLocation(new com.ms.wfc.ui.Point(28, 50));
			this.clockwiseRadioButton.setSize(new com.ms.wfc.ui.Point(125, 20));
			this.clockwiseRadioButton.setTabIndex(4);
			// Both rotation buttons use the click event, while the orientation buttons further on
			// use CheckedChanged.
			this.clockwiseRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this.OnRotationRadioButton_Clicked));

			// 
			// counterClockwiseRadioButton
			// 
			this.counterClockwiseRadioButton.setControlID("counterClockwiseRadioButton");
			this.counterClockwiseRadioButton.setLocation(new com.ms.wfc.ui.Point(28, 70));
			this.counterClockwiseRadioButton.setSize(new com.ms.wfc.ui.Point(125, 20));
			this.counterClockwiseRadioButton.setTabIndex(5);
			this.counterClockwiseRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this.OnRotationRadioButton_Clicked));

			// 
			// reverseCheckBox
			// 
			this.reverseCheckBox.setControlID("reverseCheckBox");
			this.reverseCheckBox.setLocation(new com.ms.wfc.ui.Point(165, 60));
			this.reverseCheckBox.setSize(new com.ms.wfc.ui.Point(108, 20));
			this.reverseCheckBox.setTabIndex(6);
			this.reverseCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this.OnReverseCheckBox_Clicked));

			// 
			// typeLabel
			// 
			this.typeLabel.setControlID("typeLabel");
			this.typeLabel.setLocation(new com.ms.wfc.ui.Point(16, 101));
			this.typeLabel.setSize(new com.ms.wfc.ui.Point(64, 20));
			this.typeLabel.setTabIndex(7);
			this.typeLabel.setTabStop(false);

			// 
			// typeComboBox
			// 
			this.typeComboBox.setControlID("typeComboBox");
			this.typeComboBox.setLocation(new com.ms.wfc.ui.Point(96, 96));
			this.typeComboBox.setSize(new com.ms.wfc.ui.Point(144, 21));
			this.typeComboBox.setTabIndex(8);
			this.typeComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			// Drop-down list style keeps the selection to the loaded items, so the selected index
			// always maps to a type code.
			this.typeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.OnTypeComboBox_Changed));

			// 
			// heightLabel
			// 
			this.heightLabel.setControlID("heightLabel");
			this.heightLabel.setLocation(new com.ms.wfc.ui.Point(16, 125));
			this.heightLabel.setSize(new com.ms.wfc.ui.Point(64, 20));
			this.heightLabel.setTabIndex(9);
			this.heightLabel.setTabStop(false);

			// 
			// heightEdit
			// 
			this.heightEdit.setControlID("heightEdit");
			this.heightEdit.setLocation(new com.ms.wfc.ui.Point(96, 121));
			this.heightEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			this.heightEdit.setTabIndex(10);
			// Height rejects negative and zero values. Pitch, revolutions and pitch end get the
			// same two limits below.
			this.heightEdit.setAllowNegativeValues(false);
			this.heightEdit.setAllowZeroValues(false);

			// 
			// pitchLabel
			// 
			this.pitchLabel.setControlID("pitchLabel");
			this.pitchLabel.setLocation(new com.ms.wfc.ui.Point(16, 177));
			this.pitchLabel.setSize(new com.ms.wfc.ui.Point(64, 20));
			this.pitchLabel.setTabIndex(13);
			this.pitchLabel.setTabStop(false);

			// 
			// pitchEdit
			// 
			this.pitchEdit.setControlID("pitchEdit");
			this.pitchEdit.setLocation(new com.ms.wfc.ui.Point(96, 173));
			this.pitchEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			this.pitchEdit.setTabIndex(14);
			this.pitchEdit.setAllowNegativeValues(false);
			this.pitchEdit.setAllowZeroValues(false);

			// 
			// revolutionLabel
			// 
			this.revolutionLabel.setControlID("revolutionLabel");
			this.revolutionLabel.setLocation(new com.ms.wfc.ui.Point(16, 149));
			this.revolutionLabel.setSize(new com.ms.wfc.ui.Point(70, 20));
			this.revolutionLabel.setTabIndex(11);
			this.revolutionLabel.setTabStop(false);

			// 
			// revolutionEdit
			// 
			this.revolutionEdit.setControlID("revolutionEdit");
			this.revolutionEdit.setLocation(new com.ms.wfc.ui.Point(96, 145));
			this.revolutionEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			this.revolutionEdit.setTabIndex(12);
			// The spinner steps revolutions by whole units, even though the edit shows five
			// decimal places.
			this.revolutionEdit.setSpinnerIncrement(1d);
			this.revolutionEdit.setAllowNegativeValues(false);
			this.revolutionEdit.setAllowZeroValues(false);

			// 
			// advancedTabPage
			// 
			this.advancedTabPage.setControlID("advancedTabPage");
			this.advancedTabPage.setLocation(new com.ms.wfc.ui.Point(4, 25));
			this.advancedTabPage.setSize(new com.ms.wfc.ui.Point(260, 255));
			this.advancedTabPage.setTabIndex(1);

			// 
			// taperEdit
			// 
			this.taperEdit.setControlID("taperEdit");
			// The taper edit has no negative or zero limit set here, unlike the other edits.
			this.taperEdit.setLocation(new com.ms.wfc.ui.Point(96, 249));
			this.taperEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			this.taperEdit.setTabIndex(21);

			// 
			// taperLabel
			// 
			this.taperLabel.setControlID("taperLabel");
			this.taperLabel.setLocation(new com.ms.wfc.ui.Point(16, 249));
			this.taperLabel.setSize(new com.ms.wfc.ui.Point(64, 20));
			this.taperLabel.setTabIndex(22);
			this.taperLabel.setTabStop(false);

			// 
			// orientationLabel
			// 
			this.orientationLabel.setControlID("orientationLabel");
			// The orientation label and radios sit below the two condition groups on the advanced
			// tab, which end at y 200.
			this.orientationLabel.setLocation(new com.ms.wfc.ui.Point(12, 220));
			this.orientationLabel.setSize(new com.ms.wfc.ui.Point(96, 20));
			this.orientationLabel.setTabIndex(2);
			this.orientationLabel.setTabStop(false);

			// 
			// parallelRadioButton
			// 
			this.parallelRadioButton.setControlID("parallelRadioButton");
			this.parallelRadioButton.setLocation(new com.ms.wfc.ui.Point(116, 210));
			this.parallelRadioButton.setSize(new com.ms.wfc.ui.Point(68, 16));
			this.parallelRadioButton.setTabIndex(3);
			this.parallelRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.OnOrientationRadioButton_Changed));

			// 
			// normalRadioButton
			// 
			this.normalRadioButton.setControlID("normalRadioButton");
			this.normalRadioButton.setLocation(new com.ms.wfc.ui.Point(116, 230));
			this.normalRadioButton.setSize(new com.ms.wfc.ui.Point(72, 16));
			this.normalRadioButton.setTabIndex(4);
			this.normalRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.OnOrientationRadioButton_Changed));

			// 
			// startConditionGroupBox
			// 
			this.startConditionGroupBox.setControlID("startConditionGroupBox");
			// The start group is at y 8 and the end group at y 108, each 92 high. Their inner
			// controls use the same offsets, so the two groups match.
			this.startConditionGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 8));
			this.startConditionGroupBox.setSize(new com.ms.wfc.ui.Point(244, 92));
			this.startConditionGroupBox.setTabIndex(0);
			this.startConditionGroupBox.setTabStop(false);

			// 
			// startConditionTypeLabel
			// 
			this.startConditionTypeLabel.setControlID("startConditionTypeLabel");
			this.startConditionTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 20));
			this.startConditionTypeLabel.setSize(new com.ms.wfc.ui.Point(92, 20));
			this.startConditionTypeLabel.setTabIndex(0);
			this.startConditionTypeLabel.setTabStop(false);

			// 
			// startConditionComboBox
			// 
			this.startConditionComboBox.setControlID("startConditionComboBox");
			this.startConditionComboBox.setLocation(new com.ms.wfc.ui.Point(111, 16));
			this.startConditionComboBox.setSize(new com.ms.wfc.ui.Point(125, 21));
			this.startConditionComboBox.setTabIndex(1);
			this.startConditionComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.startConditionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.OnStartConditionComboBox_Changed));

			// 
			// startTransitionAngleLabel
			// 
			this.startTransitionAngleLabel.setControlID("startTransitionAngleLabel");
			this.startTransitionAngleLabel.setLocation(new com.ms.wfc.ui.Point(8, 44));
			this.startTransitionAngleLabel.setSize(new com.ms.wfc.ui.Point(110, 20));
			this.startTransitionAngleLabel.setTabIndex(2);
			this.startTransitionAngleLabel.setTabStop(false);

			// 
			// startFlatAngleLabel
			// 
			this.startFlatAngleLabel.setControlID("startFlatAngleLabel");
			this.startFlatAngleLabel.setLocation(new com.ms.wfc.ui.Point(8, 68));
			this.startFlatAngleLabel.setSize(new com.ms.wfc.ui.Point(92, 20));
			this.startFlatAngleLabel.setTabIndex(4);
			this.startFlatAngleLabel.setTabStop(false);

			// 
			// startTransitionAngleEdit
			// 
			this.startTransitionAngleEdit.setControlID("startTransitionAngleEdit");
			this.startTransitionAngleEdit.setLocation(new com.ms.wfc.ui.Point(111, 40));
			this.startTransitionAngleEdit.setSize(new com.ms.wfc.ui.Point(125, 20));
			this.startTransitionAngleEdit.setTabIndex(3);
			// Angle edits reject negative values but, unlike height and pitch, allow zero.
			this.startTransitionAngleEdit.setAllowNegativeValues(false);

			// 
			// startFlatAngleEdit
			// 
			this.startFlatAngleEdit.setControlID("startFlatAngleEdit");
			this.startFlatAngleEdit.setLocation(new com.ms.wfc.ui.Point(111, 64));
			this.startFlatAngleEdit.setSize(new com.ms.wfc.ui.Point(125, 20));
			this.startFlatAngleEdit.setTabIndex(5);
			this.startFlatAngleEdit.setAllowNegativeValues(false);

			// 
			// pitchTypeComboBox
			// 
			this.pitchTypeComboBox.setControlID("pitchTypeComboBox");
			this.pitchTypeComboBox.setLocation(new com.ms.wfc.ui.Point(96, 197));
			this.pitchTypeComboBox.setSize(new com.ms.wfc.ui.Point(144, 21));
			this.pitchTypeComboBox.setTabIndex(16);
			this.pitchTypeComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.pitchTypeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.OnPitchTypeComboBox_Changed));

			// 
			// pitchRatioEdit
			// 
			this.pitchRatioEdit.setControlID("pitchRatioEdit");
			this.pitchRatioEdit.setLocation(new com.ms.wfc.ui.Point(96, 221));
			this.pitchRatioEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			this.pitchRatioEdit.setTabIndex(18);
			this.pitchRatioEdit.setSpinnerIncrement(1d);
			// Pitch ratio rejects negatives but allows zero. Its spinner step is 1 while it shows
			// three decimal places.
			this.pitchRatioEdit.setAllowNegativeValues(false);

			// 
			// pitchEndEdit
			// 
			this.pitchEndEdit.setControlID("pitchEndEdit");
			// Same location and size as pitchRatioEdit, because Populate and ShowPitch*Controls
			// keep only one of the two visible.
			this.pitchEndEdit.setLocation(new com.ms.wfc.ui.Point(96, 221));
			this.pitchEndEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			this.pitchEndEdit.setTabIndex(20);
			this.pitchEndEdit.setAllowNegativeValues(false);
			this.pitchEndEdit.setAllowZeroValues(false);

			// 
			// pitchTypeLabel
			// 
			this.pitchTypeLabel.setControlID("pitchTypeLabel");
			this.pitchTypeLabel.setLocation(new com.ms.wfc.ui.Point(16, 201));
			this.pitchTypeLabel.setSize(new com.ms.wfc.ui.Point(70, 20));
			this.pitchTypeLabel.setTabIndex(15);
			this.pitchTypeLabel.setTabStop(false);

			// 
			// pitchRatioLabel
			// 
			this.pitchRatioLabel.setControlID("pitchRatioLabel");
			this.pitchRatioLabel.setLocation(new com.ms.wfc.ui.Point(16, 225));
			this.pitchRatioLabel.setSize(new com.ms.wfc.ui.Point(64, 20));
			this.pitchRatioLabel.setTabIndex(17);
			this.pitchRatioLabel.setTabStop(false);

			// 
			// pitchEndLabel
			// 
			this.pitchEndLabel.setControlID("pitchEndLabel");
			// Shares its position with pitchRatioLabel for the same reason as the two edits.
			this.pitchEndLabel.setLocation(new com.ms.wfc.ui.Point(16, 225));
			this.pitchEndLabel.setSize(new com.ms.wfc.ui.Point(64, 20));
			this.pitchEndLabel.setTabIndex(19);
			this.pitchEndLabel.setTabStop(false);

			// 
			// endConditionGroupBox
			// 
			this.endConditionGroupBox.setControlID("endConditionGroupBox");
			this.endConditionGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 108));
			this.endConditionGroupBox.setSize(new com.ms.wfc.ui.Point(244, 92));
			this.endConditionGroupBox.setTabIndex(1);
			this.endConditionGroupBox.setTabStop(false);

			// 
			// endConditionTypeLabel
			// 
			this.endConditionTypeLabel.setControlID("endConditionTypeLabel");
			this.endConditionTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 20));
			this.endConditionTypeLabel.setSize(new com.ms.wfc.ui.Point(92, 20));
			this.endConditionTypeLabel.setTabIndex(0);
			this.endConditionTypeLabel.setTabStop(false);

			// 
			// endTransitionAngleLabel
			// 
			this.endTransitionAngleLabel.setControlID("endTransitionAngleLabel");
			this.endTransitionAngleLabel.setLocation(new com.ms.wfc.ui.Point(8, 44));
			this.endTransitionAngleLabel.setSize(new com.ms.wfc.ui.Point(110, 20));
			this.endTransitionAngleLabel.setTabIndex(2);
			this.endTransitionAngleLabel.setTabStop(false);

			// 
			// endFlatAngleLabel
			// 
			this.endFlatAngleLabel.setControlID("endFlatAngleLabel");
			this.endFlatAngleLabel.setLocation(new com.ms.wfc.ui.Point(8, 68));
			this.endFlatAngleLabel.setSize(new com.ms.wfc.ui.Point(92, 20));
			this.endFlatAngleLabel.setTabIndex(4);
			this.endFlatAngleLabel.setTabStop(false);

			// 
			// endTransitionAngleEdit
			// 
			this.endTransitionAngleEdit.setControlID("endTransitionAngleEdit");
			this.endTransitionAngleEdit.setLocation(new com.ms.wfc.ui.Point(111, 40));
			this.endTransitionAngleEdit.setSize(new com.ms.wfc.ui.Point(125, 20));
			this.endTransitionAngleEdit.setTabIndex(3);
			this.endTransitionAngleEdit.setAllowNegativeValues(false);

			// 
			// endFlatAngleEdit
			// 
			this.endFlatAngleEdit.setControlID("endFlatAngleEdit");
			this.endFlatAngleEdit.setLocation(new com.ms.wfc.ui.Point(111, 64));
			this.endFlatAngleEdit.setSize(new com.ms.wfc.ui.Point(125, 20));
			this.endFlatAngleEdit.setTabIndex(5);
			this.endFlatAngleEdit.setAllowNegativeValues(false);

			// 
			// endConditionTypeComboBox
			// 
			this.endConditionTypeComboBox.setControlID("endConditionTypeComboBox");
			this.endConditionTypeComboBox.setLocation(new com.ms.wfc.ui.Point(111, 16));
			this.endConditionTypeComboBox.setSize(new com.ms.wfc.ui.Point(125, 21));
			this.endConditionTypeComboBox.setTabIndex(1);
			this.endConditionTypeComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.endConditionTypeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.OnEndConditionComboBox_Changed));

			// 
			// HelixPage
			// 
			this.setNewControls(new com.ms.wfc.ui.Control[] {this.nameEdit, this.nameLabel, this.tabControl});

			// 
			// tabControl
			// 
			this.tabControl.setNewControls(new com.ms.wfc.ui.Control[] {this.mainTabPage, this.advancedTabPage});

			// 
			// mainTabPage
			// 
			this.mainTabPage.setNewControls(new com.ms.wfc.ui.Control[] {this.taperLabel, this.taperEdit, this.pitchRatioEdit, this.pitchRatioLabel, this.pitchEndEdit, this.pitchEndLabel, this.pitchTypeLabel, this.pitchTypeComboBox, this.revolutionEdit, this.revolutionLabel, this.pitchEdit, this.pitchLabel, this.heightEdit, this.heightLabel, this.typeComboBox, this.typeLabel, this.reverseCheckBox, this.clockwiseRadioButton, this.counterClockwiseRadioButton, this.sketchList, this.sketchLabel, this.axisList, this.axisLabel});

			// 
			// advancedTabPage
			// 
			this.advancedTabPage.setNewControls(new com.ms.wfc.ui.Control[] {this.normalRadioButton, this.parallelRadioButton, this.orientationLabel, this.endConditionGroupBox, this.startConditionGroupBox});

			// 
			// startConditionGroupBox
			// 
			this.startConditionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {this.startConditionComboBox, this.startFlatAngleEdit, this.startTransitionAngleEdit, this.startFlatAngleLabel, this.startTransitionAngleLabel, this.startConditionTypeLabel});

			// 
			// endConditionGroupBox
			// 
			this.endConditionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {this.endConditionTypeComboBox, this.endFlatAngleEdit, this.endTransitionAngleEdit, this.endFlatAngleLabel, this.endTransitionAngleLabel, this.endConditionTypeLabel});
		}


		/// <summary>
		/// This class the loading of data from the mediator and initialize controls with supplied values.
		/// </summary>
		public class HelixPageHelper : PageHelper
		{
			override public void updatePageHelper(Object argument)
			{
				// An inactive mediator cancels the helper's dialog. Otherwise the whole page is
				// reloaded through Populate and the OK state is checked again.
				if(!outerInstance.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					outerInstance.Populate();
					checkDialogOk();
				}
			}
			/// <summary>
			/// Reference to the enclosing page, needed to reach its private mediator and Populate.
			/// </summary>
			private HelixPage outerInstance;
			public HelixPageHelper(HelixPage outerInstance, com.ms.wfc.ui.UserControl page, Mediator pageMediator) : base(page, pageMediator) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The height parameter shown in the height edit box.</summary>
		public class HeightEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Each decorator class follows this pattern. getParameter returns the mediator's
			/// parameter object for its edit, and setParameterValue hands the edit's value back to
			/// the matching mediator setter. Here it is height.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getHeight();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setHeight(value);
			}
			private HelixPage outerInstance;
			public HeightEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The pitch parameter shown in the pitch edit box.</summary>
		public class PitchEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Pitch parameter. Its edit is enabled for every helix type except 0.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getPitch();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setPitch(value);
			}
			private HelixPage outerInstance;
			public PitchEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The taper parameter shown in the taper edit box.</summary>
		public class TaperEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Taper parameter. Its edit is disabled for helix type 3.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getTaper();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setTaper(value);
			}
			private HelixPage outerInstance;
			public TaperEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The start transition angle parameter shown in its edit box.</summary>
		public class StartTransitionAngleEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Start transition angle. Its edit is enabled only when the start condition is 1 and
			/// the helix type is not 3.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getStartTransitionAngle();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setStartTransitionAngle(value);
			}
			private HelixPage outerInstance;
			public StartTransitionAngleEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The start flat angle parameter shown in its edit box.</summary>
		public class StartFlatAngleEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Start flat angle, with the same enable rule as the start transition angle.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getStartFlatAngle();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setStartFlatAngle(value);
			}
			private HelixPage outerInstance;
			public StartFlatAngleEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The end transition angle parameter shown in its edit box.</summary>
		public class EndTransitionAngleEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// End transition angle. Its edit is enabled only when the end condition is 1 and the
			/// helix type is not 3.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getEndTransitionAngle();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setEndTransitionAngle(value);
			}
			private HelixPage outerInstance;
			public EndTransitionAngleEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The end flat angle parameter shown in its edit box.</summary>
		public class EndFlatAngleEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// End flat angle, with the same enable rule as the end transition angle.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getEndFlatAngle();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setEndFlatAngle(value);
			}
			private HelixPage outerInstance;
			public EndFlatAngleEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The revolutions parameter shown in the revolution edit box.</summary>
		public class RevolutionEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Revolutions parameter, shown with five decimals. Its edit is disabled for helix type
			/// 1.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getRevolutions();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setRevolutions(value);
			}
			private HelixPage outerInstance;
			public RevolutionEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The pitch ratio parameter shown in the pitch ratio edit box.</summary>
		public class PitchRatioEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Pitch ratio parameter, enabled only for pitch type 1 and never for helix types 0 or
			/// 3.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getPitchRatio();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setPitchRatio(value);
			}
			private HelixPage outerInstance;
			public PitchRatioEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary> The pitch end parameter shown in the pitch end edit box.</summary>
		public class PitchEndEquationDecorator : EquationDecorator
		{
			/// <summary>
			/// Pitch end parameter, shown and enabled only for pitch type 2 and a helix type other
			/// than 0 or 3.
			/// </summary>
			override public IParameter getParameter()
			{
				return outerInstance.mediator.getPitchEnd();
			}
			override public void  setParameterValue(Object value)
			{
				outerInstance.mediator.setPitchEnd(value);
			}
			private HelixPage outerInstance;
			public PitchEndEquationDecorator(HelixPage outerInstance, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) 
			{
				this.outerInstance = outerInstance;
			}
		}

		/// <summary>
		/// This class defines an adapter creation sponsor for wireline objects.
		/// </summary>
		public class LineFactorySponsor : FactorySponsor
		{
			/// <summary>
			/// Each source object gets a new TreeAdapter bound to this sponsor's selector and
			/// labeled with the localized reference line text.
			/// </summary>
			override public Object newInstance(Object source)
			{
				return new TreeAdapter(adapterSelector, source, LString.getLocalizedString("RENVONIX_REFERENCE_LINE"), 0, 0, false);
			}
			private HelixPage outerInstance;
			/// <summary>
			/// Kept so newInstance can pass the same selector to every adapter it builds.
			/// </summary>
			public readonly AdapterSelector adapterSelector;
			public LineFactorySponsor(HelixPage outerInstance, java.lang.Class sourceClass, AdapterSelector selector) : base(sourceClass) 
			{
				this.outerInstance = outerInstance;
				this.adapterSelector = selector;
			}
		}
	}
}
