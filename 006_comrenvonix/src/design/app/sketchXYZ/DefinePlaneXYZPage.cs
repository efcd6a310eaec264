
/*
 * Runs a small dialog where the user picks a plane, a U-vector source and an origin for a
 * DefinePlaneXYZMediator, with three check boxes for reversing the normal, reversing the U vector
 * and projecting the origin. show takes the mediator from the context, builds the page, shows it
 * through PageHelper, then calls updatePageHelper once to load the mediator's state into the
 * controls. User actions go one way: check-box clicks and list removals call mediator setters, and
 * the page keeps no copy of that state. Mediator state comes back through Helper.updatePageHelper,
 * which refills every control, or cancels the dialog once the mediator is inactive. When a list
 * box gets focus, the page switches the mediator's interest area and bolds the matching label.
 */
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
namespace com.renvonix.design.app.sketchXYZ
{

	/// <summary>
	/// DefinePlaneXYZPage provides an editing interface for DefinePlaneXYZMediator
	/// </summary>
	public class DefinePlaneXYZPage : StandardPage
	{
		private DefinePlaneXYZMediator mediator;
		/// <summary>
		/// Created as a Helper in initMediator; show and onCreateHandle dereference it, so they
		/// rely on the constructor having run first.
		/// </summary>
		private PageHelper helper;
		/// <summary>
		/// Supplies the adapter selector for sources that are not mating instances or sketches, and
		/// has its elevation reset when the dialog is accepted.
		/// </summary>
		private SketchXYZListener listener;
		/// <summary>
		/// Used to refresh scene vertices in initMediator and to adapt MatingInstance and
		/// IDesignSketch sources.
		/// </summary>
		private DesignEditor owner;
		public Container components = new Container();
		private FlatLabel planeLabel = new FlatLabel();
		private FlatLabel uVectorLabel = new FlatLabel();
		private FlatLabel originLabel = new FlatLabel();
		private IconListBox planeEdit = new IconListBox();
		private IconListBox uVectorEdit = new IconListBox();
		private IconListBox originEdit = new IconListBox();
		private FlatCheckBox reverseNormalCheck = new FlatCheckBox();
		private FlatCheckBox reverseUVectorCheck = new FlatCheckBox();
		private FlatCheckBox projectOriginCheck = new FlatCheckBox();

		/// <summary>
		/// Private, so pages are only built through show; owner must be assigned before
		/// initMediator runs because initMediator dereferences it immediately.
		/// </summary>
		private DefinePlaneXYZPage(DesignEditor owner, SketchXYZListener listener, DefinePlaneXYZMediator mediator)
		{
			setLocalizationMode(2);
			this.listener = listener;
			this.owner = owner;

			// Required for Win Form Designer support
			initForm();
			// Associate page resources
			initResources();

			// Associate the Form with the supplied mediator
			initMediator(mediator);

			setHelpID("Define_Coordinate_System");
			setLayout(0);
		} //DefinePlaneXYZPage

		public static void show(DesignEditor owner, SketchXYZListener listener, SketchXYZContext context)
		{
			// The page and the plugin both take the same context's mediator, so the plugin's edits
			// reach this page through it.
			DefinePlaneXYZMediator mediator = context.getDefinePlaneXYZMediator();
			DefinePlaneXYZPage form = new DefinePlaneXYZPage(owner, listener, mediator);
			PageHelper.showPageInDialog(owner, form, form.helper);
			// Loads the mediator's current plane, vector, origin and flags into the controls; if
			// the mediator is already inactive, this cancels the dialog instead.
			form.helper.updatePageHelper(null);
		} //show

		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			// Evaluates the OK state as soon as the window handle exists, before any mediator
			// update has arrived.
			helper.checkDialogOk();
		} //onCreateHandle

		public override void onDispose(Event e)
		{
			// The base disposal runs first, then the references are dropped so the disposed page
			// no longer holds the mediator, listener or editor.
			base.onDispose(e);

			// Clean up our mediator
			mediator = null;

			// Invalidate references
			listener = null;
			owner = null;
		} //onDispose

		private void initMediator(DefinePlaneXYZMediator mediatorIn)
		{
			// Make sure vertices are updated
			owner.getActiveSceneViewer().getDesignSceneBuilder().updateVertices();
			// Store Mediator
			mediator = mediatorIn;
			// The page is passed twice: once as the enclosing object whose private members Helper
			// reads, and once as the UserControl that PageHelper manages.
			helper = new Helper(this, this, mediator);
		} //initMediator

