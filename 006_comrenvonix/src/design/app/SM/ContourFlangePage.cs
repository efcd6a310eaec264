/*
 * Runs the dialog page that creates or edits a contour flange. Each user edit is passed to a
 * ContourFlangeMediator taken from the editor's context, and the page refreshes its controls from
 * that mediator. The constructor builds the controls, then creates the mediator reference, the
 * helper and four equation decorators. showPage loads localized text, shows the dialog and asks
 * the helper to update: the helper cancels the dialog if the mediator is inactive, otherwise calls
 * populate to copy mediator state into the controls. Focus changes push an interest area to the
 * mediator, and label fonts are bolded to match the focused control or the mediator's area.
 */
namespace com.renvonix.design.app.SM
{
   using System;
   
   using com.renvonix.design.client;
   using com.renvonix.design.client.SM;
   using com.renvonix.engineering;
   using com.renvonix.engineering.ui;
   using com.renvonix.executive.locale;
   using com.ms.wfc.core;
   using com.ms.wfc.ui;
   using com.renvonix.ui;
   using com.renvonix.utils;
   using com.renvonix.parametrics;
   using EventHandler = com.ms.wfc.core.EventHandler;
   
   public class ContourFlangePage : StandardPage
   {
      /// <summary>
      /// Combo item texts. Their order in the items array set in initForm gives the combo positions
      /// that the two mapping methods translate to and from the mediator's depth-type codes.
      /// </summary>
      private static readonly System.String TO_DEPTH = LString.getLocalizedString("EXTRUDE_TO_DEPTH");
      private static readonly System.String MID_PLANE = LString.getLocalizedString("EXTRUDE_MID_PLANE");
      
      /// <summary>
      /// Mediator depth-type codes. They happen to equal the combo positions (0 and 1), but all
      /// conversions go through the mapping methods, so the codes could change without touching the
      /// combo.
      /// </summary>
      private const int TO_DEPTH_INDEX = 0;
      private const int MID_PLANE_INDEX = 1;
      
      /// <summary>
      /// Assigned only in initMediator. The helper and the nested decorators reach it through
      /// page.mediator each time they run, so they always see the current field value.
      /// </summary>
      private ContourFlangeMediator                  mediator;
      private PageHelper                             helper;
      
      private DesignEditor                           owner                = null;
      /// <summary>
      /// Name of the session's global bend radius parameter, read in initResources. The global
      /// button passes it as the new bend radius value, and populate checks the button when the
      /// radius equation equals it.
      /// </summary>
      private String                                 globalBendRadiusName = null;
      private String                                 bendReliefTypeName;
      private String                                 bendReliefWidthName;
      private String                                 bendReliefDepthName;
      /// <summary>
      /// Name of the session's K-factor parameter. It plays the same role for the bend allowance
      /// global button as globalBendRadiusName does for the bend radius button.
      /// </summary>
      private String                                 kFactorName;
      /// <summary>
      /// Set in populate to true when the mediator reports no current operation.
      /// </summary>
      private bool                                   isCreating;
      private EquationDecorator                      bendRadiusEquationDecorator;
      private EquationDecorator                      extrudeDepthEquationDecorator;
      private EquationDecorator                      kFactorEquationDecorator;
      private EquationDecorator                      unfoldLengthEquationDecorator;
      /// <summary>
      /// Last interest area this page set or observed. populate compares it with the mediator's
      /// current area so label fonts are only recomputed when the area has changed.
      /// </summary>
      private InterestArea                           lastSetInterestArea      = Mediator.UNSPECIFIED;
      /// <summary>
      /// True only inside setExtrudeType, so the checked-changed event raised by setting the
      /// reverse-extrude box there is not sent back to the mediator.
      /// </summary>
      private bool                                   changingParameter        = false;
      
      private FlatLabel                              nameLabel                = new FlatLabel();
      private FlatEdit                               nameEdit                 = new FlatEdit();

      private FlatGroupBox                           sketchGroupBox           = new FlatGroupBox();
      private IconListBox                            sketchList               = new IconListBox();

      private FlatCheckBox                           reverseThicknessCheckBox = new FlatCheckBox();

      private FlatGroupBox                           extrudeDepthGroupBox     = new FlatGroupBox();
      private FlatLabel                              extrudeTypeLabel         = new FlatLabel();
      private FlatLabel                              depthLabel               = new FlatLabel();
      private DistanceEdit                           extrudeDepthEdit         = new DistanceEdit();
      private FlatCheckBox                           reverseExtrudeCheckBox   = new FlatCheckBox();
      private FlatComboBox                           extrudeTypeCombo         = new FlatComboBox();

