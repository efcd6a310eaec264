namespace com.renvonix.engineering.app
{
	using System;
	using com.ms.wfc.ui;
	using com.renvonix.ui;
	using com.renvonix.utils;
	using com.renvonix.engineering.client;
	using com.renvonix.executive.locale;
	public class AnnotationGDTPage : com.renvonix.ui.StandardPage
	{
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatRadioButton button1994 = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatRadioButton button1982 = new com.renvonix.ui.FlatRadioButton();
		private com.renvonix.ui.FlatGroupBox betweenPointsBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox compositeCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatComboBox controlSymbolComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel controlSymbolDescriptionLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox betweenCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox allAroundCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatListBox datumBox0 = new com.renvonix.ui.FlatListBox();
		private com.renvonix.ui.FlatListBox datumBox1 = new com.renvonix.ui.FlatListBox();
		private com.renvonix.ui.FlatListBox datumBox2 = new com.renvonix.ui.FlatListBox();
		private com.renvonix.ui.FlatLabel datumRefLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatGroupBox projectedTolBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatLabel featureLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel heightLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit heightEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatEdit point1Edit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatEdit point2Edit = new com.renvonix.ui.FlatEdit();
		private LeaderBox leaderBox;
		private com.renvonix.ui.FlatComboBox MCComBox0 = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox MCComBox1 = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox MCComBox2 = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel primaryLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox projectedCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatLabel secondaryLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatGroupBox standardBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatListBox surfaceList = new com.renvonix.ui.FlatListBox();
		private com.renvonix.ui.FlatLabel symbolLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel tertiaryLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel tolerance1Label = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel tolerance2Label = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit tolerance1Edit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatEdit tolerance2Edit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel tolMCLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox tol1MCComBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox tol2MCComBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatGroupBox rowGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatTabControl rowTab = new com.renvonix.ui.FlatTabControl();
		private com.renvonix.ui.StandardTabPage patternTab = new com.renvonix.ui.StandardTabPage();
		private com.renvonix.ui.StandardTabPage featureTab = new com.renvonix.ui.StandardTabPage();
		private com.renvonix.ui.FlatImageButton diameter1Button = new com.renvonix.ui.FlatImageButton((Bitmap) LImage.getLocalizedImage("DIA_UP_BITMAP"), (Bitmap) LImage.getLocalizedImage("DIA_DOWN_BITMAP"), true);
		private com.renvonix.ui.FlatImageButton diameter2Button = new com.renvonix.ui.FlatImageButton((Bitmap) LImage.getLocalizedImage("DIA_UP_BITMAP"), (Bitmap) LImage.getLocalizedImage("DIA_DOWN_BITMAP"), true);
		/*
		* NOTE: The following code is required by the VJ# Designer
		* It can be modified using the VJ# Designer.
		* Do not modify it using the code editor.
		*/
		private void initForm()
		{
			this.setSize(new Point(498, 315));
			this.setText(LString.getLocalizedString("Feature_Control_Frame"));
			rowTab.setControlID("rowTab");
			rowTab.setLocation(new Point(8, 4));
			rowTab.setSize(new Point(482, 167));
			rowTab.setTabIndex(1);
			rowTab.setText("");
			rowTab.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabIndexChanged"));
			rowGroup.setControlID("rowGroup");
			rowGroup.setLocation(new Point(16, 28));
			rowGroup.setSize(new Point(466, 135));
			rowGroup.setText("");
			patternTab.setControlID("patternTab");
			patternTab.setLocation(new Point(4, 25));
			patternTab.setSize(new Point(458, 143));
			patternTab.setTabIndex(1);
			patternTab.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_Pattern_Locating"));
			featureTab.setControlID("featureTab");
			featureTab.setLocation(new Point(4, 25));
			featureTab.setSize(new Point(458, 143));
			featureTab.setTabIndex(2);
			featureTab.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_914"));
			compositeCheck.setControlID("compositeCheck");
			compositeCheck.setLocation(new Point(300, 4));
			compositeCheck.setSize(new Point(140, 18));
			compositeCheck.setTabIndex(0);
			compositeCheck.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_915"));
			compositeCheck.setChecked(false);
			compositeCheck.setThreeState(false);
			compositeCheck.setCheckState(CheckState.UNCHECKED);
			compositeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onCompositeCheckCheckedChanged"));
			symbolLabel.setControlID("symbolLabel");
			symbolLabel.setLocation(new Point(6, 15));
			symbolLabel.setSize(new Point(66, 18));
			symbolLabel.setTabIndex(1);
			symbolLabel.setTabStop(false);
			symbolLabel.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_907"));
			symbolLabel.setTextAlign(17);
			controlSymbolComboBox.setControlID("controlSymbolComboBox");
			controlSymbolComboBox.setLocation(new Point(70, 12));
			controlSymbolComboBox.setSize(new Point(147, 21));
			controlSymbolComboBox.setTabIndex(3);
			controlSymbolComboBox.setText("");
			controlSymbolComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
			controlSymbolComboBox.setFont(symbolFont);
			controlSymbolComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onFigureComboBoxSymbolSelectedIndexChanged"));
			controlSymbolDescriptionLabel.setControlID("controlSymbolDescriptionLabel");
			controlSymbolDescriptionLabel.setLocation(new Point(70, 36));
			controlSymbolDescriptionLabel.setSize(new Point(147, 18));
			controlSymbolDescriptionLabel.setTabStop(false);
			controlSymbolDescriptionLabel.setTabIndex(3);
			tolerance1Label.setControlID("tolerance1Label");
			tolerance1Label.setLocation(new Point(6, 56));
			tolerance1Label.setSize(new Point(64, 16));
			tolerance1Label.setTabIndex(3);
			tolerance1Label.setTabStop(false);
			tolerance1Label.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_904"));
			tolerance1Label.setTextAlign(17);
			tolerance2Label.setControlID("tolerance2Label");
			tolerance2Label.setLocation(new Point(122, 56));
			tolerance2Label.setSize(new Point(64, 16));
			tolerance2Label.setTabIndex(3);
			tolerance2Label.setTabStop(false);
			tolerance2Label.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_904"));
			tolerance2Label.setTextAlign(17);
			diameter1Button.setControlID("diameter1Button");
			diameter1Button.setLocation(new Point(6, 72));
			diameter1Button.setSize(new Point(21, 21));
			diameter1Button.setTabIndex(4);
			diameter1Button.setCheckButton(true);
			diameter1Button.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDiameter1ButtonClicked"));
			diameter2Button.setControlID("diameter2Button");
			diameter2Button.setLocation(new Point(122, 72));
			diameter2Button.setSize(new Point(21, 21));
			diameter2Button.setTabIndex(7);
			diameter2Button.setCheckButton(true);
			diameter2Button.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDiameter2ButtonClicked"));
			tolerance1Edit.setControlID("tolerance1Edit");
			tolerance1Edit.setLocation(new Point(26, 72));
			tolerance1Edit.setSize(new Point(76, 20));
			tolerance1Edit.setTabIndex(5);
			tolerance1Edit.setText("");
			tolerance1Edit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTolerance1EditTextChanged"));
			tolerance2Edit.setControlID("tolerance2Edit");
			tolerance2Edit.setLocation(new Point(142, 72));
			tolerance2Edit.setSize(new Point(76, 20));
			tolerance2Edit.setTabIndex(8);
			tolerance2Edit.setText("");
			tolerance2Edit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTolerance2EditTextChanged"));
			tol1MCComBox.setControlID("tol1MCComBox");
			tol1MCComBox.setLocation(new Point(40, 104));
			tol1MCComBox.setSize(new Point(62, 21));
			tol1MCComBox.setTabIndex(6);
			tol1MCComBox.setText("");
			tol1MCComBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
			tol1MCComBox.setFont(symbolFont);
			tol1MCComBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTol1MCComboboxSelectedIndexChanged"));
			tol2MCComBox.setControlID("tol2MCComBox");
			tol2MCComBox.setLocation(new Point(142, 104));
			tol2MCComBox.setSize(new Point(62, 21));
			tol2MCComBox.setTabIndex(9);
			tol2MCComBox.setText("");
			tol2MCComBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
			tol2MCComBox.setFont(symbolFont);
			tol2MCComBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTol2MCComboboxSelectedIndexChanged"));
			datumRefLabel.setControlID("datumRefLabel");
			datumRefLabel.setLocation(new Point(236, 12));
			datumRefLabel.setSize(new Point(190, 16));
			datumRefLabel.setTabIndex(0);
			datumRefLabel.setTabStop(false);
			datumRefLabel.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_908"));
			datumRefLabel.setTextAlign(17);
			primaryLabel.setControlID("primaryLabel");
			primaryLabel.setLocation(new Point(236, 31));
			primaryLabel.setSize(new Point(50, 16));
			primaryLabel.setTabIndex(1);
			primaryLabel.setTabStop(false);
			primaryLabel.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_912"));
			primaryLabel.setTextAlign(17);
			secondaryLabel.setControlID("secondaryLabel");
			secondaryLabel.setLocation(new Point(316, 31));
			secondaryLabel.setSize(new Point(66, 16));
			secondaryLabel.setTabIndex(3);
			secondaryLabel.setTabStop(false);
			secondaryLabel.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_906"));
			secondaryLabel.setTextAlign(17);
			tertiaryLabel.setControlID("tertiaryLabel");
			tertiaryLabel.setLocation(new Point(390, 31));
			tertiaryLabel.setSize(new Point(50, 16));
			tertiaryLabel.setTabIndex(5);
			tertiaryLabel.setTabStop(false);
			tertiaryLabel.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_913"));
			tertiaryLabel.setTextAlign(17);
			datumBox0.setControlID("datumBox0");
			datumBox0.setLocation(new Point(236, 51));
			datumBox0.setSize(new Point(62, 42));
			datumBox0.setTabIndex(10);
			datumBox0.setText("");
			datumBox0.setSelectionMode(SelectionMode.MULTISIMPLE);
			datumBox0.setUseTabStops(true);
			datumBox0.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDatumBox0Clicked"));
			datumBox1.setControlID("datumBox1");
			datumBox1.setLocation(new Point(314, 51));
			datumBox1.setSize(new Point(62, 42));
			datumBox1.setTabIndex(12);
			datumBox1.setText("");
			datumBox1.setSelectionMode(SelectionMode.MULTISIMPLE);
			datumBox1.setUseTabStops(true);
			datumBox1.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDatumBox1Clicked"));
			datumBox2.setControlID("datumBox2");
			datumBox2.setLocation(new Point(390, 51));
			datumBox2.setSize(new Point(62, 42));
			datumBox2.setTabIndex(14);
			datumBox2.setText("");
			datumBox2.setSelectionMode(SelectionMode.MULTISIMPLE);
			datumBox2.setUseTabStops(true);
			datumBox2.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDatumBox2Clicked"));
			MCComBox0.setControlID("MCComBox0");
			MCComBox0.setLocation(new Point(236, 104));
			MCComBox0.setSize(new Point(62, 21));
			MCComBox0.setTabIndex(11);
			MCComBox0.setText("");
			MCComBox0.setEnabled(false);
			MCComBox0.setStyle(ComboBoxStyle.DROPDOWNLIST);
			MCComBox0.setFont(symbolFont);
			MCComBox0.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onMCComBox0SelectedIndexChanged"));
			MCComBox1.setControlID("MCComBox1");
			MCComBox1.setLocation(new Point(314, 104));
			MCComBox1.setSize(new Point(62, 21));
			MCComBox1.setTabIndex(13);
			MCComBox1.setText("");
			MCComBox1.setEnabled(false);
			MCComBox1.setStyle(ComboBoxStyle.DROPDOWNLIST);
			MCComBox1.setFont(symbolFont);
			MCComBox1.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onMCComBox1SelectedIndexChanged"));
			MCComBox2.setControlID("MCComBox2");
			MCComBox2.setLocation(new Point(390, 104));
			MCComBox2.setSize(new Point(62, 21));
			MCComBox2.setTabIndex(15);
			MCComBox2.setText("");
			MCComBox2.setEnabled(false);
			MCComBox2.setStyle(ComboBoxStyle.DROPDOWNLIST);
			MCComBox2.setFont(symbolFont);
			MCComBox2.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onMCComBox2SelectedIndexChanged"));
			tolMCLabel.setControlID("tolMCLabel");
			tolMCLabel.setLocation(new Point(6, 104));
			tolMCLabel.setSize(new Point(32, 18));
			tolMCLabel.setTabIndex(6);
			tolMCLabel.setTabStop(false);
			tolMCLabel.setText(LString.getLocalizedString("DLG_Material_Condition"));
			tolMCLabel.setTextAlign(17);
			projectedTolBox.setControlID("projectedTolBox");
			projectedTolBox.setLocation(new Point(8, 185));
			projectedTolBox.setSize(new Point(144, 57));
			projectedTolBox.setTabIndex(12);
			projectedTolBox.setTabStop(false);
			projectedTolBox.setText("");
			projectedCheck.setControlID("projectedCheck");
			projectedCheck.setLocation(new Point(8, 8));
			projectedCheck.setSize(new Point(130, 18));
			projectedCheck.setTabIndex(16);
			projectedCheck.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_916"));
			projectedCheck.setChecked(false);
			projectedCheck.setThreeState(false);
			projectedCheck.setCheckState(CheckState.UNCHECKED);
			projectedCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onProjectedCheckCheckedChanged"));
			heightLabel.setControlID("heightLabel");
			heightLabel.setLocation(new Point(8, 30));
			heightLabel.setSize(new Point(48, 18));
			heightLabel.setTabIndex(17);
			heightLabel.setTabStop(false);
			heightLabel.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_905"));
			heightLabel.setTextAlign(17);
			heightEdit.setControlID("heightEdit");
			heightEdit.setLocation(new Point(56, 30));
			heightEdit.setSize(new Point(66, 18));
			heightEdit.setTabIndex(17);
			heightEdit.setText("");
			heightEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onHeightEditTextChanged"));
			betweenPointsBox.setControlID("betweenPointsBox");
			betweenPointsBox.setLocation(new Point(8, 250));
			betweenPointsBox.setSize(new Point(144, 57));
			betweenPointsBox.setTabIndex(8);
			betweenPointsBox.setTabStop(false);
			betweenPointsBox.setText("");
			betweenCheck.setControlID("betweenCheck");
			betweenCheck.setLocation(new Point(8, 8));
			betweenCheck.setSize(new Point(128, 18));
			betweenCheck.setTabIndex(18);
			betweenCheck.setText(LString.getLocalizedString("DLG_AnnotationGDTPage_Between_Points"));
			betweenCheck.setChecked(false);
			betweenCheck.setThreeState(false);
			betweenCheck.setCheckState(CheckState.UNCHECKED);
			betweenCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onBetweenPointsCheckedChanged"));
			point1Edit.setControlID("point1Edit");
			point1Edit.setLocation(new Point(8, 32));
			point1Edit.setSize(new Point(54, 18));
			point1Edit.setTabIndex(19);
			point1Edit.setText("");
			point1Edit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onPoint1EditTextChanged"));
			point2Edit.setControlID("point2Edit");
			point2Edit.setLocation(new Point(82, 32));
			point2Edit.setSize(new Point(54, 18));
			point2Edit.setTabIndex(20);
			point2Edit.setText("");
			point2Edit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onPoint2EditTextChanged"));
			allAroundCheck.setControlID("allAroundCheck");
			allAroundCheck.setLocation(new Point(160, 185));
			allAroundCheck.setSize(new Point(80, 18));
			allAroundCheck.setTabIndex(21);
			allAroundCheck.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_925"));
			allAroundCheck.setChecked(false);
			allAroundCheck.setThreeState(false);
			allAroundCheck.setCheckState(CheckState.UNCHECKED);
			allAroundCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAllAroundCheckedChanged"));
			standardBox.setControlID("standardBox");
			standardBox.setLocation(new Point(160, 211));
			standardBox.setSize(new Point(158, 53));
			standardBox.setTabIndex(13);
			standardBox.setTabStop(false);
			standardBox.setText(LString.getLocalizedString("DLG_SheetPage_845"));
			button1994.setControlID("button1994");
			button1994.setLocation(new Point(12, 33));
			button1994.setSize(new Point(130, 16));
			button1994.setTabIndex(22);
			button1994.setText(LString.getLocalizedString("RENVONIX_ANSIY145"));
			button1994.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onStandard1994CheckedChanged"));
			button1982.setControlID("button1982");
			button1982.setLocation(new Point(12, 16));
			button1982.setSize(new Point(130, 16));
			button1982.setTabIndex(23);
			button1982.setText(LString.getLocalizedString("RENVONIX_ANSIY145_1"));
			button1982.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onStandard1982CheckedChanged"));
			featureLabel.setControlID("featureLabel");
			featureLabel.setLocation(new Point(160, 272));
			featureLabel.setSize(new Point(158, 13));
			featureLabel.setTabIndex(9);
			featureLabel.setTabStop(false);
			featureLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_894"));
			featureLabel.setTextAlign(17);
			surfaceList.setControlID("surfaceList");
			surfaceList.setLocation(new Point(160, 285));
			surfaceList.setSize(new Point(158, 21));
			surfaceList.setTabIndex(24);
			surfaceList.setText("");
			surfaceList.setMultiColumn(true);
			surfaceList.setUseTabStops(true);
			surfaceList.addOnDrawItem(new DrawItemEventHandler(this, "onDrawItem"));
			// owner has to be assigned before initForm runs, because the leader box is built from
			// the workspace type: the flag passed is true when the workspace is not 2D.
			this.leaderBox = new LeaderBox(!(this.owner.is2DWorkspace()));
			this.leaderBox.setLocation(new Point(326, 185));
			this.leaderBox.setSize(new Point(164, 118));
			this.leaderBox.setTabIndex(25);
			this.leaderBox.setTabStop(false);
			this.leaderBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_864"));
			this.setNewControls(new Control[] {this.leaderBox, this.projectedTolBox, this.betweenPointsBox, this.featureLabel, this.surfaceList, this.standardBox, this.allAroundCheck, this.compositeCheck, this.rowGroup, this.rowTab});
			standardBox.setNewControls(new Control[] {this.button1982, this.button1994});
			betweenPointsBox.setNewControls(new Control[] {this.betweenCheck, this.point1Edit, this.point2Edit});
			projectedTolBox.setNewControls(new Control[] {this.projectedCheck, this.heightLabel, this.heightEdit});
			rowGroup.setNewControls(new Control[] {this.controlSymbolComboBox, this.controlSymbolDescriptionLabel, this.symbolLabel, this.tolerance1Edit, this.tolerance2Edit, this.tolerance1Label, this.tolerance2Label, this.tolMCLabel, this.tol1MCComBox, this.tol2MCComBox, this.diameter1Button, this.diameter2Button, this.tertiaryLabel, this.secondaryLabel, this.primaryLabel, this.MCComBox2, this.MCComBox1, this.MCComBox0, this.datumBox2, this.datumBox1, this.datumBox0, this.datumRefLabel});
			rowTab.setNewControls(new Control[] {this.patternTab, this.featureTab});
		}
		
		const int PRIMARY = 0;
		const int SECONDARY = 1;
		const int TERTIARY = 2;
		
		Font symbolFont = new Font("Renvonix Symbols", 10f, 2, 400, false, false, false, 1, 0);
		
		/// <summary>Creates a new Page. Sets up the dialog title, the initial size of the page and
		///          calls the code generated by the IDE.</summary>
		private AnnotationGDTPage(EngineeringBrowser owner)
		{
			// The steps below must run in this order. initForm reads owner to build the LeaderBox,
			// and initMediator needs that LeaderBox. initPage needs the mediator and the filled
			// combo boxes from initResources.
			setLocalizationMode(2);
			
			this.owner = owner;
			
			initForm();
			initMediator();
			initResources();
			initPage();
			initUIScheme();

			setHelpID("Feature_Control_Frame");      // setting help topic for this dialog
			setLayout(0);
		}
		
		/// <summary>Creates an instance of the page and places it into a dialog box</summary>
		public static void  show(EngineeringBrowser owner)
		{
			AnnotationGDTPage page = new AnnotationGDTPage(owner);
			
			// When an existing annotation is being modified, the page is shown without the extra
			// argument 12; it is passed only for a new annotation.
			if (owner.getEngineeringContext().getAnnotationGDTMediator().isModifyingAnnotation())
				PageHelper.showPageInDialog(owner, page, page.helper);
			else
				PageHelper.showPageInDialog(owner, page, page.helper, 12);
			
			// The controls are loaded from the annotation once the page has been placed in its
			// dialog, starting with the pattern tab's values.
			page.populateDialog(false);
		}
		
		private object[] dummy = new object[5];
		
		// Variables declaration
		private GDTAnnotation annotation;
		
		private AnnotationGDTMediator mediator;
		private PageHelper helper;
		private EngineeringBrowser owner;
		
		// Sequences containing info about resources
		private com.fenvovio.jgl.Sequence arrowStyles;
		private com.fenvovio.jgl.Sequence controlSymbols;
		private System.String[] controlSymbolDescription;
		private com.fenvovio.jgl.Sequence symbolAdapters;
		
		private bool insideChange = false;
		private bool isPopulate = false;
		
		private com.fenvovio.jgl.Sequence datumCollection = new com.fenvovio.jgl.Array();
		private static Color DIALOG_BACKGROUND;
		
		// Old datum reference frame definition
		private com.fenvovio.jgl.Sequence oldPrimaryDatumForPattern = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Sequence oldSecondaryDatumForPattern = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Sequence oldTertiaryDatumForPattern = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Sequence oldPrimaryDatumForRelative = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Sequence oldSecondaryDatumForRelative = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Sequence oldTertiaryDatumForRelative = new com.fenvovio.jgl.Array();
		
		/// <summary>Shows the between points check box bold while one of its controls has the focus.</summary>
		public override void  childGotFocus(Control child)
		{
			// The between-points check box is drawn bold while it or either point edit has the
			// focus, and in the normal font otherwise.
			betweenCheck.setFont((child == betweenCheck || child == point1Edit || child == point2Edit)?com.renvonix.ui.StandardPage.BOLD_FONT: com.renvonix.ui.StandardPage.NORMAL_FONT);
		}
		
		/// <summary>Overrides to set dialog OK state</summary>
		public override void  onCreateHandle(com.ms.wfc.core.Event @event)
		{
			// The OK state is checked once the window handle exists, so the button starts out
			// matching the annotation's state.
			base.onCreateHandle(@event);
			helper.checkDialogOk();
		}
		
		public virtual void  onDrawItem(object source, DrawItemEvent @event)
		{
			@event.drawFocusRect();
		}
		
		/// <summary>Puts item in combobox box.</summary>
		private void  addItemToComboBox(com.renvonix.ui.FlatComboBox box, object item)
		{
			box.addItem(item);
		}
		
		/// <summary>Adds an changed event to the datumBoxes.</summary>
		private void  addListBoxChangedEvent()
		{
			datumBox0.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDatumBox0SelectedIndexChanged"));
			datumBox1.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDatumBox1SelectedIndexChanged"));
			datumBox2.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDatumBox2SelectedIndexChanged"));
		}
		
		/// <summary>Makes sure there is a valid tolerance. Either tolerance 1 is empty, or both tolerance 1 and 2
		/// are valid.</summary>
		private void  checkValidTolerance(bool first)
		{
			// Tolerance 2 only counts as valid when tolerance 1 is also filled. For example, an
			// empty tolerance 1 with "0.05" in tolerance 2 leaves the diameter 2 and material
			// condition 2 controls disabled.
			bool valid = tolerance1Edit.getText() != null && tolerance1Edit.getText().Length > 0;
			if (first)
			{
				// Tolerance 2, the first diameter button and the first material-condition combo
				// stay disabled while tolerance 1 is empty.
				tolerance2Edit.setEnabled(valid);
				diameter1Button.setEnabled(valid);
				tol1MCComBox.setEnabled(valid);
				
				// While the pattern tab is chosen, the feature tab is only
				// available with a valid first tolerance.
				if (first && rowTab.getSelectedTab().Equals(patternTab))
				{
					featureTab.setEnabled(valid);
				}
			}
			else
			{
				valid = valid && tolerance2Edit.getText() != null
				&& tolerance2Edit.getText().Length > 0;
				diameter2Button.setEnabled(valid);
				tol2MCComBox.setEnabled(valid);
			}
			rowTab.invalidate();
		}
		
		/// <summary>Clear the selection in datumBox0.</summary>
		private void  clearDatumBox0Selection()
		{
			for (int i = 0; i < datumBox0.getItemCount(); i++)
				datumBox0.setSelected(i, false);
		}
		
		/// <summary>Clears the selection in datumBox1.</summary>
		private void  clearDatumBox1Selection()
		{
			for (int i = 0; i < datumBox1.getItemCount(); i++)
				datumBox1.setSelected(i, false);
		}
		
		/// <summary>Clears the selection in datumBox2.</summary>
		private void  clearDatumBox2Selection()
		{
			for (int i = 0; i < datumBox2.getItemCount(); i++)
				datumBox2.setSelected(i, false);
		}
		
		/// <summary>Gets the index of an item in a List.</summary>
		/// <returns>Index number of part.</returns>
		private int getIndex(object[] items, object item)
		{
			// Returns the index of the last item equal to item, or -1 when none matches. Callers
			// skip -1.
			int i = - 1;
			
			for (int j = 0; j < items.Length; j++)
				if (items[j].Equals(item))
				{
					i = j;
				}
			return i;
		}
		
		/// <summary>Get the old feature reference frame definitions.</summary>
		private void  getOldDatumRefFrame()
		{
			oldPrimaryDatumForPattern = annotation.getPrimaryDatumForPattern();
			oldSecondaryDatumForPattern = annotation.getSecondaryDatumForPattern();
			oldTertiaryDatumForPattern = annotation.getTertiaryDatumForPattern();
			oldPrimaryDatumForRelative = annotation.getPrimaryDatumForRelative();
			oldSecondaryDatumForRelative = annotation.getSecondaryDatumForRelative();
			oldTertiaryDatumForRelative = annotation.getTertiaryDatumForRelative();
		}
		
		/// <summary>Collects the control symbols for the combobox.</summary>
		private void  initControlSymbols()
		{
			controlSymbolDescription = GDTAnnotation.GDT_SYMBOLS_DESCRIPTION;
			controlSymbols = new com.fenvovio.jgl.Array(GDTAnnotation.GDT_SYMBOLS);
			com.fenvovio.jgl.ForwardIterator i = controlSymbols.start();
			while (i.hasMoreElements())
				controlSymbolComboBox.addItem(i.nextElement());
		}
		
		/// <summary>Collects the resources for the combobox.</summary>
		private void  initMCSymbols()
		{
			// Index 0 is the empty entry, meaning no material condition. The combo index is stored
			// in the annotation as is, so the order of this array must stay in step with the
			// stored indices.
			System.String[] temp = new System.String[] {"", GDTAnnotation.mCharacter, GDTAnnotation.lCharacter, GDTAnnotation.sCharacter, GDTAnnotation.fCharacter};
			
			// All five material-condition combos receive the same five entries, so one index means
			// the same symbol in every combo.
			for (int i = 0; i < 5; i++)
			{
				addItemToComboBox(tol1MCComBox, temp[i]);
				addItemToComboBox(tol2MCComBox, temp[i]);
				addItemToComboBox(MCComBox0, temp[i]);
				addItemToComboBox(MCComBox1, temp[i]);
				addItemToComboBox(MCComBox2, temp[i]);
			}
		}
		
		/// <summary>Initializes the Mediator.</summary>
		private void  initMediator()
		{	
			mediator = owner.getEngineeringContext().getAnnotationGDTMediator();
			// When no existing annotation is being modified, the mediator is asked to start from a
			// clean annotation before the page reads from it.
			if (!mediator.isModifyingAnnotation())
				mediator.ensureCleanAnnotation();
			
			leaderBox.setMediator(mediator);
			this.helper = new GDTPageHelper(this, this, mediator);
		}
		
		/// <summary>Puts info from the graphical feature control frame to the page.</summary>
		private void  initPage()
		{
			datumCollection = mediator.getDatumCollection();
			// All three boxes get the same items in the same order as datumCollection. Code that
			// maps a box index back into the collection depends on this.
			for (int i = 0; i < datumCollection.size(); i++)
			{
				datumBox0.addItem(datumCollection.at(i));
				datumBox1.addItem(datumCollection.at(i));
				datumBox2.addItem(datumCollection.at(i));
			}
			annotation = ((GDTAnnotation) (mediator.getAnnotation()));
			rowTab.setSelectedTab(patternTab);
			
			// The datum boxes are filled from the pattern frames first, because the pattern tab
			// was just selected. The selection-changed handlers are attached only after that, so
			// the initial selection is not reported as an edit.
			isPopulate = true;
			removeListBoxChangedEvent();
			populateDatumFramePattern();
			setOldDatumRefFramePattern();
			isPopulate = false;
			
			heightEdit.setEnabled(projectedCheck.getChecked());
			point1Edit.setEnabled(betweenCheck.getChecked());
			point2Edit.setEnabled(betweenCheck.getChecked());
			
			// From here on, user changes to the datum selections reach listIndexChanged.
			addListBoxChangedEvent();
		}
		
		/// <summary>Links the controls to their caption labels.</summary>
		private void  initUIScheme()
		{
			datumBox0.setCaptionLabel(primaryLabel);
			datumBox1.setCaptionLabel(secondaryLabel);
			datumBox2.setCaptionLabel(tertiaryLabel);
			controlSymbolComboBox.setCaptionLabel(symbolLabel);
			tolerance1Edit.setCaptionLabel(tolerance1Label);
			tol1MCComBox.setCaptionLabel(tolerance1Label);
			tolerance2Edit.setCaptionLabel(tolerance2Label);
			tol2MCComBox.setCaptionLabel(tolerance2Label);
			heightEdit.setCaptionLabel(heightLabel);
			surfaceList.setCaptionLabel(featureLabel);
			MCComBox0.setCaptionLabel(tolMCLabel);
			MCComBox1.setCaptionLabel(tolMCLabel);
			MCComBox2.setCaptionLabel(tolMCLabel);
			tol1MCComBox.setCaptionLabel(tolMCLabel);
			tol2MCComBox.setCaptionLabel(tolMCLabel);
		}
		
		/// <summary>Fills the symbol and material condition combo boxes.</summary>
		private void  initResources()
		{
			initControlSymbols();
			initMCSymbols();
		}
		
		/// <summary>Method that is called when an item in one of the list boxes is changed.</summary>
		private void  listIndexChanged(object source, int listIndex)
		{
			if (!isPopulate)
			{
				// Every handler follows the same order: set insideChange, update the annotation,
				// mark the mediator edited, call noteChanges, then clear insideChange. Clearing
				// the flag before noteChanges would make populateDialog reload the controls during
				// the user's own edit.
				insideChange = true; // we do not want to fire the notification about changes twice
				
				// Translate the User action to into mediator commands
				FlatListBox listBox = (FlatListBox) source;
				
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					if (listIndex == 0)
						annotation.updatePrimaryDatumForRelative(listBox.getSelectedItems());
					else if (listIndex == 1)
						annotation.updateSecondaryDatumForRelative(listBox.getSelectedItems());
					else if (listIndex == 2)
						annotation.updateTertiaryDatumForRelative(listBox.getSelectedItems());
				}
				else
				{
					if (listIndex == 0)
						annotation.updatePrimaryDatumForPattern(listBox.getSelectedItems());
					else if (listIndex == 1)
						annotation.updateSecondaryDatumForPattern(listBox.getSelectedItems());
					else if (listIndex == 2)
						annotation.updateTertiaryDatumForPattern(listBox.getSelectedItems());
				}
				
				// Every edit marks the annotation edited before notifying, so listeners see the
				// edited flag already set.
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onAllAroundCheckedChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				annotation.setAllAround(allAroundCheck.getChecked());
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the checkbox for the text between point1 and point2 is changed
		/// in order to change it in annotation.</summary>
		private void  onBetweenPointsCheckedChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				bool temp = betweenCheck.getChecked();
				annotation.setBetweenPoints(temp);
				
				point1Edit.setEnabled(temp);
				point2Edit.setEnabled(temp);
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onCompositeCheckCheckedChanged(object source, com.ms.wfc.core.Event @event)
		{
			bool yes = true;
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				bool temp = compositeCheck.getChecked();
				annotation.setComposite(temp);
				
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					// "temp ^ yes" is the negation of temp. On the feature tab a composite frame
					// shares the symbol of the pattern row, so the symbol combo is disabled and
					// its description hidden.
					controlSymbolComboBox.setEnabled(temp ^ yes);
					controlSymbolDescriptionLabel.setVisible(temp ^ yes);
				}
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>
		///  Enable/disable MCComBox.
		/// </summary>
		private void  onDatumBox0Clicked(object source, com.ms.wfc.core.Event @event)
		{
			// A datum box's material condition only applies when that box has at least one
			// selected datum, so the combo is disabled while the box is empty.
			if (datumBox0.getSelectedItems().Length == 0)
				MCComBox0.setEnabled(false);
			else
				MCComBox0.setEnabled(true);
		}
		
		/// <summary>
		///  Enable/disable MCComBox.
		/// </summary>
		private void  onDatumBox1Clicked(object source, com.ms.wfc.core.Event @event)
		{
			if (datumBox1.getSelectedItems().Length == 0)
				MCComBox1.setEnabled(false);
			else
				MCComBox1.setEnabled(true);
		}
		
		/// <summary>
		///  Enable/disable MCComBox.
		/// </summary>
		private void  onDatumBox2Clicked(object source, com.ms.wfc.core.Event @event)
		{
			if (datumBox2.getSelectedItems().Length == 0)
				MCComBox2.setEnabled(false);
			else
				MCComBox2.setEnabled(true);
		}
		
		private void  onDatumBox0SelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			AnnotationGDTPage inst = this;
			if (!isPopulate)
			{
				inst.listIndexChanged(source, 0);
			}
		}
		
		private void  onDatumBox1SelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			AnnotationGDTPage inst = this;
			if (!isPopulate)
			{
				inst.listIndexChanged(source, 1);
			}
		}
		
		private void  onDatumBox2SelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			AnnotationGDTPage inst = this;
			if (!isPopulate)
			{
				inst.listIndexChanged(source, 2);
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onDiameter2ButtonClicked(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setRelative2Diametrical(diameter2Button.getCheckState() == CheckState.CHECKED);
				}
				else
				{
					annotation.setPattern2Diametrical(diameter2Button.getCheckState() == CheckState.CHECKED);
				}
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onDiameter1ButtonClicked(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setDiametrical(diameter1Button.getCheckState() == CheckState.CHECKED);
				}
				else
				{
					annotation.setPatternDiametrical(diameter1Button.getCheckState() == CheckState.CHECKED);
				}
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onFigureComboBoxSymbolSelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				int index = ((ComboBox) source).getSelectedIndex();
				controlSymbolDescriptionLabel.setText(controlSymbolDescription[index]);
				
				// A negative index (no selection) is stored as symbol 0.
				if (index < 0)
					index = 0;
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setSymbolRelativeIndex(index);
				}
				else
				{
					annotation.setSymbolPatternIndex(index);
				}
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the height of the projected tolerance zone is changed.</summary>
		private void  onHeightEditTextChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				annotation.setProjectionHeight(heightEdit.getText());
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onMCComBox0SelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			// Setting the selected index in the combos can fire this handler before the mediator
			// exists. The early return covers that case.
			if (mediator == null)
			{
			return;
			}
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				int index = ((ComboBox) source).getSelectedIndex();
				// No selection (-1) is stored as index 0, which is the empty "no material
				// condition" entry.
				if (index < 0)
					index = 0;
				// The datum frame sequence holds the feature frames at 0 to 2 and the pattern
				// frames at 3 to 5. So the primary box maps to frame 0 on the feature tab and to
				// frame 3 on the pattern tab.
				int frameIndex = (rowTab.getSelectedTab().Equals(featureTab))?0:3;
				if (frameIndex < 0)
					frameIndex = 0;
				((DatumFrame) annotation.getDatumFrames().at(frameIndex)).setMCIndex(index);
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onMCComBox1SelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (mediator == null)
			{
			return ;
			}
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				int index = ((ComboBox) source).getSelectedIndex();
				if (index < 0)
					index = 0;
				// The secondary box maps to frame 1 on the feature tab and to frame 4 on the
				// pattern tab, following the same 0-2 / 3-5 layout.
				int frameIndex = (rowTab.getSelectedTab().Equals(featureTab))?0 + 1:3 + 1;
				if (frameIndex < 0)
					frameIndex = 0;
				((DatumFrame) annotation.getDatumFrames().at(frameIndex)).setMCIndex(index);
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onMCComBox2SelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (mediator == null)
			{
			return ;
			}
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				int index = ((ComboBox) source).getSelectedIndex();
				if (index < 0)
					index = 0;
				// The tertiary box maps to frame 2 on the feature tab and to frame 5 on the
				// pattern tab.
				int frameIndex = (rowTab.getSelectedTab().Equals(featureTab))?0 + 2:3 + 2;
				if (frameIndex < 0)
					frameIndex = 0;
				((DatumFrame) annotation.getDatumFrames().at(frameIndex)).setMCIndex(index);
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the text between point1 and point2 is changed
		/// in order to change it in annotation.</summary>
		private void  onPoint1EditTextChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				annotation.setBetweenPoint1(point1Edit.getText());
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the text between point1 and point2 is changed
		/// in order to change it in annotation.</summary>
		private void  onPoint2EditTextChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				annotation.setBetweenPoint2(point2Edit.getText());
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onProjectedCheckCheckedChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				annotation.setProjected(projectedCheck.getChecked());
				heightEdit.setEnabled(projectedCheck.getChecked());
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the standard is set to ANSI Y14.5 1982 the annotation.</summary>
		private void  onStandard1982CheckedChanged(object source, com.ms.wfc.core.Event @event)
		{
			// Checking one radio button also unchecks the other, so both handlers run. Ignoring
			// the unchecking event means the standard is written only once.
			if (!((FlatRadioButton) source).getChecked())
				return ;
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				// Standard 0 is the 1982 choice and 1 is the 1994 choice. populateDialog uses the
				// same mapping when it sets the buttons.
				annotation.setStandard(0);
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		/// <summary>Method is called when the standard is set to ANSI Y14.5 1994 for the annotation.</summary>
		private void  onStandard1994CheckedChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (!((FlatRadioButton) source).getChecked())
				return ;
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				annotation.setStandard(1);
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the tab is changed and page populate from the correct tab.</summary>
		private void  onTabIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			AnnotationGDTPage inst = this;
			
			bool tabIndex = rowTab.getSelectedTab().Equals(featureTab);
			// The selection-changed handlers are detached while the boxes are refilled for the
			// other tab. Otherwise each programmatic selection would be written into the frames of
			// the newly selected tab.
			removeListBoxChangedEvent();
			if (tabIndex)
			{
				populateDatumFrameRelative();
			}
			else
			{
				populateDatumFramePattern();
			}
            // The tab flag selects which set of values is loaded: true loads the feature
            // (relative) values and false loads the pattern values.
            populateDialog(tabIndex);
			addListBoxChangedEvent();
		}

		/// <summary>Method is called when the first tolerance value is changed
		/// in order to change it in annotation.</summary>
		private void  onTolerance1EditTextChanged(object source, com.ms.wfc.core.Event @event)
		{
			AnnotationGDTPage inst = this;
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setTolerance1Relative(tolerance1Edit.getText());
				}
				else
				{
					annotation.setTolerance1Pattern(tolerance1Edit.getText());
				}
				inst.checkValidTolerance(true);
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when the second tolerance value is changed
		/// in order to change it in annotation.</summary>
		private void  onTolerance2EditTextChanged(object source, com.ms.wfc.core.Event @event)
		{
			AnnotationGDTPage inst = this;
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setTolerance2Relative(tolerance2Edit.getText());
				}
				else
				{
					annotation.setTolerance2Pattern(tolerance2Edit.getText());
				}
				inst.checkValidTolerance(false);
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onTol1MCComboboxSelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (mediator == null)
			{
			return ;
			}
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				int index = ((ComboBox) source).getSelectedIndex();
				// No selection is stored as index 0, the empty material-condition entry.
				if (index < 0)
					index = 0;
				
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setTolMCIndex1Relative(index);
				}
				else
				{
					annotation.setTolMCIndex1Pattern(index);
				}
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Method is called when needed resources to a graphical feature control are
		/// changed in order to change them in the annotation.</summary>
		private void  onTol2MCComboboxSelectedIndexChanged(object source, com.ms.wfc.core.Event @event)
		{
			
			if (mediator == null)
			{
			return ;
			}
			if (!isPopulate)
			{
				insideChange = true; // we do not want to fire the notification about changes twice
				
				int index = ((ComboBox) source).getSelectedIndex();
				if (index < 0)
					index = 0;
				
				if (rowTab.getSelectedTab().Equals(featureTab))
				{
					annotation.setTolMCIndex2Relative(index);
				}
				else
				{
					annotation.setTolMCIndex2Pattern(index);
				}
				
				mediator.setIsEdited(true);
				mediator.noteChanges();
				insideChange = false; // allow the dialog to populate when we are notified about the changes
			}
		}
		
		/// <summary>Puts the datum reference frame info in the GUI for pattern frames.</summary>
		private void  populateDatumFramePattern()
		{
			AnnotationGDTPage inst = this;
			isPopulate = true;
			com.fenvovio.jgl.Sequence datumFrames = annotation.getDatumFrames();
			// Pattern frames sit at indices 3 to 5 of the datum frame sequence, so the loop starts
			// at 3 and "j - 3" maps them to datum boxes 0 to 2. With fewer than 4 frames the loop
			// body never runs and the boxes keep their previous state.
			for (int i = datumFrames.size(), j = 3; j < i; j++)
			{
				DatumFrame temp = (DatumFrame) datumFrames.at(j);
				if (!rowTab.getSelectedTab().Equals(featureTab) && j > 2)
				{
					switch (j - 3)
					{
						
						case 0: 
							MCComBox0.setEnabled(inst.populateListBox(datumBox0, temp));
							MCComBox0.setSelectedIndex(temp.getMCIndex());
							break;
						
						case 1: 
							MCComBox1.setEnabled(inst.populateListBox(datumBox1, temp));
							MCComBox1.setSelectedIndex(temp.getMCIndex());
							break;
						
						case 2: 
							MCComBox2.setEnabled(inst.populateListBox(datumBox2, temp));
							MCComBox2.setSelectedIndex(temp.getMCIndex());
							break;
						
						default: 
							break;
						
					}
				}
			}
			isPopulate = false;
		}
		
		/// <summary>Puts the datum reference frame info in the GUI for feature frames.</summary>
		private void  populateDatumFrameRelative()
		{
			AnnotationGDTPage inst = this;
			isPopulate = true;
			com.fenvovio.jgl.Sequence datumFrames = annotation.getDatumFrames();
			// Feature (relative) frames sit at indices 0 to 2 of the same sequence. Only those
			// three fill the boxes, and later frames are skipped by the "j < 3" test.
			for (int i = datumFrames.size(), j = 0; j < i; j++)
			{
				DatumFrame temp = (DatumFrame) datumFrames.at(j);
				if (rowTab.getSelectedTab().Equals(featureTab) && j < 3)
				{
					switch (j)
					{
						
						case 0: 
							MCComBox0.setEnabled(inst.populateListBox(datumBox0, temp));
							MCComBox0.setSelectedIndex(temp.getMCIndex());
							break;
						
						case 1: 
							MCComBox1.setEnabled(inst.populateListBox(datumBox1, temp));
							MCComBox1.setSelectedIndex(temp.getMCIndex());
							break;
						
						case 2: 
							MCComBox2.setEnabled(inst.populateListBox(datumBox2, temp));
							MCComBox2.setSelectedIndex(temp.getMCIndex());
							break;
						
						default: 
							break;
						
					}
				}
			}
			isPopulate = false;
		}
		
		/// <summary>Populates the dialog.</summary>
		private void  populateDialog(bool isRelativeTabSelected)
		{
			bool yes = true;
			AnnotationGDTPage inst = this;
			
			// isPopulate makes every change handler ignore the events fired by the setters below.
			// Without it, reloading the controls would write the same values back into the
			// annotation and mark it edited.
			isPopulate = true;
			// insideChange is true only while a handler on this page is pushing its own edit to
			// the annotation. The mediator then notifies back into this method, and skipping the
			// reload keeps the control being typed in from being overwritten mid-edit.
			if (!insideChange)
			{
				annotation = (GDTAnnotation)mediator.getAnnotation();
				// Any standard other than 0 or 1 leaves both radio buttons unchecked.
				button1982.setChecked((annotation.getStandard() != 0)?false:true);
				button1994.setChecked((annotation.getStandard() == 1)?true:false);
				// All-around is shown as checked only when the annotation has a leader and that
				// leader is bent, whatever the stored all-around flag says.
				allAroundCheck.setChecked((annotation.isAllAround() && annotation.hasLeader() && annotation.bentLeader())?true:false);
				compositeCheck.setChecked(annotation.isComposite());
				projectedCheck.setChecked(annotation.isProjected());
				heightEdit.setText(annotation.getProjectionHeight());
				
				inst.setSurfaceList();
				
				point1Edit.setText(annotation.getBetweenPoint1());
				point2Edit.setText(annotation.getBetweenPoint2());
				
				bool between = annotation.isBetweenPoints();
				betweenCheck.setChecked(between);
				point1Edit.setEnabled(between);
				point2Edit.setEnabled(between);
				
				if (isRelativeTabSelected)
				{
					tolerance1Edit.setText(annotation.getTolerance1Relative());
					tolerance2Edit.setText(annotation.getTolerance2Relative());
					tol1MCComBox.setSelectedIndex(annotation.getTolMCIndex1Relative());
					tol2MCComBox.setSelectedIndex(annotation.getTolMCIndex2Relative());
					diameter1Button.setChecked(annotation.isDiametrical());
					diameter2Button.setChecked(annotation.isRelative2Diametrical());
					
					// The same rule applies here: on the feature tab a composite frame disables
					// the symbol combo, while the pattern tab always keeps it enabled.
					controlSymbolComboBox.setEnabled(annotation.isComposite() ^ yes);
					controlSymbolDescriptionLabel.setVisible(annotation.isComposite() ^ yes);
				}
				else
				{
					tolerance1Edit.setText(annotation.getTolerance1Pattern());
					tolerance2Edit.setText(annotation.getTolerance2Pattern());
					tol1MCComBox.setSelectedIndex(annotation.getTolMCIndex1Pattern());
					tol2MCComBox.setSelectedIndex(annotation.getTolMCIndex2Pattern());
					
					diameter1Button.setChecked(annotation.isPatternDiametrical());
					diameter2Button.setChecked(annotation.isPattern2Diametrical());
					
					controlSymbolComboBox.setEnabled(true);
					controlSymbolDescriptionLabel.setVisible(true);
				}
				
				// Both checks run because the tolerance 2 controls depend on both edits, and the
				// tolerance 1 controls on the first edit only.
				inst.checkValidTolerance(true);
				inst.checkValidTolerance(false);
				
				leaderBox.populateBox(mediator);
				
				// All-around can only be changed while the leader is bent.
				allAroundCheck.setEnabled(annotation.bentLeader());
				
				// controlSymbols is null before initResources has run and after dispose, and then
				// the symbol combo is left as it is.
				if (controlSymbols != null)
				{
					if (isRelativeTabSelected)
					{
						int index = annotation.getSymbolRelativeIndex();
						controlSymbolComboBox.setSelectedIndex(index);
						controlSymbolDescriptionLabel.setText(controlSymbolDescription[index]);
					}
					else
					{
						int index = annotation.getSymbolPatternIndex();
						controlSymbolComboBox.setSelectedIndex(index);
						controlSymbolDescriptionLabel.setText(controlSymbolDescription[index]);
					}
				}
			}
			isPopulate = false;
		}
		
		/// <summary>Puts data about selected reference frame in component.</summary>
		private bool  populateListBox(ListBox listBox, DatumFrame datumFrame)
		{
			// Datums are matched to list items by string equality. A datum that is not among the
			// items is silently ignored.
			int numberOfCollectionDatum = listBox.getItemCount();
			com.fenvovio.jgl.Sequence datums = datumFrame.getDatums();
			bool selected = false;
			
			// Clear the earlier selection first.
			bool wasPopulate = isPopulate;
			isPopulate = true;
			for (int j = 0; j < numberOfCollectionDatum; j++)
				listBox.setSelected(j, false);
			isPopulate = wasPopulate;
			
			com.fenvovio.jgl.ForwardIterator i = datums.start();
			while (!i.atEnd())
			{
				System.String temp = (System.String)(i.get());
				for (int j = 0; j < numberOfCollectionDatum; j++)
				{
					if (temp.Equals((System.String) listBox.getItem(j)))
					{
						listBox.setSelected(j, true);
						selected = true;
					}
				}
				i.advance();
			}
			// The result is true when at least one datum was selected, and callers use it to
			// enable the matching material-condition combo.
			return selected;
		}
		
		/// <summary>Puts info from the page to the graphical feature control frame.</summary>
		private void  setDatumFrame(ListBox listBox, DatumFrame frame)
		{
			if (!isPopulate)
			{
				com.fenvovio.jgl.Sequence datums = frame.getDatums();
				datums.clear();
				int[] selected = listBox.getSelectedIndices();
				
				for (int i = 0; i < selected.Length; i++)
				{
					// A selected index is used directly as a position in datumCollection. This
					// relies on initPage having added the datum boxes' items in the same order as
					// datumCollection.
					datums.add(datumCollection.at(selected[i]));
				}
			}
		}
		
		/// <summary>Removes events on datumBoxes.</summary>
		private void  removeListBoxChangedEvent()
		{
			datumBox0.removeOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDatumBox0SelectedIndexChanged"));
			datumBox1.removeOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDatumBox1SelectedIndexChanged"));
			datumBox2.removeOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDatumBox2SelectedIndexChanged"));
		}
		
		/// <summary>Set the old datum frame pattern definitions to the list boxes.</summary>
		private void  setOldDatumRefFramePattern()
		{
			AnnotationGDTPage inst = this;
			inst.clearDatumBox0Selection();
			inst.clearDatumBox1Selection();
			inst.clearDatumBox2Selection();
			
			int index;
			object temp;
			com.fenvovio.jgl.ForwardIterator i = annotation.getPrimaryDatumForPattern().start();
			while (!i.atEnd())
			{
				temp = i.nextElement();
				index = inst.getIndex(datumBox0.getItems(), temp);
				if (index > - 1)
				{
					datumBox0.setSelectedIndex(index);
				}
			}
			com.fenvovio.jgl.ForwardIterator j = annotation.getSecondaryDatumForPattern().start();
			while (!j.atEnd())
			{
				temp = j.nextElement();
				index = inst.getIndex(datumBox1.getItems(), temp);
				if (index > - 1)
				{
					datumBox1.setSelectedIndex(index);
				}
			}
			com.fenvovio.jgl.ForwardIterator k = annotation.getTertiaryDatumForPattern().start();
			while (!k.atEnd())
			{
				temp = k.nextElement();
				index = inst.getIndex(datumBox2.getItems(), temp);
				if (index > - 1)
				{
					datumBox2.setSelectedIndex(index);
				}
			}
		}
		
		/// <summary>Set the old datum frame feature definitions to the list boxes.</summary>
		private void  setOldDatumRefFrameRelative()
		{
			AnnotationGDTPage inst = this;
			inst.clearDatumBox0Selection();
			inst.clearDatumBox1Selection();
			inst.clearDatumBox2Selection();
			
			int index;
			object temp;
			com.fenvovio.jgl.ForwardIterator i = annotation.getPrimaryDatumForRelative().start();
			while (!i.atEnd())
			{
				temp = i.nextElement();
				index = inst.getIndex(datumBox0.getItems(), temp);
				if (index > - 1)
				{
					datumBox0.setSelectedIndex(index);
				}
			}
			com.fenvovio.jgl.ForwardIterator j = annotation.getSecondaryDatumForRelative().start();
			while (!j.atEnd())
			{
				temp = j.nextElement();
				index = inst.getIndex(datumBox1.getItems(), temp);
				if (index > - 1)
				{
					datumBox1.setSelectedIndex(index);
				}
			}
			com.fenvovio.jgl.ForwardIterator k = annotation.getTertiaryDatumForRelative().start();
			while (!k.atEnd())
			{
				temp = k.nextElement();
				index = inst.getIndex(datumBox2.getItems(), temp);
				if (index > - 1)
				{
					datumBox2.setSelectedIndex(index);
				}
			}
		}
		
		/// <summary>Shows the target of the annotation in the surface list.</summary>
		private void  setSurfaceList()
		{
			surfaceList.removeAll();
			// The list shows a single entry: the target that the owner reports for the current
			// mediator.
			surfaceList.addItem(owner.getTarget(mediator));
		}
		
		public override void  dispose()
		{
			base.dispose();
			components.dispose();
			symbolFont = null;
			annotation = null;
			dummy = null;
			mediator = null;
			owner = null;
			arrowStyles = null;
			controlSymbols = null;
			controlSymbolDescription = null;
			symbolAdapters = null;
			datumCollection = null;
			oldPrimaryDatumForPattern = null;
			oldSecondaryDatumForPattern = null;
			oldTertiaryDatumForPattern = null;
			oldPrimaryDatumForRelative = null;
			oldSecondaryDatumForRelative = null;
		}
		
		public class GDTPageHelper : PageHelper
		{
			
			private AnnotationGDTPage page;
			
			public override void updatePageHelper(object argument)
			{
				
				// A deactivated mediator closes the dialog as cancelled rather than reloading
				// controls from an annotation that is no longer active.
				if (!page.mediator.isActive())
				{
					// close dialog if the mediator was deactivated
					processCancel(getDialog());
				}
				else
				{
					// The tab flag chooses between the feature and pattern values, as in
					// onTabIndexChanged, and the OK state is re-evaluated after every change.
					page.populateDialog(page.rowTab.getSelectedTab().Equals(page.featureTab));
					page.helper.checkDialogOk();
				}
			}
			public override bool processOk(com.renvonix.ui.StandardDialog dialog)
			{
				
				// Pressing OK commits the annotation held by the mediator. The page itself writes
				// nothing further at this point.
				page.mediator.commitCurrentAnnotation();
				return true;
			}
			
			public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
			{
				
				// OK is enabled only while the mediator reports that the annotation can be
				// committed.
				return page.mediator.canCommit();
			}
			
			public GDTPageHelper(AnnotationGDTPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator pageMediator) : base(control, pageMediator)
			{
				this.page = page;
			}
		}
	}
}
