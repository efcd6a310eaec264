/*
 * Builds the dialog page that names an assembly configuration and sets its lock flags, in one of
 * two layouts: new, with a Copy From list, or edit, when a target configuration is given. The
 * constructor picks the mode through copyFromOffset, builds the controls in initForm, gets a
 * mediator from the owning editor's context, then fills the combo and a default name. Every check
 * box, the name field and the combo write straight to the mediator as the user acts, so the page
 * holds no lock state of its own. ConfigurationPageHelper works the other way. When it is updated
 * it copies the mediator's values into the controls through populate, or cancels the dialog if the
 * mediator is inactive, and processOk commits the mediator.
 */
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.design.client;
using com.renvonix.executive.locale;

// WFC Imports
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
/**
 * A page used to specify properties for a new Assembly Configuration.
 */
public class DesignAssemblyConfigurationPage : StandardPage
{
	/// <summary>
	/// Passed to setLayout at the end of the constructor, which picks the edit layout exactly when
	/// a non-null target has cleared copyFromOffset to 0.
	/// </summary>
	private const int LAYOUT_EDIT_CONFIGURATION = 0;
	private const int LAYOUT_NEW_CONFIGURATION  = 1;

	/**
	 * The mediator for this page and dialog.
	 */
	private DesignAssemblyConfigurationMediator mediator;

	/**
	 * The helper for this page.
	 */
	private PageHelper helper;

	/**
	 * The editor (Form) that shows this page.
	 */
	private DesignEditor owner;

	/**
	 * The session the containing model is associated with
	 */
	private IEngineeringSession session;

	/**
	 * Value used to offset widget layout of check boxes by height of
	 * edit controls in dialog.  If non-0, it is also used to determine if we
	 * should instantiate the edit controls or just display as editor page.
	 */
	private int copyFromOffset = 25;

	/**
	 * Required by the Form Designer
	 */
	public Container components = new Container();

	/**
	 * The label which identifies the Name field.
	 */
	private readonly FlatLabel nameLabel = new FlatLabel();

	/**
	 * The field which is used to enter the Name for the configuration.
	 */
	private readonly FlatEdit nameEdit = new FlatEdit();

	/**
	 * The label which identifies the copy from field.
	 */
	private readonly FlatLabel copyFromLabel = new FlatLabel();

	/**
	 * The control which enumerates Configurations that you can copy the
	 * Config Properties from.
	 */
	private readonly FlatComboBox copyFromCombo = new FlatComboBox();


	/// <summary>
	/// Locks group, built in initForm: two push-style buttons on top, then the general and assembly
	/// panels, each wrapping a group box of check boxes.
	/// </summary>
	private FlatGroupBox locksGroupBox = new FlatGroupBox();
	private FlatCheckBox lockButton = new FlatCheckBox();
	private FlatCheckBox unlockButton = new FlatCheckBox();
	private FlatPanel generalGroupPanel = new FlatPanel();
	private FlatGroupBox generalGroupBox = new FlatGroupBox();
	private FlatCheckBox parameterCheck = new FlatCheckBox();
	private FlatCheckBox partDataCheck = new FlatCheckBox();
	private FlatCheckBox colorCheck = new FlatCheckBox();
	private FlatCheckBox refGeomCheck = new FlatCheckBox();
	private FlatCheckBox sectionViewCheck = new FlatCheckBox();
	private FlatPanel assemblyGroupPanel = new FlatPanel();
	private FlatGroupBox assemblyGroupBox = new FlatGroupBox();
	private FlatCheckBox partSubAssmConfigCheck = new FlatCheckBox();
	private FlatCheckBox partSubAssmSuppressionCheck = new FlatCheckBox();
	private FlatCheckBox partSubAssmHidingCheck = new FlatCheckBox();
	/// <summary>
	/// Declared as FlatCheckBox but built as MultiLineCheckBox so its longer label can wrap;
	/// initForm gives it a 36-pixel height, double the 18 used by the other check boxes.
	/// </summary>
	private FlatCheckBox constraintSuppressionCheck = new MultiLineCheckBox();
	/// <summary>
	/// The Active check sits directly on the page below the locks group, not inside it.
	/// </summary>
	private FlatCheckBox activeCheck = new FlatCheckBox();
	/**
	 * Creates the page for a NEW Assembly Configuration.
	 *
	 * @see DesignEditor
	 */
	public DesignAssemblyConfigurationPage(DesignEditor owner) : this(owner, null)
	{
	}

