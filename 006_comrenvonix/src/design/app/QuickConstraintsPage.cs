/*
 * Drives a small floating palette through which the user picks and tunes an assembly constraint
 * held by an edit-mating mediator. The constructor takes the scene listener and the mediator from
 * the owning editor and builds the controls. updatePage is the main entry point: while the
 * mediator is active and reports feasible constraints, the page wakes up, creating its
 * FloatingDialog the first time it is needed. It then lays out the feasible constraint-type
 * buttons and syncs the angle and offset fields with the mediator's type; otherwise the page
 * sleeps. Button and check handlers push type choices, flips, reversals, commit and cancel back to
 * the mediator. persistPage selects fixed states (docked, stays visible while asleep) or dynamic
 * states (placed at given coordinates, hidden while asleep).
 */
namespace com.renvonix.design.app
{
	/// <summary>
	/// Quick Constraints page
	/// </summary>
	/// <exclude/>
	public partial class QuickConstraintsPage : com.renvonix.ui.StandardPage {

/*  ---------------------  Page states  ----------------------------------  */
	public const int PAGE_STATE_NOT_LAUNCHED = 0;
	/// <summary>
	/// State values stored in currentPageState; the FIXED pair is used when persistPage is true and
	/// the DYNAMIC pair otherwise, and 0 is the value before switchPageState has applied any state.
	/// </summary>
	public const int PAGE_STATE_AWAKE_FIXED = 1;
	public const int PAGE_STATE_AWAKE_DYNAMIC = 2;
	public const int PAGE_STATE_ASLEEP_FIXED = 3;
	public const int PAGE_STATE_ASLEEP_DYNAMIC = 4;

/*  ---------------------  Members section  ------------------------------  */
	private bool insideChange;
	/// <summary>
	/// Holds the constraint being edited: its type, feasibility, flip and reverse flags, and commit
	/// or cancel; taken from the owner's context in the constructor.
	/// </summary>
	private com.renvonix.design.client.EditMatingMediator mediator;
	private DesignEditor owner;
	/// <summary>
	/// Taken from the active scene viewer at construction; initPage sets an action-text override on
	/// it and dispose clears it, both guarded against null.
	/// </summary>
	private com.renvonix.ui.directX.GeometryListener listener;
	/// <summary>
	/// Both decorators stay null until initMediator runs, so code that uses them must run after the
	/// mediator has been active at least once.
	/// </summary>
	private com.renvonix.engineering.ui.EquationDecorator angleDecorator;
	private com.renvonix.engineering.ui.EquationDecorator offsetDecorator;
	/// <summary>
	/// Null until switchPageState first launches the page; created at most once, because launched
	/// is never cleared.
	/// </summary>
	private com.renvonix.ui.FloatingDialog dialog;
	/// <summary>
	/// Starts true so the first wakeup actually switches state and positions the dialog.
	/// </summary>
	private bool isAsleep = true;
	private bool flipped = false;

	/// <summary>
	/// Set by the dialog's closing handler and reported by isPageClosed.
	/// </summary>
	private bool pageClosed = false;
	private bool launched = false;
	/// <summary>
	/// Makes initMediator run once, either from initPage or from the first updatePage that finds
	/// the mediator active.
	/// </summary>
	private bool mediatorInitialized = false;

	/// <summary>
	/// Defines the mimimum page width
	/// </summary>
	public const int MINIMUM_PAGE_WIDTH = 260;

	/// <summary>
	/// Last offsets passed to updatePage(int, int), reused by the parameterless overload; they are
	/// added to the anchor point computed in switchPageState.
	/// </summary>
	private int currentX = 0;
	private int currentY = 0;
	/// <summary>
	/// Last state applied by switchPageState; an unrecognised state leaves it unchanged.
	/// </summary>
	private int currentPageState = 0;

	/// <summary>
	/// Interval given to flashTimer, and the counter limit checked in onFlashTimer.
	/// </summary>
	private const int FLASH_INTERVAL = 40;
	private const int FLASH_COUNT = 10;

	/// <summary>
	/// Its tick handler and interval are attached when the dialog is first launched in
	/// switchPageState.
	/// </summary>
	private readonly com.ms.wfc.app.Timer flashTimer = new com.ms.wfc.app.Timer();
	private int flashCount;

	/// <summary>
	/// Chosen at construction and changeable through setPersistPage; the new value only affects
	/// later state switches.
	/// </summary>
	private bool persistPage;

