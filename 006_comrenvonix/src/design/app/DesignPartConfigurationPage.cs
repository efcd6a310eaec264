/*
 * Dialog page that creates a new part configuration or edits an existing one, covering its name, a
 * set of lock flags and an active flag. The constructor picks the mode from whether a target
 * configuration is given, and that choice sets copyFromOffset. initForm then uses copyFromOffset
 * to size the page, shift controls down and decide whether the copy-from row is shown. All values
 * live in a mediator taken from the owner's context: each control handler writes one value into
 * it, and populate reads every value back into the controls. The nested PageHelperImpl calls
 * populate when the page is refreshed and commits the mediator when the dialog's OK is processed.
 */
namespace com.renvonix.design.app {
   using System.ComponentModel;
   using com.renvonix.ui;
   using com.renvonix.utils;
   using com.renvonix.design.client;
   using com.renvonix.engineering;
   using com.renvonix.executive.locale;
   using com.ms.wfc.core;
   using com.ms.wfc.ui;
   using com.ms.vjsharp.cor;
   using com.fenvovio.jgl;

   /// Summary description for DesignPartConfigurationPage.
   public class DesignPartConfigurationPage : StandardPage {
      public DesignPartConfigurationPage(DesignEditor owner)
         : this(owner, null) {}

      /// <summary>
      /// Given a target, the page edits it and copyFromOffset drops from 25 to 0; with null it
      /// creates a new configuration and keeps 25. The calls below depend on this order: initForm
      /// reads the offset decided just above, initMediator must set the mediator before
      /// initResources reads from it, and the layout is picked last from the same offset.
      /// </summary>
      public DesignPartConfigurationPage(DesignEditor owner, IDesignPartConfiguration targetConfiguration) {
         setLocalizationMode(2);
         if (targetConfiguration != null) {
            copyFromOffset = 0;
            setHelpID("Edit_Part_Configuration");
         } else {
            this.setHelpID("New_Part_Configuration");
         }

         this.owner = owner;
         initForm();
         initUIScheme();
         initMediator(targetConfiguration);
         initResources();

         // Edit mode (offset 0) selects layout 0; new mode selects layout 1.
         setLayout(copyFromOffset == 0 ? LAYOUT_EDIT_CONFIGURATION : LAYOUT_NEW_CONFIGURATION);
      }


      const int LAYOUT_EDIT_CONFIGURATION = 0;
      const int LAYOUT_NEW_CONFIGURATION = 1;

      /// <summary>
      /// Obtained from the owner's context rather than created by the page; initMediator points it
      /// at this page's target configuration.
      /// </summary>
      DesignPartConfigurationMediator mediator;
      PageHelper helper;
      DesignEditor owner;
      IEngineeringSession session;
      /// <summary>
      /// Height in pixels reserved for the copy-from row, and also the mode flag tested across the
      /// class: greater than zero means new mode, zero means edit mode.
      /// </summary>
      int copyFromOffset = 25;

      void initMediator(IDesignPartConfiguration targetConfiguration) {
         mediator = owner.getContext().getDesignPartConfigurationMediator();
         // The page is passed both as the page and as the UserControl argument of the base
         // PageHelper.
         helper = new PageHelperImpl(this, this, mediator);
         mediator.setPartConfiguration(targetConfiguration);
      }

      /// <summary>
      /// Show the page in the owner's dialog
      /// </summary>
      public override
      void showPage() {
         // The refresh right after showing either fills the controls from the mediator or cancels
         // the dialog when the mediator is not active; see updatePageHelper.
         PageHelper.showPageInDialog(owner, this, helper, 3);
         helper.updatePageHelper(null);
      }

      void initUIScheme() {

      }


      void initResources() {
         // Only new mode fills the copy-from list with the existing configurations.
         if (copyFromOffset > 0) {
            Sequence item = mediator.getExistingConfigurations();

            // selected ends on the last active configuration seen, and stays 0 (the first entry)
            // if none is active. For example, with three configurations where only the second is
            // active, selected becomes 1.
            int selected = 0, index = 0;
            ForwardIterator start = item.start();
            while (start.hasMoreElements()) {
               IDesignPartConfiguration config = (IDesignPartConfiguration)start.get();
               // Each item pairs the configuration's name for display with the configuration
               // itself, which onCopyFromChanged reads back through getValue.
               ComboBoxHelper c = new ComboBoxHelper(config.getName(), config);
               if (config.isActive())
                  selected = index;
               copyFromCombo.addItem(c);
               index++;
               start.advance();
            }
            // With no existing configurations no index is set. initForm has already attached
            // onCopyFromChanged to this combo before it is filled here.
            if (index > 0)
               copyFromCombo.setSelectedIndex(selected);
         }

         string workingName = mediator.getName();
         // A null or empty name is replaced by one the mediator builds from the localized base
         // name. This check runs in both modes.
         if (workingName == null || workingName == "") {
            mediator.setName(mediator.getIndexedName(LString.getLocalizedString("RENVONIX_CONFIG")));
         }
      }