	/// <summary>
	/// A non-null targetConfiguration means editing that configuration, and null means creating
	/// one. The mode is recorded only through copyFromOffset, which must be settled before initForm
	/// because initForm computes sizes, positions and the control list from it.
	/// </summary>
	public DesignAssemblyConfigurationPage(DesignEditor owner, IDesignAssemblyConfiguration targetConfiguration) : base()
	{
		// allow this page to be displayed at run-time
		setLocalizationMode(2);

		if (targetConfiguration != null)
		{
			// A zero offset removes the 25-pixel Copy From row and makes initForm and
			// initResources skip the combo entirely.
			copyFromOffset = 0;
			setHelpID("Edit_Assembly_Configuration");
		}
		else
		{
			setHelpID("New_Assembly_Configuration");
		}

		// owner must be stored before initMediator, which reaches the mediator through
		// owner.getContext().
		this.owner = owner;

		// initialize the UI design widgets
		initForm();						// from UIDeveloper
		initUIScheme();					// Appearance-change support
		// initMediator must run before initResources, which reads the existing configurations and
		// the name from the mediator. initForm only wires handlers that use the mediator later, so
		// it can run first.
		initMediator(targetConfiguration);		// Create mediator and promote editable Active/Display configuration
		initResources();				// values and labels change by locale

		// set the form layout for edit or new based on parameter
		setLayout ((copyFromOffset == 0) ? LAYOUT_EDIT_CONFIGURATION : LAYOUT_NEW_CONFIGURATION);
	}

	/**
	 * Create a mediator and send targeted configuration to it
	 */
	private void initMediator (IDesignAssemblyConfiguration targetConfiguration)
	{
		// The mediator is fetched from the editor's context rather than constructed here; the
		// helper is built around it, and every handler on this page writes to this same instance.
		mediator = owner.getContext().getDesignAssemblyConfigurationMediator();
		helper = new ConfigurationPageHelper (this, mediator);

		// Passing null is the new-configuration path; getName may then come back null or empty,
		// which initResources replaces with an indexed default.
		mediator.setAssemblyConfiguration (targetConfiguration);
	}

	/**
	 * Displays this page in a dialog.
	 */
	public override void showPage()
	{
		// The dialog must exist before updatePageHelper runs, because that method's inactive
		// branch cancels through getDialog().
		PageHelper.showPageInDialog (owner, this, helper, 3);

		/* Force this to call getDialog() */
		helper.updatePageHelper (null);
	}

	private void initUIScheme()
	{
	}

	/**
	 * Initializes values from properties file with locale, puts them into
	 * the necessary control display properties
	 */
	private void initResources()
	{
		/* Populate the Copy From combo box if we need to */
		if (copyFromOffset > 0)
		{
			// Each existing configuration is wrapped in a ComboBoxHelper that pairs its name with
			// the object itself, which onCopyFromChanged later casts back out.
			com.fenvovio.jgl.Sequence existingConfigurations = mediator.getExistingConfigurations();
			int selectedIndex = 0, i = 0;

			for (com.fenvovio.jgl.ForwardIterator items = existingConfigurations.start(); items.hasMoreElements(); items.advance())
			{
				IDesignAssemblyConfiguration config = (IDesignAssemblyConfiguration) items.get();

				ComboBoxHelper comboItem = new ComboBoxHelper (config.getName(), config);

				// The active configuration becomes the default Copy From choice. With none active,
				// index 0 stays selected; with several active, the last one seen wins, so actives
				// at positions 1 and 3 give index 3.
				if (config.isActive())
				{
					selectedIndex = i;

				}

				copyFromCombo.addItem (comboItem);

				i++;
			}

			// The change handler was already attached in initForm. If this selection raises a
			// change notification, onCopyFromChanged passes the chosen configuration to
			// mediator.setLocks.
			copyFromCombo.setSelectedIndex (selectedIndex);
		}

		// If the Configuration Name is blank, set it to the next indexed name
		string configName = mediator.getName();
		// Blank means null or empty. The localized base string goes to getIndexedName, and the
		// result is stored only in the mediator; the edit box shows it once populate runs.
		if ((configName == null) || (configName == ""))
		{
			mediator.setName (mediator.getIndexedName (LString.getLocalizedString ("RENVONIX_CONFIG")));
		}
	}