      private FlatGroupBox                           bendRadiusGroupBox       = new FlatGroupBox();
      private DistanceEdit                           bendRadiusEdit           = new DistanceEdit();
      private CheckBoxButton                         bendRadiusGlobalButton   = new CheckBoxButton();

      private FlatGroupBox                           bendAllowanceGroupBox    = new FlatGroupBox();
      private DoubleEdit                             kFactorEdit              = new DoubleEdit();
      private DistanceEdit                           unfoldLengthEdit         = new DistanceEdit();
      private CheckBoxButton                         bendAllowanceGlobalButton= new CheckBoxButton();
      private FlatRadioButton                        kFactorRadioButton       = new FlatRadioButton();
      private FlatRadioButton                        unfoldLengthRadioButton  = new FlatRadioButton();

      private FlatGroupBox                           tabGroupBox              = new FlatGroupBox();
      private FlatRadioButton                        autoTabRadioButton       = new FlatRadioButton();
      private FlatRadioButton                        manualTabRadioButton     = new FlatRadioButton();
      /// <summary>
      /// Read-only box that shows the chosen tab figure; focusing it puts the mediator into
      /// tab-figure selection.
      /// </summary>
      private FlatEdit                               tabFigureList            = new FlatEdit();
      

      /// <summary>
      /// Order matters: the measurement edits get their design context before initMediator wraps
      /// them in decorators, and mediator and helper exist only after initMediator. Any
      /// mediator-dependent call therefore has to stay after it.
      /// </summary>
      public ContourFlangePage(DesignEditor owner)
      {
         setLocalizationMode(2);
         this.owner = owner;
         DesignContext preload = owner.getContext();

         bendRadiusEdit.setContext(preload);
         unfoldLengthEdit.setContext(preload);
         kFactorEdit.setContext(preload);
         extrudeDepthEdit.setContext(preload);

         initForm();
         initUIScheme();
         initMediator();
         
         // ------ LAYOUT ------
		   this.setLayout(0);
      }

		/// <summary>
		/// initResources runs first: it may give the mediator a default name and it loads the two
		/// global parameter names that populate compares against. updatePageHelper(null) then
		/// either cancels the dialog or runs populate.
		/// </summary>
		public override void showPage()
		{
         initResources();
         PageHelper.showPageInDialog(owner, this, helper);
         // Fills the sketch list straight away; populate sets it again from the mediator.
         setSketch(mediator.getSketch());
         sketchList.focus();
         helper.updatePageHelper(null);
      }
		
      /// <summary>
      /// Every decorator gets this page, so its getParameter and setParameterValue reach the
      /// mediator through the page rather than through a copy.
      /// </summary>
      void initMediator()
      {
         mediator = owner.getContext().getContourFlangeMediator();
         helper = new ContourFlangePageHelper(this, this, mediator);
         // MEASUREMENT PARAMETER LINKER
         extrudeDepthEquationDecorator = new ExtrudeDepthEquationDecorator(this, owner, extrudeDepthEdit);
         extrudeDepthEquationDecorator.setControlID("extrudeDepthEquationDecorator");
         
         bendRadiusEquationDecorator = new BendRadiusEquationDecorator(this, owner, bendRadiusEdit);
         bendRadiusEquationDecorator.setControlID("bendRadiusEquationDecorator");
         
         kFactorEquationDecorator = new KFactorEquationDecorator(this, owner, kFactorEdit);
         kFactorEquationDecorator.setControlID("kFactorEquationDecorator");

         unfoldLengthEquationDecorator = new UnfoldLengthEquationDecorator(this, owner, unfoldLengthEdit);
         unfoldLengthEquationDecorator.setControlID("unfoldLengthEquationDecorator");
      }

