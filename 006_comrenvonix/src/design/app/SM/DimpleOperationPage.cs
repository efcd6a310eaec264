/*
 * Builds and drives a dialog page for a dimple feature, with every value it shows or edits held by
 * a mediator taken from the owner's context. The constructor creates the controls, lays them out,
 * binds caption labels and then sets up the mediator, helper and decorators. showPage loads
 * localized text and icons, opens the page in a dialog through a PageHelper, then asks the nested
 * helper to refresh: it cancels when the mediator is inactive, otherwise it copies mediator state
 * into the controls. Event handlers write user changes to the mediator first and then update
 * dependent controls, whose enabled state reads other flags back from the mediator. Five nested
 * EquationDecorator subclasses each tie one measurement edit to one mediator parameter.
 */
using System;
using com.renvonix.ui;

namespace com.renvonix.design.app.SM
{
    /// <summary>
    /// This class is used to create a page for Dimple
    /// </summary>
    public class DimpleOperationPage : StandardPage
    {
        /// <summary>
        /// Holds all feature state for this page. It is assigned in initMediator at the end of the
        /// constructor, and every event handler, populate, the helper and the decorators reach
        /// their data through it, so it must be set before any of them runs.
        /// </summary>
        private  com.renvonix.design.client.SM.DimpleMediator mediator;
        /// <summary>
        /// Created in initMediator. showPage hands it to PageHelper.showPageInDialog and then calls
        /// its updatePageHelper, and setSelectedSketch calls its checkDialogOk after each sketch
        /// change.
        /// </summary>
        private  PageHelper helper;
        /// <summary>
        /// Editor passed to the constructor. It supplies the context shared by the measurement
        /// edits and the mediator, the adapter selector used for the sketch list, and the editor
        /// argument of each decorator.
        /// </summary>
        private  DesignEditor owner;
        /// <summary>
        /// One decorator per measurement edit. Each nested subclass reads its parameter from the
        /// mediator and writes edited values back, and populate resets all five before copying the
        /// other state.
        /// </summary>
        private  global::com.renvonix.engineering.ui.EquationDecorator depthEquationDecorator;
        private  global::com.renvonix.engineering.ui.EquationDecorator draftAngleEquationDecorator;
        private  global::com.renvonix.engineering.ui.EquationDecorator dieRadiusEquationDecorator;
        private  global::com.renvonix.engineering.ui.EquationDecorator punchRadiusEquationDecorator;
        private  global::com.renvonix.engineering.ui.EquationDecorator profileRadiusEquationDecorator;
        private  global::com.renvonix.ui.FlatLabel sketchLabel;
        private  global::com.renvonix.ui.IconListBox sketchList;
        private  global::com.renvonix.ui.FlatLabel depthLabel;
        private  global::com.renvonix.ui.FlatLabel draftAngleLabel;
        private  global::com.renvonix.engineering.ui.DistanceEdit depthEdit;
        private  global::com.renvonix.engineering.ui.AngleEdit draftAngleEdit;
        private  global::com.renvonix.ui.FlatLabel alignmentLabel;
        private  global::com.renvonix.ui.FlatCheckBox cutMaterialCheckBox;
        /// <summary>
        /// The inside and outside alignment buttons act as a pair. They share one click handler,
        /// and setAlignmentInside checks exactly one of them on every call.
        /// </summary>
        private  global::com.renvonix.ui.CheckBoxButton insideAlignButton;
        private  global::com.renvonix.ui.CheckBoxButton outsideAlignButton;
        private  global::com.renvonix.ui.FlatLabel nameLabel;
        private  global::com.renvonix.ui.FlatEdit nameEdit;
        private  global::com.renvonix.ui.FlatGroupBox roundingGroupBox;
        private  global::com.renvonix.ui.FlatCheckBox includeRoundingCheckBox;
        private  global::com.renvonix.ui.FlatCheckBox profileCornersCheckBox;
        private  global::com.renvonix.ui.FlatLabel dieRadiusLabel;
        private  global::com.renvonix.engineering.ui.DistanceEdit dieRadiusEdit;
        private  global::com.renvonix.ui.FlatLabel punchRadiusLabel;
        private  global::com.renvonix.engineering.ui.DistanceEdit punchRadiusEdit;
        private  global::com.renvonix.ui.FlatLabel profileRadiusLabel;
        private  global::com.renvonix.engineering.ui.DistanceEdit profileRadiusEdit;