	/// <summary>
	/// Copies every flag and the name from the mediator into the controls. Only
	/// ConfigurationPageHelper.updatePageHelper calls it, so mediator changes appear on screen when
	/// that helper is updated.
	/// </summary>
	private void populate()
	{
        // Populate lock checkboxes.
        this.lockButton.setChecked(this.mediator.isLocked());
        // Lock All and Unlock All are push-style with auto-check off, so their pressed look comes
        // only from isLocked and isUnlocked here, never from the click itself.
        this.unlockButton.setChecked(this.mediator.isUnlocked());
        // Populate general checkboxes.
        this.parameterCheck.setChecked(this.mediator.getParameterLock());
        this.partDataCheck.setChecked(this.mediator.getPartDataLock());
        this.colorCheck.setChecked(this.mediator.getColorLock());
        this.refGeomCheck.setChecked(this.mediator.getRefGeomLock());
        this.sectionViewCheck.setChecked(this.mediator.getSectionViewLock());
		
		// Populate active checkboxes.
        this.activeCheck.setChecked(this.mediator.getActive());

		// Populate assembly checkboxes.
        this.partSubAssmConfigCheck.setChecked(this.mediator.getInclusionConfigurationLock());
        this.partSubAssmSuppressionCheck.setChecked(this.mediator.getInclusionSuppressionLock());
        this.partSubAssmHidingCheck.setChecked(this.mediator.getInclusionHidingLock());
        this.constraintSuppressionCheck.setChecked(this.mediator.getConstraintSuppressionLock());

        // Populate name text
        this.nameEdit.setText (mediator.getName());
    }

	// Lock indicator Events.
	private void onClickForParameter(object source, Event e) {
		// Each click handler copies its box's new checked state one-to-one into the matching
		// mediator flag.
		this.mediator.setParameterLock(this.parameterCheck.getChecked());
	}

	private void onClickForPartData(object source, Event e) {
		this.mediator.setPartDataLock(this.partDataCheck.getChecked());
	}

	private void onClickForColor(object source, Event e) {
		this.mediator.setColorLock(this.colorCheck.getChecked());
	}

	private void onClickForRefGeom(object source, Event e) {
		this.mediator.setRefGeomLock(this.refGeomCheck.getChecked());
	}

	private void onClickForSectionView(object source, Event e) {
		this.mediator.setSectionViewLock(this.sectionViewCheck.getChecked());
	}

	private void onClickForPSAConfig(object source, Event e) {
		this.mediator.setInclusionConfigurationLock(this.partSubAssmConfigCheck.getChecked());
	}

	private void onClickForPSASuppression(object source, Event e) {
		this.mediator.setInclusionSuppressionLock(this.partSubAssmSuppressionCheck.getChecked());
	}

	private void onClickForPSAHiding(object source, Event e) {
		this.mediator.setInclusionHidingLock(this.partSubAssmHidingCheck.getChecked());
	}

	private void onClickForConstraintSuppression(object source, Event e) {
		this.mediator.setConstraintSuppressionLock(this.constraintSuppressionCheck.getChecked());
	}

	private void onClickForActive(object source, Event e) {
		this.mediator.setActive(this.activeCheck.getChecked());
	}

	private void onNameTextChanged(object source, Event @event)
	{
		// Runs on every text change, so the mediator's name follows each keystroke; if populate's
		// setText raises this event, it writes back the value just read.
		mediator.setName (nameEdit.getText());
	}