      /// <summary>
      /// Copies every mediator value into the controls. The lock and unlock buttons show isLocked
      /// and isUnlocked rather than their own click state, because initForm turns their auto-check
      /// off.
      /// </summary>
      void populate() {
         lockButton.setChecked(mediator.isLocked());
         unlockButton.setChecked(mediator.isUnlocked());
         featureCheck.setChecked(mediator.getFeatureLock());
         parameterCheck.setChecked(mediator.getParameterLock());
         partDataCheck.setChecked(mediator.getPartDataLock());
         colorCheck.setChecked(mediator.getColorLock());
         refGeomCheck.setChecked(mediator.getRefGeomLock());
         sectionViewCheck.setChecked(mediator.getSectionViewLock());
         activeCheck.setChecked(mediator.getActive());

         nameEdit.setText(mediator.getName());
      }


      ///////////////////
      // Event Handlers
      //
      void onClickForFeature(object source, Event e) {
         // Each check box handler pushes the box's new state into the matching mediator flag as
         // soon as it is clicked. The controls are read back from the mediator only when populate
         // runs.
         mediator.setFeatureLock(featureCheck.getChecked());
      }

      void onClickForParameter(object source, Event e) {
         mediator.setParameterLock(parameterCheck.getChecked());
      }

      void onClickForPartData(object source, Event e) {
         mediator.setPartDataLock(partDataCheck.getChecked());
      }

      void onClickForColor(object source, Event e) {
         mediator.setColorLock(colorCheck.getChecked());
      }

      void onClickForRefGeom(object source, Event e) {
         mediator.setRefGeomLock(refGeomCheck.getChecked());
      }

      void onClickForSectionView(object source, Event e) {
         mediator.setSectionViewLock(sectionViewCheck.getChecked());
      }

      void onClickForActive(object source, Event e) {
         mediator.setActive(activeCheck.getChecked());
      }

      void onNameTextChanged(object source, Event e) {
         // Every text change, not just the final one, is written to the mediator's name.
         mediator.setName(nameEdit.getText());
      }

      void onCopyFromChanged(object source, Event e) {
         // Copies the lock settings of the chosen existing configuration into the mediator. The
         // item is a ComboBoxHelper built in initResources, so its value is the configuration
         // itself.
         int selected = copyFromCombo.getSelectedIndex();
         ComboBoxHelper selectedConfig = (ComboBoxHelper)copyFromCombo.getItem(selected);
         IDesignPartConfiguration newConfig = (IDesignPartConfiguration)selectedConfig.getValue();
         mediator.setLocks(newConfig);
      }

      void onClickLock(object source, Event e) {
         // Lock all and unlock all change the mediator only. The check boxes show the result the
         // next time populate runs.
         mediator.lockAll();
      }

      void onClickUnlock(object source, Event e) {
         mediator.unlockAll();
      }

      ///////////////////
      // Generated Code
      //
      void initForm() {
         // Resize to fit controls since the dialog is resizable
         setSize(new Point(220, 222 + copyFromOffset));

         // The height is 247 in new mode and 222 in edit mode; the extra 25 is the copy-from row.
         // The title also differs between new and edit mode.
         if (copyFromOffset > 0)
            setText(LString.getLocalizedString("RENVONIX_NEW_CONFIGURATION"));
         else
            setText(LString.getLocalizedString("RENVONIX_CONFIGURATION"));

         nameLabel.setControlID("nameLabel"); //@NON-NLS
         nameLabel.setLocation(new Point(2, 2));
         nameLabel.setSize(new Point(70, 20));
         nameLabel.setTabStop(false);
         nameLabel.setText(LString.getLocalizedString("RENVONIX_CONFIG_NAME"));
         nameLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());

         nameEdit.setControlID("nameEdit"); //@NON-NLS
         nameEdit.setLocation(new Point(74, 2));
         nameEdit.setSize(new Point(145, 20));
         nameEdit.setTabIndex(0);
         nameEdit.setCaptionLabel(nameLabel);
         nameEdit.addOnTextChanged(new EventHandler(this.onNameTextChanged));

         // The copy-from label and combo are set up in both modes, but they are added to the page
         // only in new mode, at the end of initForm.
         copyFromLabel.setControlID("copyFromLabel"); //@NON-NLS
         copyFromLabel.setLocation(new Point(2, 26));
         copyFromLabel.setSize(new Point(70, 20));
         copyFromLabel.setTabStop(false);
         copyFromLabel.setText(LString.getLocalizedString("RENVONIX_CONFIG_COPY_FROM"));
         copyFromLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());