		private void initResources()
		{
			// Associate resources with form 
			planeLabel.setControlID("planeLabel");
			uVectorLabel.setControlID("uVectorLabel");
			originLabel.setControlID("originLabel");
			// All three list boxes share the same localized icon list for drawing their adapted
			// items.
			planeEdit.setControlID("planeEdit");
			planeEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			uVectorEdit.setControlID("uVectorEdit");
			uVectorEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			originEdit.setControlID("originEdit");
			originEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		} //initResources

		// Event handle to toggle normal reversal
		private void onReverseNormalClicked(object sender, Event e)
		{
			// The mediator holds the flag; this handler only copies the box's checked state into
			// it.
			mediator.setReverseNormal(reverseNormalCheck.getChecked());
		} //onReverseNormalClicked

		// Event handle to toggle U vector reversal
		private void onReverseUVectorClicked(object sender, Event e)
		{
			mediator.setReverseUVector(reverseUVectorCheck.getChecked());
		} //onReverseUVectorClicked

		// Event handle to toggle origin projection
		private void onProjectOriginClicked(object sender, Event e)
		{
			mediator.setProjectOrigin(projectOriginCheck.getChecked());
		} //onProjectOriginClicked

		private void setOrigin(object originObject)
		{
			// Clearing first and adding at most one adapter means each list box shows zero or one
			// item; a null source leaves it empty.
			originEdit.removeAll();
			if (originObject != null)
				originEdit.addItem(getAdapter(originObject));
		} //setOrigin

		private void setPlane(object planarObject)
		{
			planeEdit.removeAll();
			if (planarObject != null)
				planeEdit.addItem(getAdapter(planarObject));
		} //setPlane

		private void setReverseNormal(bool reverseNormal)
		{
			// The check-box setters are only called from Helper.updatePageHelper to mirror the
			// mediator.
			reverseNormalCheck.setChecked(reverseNormal);
		} //setReverseNormal

		private void setReverseUVector(bool reverseUVector)
		{
			reverseUVectorCheck.setChecked(reverseUVector);
		} //setReverseUVector

		private void setProjectOrigin(bool projectOrigin)
		{
			projectOriginCheck.setChecked(projectOrigin);
		} //setProjectOrigin

		private void setUVector(object axialObject)
		{
			uVectorEdit.removeAll();
			if (axialObject != null)
				uVectorEdit.addItem(getAdapter(axialObject));
		} //setUVector

		/// <summary>
		/// Handles both the remove-items and clear-all events of all three list boxes, using the
		/// sender to choose which source to reset.
		/// </summary>
		private void onRemoveObject(object sender, Event e)
		{
			// The cast holds because only the three IconListBox controls register this handler.
			IconListBox ed = (IconListBox)sender;
			// Clear all the selected objects
			mediator.removeAll();
			// For example, deleting the item in uVectorEdit calls mediator.removeAll and then
			// setUVectorSource(null), leaving the plane and origin sources unset only as far as
			// removeAll affects them.
			if (ed == originEdit)
				mediator.setOriginSource(null);
			else if (ed == uVectorEdit)
				mediator.setUVectorSource(null);
			else if (ed == planeEdit)
				mediator.setPlaneSource(null);
		} //onRemoveObject

		// Converts a 3D or sketch object into an adapter
		private IAdapter getAdapter(object source)
		{
			// Mating instances and design sketches are adapted by the editor's selector; every
			// other source goes to the listener's selector.
			if (source is MatingInstance || source is IDesignSketch)
				return owner.getAdapterSelector().forceAdapter(source);
			else
				return listener.getAdapterSelector().forceAdapter(source);
		} //getAdapter

		// Change appearance of label to indicate which pane is expecting input
		public virtual void updateLabelFocus(InterestArea focusArea)
		{
			// At most one label turns bold, the one whose area matches; a null area, as
			// childGotFocus passes, sets all three to the normal font.
			planeLabel.setFont(focusArea == DefinePlaneXYZMediator.PICK_PLANE ? BOLD_FONT : NORMAL_FONT);
			uVectorLabel.setFont(focusArea == DefinePlaneXYZMediator.PICK_AXIS ? BOLD_FONT : NORMAL_FONT);
			originLabel.setFont(focusArea == DefinePlaneXYZMediator.PICK_ORIGIN ? BOLD_FONT : NORMAL_FONT);
		} //updateLabelFocus