	/**
	 * Call mediator with new selection
	 *
	 * @param source the notifyer
	 * @param event not used
	 */
	private void onCopyFromChanged (object source, Event @event)
	{
		// Configuration choice changed, pass to mediator
		int index = copyFromCombo.getSelectedIndex();
		// The only items ever added are the ComboBoxHelper instances from initResources, so the
		// cast holds; the wrapped value is the configuration whose locks are passed to the
		// mediator.
		ComboBoxHelper item = (ComboBoxHelper) copyFromCombo.getItem (index);
		IDesignAssemblyConfiguration config = (IDesignAssemblyConfiguration) item.getValue();

		mediator.setLocks (config);
	}

	private void onClickLock(object source, Event @event )
	{
		// Only the mediator changes here; the check boxes are not touched and show the new state
		// when populate next runs.
		mediator.lockAll();
	}

	private void onClickUnlock(object source, Event @event )
	{
		// Mirror of onClickLock: clears all locks in the mediator and leaves the controls for
		// populate to refresh.
		mediator.unlockAll();
	}

	/*=========================================================================
	 *  WFC Form Designer (v.11) generated methods are below this comment block.
	 *=========================================================================
	 */

	/**
	 * NOTE: The following code is required by the WFC Form Designer.
	 * It can be modified using the Form Designer.
	 * Do not modify it using the code editor.
	 */
	private void initForm()
	{
		// Height grows by copyFromOffset: 250x376 for a new configuration, 250x351 when editing.
		this.setSize(new Point(250, 351 + copyFromOffset));
		// The title follows the mode, because a positive offset means no target configuration was
		// given.
		if (copyFromOffset > 0)
			this.setText(LString.getLocalizedString("RENVONIX_NEW_CONFIGURATION"));
		else
			this.setText(LString.getLocalizedString("RENVONIX_CONFIGURATION"));
		nameLabel.setControlID("nameLabel");
		nameLabel.setLocation(2, 2);
		nameLabel.setSize (70, 20);
		nameLabel.setTabStop(false);
		nameLabel.setText(LString.getLocalizedString("RENVONIX_CONFIG_NAME"));
		nameLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
		nameEdit.setControlID("nameEdit");
		nameEdit.setLocation(74, 2);
		nameEdit.setSize (175, 20);
		nameEdit.setTabIndex(0);
		nameEdit.setCaptionLabel (nameLabel);
		// Handlers are bound by method name as a string, so renaming a handler method must be
		// matched in its EventHandler here.
		nameEdit.addOnTextChanged (new EventHandler (this, "onNameTextChanged"));

		copyFromLabel.setControlID("copyFromLabel");
		copyFromLabel.setLocation(2, 26);
		copyFromLabel.setSize (70, 20);
		copyFromLabel.setTabStop(false);
		copyFromLabel.setText(LString.getLocalizedString("RENVONIX_CONFIG_COPY_FROM"));
		copyFromLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());

		copyFromCombo.setControlID("copyFromCombo");
		copyFromCombo.setLocation(new Point(74, 26));
		copyFromCombo.setSize(new Point(175, 20));
		copyFromCombo.setTabIndex(6);
		// Drop-down-list style lets the user only pick listed configurations, never type a free
		// value.
		copyFromCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
		copyFromCombo.setCaptionLabel (copyFromLabel);
		copyFromCombo.addOnSelectedIndexChanged (new EventHandler (this, "onCopyFromChanged"));