      /// <summary>
      /// Loads all user-visible text and icons. It also fills in state that depends on the session:
      /// a default feature name and the names of the global parameters.
      /// </summary>
      void initResources()
		{
         sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
         ImageList allowanceImageList = LImageList.getLocalizedImageList("FLANGE_ICONS");
         // Both global buttons show the same image from the flange icon list, at this localized
         // index.
         int resetImageIndex = LInteger.getLocalizedInteger("FLANGE_RESTORE_VALUE");

         setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_TITLE"));
         setHelpID("CONTOUR_FLNG_DLG_TITLE");
         nameLabel.setText(LString.getLocalizedString("DLG_FlangePage_3"));
         sketchGroupBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_SKETCH"));
         extrudeDepthGroupBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_DEPTH"));
         bendRadiusGroupBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_RADIUS"));
         bendAllowanceGroupBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_BA"));
         reverseThicknessCheckBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_REVERSE_THICKNESS"));
         unfoldLengthRadioButton.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_UNFOLD_LENGTH"));
         kFactorRadioButton.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_KFACTOR"));
         reverseExtrudeCheckBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_REVERSE_DEPTH"));
         tabGroupBox.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_TAB_GROUP"));
         autoTabRadioButton.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_AUTO_TAB"));
         manualTabRadioButton.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_MANUAL_TAB"));
         extrudeTypeLabel.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_DEPTH_TYPE"));
         depthLabel.setText(LString.getLocalizedString("CONTOUR_FLNG_DLG_DEPTH_LBL"));

         bendRadiusGlobalButton.setImageList(allowanceImageList);
         bendAllowanceGlobalButton.setImageList(allowanceImageList);

         bendRadiusGlobalButton.setImageIndex(resetImageIndex);
         bendAllowanceGlobalButton.setImageIndex(resetImageIndex);
         
         // A null or empty name is replaced by whatever getIndexedName builds from the localized
         // base word, so the name box is never filled with an empty name on first show.
         if (mediator.getName() == null || mediator.getName().Length == 0)
         {
            mediator.setName(mediator.getIndexedName(LString.getLocalizedString("CONTOUR_FLANGE")));
         }
         
         // The cast throws if the engineering session is not an IDesignSession.
         ISheetMetalAnchor sheetMetalAnchor = ((IDesignSession)mediator.getContext().getEngineeringSession()).getSheetMetalAnchor();
         globalBendRadiusName = sheetMetalAnchor.getGlobalBendRadius().getName();
         kFactorName = sheetMetalAnchor.getKFactor().getName();
		}
      
      void initUIScheme()
      {
         nameEdit.setCaptionLabel(nameLabel);
      }

      /// <summary>
      /// Every text change is written to the mediator. Unlike the reverse-extrude handler, this one
      /// has no changingParameter guard.
      /// </summary>
      void onNameEdit_TextChanged(Object sender, Event e)
      {
         mediator.setName(nameEdit.getText());
      }
      
      /// <summary>
      /// Sends the global parameter's name string as the new value. populate later checks this
      /// button when the bend radius equation equals that name.
      /// </summary>
      void onBendRadiusGlobalButton_Click(Object sender, Event e)
      {
         mediator.setBendRadius(globalBendRadiusName);
      }

      void onBendAllowanceGlobalButton_Click(Object sender, Event e)
      {
         mediator.setKFactor(kFactorName);
      }

      /// <summary>
      /// checked ^ true is the negation: if the K-factor radio is checked, unfold length is turned
      /// off, and if it is not checked, unfold length is turned on. Enabling is then recomputed.
      /// </summary>
      void onKFactorRadioButton_Click(Object sender, Event e)
      {
         mediator.setUseUnfoldLength(kFactorRadioButton.getChecked() ^ true);
         setBendAllowanceButtonStatus();
      }

      void onUnfoldLengthRadioButton_Click(Object sender, Event e)
      {
         mediator.setUseUnfoldLength(unfoldLengthRadioButton.getChecked());
         setBendAllowanceButtonStatus();
      }

      /// <summary>
      /// Skipped while setExtrudeType is changing the box programmatically, which avoids writing
      /// back the value that was just read from the mediator.
      /// </summary>
      void onReverseExtrudeCheckBox_Changed(Object sender, Event e)
      {
         if (!changingParameter)
         {
            mediator.setReverseExtrde(reverseExtrudeCheckBox.getChecked());
         }
      }

      /// <summary>
      /// Example: choosing the second item gives combo index 1, which maps to MID_PLANE_INDEX (1)
      /// and is sent as the depth type.
      /// </summary>
      void onExtrusionTypeIndexChanged(Object source, Event @event)
      {
         int mediatorTypeIndex = mapComboIndexToMediatorIndex(extrudeTypeCombo.getSelectedIndex());
         mediator.setDepthType(mediatorTypeIndex);
      }

      void onReverseThicknessCheckBox_Changed(Object sender, Event e)
      {
         mediator.setReverseThickness(reverseThicknessCheckBox.getChecked());
      }

      void onAutoTabRadioButton_Click(Object sender, Event e)
      {
         mediator.setTabAutomatic(true);
      }

      void onManualTabRadioButton_Click(Object sender, Event e)
      {
         mediator.setTabAutomatic(false);
      }

      /// <summary>
      /// Unknown mediator codes fall back to the first item. For example, code 7 selects combo
      /// index 0 (to depth).
      /// </summary>
      private int mapMediatorIndexToComboIndex(int mediatorIndex)
      {
         switch (mediatorIndex)
         {
            case TO_DEPTH_INDEX:  return 0;
            case MID_PLANE_INDEX: return 1;
            default:    return 0;
         }
      }

