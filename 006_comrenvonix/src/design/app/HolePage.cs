/*
 * Defines the wizard page for creating or editing a hole feature: a name, a base and topology
 * picker, a hole-type combo with one panel per hole shape, a depth condition, and thread settings.
 * The constructor binds every distance and angle edit to the owner's design context, builds the
 * form and update router, then takes the shared hole mediator from that context. That mediator
 * carries the page's state to the model: focus changes set its interest area, and a new hole gets
 * a blind depth condition. Creating the handle selects the hole type from the mediator's current
 * hole and checks whether OK can be enabled.
 */
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Wizard page to define a hole feature
	/// </summary>
	public partial class HolePage : StandardPage
	{

		/// <summary>
		/// Holds components owned by the page; dispose releases it after the base page has been
		/// disposed.
		/// </summary>
		public Container components = new Container();

		/// <summary>
		/// Index in depthConditionCombo for the blind condition; initDefaultSelection selects the
		/// same value 0 through its local TYPE_BLIND.
		/// </summary>
		private const int COMBO_BLIND = 0;

		/// <summary>
		/// Index in depthConditionCombo for an offset from a topology item.
		/// </summary>
		private const int COMBO_OFFSET_FROM_TOPOLOGY = 2;

		/// <summary>
		/// Index in depthConditionCombo for a hole that runs through all material.
		/// </summary>
		private const int COMBO_THROUGH_ALL = 3;

		/// <summary>
		/// Each panel is created once with the page; currentHolePage holds a reference to whichever
		/// of them is active.
		/// </summary>
		private FlatPanel counterBoredTabPage = new FlatPanel();

		private FlatPanel cDrilledDrilledTabPage = new FlatPanel();

		private FlatPanel cBoredDrilledTabPage = new FlatPanel();

		private FlatPanel counterDrilledTabPage = new FlatPanel();

		private FlatPanel counterSunkTabPage = new FlatPanel();

		private FlatPanel taperedDrilledTabPage = new FlatPanel();

		private FlatPanel cSunkDrilledTabPage = new FlatPanel();

		private FlatPanel simpleTabPage = new FlatPanel();

		private FlatPanel simpleDrilledTabPage = new FlatPanel();

		private FlatPanel taperedTabPage = new FlatPanel();

		private AngleEdit angleEdit1 = new AngleEdit();

		private FlatLabel depthConditionLabel = new FlatLabel();

		private FlatComboBox depthConditionCombo = new FlatComboBox();

		/// <summary>
		/// While true, setNameEdit leaves nameEdit's text untouched, so a name update cannot
		/// overwrite the edit while the guarded change is in progress.
		/// </summary>
		private bool insideChange = false;

		/// <summary>
		/// Assigned in initMediator from the owner's context, so initMediator has to run before
		/// anything that uses it: initDefaultSelection, childGotFocus and onCreateHandle.
		/// </summary>
		private HoleMediator mediator;

		/// <summary>
		/// Created in initMediator; showPage passes it to the dialog and onCreateHandle uses it to
		/// check whether OK can be enabled.
		/// </summary>
		private PageHelper helper;

		private DesignEditor owner;

		private FlatLabel topologyItemLabel = new FlatLabel();

		private FlatLabel offsetLabel = new FlatLabel();

		private DistanceEdit offsetEdit = new DistanceEdit();

		private AngleEdit cBoredDrilledEdit = new AngleEdit();

		private DistanceEdit cBoredDrilledDepth2Edit = new DistanceEdit();

		private DistanceEdit cBoredDrilledDiameter2Edit = new DistanceEdit();

		private DistanceEdit cBoredDrilledDiameter1Edit = new DistanceEdit();

		private DistanceEdit cDrilledDrilledDiameter1Edit = new DistanceEdit();

		private DistanceEdit cDrilledDrilledDiameter2Edit = new DistanceEdit();

		private DistanceEdit cDrilledDrilledDepth2Edit = new DistanceEdit();

		private AngleEdit cDrilledDrilled1AngleEdit = new AngleEdit();

		private DistanceEdit counterBoredDiameter1Edit = new DistanceEdit();

		private DistanceEdit counterBoredDiameter2Edit = new DistanceEdit();

		private DistanceEdit counterBoredDepth2Edit = new DistanceEdit();

		private DistanceEdit taperedDrilledMinorDiameterEdit = new DistanceEdit();

		private DistanceEdit taperedDrilledMajorDiameterEdit = new DistanceEdit();

		private AngleEdit taperedDrilledAngleEdit = new AngleEdit();

		private DistanceEdit taperedMinorDiameterEdit = new DistanceEdit();

		private DistanceEdit taperedMajorDiameterEdit = new DistanceEdit();

		private DistanceEdit counterDrilledDiameter1Edit = new DistanceEdit();

		private DistanceEdit counterDrilledDiameter2Edit = new DistanceEdit();

		private DistanceEdit counterDrilledDepth2Edit = new DistanceEdit();

		private AngleEdit counterDrilledAngleEdit = new AngleEdit();

		private DistanceEdit simpleDiameterEdit = new DistanceEdit();

		private DistanceEdit simpleDrilledDiameterEdit = new DistanceEdit();

		private AngleEdit simpleDrilledAngleEdit = new AngleEdit();

		private DistanceEdit cSunkDrilledDiameter1Edit = new DistanceEdit();

		private DistanceEdit cSunkDrilledDiameter2Edit = new DistanceEdit();

		private AngleEdit cSunkDrilled1AngleEdit = new AngleEdit();

		private DistanceEdit counterSunkDiameter1Edit = new DistanceEdit();

		private DistanceEdit counterSunkDiameter2Edit = new DistanceEdit();

		private AngleEdit counterSunkAngleEdit = new AngleEdit();

		private AngleEdit cDrilledDrilled2AngleEdit = new AngleEdit();

		private FlatPictureBox cBoredDrilledPictureBox = new FlatPictureBox();

		private FlatPictureBox cDrilledDrilledPictureBox = new FlatPictureBox();

		private FlatPictureBox counterBoredPictureBox = new FlatPictureBox();

		private FlatPictureBox simpleDrilledPictureBox = new FlatPictureBox();

		private FlatPictureBox taperedPictureBox = new FlatPictureBox();

		private FlatPictureBox taperedDrilledPictureBox = new FlatPictureBox();

		private FlatPictureBox simplePictureBox = new FlatPictureBox();

		private FlatPictureBox cSunkDrilledPictureBox = new FlatPictureBox();

		private FlatPictureBox counterSunkPictureBox = new FlatPictureBox();

		private FlatPictureBox counterDrilledPictureBox = new FlatPictureBox();

		private FlatLabel taperedDrilledAngleLabel = new FlatLabel();

		private FlatLabel taperedDrilledMajorDiameterLabel = new FlatLabel();

		private FlatLabel taperedMinorDiameterLabel = new FlatLabel();

		private FlatLabel taperedMajorDiameterLabel = new FlatLabel();

		private FlatLabel taperedDrilledMinorDiameterLabel = new FlatLabel();

		private FlatLabel simpleDrilledAngleLabel = new FlatLabel();

		private FlatLabel simpleDrilledDiameterLabel = new FlatLabel();

		private FlatLabel cBoredDrilledDiameter2EditLabel = new FlatLabel();

		private FlatLabel cBoredDrilledDiameter1Label = new FlatLabel();

		private FlatLabel cBoredDrilledDepth2Label = new FlatLabel();

		private FlatLabel cBoredDrilledEditLabel = new FlatLabel();

		private FlatLabel counterBoredDiameter2Label = new FlatLabel();

		private FlatLabel counterBoredDepth2Label = new FlatLabel();

		private FlatLabel counterBoredDiameter1Label = new FlatLabel();

		private AngleEdit cSunkDrilled2AngleEdit = new AngleEdit();

		private FlatLabel cDrilledDrilledDepth2Label = new FlatLabel();

		private FlatLabel cDrilledDrilled1AngleLabel = new FlatLabel();

		private FlatLabel cDrilledDrilledDiameter1Label = new FlatLabel();

		private FlatLabel cDrilledDrilled2Label = new FlatLabel();

		private FlatLabel cDrilledDrilledDiameter2Label = new FlatLabel();

		private FlatLabel simpleDiameterLabel = new FlatLabel();

		private FlatLabel counterDrilledDepth2Label = new FlatLabel();

		private FlatLabel counterDrilledDiameter1Label = new FlatLabel();

		private FlatLabel counterDrilledAngleLabel = new FlatLabel();

		private FlatLabel counterDrilledDiameter2Label = new FlatLabel();

		private FlatLabel counterSunkDiameter1Label = new FlatLabel();

		private FlatLabel counterSunkAngleLabel = new FlatLabel();

		private FlatLabel counterSunkDiameter2Label = new FlatLabel();

		private FlatLabel cSunkDrilled2AngleLabel = new FlatLabel();

		private FlatLabel cSunkDrilledDiameter2Label = new FlatLabel();

		private FlatLabel cSunkDrilled1AngleLabel = new FlatLabel();

		private FlatLabel cSunkDrilledDiameter1Label = new FlatLabel();

		/// <summary>
		/// Also wrapped by depthDecorator, which is built around this control in initMediator.
		/// </summary>
		private DistanceEdit depthEdit = new DistanceEdit();

		private FlatLabel depthLabel = new FlatLabel();

		private FlatComboBox holeTypeCombo = new FlatComboBox();

		private IconListBox topologyItemList = new IconListBox();

		/// <summary>
		/// Has no initializer, so it stays null until one of the hole panels is assigned to it.
		/// </summary>
		private FlatPanel currentHolePage;

		private IconListBox holeBaseList = new IconListBox();

		private FlatLabel holeBaseLabel = new FlatLabel();

		private FlatLabel holeTypeLabel = new FlatLabel();

		private FlatCheckBox reverseCheckBox = new FlatCheckBox();

		private FlatEdit nameEdit = new FlatEdit();

		private FlatLabel nameLabel = new FlatLabel();

		private FlatGroupBox specificationPanelsGroupBox = new FlatGroupBox();

		private FlatGroupBox holeGroupBox = new FlatGroupBox();

		private FlatGroupBox nameGroupBox = new FlatGroupBox();

		private Router updatePageRouter = new Router();

		/// <summary>
		/// Declared as EquationDecorator but always given a DepthDecorator in initMediator.
		/// </summary>
		private EquationDecorator depthDecorator;

		#region Thread features
		private FlatGroupBox threadsGroupBox = new FlatGroupBox();
		private FlatLabel threadedTypeLabel = new FlatLabel();
		private FlatComboBox threadTypeComboBox = new FlatComboBox();
		private FlatLabel threadLengthLabel = new FlatLabel();
		private FlatComboBox threadLengthComboBox = new FlatComboBox();
		private FlatLabel seriesLabel = new FlatLabel();
		private FlatComboBox seriesComboBox = new FlatComboBox();
		private FlatLabel customThreadLengthLabel = new FlatLabel();
		private DistanceEdit customThreadLengthDistanceEdit = new DistanceEdit();
		/// <summary>
		/// Thread entry built with the localized RENVONIX_NONE name, zero for every numeric
		/// argument, an empty string and true.
		/// </summary>
		private TappedThread noneTappedThread = new TappedThread(LString.getLocalizedString("RENVONIX_NONE"), 0, 0, 0, 0, 0, 0, "", true);
		private FlatLabel diameterSourceLabel = new FlatLabel();
		private FlatComboBox diameterSourceCombo = new FlatComboBox();
        /// <summary>
        /// Starts at 0.0 for a new page.
        /// </summary>
        private double lastDiameter = 0.0;

		#endregion

		#region Thread Series handling
		/// <summary>
		/// Series code for the thread; it starts at the int default of 0.
		/// </summary>
		private int threadSeries;
		/// <summary>
		/// Built once, when the class is initialized, and shared by all HolePage instances.
		/// </summary>
		private static HashMap seriesNames = newSeriesNames();

		/// <summary>
		/// The series that TappedThread names, by their codes (UN is UNS's code).
		/// </summary>
		private static HashMap newSeriesNames()
		{
			// Codes are boxed as java.lang.Integer because the map stores objects, so a lookup
			// must use an Integer with the same value.
			HashMap names = new HashMap();
			names.add(new java.lang.Integer(TappedThread.UNC), "UNC");
			names.add(new java.lang.Integer(TappedThread.UNF), "UNF");
			names.add(new java.lang.Integer(TappedThread.UNEF), "UNEF");
			names.add(new java.lang.Integer(TappedThread.UNS), "UNS");
			names.add(new java.lang.Integer(TappedThread.METRIC_COARSE), "Metric Coarse");
			names.add(new java.lang.Integer(TappedThread.METRIC_FINE), "Metric Fine");
			names.add(new java.lang.Integer(TappedThread.METRIC_SPECIAL), "Metric Special");
			names.add(new java.lang.Integer(TappedThread.NPT), "NPT");
			names.add(new java.lang.Integer(TappedThread.GENERIC_ENGLISH), "Generic English");
			names.add(new java.lang.Integer(TappedThread.GENERIC_METRIC), "Generic Metric");
			return names;
		}
		#endregion

		/// <summary>
		/// Passes false, so no default depth condition is applied; this form is for editing an
		/// existing hole.
		/// </summary>
		public HolePage(DesignEditor owner)
			: this(owner, false)
		{

		}

		/// <summary>
		/// Creates a HolePage dialog to edit a hole feature
		/// </summary>
		/// <param name="owner">parent</param>
		/// <param name="mustInitializeDefaultSelection">Indicates if this page must use default
		/// selection, generally true for creation, false for editing</param>
		public HolePage(DesignEditor owner, bool mustInitializeDefaultSelection)
		{

			setLocalizationMode(2);
			this.owner = owner;

			// Runs before initMediator, so depthEdit already has its context when DepthDecorator
			// wraps it.
			initEdits(owner.getContext());

			initForm();

			// Called after initForm, once the controls it works with have been set up.
			initUpdateRouter();

			//initialize the mediator used to interface with the model
			initMediator();

			//initialize bitmaps, etc
			initResources();

			setHelpID("HOLE");

			// Only a new hole gets the blind default; when editing, the depth controls keep their
			// state from the form.
			if (mustInitializeDefaultSelection)
			{
				initDefaultSelection();
			}
			// Applied last, after all controls and the default selection are in place.
			setLayout(0);
		}

		public override void showPage()
		{
			// Shows this page in a dialog owned by the editor, with helper running the dialog.
			PageHelper.showPageInDialog(owner, this, helper);
		}

		public override void dispose()
		{
			// The base page is disposed first, then the components container.
			base.dispose();
			components.dispose();
		}

		/// <summary>
		/// This method disables OK if the page doesn't have enough information
		/// </summary>
		/// <param name="event"> Not Used  </param>
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			// Called only after the base handle exists; the hole-type combo is then set from the
			// mediator's current hole and the boundary condition is updated.
			helper.checkDialogOk();
			holeTypeCombo.setSelectedIndex(getTabIndexForHole(mediator.getCurrentHole()));

			updateBoundaryCondition();
		}

		/// <summary>
		/// This method set the initial focus edit control
		/// </summary>
		public override void onCreateControl()
		{
			base.onCreateControl();
			// Focus starts on holeBaseList, and through childGotFocus this keeps the
			// SET_CENTER_POINT interest area that initMediator set.
			this.setActiveControl(holeBaseList);
		}

		/// <summary>
		/// When a inner control get the focus highlight related part in graphics
		/// </summary>
		/// <param name="child">inner control</param>
		public override void childGotFocus(Control child)
		{
			// Maps the focused control to the mediator's interest area. Any control not listed
			// here, such as nameEdit or the thread combos, sets Mediator.UNSPECIFIED, so moving
			// focus to it clears the area.
			base.childGotFocus(child);

			if (child == offsetEdit)
			{
				mediator.setCurrentInterestArea(HoleMediator.SET_SURFACE_OFFSET);
			}
			else if (child == holeTypeCombo)
			{
				mediator.setCurrentInterestArea(HoleMediator.SET_TYPE);
			}
			else if (child == holeBaseList)
			{
				mediator.setCurrentInterestArea(HoleMediator.SET_CENTER_POINT);
			}
			else if (child == topologyItemList)
			{
				mediator.setCurrentInterestArea(HoleMediator.SET_TOPOLOGY);
			}
			else if (child == depthEdit)
			{
				mediator.setCurrentInterestArea(HoleMediator.SET_DEPTH);
			}
			else if (child == depthConditionCombo)
			{
				mediator.setCurrentInterestArea(HoleMediator.SET_DEPTH_CONDITION);
			}
			else
			{
				mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
			}
		}

		/// <summary>
		/// Creates a Bitmap form the locale manager
		/// </summary>
		/// <param name="bitmapName">name of bitmap</param>
		/// <returns>bitmap</returns>
		private Bitmap getTransparentBitmap(string bitmapName)
		{
			// The localized image is cast to Bitmap; white is then marked as the transparent color
			// and transparency is switched on.
			Bitmap bm = (Bitmap)LImage.getLocalizedImage(bitmapName);
			bm.setTransparentColor(Color.WHITE);
			bm.setTransparent(true);
			return bm;
		}
		/// <summary>
		/// Enables or disables the topology list and its label together, so they never differ.
		/// </summary>
		private void enableSelection(bool enabled)
		{
			topologyItemList.setEnabled(enabled);
			topologyItemLabel.setEnabled(enabled);
		}

		private void setNameEdit(string name)
		{
			// Skipped while insideChange is set.
			if (!insideChange)
			{
				nameEdit.setText(name);
			}
		}
		/// <summary>
		/// Enables or disables the offset edit and its label together.
		/// </summary>
		private void enableOffsetValue(bool enabled)
		{
			offsetEdit.setEnabled(enabled);
			offsetLabel.setEnabled(enabled);

		}

		/// <summary>
		/// A blind hole needs a depth but neither a topology item nor an offset, so the depth
		/// controls are enabled and the other two are disabled.
		/// </summary>
		private void initDefaultSelection()
		{
			int TYPE_BLIND = 0;
			depthConditionCombo.setSelectedIndex(TYPE_BLIND);

			depthEdit.setEnabled(true);
			depthLabel.setEnabled(true);
			enableSelection(false);
			enableOffsetValue(false);

			// Passes the same value 0 to the mediator as to the combo, so the combo index and the
			// condition type match for blind.
			mediator.getBoundaryConditionMediator().setConditionType(TYPE_BLIND);
		}

		private void initEdits(DesignContext context)
		{
			// Every distance and angle edit on the page gets the context here; an edit added to
			// the page without a line here has no context.
			offsetEdit.setContext(context);
			cBoredDrilledEdit.setContext(context);
			cBoredDrilledDepth2Edit.setContext(context);
			cBoredDrilledDiameter2Edit.setContext(context);
			cBoredDrilledDiameter1Edit.setContext(context);
			cDrilledDrilledDiameter1Edit.setContext(context);
			cDrilledDrilledDiameter2Edit.setContext(context);
			cDrilledDrilledDepth2Edit.setContext(context);
			cDrilledDrilled1AngleEdit.setContext(context);
			counterBoredDiameter1Edit.setContext(context);
			counterBoredDiameter2Edit.setContext(context);
			counterBoredDepth2Edit.setContext(context);
			taperedDrilledMinorDiameterEdit.setContext(context);
			taperedDrilledMajorDiameterEdit.setContext(context);
			taperedDrilledAngleEdit.setContext(context);
			taperedMinorDiameterEdit.setContext(context);
			taperedMajorDiameterEdit.setContext(context);
			counterDrilledDiameter1Edit.setContext(context);
			counterDrilledDiameter2Edit.setContext(context);
			counterDrilledDepth2Edit.setContext(context);
			counterDrilledAngleEdit.setContext(context);
			simpleDiameterEdit.setContext(context);
			simpleDrilledDiameterEdit.setContext(context);
			simpleDrilledAngleEdit.setContext(context);
			cSunkDrilledDiameter1Edit.setContext(context);
			cSunkDrilledDiameter2Edit.setContext(context);
			cSunkDrilled1AngleEdit.setContext(context);
			counterSunkDiameter1Edit.setContext(context);
			counterSunkDiameter2Edit.setContext(context);
			counterSunkAngleEdit.setContext(context);
			cDrilledDrilled2AngleEdit.setContext(context);
			cSunkDrilled2AngleEdit.setContext(context);
			depthEdit.setContext(context);
			customThreadLengthDistanceEdit.setContext(context);
		}

		private void initMediator()
		{
			// The mediator comes from the design context rather than being created here, and it
			// starts on the center point interest area to match the initial focus on holeBaseList.
			mediator = owner.getContext().getHoleMediator();
			mediator.setCurrentInterestArea(HoleMediator.SET_CENTER_POINT);
			//uses equation decorator
			depthDecorator = new DepthDecorator(this, owner, depthEdit);
			// Gives the decorator the control ID "depthDecorator".
			depthDecorator.setControlID("depthDecorator");

			// The page is passed as both of the first two arguments, together with the mediator.
			helper = new HolePageHelper(this, this, mediator);
		}
	}
}