		locksGroupBox.setControlID("locksGroupBox");
		// The locks group starts at y = 25 + offset: 50, below the Copy From row, for a new
		// configuration, and 25, right under the name row, when editing.
		locksGroupBox.setLocation(new Point(0, 25 + copyFromOffset));
		locksGroupBox.setSize(new Point(250, 300));
		locksGroupBox.setTabIndex(2);
		locksGroupBox.setTabStop(false);
		locksGroupBox.setText(LString.getLocalizedString("RENVONIX_LOCKS"));
		lockButton.setControlID("lockButton");
		// Positions inside locksGroupBox are relative to it; the two buttons sit side by side at x
		// 9 and 128, each 112 wide.
		lockButton.setLocation(new Point(9, 16));
		lockButton.setSize(new Point(112, 30));
		lockButton.setTabIndex(7);
		lockButton.addOnClick(new EventHandler(this, "onClickLock"));
		lockButton.setText(LString.getLocalizedString("RENVONIX_LOCK_ALL"));
		lockButton.setAppearance(Appearance.BUTTON);
		// With auto-check off, a click does not toggle the button; only populate sets its checked
		// look.
		lockButton.setAutoCheck(false);
		unlockButton.setControlID("unlockButton");
		unlockButton.setLocation(new Point(128, 16));
		unlockButton.setSize(new Point(112, 30));
		unlockButton.setTabIndex(7);
		unlockButton.addOnClick(new EventHandler(this, "onClickUnlock"));
		unlockButton.setText(LString.getLocalizedString("RENVONIX_UNLOCK_ALL"));
		unlockButton.setAppearance(Appearance.BUTTON);
		unlockButton.setAutoCheck(false);
		generalGroupPanel.setControlID("generalGroupPanel");
		// Panel coordinates are relative to locksGroupBox: the general panel spans y 55 to 175 and
		// the assembly panel starts at 180, leaving a 5-pixel gap.
		generalGroupPanel.setLocation(new Point(10, 55));
		generalGroupPanel.setSize(new Point(230, 120));
		generalGroupPanel.setTabIndex(2);
		generalGroupPanel.setTabStop(false);
		generalGroupBox.setControlID("generalGroupBox");
		generalGroupBox.setLocation(new Point(0, 0));
		generalGroupBox.setSize(new Point(230, 120));
		generalGroupBox.setTabIndex(2);
		generalGroupBox.setTabStop(false);
		generalGroupBox.setText(LString.getLocalizedString("RENVONIX_GENERAL"));
		parameterCheck.setControlID("parameterCheck");
		// Check boxes step down 20 pixels from y = 15 inside their group box (15, 35, 55, 75, 95),
		// so the last one ends at 113, within the 120-pixel box.
		parameterCheck.setLocation(new Point(8, 15));
		parameterCheck.setSize(new Point(208, 18));
		parameterCheck.setTabIndex(4);
		parameterCheck.setText(LString.getLocalizedString("RENVONIX_PARAMETER_VALUES"));
		parameterCheck.setChecked(false);
		parameterCheck.setThreeState(false);
		parameterCheck.setCheckState(CheckState.UNCHECKED);
		parameterCheck.addOnClick(new EventHandler(this, "onClickForParameter"));
		partDataCheck.setControlID("partDataCheck");
		partDataCheck.setLocation(new Point(8, 35));
		partDataCheck.setSize(new Point(208, 18));
		partDataCheck.setTabIndex(4);
		partDataCheck.setText(LString.getLocalizedString("RENVONIX_PART_DATA_GEN"));
		partDataCheck.setChecked(false);
		partDataCheck.setThreeState(false);
		partDataCheck.setCheckState(CheckState.UNCHECKED);
		partDataCheck.addOnClick(new EventHandler(this, "onClickForPartData"));
		colorCheck.setControlID("colorCheck");
		colorCheck.setLocation(new Point(8, 55));
		colorCheck.setSize(new Point(208, 18));
		colorCheck.setTabIndex(4);
		colorCheck.setText(LString.getLocalizedString("RENVONIX_COLOR_PROPERTIES"));
		colorCheck.setChecked(false);
		colorCheck.setThreeState(false);
		colorCheck.setCheckState(CheckState.UNCHECKED);
		colorCheck.addOnClick(new EventHandler(this, "onClickForColor"));

		refGeomCheck.setControlID("refGeomCheck");
		refGeomCheck.setLocation(new Point(8, 75));
		refGeomCheck.setSize(new Point(208, 18));
		refGeomCheck.setTabIndex(4);
		refGeomCheck.setText(LString.getLocalizedString("RENVONIX_REF_GEOM_HIDING"));
		refGeomCheck.setChecked(false);
		refGeomCheck.setThreeState(false);
		refGeomCheck.setCheckState(CheckState.UNCHECKED);
		refGeomCheck.addOnClick(new EventHandler(this, "onClickForRefGeom"));