      /// <summary>
      /// Any other position, for example -1 when nothing is selected, is treated as TO_DEPTH_INDEX.
      /// </summary>
      private int mapComboIndexToMediatorIndex(int comboIndex)
      {
         switch (comboIndex)
         {
            case 0:  return TO_DEPTH_INDEX;
            case 1:  return MID_PLANE_INDEX;
            default: return TO_DEPTH_INDEX;
         }
      }

      /// <summary>
      /// Runs only while the mediator is active. The area is reset to UNSPECIFIED on each focus
      /// change, so moving focus to a control other than the sketch list or tab box clears a
      /// pending selection mode in the mediator.
      /// </summary>
      public override void childGotFocus(Control child)
      {
         base.childGotFocus(child);
         
         if (mediator.isActive())
         {  
            // A null area means fonts are decided by the focused control alone.
            updateLabelFocus(child, null);
            lastSetInterestArea = Mediator.UNSPECIFIED;

            if (child == tabFigureList)
            {
               lastSetInterestArea = ContourFlangeMediator.SELECT_FIGURE_FOR_TAB;
            }
            else if (child == sketchList)
            {
               lastSetInterestArea = ContourFlangeMediator.SELECT_SKETCH;
            }
            mediator.setCurrentInterestArea(lastSetInterestArea); 
         }
      }
      