	public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	/// <summary>
	/// The controls are created with the page, then configured and registered in initForm.
	/// </summary>
	private com.renvonix.engineering.ui.DistanceEdit offsetEdit = new com.renvonix.engineering.ui.DistanceEdit();
	private com.renvonix.ui.FlatLabel offsetLabel = new com.renvonix.ui.FlatLabel();
	private com.renvonix.ui.FlatLabel angleLabel = new com.renvonix.ui.FlatLabel();
	private com.renvonix.engineering.ui.AngleEdit angleEdit = new com.renvonix.engineering.ui.AngleEdit();
	private com.renvonix.ui.FlatCheckBox reverseCheck = new com.renvonix.ui.FlatCheckBox();
	private com.renvonix.ui.FlatLabel hintLabel = new com.renvonix.ui.FlatLabel();
	private com.renvonix.ui.CheckBoxButton angleButton = new com.renvonix.ui.CheckBoxButton();
	private com.renvonix.ui.CheckBoxButton alignButton = new com.renvonix.ui.CheckBoxButton();
	private com.renvonix.ui.CheckBoxButton mateButton = new com.renvonix.ui.CheckBoxButton();
	private com.renvonix.ui.CheckBoxButton orientButton = new com.renvonix.ui.CheckBoxButton();
	private com.renvonix.ui.CheckBoxButton tangentButton = new com.renvonix.ui.CheckBoxButton();
	private com.renvonix.ui.ImageButton flipButton = new com.renvonix.ui.ImageButton();
	private com.renvonix.ui.ImageButton okButton = new com.renvonix.ui.ImageButton();
	private com.renvonix.ui.ImageButton cancelButton = new com.renvonix.ui.ImageButton();

/*  ---------------------  Constructors section  -------------------------  */
	/// <summary>
	/// Page constructor
	/// </summary>
	public QuickConstraintsPage(DesignEditor owner,
			bool persistPage) {
		this.setLocalizationMode(2);
		this.owner = owner;
		// The listener and mediator are fetched before initPage because initPage reads both.
		this.listener = owner.getActiveSceneViewer().getCurrentListener();
		this.mediator = owner.getContext().getEditMatingMediator();
		this.persistPage = persistPage;
		initPage();
	}

	/// <summary>
	/// Removes the action-text override that initPage installed, before the base class disposes the
	/// page.
	/// </summary>
	public override void dispose() {
		if (listener != null) {
			listener.setActionTextResourceIDOverride(null);
		}
		base.dispose();
	}

	/// <summary>
	/// Initialize window contents
	/// </summary>
	public virtual void initPage() {
		var context = owner.getContext();
		// Both measurement edits get the editor context before initForm configures them.
		angleEdit.setContext(context);
		offsetEdit.setContext(context);
		
		initForm();
		setLayout(0);
		// If the mediator is already active, the decorators are built now; otherwise the first
		// active updatePage builds them.
		if (mediator.isActive()) {
			initMediator();
		}

		// Runs after initForm so the image lists go onto buttons that are already set up.
		initResources();
		
		setHelpID("Assembly_Constraints");

		if (listener != null) {
			listener.setActionTextResourceIDOverride(
				"ACTION_MateDesignsListener");
		}
	}

	// Page methods section

	private void onFlashTimer(object sender,
			com.ms.wfc.core.Event @event) {
		// Each call flashes first and then counts: flashWindow resets the count to 0 and calls
		// this once at once, and the check disables the timer on the call that sees 10. That gives
		// 11 flashes in all.
		com.ms.win32.User32.FlashWindow(dialog.getHandle(), true);
		if (flashCount++ >= QuickConstraintsPage.FLASH_COUNT) {
			flashTimer.setEnabled(false);
		}
	}

	/// <summary>
	/// Flash window method
	/// </summary>
	public virtual void flashWindow() {
		// Flashing needs a created dialog handle and is skipped while the dialog is already the
		// foreground window; the direct call gives the first flash without waiting one interval.
		if ((dialog.getHandleCreated()) &&
				(dialog.getHandle() != com.ms.win32.User32.GetForegroundWindow())) {
			flashCount = 0;
			flashTimer.setEnabled(true);
			onFlashTimer(null, null);
		}
	}

	/// <summary>
	/// Close page
	/// </summary>
	public virtual void closePage() {
		// Does nothing before the dialog has been launched.
		if (pageLaunched() && dialog != null) {
			dialog.close();
		}
	}

	/// <summary>
	///  Handle the notification that the page has received focus.
	/// </summary>
	public override void childGotFocus(com.ms.wfc.ui.Control child) {
		base.childGotFocus(child);
	}

	public override void onCreateHandle(com.ms.wfc.core.Event @event) {
		base.onCreateHandle(@event);
	}

	/// <summary>
	/// Maps a constraint type constant to its localized display name; any other value returns null.
	/// </summary>
	public virtual string getTypeString(int type) {
		string resource = null;
		switch (type) {
			case com.renvonix.design.IRenvonixMatingsConstants.ANGLE:
				resource = com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_638");
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.MATE:
				resource = com.renvonix.executive.locale.LString.getLocalizedString("DLG_AutoAssemblyListener_333");
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.ALIGN:
				resource = com.renvonix.executive.locale.LString.getLocalizedString("DLG_AutoAssemblyListener_334");
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.ORIENT:
				resource = com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_639");
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.TANGENT:
				resource = com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_640");
				break;
		}
		return resource;
	}