		sectionViewCheck.setControlID("sectionViewCheck");
		sectionViewCheck.setLocation(new Point(8, 95));
		sectionViewCheck.setSize(new Point(208, 18));
		sectionViewCheck.setTabIndex(4);
		sectionViewCheck.setText(LString.getLocalizedString("RENVONIX_ACTIVE_SECTION_VIEW"));
		sectionViewCheck.setChecked(false);
		sectionViewCheck.setThreeState(false);
		sectionViewCheck.setCheckState(CheckState.UNCHECKED);
		sectionViewCheck.addOnClick(new EventHandler(this, "onClickForSectionView"));

		assemblyGroupPanel.setControlID("assemblyGroupPanel");
		assemblyGroupPanel.setLocation(new Point(10, 180));
		assemblyGroupPanel.setSize(new Point(230, 110));
		assemblyGroupPanel.setTabIndex(2);
		assemblyGroupPanel.setTabStop(false);
		assemblyGroupPanel.setText(LString.getLocalizedString("RENVONIX_ASSEMBLY"));
		assemblyGroupBox.setControlID("assemblyGroupBox");
		assemblyGroupBox.setLocation(new Point(0, 0));
		assemblyGroupBox.setSize(new Point(230, 110));
		assemblyGroupBox.setTabIndex(2);
		assemblyGroupBox.setTabStop(false);
		assemblyGroupBox.setText(LString.getLocalizedString("RENVONIX_ASSEMBLY"));
		partSubAssmConfigCheck.setControlID("partSubAssmConfigCheck");
		partSubAssmConfigCheck.setLocation(new Point(8, 15));
		partSubAssmConfigCheck.setSize(new Point(208, 18));
		partSubAssmConfigCheck.setTabIndex(4);
		partSubAssmConfigCheck.setText(LString.getLocalizedString("RENVONIX_PART_SUBASSEMBLY_CONFIG"));
		partSubAssmConfigCheck.setChecked(false);
		partSubAssmConfigCheck.setThreeState(false);
		partSubAssmConfigCheck.setCheckState(CheckState.UNCHECKED);
		partSubAssmConfigCheck.addOnClick(new EventHandler(this, "onClickForPSAConfig"));

		partSubAssmSuppressionCheck.setControlID("partSubAssmSuppressionCheck");
		partSubAssmSuppressionCheck.setLocation(new Point(8, 35));
		partSubAssmSuppressionCheck.setSize(new Point(208, 18));
		partSubAssmSuppressionCheck.setTabIndex(4);
		partSubAssmSuppressionCheck.setText(LString.getLocalizedString("RENVONIX_PART_SUBASSEMBLY_SUPPRESSION"));
		partSubAssmSuppressionCheck.setChecked(false);
		partSubAssmSuppressionCheck.setThreeState(false);
		partSubAssmSuppressionCheck.setCheckState(CheckState.UNCHECKED);
		partSubAssmSuppressionCheck.addOnClick(new EventHandler(this, "onClickForPSASuppression"));

		partSubAssmHidingCheck.setControlID("partSubAssmHidingCheck");
		partSubAssmHidingCheck.setLocation(new Point(8, 55));
		partSubAssmHidingCheck.setSize(new Point(208, 18));
		partSubAssmHidingCheck.setTabIndex(4);
		partSubAssmHidingCheck.setText(LString.getLocalizedString("RENVONIX_PART_SUBASSEMBLY_HIDING"));
		partSubAssmHidingCheck.setChecked(false);
		partSubAssmHidingCheck.setThreeState(false);
		partSubAssmHidingCheck.setCheckState(CheckState.UNCHECKED);
		partSubAssmHidingCheck.addOnClick(new EventHandler(this, "onClickForPSAHiding"));

		constraintSuppressionCheck.setControlID("constraintSuppressionCheck");
		// Placed at 72 instead of 75 and made 36 pixels tall, so two wrapped lines end at 108,
		// inside the 110-pixel assembly box.
		constraintSuppressionCheck.setLocation(new Point(8, 72));
		constraintSuppressionCheck.setSize(new Point(218, 36));
		constraintSuppressionCheck.setTabIndex(4);
		constraintSuppressionCheck.setText(LString.getLocalizedString("RENVONIX_CONSTRAINT_SUPPRESSION"));
		constraintSuppressionCheck.setChecked(false);
		constraintSuppressionCheck.setThreeState(false);
		constraintSuppressionCheck.setCheckState(CheckState.UNCHECKED);
		constraintSuppressionCheck.addOnClick(new EventHandler(this, "onClickForConstraintSuppression"));

