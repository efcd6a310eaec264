/*
 * Builds and runs the extrude feature page, which edits an ExtrudeSketchMediator taken from the
 * owner's design context for boss, cut, thin boss and thin cut operations. The show methods set
 * the boolean operator, reversal and thin flag on the mediator, lay out the thin section, and then
 * showPage sets a default name and the titles and opens the page in a dialog through
 * ExtrudePageHelper. Control handlers push each edit into the mediator or its boundary-condition
 * mediator. The helper's updatePageHelper then calls populate to copy mediator state back into the
 * controls, or cancels the dialog when the mediator is inactive. Four nested EquationDecorator
 * subclasses bind the depth, inside, outside and draft angle edits to mediator parameters, and
 * focus changes are mapped to interest areas whose groups are drawn in bold.
 */
using System;
using com.ms.wfc.data;
using System.ComponentModel;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.win32;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.client;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.engineering.ui;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Page holding every extrude setting. It keeps no feature data of its own: the mediator is the
	/// single store, and the controls are refreshed from it in populate.
	/// </summary>
	public class ExtrudeSketchPage : StandardPage
	{
		/// <summary> 
		/// Required by the Microsoft Visual J# .NET Windows Forms designer.
		/// It can be modified using the Microsoft Visual J# .NET Windows Forms
		/// designer.  Do not modify it using the code editor.
		/// </summary>
		public ms.wfc.core.Container components = new ms.wfc.core.Container();

		private FlatPanel sketchGroupPanel = new com.renvonix.ui.FlatPanel();
		private FlatGroupBox sketchGroupBox = new com.renvonix.ui.FlatGroupBox();
		private IconListBox sketchList = new com.renvonix.ui.IconListBox();
		private FlatPanel directionGroupPanel = new com.renvonix.ui.FlatPanel();
		private FlatGroupBox directionGroupBox = new com.renvonix.ui.FlatGroupBox();
		private FlatCheckBox normalDirectionCheck = new com.renvonix.ui.FlatCheckBox();
		private FlatLabel selectDirectionLabel = new com.renvonix.ui.FlatLabel();
		private IconListBox directionEdit = new com.renvonix.ui.IconListBox();
		private FlatPanel angleGroupPanel = new com.renvonix.ui.FlatPanel();
		private FlatGroupBox angleGroupBox = new com.renvonix.ui.FlatGroupBox();
		private AngleEdit draftAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
		private FlatCheckBox draftOutCheck = new com.renvonix.ui.FlatCheckBox();
		private FlatPanel typeGroupPanel = new com.renvonix.ui.FlatPanel();
		private FlatGroupBox typeGroupBox = new com.renvonix.ui.FlatGroupBox();
		private FlatComboBox extrudeTypeCombo = new com.renvonix.ui.FlatComboBox();
		private FlatPanel depthGroupPanel = new com.renvonix.ui.FlatPanel();
		private FlatGroupBox depthGroupBox = new com.renvonix.ui.FlatGroupBox();
		private DistanceEdit depthEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private FlatCheckBox reverseCheck = new com.renvonix.ui.FlatCheckBox();
		private FlatPanel toGeometryGroupPanel = new com.renvonix.ui.FlatPanel();
		private FlatGroupBox toGeometryGroupBox = new com.renvonix.ui.FlatGroupBox();
		private IconListBox targetEdit = new com.renvonix.ui.IconListBox();
		private FlatLabel targetLabel = new com.renvonix.ui.FlatLabel();
		private DistanceEdit offsetEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private FlatLabel offsetLabel = new com.renvonix.ui.FlatLabel();
		private FlatGroupBox thinBox = new com.renvonix.ui.FlatGroupBox();
		private FlatLabel insideLabel = new com.renvonix.ui.FlatLabel();
		private DistanceEdit insideEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private FlatLabel outsideLabel = new com.renvonix.ui.FlatLabel();
		private DistanceEdit outsideEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private FlatLabel gapTypeLabel = new com.renvonix.ui.FlatLabel();
		private FlatComboBox gapTypeCombo = new com.renvonix.ui.FlatComboBox();
		private FlatEdit nameEdit = new com.renvonix.ui.FlatEdit();
		private FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();

		/// <summary>
		/// Editor that owns the page; it supplies the design context, the mediator, the adapter
		/// selector used to show selected objects, and the workspace passed to the decorators.
		/// </summary>
		private DesignEditor owner;
		/// <summary>
		/// Set while onTextChangeForName or onTextChangeForOffset is writing to the mediator. While
		/// it is true, populate and setNameEdit leave the name and offset edits alone, so the text
		/// being typed is not overwritten.
		/// </summary>
		private bool insideChange = false;
		/// <summary>
		/// Values passed to the base setLayout by setThinCutCheck: LAYOUT_THIN when the thin
		/// section is shown, LAYOUT_THICK otherwise.
		/// </summary>
		private const int LAYOUT_THIN = 0;
		private const int LAYOUT_THICK = 1;
		/// <summary>
		/// Alignment code passed to setTextAlign for every right-aligned label in initForm.
		/// </summary>
		private const int LABEL_ALIGN_RIGHT = 17;

		/// <summary>
		/// Display strings for the extrude type combo. Two are set by field initializers and three
		/// by the static constructor; C# runs the initializers before the static constructor body,
		/// so all five are set before any page exists.
		/// </summary>
		private static readonly string TO_DEPTH = LString.getLocalizedString("EXTRUDE_TO_DEPTH");
		private static readonly string MID_PLANE;
		private static readonly string TO_GEOMETRY;
		private static readonly string THROUGH_ALL = LString.getLocalizedString("EXTRUDE_THROUGH_ALL");
		private static readonly string TO_NEXT;
		/// <summary>
		/// Condition-type codes as stored by the boundary-condition mediator. They are not combo
		/// positions: the combo order depends on the operator, and the map methods below translate
		/// between the two.
		/// </summary>
		private const int TO_DEPTH_INDEX = 0;
		private const int MID_PLANE_INDEX = 1;
		private const int TO_GEOMETRY_INDEX = 2;
		private const int THROUGH_ALL_INDEX = 3;
		private const int TO_NEXT_INDEX = 4;
		/// <summary>
		/// Vertical gap in pixels that setThinCutCheck leaves between the name row and the section
		/// above it.
		/// </summary>
		private const int SPACING = 8;

		/// <summary>
		/// Last condition type this page sent to the boundary-condition mediator.
		/// onExtrusionTypeIndexChanged compares against it so that reselecting the same type is
		/// ignored.
		/// </summary>
		private int currentActiveExtrusionType = TO_DEPTH_INDEX;
		/// <summary>
		/// Interest area the page last showed in bold. populate compares the mediator's current
		/// area against it and redraws the fonts only when the two differ.
		/// </summary>
		private InterestArea lastSetInterestArea;
		private ExtrudeSketchMediator mediator;
		private PageHelper helper;
		/// <summary>
		/// Equation decorators for the four measurement edits; they are created in initMediator and
		/// detached from their edits in onDispose.
		/// </summary>
		private EquationDecorator depthDecorator;
		private EquationDecorator insideDecorator;
		private EquationDecorator outsideDecorator;
		private EquationDecorator draftAngleDecorator;

		/// <summary>
		/// Loads the remaining localized combo labels once per type, before the first page is
		/// built.
		/// </summary>
		static ExtrudeSketchPage()
		{
			MID_PLANE = LString.getLocalizedString("EXTRUDE_MID_PLANE");
			TO_GEOMETRY = LString.getLocalizedString("EXTRUDE_TO_GEOMETRY");
			TO_NEXT = LString.getLocalizedString("EXTRUDE_TO_NEXT");
		}
		/// <summary>
		/// The measurement edits receive the design context before initForm runs. The mediator is
		/// fetched after the controls exist, and setThinCutCheck runs last because it needs both
		/// the mediator's thin flag and the control positions set in initForm.
		/// </summary>
		public ExtrudeSketchPage(DesignEditor owner)
			: base()
		{
			setLocalizationMode(2);
			this.owner = owner;
			DesignContext con = owner.getContext();
			draftAngleEdit.setContext(con);
			depthEdit.setContext(con);
			offsetEdit.setContext(con);
			insideEdit.setContext(con);
			outsideEdit.setContext(con);
			// This call is required by the Microsoft Visual J# .NET Windows Form Designer.
			// This form inherits from a custom base form.  Please make sure your
			// custom base form meets the Visual J# .NET Windows Form designer requirements.
			// If necessary, you may attempt to remove and regenerate this code. If you do
			// so, you will need to set the Form's base back to the original base.
			initForm();
			initUIScheme();
			initMediator();
			setThinCutCheck(mediator.isThin());
		}
		/// <summary>
		/// Starts a solid boss: union operator, not reversed, not thin. The thin layout is applied
		/// before showPage so the page opens at its final height.
		/// </summary>
		public virtual void showBoss()
		{
			mediator.setOperator(BooleanOperator.UNION_OPERATOR);
			mediator.setReversed(false);
			mediator.setThin(false);
			setThinCutCheck(false);
			showPage();
		}
		/// <summary>
		/// Starts a cut: subtraction operator, reversed by default, not thin.
		/// </summary>
		public virtual void showCut()
		{
			mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
			mediator.setReversed(true);
			mediator.setThin(false);
			setThinCutCheck(false);
			showPage();
		}
		/// <summary>
		/// Order matters here. The default name and the titles are set before the dialog opens. The
		/// sketch list is filled after it opens. updatePageHelper(null) then runs a full populate,
		/// or cancels if the mediator is inactive.
		/// </summary>
		public override void showPage()
		{
			initResources();

			setDialogText();

			PageHelper.showPageInDialog(owner, this, helper);

			setSketchList(mediator.getSketch());
			helper.updatePageHelper(null);
		}
		/// <summary>
		/// Same as showBoss, but thin: the mediator's thin flag is set and the inside/outside/gap
		/// section is shown.
		/// </summary>
		public virtual void showThinBoss()
		{
			mediator.setOperator(BooleanOperator.UNION_OPERATOR);
			mediator.setReversed(false);
			mediator.setThin(true);
			setThinCutCheck(true);
			showPage();
		}
		/// <summary>
		/// Same as showCut, but with the thin section shown.
		/// </summary>
		public virtual void showThinCut()
		{
			mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
			mediator.setReversed(true);
			mediator.setThin(true);
			setThinCutCheck(true);
			showPage();
		}
		/// <summary>
		/// Maps the newly focused control to the matching mediator interest area and reports it, so
		/// the mediator knows which input the user is working on. Controls without a mapping, such
		/// as the name edit and the thin offset edits, report UNSPECIFIED.
		/// </summary>
		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
			// Bolds by control identity here. The null interest area matches none of the area
			// comparisons in updateLabelFocus.
			updateLabelFocus(child, null);

			lastSetInterestArea = Mediator.UNSPECIFIED;
			if (child == sketchList)
				lastSetInterestArea = SketchOperationMediator.SELECT_SKETCH;
			else if (child == extrudeTypeCombo)
				lastSetInterestArea = ExtrudeSketchMediator.SET_EXTRUDE_TYPE;
			else if (child == depthEdit)
				lastSetInterestArea = ExtrudeSketchMediator.SET_EXTRUDE_DEPTH;
			else if (child == reverseCheck)
				lastSetInterestArea = ExtrudeSketchMediator.SET_EXTRUDE_DIRECTION;
			else if (child == draftAngleEdit)
				lastSetInterestArea = ExtrudeSketchMediator.SET_DRAFT_ANGLE;
			else if (child == draftOutCheck)
				lastSetInterestArea = ExtrudeSketchMediator.SET_DRAFT_DIRECTION;
			else if (child == targetEdit)
				lastSetInterestArea = ExtrudeSketchMediator.SELECT_TARGET;
			else if (child == offsetEdit)
				lastSetInterestArea = ExtrudeSketchMediator.TARGET_OFFSET;
			else if (child == gapTypeCombo)
				lastSetInterestArea = ThinSketchMediator.GAP_TYPE;
			else if (child == normalDirectionCheck)
				lastSetInterestArea = ExtrudeSketchMediator.SET_NORMAL_DIRECTION;
			else if (child == directionEdit)
				lastSetInterestArea = ExtrudeSketchMediator.SET_CUSTOM_DIRECTION;
			else
				lastSetInterestArea = Mediator.UNSPECIFIED;
			// lastSetInterestArea is stored before the mediator is told. A populate triggered by
			// this change then finds the two areas equal and does not redraw the fonts by area.
			mediator.setCurrentInterestArea(lastSetInterestArea);
		}
		/// <summary>
		/// The OK state is checked once the window handle exists, so the dialog buttons match the
		/// mediator state from the start.
		/// </summary>
		public override void onCreateHandle(Event ev)
		{
			base.onCreateHandle(ev);
			helper.checkDialogOk();
		}
		/// <summary>
		/// Fetches the shared extrude mediator from the design context and wires one decorator to
		/// each measurement edit. The helper is built last and is what later drives populate and
		/// the dialog OK/cancel state.
		/// </summary>
		private void initMediator()
		{
			mediator = owner.getContext().getExtrudeSketchMediator();
			depthDecorator = new DepthDecorator(this, owner, depthEdit);
			depthDecorator.setControlID("depthDecorator");
			insideDecorator = new InsideOffsetDecorator(this, owner, insideEdit);
			insideDecorator.setControlID("insideDecorator");
			outsideDecorator = new OutsideOffsetDecorator(this, owner, outsideEdit);
			outsideDecorator.setControlID("outsideDecorator");
			draftAngleDecorator = new DraftAngleDecorator(this, owner, draftAngleEdit);
			draftAngleDecorator.setControlID("draftAngleDecorator");

			helper = new ExtrudePageHelper(this, this, mediator);
		}
		/// <summary>
		/// Gives the feature a default name when the mediator has none (null or empty).
		/// getIndexedName is given the localized base name. The icon lists are reloaded on every
		/// show.
		/// </summary>
		private void initResources()
		{
			string name = mediator.getName();
			if (name == null || name.Equals(""))
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_ExtrudeSketchPage_502")));

			sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			targetEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			directionEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		}
		/// <summary>
		/// Links the edits to their caption labels.
		/// </summary>
		private void initUIScheme()
		{
			// set the captionLabels for the edits
			nameEdit.setCaptionLabel(nameLabel);
			insideEdit.setCaptionLabel(insideLabel);
			outsideEdit.setCaptionLabel(outsideLabel);
		}
		/// <summary>
		/// Sends the reverse box's checked state straight to the mediator.
		/// </summary>
		private void onClickForReverse(System.Object sender, Event ev)
		{
			bool reverse = ((FlatCheckBox)sender).getChecked();
			mediator.setReversed(reverse);
		}
		/// <summary>
		/// Sends the normal-direction choice to the mediator. The direction list is enabled or
		/// disabled later, when populate calls setDirectionCheck.
		/// </summary>
		private void onClickNormalDirectionCheck(System.Object sender, Event ev)
		{
			bool selectNormal = ((FlatCheckBox)sender).getChecked();
			mediator.setIsNormalDirectionExtrude(selectNormal);
		}
		/// <summary>
		/// Sends the combo's selected position straight to the mediator as the gap type. setGapType
		/// reads it back the same way, so the three combo items must stay in the mediator's
		/// gap-type order.
		/// </summary>
		private void onGapTypeChanged(System.Object sender, Event ev)
		{
			int gapTypeIndex = gapTypeCombo.getSelectedIndex();
			mediator.setGapType(gapTypeIndex);
		}
		/// <summary>
		/// Each click replaces the mediator's draft angle with its reverse and does not read the
		/// checkbox state. The box is then set from isDraftingOutward in populate.
		/// </summary>
		private void onDraftDirection(System.Object source, Event action)
		{
			mediator.setDraftAngle(mediator.getDraftAngle().getAngle().reverse());
		}
		/// <summary>
		/// Translates a mediator condition type into a combo position for the current operator. Cut
		/// order is depth, through all, mid plane, next, geometry; boss order is depth, mid plane,
		/// next, geometry. Example: TO_GEOMETRY_INDEX (2) gives 4 for a cut and 3 for a boss. A
		/// boss has no through-all entry, so THROUGH_ALL_INDEX (3) falls through to 0, the first
		/// item.
		/// </summary>
		private int mapMediatorIndexToComboIndex(int mediatorIndex, BooleanOperator booleanOperator)
		{
			if (booleanOperator.Equals(BooleanOperator.SUBTRACTION_OPERATOR))
			{
				switch (mediatorIndex)
				{

					case TO_DEPTH_INDEX:
						return 0;

					case THROUGH_ALL_INDEX:
						return 1;

					case MID_PLANE_INDEX:
						return 2;

					case TO_NEXT_INDEX:
						return 3;

					case TO_GEOMETRY_INDEX:
						return 4;


				}
			}
			else if (booleanOperator.Equals(BooleanOperator.UNION_OPERATOR))
			{
				switch (mediatorIndex)
				{

					case TO_DEPTH_INDEX:
						return 0;

					case MID_PLANE_INDEX:
						return 1;

					case TO_NEXT_INDEX:
						return 2;

					case TO_GEOMETRY_INDEX:
						return 3;


				}
			}
			// Fallback for unmatched types or other operators. TO_DEPTH_INDEX is 0, which is also
			// the first combo position.
			return TO_DEPTH_INDEX;

		}
		/// <summary>
		/// Inverse of mapMediatorIndexToComboIndex for the same operator. Example: position 1 is
		/// THROUGH_ALL_INDEX (3) for a cut but MID_PLANE_INDEX (1) for a boss. An unmatched
		/// position, such as -1 when nothing is selected, gives TO_DEPTH_INDEX.
		/// </summary>
		private int mapComboIndexToMediatorIndex(int comboIndex, BooleanOperator booleanOperator)
		{
			if (booleanOperator.Equals(BooleanOperator.SUBTRACTION_OPERATOR))
			{
				switch (comboIndex)
				{

					case 0:
						return TO_DEPTH_INDEX;

					case 1:
						return THROUGH_ALL_INDEX;

					case 2:
						return MID_PLANE_INDEX;

					case 3:
						return TO_NEXT_INDEX;

					case 4:
						return TO_GEOMETRY_INDEX;


				}
			}
			else if (booleanOperator.Equals(BooleanOperator.UNION_OPERATOR))
			{

				switch (comboIndex)
				{

					case 0:
						return TO_DEPTH_INDEX;

					case 1:
						return MID_PLANE_INDEX;

					case 2:
						return TO_NEXT_INDEX;

					case 3:
						return TO_GEOMETRY_INDEX;


				}
			}
			return TO_DEPTH_INDEX;

		}
		/// <summary>
		/// Converts the combo selection into a condition type. It returns early when the type
		/// matches currentActiveExtrusionType, so a repeated selection sends nothing to the
		/// mediator.
		/// </summary>
		private void onExtrusionTypeIndexChanged(System.Object source, Event ev)
		{
			int newExtrudeTypeIndex = mapComboIndexToMediatorIndex(extrudeTypeCombo.getSelectedIndex(), mediator.getOperator());
			if (currentActiveExtrusionType == newExtrudeTypeIndex)
				return;
			currentActiveExtrusionType = newExtrudeTypeIndex;
			// Choosing through all also clears the reverse flag before the new condition type is
			// set.
			if (newExtrudeTypeIndex == THROUGH_ALL_INDEX)
				mediator.setReversed(false);

			mediator.getBoundaryConditionMediator().setConditionType(newExtrudeTypeIndex);
		}
		/// <summary>
		/// Pushes the typed offset to the boundary-condition mediator while holding the mediator's
		/// monitor, with insideChange set so populate does not rewrite offsetEdit mid-edit. Blank
		/// text is first turned into 0, so the mediator receives 0 rather than reading an empty
		/// edit.
		/// </summary>
		private void onTextChangeForOffset(System.Object sender, Event ev)
		{
			lock (mediator)
			{
				insideChange = true;
				if (offsetEdit.getText().Trim().Length == 0)
				{
					offsetEdit.setValue(0d);
				}
				mediator.getBoundaryConditionMediator().setTopologyOffset(offsetEdit.getDoubleValue());
				insideChange = false;
			}
		}
		/// <summary>
		/// Removing or clearing the target item sends a null selection for SELECT_TARGET, which
		/// lets the mediator drop the to-geometry target.
		/// </summary>
		private void onRemoveToGeometryTarget(System.Object sender, Event ev)
		{
			mediator.processSelectedObject(null, ExtrudeSketchMediator.SELECT_TARGET);
		}
		/// <summary>
		/// Same pattern for the custom direction: a null selection for SET_CUSTOM_DIRECTION.
		/// </summary>
		private void onRemoveDirectionTarget(System.Object sender, Event ev)
		{
			mediator.processSelectedObject(null, ExtrudeSketchMediator.SET_CUSTOM_DIRECTION);
		}
		/// <summary>
		/// Copies each text change into the mediator under its monitor. insideChange stops
		/// setNameEdit from writing the text back while typing is in progress.
		/// </summary>
		private void onTextChangeForName(System.Object sender, Event ev)
		{
			lock (mediator)
			{
				insideChange = true;
				mediator.setName(nameEdit.getText());
				insideChange = false;
			}
		}
		/// <summary>
		/// Copies all mediator state into the controls; ExtrudePageHelper.updatePageHelper calls
		/// it. The decorators reset first, then titles and the sketch list, then the combo items
		/// for the current operator. The items must be set before setExtrudeType, because it
		/// selects by position in that list.
		/// </summary>
		private void populate()
		{
			depthDecorator.resetValue();
			insideDecorator.resetValue();
			outsideDecorator.resetValue();
			draftAngleDecorator.resetValue();

			setDialogText();
			setSketchList(mediator.getSketch());
			setDraftOutCheck(mediator.isDraftingOutward());

			// Sub-Extrude Combo
			if (mediator.getOperator().Equals(BooleanOperator.SUBTRACTION_OPERATOR))
			{
				// Cut list: these five labels must stay in the order used by both map methods.
				extrudeTypeCombo.setItems(new System.Object[]{TO_DEPTH, THROUGH_ALL, MID_PLANE, 
					TO_NEXT, TO_GEOMETRY});

			}
			else if (mediator.getOperator().Equals(BooleanOperator.UNION_OPERATOR))
			{
				// Boss list: four labels with no through-all entry, in the boss order of the map
				// methods.
				extrudeTypeCombo.setItems(new System.Object[]{TO_DEPTH, MID_PLANE, 	TO_NEXT, 
					TO_GEOMETRY});

			}
			setExtrudeType(mediator.getBoundaryConditionMediator().getConditionType());
			setNameEdit(mediator.getName());


			setTargetEdit(mediator.getBoundaryConditionMediator().getTopology());

			setReverseCheck(mediator.isReversed());
			setDirectionCheck(mediator.isNormalDirectionExtrude());

			setGapType(mediator.getGapType());
			// Skipped while onTextChangeForOffset is running, so the user's text stays in place.
			if (insideChange == false)
				offsetEdit.setValue(mediator.getBoundaryConditionMediator().getTopologyOffset());

			setDirectionEdit(mediator.getBoundaryConditionMediator().getExtrudeDirection());

			// If the mediator's interest area changed since the page last set it, bold the group
			// for the new area by area alone (no focused control).
			InterestArea newInterestArea = mediator.getCurrentInterestArea();
			if (newInterestArea != lastSetInterestArea)
			{
				lastSetInterestArea = mediator.getCurrentInterestArea();
				updateLabelFocus(null, lastSetInterestArea);
			}
		}
		/// <summary>
		/// Refreshes the page title and copies it to the hosting dialog, if one exists yet. On the
		/// first showPage the dialog may not exist, and only the page text is set.
		/// </summary>
		private void setDialogText()
		{
			setPageText();
			StandardDialog dlg = helper.getDialog();

			if (dlg != null)
				dlg.setText(getText());
		}
		/// <summary>
		/// Picks one of four localized keys from the operator and the thin flag. The same key
		/// serves as page text and help ID. Any operator other than subtraction is treated as a
		/// boss.
		/// </summary>
		private void setPageText()
		{
			string pageTextKey = null;
			if (mediator.getOperator().Equals(BooleanOperator.SUBTRACTION_OPERATOR))
			{
				if (mediator.isThin())
					pageTextKey = "Extrude_Thin_Cut";
				else
					pageTextKey = "Extrude_Cut";
			}
			else
			{
				if (mediator.isThin())
					pageTextKey = "Extrude_Thin_Boss";
				else
					pageTextKey = "Extrude_Boss";
			}
			setText(LString.getLocalizedString(pageTextKey));
			setHelpID(pageTextKey);
		}
		private void setDraftOutCheck(bool @checked)
		{
			draftOutCheck.setChecked(@checked);
		}
		/// <summary>
		/// Selects the combo entry for typeIndex and enables only the controls that type uses.
		/// To-geometry enables the target and offset controls and disables the depth group. Every
		/// other type clears the target list. For depth types: to-depth enables depth and reverse,
		/// to-next disables the depth value, through-all disables the whole depth group, and
		/// mid-plane disables reverse.
		/// </summary>
		private void setExtrudeType(int typeIndex)
		{
			// Combo box
			int currentIndex = mapMediatorIndexToComboIndex(typeIndex, mediator.getOperator());
			extrudeTypeCombo.setSelectedIndex(currentIndex);

			// Target
			toGeometryGroupBox.setEnabled(typeIndex == TO_GEOMETRY_INDEX);
			targetEdit.setEnabled(typeIndex == TO_GEOMETRY_INDEX);
			targetLabel.setEnabled(typeIndex == TO_GEOMETRY_INDEX);

			if (typeIndex != TO_GEOMETRY_INDEX)
			{
				targetEdit.removeAll();
			}
			offsetLabel.setEnabled(typeIndex == TO_GEOMETRY_INDEX);
			offsetEdit.setEnabled(typeIndex == TO_GEOMETRY_INDEX);

			// Depth
			if (typeIndex == TO_GEOMETRY_INDEX)
			{
				depthGroupBox.setEnabled(false);
			}
			else if (typeIndex == TO_DEPTH_INDEX)
			{
				depthGroupBox.setEnabled(true);
				depthEdit.setEnabled(true);
				reverseCheck.setEnabled(true);
			}
			else if (typeIndex == TO_NEXT_INDEX)
			{
				depthGroupBox.setEnabled(true);
				depthEdit.setEnabled(false);
				reverseCheck.setEnabled(true);
			}
			else if (typeIndex == THROUGH_ALL_INDEX)
			{
				depthGroupBox.setEnabled(false);
			}
			else if (typeIndex == MID_PLANE_INDEX)
			{
				depthGroupBox.setEnabled(true);
				depthEdit.setEnabled(true);
				reverseCheck.setEnabled(false);
			}
			else
			{
				depthGroupBox.setEnabled(true);
				depthEdit.setEnabled(true);
				reverseCheck.setEnabled(true);
			}
		}
		/// <summary>
		/// Draws each group and its own controls in bold when it matches either the focused control
		/// or the interest area, and in normal font otherwise. Callers pass one of the two and
		/// leave the other null. Each group's fonts are set on every call, so a group that loses
		/// focus returns to normal.
		/// </summary>
		private void updateLabelFocus(Control child, InterestArea targetArea)
		{
			// sketch group
			if (child == sketchList || targetArea == SketchOperationMediator.SELECT_SKETCH)
			{
				// sketch group
				sketchGroupPanel.setFont(BOLD_FONT);
				sketchGroupBox.setFont(BOLD_FONT);
			}
			else
			{
				sketchGroupPanel.setFont(NORMAL_FONT);
				sketchGroupBox.setFont(NORMAL_FONT);
			}

			// direction group
			if (child == normalDirectionCheck || child == directionEdit
				|| targetArea == ExtrudeSketchMediator.SET_NORMAL_DIRECTION
				|| targetArea == ExtrudeSketchMediator.SET_CUSTOM_DIRECTION)
			{
				directionGroupPanel.setFont(BOLD_FONT);
				directionGroupBox.setFont(BOLD_FONT);
			}
			else
			{
				directionGroupPanel.setFont(NORMAL_FONT);
				directionGroupBox.setFont(NORMAL_FONT);
			}

			// The checkbox is bold only for its own control or area; the group box around it is
			// also bold for the custom-direction area.
			normalDirectionCheck.setFont((child != normalDirectionCheck
				&& targetArea != ExtrudeSketchMediator.SET_NORMAL_DIRECTION)
				? NORMAL_FONT : BOLD_FONT);

			if (child == directionEdit || targetArea == ExtrudeSketchMediator.SET_CUSTOM_DIRECTION)
			{
				selectDirectionLabel.setFont(BOLD_FONT);
				directionEdit.setFont(BOLD_FONT);
			}
			else
			{
				selectDirectionLabel.setFont(NORMAL_FONT);
				directionEdit.setFont(NORMAL_FONT);
			}

			// Angle group
			if (child == draftOutCheck || child == draftAngleEdit
				|| targetArea == ExtrudeSketchMediator.SET_DRAFT_ANGLE
				|| targetArea == ExtrudeSketchMediator.SET_DRAFT_DIRECTION)
			{
				angleGroupPanel.setFont(BOLD_FONT);
				angleGroupBox.setFont(BOLD_FONT);
			}
			else
			{
				angleGroupPanel.setFont(NORMAL_FONT);
				angleGroupBox.setFont(NORMAL_FONT);
			}

			draftOutCheck.setFont((child != draftOutCheck
				&& targetArea != ExtrudeSketchMediator.SET_DRAFT_DIRECTION)
				? NORMAL_FONT : BOLD_FONT);
			draftAngleEdit.setFont((child != draftAngleEdit
				&& targetArea != ExtrudeSketchMediator.SET_DRAFT_ANGLE)
				? NORMAL_FONT : BOLD_FONT);
			// Extrude type
			if (child == extrudeTypeCombo
				|| targetArea == ExtrudeSketchMediator.SET_EXTRUDE_TYPE)
			{
				typeGroupPanel.setFont(BOLD_FONT);
				typeGroupBox.setFont(BOLD_FONT);
			}
			else
			{
				typeGroupPanel.setFont(NORMAL_FONT);
				typeGroupBox.setFont(NORMAL_FONT);
			}
			// Depth group
			if (child == depthEdit || child == reverseCheck
				|| targetArea == ExtrudeSketchMediator.SET_EXTRUDE_DIRECTION
				|| targetArea == ExtrudeSketchMediator.SET_EXTRUDE_DEPTH)
			{
				depthGroupPanel.setFont(BOLD_FONT);
				depthGroupBox.setFont(BOLD_FONT);
			}
			else
			{
				depthGroupPanel.setFont(NORMAL_FONT);
				depthGroupBox.setFont(NORMAL_FONT);
			}

			depthEdit.setFont((child != depthEdit && targetArea != ExtrudeSketchMediator.SET_EXTRUDE_DEPTH)
				? NORMAL_FONT : BOLD_FONT);
			reverseCheck.setFont((child != reverseCheck && targetArea != ExtrudeSketchMediator.SET_EXTRUDE_DIRECTION)
				? NORMAL_FONT : BOLD_FONT);
			// Target group
			if (child == targetEdit || child == offsetEdit
				|| targetArea == ExtrudeSketchMediator.SELECT_TARGET
				|| targetArea == ExtrudeSketchMediator.TARGET_OFFSET)
			{
				toGeometryGroupPanel.setFont(BOLD_FONT);
				toGeometryGroupBox.setFont(BOLD_FONT);
			}
			else
			{
				toGeometryGroupPanel.setFont(NORMAL_FONT);
				toGeometryGroupBox.setFont(NORMAL_FONT);
			}

			// Target ...
			if (child == targetEdit || targetArea == ExtrudeSketchMediator.SELECT_TARGET)
			{
				targetLabel.setFont(BOLD_FONT);
				targetEdit.setFont(BOLD_FONT);
			}
			else
			{
				targetLabel.setFont(NORMAL_FONT);
				targetEdit.setFont(NORMAL_FONT);
			}
			// Offset ...
			if (child == offsetEdit || targetArea == ExtrudeSketchMediator.TARGET_OFFSET)
			{
				offsetLabel.setFont(BOLD_FONT);
				offsetEdit.setFont(BOLD_FONT);
			}
			else
			{
				offsetLabel.setFont(NORMAL_FONT);
				offsetEdit.setFont(NORMAL_FONT);
			}
			// Gap type
			gapTypeLabel.setFont((child != gapTypeCombo && targetArea != ThinSketchMediator.GAP_TYPE)
				? NORMAL_FONT : BOLD_FONT);
		}
		/// <summary>
		/// Skipped while onTextChangeForName is writing, so populate does not reset the text and
		/// caret during typing.
		/// </summary>
		private void setNameEdit(System.String name)
		{
			if (insideChange == false)
				nameEdit.setText(name);
		}
		private void setReverseCheck(bool @checked)
		{
			reverseCheck.setChecked(@checked);
		}
		/// <summary>
		/// A checked normal-direction box disables the custom direction list and its label;
		/// unchecking it enables both.
		/// </summary>
		private void setDirectionCheck(bool @checked)
		{
			bool editIsActive = true;
			normalDirectionCheck.setChecked(@checked);

			directionEdit.setEnabled(!@checked && editIsActive);
			selectDirectionLabel.setEnabled(!@checked && editIsActive);
		}
		private void setGapType(int typeIndex)
		{
			gapTypeCombo.setSelectedIndex(typeIndex);
		}
		/// <summary>
		/// Rebuilds the one-item sketch list from the mediator's sketch, which may be null. It uses
		/// forceAdapter where the target and direction lists use getAdapter. The helper re-checks
		/// the dialog OK state after each rebuild.
		/// </summary>
		private void setSketchList(IDesignSketch sketch)
		{
			sketchList.removeAll();
			if (sketch != null)
			{
				IAdapter adapter = owner.getAdapterSelector().forceAdapter(sketch);
				sketchList.addItem(adapter);
			}
			helper.checkDialogOk();
		}
		/// <summary>
		/// Shows the to-geometry target, if there is one, as a single adapter item.
		/// </summary>
		private void setTargetEdit(MatingInstance target)
		{
			targetEdit.removeAll();
			if (target != null)
			{
				targetEdit.addItem(owner.getAdapterSelector().getAdapter(target));
			}
		}
		/// <summary>
		/// Shows the custom extrude direction, if there is one, as a single adapter item.
		/// </summary>
		private void setDirectionEdit(System.Object selectedDirection)
		{
			directionEdit.removeAll();
			if (selectedDirection != null)
			{
				directionEdit.addItem(owner.getAdapterSelector().getAdapter(selectedDirection));
			}
		}
		/// <summary>
		/// Shows or hides the thin section and moves the name row below whichever section is last,
		/// then sizes the page to fit. Thin: thinBox bottom is 236 + 67 = 303, so the name row sits
		/// at 311 and the height is 311 + 23 + 4 = 338. Not thin: the angle panel bottom is 151 +
		/// 82 = 233, so the name row sits at 241 and the height is 268.
		/// </summary>
		private void setThinCutCheck(bool thinChecked)
		{
			thinBox.setVisible(thinChecked);

			if (thinChecked)
			{
				nameEdit.setTop(thinBox.getBottom() + ExtrudeSketchPage.SPACING);
				nameLabel.setTop(thinBox.getBottom() + ExtrudeSketchPage.SPACING);
			}
			else
			{
				nameEdit.setTop(angleGroupPanel.getBottom() + ExtrudeSketchPage.SPACING);
				nameLabel.setTop(angleGroupPanel.getBottom() + ExtrudeSketchPage.SPACING);
			}

			setHeight(nameLabel.getBottom() + 4);
			setLayout(thinChecked ? LAYOUT_THIN : LAYOUT_THICK);
		}
		/// <summary>
		/// Wired to both the remove and clear-all events of the sketch list; in either case
		/// everything is cleared from the mediator.
		/// </summary>
		private void onClearAllItems(System.Object sender, Event ev)
		{
			mediator.removeAll();
		}
		/// <summary>
		/// Hands the mediator the sources of the items still unselected in the sketch list.
		/// </summary>
		private void onRemoveItems(System.Object sender, Event ev)
		{
			mediator.selectAll(AdapterSelector.getAllSources(sketchList.getUnselectedItems()));
		}
		/// <summary>
		/// Only blank text is handled here, by setting a zero angle.
		/// </summary>
		private void ondraftAngleValueChanged(System.Object sender, Event ev)
		{
			if (draftAngleEdit.getText().Trim().Length == 0)
				mediator.setDraftAngle(AngleUV.ZERO);
		}
		/// <summary>
		/// Detaches each decorator from its edit after the base disposal, so the decorators no
		/// longer reference those controls.
		/// </summary>
		public override void onDispose(Event e)
		{
			base.onDispose(e);
			depthDecorator.setBuddy(null);
			insideDecorator.setBuddy(null);
			outsideDecorator.setBuddy(null);
			draftAngleDecorator.setBuddy(null);
		}
		/// <summary>
		/// Creates the fixed layout. Sizes and positions are in pixels relative to the parent, and
		/// the setNewControls calls at the end build the nesting. The name row starts at y 264, and
		/// setThinCutCheck moves it and resizes the page after the mediator's thin flag is known.
		/// </summary>
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(334, 350));
			this.setText(LString.getLocalizedString("Extrude_Sketch_Page"));
			this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
			// 
			// sketchGroupPanel
			// 
			this.sketchGroupPanel.setControlID("sketchGroupPanel");
			this.sketchGroupPanel.setLocation(new com.ms.wfc.ui.Point(4, 0));
			this.sketchGroupPanel.setSize(new com.ms.wfc.ui.Point(152, 44));
			this.sketchGroupPanel.setTabStop(false);
			// 
			// sketchGroupBox
			// 
			this.sketchGroupBox.setControlID("sketchGroupBox");
			this.sketchGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.sketchGroupBox.setSize(new com.ms.wfc.ui.Point(152, 44));
			this.sketchGroupBox.setTabIndex(14);
			this.sketchGroupBox.setTabStop(false);
			this.sketchGroupBox.setText(LString.getLocalizedString("SKETCH_LABEL"));
			// 
			// sketchList
			// 
			this.sketchList.setControlID("sketchList");
			this.sketchList.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.sketchList.setSize(new com.ms.wfc.ui.Point(136, 20));
			this.sketchList.setTabIndex(1);
			this.sketchList.setText("");
			this.sketchList.setDrawMode(1);
			this.sketchList.setSelectionMode(3);
			this.sketchList.setUseTabStops(true);
			// Both the remove and clear-all events of the sketch list go to onClearAllItems.
			this.sketchList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			this.sketchList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			// 
			// directionGroupPanel
			// 
			this.directionGroupPanel.setControlID("directionGroupPanel");
			this.directionGroupPanel.setLocation(new com.ms.wfc.ui.Point(4, 49));
			this.directionGroupPanel.setSize(new com.ms.wfc.ui.Point(152, 96));
			this.directionGroupPanel.setTabStop(false);
			// 
			// directionGroupBox
			// 
			this.directionGroupBox.setControlID("directionGroupBox");
			this.directionGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.directionGroupBox.setSize(new com.ms.wfc.ui.Point(152, 96));
			this.directionGroupBox.setTabIndex(17);
			this.directionGroupBox.setTabStop(false);
			this.directionGroupBox.setText(LString.getLocalizedString("DLG_EXTRUDE_DIRECTION"));
			// 
			// normalDirectionCheck
			// 
			this.normalDirectionCheck.setControlID("normalDirectionCheck");
			this.normalDirectionCheck.setLocation(new com.ms.wfc.ui.Point(8, 18));
			this.normalDirectionCheck.setSize(new com.ms.wfc.ui.Point(100, 23));
			this.normalDirectionCheck.setTabIndex(7);
			this.normalDirectionCheck.setText(LString.getLocalizedString("DLG_EXTRUDE_ALONG_NORMAL"));
			this.normalDirectionCheck.setChecked(false);
			this.normalDirectionCheck.setThreeState(false);
			this.normalDirectionCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			this.normalDirectionCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickNormalDirectionCheck"));
			// 
			// selectDirectionLabel
			// 
			this.selectDirectionLabel.setControlID("selectDirectionLabel");
			this.selectDirectionLabel.setLocation(new com.ms.wfc.ui.Point(8, 44));
			this.selectDirectionLabel.setSize(new com.ms.wfc.ui.Point(56, 23));
			this.selectDirectionLabel.setTabIndex(0);
			this.selectDirectionLabel.setTabStop(false);
			this.selectDirectionLabel.setText(LString.getLocalizedString("DLG_EXTRUDE_SELECT"));
			this.selectDirectionLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// directionEdit
			// 
			this.directionEdit.setControlID("directionEdit");
			this.directionEdit.setLocation(new com.ms.wfc.ui.Point(8, 68));
			this.directionEdit.setSize(new com.ms.wfc.ui.Point(136, 20));
			this.directionEdit.setTabIndex(8);
			this.directionEdit.setText("");
			this.directionEdit.setDrawMode(1);
			this.directionEdit.setSelectionMode(3);
			this.directionEdit.setUseTabStops(true);
			this.directionEdit.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveDirectionTarget"));
			this.directionEdit.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onRemoveDirectionTarget"));
			// 
			// angleGroupPanel
			// 
			this.angleGroupPanel.setControlID("angleGroupPanel");
			this.angleGroupPanel.setLocation(new com.ms.wfc.ui.Point(4, 151));
			this.angleGroupPanel.setSize(new com.ms.wfc.ui.Point(152, 82));
			this.angleGroupPanel.setTabStop(false);
			// 
			// angleGroupBox
			// 
			this.angleGroupBox.setControlID("angleGroupBox");
			this.angleGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.angleGroupBox.setSize(new com.ms.wfc.ui.Point(152, 82));
			this.angleGroupBox.setTabIndex(14);
			this.angleGroupBox.setTabStop(false);
			this.angleGroupBox.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_509"));
			// 
			// draftAngleEdit
			// 
			this.draftAngleEdit.setControlID("draftAngleEdit");
			this.draftAngleEdit.setLocation(new com.ms.wfc.ui.Point(8, 26));
			this.draftAngleEdit.setSize(new com.ms.wfc.ui.Point(135, 20));
			this.draftAngleEdit.setTabIndex(0);
			this.draftAngleEdit.setText("");
			this.draftAngleEdit.setAcceptEquations(false);
			// The angle edit starts empty; populate fills it through the draft angle decorator's
			// resetValue.
			this.draftAngleEdit.setAngle(null);
			this.draftAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "ondraftAngleValueChanged"));
			// 
			// draftOutCheck
			// 
			this.draftOutCheck.setControlID("draftOutCheck");
			this.draftOutCheck.setLocation(new com.ms.wfc.ui.Point(24, 50));
			this.draftOutCheck.setSize(new com.ms.wfc.ui.Point(80, 23));
			this.draftOutCheck.setTabIndex(1);
			this.draftOutCheck.setText(LString.getLocalizedString("EXTRUDE_DRAFT_OUTWARD"));
			this.draftOutCheck.setChecked(false);
			this.draftOutCheck.setThreeState(false);
			this.draftOutCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			this.draftOutCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDraftDirection"));
			// 
			// typeGroupPanel
			// 
			this.typeGroupPanel.setControlID("typeGroupPanel");
			this.typeGroupPanel.setLocation(new com.ms.wfc.ui.Point(164, 0));
			this.typeGroupPanel.setSize(new com.ms.wfc.ui.Point(168, 233));
			this.typeGroupPanel.setTabStop(false);
			// 
			// typeGroupBox
			// 
			this.typeGroupBox.setControlID("typeGroupBox");
			this.typeGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.typeGroupBox.setSize(new com.ms.wfc.ui.Point(168, 233));
			this.typeGroupBox.setTabIndex(14);
			this.typeGroupBox.setTabStop(false);
			this.typeGroupBox.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_508"));
			// 
			// extrudeTypeCombo
			// 
			this.extrudeTypeCombo.setControlID("extrudeTypeCombo");
			this.extrudeTypeCombo.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.extrudeTypeCombo.setSize(new com.ms.wfc.ui.Point(152, 21));
			this.extrudeTypeCombo.setTabIndex(2);
			this.extrudeTypeCombo.setText("");
			this.extrudeTypeCombo.setMaxDropDownItems(9);
			this.extrudeTypeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.extrudeTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onExtrusionTypeIndexChanged"));
			// 
			// depthGroupPanel
			// 
			this.depthGroupPanel.setControlID("depthGroupPanel");
			this.depthGroupPanel.setLocation(new com.ms.wfc.ui.Point(8, 49));
			this.depthGroupPanel.setSize(new com.ms.wfc.ui.Point(152, 68));
			this.depthGroupPanel.setTabStop(false);
			// 
			// depthGroupBox
			// 
			this.depthGroupBox.setControlID("depthGroupBox");
			this.depthGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.depthGroupBox.setSize(new com.ms.wfc.ui.Point(152, 68));
			this.depthGroupBox.setTabIndex(17);
			this.depthGroupBox.setTabStop(false);
			this.depthGroupBox.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_524"));
			// 
			// depthEdit
			// 
			this.depthEdit.setControlID("depthEdit");
			this.depthEdit.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.depthEdit.setSize(new com.ms.wfc.ui.Point(130, 21));
			this.depthEdit.setTabIndex(5);
			this.depthEdit.setText("");
			this.depthEdit.setAcceptEquations(false);
			// 
			// reverseCheck
			// 
			this.reverseCheck.setControlID("reverseCheck");
			this.reverseCheck.setLocation(new com.ms.wfc.ui.Point(16, 40));
			this.reverseCheck.setSize(new com.ms.wfc.ui.Point(72, 23));
			this.reverseCheck.setTabIndex(6);
			this.reverseCheck.setText(LString.getLocalizedString("EXTRUDE_REVERSE"));
			this.reverseCheck.setChecked(false);
			this.reverseCheck.setThreeState(false);
			this.reverseCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			this.reverseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForReverse"));
			// 
			// toGeometryGroupPanel
			// 
			this.toGeometryGroupPanel.setControlID("toGeometryGroupPanel");
			this.toGeometryGroupPanel.setLocation(new com.ms.wfc.ui.Point(8, 120));
			this.toGeometryGroupPanel.setSize(new com.ms.wfc.ui.Point(152, 103));
			this.toGeometryGroupPanel.setTabStop(false);
			// 
			// toGeometryGroupBox
			// 
			this.toGeometryGroupBox.setControlID("toGeometryGroupBox");
			this.toGeometryGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.toGeometryGroupBox.setSize(new com.ms.wfc.ui.Point(152, 103));
			this.toGeometryGroupBox.setTabIndex(14);
			this.toGeometryGroupBox.setTabStop(false);
			this.toGeometryGroupBox.setText(LString.getLocalizedString("RENVONIX_TO_GEOMETRY"));
			// 
			// targetEdit
			// 
			this.targetEdit.setControlID("targetEdit");
			this.targetEdit.setLocation(new com.ms.wfc.ui.Point(8, 31));
			this.targetEdit.setSize(new com.ms.wfc.ui.Point(130, 20));
			this.targetEdit.setTabIndex(3);
			this.targetEdit.setText("");
			this.targetEdit.setDrawMode(1);
			this.targetEdit.setSelectionMode(3);
			this.targetEdit.setUseTabStops(true);
			this.targetEdit.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveToGeometryTarget"));
			this.targetEdit.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onRemoveToGeometryTarget"));
			// 
			// targetLabel
			// 
			this.targetLabel.setControlID("targetLabel");
			this.targetLabel.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.targetLabel.setSize(new com.ms.wfc.ui.Point(96, 23));
			this.targetLabel.setTabIndex(6);
			this.targetLabel.setTabStop(false);
			this.targetLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_516"));
			this.targetLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// offsetEdit
			// 
			this.offsetEdit.setControlID("offsetEdit");
			this.offsetEdit.setLocation(new com.ms.wfc.ui.Point(8, 71));
			this.offsetEdit.setSize(new com.ms.wfc.ui.Point(130, 20));
			this.offsetEdit.setTabIndex(5);
			this.offsetEdit.setText("");
			this.offsetEdit.setAcceptEquations(false);
			// Changes in this edit reach the mediator through onTextChangeForOffset, not through
			// an equation decorator.
			this.offsetEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForOffset"));
			// 
			// offsetLabel
			// 
			this.offsetLabel.setControlID("offsetLabel");
			this.offsetLabel.setLocation(new com.ms.wfc.ui.Point(8, 55));
			this.offsetLabel.setSize(new com.ms.wfc.ui.Point(104, 23));
			this.offsetLabel.setTabIndex(9);
			this.offsetLabel.setTabStop(false);
			this.offsetLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_517"));
			this.offsetLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// thinBox
			// 
			this.thinBox.setControlID("thinBox");
			// The thin section spans the full page width below both columns; setThinCutCheck shows
			// or hides it.
			this.thinBox.setLocation(new com.ms.wfc.ui.Point(4, 236));
			this.thinBox.setSize(new com.ms.wfc.ui.Point(328, 67));
			this.thinBox.setTabIndex(13);
			this.thinBox.setTabStop(false);
			this.thinBox.setText(LString.getLocalizedString("EXTRUDE_THIN"));
			// 
			// insideLabel
			// 
			this.insideLabel.setControlID("insideLabel");
			this.insideLabel.setLocation(new com.ms.wfc.ui.Point(128, 16));
			this.insideLabel.setSize(new com.ms.wfc.ui.Point(48, 23));
			this.insideLabel.setTabIndex(2);
			this.insideLabel.setTabStop(false);
			this.insideLabel.setText(LString.getLocalizedString("EXTRUDE_INSIDE"));
			this.insideLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// insideEdit
			// 
			this.insideEdit.setControlID("insideEdit");
			this.insideEdit.setLocation(new com.ms.wfc.ui.Point(128, 35));
			this.insideEdit.setSize(new com.ms.wfc.ui.Point(115, 20));
			this.insideEdit.setTabIndex(3);
			this.insideEdit.setText("");
			this.insideEdit.setAcceptEquations(false);
			// 
			// outsideLabel
			// 
			this.outsideLabel.setControlID("outsideLabel");
			this.outsideLabel.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.outsideLabel.setSize(new com.ms.wfc.ui.Point(48, 23));
			this.outsideLabel.setTabIndex(0);
			this.outsideLabel.setTabStop(false);
			this.outsideLabel.setText(LString.getLocalizedString("EXTRUDE_OUTSIDE"));
			this.outsideLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// outsideEdit
			// 
			this.outsideEdit.setControlID("outsideEdit");
			this.outsideEdit.setLocation(new com.ms.wfc.ui.Point(8, 35));
			this.outsideEdit.setSize(new com.ms.wfc.ui.Point(115, 20));
			this.outsideEdit.setTabIndex(1);
			this.outsideEdit.setText("");
			this.outsideEdit.setAcceptEquations(false);
			// 
			// gapTypeLabel
			// 
			this.gapTypeLabel.setControlID("gapTypeLabel");
			this.gapTypeLabel.setLocation(new com.ms.wfc.ui.Point(248, 12));
			this.gapTypeLabel.setSize(new com.ms.wfc.ui.Point(64, 23));
			this.gapTypeLabel.setTabIndex(11);
			this.gapTypeLabel.setTabStop(false);
			this.gapTypeLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_518"));
			this.gapTypeLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// gapTypeCombo
			// 
			this.gapTypeCombo.setControlID("gapTypeCombo");
			this.gapTypeCombo.setLocation(new com.ms.wfc.ui.Point(248, 35));
			this.gapTypeCombo.setSize(new com.ms.wfc.ui.Point(72, 21));
			this.gapTypeCombo.setTabIndex(12);
			this.gapTypeCombo.setText("");
			this.gapTypeCombo.setMaxDropDownItems(4);
			this.gapTypeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			// Gap type labels in mediator gap-type order, because onGapTypeChanged and setGapType
			// use combo positions as gap types.
			gapTypeCombo.setItems(new System.Object[]{LString.getLocalizedString("DLG_ExtrudeSketchPage_519"), LString.getLocalizedString("DLG_ExtrudeSketchPage_520"), LString.getLocalizedString("DLG_ExtrudeSketchPage_521")});
			this.gapTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onGapTypeChanged"));
			// 
			// nameEdit
			// 
			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new com.ms.wfc.ui.Point(64, 264));
			this.nameEdit.setSize(new com.ms.wfc.ui.Point(268, 20));
			this.nameEdit.setTabIndex(16);
			this.nameEdit.setText("");
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
			// 
			// nameLabel
			// 
			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new com.ms.wfc.ui.Point(16, 264));
			this.nameLabel.setSize(new com.ms.wfc.ui.Point(48, 23));
			this.nameLabel.setTabIndex(15);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
			this.nameLabel.setTextAlign(LABEL_ALIGN_RIGHT);
			// 
			// ExtrudeSketchPage
			// 
			this.setNewControls(new com.ms.wfc.ui.Control[] { 
															this.sketchGroupPanel, 
															this.directionGroupPanel, 
															this.angleGroupPanel, 
															this.typeGroupPanel, 
															this.thinBox, 
															this.nameLabel, 
															this.nameEdit});
			this.sketchGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																				 this.sketchGroupBox});
			this.sketchGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																			   this.sketchList});
			this.angleGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																				this.angleGroupBox});
			this.angleGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																			  this.draftOutCheck, 
																			  this.draftAngleEdit});
			this.thinBox.setNewControls(new com.ms.wfc.ui.Control[] {
																		this.insideEdit, 
																		this.outsideEdit, 
																		this.insideLabel, 
																		this.outsideLabel, 
																		this.gapTypeLabel, 
																		this.gapTypeCombo});
			this.directionGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																					this.directionGroupBox});
			this.directionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																				  this.normalDirectionCheck, 
																				  this.selectDirectionLabel, 
																				  this.directionEdit});
			this.typeGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																			   this.typeGroupBox});
			this.typeGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																			 this.extrudeTypeCombo, 
																			 this.depthGroupPanel, 
																			 this.toGeometryGroupPanel});
			this.depthGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																				this.depthGroupBox});
			this.depthGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																			  this.depthEdit, 
																			  this.reverseCheck});
			this.toGeometryGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																					 this.toGeometryGroupBox});
			this.toGeometryGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																				   this.targetEdit, 
																				   this.targetLabel, 
																				   this.offsetEdit, 
																				   this.offsetLabel});
		}

		/// <summary>
		/// Binds depthEdit to the depth parameter of the boundary-condition mediator. It reads the
		/// page's mediator on each call.
		/// </summary>
		public class DepthDecorator : EquationDecorator
		{
			private ExtrudeSketchPage page;

			public DepthDecorator(ExtrudeSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
				// The page field is assigned first, and a null page is still rejected with an
				// exception.
				if (page == null)
					throw new System.NullReferenceException();
			}
			public override IParameter getParameter()
			{
				return page.mediator.getBoundaryConditionMediator().getDepth();
			}
			public override void setParameterValue(System.Object value)
			{
				page.mediator.getBoundaryConditionMediator().setDepth(value);
			}
		}
		/// <summary>
		/// Binds insideEdit to the mediator's inside offset parameter for thin features.
		/// </summary>
		public class InsideOffsetDecorator : EquationDecorator
		{
			private ExtrudeSketchPage page;

			public InsideOffsetDecorator(ExtrudeSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
				if (page == null)
					throw new System.NullReferenceException();
			}
			public override IParameter getParameter()
			{
				return page.mediator.getInsideOffset();
			}
			public override void setParameterValue(System.Object value)
			{
				page.mediator.setInsideOffset(value);
			}
		}
		/// <summary>
		/// Binds outsideEdit to the mediator's outside offset parameter for thin features.
		/// </summary>
		public class OutsideOffsetDecorator : EquationDecorator
		{
			private ExtrudeSketchPage page;

			public OutsideOffsetDecorator(ExtrudeSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
				if (page == null)
					throw new System.NullReferenceException();
			}
			public override IParameter getParameter()
			{
				return page.mediator.getOutsideOffset();
			}
			public override void setParameterValue(System.Object value)
			{
				page.mediator.setOutsideOffset(value);
			}
		}
		/// <summary>
		/// Binds draftAngleEdit to the mediator's draft angle. onDraftDirection and
		/// ondraftAngleValueChanged also write that value directly.
		/// </summary>
		public class DraftAngleDecorator : EquationDecorator
		{
			private ExtrudeSketchPage page;

			public DraftAngleDecorator(ExtrudeSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
				: base(editor, edit)
			{
				this.page = page;
				if (page == null)
					throw new System.NullReferenceException();
			}
			public override IParameter getParameter()
			{
				return page.mediator.getDraftAngle();
			}
			public override void setParameterValue(System.Object v)
			{
				page.mediator.setDraftAngle(v);
			}
		}
		/// <summary>
		/// Page helper that also reaches into the page's private mediator and populate method.
		/// </summary>
		public class ExtrudePageHelper : PageHelper
		{
			private ExtrudeSketchPage page;

			public ExtrudePageHelper(ExtrudeSketchPage page, UserControl control, Mediator pageMediator)
				: base(control, pageMediator)
			{
				this.page = page;
				if (page == null)
					throw new System.NullReferenceException();
			}

			/// <summary>
			/// Closes the dialog through processCancel once the mediator is no longer active.
			/// Otherwise it refreshes every control from the mediator and re-checks the OK state.
			/// The argument is not used.
			/// </summary>
			public override void updatePageHelper(System.Object argument)
			{
				if (page.mediator.isActive() == false)
					processCancel(getDialog());
				else
				{
					// Values of edits are already flushed into Mediator
					page.populate();
					checkDialogOk();
				}
			}
		}
	}
}