	// Mediator section
	private void initMediator() {
		// The decorators wrap the angle and offset edits and start hidden; setMateType shows the
		// one that matches the current type.
		angleDecorator =
			new AngleEquationDecorator(this, owner, angleEdit);
		angleDecorator.setControlID("angleDecorator");
		angleDecorator.setVisible(false);
		offsetDecorator =
			new OffsetEquationDecorator(this, owner, offsetEdit);
		offsetDecorator.setControlID("offsetDecorator");
		offsetDecorator.setVisible(false);
		if (mediator.shouldHighlightOffset()) {
			offsetEdit.focus();
		}
		// Gives an unnamed mediator a default localized name, formatted with a single character
		// argument.
		if (mediator.getName() == null) {
			mediator.setName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_634_0",
				new java.lang.Character('\u00a7')));
		}
		mediatorInitialized = true;
	}

	/// <summary>
	/// Re-runs the update with the coordinates stored by the last positioned call.
	/// </summary>
	public virtual void updatePage() {
		updatePage(currentX, currentY);
	}

	/// <summary>
	/// Update page: Activate or sleep
	/// </summary>
	public virtual void updatePage(int currentX, int currentY) {
		// Stored so the parameterless updatePage can repeat this call.
		this.currentX = currentX;
		this.currentY = currentY;

		if (mediator.isActive()) {
			if (mediatorInitialized == false) {
				initMediator();
			}
			/// Feasiple constraints == 0 means there are no valid constraints it's not
			/// just empty yet
			if (mediator.getFeasibleConstraints() == 0) {
				goToSleep();
			} else {
				wakeup(currentX, currentY);
				// The layout runs after wakeup because, on a first launch, wakeup creates the
				// dialog that resizePage resizes.
				updateButtonGroup(0, 0);
				// Passing false selects the mediator's own type in the controls without writing it
				// back to the mediator.
				setMateType(mediator.getType(), false);
				// Both decorators are refreshed even though only one may be visible.
				angleDecorator.resetValue();
				offsetDecorator.resetValue();

			}
		} else {
			goToSleep();
		}
	}

	private void initResources() {
		// Every image button shares one localized image list, and each image index is looked up by
		// a resource key.
		var list = com.renvonix.executive.locale.LImageList.getLocalizedImageList(
			"QUICK_CONSTRAINT_ICONS");
		angleButton.setImageList(list);
		alignButton.setImageList(list);
		mateButton.setImageList(list);
		orientButton.setImageList(list);
		tangentButton.setImageList(list);

		angleButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_ANGLE"));
		alignButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_ALIGN"));
		mateButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_MATE"));
		orientButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_ALIGN"));
		tangentButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_TANGENT"));

		flipButton.setImageList(list);
		okButton.setImageList(list);
		cancelButton.setImageList(list);

		flipButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_FLIP"));
		okButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_OK"));
		cancelButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("QUICK_CONSTRAINT_CANCEL"));
	}

	private void goToSleep() {
		// Sleep states ignore coordinates, so 0, 0 is passed.
		int newState = (persistPage) ?
			PAGE_STATE_ASLEEP_FIXED : PAGE_STATE_ASLEEP_DYNAMIC;
		switchPageState(0, 0, newState);
		isAsleep = true;
	}

	private void wakeup(int currentX, int currentY) {
		// Only a transition from asleep moves the dialog; while awake, later updatePage calls with
		// new coordinates do not reposition it.
		if (isAsleep) {
			int newState = (persistPage) ?
				PAGE_STATE_AWAKE_FIXED : PAGE_STATE_AWAKE_DYNAMIC;
			switchPageState(currentX, currentY, newState);
			isAsleep = false;
		}
	}

	/// <summary>
	/// Switch page state
	/// </summary>
	private void switchPageState(int currentX, int currentY, int newState) {
		com.renvonix.ui.directX.GeometryCanvas canvas = owner.getActiveSceneViewer().getActiveCanvas();
		// The anchor is the editor's top-left shifted right by the feature viewer's width and down
		// to the viewer's top. For example, owner at (100, 50), viewer width 200 and viewer y 30
		// give (300, 80); a dynamic page with offsets (10, 20) goes to (310, 100).
		int x = owner.getLocation().x + owner.getFeatureViewer().getControl().getWidth();
		int y = owner.getLocation().y + owner.getFeatureViewer().getControl().getLocation().y;
		bool haveChangedState = true;
		// Every state except ASLEEP_DYNAMIC launches the dialog on first use, so a dynamic page
		// that starts asleep creates no dialog.
		if ((!pageLaunched()) && (newState != PAGE_STATE_ASLEEP_DYNAMIC)) {
			dialog = new com.renvonix.ui.FloatingDialog(owner, this);
			// A fixed page sits at the anchor itself and lays out its buttons now that the dialog
			// exists; a dynamic page adds the caller's offsets.
			if (persistPage) {
				setDialgLocation(x, y);
				updateButtonGroup(0, 0);
			} else {
				setDialgLocation(x + currentX, y + currentY);
			}
			dialog.addOnClosing(new com.ms.wfc.core.CancelEventHandler(
				this, "onFloatingDialogClosing"));
			// The timer is wired only here, so because of launched it gets a single handler.
			dialog.showThreadedModelessDialog();
			launched = true;
			flashTimer.setInterval(FLASH_INTERVAL);
			flashTimer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onFlashTimer"));
		}
		switch (newState) {
			// Re-enables the inputs; which type buttons show is left to updateButtonGroup.
			case (PAGE_STATE_AWAKE_FIXED) :
				angleLabel.setEnabled(true);
				angleEdit.setEnabled(true);
				offsetLabel.setEnabled(true);
				flipButton.setEnabled(true);
				reverseCheck.setEnabled(true);
				okButton.setEnabled(true);
				cancelButton.setEnabled(true);
				offsetEdit.setEnabled(true);
				flipButton.setVisible(true);
				hintLabel.setVisible(false);
				dialog.setVisible(true);
				break;
			// The fixed dialog stays on screen showing the hint, with type buttons hidden and
			// inputs disabled.
			case (PAGE_STATE_ASLEEP_FIXED) :
				dialog.setVisible(true);
				tangentButton.setVisible(false);
				mateButton.setVisible(false);
				alignButton.setVisible(false);
				orientButton.setVisible(false);
				angleButton.setVisible(false);
				flipButton.setVisible(false);
				angleLabel.setEnabled(false);
				angleEdit.setEnabled(false);
				offsetLabel.setEnabled(false);
				flipButton.setEnabled(false);
				reverseCheck.setEnabled(false);
				okButton.setEnabled(false);
				cancelButton.setEnabled(false);
				offsetEdit.setEnabled(false);
				hintLabel.setVisible(true);
				break;
			// The dynamic dialog is moved to the anchor plus offsets each time it wakes.
			case (PAGE_STATE_AWAKE_DYNAMIC) :
				setEnabled(true);
				angleLabel.setEnabled(true);
				offsetLabel.setEnabled(true);
				okButton.setEnabled(true);
				cancelButton.setEnabled(true);
				hintLabel.setVisible(false);
				flipButton.setVisible(true);
				setDialgLocation(x + currentX, y + currentY);
				dialog.setVisible(true);
				break;
			case (PAGE_STATE_ASLEEP_DYNAMIC) :
				/* Hide page */
				if (dialog != null) {
					dialog.getOwner().bringToFront();
					dialog.setVisible(false);
				}
				break;
			default :
				// Unknown states change no controls and are not recorded.
				haveChangedState = false;
				break;
		}
		if (haveChangedState) {
			currentPageState = newState;
		}
	}

	/// <summary>
	/// Test if user has launched the page
	/// </summary>
	private bool pageLaunched() {
		return launched;
	}

	private bool messageBoxYes() {
		// True only when the user answers Yes to the localized question.
		return (com.renvonix.ui.FlatMessageBox.show(
			com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_635"),
			com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_636"),
			com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION) ==
				com.ms.wfc.ui.DialogResult.YES);
	}

	/*  ------------------  Constants and methods section  
	----------------------*/
	private void onFlipButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		// Toggles the local flag and has the mediator flip the constraint.
		flipped = flipped == false;
		mediator.flip();
	}

	private void onOkButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		// The mediator commits the constraint and is then deactivated.
		mediator.commit();
		mediator.deactivate();
	}

	private void onCancelButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		// The mediator cancels the pending constraint and is then deactivated.
		mediator.cancel();
		mediator.deactivate();
	}

	private void onMateButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		// Each type button checks only itself through resetRadios and sends its type to the
		// mediator.
		resetRadios(com.renvonix.design.IRenvonixMatingsConstants.MATE);
	}

	private void onAlignButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		resetRadios(com.renvonix.design.IRenvonixMatingsConstants.ALIGN);
	}

	private void onAngleButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		resetRadios(com.renvonix.design.IRenvonixMatingsConstants.ANGLE);
	}

	private void onOrientButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		resetRadios(com.renvonix.design.IRenvonixMatingsConstants.ORIENT);
	}

	private void onTangentButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		resetRadios(com.renvonix.design.IRenvonixMatingsConstants.TANGENT);
	}

	private void onTypeButtonClicked(object source,
			com.ms.wfc.core.Event @event) {
		int type = 0;
		int subType = -1;
		// While the mediator is previewing, the change needs confirmation. The first checked
		// button in the order angle, mate, align, orient, tangent wins; tangent also sends
		// sub-type 0, and with none checked type 0 and sub-type -1 are sent.
		if ((mediator.isPreviewing() == false) || messageBoxYes()) {
			if (angleButton.getChecked()) {
				type = com.renvonix.design.IRenvonixMatingsConstants.ANGLE;
			} else if (mateButton.getChecked()) {
				type = com.renvonix.design.IRenvonixMatingsConstants.MATE;
			} else if (alignButton.getChecked()) {
				type = com.renvonix.design.IRenvonixMatingsConstants.ALIGN;
			} else if (orientButton.getChecked()) {
				type = com.renvonix.design.IRenvonixMatingsConstants.ORIENT;
			} else if (tangentButton.getChecked()) {
				type = com.renvonix.design.IRenvonixMatingsConstants.TANGENT;
				subType = 0;
			}
			mediator.setType(type, subType);
			if (mediator.shouldHighlightOffset()) {
				offsetEdit.focus();
			}
		}
		// Re-syncs the buttons with the mediator's type, so a declined prompt restores the
		// previous selection.
		resetRadios(mediator.getType());
	}

	private void onReverseCheckChanged(object source,
			com.ms.wfc.core.Event @event) {
		// While set, setAngleEdit, setOffsetEdit and setMateType leave the controls alone during
		// the forwarding below.
		insideChange = true;
		// The reversal goes to whichever measurement edit is shown, angle first; with neither
		// shown nothing is sent.
		if (angleEdit.getVisible()) {
			mediator.reverseAngle(reverseCheck.getChecked());
		} else if (offsetEdit.getVisible()) {
			mediator.reverseOffset(reverseCheck.getChecked());
		}
		insideChange = false;
	}

	public virtual void onFloatingDialogClosing(object sender,
			com.ms.wfc.core.CancelEvent @event) {
		// Records the close and restores the scene viewer's default listener; the close itself is
		// not cancelled.
		pageClosed = true;
		owner.getActiveSceneViewer().activateDefaultListener();
	}

	private void resetRadios(int type) {
		resetRadios(type, true);
	}

	/// <summary>
	/// Clears all five type buttons and checks the one matching type, so an unknown type leaves
	/// none checked; with updateMediator the type is also sent to the mediator.
	/// </summary>
	private void resetRadios(int type, bool updateMediator) {
		angleButton.setChecked(false);
		mateButton.setChecked(false);
		alignButton.setChecked(false);
		orientButton.setChecked(false);
		tangentButton.setChecked(false);
		switch (type) {
			case com.renvonix.design.IRenvonixMatingsConstants.ANGLE :
				angleButton.setChecked(true);
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.MATE :
				mateButton.setChecked(true);
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.ALIGN :
				alignButton.setChecked(true);
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.ORIENT :
				orientButton.setChecked(true);
				break;
			case com.renvonix.design.IRenvonixMatingsConstants.TANGENT :
				tangentButton.setChecked(true);
				break;
		}
		if (updateMediator) {
			mediator.setType(type);
		}
	}

	private void setAngleEdit(com.renvonix.geometry.AngleUV angle) {
		// Skipped during a reverse-check change, and a format error is reported instead of thrown.
		if (insideChange == false) {
			try {
				angleEdit.setAngle(angle);
			} catch (com.renvonix.ui.InvalidFormatException e) {
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(
					e);
			}
		}
	}

	private void setDialgLocation(int x, int y) {
		dialog.setLocation(x, y);
	}

	public virtual void setPersistPage(bool value) {
		persistPage = value;
	}

	/// <summary>
	/// Align is refused only for two planar instances whose current type is MATE.
	/// </summary>
	private bool isAlignAllowed() {
		if ((mediator.areBothInstancesPlanar() == true) &&
				(mediator.getType() == com.renvonix.design.IRenvonixMatingsConstants.MATE)) {
			return false;
		} else {
			return true;
		}
	}

	private bool isMateAllowed() {
		// Mate is refused for two linear instances, or for two planar instances whose type is not
		// MATE. For planar pairs, exactly one of align or mate shows: MATE shows mate, ALIGN shows
		// align.
		if (mediator.areBothInstancesLinear() == true) {
			return false;
		} else if ((mediator.areBothInstancesPlanar() == true) &&
				(mediator.getType() != com.renvonix.design.IRenvonixMatingsConstants.MATE)) {
			return false;
		} else {
			return true;
		}
	}

	private void updateButtonGroup(int startX, int startY) {
		// Feasibility is a bit mask tested flag by flag. Align, mate, angle and tangent are packed
		// left to right, each shown button adding its width. For example, with start 0, 32-pixel
		// buttons, and align, mate and angle feasible, they land at 0, 32 and 64, and 96 goes to
		// resizePage.
		int feasiblity = mediator.getFeasibleConstraints();
		// Position Align button
		int newButtonX = startX;
		if (((feasiblity & 
				com.renvonix.design.IRenvonixMatingsConstants.ALIGN) ==
				com.renvonix.design.IRenvonixMatingsConstants.ALIGN) && isAlignAllowed()) {
			alignButton.setLocation(newButtonX, startY);
			newButtonX = newButtonX + alignButton.getWidth();
			alignButton.setVisible(true);
			alignButton.setToolTip(mediator.getHint(
				com.renvonix.design.IRenvonixMatingsConstants.ALIGN));
		} else {
			alignButton.setVisible(false);
		}
		// Position Mate button
		if (((feasiblity & 
				com.renvonix.design.IRenvonixMatingsConstants.MATE) ==
				com.renvonix.design.IRenvonixMatingsConstants.MATE) && isMateAllowed()) {
			mateButton.setLocation(newButtonX, startY);
			newButtonX = newButtonX + mateButton.getWidth();
			mateButton.setVisible(true);
			mateButton.setToolTip(mediator.getHint(
				com.renvonix.design.IRenvonixMatingsConstants.MATE));
		} else {
			mateButton.setVisible(false);
		}

		// Position angle button
		if ((feasiblity &
				com.renvonix.design.IRenvonixMatingsConstants.ANGLE) ==
				com.renvonix.design.IRenvonixMatingsConstants.ANGLE) {
			angleButton.setLocation(newButtonX, startY);
			newButtonX = newButtonX + angleButton.getWidth();
			angleButton.setVisible(true);
			angleButton.setToolTip(mediator.getHint(
				com.renvonix.design.IRenvonixMatingsConstants.ANGLE));
		} else {
			angleButton.setVisible(false);
		}
		// Position Tangent button
		if ((feasiblity &
				com.renvonix.design.IRenvonixMatingsConstants.TANGENT) ==
				com.renvonix.design.IRenvonixMatingsConstants.TANGENT) {
			tangentButton.setLocation(newButtonX, startY);
			newButtonX = newButtonX + tangentButton.getWidth();
			tangentButton.setVisible(true);
			tangentButton.setToolTip(mediator.getHint(
				com.renvonix.design.IRenvonixMatingsConstants.TANGENT));
		} else {
			tangentButton.setVisible(false);
		}
		// The reverse check is enabled whenever the mediator offers reversal, independent of the
		// type buttons.
		reverseCheck.setEnabled(mediator.isReverseAvailable());
		resizePage(newButtonX);
	}

	private void resizePage(int matingButtonsWidth) {
		// If the type buttons plus 120 exceed the 260 minimum, flip goes 30 past them; otherwise
		// it sits at 140. For example, 96 gives flip 140, OK 180, cancel 212 and width 248, while
		// 160 gives 190, 230, 262 and 298.
		int buttonsWidth = matingButtonsWidth + 120;
		int newButtonX = 0;
		if (buttonsWidth > QuickConstraintsPage.MINIMUM_PAGE_WIDTH) {
			newButtonX = matingButtonsWidth + 30;
		} else {
			newButtonX = 140;
		}
		flipButton.setLocation(newButtonX, 2);
		newButtonX = newButtonX + 40;
		okButton.setLocation(newButtonX, 2);
		newButtonX = newButtonX + 32;
		cancelButton.setLocation(newButtonX, 2);
		newButtonX = newButtonX + 36;
		this.setWidth(newButtonX);
		// Matches the dialog's client area to the new width, so a dialog must already exist.
		dialog.setClientSize(newButtonX, getHeight());
	}

	private void setMateType(int mateType) {
		setMateType(mateType, true);
	}

	private void setMateType(int mateType, bool updateMediator) {
		// Skipped during a reverse-check change; pass updateMediator false to update only the
		// controls.
		if (insideChange == false) {
			resetRadios(mateType, updateMediator);
			// Angle controls appear only for ANGLE, and the reverse check then shows the
			// mediator's angle reversal.
			bool usesAngle = (mateType == com.renvonix.design.IRenvonixMatingsConstants.ANGLE);
			angleEdit.setVisible(usesAngle);
			angleLabel.setVisible(usesAngle);
			angleEdit.setEnabled(usesAngle);
			angleDecorator.setVisible(usesAngle);
			if (usesAngle) {
				reverseCheck.setChecked(mediator.isAngleReversed());
			}
			flipButton.setEnabled(mediator.flippable());

			// Offset controls appear for MATE, ALIGN and TANGENT when the mediator offers an
			// offset. The angle and offset cases never overlap, so the reverse check reflects one
			// flag at most.
			if (mediator.isOffsetAvailable()) {
				bool usesOffset;
				switch (mateType) {
					case com.renvonix.design.IRenvonixMatingsConstants.MATE :
					case com.renvonix.design.IRenvonixMatingsConstants.ALIGN :
					case com.renvonix.design.IRenvonixMatingsConstants.TANGENT :
						usesOffset = true;
						break;
					default:
						usesOffset = false;
						break;
				}
				offsetEdit.setVisible(usesOffset);
				offsetEdit.setEnabled(usesOffset);
				if (mediator.shouldHighlightOffset()) {
					offsetEdit.focus();
				}
				offsetLabel.setVisible(usesOffset);
				offsetDecorator.setVisible(usesOffset);
				if (usesOffset) {
					reverseCheck.setChecked(mediator.isOffsetReversed());
				}
			} else {
				offsetLabel.setVisible(false);
				offsetEdit.setVisible(false);
				offsetEdit.setEnabled(false);
				offsetDecorator.setVisible(false);
			}

		}
	}

	private void setOffsetEdit(double newOffset) {
		// Same guard and error handling as setAngleEdit, for the offset value.
		if (insideChange == false) {
			try {
				offsetEdit.setValue(newOffset);
			} catch (com.renvonix.ui.InvalidFormatException e) {
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(
					e);
			}
		}
	}

	/// <summary>
	/// Determine if page has been closed
	/// </summary>
	public virtual bool isPageClosed() {
		return pageClosed;
	}

	/// <summary>
	/// Determine if page is active or asleep
	/// </summary>
	public virtual bool isActive() {
		// True while awake, the negation of isAsleep.
		return isAsleep ^ true;
	}

	private void initForm() {
		setText(com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_HEAD"));
		// Design-time positions are provisional: updateButtonGroup moves the type buttons and
		// resizePage moves flip, OK and cancel.
		setSize(MINIMUM_PAGE_WIDTH, 60);
		setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);

		// Region Static hintLabel
		hintLabel.setControlID("hintLabel");
		hintLabel.setLocation(new com.ms.wfc.ui.Point(5, 5));
		hintLabel.setSize(new com.ms.wfc.ui.Point(140, 22));
		hintLabel.setTabStop(false);
		hintLabel.setText(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_PROMT"));
		hintLabel.setBold(true);
		hintLabel.setVisible(false);

		// Form control imageButton alignButton
		alignButton.setControlID("alignButton");
		alignButton.setLocation(new com.ms.wfc.ui.Point(15, 88));
		alignButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		alignButton.setTabIndex(1);
		alignButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onAlignButtonClicked"));

		// Form control imageButton mateButton
		mateButton.setControlID("mateButton");
		mateButton.setLocation(new com.ms.wfc.ui.Point(15, 70));
		mateButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		mateButton.setTabIndex(2);
		mateButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onMateButtonClicked"));

		// Form control imageButton angleButton
		angleButton.setControlID("angleButton");
		angleButton.setLocation(new com.ms.wfc.ui.Point(15, 124));
		angleButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		angleButton.setTabIndex(3);
		angleButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onAngleButtonClicked"));

		// Form control imageButton orientButton
		orientButton.setControlID("orientButton");
		orientButton.setLocation(new com.ms.wfc.ui.Point(15, 106));
		orientButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		orientButton.setTabIndex(4);
		orientButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onOrientButtonClicked"));

		// Form control imageButton tangentButton
		tangentButton.setControlID("tangentButton");
		tangentButton.setLocation(new com.ms.wfc.ui.Point(80, 88));
		tangentButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		tangentButton.setTabIndex(5);
		tangentButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onTangentButtonClicked"));

		// Form control imageButton flipButton
		flipButton.setControlID("flipButton");
		flipButton.setLocation(new com.ms.wfc.ui.Point(160, 2));
		flipButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		flipButton.setTabIndex(9);
		flipButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onFlipButtonClicked"));
		flipButton.setToolTip(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_FLIP"));

		// Form control imageButton okButton
		okButton.setControlID("okButton");
		okButton.setLocation(new com.ms.wfc.ui.Point(200, 2));
		okButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		okButton.setTabIndex(10);
		okButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onOkButtonClicked"));
		okButton.setToolTip(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_APPLY"));

		// Form control imageButton cancelButton
		cancelButton.setControlID("cancelButton");
		cancelButton.setLocation(new com.ms.wfc.ui.Point(232, 2));
		cancelButton.setSize(new com.ms.wfc.ui.Point(32, 32));
		cancelButton.setTabIndex(11);
		cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(
			this, "onCancelButtonClicked"));
		cancelButton.setToolTip(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_CANCEL"));

		// Static offsetBox
		offsetLabel.setControlID("offsetLabel");
		offsetLabel.setLocation(new com.ms.wfc.ui.Point(2, 38));
		offsetLabel.setSize(new com.ms.wfc.ui.Point(40, 15));
		offsetLabel.setTabStop(false);
		offsetLabel.setText(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_OFFSET"));
		offsetLabel.setTextAlign(65);
		offsetLabel.setVisible(false);

		offsetEdit.setControlID("offsetEdit");
		offsetEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
		offsetEdit.setEnabled(false);
		// The offset and angle edits, and their labels, share one spot, because setMateType shows
		// at most one pair.
		offsetEdit.setLocation(new com.ms.wfc.ui.Point(50, 36));
		offsetEdit.setSize(new com.ms.wfc.ui.Point(110, 20));
		offsetEdit.setTabIndex(6);
		offsetEdit.setSpinnerWidth(16);
		offsetEdit.setAcceptEquations(false);
		offsetEdit.setCaptionLabel(offsetLabel);

		// Region Static angleBox


		angleLabel.setControlID("angleLabel");
		angleLabel.setLocation(new com.ms.wfc.ui.Point(2, 38));
		angleLabel.setSize(new com.ms.wfc.ui.Point(40, 15));
		angleLabel.setTabStop(false);
		angleLabel.setText(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_ANGLE"));
		angleLabel.setTextAlign(65);
		angleLabel.setVisible(false);

		angleEdit.setControlID("angleEdit");
		angleEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
		angleEdit.setEnabled(false);
		angleEdit.setLocation(new com.ms.wfc.ui.Point(50, 36));
		angleEdit.setSize(new com.ms.wfc.ui.Point(110, 20));
		angleEdit.setTabIndex(7);
		angleEdit.setText("");
		angleEdit.setSpinnerWidth(16);
		angleEdit.setAcceptEquations(false);
		// The angle edit starts with no value.
		angleEdit.setAngle(null);

		// Form control checkBox reverseCheck
		reverseCheck.setControlID("reverseCheck");
		reverseCheck.setLocation(new com.ms.wfc.ui.Point(175, 36));
		reverseCheck.setSize(new com.ms.wfc.ui.Point(110, 20));
		reverseCheck.setTabIndex(8);
		reverseCheck.setText(
			com.renvonix.executive.locale.LString.getLocalizedString("QUICK_CONST_DIALOG_REVERSE"));
		reverseCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(
			this, "onReverseCheckChanged"));

		// Page link section

		com.ms.wfc.ui.Control[] controlList = {
			hintLabel,
			tangentButton,
			angleLabel, angleEdit,
			offsetLabel,
			mateButton, alignButton, orientButton, angleButton,
			flipButton, reverseCheck, okButton, cancelButton, offsetEdit
		};
		// Registers every control with the page in a single call.
		setNewControls(controlList);
	}

	// Custom classes
	public abstract class MateDesignEquationDecorator
			: com.renvonix.engineering.ui.EquationDecorator {

		private QuickConstraintsPage page;

		public MateDesignEquationDecorator(QuickConstraintsPage b,
				com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor,
				com.renvonix.engineering.ui.MeasurementEdit buddy)
					: base(editor, buddy) {
			page = b;
			// A null page is passed to getClass here.
			if (b == null) {
				com.ms.vjsharp.lang.ObjectImpl.getClass(b);
			}
		}

		public override void onButtonClick(com.ms.wfc.core.Event @event) {
			// Any registered click handler runs before the equation editor opens on the current
			// parameter.
			if (buttonClickHandler !=  null) {
				buttonClickHandler.invoke(this, @event);
			}
			var editorPage = new com.renvonix.engineering.ui.EquationEditorPage(
				getEditor());
			editorPage.setCurrentSelectedParameter(getParameter());
			editorDialogResult = editorPage.showEditorPage(true);
			com.renvonix.parametrics.IParameter selParam = (editorDialogResult == 1) ?
					editorPage.getLastSelectedParameter() : null;
			// The parameter is replaced only when the editor returns 1 and the last selected
			// parameter differs from the current one; the new value pairs that parameter's name
			// with itself.
			if ((editorDialogResult == 1) &&
					(selParam != null) &&
					(selParam.Equals(getParameter()) == false)) {
				setParameterValue(new com.fenvovio.jgl.Pair(
					selParam.getName(), selParam.getName()));
			}
			editorPage = null;

			// The decorator refreshes its value and raises a buddy value change in every case,
			// including when the editor was dismissed.
			resetValue();
			onBuddyValueChanged(null, null);
		}
	}
}
}