		// Keep track of the current interest area
		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
			InterestArea ia = mediator.getCurrentInterestArea();
			// The interest area only changes when focus enters a list box whose area is not
			// already current, so repeated focus does not reset the mediator.
			if (child == planeEdit && !(ia.Equals(DefinePlaneXYZMediator.PICK_PLANE)))
			{
				updateLabelFocus(DefinePlaneXYZMediator.PICK_PLANE);
				mediator.setCurrentInterestArea(DefinePlaneXYZMediator.PICK_PLANE);
			}
			else if (child == uVectorEdit && !(ia.Equals(DefinePlaneXYZMediator.PICK_AXIS)))
			{
				updateLabelFocus(DefinePlaneXYZMediator.PICK_AXIS);
				mediator.setCurrentInterestArea(DefinePlaneXYZMediator.PICK_AXIS);
			}
			else if (child == originEdit && !(ia.Equals(DefinePlaneXYZMediator.PICK_ORIGIN)))
			{
				updateLabelFocus(DefinePlaneXYZMediator.PICK_ORIGIN);
				mediator.setCurrentInterestArea(DefinePlaneXYZMediator.PICK_ORIGIN);
			}
			else
			{
				// Reached by any other child, such as a check box, and also by a list box whose
				// area is already current; either way all labels return to the normal font.
				updateLabelFocus(null);
			}
		} //childGotFocus

		// Required Windows Form Designer method 
		// (Do not use the code editor to modify this)
		private void initForm()
		{
			// Initialize the contained controls
			// 
			// DefinePlaneXYZPage
			// 
			setSize(new Point(300, 82));
			// The title uses the same key as the help ID set in the constructor.
			setText(LString.getLocalizedString("Define_Coordinate_System"));

			// 
			// planeLabel
			// 
			planeLabel.setLocation(new Point(8, 8));
			planeLabel.setSize(new Point(64, 16));
			// Labels take the even tab indices but are not tab stops, so tabbing visits the plane,
			// U-vector and origin lists (1, 3, 5) and then the check boxes (6 to 8).
			planeLabel.setTabIndex(0);
			planeLabel.setTabStop(false);
			planeLabel.setText(LString.getLocalizedString("RENVONIX_DEFINEPLANEXYZPAGE_PLANE"));

			// 
			// uVectorLabel
			// 
			uVectorLabel.setLocation(new Point(8, 32));
			uVectorLabel.setSize(new Point(64, 16));
			uVectorLabel.setTabIndex(2);
			uVectorLabel.setTabStop(false);
			uVectorLabel.setText(LString.getLocalizedString("RENVONIX_DEFINEPLANEXYZPAGE_UVECTOR"));

			// 
			// originLabel
			// 
			originLabel.setLocation(new Point(8, 57));
			originLabel.setSize(new Point(64, 16));
			originLabel.setTabIndex(4);
			originLabel.setTabStop(false);
			originLabel.setText(LString.getLocalizedString("RENVONIX_DEFINEPLANEXYZPAGE_ORIGIN"));

			// 
			// planeEdit
			// 
			planeEdit.setBackColor(Color.WHITE);
			planeEdit.setForeColor(Color.BLACK);
			planeEdit.setLocation(new Point(80, 8));
			planeEdit.setSize(new Point(140, 20));
			planeEdit.setTabIndex(1);
			planeEdit.setText("");
			planeEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			planeEdit.setDrawMode(DrawMode.OWNERDRAWFIXED);
			planeEdit.setSelectionMode(SelectionMode.MULTIEXTENDED);
			planeEdit.setUseTabStops(true);
			// Both removing an item and clearing the list go to onRemoveObject, so either action
			// resets the plane source in the mediator.
			planeEdit.addOnRemoveItems(new EventHandler(this.onRemoveObject));
			planeEdit.addOnClearAllItems(new EventHandler(this.onRemoveObject));

			// 
			// uVectorEdit
			// 
			uVectorEdit.setBackColor(Color.WHITE);
			uVectorEdit.setForeColor(Color.BLACK);
			uVectorEdit.setLocation(new Point(80, 32));
			uVectorEdit.setSize(new Point(140, 20));
			uVectorEdit.setTabIndex(3);
			uVectorEdit.setText("");
			uVectorEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			uVectorEdit.setDrawMode(DrawMode.OWNERDRAWFIXED);
			uVectorEdit.setSelectionMode(SelectionMode.MULTIEXTENDED);
			uVectorEdit.setUseTabStops(true);
			uVectorEdit.addOnRemoveItems(new EventHandler(this.onRemoveObject));
			uVectorEdit.addOnClearAllItems(new EventHandler(this.onRemoveObject));

			// 
			// originEdit
			// 
			originEdit.setBackColor(Color.WHITE);
			originEdit.setForeColor(Color.BLACK);
			originEdit.setLocation(new Point(80, 57));
			originEdit.setSize(new Point(140, 20));
			originEdit.setTabIndex(5);
			originEdit.setText("");
			originEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			originEdit.setDrawMode(DrawMode.OWNERDRAWFIXED);
			originEdit.setSelectionMode(SelectionMode.MULTIEXTENDED);
			originEdit.setUseTabStops(true);
			originEdit.addOnRemoveItems(new EventHandler(this.onRemoveObject));
			originEdit.addOnClearAllItems(new EventHandler(this.onRemoveObject));

			// 
			// reverseNormalCheck
			// 
			reverseNormalCheck.setControlID("reverseNormalCheck");
			reverseNormalCheck.setLocation(new Point(228, 8));
			reverseNormalCheck.setSize(new Point(72, 23));
			reverseNormalCheck.setTabIndex(6);
			// The two reverse check boxes reuse existing extrude reversal strings as their labels.
			reverseNormalCheck.setText(LString.getLocalizedString("EXTRUDE_REVERSE_1"));
			reverseNormalCheck.setChecked(false);
			reverseNormalCheck.setThreeState(false);
			reverseNormalCheck.setCheckState(CheckState.UNCHECKED);
			reverseNormalCheck.addOnClick(new EventHandler(this.onReverseNormalClicked));

			// 
			// reverseUVectorCheck
			// 
			reverseUVectorCheck.setControlID("reverseUVectorCheck");
			reverseUVectorCheck.setLocation(new Point(228, 32));
			reverseUVectorCheck.setSize(new Point(72, 23));
			reverseUVectorCheck.setTabIndex(7);
			reverseUVectorCheck.setText(LString.getLocalizedString("EXTRUDE_REVERSE_2"));
			reverseUVectorCheck.setChecked(false);
			reverseUVectorCheck.setThreeState(false);
			reverseUVectorCheck.setCheckState(CheckState.UNCHECKED);
			reverseUVectorCheck.addOnClick(new EventHandler(this.onReverseUVectorClicked));

			// 
			// projectOriginCheck
			// 
			projectOriginCheck.setControlID("projectOriginCheck");
			projectOriginCheck.setLocation(new Point(228, 56));
			projectOriginCheck.setSize(new Point(72, 23));
			projectOriginCheck.setTabIndex(8);
			projectOriginCheck.setText(LString.getLocalizedString("RENVONIX_DEFINEPLANEXYZPAGE_PROJECT"));
			projectOriginCheck.setChecked(false);
			projectOriginCheck.setThreeState(false);
			projectOriginCheck.setCheckState(CheckState.UNCHECKED);
			projectOriginCheck.addOnClick(new EventHandler(this.onProjectOriginClicked));

			// Lays controls out as three rows: a label, its list box and its check box.
			setNewControls(new Control[]{planeLabel, planeEdit, reverseNormalCheck, uVectorLabel, uVectorEdit, reverseUVectorCheck, 
				originLabel, originEdit, projectOriginCheck});
		} //initForm

		/// <summary>
		/// Inner Helper Class.
		/// Keeps the page in step with the mediator and handles completion of the dialog.
		/// </summary>
		public class Helper : PageHelper
		{
			/// <summary>
			/// Gives the helper access to the page's private mediator, listener and setters.
			/// </summary>
			private DefinePlaneXYZPage enclosing;

			public Helper(DefinePlaneXYZPage enclosing, UserControl page, Mediator mediator) : base(page, mediator)
			{
				this.enclosing = enclosing;
			}

			/// <summary>
			/// Closes the dialog once the mediator is no longer active, otherwise
			/// refreshes the controls from the mediator's state.
			/// </summary>
			public override void updatePageHelper(object argument)
			{
				// An inactive mediator means the definition was cancelled or finished elsewhere,
				// so the dialog is closed through the cancel path.
				if (!enclosing.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					// Every control is rewritten from the mediator on each update, so the page's
					// display always follows the mediator rather than the other way round.
					enclosing.updateLabelFocus(enclosing.mediator.getCurrentInterestArea());
					enclosing.setPlane(enclosing.mediator.getSelectedPlanarObject());
					enclosing.setReverseNormal(enclosing.mediator.getReverseNormal());
					enclosing.setUVector(enclosing.mediator.getSelectedAxialObject());
					enclosing.setReverseUVector(enclosing.mediator.getReverseUVector());
					enclosing.setOrigin(enclosing.mediator.getSelectedOriginObject());
					enclosing.setProjectOrigin(enclosing.mediator.getProjectOrigin());
					// Runs after the controls are refilled so the OK state reflects the new
					// selections.
					checkDialogOk();
				}
			} //updatePageHelper

			// Reset the elevation before accepting the dialog
			public override bool processOk(StandardDialog dialog)
			{
				// The listener's elevation is set to zero before the base OK handling, and the
				// base result decides whether the dialog closes.
				enclosing.listener.setElevation(0d);
				return base.processOk(dialog);
			} //processOk
		} //Helper
	} //DefinePlaneXYZPage
} //namespace com.renvonix.design.app.sketchXYZ