         copyFromCombo.setControlID("copyFromCombo"); //@NON-NLS
         copyFromCombo.setLocation(new Point(74, 26));
         copyFromCombo.setSize(new Point(145, 20));
         copyFromCombo.setTabIndex(6);
         copyFromCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
         copyFromCombo.setCaptionLabel(copyFromLabel);
         copyFromCombo.addOnSelectedIndexChanged(new EventHandler(this.onCopyFromChanged));

         locksGroupBox.setControlID("locksGroupBox"); //@NON-NLS
         // In new mode the group box moves down from y 25 to y 50 to clear the copy-from row at y
         // 26.
         locksGroupBox.setLocation(new Point(0, 25 + copyFromOffset));
         locksGroupBox.setSize(new Point(218, 175));
         locksGroupBox.setTabIndex(2);
         locksGroupBox.setTabStop(false);
         locksGroupBox.setText(LString.getLocalizedString("RENVONIX_LOCKS"));

         lockButton.setControlID("lockButton"); //@NON-NLS
         lockButton.setLocation(new Point(8, 16));
         lockButton.setSize(new Point(97, 30));
         lockButton.setTabIndex(7);
         lockButton.addOnClick(new EventHandler(this.onClickLock));
         lockButton.setText(LString.getLocalizedString("RENVONIX_LOCK_ALL"));
         lockButton.setAppearance(Appearance.BUTTON);
         // With auto-check off, a click does not toggle this button; its checked state comes only
         // from populate. The same holds for unlockButton.
         lockButton.setAutoCheck(false);

         unlockButton.setControlID("unlockButton"); //@NON-NLS
         unlockButton.setLocation(new Point(113, 16));
         unlockButton.setSize(new Point(97, 30));
         unlockButton.setTabIndex(7);
         unlockButton.addOnClick(new EventHandler(this.onClickUnlock));
         unlockButton.setText(LString.getLocalizedString("RENVONIX_UNLOCK_ALL"));
         unlockButton.setAppearance(Appearance.BUTTON);
         unlockButton.setAutoCheck(false);

         // The six lock check boxes sit 20 pixels apart, from y 50 to y 150, inside the group box.
         // Each starts unchecked until populate sets it.
         featureCheck.setControlID("featureCheck"); //@NON-NLS
         featureCheck.setLocation(new Point(8, 50));
         featureCheck.setSize(new Point(208, 18));
         featureCheck.setTabIndex(4);
         featureCheck.setText(LString.getLocalizedString("RENVONIX_FEATURE_SUPPRESSION"));
         featureCheck.setChecked(false);
         featureCheck.setThreeState(false);
         featureCheck.setCheckState(CheckState.UNCHECKED);
         featureCheck.addOnClick(new EventHandler(this.onClickForFeature));

         parameterCheck.setControlID("parameterCheck"); //@NON-NLS
         parameterCheck.setLocation(new Point(8, 70));
         parameterCheck.setSize(new Point(208, 18));
         parameterCheck.setTabIndex(4);
         parameterCheck.setText(LString.getLocalizedString("RENVONIX_PARAMETER_VALUES"));
         parameterCheck.setChecked(false);
         parameterCheck.setThreeState(false);
         parameterCheck.setCheckState(CheckState.UNCHECKED);
         parameterCheck.addOnClick(new EventHandler(this.onClickForParameter));

         partDataCheck.setControlID("partDataCheck"); //@NON-NLS
         partDataCheck.setLocation(new Point(8, 90));
         partDataCheck.setSize(new Point(208, 18));
         partDataCheck.setTabIndex(4);
         partDataCheck.setText(LString.getLocalizedString("RENVONIX_PART_DATA_GEN"));
         partDataCheck.setChecked(false);
         partDataCheck.setThreeState(false);
         partDataCheck.setCheckState(CheckState.UNCHECKED);
         partDataCheck.addOnClick(new EventHandler(this.onClickForPartData));

         colorCheck.setControlID("colorCheck"); //@NON-NLS
         colorCheck.setLocation(new Point(8, 110));
         colorCheck.setSize(new Point(208, 18));
         colorCheck.setTabIndex(4);
         colorCheck.setText(LString.getLocalizedString("RENVONIX_COLOR_PROPERTIES"));
         colorCheck.setChecked(false);
         colorCheck.setThreeState(false);
         colorCheck.setCheckState(CheckState.UNCHECKED);
         colorCheck.addOnClick(new EventHandler(this.onClickForColor));