		activeCheck.setControlID("activeCheck");
		// The Active check ends exactly at the page's bottom edge: 333 + 18 = 351, with the same
		// offset added as to the page height.
		activeCheck.setLocation(new Point(8, 333 + copyFromOffset));
		activeCheck.setSize(new Point(208, 18));
		activeCheck.setTabIndex(4);
		activeCheck.setText(LString.getLocalizedString("RENVONIX_ACTIVE"));
		activeCheck.setChecked(false);
		activeCheck.setThreeState(false);
		activeCheck.setCheckState(CheckState.UNCHECKED);
		activeCheck.addOnClick(new EventHandler(this, "onClickForActive"));

		// The nesting is built bottom-up: check boxes into group boxes, group boxes into panels,
		// then the panels and buttons into locksGroupBox, which goes onto the page.
		generalGroupBox.setNewControls(new Control[] {
		               parameterCheck,

		               partDataCheck,

		               colorCheck,

		               refGeomCheck,

		               sectionViewCheck});
		assemblyGroupBox.setNewControls(new Control[] {
		                partSubAssmConfigCheck,

		                partSubAssmSuppressionCheck,

		                partSubAssmHidingCheck,

		                constraintSuppressionCheck});
		generalGroupPanel.setNewControls(new Control[] {
		                 generalGroupBox});
		assemblyGroupPanel.setNewControls(new Control[] {
		                  assemblyGroupBox});
		locksGroupBox.setNewControls(new Control[] {
		             lockButton,

		             unlockButton,

		             generalGroupPanel,

		             assemblyGroupPanel});

		// In edit mode the copy-from label and combo are still configured above but never added to
		// the page, so they are never shown.
		if (copyFromOffset > 0)
		{
			setNewControls(new Control[] {
			       nameLabel,

			       nameEdit,

			       copyFromLabel,

			       copyFromCombo,

			       locksGroupBox,

			       activeCheck});
		}
		else
		{
			setNewControls(new Control[] {
			       nameLabel,

			       nameEdit,

			       locksGroupBox,

			       activeCheck});
		}
	}

	/**
	 * Check box whose text may wrap over several lines.
	 */
	private class MultiLineCheckBox : FlatCheckBox
	{
		/// <summary>
		/// Starts from the base class's create parameters and ORs in one extra style bit, leaving
		/// the other bits as they were.
		/// </summary>
		public override CreateParams getCreateParams()
		{
			CreateParams cp = base.getCreateParams();
			cp.style |= 0x2000;
			return cp;
		}
	}

	/**
	 * Page helper that refreshes the page from the mediator and commits
	 * the mediator when the dialog is confirmed.
	 */
	private class ConfigurationPageHelper : PageHelper
	{
		/// <summary>
		/// A back-reference used to reach the page's private mediator and its populate method,
		/// which the nested class may access.
		/// </summary>
		private DesignAssemblyConfigurationPage page;

		public ConfigurationPageHelper(DesignAssemblyConfigurationPage page, Mediator mediator) : base(page, mediator)
		{
			this.page = page;
		}

		public override void updatePageHelper(object argument)
		{
			// An inactive mediator cancels the dialog instead of refreshing it. Otherwise the
			// controls are refreshed first and checkDialogOk then runs against the new values.
			if (!page.mediator.isActive())
			{
				processCancel(getDialog());
			}
			else
			{
				page.populate();
				checkDialogOk();
			}
		}

		public override bool processOk(StandardDialog dialog)
		{
			// The cursor is saved before commit and restored in finally, so it comes back even
			// when commit throws. The exception still propagates, and true is returned only after
			// a commit that succeeds.
			Cursor cursor = dialog.getCursor();
			try
			{
				page.mediator.commit();
			}
			finally
			{
				dialog.setCursor(cursor);
			}
			return true;
		}
	}
}
}
