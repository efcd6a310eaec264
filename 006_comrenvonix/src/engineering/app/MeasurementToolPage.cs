/*
 * Shows and edits the state of a measurement held by a MeasurementToolMediator: the measurement
 * type and mode radio buttons, the list of picked subjects, an optional projection plane, and a
 * read-only box of summary lines. The constructor builds the controls, derives the display formats
 * and creates the page helper, then copies the mediator's state into the controls through
 * populateDialog. Click handlers push user choices back into the mediator. Whenever the helper's
 * updatePageHelper runs, it either repopulates the page or cancels the dialog once the mediator is
 * inactive. The isChanging flag, shared by the handlers and populateDialog, keeps the radio
 * buttons from being reset while a handler is writing to the mediator.
 */
using System;

using java.lang;
using java.util;
using com.renvonix.utils;
using com.renvonix.ui;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using Math = System.Math;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Measurement tool dialog page
	/// </summary>
	public partial class MeasurementToolPage : StandardPage
	{
		//----------
		// Labels for the summary
		//----------
		private static readonly LinearMap labelMapping;

		//----------
		// Member variables
		//----------
		private EngineeringBrowser owner;
		private MeasurementFormat distanceFormat;
		private MeasurementFormat angleFormat;
		private MeasurementFormat areaFormat;
		private MeasurementFormat volumeFormat;
		private MeasurementFormat massFormat = null;
		private MeasurementFormat momentOfInertiaFormat;
		private MeasurementToolMediator mediator;
		/// <summary>
		/// True only while onModeChanged or onTypeChanged is calling the mediator; if
		/// populateDialog runs during that call, it leaves the radio buttons as the user just
		/// clicked them.
		/// </summary>
		private bool isChanging = false;
		/// <summary>
		/// Created in initMediator; showPage and MyPageHelper.updatePageHelper both depend on it,
		/// so it must exist before the page is shown.
		/// </summary>
		private PageHelper helper;

		//----------
		// Required designer variable.
		//----------
		private Container components = new Container();
		private FlatRadioButton chainModeCheck = new FlatRadioButton();
		private FlatRadioButton pairsModeCheck = new FlatRadioButton();
		private FlatRadioButton fromFirstModeCheck = new FlatRadioButton();
		private FlatGroupBox measModeGroupBox = new FlatGroupBox();
		private FlatGroupBox measTypeGroupBox = new FlatGroupBox();
		private FlatRadioButton angularTypeCheck = new FlatRadioButton();
		private FlatRadioButton linearTypeCheck = new FlatRadioButton();
		private IconListBox subjectsListBox = new IconListBox();
		private IconListBox projectionPlaneEdit = new IconListBox();
		private FlatLabel selectLabel = new FlatLabel();
		private FlatLabel measurementsLabel = new FlatLabel();
		private FlatEdit descriptionBox = new FlatEdit();
		private FlatCheckBox projectedCheckBox = new FlatCheckBox();
		private FlatLabel projectionLabel = new FlatLabel();

		//----------
		/// <summary>
		/// Constructor
		/// </summary>
		//----------
		public MeasurementToolPage(EngineeringBrowser owner,
			MeasurementToolMediator mediator) 
		{
			this.setLocalizationMode(2);

			// owner and mediator must be assigned before the init calls, because initMediator,
			// initResources and populateDialog all read them.
			this.owner = owner;
			this.mediator = mediator;
			this.initForm();
			this.initMediator();
			this.initResources();
			this.initUIScheme();

			this.setHelpID("MEASUREMENT_TOOL");
			// Runs after initForm and initUIScheme so the controls are already configured when the
			// mediator's state is copied in.
			this.populateDialog();
			this.setLayout(0);
		}

		//----------
		/// <summary>
		/// Each summary name of the measurement visitors is its own label.
		/// </summary>
		//----------
		static MeasurementToolPage()
		{
			labelMapping = new LinearMap();
			String[] names = new String[] { "ANGLE", "ASSEMBLY", "AXIS", "CENTER", "CENTER OF MASS", "CIRCLE", "CIRCULAR ARC", "CIRCULAR EDGE", "CIRCULARARC", "CIRCUMFERENCE",
				"CLOSED EDGE", "COMPOSITE FIGURE", "CONICAL", "CYLINDRICAL", "DIAMETER", "DIRECTION", "DISTANCE", "DOM_DELTA_U", "DOM_DELTA_V", "DX", "DY", "DZ", "EDGES",
				"ELLIPSE", "ELLIPTICAL ARC", "ELLIPTICAL EDGE", "ELLIPTICALARC", "END", "FACES", "INNER_PERIMETER", "LENGTH", "LINE", "MAJOR RADIUS", "MASS", "MINOR RADIUS",
				"MOMENTS OF INERTIA", "NODE", "NON-PLANAR", "NORMAL DIRECTION", "OPEN EDGE", "ORIGIN", "OUTER_PERIMETER", "PART", "PARTS", "PERIMETER", "PLANAR", "PLANE",
				"POINT", "PRINCIPAL AXIS X", "PRINCIPAL AXIS Y", "PRINCIPAL AXIS Z", "PRINCIPAL MOMENTS OF INERTIA", "RADIUS", "SPHERICAL", "SPLINE", "START", "STRAIGHT",
				"SURFACE", "SURFACE AREA", "TOROIDAL", "TOTAL AREA", "TOTAL LENGTH", "TOTAL_ANGLE", "TOTAL_DISTANCE", "U DIRECTION", "UNIQUE PARTS", "V DIRECTION",
				"VERTEX", "VERTICIES", "VOLUME" };
			// Each name is added as both key and value.
			for (int i = 0; i < names.Length; i++)
			{
				labelMapping.add(names[i], names[i]);
			}
		}

		//----------
		/// <summary>
		/// Hooks cleared if closed w/o finish.
		/// </summary>
		//----------
		public override void dispose()
		{
			// Disposes the designer container and then drops the references to the owner, mediator
			// and formats held by this page.
			base.dispose();
			components.dispose();
			owner = null;
			mediator = null;
			distanceFormat = null;
			angleFormat = null;
			areaFormat = null;
			volumeFormat = null;
			massFormat = null;
			momentOfInertiaFormat = null;
		}

		//----------
		/// <summary>
		/// Show this page of the dialog.
		/// </summary>
		//----------
		public override void showPage() 
		{
			PageHelper.showPageInDialog(owner, this, helper, 8);
		}

		//----------
		/// <summary>
		/// Work out all resources.
		/// </summary>
		//----------
		private void initResources() 
		{
			// When sketching, the subjects list gets no image list, because updateSelectionList
			// then fills it with objects adapted by the block listener rather than by the adapter
			// selector.
			if(! owner.isSketching())
				subjectsListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			projectionPlaneEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		}

		//----------
		/// <summary>
		/// Prepare and output formats for display.
		/// </summary>
		//----------
		private void initMediator() 
		{
			// Area and volume formats are derived from the distance format, so all three use the
			// same length unit.
			distanceFormat = mediator.getContext().getDefaultDistanceFormatForRootWorkspace();
			angleFormat = mediator.getContext().getDefaultAngleFormat();
			areaFormat = MeasurementFactory.getAreaFormat(distanceFormat, false);
			volumeFormat = MeasurementFactory.getVolumeFormat(distanceFormat, false);
			massFormat = mediator.getContext().getDefaultMassFormat();

			// Momemnt of inertia is in mass * distance^2
			momentOfInertiaFormat = new MeasurementFormat(false, true, false, 1.0, 1.0, 
									2, 1, 1, 9, 0, "", "", "");
			// The moment of inertia factor is the distance display factor squared times the mass
			// display factor; for example, a distance factor of 1000 and a mass factor of 1 give
			// 1000 * 1000 * 1 = 1,000,000.
			double conversionFactor = Math.Pow(mediator.getContext().getDistanceFactory().getCurrentDisplayUnitConversionFactor(), 2) 
				* mediator.getContext().getMassFactory().getCurrentDisplayUnitConversionFactor();
			// Builds the unit text as mass unit, "*", distance unit, "^2"; for example, "kg" and
			// "mm" give "kg*mm^2".
			String primaryUnits = massFormat.getPrimaryUnitString() + "*" + distanceFormat.getPrimaryUnitString() + "^2";
			momentOfInertiaFormat = momentOfInertiaFormat.modify(primaryUnits, conversionFactor);

			// The page is passed both as the page the helper calls back into and as the
			// UserControl it manages.
			helper = new MyPageHelper(this, this, mediator);
		}

		//----------
		/// <summary>
		/// Fill in the dialog with views on the user's world.
		/// </summary>
		//----------
		private void populateDialog() 
		{
			// Mode 1 is chain, 2 is pairs and 3 is from first; type 1 is linear and 2 is angular.
			// These are the same codes the click handlers send, and any other value leaves every
			// button in its group unchecked.
			if (!isChanging)
			{
				int mode = mediator.getMeasurementMode();
				this.chainModeCheck.setChecked(mode == 1);
				this.fromFirstModeCheck.setChecked(mode == 3);
				this.pairsModeCheck.setChecked(mode == 2);
			
				int type = mediator.getMeasurementType();
				this.angularTypeCheck.setChecked(type == 2);
				this.linearTypeCheck.setChecked(type == 1);
			}

			// A valid projection re-enables only the checkbox; the plane edit and its label are
			// enabled by onClickProjectedForPlane once the box is checked.
			if (mediator.isProjectionValid())
			{
				projectedCheckBox.setEnabled(true);
			}
			else
			{
				this.projectionPlaneEdit.setEnabled(false);
				this.projectedCheckBox.setEnabled(false);
				this.projectionLabel.setEnabled(false);
			}
			// The checked state is copied from the mediator even when the checkbox is disabled.
			this.projectedCheckBox.setChecked(mediator.getProjected());

			//------
			// Populate the lists and selections
			//------
			this.updateSelectionList(mediator.getMeasurementSubjects());
			this.setProjectionPlane(mediator.getPlaneSelection());
			this.updateSummary(mediator.getMeasurementSummary());
		}

		//----------
		/// <summary>
		///  Set the text of the projection plane edit box
		/// </summary>
		//----------
		private void setProjectionPlane(object projectionPlane) 
		{
			// The plane box holds at most one item, the adapter for the current plane; a null
			// plane leaves it empty.
			projectionPlaneEdit.removeAll();
			if (projectionPlane != null) projectionPlaneEdit.addItem(owner.getAdapterSelector().getAdapter(projectionPlane));
		}

		//----------
		/// <summary>
		/// Some user input pane went active. Track.
		/// </summary>
		//----------
		public override void childGotFocus(Control child) 
		{
			base.childGotFocus(child);
			// Defaults to the subjects list, so the subjects list is also reported when neither
			// box has focus; the projection plane wins if it is focused.
			InterestArea area = MeasurementToolMediator.SUBJECTS_LIST;
			if (subjectsListBox.getFocused()) 
			{
				area = MeasurementToolMediator.SUBJECTS_LIST;
			}
			if (projectionPlaneEdit.getFocused()) 
			{
				area = MeasurementToolMediator.PROJECTION_PLANE;
			}
			mediator.setCurrentInterestArea(area);
		}

		//----------
		/// <summary>
		/// True if our state has changed for the helper.
		/// </summary>
		//----------
		public virtual bool hasChanged()
		{
			// Always reports a change.
			return true;
		}

		//----------
		/// <summary>
		/// Set up the GUI labels
		/// </summary>
		//----------
		private void initUIScheme()
		{
			this.subjectsListBox.setCaptionLabel(this.selectLabel);
			this.descriptionBox.setCaptionLabel(this.measurementsLabel);
			this.projectionPlaneEdit.setCaptionLabel(projectionLabel);
		}

		//----------
		/// <summary>
		/// Update the displayed selected items.
		/// </summary>
		//----------
		private void updateSelectionList(com.fenvovio.jgl.Sequence subjects) 
		{
			// beginUpdate and endUpdate bracket the rebuild; the list is emptied first, so a null
			// sequence leaves it empty.
			subjectsListBox.beginUpdate();
			AdapterSelector selector = owner.getAdapterSelector();
			subjectsListBox.removeAll();
			if (subjects != null) 
			{
				for(int i = 0; i < subjects.size(); i++) 
				{
					// Checked for each item: while sketching, items are adapted through the block
					// listener's adaptObject; otherwise the adapter selector is used.
					if (owner.isSketching()) 
					{
						subjectsListBox.addItem(owner.getBlockListener().adaptObject(subjects.at(i)));
					} 
					else 
					{
						subjectsListBox.addItem(selector.getAdapter(subjects.at(i)));
					}
				}
			}
			subjectsListBox.endUpdate();
		}

		//----------
		/// <summary>
		/// Update the displayed summary.
		/// </summary>
		//----------
		/// <summary>The text of a summary value: its string form, or nothing for a missing value.</summary>
		private String formatObject(object value)
		{
			return value == null ? "" : value.ToString();
		}

		/// <summary>
		/// Turns each name/value pair of the summary into one line, "label: value", or just the
		/// label when the value is null or its text is empty; for example, a pair ("RADIUS", "12
		/// mm") becomes "RADIUS: 12 mm". A null or empty summary leaves the box cleared.
		/// </summary>
		private void updateSummary(com.fenvovio.jgl.Sequence summary) 
		{
			descriptionBox.suspendLayout();
			descriptionBox.clear();

			if ((summary != null) && (!summary.isEmpty())) 
			{
				// One line is allocated for each summary element, and c advances once per element,
				// so every slot is filled.
				String[] lines = new String[summary.size()];

                int c = 0;
                for (com.fenvovio.jgl.ForwardIterator e = summary.start(); e.hasMoreElements(); )
				{
					NameValuePair item = (NameValuePair)e.nextElement();
					// The item name is looked up in labelMapping and cast to a string to form the
					// label.
					String label = ((System.String)(labelMapping.get(item.getName())));
					String value = this.formatObject(item.getValue());
					if (value.Length > 0)
					{
						lines[c] = label + ": " + value;
					}
					else
					{
						lines[c] = label;
					}
					c++;
				}
				descriptionBox.setLines(lines);
			}
			descriptionBox.resumeLayout();
		}

		//----------
		/// <summary>
		/// Called when the measurement mode changed (pairs/chain/from first)
		/// </summary>
		//----------
		private void onModeChanged(Object source, Event @event)
		{
			// isChanging is raised around the mediator call; a source that matches none of the
			// three buttons changes nothing.
			this.isChanging = true;
			if (source == chainModeCheck)
			{
				mediator.setMeasurementMode(1);
			}
			else if (source == pairsModeCheck)
			{
				mediator.setMeasurementMode(2);
			}
			else if (source == fromFirstModeCheck)
			{
				mediator.setMeasurementMode(3);
			}
			this.isChanging = false;
		}

		//----------
		/// <summary>
		/// Called when the measurement type changed (linear/angular)
		/// </summary>
		//----------
		private void onTypeChanged(System.Object source, Event @event)
		{
			// isChanging is raised around the mediator call; a source that is neither type button
			// changes nothing.
			this.isChanging = true;
			if (source == linearTypeCheck)
			{
				mediator.setMeasurementType(1);
			}
			else if (source == angularTypeCheck)
			{
				mediator.setMeasurementType(2);
			}
			this.isChanging = false;
		}
		
		//----------
		/// <summary>
		/// User pressed the clear items button.
		/// </summary>
		//----------
		private void onClearAllItems(System.Object sender, Event @event) 
		{
			mediator.removeAll();
		}		

		//----------
		/// <summary>
		/// User pressed the unselect items button.
		/// </summary>
		//----------
		private void onRemoveItems(System.Object sender, Event @event) 
		{
			// Only the sources of the items the user has not highlighted are passed to selectAll;
			// the highlighted items are left out of that call.
			mediator.selectAll(AdapterSelector.getAllSources(subjectsListBox.getUnselectedItems()));
		}

		
		//----------
		/// <summary>
		/// User clicked on the projected checkbox
		/// </summary>
		//----------
		private void onClickProjectedForPlane(System.Object source, Event @event)
		{
			// Sends the new checked state to the mediator first, then enables or disables the
			// plane edit and its label to match.
			this.mediator.setProjected(this.projectedCheckBox.getChecked());
			this.projectionPlaneEdit.setEnabled(this.projectedCheckBox.getChecked());
			bool enable = this.projectedCheckBox.getChecked();
			projectionLabel.setEnabled(enable);
			projectionPlaneEdit.setEnabled(enable);
			if (enable) 
			{
				// Focuses the plane edit so the user can pick a plane; if this gives it focus,
				// childGotFocus marks the projection plane as the current interest area.
				this.projectionPlaneEdit.select();
			}
		}

		//----------
		/// <summary>
		/// Initialize all the controls on the form.  This method is called from the constructor.
		/// </summary>
		//----------
		private void initForm() 
		{
			// Lays out and captions every control and wires the handlers: the type buttons go to
			// onTypeChanged, the mode buttons to onModeChanged, the list box's remove and clear
			// events to onRemoveItems and onClearAllItems, and the checkbox to
			// onClickProjectedForPlane.
			this.setSize(new Point(400, 263));
			this.setText(LString.getLocalizedString("MEASUREMENT_TOOL"));
			measTypeGroupBox.setControlID("measTypeGroupBox");
			measTypeGroupBox.setLocation(new Point(8, 8));
			measTypeGroupBox.setSize(new Point(80, 78));
			measTypeGroupBox.setTabIndex(0);
			measTypeGroupBox.setTabStop(false);
			measTypeGroupBox.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_TYPE"));
			linearTypeCheck.setControlID("linearTypeCheck");
			linearTypeCheck.setLocation(new Point(8, 16));
			linearTypeCheck.setSize(new Point(64, 18));
			linearTypeCheck.setTabIndex(0);
			linearTypeCheck.setTabStop(true);
			linearTypeCheck.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_LINEAR"));
			linearTypeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onTypeChanged));
			angularTypeCheck.setControlID("angularTypeCheck");
			angularTypeCheck.setLocation(new Point(8, 34));
			angularTypeCheck.setSize(new Point(64, 18));
			angularTypeCheck.setTabIndex(1);
			angularTypeCheck.setTabStop(true);
			angularTypeCheck.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_ANGULAR"));
			angularTypeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onTypeChanged));
			measModeGroupBox.setControlID("measModeGroupBox");
			measModeGroupBox.setLocation(new Point(96, 8));
			measModeGroupBox.setSize(new Point(92, 78));
			measModeGroupBox.setTabIndex(1);
			measModeGroupBox.setTabStop(false);
			measModeGroupBox.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_MODE"));
			pairsModeCheck.setControlID("pairsModeCheck");
			pairsModeCheck.setLocation(new Point(8, 16));
			pairsModeCheck.setSize(new Point(80, 18));
			pairsModeCheck.setTabIndex(0);
			pairsModeCheck.setTabStop(true);
			pairsModeCheck.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_PAIRS"));
			pairsModeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onModeChanged));
			chainModeCheck.setControlID("chainModeCheck");
			chainModeCheck.setLocation(new Point(8, 34));
			chainModeCheck.setSize(new Point(80, 18));
			chainModeCheck.setTabIndex(1);
			chainModeCheck.setTabStop(true);
			chainModeCheck.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_CHAIN"));
			chainModeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onModeChanged));
			fromFirstModeCheck.setControlID("fromFirstModeCheck");
			fromFirstModeCheck.setLocation(new Point(8, 52));
			fromFirstModeCheck.setSize(new Point(80, 18));
			fromFirstModeCheck.setTabIndex(2);
			fromFirstModeCheck.setTabStop(true);
			fromFirstModeCheck.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_FROMFIRST"));
			fromFirstModeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onModeChanged));
			subjectsListBox.setControlID("subjectsListBox");
			subjectsListBox.setLocation(new Point(8, 110));
			subjectsListBox.setSize(new Point(180, 67));
			subjectsListBox.setTabIndex(3);
			subjectsListBox.setText(LString.getLocalizedString("RENVONIX_LISTBOX1"));
			subjectsListBox.setUseTabStops(true);
			subjectsListBox.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemoveItems));
			subjectsListBox.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllItems));
			projectionLabel.setControlID("projectionLabel");
			projectionLabel.setLocation(new Point(8, 215));
			projectionLabel.setSize(new Point(120, 20));
			projectionLabel.setTabIndex(8);
			projectionLabel.setTabStop(false);
			projectionLabel.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_PROJECTION_PLANE"));
			projectionLabel.setTextAlign(17);
			projectionPlaneEdit.setControlID("projectionPlaneEdit");
			projectionPlaneEdit.setLocation(new Point(8, 239));
			projectionPlaneEdit.setSize(new Point(128, 23));
			projectionPlaneEdit.setText("");
			projectionPlaneEdit.setTabIndex(5);
			projectedCheckBox.setControlID("projectedCheckBox");
			projectedCheckBox.setLocation(new Point(8, 185));
			projectedCheckBox.setSize(new Point(138, 18));
			projectedCheckBox.setText(LString.getLocalizedString("MSG_PROJECTED_ON_PLANE"));
			projectedCheckBox.setTabIndex(4);
			// The checkbox starts unchecked; populateDialog later sets it from the mediator.
			projectedCheckBox.setChecked(false);
			projectedCheckBox.setCheckState(CheckState.UNCHECKED);
			projectedCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickProjectedForPlane));
			selectLabel.setControlID("selectLabel");
			selectLabel.setLocation(new Point(8, 90));
			selectLabel.setSize(new Point(120, 20));
			selectLabel.setTabIndex(6);
			selectLabel.setTabStop(false);
			selectLabel.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_SELECT"));
			selectLabel.setTextAlign(17);
			descriptionBox.setControlID("descriptionBox");
			descriptionBox.setFont(Font.DEFAULT_GUI);
			descriptionBox.setForeColor(Color.WINDOWTEXT);
			descriptionBox.setLocation(new Point(196, 23));
			descriptionBox.setSize(new Point(196, 237));
			descriptionBox.setTabIndex(2);
			descriptionBox.setText("");
			descriptionBox.setMultiline(true);
			descriptionBox.setReadOnly(true);
			descriptionBox.setScrollBars(ScrollBars.VERTICAL);
			descriptionBox.setWordWrap(true);
			measurementsLabel.setControlID("measurementsLabel");
			measurementsLabel.setLocation(new Point(196, 3));
			measurementsLabel.setSize(new Point(88, 20));
			measurementsLabel.setTabIndex(7);
			measurementsLabel.setTabStop(false);
			measurementsLabel.setText(LString.getLocalizedString("DLG_MEASUREMENTTOOL_MEASUREMENTS"));
			measurementsLabel.setTextAlign(17);
			// Only top-level controls are added here; the radio buttons are placed in their group
			// boxes just below.
			this.setNewControls(new Control[] {this.descriptionBox,
												   this.measurementsLabel,
												   this.selectLabel,
												   this.subjectsListBox,
												   this.projectionLabel,
												   this.projectionPlaneEdit,
												   this.projectedCheckBox,
												   this.measModeGroupBox,
												   this.measTypeGroupBox});
			this.measModeGroupBox.setNewControls(new Control[] { this.fromFirstModeCheck, this.chainModeCheck, this.pairsModeCheck });
			this.measTypeGroupBox.setNewControls(new Control[] { this.angularTypeCheck, this.linearTypeCheck });
		}

		//--------
		// Page helper
		//--------
		public class MyPageHelper : PageHelper 
		{
			/// <summary>
			/// The page whose mediator, helper and populateDialog this helper drives.
			/// </summary>
			private MeasurementToolPage page;

			public MyPageHelper(MeasurementToolPage page, UserControl control, Mediator pageMediator) : base(control, pageMediator)
			{
				this.page = page;
			}

			/// <summary>
			/// Cancels the dialog when the mediator is no longer active and otherwise repopulates
			/// the page from it; in both cases the dialog's OK state is checked afterwards.
			/// </summary>
			public override void updatePageHelper(Object argument) 
			{
				if (!page.mediator.isActive()) 
				{
					this.processCancel(this.getDialog());
				} 
				else 
				{
					page.populateDialog();
				}
				page.helper.checkDialogOk();
			}
		}
	}
}