      /// <summary>
      /// Called in two ways: with the focused control and a null area (on focus), or with a null
      /// control and the mediator's area (from populate). With a null control and UNSPECIFIED,
      /// every font handled here becomes normal.
      /// </summary>
      private void updateLabelFocus(Control child, InterestArea targetArea)
      {
         // The sketch group is bold when either of its children has focus or when the mediator is
         // waiting for a sketch pick.
         if (child == sketchList || child == reverseThicknessCheckBox || targetArea == ContourFlangeMediator.SELECT_SKETCH)
         {
            sketchGroupBox.setFont(StandardPage.BOLD_FONT); 
         }
         else
         {
            sketchGroupBox.setFont(StandardPage.NORMAL_FONT ); 
         }
         sketchList.setFont(child != sketchList && targetArea != ContourFlangeMediator.SELECT_SKETCH ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
         reverseThicknessCheckBox.setFont(child != reverseThicknessCheckBox ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
         
         // Depth label is bold for the depth edit and the reverse-extrude box.
         if (child == extrudeDepthEdit || child == reverseExtrudeCheckBox)
         { 
            depthLabel.setFont(StandardPage.BOLD_FONT);
         }
         else
         {
            depthLabel.setFont(StandardPage.NORMAL_FONT);
            extrudeDepthGroupBox.setFont(StandardPage.NORMAL_FONT); 
         }
         if (child == extrudeTypeCombo)
         {
            extrudeTypeLabel.setFont(BOLD_FONT);
         }
         else
         {
            extrudeTypeLabel.setFont(NORMAL_FONT); 
         }
         extrudeDepthEdit.setFont(child != extrudeDepthEdit ? StandardPage.NORMAL_FONT :  StandardPage.BOLD_FONT);
         reverseExtrudeCheckBox.setFont(child != reverseExtrudeCheckBox ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);

         if (child == bendRadiusEdit)
         { 
            bendRadiusGroupBox.setFont(StandardPage.BOLD_FONT); 
         }
         else
         {
            bendRadiusGroupBox.setFont(StandardPage.NORMAL_FONT); 
         }
         if (child == kFactorEdit)
         { 
            kFactorRadioButton.setFont(StandardPage.BOLD_FONT); 
         }
         else
         { 
            kFactorRadioButton.setFont(StandardPage.NORMAL_FONT); 
         }
         if (child == unfoldLengthEdit)
         { 
            unfoldLengthRadioButton.setFont(StandardPage.BOLD_FONT); 
         }
         else
         {
            unfoldLengthRadioButton.setFont(StandardPage.NORMAL_FONT); 
         }
         // Manual-tab radio is bold when its figure box has focus or the mediator is waiting for a
         // tab figure.
         if (child == tabFigureList || targetArea == ContourFlangeMediator.SELECT_FIGURE_FOR_TAB)
         { 
            manualTabRadioButton.setFont(StandardPage.BOLD_FONT); 
         }
         else
         {
            manualTabRadioButton.setFont(StandardPage.NORMAL_FONT ); 
         }
      }

      /// <summary>
      /// Copies the whole mediator state into the controls. The helper calls it on each update
      /// while the mediator is active.
      /// </summary>
      private void populate()
      {
         setSketch(mediator.getSketch());

         // Each decorator resets its value before the other controls are filled.
         kFactorEquationDecorator.resetValue();
         unfoldLengthEquationDecorator.resetValue();
         bendRadiusEquationDecorator.resetValue();
         extrudeDepthEquationDecorator.resetValue();

         // True when there is no current operation, meaning a new feature is being created rather
         // than an existing one edited.
         isCreating                = mediator.getCurrentOperation() != null ? false : true;
         nameEdit.setText(mediator.getName());
         reverseThicknessCheckBox.setChecked(mediator.getReverseThickness());
         // Also sets the reverse-extrude box, guarded by changingParameter.
         setExtrudeType(mediator.getDepthType());
         // Only one radio is set here. setBendAllowanceButtonStatus then enables edits based only
         // on whether the K-factor radio is checked.
         if (mediator.getUseUnfoldLength())
         {
            unfoldLengthRadioButton.setChecked(true);
         }
         else
         {
            kFactorRadioButton.setChecked(true);
         }
         setBendAllowanceButtonStatus();
         setTabPrimitive();
         
         // A global button shows checked only when the parameter's equation is exactly the global
         // name. A null equation leaves it unchecked.
         String equation = mediator.getKFactor().getEquation();
         bendAllowanceGlobalButton.setChecked(equation != null && equation.Equals(kFactorName));
         
         equation = mediator.getBendRadius().getEquation();
         bendRadiusGlobalButton.setChecked(equation != null && equation.Equals(globalBendRadiusName));
         
         InterestArea targetArea = mediator.getCurrentInterestArea();
         // Example: after a pick, the mediator switches to SELECT_SKETCH while lastSetInterestArea
         // is UNSPECIFIED, so the sketch labels turn bold and the new area is stored.
         if (targetArea != lastSetInterestArea)
         {
            lastSetInterestArea = mediator.getCurrentInterestArea();
            updateLabelFocus(null, lastSetInterestArea);
         }
      }

      /// <summary>
      /// The list is cleared first. A null sketch leaves it empty and skips the dialog-OK check.
      /// </summary>
      private void setSketch(IDesignSketch sketch)
      {
         sketchList.removeAll();
         if (sketch != null)
         {
            // The sketch is wrapped in an adapter so the icon list can display it.
            IAdapter adapter = owner.getAdapterSelector().forceAdapter(sketch);
            sketchList.addItem(adapter);
            helper.checkDialogOk();
         } 
      }

      /// <summary>
      /// K-factor selected: the K-factor edit and its global button are enabled and unfold length
      /// is disabled. Otherwise the reverse. The radius global button is not affected.
      /// </summary>
      private void setBendAllowanceButtonStatus()
      {
         bool kFactorRadioButtonSelected = kFactorRadioButton.getChecked(); 
         kFactorEdit.setEnabled(kFactorRadioButtonSelected);
         bendAllowanceGlobalButton.setEnabled(kFactorRadioButtonSelected);
         unfoldLengthEdit.setEnabled(kFactorRadioButtonSelected ^ true);   
      }

      /// <summary>
      /// Setting the combo can fire onExtrusionTypeIndexChanged, which sends the mapped code back
      /// to the mediator.
      /// </summary>
      private void setExtrudeType(int typeIndex)
      {
         changingParameter = true;
         int comboIndex = mapMediatorIndexToComboIndex(typeIndex);
         extrudeTypeCombo.setSelectedIndex(comboIndex);
         // To-depth allows reversing and mid-plane does not. Any other code selects the first
         // combo item but leaves the box's enabled state unchanged.
         if (typeIndex == TO_DEPTH_INDEX)
         {
            reverseExtrudeCheckBox.setEnabled(true);
         }
         else if (typeIndex == MID_PLANE_INDEX)
         {  
            reverseExtrudeCheckBox.setEnabled(false);
         }
         // The box shows the mediator's reverse flag even when it is disabled for mid-plane.
         reverseExtrudeCheckBox.setChecked(mediator.getReverseExtrude());
         changingParameter = false;
      }

      /// <summary>
      /// Without a sketch the tab group is disabled and the method returns before the dialog-OK
      /// check.
      /// </summary>
      private void setTabPrimitive()
      {
         // no sketch
         if (mediator.getSketch() == null)
         {
            tabGroupBox.setEnabled(false);
            return;
         }
         
         // sketch exist
         tabGroupBox.setEnabled(true);
         // Cleared every time, so stale figure text does not stay after switching to automatic or
         // when no primitive is set.
         tabFigureList.clear();
         if (mediator.getTabAutomatic())
         {
            autoTabRadioButton.setChecked(true);
            manualTabRadioButton.setChecked(false);
            tabFigureList.setEnabled(false);
         }
         else
         {
            autoTabRadioButton.setChecked(false);
            manualTabRadioButton.setChecked(true);
            tabFigureList.setEnabled(true);
            if (mediator.getTabPrimitive() != null)
            {
               String prefixString = LString.getLocalizedString("CONTOUR_FLNG_TAB_LINE_PREFIX");
               // Example: with a primitive whose ID is 42, the box shows the localized prefix
               // followed by <42>.
               String formatString = prefixString + "<" + mediator.getTabPrimitive().getID() + ">";
               tabFigureList.setText(formatString);
            }
         }
         
         helper.checkDialogOk();
      }

		/// <summary>
		/// Creates and places every control. Positions are relative to the parent group box that
		/// setNewControls assigns at the end. The page is 248 by 380.
		/// </summary>
		void initForm()
		{
         this.setSize(new Point(248, 380));
         
         // sketchGroupBox
         sketchGroupBox.setControlID("sketchGroupBox");
         sketchGroupBox.setLocation(new Point(4, 4));
         sketchGroupBox.setSize(new Point(240, 60));
         sketchGroupBox.setTabIndex(1);
         sketchGroupBox.setTabStop(false);
         // sketchList
         sketchList.setControlID("sketchList");
         sketchList.setLocation(new Point(10, 16));
         sketchList.setSize(new Point(160, 20));
         sketchList.setTabIndex(2);
         // reverseThicknessCheckBox
         reverseThicknessCheckBox.setControlID("reverseThicknessCheckBox");
         reverseThicknessCheckBox.setLocation(new Point(10, 38));
         reverseThicknessCheckBox.setSize(new Point(150, 16));
         reverseThicknessCheckBox.setTabIndex(3);
         reverseThicknessCheckBox.addOnCheckedChanged(new EventHandler(this.onReverseThicknessCheckBox_Changed));

         // extrudeDepthGroupBox
         extrudeDepthGroupBox.setControlID("extrudeDepthGroupBox");
         extrudeDepthGroupBox.setLocation(new Point(4, 70));
         extrudeDepthGroupBox.setSize(new Point(240, 84));
         extrudeDepthGroupBox.setTabIndex(4);
         extrudeDepthGroupBox.setTabStop(false);
         // extrudeTypeLabel
         extrudeTypeLabel.setControlID("extrudeTypeLabel");
         extrudeTypeLabel.setLocation(new Point(10, 16));
         extrudeTypeLabel.setSize(new Point(50, 20));
         // Labels use tab index 20 and are not tab stops.
         extrudeTypeLabel.setTabIndex(20);
         extrudeTypeLabel.setTabStop(false);
         // extrudeTypeCombo
         extrudeTypeCombo.setControlID("extrudeTypeCombo");
         extrudeTypeCombo.setLocation(new Point(60, 16));
         extrudeTypeCombo.setSize(new Point(130, 16));
         extrudeTypeCombo.setTabIndex(2);
         extrudeTypeCombo.setText("");
         extrudeTypeCombo.setMaxDropDownItems(9);
         extrudeTypeCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
         extrudeTypeCombo.addOnSelectedIndexChanged(new EventHandler(this.onExtrusionTypeIndexChanged));
         // Item order fixes the combo positions: index 0 is to depth and index 1 is mid plane.
         extrudeTypeCombo.setItems(new Object[]{TO_DEPTH, MID_PLANE});
         // depthLabel
         depthLabel.setControlID("depthLabel");
         depthLabel.setLocation(new Point(10, 40));
         depthLabel.setSize(new Point(64, 20));
         depthLabel.setTabIndex(20);
         depthLabel.setTabStop(false);
         // extrudeDepthEdit
         extrudeDepthEdit.setControlID("extrudeDepthEdit");
         extrudeDepthEdit.setLocation(new Point(60, 40));
         extrudeDepthEdit.setSize(new Point(130, 20));
         extrudeDepthEdit.setTabIndex(5);
         // reverseExtrudeCheckBox
         reverseExtrudeCheckBox.setControlID("reverseExtrudeCheckBox");
         reverseExtrudeCheckBox.setLocation(new Point(60, 62));
         reverseExtrudeCheckBox.setSize(new Point(75, 16));
         reverseExtrudeCheckBox.setTabIndex(6);
         reverseExtrudeCheckBox.addOnCheckedChanged(new EventHandler(this.onReverseExtrudeCheckBox_Changed));

         // bendRadiusGroupBox
         bendRadiusGroupBox.setControlID("bendRadiusGroupBox");
         bendRadiusGroupBox.setLocation(new Point(4, 156));
         bendRadiusGroupBox.setSize(new Point(240, 48));
         bendRadiusGroupBox.setTabIndex(7);
         bendRadiusGroupBox.setTabStop(false);
         // bendRadiusEdit
         bendRadiusEdit.setControlID("bendRadiusEdit");
         bendRadiusEdit.setLocation(new Point(10, 16));
         bendRadiusEdit.setSize(new Point(160, 20));
         bendRadiusEdit.setTabIndex(8);
         // bendRadiusGlobalButton
         bendRadiusGlobalButton.setControlID("bendRadiusGlobalButton");
         bendRadiusGlobalButton.setLocation(new Point(170, 16));
         bendRadiusGlobalButton.setSize(new Point(24, 20));
         bendRadiusGlobalButton.setTabIndex(9);
         bendRadiusGlobalButton.addOnClick(new EventHandler(this.onBendRadiusGlobalButton_Click));

         // bendAllowanceGroupBox
         bendAllowanceGroupBox.setControlID("bendAllowanceGroupBox");
         bendAllowanceGroupBox.setLocation(new Point(4, 212));
         bendAllowanceGroupBox.setSize(new Point(240, 65));
         bendAllowanceGroupBox.setTabIndex(10);
         bendAllowanceGroupBox.setTabStop(false);
         // kFactorRadioButton
         kFactorRadioButton.setControlID("kFactorRadioButton");
         kFactorRadioButton.setLocation(new Point(10, 16));
         kFactorRadioButton.setSize(new Point(128, 16));
         kFactorRadioButton.setTabIndex(11);
         kFactorRadioButton.addOnClick(new EventHandler(this.onKFactorRadioButton_Click));
         // kFactorEdit
         kFactorEdit.setControlID("kFactorEdit");
         kFactorEdit.setLocation(new Point(110, 16));
         kFactorEdit.setSize(new Point(100, 20));
         kFactorEdit.setTabIndex(12);
         // Spinner steps: 0.1 for the K-factor and 0.01 for the unfold length.
         kFactorEdit.setSpinnerIncrement(0.1);
         // unfoldLengthRadioButton
         unfoldLengthRadioButton.setControlID("unfoldLengthRadioButton");
         unfoldLengthRadioButton.setLocation(new Point(10, 38));
         unfoldLengthRadioButton.setSize(new Point(128, 16));
         unfoldLengthRadioButton.setTabIndex(13);
         unfoldLengthRadioButton.addOnClick(new EventHandler(this.onUnfoldLengthRadioButton_Click));
         // unfoldLengthEdit
         unfoldLengthEdit.setControlID("unfoldLengthEdit");
         unfoldLengthEdit.setLocation(new Point(110, 38));
         unfoldLengthEdit.setSize(new Point(100, 20));
         unfoldLengthEdit.setTabIndex(14);
         unfoldLengthEdit.setSpinnerIncrement(0.01);
         // bendAllowanceGlobalButton
         bendAllowanceGlobalButton.setControlID("bendAllowanceGlobalButton");
         bendAllowanceGlobalButton.setLocation(new Point(210, 16));
         bendAllowanceGlobalButton.setSize(new Point(24, 20));
         bendAllowanceGlobalButton.setTabIndex(15);
         bendAllowanceGlobalButton.addOnClick(new EventHandler(this.onBendAllowanceGlobalButton_Click));

         // tabGroupBox
         tabGroupBox.setControlID("tabGroupBox");
         tabGroupBox.setLocation(new Point(4, 284));
         tabGroupBox.setSize(new Point(240, 60));
         tabGroupBox.setTabIndex(16);
         tabGroupBox.setTabStop(false);
         // autoTabRadioButton
         autoTabRadioButton.setControlID("autoTabRadioButton");
         autoTabRadioButton.setLocation(new Point(10, 16));
         autoTabRadioButton.setSize(new Point(80, 16));
         autoTabRadioButton.setTabIndex(17);
         autoTabRadioButton.addOnClick(new EventHandler(this.onAutoTabRadioButton_Click));
         // manualTabRadioButton
         manualTabRadioButton.setControlID("manualTabRadioButton");
         manualTabRadioButton.setLocation(new Point(10, 38));
         manualTabRadioButton.setSize(new Point(80, 16));
         manualTabRadioButton.setTabIndex(18);
         manualTabRadioButton.addOnClick(new EventHandler(this.onManualTabRadioButton_Click));
         // tabFigureList
         tabFigureList.setControlID("tabFigureList");
         tabFigureList.setLocation(new Point(110, 36));
         tabFigureList.setSize(new Point(100, 20));
         tabFigureList.setTabIndex(19);
         // Read-only, so the figure text comes only from setTabPrimitive.
         tabFigureList.setReadOnly(true);
         tabFigureList.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);

         // nameLabel
         nameLabel.setControlID("nameLabel");
         nameLabel.setLocation(new Point(4, 350));
         nameLabel.setSize(new Point(64, 20));
         nameLabel.setTabIndex(20);
         nameLabel.setTabStop(false);
         // nameEdit
         nameEdit.setControlID("nameEdit");
         nameEdit.setLocation(new Point(64, 350));
         nameEdit.setSize(new Point(176, 20));
         nameEdit.setTabIndex(21);
         nameEdit.addOnTextChanged(new EventHandler(this.onNameEdit_TextChanged));
         
			// Top-level controls. Each group box then receives its own children below.
			this.setNewControls(new Control[] {
				nameEdit,
				nameLabel,
				sketchGroupBox,
				extrudeDepthGroupBox,
				bendRadiusGroupBox,
				bendAllowanceGroupBox,
				tabGroupBox
			});
			
			sketchGroupBox.setNewControls(new Control[] {
				sketchList,
				reverseThicknessCheckBox
			});
			
			extrudeDepthGroupBox.setNewControls(new Control[] {
            extrudeTypeLabel,
            extrudeTypeCombo,
            extrudeDepthEdit,
            depthLabel,
            reverseExtrudeCheckBox
			});
			
			bendAllowanceGroupBox.setNewControls(new Control[] {
				bendAllowanceGlobalButton,
				unfoldLengthEdit,
				kFactorEdit,
            unfoldLengthRadioButton,
				kFactorRadioButton
			});
			
			bendRadiusGroupBox.setNewControls(new Control[] {
				bendRadiusEdit,
            bendRadiusGlobalButton
			});
			
			tabGroupBox.setNewControls(new Control[] {
				autoTabRadioButton,
				manualTabRadioButton,
				tabFigureList
			});
		}

      /// <summary>
      /// Connects the generic page helper to this page. Each update either cancels or refreshes the
      /// controls, depending on whether the mediator is still active.
      /// </summary>
      public class ContourFlangePageHelper : PageHelper
      {
         private ContourFlangePage page;

         public ContourFlangePageHelper(ContourFlangePage page, UserControl control, Mediator mediator) : base(control, mediator)
         {
            this.page = page;
         }

         public override void updatePageHelper(Object argument)
         {
            // An inactive mediator means the feature session has ended, so the dialog is cancelled
            // instead of being populated.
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
      }

      /// <summary>
      /// Binds the extrusion depth edit to the mediator's extrusion depth parameter. Reads and
      /// writes both go through page.mediator.
      /// </summary>
      public class ExtrudeDepthEquationDecorator : EquationDecorator
      {
         private ContourFlangePage page;

         public ExtrudeDepthEquationDecorator(ContourFlangePage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
         {
            this.page = page;
         }

         public override IParameter getParameter()
         {
            return page.mediator.getExtrusionDepth();
         }

         public override void setParameterValue(Object value)
         {
            page.mediator.setExtrusionDepth(value);
         }
      }

      /// <summary>
      /// Binds the bend radius edit to the mediator's bend radius parameter. The global radius
      /// button writes to the same setter.
      /// </summary>
      public class BendRadiusEquationDecorator : EquationDecorator
      {
         private ContourFlangePage page;

         public BendRadiusEquationDecorator(ContourFlangePage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
         {
            this.page = page;
         }

         public override IParameter getParameter()
         {
            return page.mediator.getBendRadius();
         }

         public override void setParameterValue(Object value)
         {
            page.mediator.setBendRadius(value);
         }
      }

      /// <summary>
      /// Binds the K-factor edit to the mediator's K-factor parameter. The bend allowance global
      /// button writes to the same setter.
      /// </summary>
      public class KFactorEquationDecorator : EquationDecorator
      {
         private ContourFlangePage page;

         public KFactorEquationDecorator(ContourFlangePage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
         {
            this.page = page;
         }

         public override IParameter getParameter()
         {
            return page.mediator.getKFactor();
         }

         public override void setParameterValue(Object value)
         {
            page.mediator.setKFactor(value);
         }

         /// <summary>
         /// Only delegates to the base handler.
         /// </summary>
         public override void onButtonClick(Event @event)
         {
            base.onButtonClick(@event);
         }
      }

      /// <summary>
      /// Binds the unfold length edit to the mediator's unfold length parameter. Its edit is
      /// enabled only when the K-factor radio is not checked.
      /// </summary>
      public class UnfoldLengthEquationDecorator : EquationDecorator
      {
         private ContourFlangePage page;

         public UnfoldLengthEquationDecorator(ContourFlangePage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
         {
            this.page = page;
         }

         public override IParameter getParameter()
         {
            return page.mediator.getUnfoldLength();
         }

         public override void setParameterValue(Object value)
         {
            page.mediator.setUnfoldLength(value);
         }

         /// <summary>
         /// Only delegates to the base handler.
         /// </summary>
         public override void onButtonClick(Event @event)
         {
            base.onButtonClick(@event);
         }
      }
	}
}