         refGeomCheck.setControlID("refGeomCheck"); //@NON-NLS
         refGeomCheck.setLocation(new Point(8, 130));
         refGeomCheck.setSize(new Point(208, 18));
         refGeomCheck.setTabIndex(4);
         refGeomCheck.setText(LString.getLocalizedString("RENVONIX_REF_GEOM_HIDING"));
         refGeomCheck.setChecked(false);
         refGeomCheck.setThreeState(false);
         refGeomCheck.setCheckState(CheckState.UNCHECKED);
         refGeomCheck.addOnClick(new EventHandler(this.onClickForRefGeom));

         sectionViewCheck.setControlID("sectionViewCheck"); //@NON-NLS
         sectionViewCheck.setLocation(new Point(8, 150));
         sectionViewCheck.setSize(new Point(208, 18));
         sectionViewCheck.setTabIndex(4);
         sectionViewCheck.setText(LString.getLocalizedString("RENVONIX_ACTIVE_SECTION_VIEW"));
         sectionViewCheck.setChecked(false);
         sectionViewCheck.setThreeState(false);
         sectionViewCheck.setCheckState(CheckState.UNCHECKED);
         sectionViewCheck.addOnClick(new EventHandler(this.onClickForSectionView));

         activeCheck.setControlID("activeCheck"); //@NON-NLS
         // The active check sits below the group box and shifts with the offset: y 205 in edit
         // mode, y 230 in new mode.
         activeCheck.setLocation(new Point(8, 205 + copyFromOffset));
         activeCheck.setSize(new Point(208, 18));
         activeCheck.setTabIndex(4);
         activeCheck.setText(LString.getLocalizedString("RENVONIX_ACTIVE"));
         activeCheck.setChecked(false);
         activeCheck.setThreeState(false);
         activeCheck.setCheckState(CheckState.UNCHECKED);
         activeCheck.addOnClick(new EventHandler(this.onClickForActive));

         // The lock buttons and the six checks belong to the group box. The page itself holds the
         // name row, the copy-from row in new mode only, the group box and the active check.
         locksGroupBox.setNewControls(new Control[]{lockButton, unlockButton, featureCheck, parameterCheck, partDataCheck, colorCheck, refGeomCheck, sectionViewCheck});
         if (copyFromOffset > 0)
            setNewControls(new Control[]{nameLabel, nameEdit, copyFromLabel, copyFromCombo, locksGroupBox, activeCheck});
         else
            setNewControls(new Control[]{nameLabel, nameEdit, locksGroupBox, activeCheck});
      }


      /// Required designer variable. 
      [JavaFlags(0)]
      public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
      /// <summary>
      /// These controls are created by field initializers, which run before the constructor body,
      /// so they exist when the constructor calls initForm.
      /// </summary>
      FlatLabel nameLabel = new FlatLabel();
      FlatEdit nameEdit = new FlatEdit();
      FlatLabel copyFromLabel = new FlatLabel();
      FlatComboBox copyFromCombo = new FlatComboBox();
      FlatGroupBox locksGroupBox = new FlatGroupBox();
      FlatCheckBox lockButton = new FlatCheckBox();
      FlatCheckBox unlockButton = new FlatCheckBox();
      FlatCheckBox featureCheck = new FlatCheckBox();
      FlatCheckBox parameterCheck = new FlatCheckBox();
      FlatCheckBox partDataCheck = new FlatCheckBox();
      FlatCheckBox colorCheck = new FlatCheckBox();
      FlatCheckBox refGeomCheck = new FlatCheckBox();
      FlatCheckBox sectionViewCheck = new FlatCheckBox();
      FlatCheckBox activeCheck = new FlatCheckBox();

      [InnerAttribute, JavaFlags(32)]
      public class PageHelperImpl : PageHelper {
         /// <summary>
         /// Keeps the page so the overrides below can reach its private mediator and populate.
         /// </summary>
         public PageHelperImpl(DesignPartConfigurationPage page, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1) {
            this.page = page;
         }

         override public
         void updatePageHelper(object argument) {
            // An inactive mediator cancels the dialog instead of filling it. The early return
            // skips both populate and checkDialogOk.
            if (!page.mediator.isActive()) {
               processCancel(getDialog());
               return;
            }

            page.populate();
            checkDialogOk();
         }

         [JavaFlags(32770)]
         [EditorBrowsable(EditorBrowsableState.Never)]
         DesignPartConfigurationPage page;

         override public
         bool processOk(StandardDialog dialog) {
            // The cursor captured before commit is restored in the finally block, even if commit
            // throws. In that case the exception propagates and true is never returned.
            Cursor oldCursor = dialog.getCursor();
            try {
               page.mediator.commit();
            } finally {
               dialog.setCursor(oldCursor);
            }
            return true;
         }
      }
   }
}
