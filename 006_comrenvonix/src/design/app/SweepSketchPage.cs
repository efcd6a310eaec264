/*
 * Builds and drives the sweep feature page. initForm lays out the controls, and a
 * SweepSketchMediator taken from the owner's context holds the feature state that the page shows
 * and edits. Control events write single values into the mediator.
 * SweepPageHelper.updatePageHelper either cancels the dialog when the mediator is inactive or
 * calls populate, which reloads every control from the mediator. Three EquationDecorator
 * subclasses bind the draft angle, inside offset and outside offset edits to mediator parameters.
 * The show methods set the boolean operator and thin flag first, because initResources reads them
 * to choose the title, help ID and layout.
 */
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Point = com.ms.wfc.ui.Point;

namespace com.renvonix.design.app
{
	public partial class SweepSketchPage : StandardPage
	{
		/// <summary>
		/// Resolves the localized sweep type names once for the class, before any page builds its
		/// sweep type combo from them.
		/// </summary>
		static SweepSketchPage()
		{
			ENTIRE_PATH = LString.getLocalizedString("DLG_SweepSketchPage_704");
			TO_GEOMETRY = LString.getLocalizedString("DLG_SweepSketchPage_706");
		}

		private static readonly System.String ENTIRE_PATH;
		private static readonly System.String TO_GEOMETRY;
		private static readonly System.String TO_NEXT;

		private const int LABEL_TEXT_ALIGN = 17;