        /// <summary>
        /// Order matters here. The controls must exist before their contexts are set and before
        /// initForm lays them out, and owner must be assigned before initMediator reads its
        /// context. The constructor must also finish before showPage, because initResources and
        /// populate use the mediator and helper that initMediator creates.
        /// </summary>
        public DimpleOperationPage( DesignEditor owner )
        {
            // Initialize variables
            this.sketchLabel = new FlatLabel();
            this.sketchList = new IconListBox();
            this.depthLabel = new FlatLabel();
            this.draftAngleLabel = new FlatLabel();
            this.depthEdit = new global::com.renvonix.engineering.ui.DistanceEdit();
            this.draftAngleEdit = new global::com.renvonix.engineering.ui.AngleEdit();
            this.alignmentLabel = new FlatLabel();
            this.cutMaterialCheckBox = new FlatCheckBox();
            this.insideAlignButton = new global::com.renvonix.ui.CheckBoxButton();
            this.outsideAlignButton = new global::com.renvonix.ui.CheckBoxButton();
            this.nameLabel = new global::com.renvonix.ui.FlatLabel();
            this.nameEdit = new global::com.renvonix.ui.FlatEdit();
            this.roundingGroupBox = new global::com.renvonix.ui.FlatGroupBox();
            this.includeRoundingCheckBox = new global::com.renvonix.ui.FlatCheckBox();
            this.profileCornersCheckBox = new global::com.renvonix.ui.FlatCheckBox();
            this.dieRadiusLabel = new global::com.renvonix.ui.FlatLabel();
            this.dieRadiusEdit = new global::com.renvonix.engineering.ui.DistanceEdit();
            this.punchRadiusLabel = new global::com.renvonix.ui.FlatLabel();
            this.punchRadiusEdit = new global::com.renvonix.engineering.ui.DistanceEdit();
            this.profileRadiusLabel = new global::com.renvonix.ui.FlatLabel();
            this.profileRadiusEdit = new global::com.renvonix.engineering.ui.DistanceEdit();
            this.setLocalizationMode(2);

            this.owner = owner;
            // All five measurement edits share the owner's context, the same object that
            // initMediator later asks for the dimple mediator.
            this.depthEdit.setContext(this.owner.getContext());
            this.draftAngleEdit.setContext(this.owner.getContext());
            this.dieRadiusEdit.setContext(this.owner.getContext());
            this.punchRadiusEdit.setContext(this.owner.getContext());
            this.profileRadiusEdit.setContext(this.owner.getContext());

            // Event handlers are registered here but the mediator is only set in initMediator
            // below, so these handlers must not fire during construction: each of them
            // dereferences the mediator.
            this.initForm();

            this.initUIScheme();
            this.initMediator();
            // With docking turned off, the page is not stretched to its container and keeps the
            // size set in initForm.
            this.setLayout(global::com.ms.wfc.ui.DockStyle.NONE);
        }
        /// <summary>
        /// Show the Dimple dialog
        /// </summary>
        public override void showPage()
        {
            // Resources are reloaded on every show. This also gives the mediator a default name
            // when its name is null or empty, which must happen before the refresh below copies
            // the name into nameEdit.
            this.initResources();
            PageHelper.showPageInDialog( owner, this, this.helper );
            // Refreshes through DimplePageHelper. An inactive mediator cancels the dialog;
            // otherwise the controls are filled from the mediator and the OK state is rechecked.
            this.helper.updatePageHelper(null);
        }
        /// <summary>
        /// Initialize a mediator for the feature
        /// </summary>
        private void initMediator()
        {
            // The mediator is fetched from the shared context rather than created here, so the
            // page edits whatever dimple state that context currently holds.
            this.mediator = this.owner.getContext().getDimpleMediator();

            // The page is passed twice: once as the DimpleOperationPage, so the helper can call
            // populate and read the mediator, and once as the UserControl that the base PageHelper
            // works with.
            this.helper = new DimplePageHelper( this, this, this.mediator );

            // Each decorator gets the page, so its overrides can reach the mediator, the owner as
            // editor, and the one edit it drives. Its control ID is set the same way as for the
            // other controls.
            this.depthEquationDecorator = new DepthDecorator( this, this.owner, this.depthEdit );
            this.depthEquationDecorator.setControlID("depthEquationDecorator");

            this.draftAngleEquationDecorator = new DraftAngleDecorator( this, this.owner, this.draftAngleEdit );
            this.draftAngleEquationDecorator.setControlID("draftAngleEquationDecorator");

            this.dieRadiusEquationDecorator = new DieRadiusDecorator( this, this.owner, this.dieRadiusEdit );
            this.dieRadiusEquationDecorator.setControlID("dieRadiusEquationDecorator");

            this.punchRadiusEquationDecorator = new PunchRadiusDecorator( this, this.owner, this.punchRadiusEdit );
            this.punchRadiusEquationDecorator.setControlID("punchRadiusEquationDecorator");

            this.profileRadiusEquationDecorator = new ProfileRadiusDecorator( this, this.owner, this.profileRadiusEdit );
            this.profileRadiusEquationDecorator.setControlID("profileRadiusEquationDecorator");
        }
        /// <summary>
        /// Initialize resources for the various controls
        /// </summary>
        private void initResources()
        {
            // One localized image list serves both alignment buttons, and a localized integer
            // picks the image index each of them shows.
            global::com.ms.wfc.ui.ImageList list = com.renvonix.executive.locale.LImageList.getLocalizedImageList("DIMPLE_ICONS");
            this.insideAlignButton.setImageList(list);
            this.outsideAlignButton.setImageList(list);
            this.insideAlignButton.setImageIndex( com.renvonix.executive.locale.LInteger.getLocalizedInteger("DIMPLE_ICON_INSIDE") );
            this.outsideAlignButton.setImageIndex( com.renvonix.executive.locale.LInteger.getLocalizedInteger("DIMPLE_ICON_OUTSIDE") );

            // Set the title for the page
            this.setText( com.renvonix.executive.locale.LString.getLocalizedString("Dimple") );
            this.setHelpID( "Dimple" );

            // The sketch list draws its single entry with icons from a separate localized image
            // list.
            this.sketchList.setImageList( com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS") );

            // Each caption comes from a localized string key, so the texts follow the current
            // locale each time showPage runs.
            this.sketchLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_1" ) );
            this.depthLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_2" ) );
            this.draftAngleLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_3" ) );
            this.alignmentLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_4" ) );
            this.cutMaterialCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimplePage_5"));
            this.roundingGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_6" ) );
            this.includeRoundingCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_7" ) );
            this.dieRadiusLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_8" ) );
            this.punchRadiusLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_9" ) );
            this.profileCornersCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimplePage_10"));
            this.profileRadiusLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_11" ) );
            this.nameLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_12" ) );

            // A name is generated only when the mediator has none, so a name already set survives
            // later calls of showPage. getIndexedName builds the new name from the localized
            // default, and the mediator decides what it adds to it.
            String defaultName = this.mediator.getName();
            if( defaultName == null || defaultName.Length == 0 )
            {
                this.mediator.setName( this.mediator.getIndexedName( com.renvonix.executive.locale.LString.getLocalizedString( "DLG_DimplePage_Default_Name" ) ) );
            }
        }
        /// <summary>
        /// Initialize the relationships between the various controls
        /// </summary>
        private void initUIScheme()
        {
            // Binds each input to its caption label. The alignment buttons, checkboxes and group
            // box get no binding because they carry their own text or icons.
            this.sketchList.setCaptionLabel(this.sketchLabel);
            this.depthEdit.setCaptionLabel(this.depthLabel);
            this.draftAngleEdit.setCaptionLabel(this.draftAngleLabel);
            this.dieRadiusEdit.setCaptionLabel(this.dieRadiusLabel);
            this.punchRadiusEdit.setCaptionLabel(this.punchRadiusLabel);
            this.profileRadiusEdit.setCaptionLabel(this.profileRadiusLabel);
            this.nameEdit.setCaptionLabel(this.nameLabel);
        }
        /// <summary>
        /// Called when the material cut checkbox changes
        /// </summary>
        void onCutMaterialCheckBox_Changed(Object sender, global::com.ms.wfc.core.Event e)
        {
            // The mediator is updated before the controls because setMaterialCutOut reads the
            // rounding flag back from the mediator. For example, checking cut-out while rounding
            // is on disables the punch radius edit and label, while the die radius stays enabled.
            bool isCutOut = this.cutMaterialCheckBox.getChecked();
            this.mediator.setMaterialCutOut(isCutOut);
            this.setMaterialCutOut(isCutOut);
        }
        /// <summary>
        /// Called when the inside/outside alignment icons are changed
        /// </summary>
        private void onImageButton_Click( Object sender, global::com.ms.wfc.core.Event e )
        {
            // Any sender other than insideAlignButton, which here can only be outsideAlignButton,
            // means outside alignment. The UI update then unchecks the other button, so clicking
            // an already checked button leaves it checked.
            bool isInside = (sender == this.insideAlignButton);
            this.mediator.setAlignmentInside( isInside );
            this.setAlignmentInside( isInside );
        }
        /// <summary>
        /// Called when the rounding checkbox changes
        /// </summary>
        private void onIncludeRoundingCheckBox_Changed( Object sender, global::com.ms.wfc.core.Event e )
        {
            // Writing the mediator first keeps it in step before setIncludeRounding combines the
            // new value with the mediator's cut-out flag to decide whether the punch radius is
            // enabled.
            bool includeRounding = this.includeRoundingCheckBox.getChecked();
            this.mediator.setIncludeRounding( includeRounding );
            this.setIncludeRounding( includeRounding );
        }
        /// <summary>
        /// Called when the name edit box changes
        /// </summary>
        private void onNameEdit_TextChanged( Object sender, global::com.ms.wfc.core.Event e )
        {
            // Every text change goes straight to the mediator. If the box is emptied, the
            // mediator's name becomes empty and initResources replaces it with a generated default
            // on the next showPage.
            this.mediator.setName( this.nameEdit.getText() );
        }
        /// <summary>
        /// Called when the profile corners checkbox changes
        /// </summary>
        private void onProfileCornersCheckBox_Changed( Object sender, global::com.ms.wfc.core.Event e )
        {
            // The local overrideFeatureNaming holds the profile corners checkbox state. It is sent
            // to the mediator and then enables or disables the profile radius edit and label.
            bool overrideFeatureNaming = this.profileCornersCheckBox.getChecked();
            this.mediator.setRoundProfileCorners( overrideFeatureNaming );
            this.setRoundProfileCorners( overrideFeatureNaming );
        }
        /// <summary>
        /// populate the controls with the latest data
        /// </summary>
        private void populate()
        {
            // Decorators are reset before the flags and name are copied over. Each flag setter
            // reads the other flag from the mediator rather than from the controls, so the order
            // of the four setter calls below does not change the resulting enabled states.
            this.depthEquationDecorator.resetValue();
            this.draftAngleEquationDecorator.resetValue();
            this.dieRadiusEquationDecorator.resetValue();
            this.punchRadiusEquationDecorator.resetValue();
            this.profileRadiusEquationDecorator.resetValue();

            // setSelectedSketch also rechecks the dialog's OK state, and updatePageHelper rechecks
            // it once more after populate returns.
            this.setSelectedSketch( this.mediator.getSketch() );

            this.setAlignmentInside( this.mediator.getAlignmentInside() );
            this.setIncludeRounding( this.mediator.getIncludeRounding() );
            this.setRoundProfileCorners( this.mediator.getRoundProfileCorners() );
            this.setMaterialCutOut( this.mediator.getMaterialCutOut() );

            this.nameEdit.setText(this.mediator.getName());
        }
        /// <summary>
        /// Set the inside alignment
        /// </summary>
        private void setAlignmentInside( bool alignmentInside )
        {
            // Both buttons are set on every call, so a stale checked state on either one is always
            // cleared.
            this.outsideAlignButton.setChecked( !alignmentInside );
            this.insideAlignButton.setChecked( alignmentInside );
        }
        /// <summary>
        /// Set the current rounding
        /// </summary>
        private void setIncludeRounding( bool includeRounding )
        {
            this.includeRoundingCheckBox.setChecked( includeRounding );
            this.dieRadiusEdit.setEnabled( includeRounding );
            this.dieRadiusLabel.setEnabled( includeRounding );
            // The die radius follows the rounding flag alone, but the punch radius also needs the
            // mediator's cut-out flag to be off. Rounding true with cut-out true gives die enabled
            // and punch disabled; rounding false disables both.
            includeRounding = !this.mediator.getMaterialCutOut() && includeRounding == true;
            this.punchRadiusEdit.setEnabled( includeRounding );
            this.punchRadiusLabel.setEnabled( includeRounding );
        }
        /// <summary>
        /// Set the material cut out checker
        /// </summary>
        private void setMaterialCutOut( bool isMaterialCutOut )
        {
            this.cutMaterialCheckBox.setChecked( isMaterialCutOut );
            // This applies the same punch radius rule as setIncludeRounding, starting from the
            // cut-out side: enabled only when material is not cut out and the mediator has
            // rounding on. For example, cut-out false with rounding false still leaves it
            // disabled.
            bool punchRadiusEnabled = !isMaterialCutOut && this.mediator.getIncludeRounding();
            this.punchRadiusEdit.setEnabled( punchRadiusEnabled );
            this.punchRadiusLabel.setEnabled( punchRadiusEnabled );
        }
        /// <summary>
        /// Set the rounding profile
        /// </summary>
        private void setRoundProfileCorners( bool roundProfileCorners )
        {
            this.profileCornersCheckBox.setChecked( roundProfileCorners );
            // The profile radius controls depend on this flag only; neither the rounding flag nor
            // the cut-out flag affects them.
            this.profileRadiusEdit.setEnabled( roundProfileCorners );
            this.profileRadiusLabel.setEnabled( roundProfileCorners );
        }
        /// <summary>
        /// Set the selected item for the sketch list box
        /// </summary>
        private void setSelectedSketch( IDesignSketch sketch )
        {
            // The list holds at most one item. It is cleared on every call, and when the sketch is
            // not null, an adapter for it from the owner's adapter selector is added. A null
            // sketch leaves the list empty.
            this.sketchList.removeAll();
            if( sketch != null )
            {
                com.renvonix.utils.IAdapter selectedIAdapter = this.owner.getAdapterSelector().forceAdapter( sketch );
                this.sketchList.addItem( selectedIAdapter );
            }
            // This runs whether or not a sketch was added, so the OK state is also re-evaluated
            // when the sketch is cleared.
            this.helper.checkDialogOk();
        }
        /// <summary>
        /// Initialize the basic controls
        /// </summary>
        private void initForm()
        {
            // All positions are fixed pixel coordinates. The rounding controls further down become
            // children of roundingGroupBox, so their locations and tab indexes count from that
            // box, not from the page.
            this.setSize(new global::com.ms.wfc.ui.Point(301, 295));
            // 
            // sketchLabel
            // 
            this.sketchLabel.setControlID("sketchLabel");
            this.sketchLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 11));
            this.sketchLabel.setSize(new global::com.ms.wfc.ui.Point(75, 20));
            this.sketchLabel.setTabIndex(0);
            // Labels are not tab stops, so keyboard focus skips them even though they keep a tab
            // index.
            this.sketchLabel.setTabStop(false);
            // 
            // sketchList
            // 
            this.sketchList.setControlID("sketchList");
            this.sketchList.setLocation(new global::com.ms.wfc.ui.Point(83, 8));
            this.sketchList.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.sketchList.setTabIndex(1);
            // 
            // depthLabel
            // 
            this.depthLabel.setControlID("depthLabel");
            this.depthLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 36));
            this.depthLabel.setSize(new global::com.ms.wfc.ui.Point(75, 20));
            this.depthLabel.setTabIndex(2);
            this.depthLabel.setTabStop(false);
            // 
            // draftAngleLabel
            // 
            this.draftAngleLabel.setControlID("draftAngleLabel");
            this.draftAngleLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 60));
            this.draftAngleLabel.setSize(new global::com.ms.wfc.ui.Point(75, 20));
            // Tab indexes interleave labels and edits row by row: depth label 2, depth edit 3,
            // draft angle label 4, draft angle edit 5.
            this.draftAngleLabel.setTabIndex(4);
            this.draftAngleLabel.setTabStop(false);
            // 
            // depthEdit
            // 
            this.depthEdit.setControlID("depthEdit");
            this.depthEdit.setLocation(new global::com.ms.wfc.ui.Point(83, 32));
            this.depthEdit.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.depthEdit.setTabIndex(3);
            // 
            // draftAngleEdit
            // 
            this.draftAngleEdit.setControlID("draftAngleEdit");
            this.draftAngleEdit.setLocation(new global::com.ms.wfc.ui.Point(83, 56));
            this.draftAngleEdit.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.draftAngleEdit.setTabIndex(5);
            // 
            // alignmentLabel
            // 
            this.alignmentLabel.setControlID("alignmentLabel");
            this.alignmentLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 92));
            this.alignmentLabel.setSize(new global::com.ms.wfc.ui.Point(96, 20));
            this.alignmentLabel.setTabIndex(6);
            this.alignmentLabel.setTabStop(false);
            // 
            // cutMaterialCheckBox
            // 
            this.cutMaterialCheckBox.setControlID("cutMaterialCheckBox");
            this.cutMaterialCheckBox.setLocation(new global::com.ms.wfc.ui.Point(180, 92));
            this.cutMaterialCheckBox.setSize(new global::com.ms.wfc.ui.Point(116, 16));
            // In the alignment row, the tab order runs inside button 7, outside button 8, then
            // this checkbox 9, which sits right of both buttons at x 180.
            this.cutMaterialCheckBox.setTabIndex(9);
            // Toggling the checkbox runs onCutMaterialCheckBox_Changed, which updates the mediator
            // and then the punch radius enabled state.
            this.cutMaterialCheckBox.addOnCheckedChanged(new global::com.ms.wfc.core.EventHandler(this.onCutMaterialCheckBox_Changed));
            // 
            // insideAlignButton
            // 
            this.insideAlignButton.setControlID("insideAlignButton");
            this.insideAlignButton.setLocation(new global::com.ms.wfc.ui.Point(104, 84));
            this.insideAlignButton.setSize(new global::com.ms.wfc.ui.Point(24, 24));
            this.insideAlignButton.setTabIndex(7);
            // Both alignment buttons are wired to onImageButton_Click, which tells them apart by
            // the sender.
            this.insideAlignButton.addOnClick(new global::com.ms.wfc.core.EventHandler(this.onImageButton_Click));
            // 
            // outsideAlignButton
            // 
            this.outsideAlignButton.setControlID("outsideAlignButton");
            this.outsideAlignButton.setLocation(new global::com.ms.wfc.ui.Point(136, 84));
            this.outsideAlignButton.setSize(new global::com.ms.wfc.ui.Point(24, 24));
            this.outsideAlignButton.setTabIndex(8);
            this.outsideAlignButton.addOnClick(new global::com.ms.wfc.core.EventHandler(this.onImageButton_Click));
            // 
            // nameLabel
            // 
            this.nameLabel.setControlID("nameLabel");
            // The name row sits at y 276, below the rounding group box, which spans y 116 to 264.
            this.nameLabel.setLocation(new global::com.ms.wfc.ui.Point(8, 276));
            this.nameLabel.setSize(new global::com.ms.wfc.ui.Point(64, 20));
            this.nameLabel.setTabIndex(11);
            this.nameLabel.setTabStop(false);
            // 
            // nameEdit
            // 
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new global::com.ms.wfc.ui.Point(72, 272));
            this.nameEdit.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.nameEdit.setTabIndex(12);
            // Each keystroke in the name box goes through onNameEdit_TextChanged to the mediator.
            this.nameEdit.addOnTextChanged(new global::com.ms.wfc.core.EventHandler(this.onNameEdit_TextChanged));
            // 
            // roundingGroupBox
            // 
            this.roundingGroupBox.setControlID("roundingGroupBox");
            this.roundingGroupBox.setLocation(new global::com.ms.wfc.ui.Point(8, 116));
            // The group box is 288 wide, so starting at x 8 it ends at x 296, just inside the page
            // width of 301.
            this.roundingGroupBox.setSize(new global::com.ms.wfc.ui.Point(288, 148));
            this.roundingGroupBox.setTabIndex(10);
            this.roundingGroupBox.setTabStop(false);
            // 
            // includeRoundingCheckBox
            // 
            this.includeRoundingCheckBox.setControlID("includeRoundingCheckBox");
            this.includeRoundingCheckBox.setLocation(new global::com.ms.wfc.ui.Point(12, 20));
            this.includeRoundingCheckBox.setSize(new global::com.ms.wfc.ui.Point(164, 16));
            // Tab index 0 is the first stop inside roundingGroupBox, whose own index among the
            // page's controls is 10.
            this.includeRoundingCheckBox.setTabIndex(0);
            this.includeRoundingCheckBox.addOnCheckedChanged(new global::com.ms.wfc.core.EventHandler(this.onIncludeRoundingCheckBox_Changed));
            // 
            // profileCornersCheckBox
            // 
            this.profileCornersCheckBox.setControlID("profileCornersCheckBox");
            this.profileCornersCheckBox.setLocation(new global::com.ms.wfc.ui.Point(12, 96));
            this.profileCornersCheckBox.setSize(new global::com.ms.wfc.ui.Point(164, 16));
            this.profileCornersCheckBox.setTabIndex(5);
            // Toggling this checkbox runs onProfileCornersCheckBox_Changed, which updates the
            // mediator and the profile radius controls.
            this.profileCornersCheckBox.addOnCheckedChanged(new global::com.ms.wfc.core.EventHandler(this.onProfileCornersCheckBox_Changed));
            // 
            // dieRadiusLabel
            // 
            this.dieRadiusLabel.setControlID("dieRadiusLabel");
            this.dieRadiusLabel.setLocation(new global::com.ms.wfc.ui.Point(25, 44));
            this.dieRadiusLabel.setSize(new global::com.ms.wfc.ui.Point(90, 20));
            this.dieRadiusLabel.setTabIndex(1);
            this.dieRadiusLabel.setTabStop(false);
            // 
            // dieRadiusEdit
            // 
            this.dieRadiusEdit.setControlID("dieRadiusEdit");
            this.dieRadiusEdit.setLocation(new global::com.ms.wfc.ui.Point(115, 40));
            this.dieRadiusEdit.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.dieRadiusEdit.setTabIndex(2);
            // 
            // punchRadiusLabel
            // 
            this.punchRadiusLabel.setControlID("punchRadiusLabel");
            this.punchRadiusLabel.setLocation(new global::com.ms.wfc.ui.Point(25, 68));
            this.punchRadiusLabel.setSize(new global::com.ms.wfc.ui.Point(90, 20));
            this.punchRadiusLabel.setTabIndex(3);
            this.punchRadiusLabel.setTabStop(false);
            // 
            // punchRadiusEdit
            // 
            this.punchRadiusEdit.setControlID("punchRadiusEdit");
            this.punchRadiusEdit.setLocation(new global::com.ms.wfc.ui.Point(115, 64));
            this.punchRadiusEdit.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.punchRadiusEdit.setTabIndex(4);
            // 
            // profileRadiusLabel
            // 
            this.profileRadiusLabel.setControlID("profileRadiusLabel");
            this.profileRadiusLabel.setLocation(new global::com.ms.wfc.ui.Point(25, 120));
            this.profileRadiusLabel.setSize(new global::com.ms.wfc.ui.Point(90, 20));
            this.profileRadiusLabel.setTabIndex(6);
            this.profileRadiusLabel.setTabStop(false);
            // 
            // profileRadiusEdit
            // 
            this.profileRadiusEdit.setControlID("profileRadiusEdit");
            this.profileRadiusEdit.setLocation(new global::com.ms.wfc.ui.Point(115, 116));
            this.profileRadiusEdit.setSize(new global::com.ms.wfc.ui.Point(152, 20));
            this.profileRadiusEdit.setTabIndex(7);

            // Only these controls are direct children of the page. The rounding controls are
            // placed in roundingGroupBox below, which is why the group box appears here and they
            // do not.
            this.setNewControls(new global::com.ms.wfc.ui.Control[] {
				this.roundingGroupBox,
				this.nameEdit,
				this.nameLabel,
				this.outsideAlignButton,
				this.insideAlignButton,
				this.cutMaterialCheckBox,
                this.alignmentLabel,
				this.draftAngleEdit,
				this.depthEdit,
				this.draftAngleLabel,
				this.depthLabel,
				this.sketchList,
				this.sketchLabel});
            this.roundingGroupBox.setNewControls(new global::com.ms.wfc.ui.Control[] {
				this.profileRadiusEdit,
				this.profileRadiusLabel,
				this.punchRadiusEdit,
				this.punchRadiusLabel,
				this.dieRadiusEdit,
				this.dieRadiusLabel,
				this.profileCornersCheckBox,
				this.includeRoundingCheckBox});
        }
        /// <summary>
        /// A PageHelper that refreshes this page. Because it is nested in the page class, it can
        /// call the private populate and read the private mediator field.
        /// </summary>
        public class DimplePageHelper : PageHelper
        {
            public DimplePageHelper(DimpleOperationPage page, global::com.ms.wfc.ui.UserControl control, global::com.renvonix.utils.Mediator mediator)
                : base(control, mediator)
            {
                this.page = page;
            }
			
            public  override void  updatePageHelper ( Object argument )
            {
                // An inactive mediator closes the dialog through processCancel instead of filling
                // the controls from it.
                if( !this.page.mediator.isActive() )
                {
                    processCancel( getDialog() );
                }
                else
                {
                    // The controls are filled first, so checkDialogOk sees the sketch and values
                    // just copied from the mediator.
                    this.page.populate();
                    checkDialogOk();
                }
            }

            /// <summary>
            /// Set once in the constructor; it is the page that updatePageHelper refreshes.
            /// </summary>
            private DimpleOperationPage page;
        }
        /// <summary>
        /// Links depthEdit to the mediator's depth parameter. getParameter returns whatever the
        /// mediator holds at the time of the call, and setParameterValue passes an edited value on
        /// unchanged.
        /// </summary>
        public class DepthDecorator : global::com.renvonix.engineering.ui.EquationDecorator
        {
            public DepthDecorator(DimpleOperationPage page, global::com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, global::com.renvonix.engineering.ui.MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }
			
            /// <summary>
            /// No parameter is kept in the decorator; each call asks the mediator again.
            /// </summary>
            public  override global::com.renvonix.parametrics.IParameter getParameter ( )
            {
                global::com.renvonix.parametrics.IParameter param = this.page.mediator.getDepth();
                return param;
            }

            /// <summary>
            /// The value arrives as an Object and is handed to the mediator as is, with no
            /// conversion here.
            /// </summary>
            public  override void  setParameterValue ( Object value )
            {
                this.page.mediator.setDepth(value);
            }

            private DimpleOperationPage page;
        }
        /// <summary>
        /// The same pattern as DepthDecorator, bound to draftAngleEdit and the mediator's draft
        /// angle parameter.
        /// </summary>
        public class DraftAngleDecorator : global::com.renvonix.engineering.ui.EquationDecorator
        {
            public DraftAngleDecorator(DimpleOperationPage page, global::com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, global::com.renvonix.engineering.ui.MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }
			
            public  override global::com.renvonix.parametrics.IParameter getParameter ( )
            {
                global::com.renvonix.parametrics.IParameter param = this.page.mediator.getDraftAngle();
                return param;
            }

            public  override void  setParameterValue ( Object value )
            {
                // Passes the edited draft angle on unchanged; any conversion or checking is left
                // to the mediator.
                this.page.mediator.setDraftAngle(value);
            }

            private DimpleOperationPage page;
        }
        /// <summary>
        /// The same pattern, bound to dieRadiusEdit. That edit is enabled only while rounding is
        /// on, but this decorator reads and writes the mediator whatever the rounding flag is.
        /// </summary>
        public class DieRadiusDecorator : global::com.renvonix.engineering.ui.EquationDecorator
        {
            public DieRadiusDecorator(DimpleOperationPage page, global::com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, global::com.renvonix.engineering.ui.MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }
			
            public  override global::com.renvonix.parametrics.IParameter getParameter ( )
            {
                global::com.renvonix.parametrics.IParameter param = this.page.mediator.getDieRadius();
                return param;
            }

            public  override void  setParameterValue ( Object value )
            {
                this.page.mediator.setDieRadius(value);
            }

            private DimpleOperationPage page;
        }
        /// <summary>
        /// The same pattern, bound to punchRadiusEdit, whose edit is enabled only when rounding is
        /// on and material is not cut out.
        /// </summary>
        public class PunchRadiusDecorator : global::com.renvonix.engineering.ui.EquationDecorator
        {
            public PunchRadiusDecorator(DimpleOperationPage page, global::com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, global::com.renvonix.engineering.ui.MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }
			
            public  override global::com.renvonix.parametrics.IParameter getParameter ( )
            {
                global::com.renvonix.parametrics.IParameter param = this.page.mediator.getPunchRadius();
                return param;
            }

            public  override void  setParameterValue ( Object value )
            {
                this.page.mediator.setPunchRadius(value);
            }

            private DimpleOperationPage page;
        }
        /// <summary>
        /// The same pattern, bound to profileRadiusEdit, whose edit follows the profile corners
        /// flag.
        /// </summary>
        public class ProfileRadiusDecorator : global::com.renvonix.engineering.ui.EquationDecorator
        {
            public ProfileRadiusDecorator(DimpleOperationPage page, global::com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, global::com.renvonix.engineering.ui.MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }
			
            public  override global::com.renvonix.parametrics.IParameter getParameter ( )
            {
                global::com.renvonix.parametrics.IParameter param = this.page.mediator.getProfileRadius();
                return param;
            }

            public  override void  setParameterValue ( Object value )
            {
                // Passes the edited profile radius on unchanged to the mediator.
                this.page.mediator.setProfileRadius(value);
            }

            private DimpleOperationPage page;
        }
    }
}