		/// <summary>
		/// Sets the position, size, tab order, text and handlers of every control created in the
		/// constructor, then builds the nesting: each section is a FlatPanel holding a FlatGroupBox
		/// holding that section's inputs, and the page holds the five panels plus the name label
		/// and edit. It must run after the constructor has created the controls, since it
		/// dereferences each field.
		/// </summary>
		private void  initForm()
		{
			// Initial size only; setThinCheck later sets the height to 222 or 290 depending on the
			// thin flag.
			this.setSize(new Point(314, 348));

			sketchBoxPanel.setControlID("sketchBoxPanel");
			sketchBoxPanel.setLocation(new Point(2, 0));
			sketchBoxPanel.setSize(new Point(152, 65));
			sketchBoxPanel.setTabStop(false);
			sketchBox.setControlID("sketchBox");
			sketchBox.setLocation(new Point(0, 0));
			sketchBox.setSize(new Point(152, 65));
			sketchBox.setTabStop(false);
			sketchBox.setText(LString.getLocalizedString("DLG_SWEEP_SKETCH_TO_SWEEP"));
			sketchList.setControlID("sketchList");
			sketchList.setLocation(new Point(8, 16));
			sketchList.setSize(new Point(136, 19));
			sketchList.setTabIndex(1);
			sketchList.setText("");
			sketchList.setSelectionMode(SelectionMode.MULTIEXTENDED);
			sketchList.setUseTabStops(true);
			// Removal and clear-all on the sketch list are routed to onRemoveSketches and
			// onClearAllSketches, which update the mediator.
			sketchList.addOnRemoveItems(new EventHandler(this, "onRemoveSketches"));
			sketchList.addOnClearAllItems(new EventHandler(this, "onClearAllSketches"));
			rigidCheck.setControlID("rigidCheck");
			rigidCheck.setLocation(new Point(16, 40));
			rigidCheck.setSize(new Point(60, 18));
			rigidCheck.setTabIndex(4);
			rigidCheck.setText(LString.getLocalizedString("DLG_SweepSketchPage_708"));
			rigidCheck.setChecked(false);
			rigidCheck.setThreeState(false);
			rigidCheck.setCheckState(CheckState.UNCHECKED);
			rigidCheck.addOnClick(new EventHandler(this, "onClickForRigid"));
			pathBoxPanel.setControlID("pathBoxPanel");
			pathBoxPanel.setLocation(new Point(2, 73));
			pathBoxPanel.setSize(new Point(152, 117));
			pathBoxPanel.setTabStop(false);
			pathBox.setControlID("pathBox");
			pathBox.setLocation(new Point(0, 0));
			pathBox.setSize(new Point(152, 117));
			pathBox.setTabStop(false);
			pathBox.setText(LString.getLocalizedString("DLG_SWEEP_PATH_OBJECT"));
			pathList.setControlID("pathList");
			pathList.setLocation(new Point(8, 15));
			pathList.setSize(new Point(136, 101));
			pathList.setTabIndex(3);
			pathList.setText("");
			pathList.setUseTabStops(true);
			pathList.addOnRemoveItems(new EventHandler(this, "onRemovePathObjects"));
			pathList.addOnClearAllItems(new EventHandler(this, "onClearAllPathObjects"));
			fromFileButton.setControlID("fromFileButton");
			fromFileButton.setLocation(new Point(16, 84));
			fromFileButton.setSize(new Point(64, 23));
			fromFileButton.setTabIndex(5);
			fromFileButton.setText(LString.getLocalizedString("DLG_SweepSketchPage_707"));
			fromFileButton.setDialogResult(DialogResult.NONE);
			fromFileButton.addOnClick(new EventHandler(this, "onClickFromFile"));
			// Disabled and hidden at creation; onClickFromFile runs only if the button is later
			// shown and enabled.
			fromFileButton.setEnabled(false);
			fromFileButton.hide();
			sweepTypeBoxPanel.setControlID("sweepTypeBoxPanel");
			sweepTypeBoxPanel.setLocation(new Point(162, 0));
			sweepTypeBoxPanel.setSize(new Point(152, 121));
			sweepTypeBoxPanel.setTabStop(false);
			sweepTypeBox.setControlID("sweepTypeBox");
			sweepTypeBox.setLocation(new Point(0, 0));
			sweepTypeBox.setSize(new Point(152, 121));
			sweepTypeBox.setTabStop(false);
			sweepTypeBox.setText(LString.getLocalizedString("DLG_SWEEP_TYPE"));
			sweepTypeCombo.setControlID("sweepTypeCombo");
			sweepTypeCombo.setLocation(new Point(8, 15));
			sweepTypeCombo.setSize(new Point(136, 21));
			sweepTypeCombo.setTabIndex(2);
			sweepTypeCombo.setText("");
			sweepTypeCombo.setMaxDropDownItems(9);
			sweepTypeCombo.addOnSelectedIndexChanged(new EventHandler(this, "onSweepTypeIndexChanged"));
			sweepTypeCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
			// Item order defines the sweep type index kept by the mediator: 0 for ENTIRE_PATH, 1
			// for TO_GEOMETRY, the index that setSweepTypeIndex and setRigidCheck test for.
			sweepTypeCombo.setItems(new object[]{ENTIRE_PATH, TO_GEOMETRY});
			toGeometryList.setControlID("toGeometryList");
			toGeometryList.setLocation(new Point(16, 55));
			toGeometryList.setSize(new Point(112, 20));
			toGeometryList.setTabIndex(3);
			toGeometryList.setDrawMode(DrawMode.OWNERDRAWFIXED);
			toGeometryList.setSelectionMode(SelectionMode.MULTIEXTENDED);
			toGeometryList.setUseTabStops(true);
			toGeometryLabel.setControlID("toGeometryLabel");
			toGeometryLabel.setLocation(new Point(16, 39));
			toGeometryLabel.setSize(new Point(100, 17));
			toGeometryLabel.setTabIndex(6);
			toGeometryLabel.setTabStop(false);
			toGeometryLabel.setText(LString.getLocalizedString("DLG_SWEEP_GEOMETRY_TARGET"));
			toGeometryLabel.setTextAlign(LABEL_TEXT_ALIGN);
			toGeometryOffsetEdit.setControlID("toGeometryOffsetEdit");
			toGeometryOffsetEdit.setLocation(new Point(16, 90));
			toGeometryOffsetEdit.setSize(new Point(112, 20));
			toGeometryOffsetEdit.setTabIndex(5);
			toGeometryOffsetEdit.setText("");
			// Plain distances only; unlike the three decorated edits, this offset is read with
			// getDoubleValue and written to the mediator as a number.
			toGeometryOffsetEdit.setAcceptEquations(false);
			toGeometryOffsetEdit.addOnValueChanged(new EventHandler(this, "onValueChangeForToGeometryOffset"));
			toGeometryOffsetLabel.setControlID("toGeometryOffsetLabel");
			toGeometryOffsetLabel.setLocation(new Point(16, 74));
			toGeometryOffsetLabel.setSize(new Point(100, 20));
			toGeometryOffsetLabel.setTabIndex(9);
			toGeometryOffsetLabel.setTabStop(false);
			toGeometryOffsetLabel.setText(LString.getLocalizedString("DLG_SWEEP_GEOMETRY_OFFSET"));
			toGeometryOffsetLabel.setTextAlign(LABEL_TEXT_ALIGN);
			draftAngleBoxPanel.setControlID("draftAngleBoxPanel");
			draftAngleBoxPanel.setLocation(new Point(162, 127));
			draftAngleBoxPanel.setSize(new Point(152, 63));
			draftAngleBoxPanel.setTabStop(false);
			draftAngleBox.setControlID("draftAngleBox");
			draftAngleBox.setLocation(new Point(0, 0));
			draftAngleBox.setSize(new Point(152, 63));
			draftAngleBox.setTabIndex(9);
			draftAngleBox.setTabStop(false);
			draftAngleBox.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_509"));
			draftAngleEdit.setControlID("draftAngleEdit");
			draftAngleEdit.setLocation(new Point(8, 15));
			draftAngleEdit.setSize(new Point(136, 20));
			draftAngleEdit.setTabIndex(0);
			draftAngleEdit.setText(LString.getLocalizedString("DLG_SweepSketchPage_705"));
			// Starts at zero; populate calls draftAngleDecorator.resetValue on each update.
			draftAngleEdit.setAngle(AngleUV.ZERO);
			draftOutCheck.setControlID("draftOutCheck");
			draftOutCheck.setLocation(new Point(16, 39));
			draftOutCheck.setSize(new Point(100, 18));
			draftOutCheck.setTabIndex(1);
			draftOutCheck.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_511"));
			draftOutCheck.setChecked(false);
			draftOutCheck.setThreeState(false);
			draftOutCheck.setCheckState(CheckState.UNCHECKED);
			draftOutCheck.addOnClick(new EventHandler(this, "onDraftDirection"));
			thinBoxPanel.setControlID("thinBoxPanel");
			// The thin section spans y 199 to 259; setThinCheck hides it and moves the name row up
			// to 199 when the feature is not thin.
			thinBoxPanel.setLocation(new Point(2, 199));
			thinBoxPanel.setSize(new Point(312, 60));
			thinBoxPanel.setTabStop(false);
			thinBox.setControlID("thinBox");
			thinBox.setLocation(new Point(0, 0));
			thinBox.setSize(new Point(312, 60));
			thinBox.setTabIndex(8);
			thinBox.setTabStop(false);
			thinBox.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_513"));
			insideLabel.setControlID("insideLabel");
			insideLabel.setLocation(new Point(8, 14));
			insideLabel.setSize(new Point(88, 16));
			insideLabel.setTabIndex(0);
			insideLabel.setTabStop(false);
			insideLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_515"));
			insideLabel.setTextAlign(LABEL_TEXT_ALIGN);
			insideEdit.setControlID("insideEdit");
			insideEdit.setLocation(new Point(8, 30));
			insideEdit.setSize(new Point(96, 20));
			insideEdit.setTabIndex(2);
			insideEdit.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
			outsideLabel.setControlID("outsideLabel");
			outsideLabel.setLocation(new Point(112, 14));
			outsideLabel.setSize(new Point(88, 16));
			outsideLabel.setTabIndex(1);
			outsideLabel.setTabStop(false);
			outsideLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_514"));
			outsideLabel.setTextAlign(LABEL_TEXT_ALIGN);
			outsideEdit.setControlID("outsideEdit");
			outsideEdit.setLocation(new Point(112, 30));
			outsideEdit.setSize(new Point(96, 20));
			outsideEdit.setTabIndex(1);
			outsideEdit.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
			gapTypeLabel.setControlID("gapTypeLabel");
			gapTypeLabel.setLocation(new Point(216, 14));
			gapTypeLabel.setSize(new Point(88, 16));
			gapTypeLabel.setTabIndex(6);
			gapTypeLabel.setTabStop(false);
			gapTypeLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_518"));
			gapTypeLabel.setTextAlign(LABEL_TEXT_ALIGN);
			gapTypeCombo.setControlID("gapTypeCombo");
			gapTypeCombo.setLocation(new Point(216, 30));
			gapTypeCombo.setSize(new Point(88, 21));
			gapTypeCombo.setTabIndex(3);
			gapTypeCombo.setMaxDropDownItems(4);
			gapTypeCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
			// The selected index of this combo is the gap type value sent to mediator.setGapType
			// and restored by setGapType, so item order matters.
			gapTypeCombo.setItems(new object[]
									 {
										 LString.getLocalizedString("DLG_ExtrudeSketchPage_519"),
										 LString.getLocalizedString("DLG_ExtrudeSketchPage_520"),
										 LString.getLocalizedString("DLG_ExtrudeSketchPage_521")
									 });
			gapTypeCombo.addOnSelectedIndexChanged(new EventHandler(this, "onGapTypeChanged"));
			nameLabel.setControlID("nameLabel");
			// Placed at 320 here, but setThinCheck moves the top to 199 or 267 whenever showPage
			// runs.
			nameLabel.setLocation(new Point(6, 320));
			nameLabel.setSize(new Point(38, 20));
			nameLabel.setTabIndex(10);
			nameLabel.setTabStop(false);
			nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
			nameLabel.setTextAlign(LABEL_TEXT_ALIGN);
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new Point(46, 320));
			nameEdit.setSize(new Point(268, 20));
			nameEdit.setTabIndex(11);
			nameEdit.setText("");
			nameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));
			this.setNewControls(new Control[]{sketchBoxPanel, pathBoxPanel, sweepTypeBoxPanel, draftAngleBoxPanel, thinBoxPanel, nameLabel, nameEdit});
			sketchBoxPanel.setNewControls(new Control[]{sketchBox});
			sketchBox.setNewControls(new Control[]{sketchList, rigidCheck});
			pathBoxPanel.setNewControls(new Control[]{pathBox});
			pathBox.setNewControls(new Control[]{pathList, fromFileButton});
			sweepTypeBoxPanel.setNewControls(new Control[]{sweepTypeBox});
			sweepTypeBox.setNewControls(new Control[]{sweepTypeCombo, toGeometryList, toGeometryLabel, toGeometryOffsetEdit, toGeometryOffsetLabel});
			draftAngleBoxPanel.setNewControls(new Control[]{draftAngleBox});
			draftAngleBox.setNewControls(new Control[]{draftOutCheck, draftAngleEdit});
			thinBoxPanel.setNewControls(new Control[]{thinBox});
			thinBox.setNewControls(new Control[]{insideEdit, outsideEdit, insideLabel, outsideLabel, gapTypeCombo, gapTypeLabel});
		}

		/// <summary>
		/// Creates every control before initForm configures them and gives the four measurement
		/// edits the owner's context. Only then does it wire the mediator, decorators and helper,
		/// which wrap controls that must already exist, and pair captions with their edits.
		/// </summary>
		public SweepSketchPage(DesignEditor owner)
		{
			sketchBoxPanel = new FlatPanel();
			sketchBox = new FlatGroupBox();
			sketchList = new IconListBox();
			rigidCheck = new FlatCheckBox();
			pathBoxPanel = new FlatPanel();
			pathBox = new FlatGroupBox();
			pathList = new IconListBox();
			fromFileButton = new FlatButton();
			sweepTypeBoxPanel = new FlatPanel();
			sweepTypeBox = new FlatGroupBox();
			sweepTypeCombo = new FlatComboBox();
			toGeometryList = new IconListBox();
			toGeometryLabel = new FlatLabel();
			toGeometryOffsetEdit = new DistanceEdit();
			toGeometryOffsetLabel = new FlatLabel();
			draftAngleBoxPanel = new FlatPanel();
			draftAngleBox = new FlatGroupBox();
			draftAngleEdit = new AngleEdit();
			draftOutCheck = new FlatCheckBox();
			thinBoxPanel = new FlatPanel();
			thinBox = new FlatGroupBox();
			gapTypeCombo = new FlatComboBox();
			gapTypeLabel = new FlatLabel();
			insideLabel = new FlatLabel();
			insideEdit = new DistanceEdit();
			outsideLabel = new FlatLabel();
			outsideEdit = new DistanceEdit();
			nameEdit = new FlatEdit();
			nameLabel = new FlatLabel();
			this.setLocalizationMode(2);
			this.owner = owner;
			toGeometryOffsetEdit.setContext(owner.getContext());
			draftAngleEdit.setContext(owner.getContext());
			insideEdit.setContext(owner.getContext());
			outsideEdit.setContext(owner.getContext());
			initForm();
			initMediator();
			initUIScheme();
		}

		/// <summary>
		/// Takes the sweep mediator from the owner's context. The decorators bind the draft, inside
		/// and outside edits to mediator parameters. The helper receives the page both as the page
		/// to populate and as the control it manages.
		/// </summary>
		private void  initMediator()
		{
			mediator = owner.getContext().getSweepSketchMediator();
			draftAngleDecorator = new DraftAngleEquationDecorator(this, owner, draftAngleEdit);
			draftAngleDecorator.setControlID("draftAngleDecorator");
			insideDecorator = new InsideOffsetDecorator(this, owner, insideEdit);
			insideDecorator.setControlID("insideDecorator");
			outsideDecorator = new OutsideOffsetDecorator(this, owner, outsideEdit);
			outsideDecorator.setControlID("outsideDecorator");
			helper = new SweepPageHelper(this, this, mediator);
		}

		/// <summary>
		/// Layout is suspended while initResources applies the title, thin layout and labels and
		/// the helper shows the page in the owner's dialog. updatePageHelper(null) then either
		/// cancels or populates the controls from the mediator before layout resumes.
		/// </summary>
		public override void  showPage()
		{
			this.suspendLayout();
			initResources();
			PageHelper.showPageInDialog(owner, this, helper);
			helper.updatePageHelper(null);
			this.resumeLayout();
		}

		/// <summary>
		/// Each show variant sets the operator and thin flag before showPage, because initResources
		/// reads both. For example, union without thin gives the Sweep_Boss title, and subtraction
		/// with thin gives Sweep_Thin_Cut.
		/// </summary>
		public virtual void  showBoss()
		{
			mediator.setOperator(BooleanOperator.UNION_OPERATOR);
			mediator.setThin(false);
			showPage();
		}

		public virtual void  showCut()
		{
			mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
			mediator.setThin(false);
			showPage();
		}

		public virtual void  showThinBoss()
		{
			mediator.setOperator(BooleanOperator.UNION_OPERATOR);
			mediator.setThin(true);
			showPage();
		}

		public virtual void  showThinCut()
		{
			mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
			mediator.setThin(true);
			showPage();
		}

		/// <summary>
		/// Runs the helper's OK check again once the handle has been created.
		/// </summary>
		public override void  onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		}

		/// <summary>
		/// Reloads the page from the mediator: the decorators reset, the lists are rebuilt, and the
		/// sweep type is applied last so the to-geometry controls are enabled or disabled to match.
		/// setRigidCheck reads the sweep type index from the mediator directly, so its result does
		/// not depend on that order. The to-geometry list is given focus emphasis when the
		/// mediator's interest area is still SELECT_TO_GEOMETRY.
		/// </summary>
		private void  populate()
		{
			insideDecorator.resetValue();
			outsideDecorator.resetValue();
			draftAngleDecorator.resetValue();
			toGeometryOffsetEdit.setValue(mediator.getToGeometryOffset());
			setSketchList(mediator.getSketch());
			setPathList(mediator.getPathObjects());
			setToGeometryList(mediator.getToGeometryInstance());
			setDraftOutCheck(mediator.isDraftingOutward());
			// setNameEdit skips this while onTextChangeForName is writing, so the text being typed
			// is not replaced.
			setNameEdit(mediator.getName());
			setRigidCheck(mediator.isRigid());
			setGapType(mediator.getGapType());
			setSweepTypeIndex(mediator.getSweepTypeIndex());
			if (mediator.getCurrentInterestArea() == SweepSketchMediator.SELECT_TO_GEOMETRY)
			{
				updateLabelFocus(toGeometryList);
			}
			helper.checkDialogOk();
		}

		/// <summary>
		/// Emphasizes the focused control: its section's panel and group box, and the control
		/// itself, get BOLD_FONT, and everything else in the sketch, path, sweep type and draft
		/// sections gets NORMAL_FONT. For example, focusing rigidCheck bolds sketchBoxPanel,
		/// sketchBox and rigidCheck while sketchList stays normal. The thin section and the name
		/// row are never changed here.
		/// </summary>
		public virtual  void  updateLabelFocus(Control child)
		{
			if (child == sketchList || child == rigidCheck)
			{
				sketchBoxPanel.setFont(BOLD_FONT);
				sketchBox.setFont(BOLD_FONT);
			}
			else
			{
				sketchBoxPanel.setFont(NORMAL_FONT);
				sketchBox.setFont(NORMAL_FONT);
			}
			sketchList.setFont((child == sketchList) ?BOLD_FONT:NORMAL_FONT);
			rigidCheck.setFont((child == rigidCheck) ?BOLD_FONT:NORMAL_FONT);
			//pathBox
			if (child == pathList || child == fromFileButton)
			{
				pathBoxPanel.setFont(BOLD_FONT);
				pathBox.setFont(BOLD_FONT);
			}
			else
			{
				pathBoxPanel.setFont(NORMAL_FONT);
				pathBox.setFont(NORMAL_FONT);
			}
			pathList.setFont((child == pathList) ?BOLD_FONT:NORMAL_FONT);
			fromFileButton.setFont((child == fromFileButton) ?BOLD_FONT:NORMAL_FONT);
			//sweepTypeBox
			if (child == toGeometryList || child == toGeometryOffsetEdit ||
                 child == sweepTypeCombo)
			{
				sweepTypeBoxPanel.setFont(BOLD_FONT);
				sweepTypeBox.setFont(BOLD_FONT);
			}
			else
			{
				sweepTypeBoxPanel.setFont(NORMAL_FONT);
				sweepTypeBox.setFont(NORMAL_FONT);
			}
			toGeometryList.setFont((child == toGeometryList) ?BOLD_FONT:NORMAL_FONT);
			// Captions follow their inputs: toGeometryLabel is bold only with toGeometryList
			// focused, and toGeometryOffsetLabel only with toGeometryOffsetEdit focused. Focusing
			// sweepTypeCombo bolds the section but neither caption.
			toGeometryLabel.setFont((child == toGeometryList) ? BOLD_FONT : NORMAL_FONT);
			toGeometryOffsetEdit.setFont((child == toGeometryOffsetEdit)
				? BOLD_FONT : NORMAL_FONT);
			toGeometryOffsetLabel.setFont((child == toGeometryOffsetEdit)
				? BOLD_FONT : NORMAL_FONT);
			//draftAngleBox
			if (child == draftAngleEdit || child == draftOutCheck)
			{
				draftAngleBoxPanel.setFont(BOLD_FONT);
				draftAngleBox.setFont(BOLD_FONT);
			}
			else
			{
				draftAngleBoxPanel.setFont(NORMAL_FONT);
				draftAngleBox.setFont(NORMAL_FONT);
			}
			draftAngleEdit.setFont((child == draftAngleEdit) ? BOLD_FONT : NORMAL_FONT);
			draftOutCheck.setFont((child == draftOutCheck) ? BOLD_FONT : NORMAL_FONT);
		}

		/// <summary>
		/// Besides the font emphasis, tells the mediator which selection target the user is working
		/// on: the to-geometry list, the sketch list or rigid check, or the path list. Any other
		/// control, including the draft and thin edits, resets it to Mediator.UNSPECIFIED.
		/// </summary>
		public override void  childGotFocus(Control child)
		{
			base.childGotFocus(child);
			updateLabelFocus(child);
			InterestArea ia = Mediator.UNSPECIFIED;
			if (child == toGeometryList)
			{
				ia = SweepSketchMediator.SELECT_TO_GEOMETRY;
			}
			else if (child == sketchList || child == rigidCheck)
			{
				ia = SweepSketchMediator.SELECT_SKETCH;
			}
			else if (child == pathList)
			{
				ia = SweepSketchMediator.SELECT_PATH;
			}
			mediator.setCurrentInterestArea(ia);
		}

		/// <summary>
		/// Applies everything that depends on the operator and thin flag set by the show methods:
		/// the layout, one of four title keys that also serves as the help ID, and the sweep texts
		/// that replace labels set in initForm. A missing or empty feature name is replaced with an
		/// indexed default that the mediator builds from a localized base name.
		/// </summary>
		private void  initResources()
		{
			setThinCheck(mediator.isThin());
			System.String startTitle = null;
			if (mediator.isThin())
			{
				if (mediator.getOperator().Equals(BooleanOperator.UNION_OPERATOR))
				{
					startTitle = "Sweep_Thin_Boss";
				}
				else
				{
					startTitle = "Sweep_Thin_Cut";
				}
			}
			else
			{
				if (mediator.getOperator().Equals(BooleanOperator.UNION_OPERATOR))
				{
					startTitle = "Sweep_Boss";
				}
				else
				{
					startTitle = "Sweep_Cut";
				}
			}
			this.setText(LString.getLocalizedString(startTitle));
			setHelpID(startTitle);
			// These overwrite texts that initForm set from the extrude page strings.
			draftOutCheck.setText(LString.getLocalizedString("SWEEP_DRAFT_OUTWARD"));
			thinBox.setText(LString.getLocalizedString("SWEEP_THIN"));
			outsideLabel.setText(LString.getLocalizedString("SWEEP_OUTSIDE"));
			insideLabel.setText(LString.getLocalizedString("SWEEP_INSIDE"));
			rigidCheck.setText(LString.getLocalizedString("SWEEP_RIGID"));
			sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			pathList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			toGeometryList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			System.String name = mediator.getName();
			// In C# this == compares string contents, so an empty name from the mediator also
			// triggers the default.
			if (name == null || name == "")
			{
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_SweepSketchPage_701")));
			}
		}

		/// <summary>
		/// Shows or hides the whole thin section and resizes around it. Thin gives height 290 with
		/// the name row at 267, just below the thin box that ends at 259. Not thin gives height 222
		/// with the name row moved up to 199, the spot the hidden thin box occupies. The page
		/// layout switches to LAYOUT_THIN or LAYOUT_THICK to match.
		/// </summary>
		private void  setThinCheck(bool isThin)
		{
			thinBoxPanel.setVisible(isThin);
			thinBox.setVisible(isThin);
			insideLabel.setVisible(isThin);

			insideEdit.setVisible(isThin);
			outsideLabel.setVisible(isThin);
			outsideEdit.setVisible(isThin);
			gapTypeLabel.setVisible(isThin);
			gapTypeCombo.setVisible(isThin);
			this.setHeight((!isThin)?222:290);
			nameLabel.setTop((!isThin)?199:267);
			nameEdit.setTop((!isThin)?199:267);
			this.setLayout((isThin)?LAYOUT_THIN:LAYOUT_THICK);
		}

		private const int LAYOUT_THIN = 0;
		private const int LAYOUT_THICK = 1;

		/// <summary>
		/// Binds insideEdit to the mediator's inside offset parameter: getParameter supplies the
		/// current value and setParameterValue passes edited values back, both through the owning
		/// page's mediator field.
		/// </summary>
		public class InsideOffsetDecorator:EquationDecorator
		{
			public override IParameter getParameter()
			{
				return page.mediator.getInsideOffset();
			}

			public override void  setParameterValue(System.Object value)
			{
				page.mediator.setInsideOffset(value);
			}

			public InsideOffsetDecorator(SweepSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit):base(editor, edit)
			{
				this.page = page;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SweepSketchPage page;
		}

		/// <summary>
		/// Same binding as InsideOffsetDecorator, for outsideEdit and the mediator's outside
		/// offset.
		/// </summary>
		public class OutsideOffsetDecorator:EquationDecorator
		{
			public override IParameter getParameter()
			{
				return page.mediator.getOutsideOffset();
			}
			public override void  setParameterValue(System.Object value)
			{
				page.mediator.setOutsideOffset(value);
			}
			public OutsideOffsetDecorator(SweepSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit):base(editor, edit)
			{
				this.page = page;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SweepSketchPage page;
		}

		/// <summary>
		/// Same binding for draftAngleEdit and the mediator's draft angle; onDraftDirection also
		/// writes that parameter, reversing its angle.
		/// </summary>
		public class DraftAngleEquationDecorator:EquationDecorator
		{
			public override IParameter getParameter()
			{
				return page.mediator.getDraftAngle();
			}

			public override void  setParameterValue(System.Object value)
			{
				page.mediator.setDraftAngle(value);
			}

			public DraftAngleEquationDecorator(SweepSketchPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit):base(editor, edit)
			{
				this.page = page;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SweepSketchPage page;
		}

		/// <summary>
		/// Connects the page to dialog updates: updatePageHelper cancels the dialog when the
		/// mediator is no longer active and otherwise repopulates every control.
		/// </summary>
		public class SweepPageHelper:PageHelper
		{
			public override void  updatePageHelper(System.Object argument)
			{
				if (!page.mediator.isActive())
				{
					this.processCancel(getDialog());
				}
				else
				{
					page.populate();
				}
			}

			public SweepPageHelper(SweepSketchPage page, UserControl control, Mediator pageMediator):base(control, pageMediator)
			{
				this.page = page;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SweepSketchPage page;
		}
		
		private DesignEditor owner;
		
		/// <summary>
		/// True while onTextChangeForName or onValueChangeForToGeometryOffset is writing to the
		/// mediator. setNameEdit and the offset handler check it, so a nested update during that
		/// write does nothing.
		/// </summary>
		private bool insideChange;
		
		private EquationDecorator insideDecorator;

		private EquationDecorator outsideDecorator;

		private EquationDecorator draftAngleDecorator;

		/// <summary>
		/// Obtained from the owner's context in initMediator; every handler and the decorators read
		/// and write feature state through it.
		/// </summary>
		private SweepSketchMediator mediator;

		private PageHelper helper;

		/// <summary>
		/// Each section follows the same nesting, a FlatPanel holding a FlatGroupBox holding the
		/// inputs; updateLabelFocus switches the panel and box fonts together.
		/// </summary>
		private FlatPanel sketchBoxPanel;
		private FlatGroupBox sketchBox;
		private IconListBox sketchList;
		private FlatCheckBox rigidCheck;
		private FlatPanel pathBoxPanel;
		private FlatGroupBox pathBox;
		private IconListBox pathList;
		private FlatButton fromFileButton;
		private FlatPanel sweepTypeBoxPanel;
		private FlatGroupBox sweepTypeBox;
		private FlatComboBox sweepTypeCombo;
		private IconListBox toGeometryList;
		private FlatLabel toGeometryLabel;
		private DistanceEdit toGeometryOffsetEdit;
		private FlatLabel toGeometryOffsetLabel;
		private FlatPanel draftAngleBoxPanel;
		private FlatGroupBox draftAngleBox;
		private AngleEdit draftAngleEdit;
		private FlatCheckBox draftOutCheck;
		private FlatPanel thinBoxPanel;
		private FlatGroupBox thinBox;
		private FlatComboBox gapTypeCombo;
		private FlatLabel gapTypeLabel;
		private FlatLabel insideLabel;
		private DistanceEdit insideEdit;
		private FlatLabel outsideLabel;
		private DistanceEdit outsideEdit;
		private FlatEdit nameEdit;
		private FlatLabel nameLabel;

		/// <summary>
		/// Pairs each edit or combo with its caption label; the to-geometry labels are not paired
		/// here and are bolded directly by updateLabelFocus instead.
		/// </summary>
		private void  initUIScheme()
		{
			nameEdit.setCaptionLabel(nameLabel);
			insideEdit.setCaptionLabel(insideLabel);
			outsideEdit.setCaptionLabel(outsideLabel);
			gapTypeCombo.setCaptionLabel(gapTypeLabel);
		}
		/// <summary>The spline of the file's points (SplineFileParser) becomes the sweep path; a file that cannot be read is reported.</summary>
		private void importSplineFromFile(string fileName)
		{
			try
			{
				// The spline is parsed fully before setPathFromFile is called. When parsing
				// throws, the mediator's path is left as it was and the exception goes to the
				// application's problem reporter.
				mediator.setPathFromFile(new SplineFileParser(fileName).getSpline());
			}
			catch (System.Exception exception)
			{
				ApplicationContext.getSingleton().getProblemReporter().report(exception);
			}
		}

		/// <summary>
		/// Opens a file dialog that starts in the user's documents folder and only accepts existing
		/// files; a cancelled dialog changes nothing.
		/// </summary>
		private void  onClickFromFile(System.Object source, Event e)
		{
			com.ms.wfc.ui.FileDialog importFileDialog = new com.ms.wfc.ui.OpenFileDialog();
			importFileDialog.setInitialDir(ApplicationContext.getMyDocumentsDirectoryPath());
			importFileDialog.setCheckFileExists(true);
			importFileDialog.setTitle(LString.getLocalizedString("DLG_SweepSketchPage_702"));
			if (importFileDialog.showDialog() == DialogResult.OK)
			{
				importSplineFromFile(importFileDialog.getFileName());
			}
		}

		/// <summary>
		/// Does not store the checkbox state. It reverses the mediator's current draft angle and
		/// writes it back, so each click flips the direction, and the checkbox is set from
		/// mediator.isDraftingOutward on the next populate.
		/// </summary>
		private void  onDraftDirection(System.Object source, Event e)
		{
			mediator.setDraftAngle(mediator.getDraftAngle().getAngle().reverse());
		}
		private void  setGapType(int typeIndex)
		{
			gapTypeCombo.setSelectedIndex(typeIndex);
		}

		/// <summary>
		/// The combo index is passed unchanged as the gap type; setGapType does the reverse during
		/// populate.
		/// </summary>
		private void  onGapTypeChanged(System.Object sender, Event e)
		{
			int typeIndex = gapTypeCombo.getSelectedIndex();
			mediator.setGapType(typeIndex);
		}
		/// <summary>
		/// Sets insideChange around the mediator write, holding the mediator's monitor meanwhile. A
		/// repopulate triggered during setName then leaves nameEdit's text untouched.
		/// </summary>
		private void  onTextChangeForName(System.Object sender, Event e)
		{
			lock (this.mediator)
			{
				insideChange = true;
				mediator.setName(this.nameEdit.getText());
				insideChange = false;
			}
		}
		/// <summary>
		/// Writes the mediator's rigid flag into the checkbox and enables it for every sweep type
		/// except the one tested below.
		/// </summary>
		private void  setRigidCheck(bool isChecked)
		{
			rigidCheck.setChecked(isChecked);
			// index 1 is the "to geometry" sweep type
			rigidCheck.setEnabled(mediator.getSweepTypeIndex() != 1);
		}

		private void  setDraftOutCheck(bool isChecked)
		{
			draftOutCheck.setChecked(isChecked);
		}

		private void  setNameEdit(System.String name)
		{
			if (!insideChange)
				nameEdit.setText(name);
		}
		/// <summary>
		/// Rebuilds the path list from the mediator's sequence, adding one adapter per path object
		/// in sequence order using the iterator's start, hasMoreElements, get and advance. An empty
		/// sequence leaves the list empty. The OK check runs afterward so it sees the rebuilt list.
		/// </summary>
		private void  setPathList(Sequence pathObjects)
		{
			pathList.removeAll();
			ForwardIterator pathObjectsEnum = pathObjects.start();
			while (pathObjectsEnum.hasMoreElements())
			{
				System.Object pathObject = pathObjectsEnum.get();
				pathList.addItem(owner.getAdapterSelector().forceAdapter(pathObject));
				pathObjectsEnum.advance();
			}
			helper.checkDialogOk();
		}
		/// <summary>
		/// The sketch list holds at most one entry, the adapter for the mediator's single sketch;
		/// null leaves it empty.
		/// </summary>
		private void  setSketchList(IDesignSketch sketch)
		{
			sketchList.removeAll();
			if (sketch != null)
			{
				IAdapter ad = owner.getAdapterSelector().forceAdapter(sketch);
				sketchList.addItem(ad);
			}
			helper.checkDialogOk();
		}
		/// <summary>
		/// Adds the adapter for the target instance when there is one. Separately, it adds a
		/// localized not-loaded entry with the unavailable icon when the mediator reports the
		/// geometry instance is not loaded, so both entries can appear together.
		/// </summary>
		private void  setToGeometryList(MatingInstance toGeometryObject)
		{
			toGeometryList.removeAll();
			if (toGeometryObject != null)
			{
				toGeometryList.addItem(owner.getAdapterSelector().forceAdapter(toGeometryObject));
			}
			if (mediator.geometryInstanceNotLoad())
			{
				toGeometryList.addItem(LString.getLocalizedString("DLG_SWEEP_NOT_LOADED"),
				                       LInteger.getLocalizedInteger("FEATURE_ICON_UNAVAILABLE"));
			}
			helper.checkDialogOk();
		}

		/// <summary>
		/// After base disposal, each of the three decorators is given a null buddy.
		/// </summary>
		public override void  onDispose(Event e)
		{
			base.onDispose(e);
			draftAngleDecorator.setBuddy(null);
			insideDecorator.setBuddy(null);
			outsideDecorator.setBuddy(null);
		}
		/// <summary>
		/// Writes the checkbox state straight to the mediator; setRigidCheck restores it and its
		/// enabled state on populate.
		/// </summary>
		private void  onClickForRigid(System.Object source, Event e)
		{
			mediator.setRigid(rigidCheck.getChecked());
		}
		/// <summary>
		/// Empties the list and the mediator's sketch, then updates the mediator's selection with
		/// the sources of whatever the list still reports as unselected.
		/// </summary>
		private void  onClearAllSketches(System.Object sender, Event e)
		{
			sketchList.removeAll();
			mediator.removeSketchs();
			mediator.selectAll(AdapterSelector.getAllSources(sketchList.getUnselectedItems()));
		}

		private void  onClearAllPathObjects(System.Object sender, Event e)
		{
			pathList.removeAll();
			mediator.removeAllPaths();
			mediator.selectAll(AdapterSelector.getAllSources(pathList.getUnselectedItems()));
		}

		/// <summary>
		/// Since the list holds at most one sketch, removing any selected item clears the whole
		/// list and the mediator's sketch. With nothing selected, only the selection update runs.
		/// </summary>
		private void  onRemoveSketches(System.Object sender, Event e)
		{
			if (sketchList.getSelectedItem() != null)
			{
				sketchList.removeAll();
				mediator.removeSketchs();
			}
			mediator.selectAll(AdapterSelector.getAllSources(sketchList.getUnselectedItems()));
		}

		/// <summary>
		/// Passes the sources of the path items that remain unselected to mediator.selectAll.
		/// </summary>
		private void  onRemovePathObjects(System.Object sender, Event e)
		{
			mediator.selectAll(AdapterSelector.getAllSources(pathList.getUnselectedItems()));
		}

		/// <summary>
		/// populate's setSweepTypeIndex selects the combo in code; if that raises this handler, the
		/// comparison keeps it from writing the same index back to the mediator.
		/// </summary>
		private void  onSweepTypeIndexChanged(System.Object source, Event e)
		{
			int sweepTypeIndex = sweepTypeCombo.getSelectedIndex();
			if (sweepTypeIndex != mediator.getSweepTypeIndex())
			{
				mediator.setSweepTypeIndex(sweepTypeIndex);
			}
		}

		/// <summary>
		/// Selects the index only when it is below the item count, which is 2 here, so an index of
		/// 2 or more leaves the combo unchanged. The to-geometry label, list, offset label and
		/// offset edit are enabled only for index 1 and disabled for every other value, including
		/// out-of-range ones.
		/// </summary>
		private void  setSweepTypeIndex(int typeIndex)
		{
			if (typeIndex < sweepTypeCombo.getItemCount())
			{
				sweepTypeCombo.setSelectedIndex(typeIndex);
			}
			if (typeIndex != 1)
			{
				toGeometryLabel.setEnabled(false);
				toGeometryOffsetLabel.setEnabled(false);
				toGeometryList.setEnabled(false);
				toGeometryOffsetEdit.setEnabled(false);
			}
			else
			{
				toGeometryLabel.setEnabled(true);
				toGeometryOffsetLabel.setEnabled(true);
				toGeometryList.setEnabled(true);
				toGeometryOffsetEdit.setEnabled(true);
			}
		}

		/// <summary>
		/// Sends the offset as a double. While insideChange is already set by another write, the
		/// edit's change is ignored and not sent.
		/// </summary>
		private void  onValueChangeForToGeometryOffset(System.Object sender, Event e)
		{
			if (!insideChange)
			{
				insideChange = true; //prevent loop recursive updates from Mediator
				mediator.setToGeometryOffset(toGeometryOffsetEdit.getDoubleValue());
				insideChange = false;
			}
		}
	}
}
