/*
 * Builds a dialog page that lists a block's entities with each one's geometry status and offers
 * fourteen check boxes, one per constraint type, for choosing which constraint types to apply.
 * Each constraint type is one bit in an int mask, and checkIDMap ties each box to its bit so the
 * page can convert between box states and masks. The mediator supplies the masks of feasible,
 * existing, disagreed and invalid types and receives the chosen mask; the page reads those masks
 * to enable, disable, check or mark each box as indeterminate. A click rebuilds the chosen mask
 * from the boxes, may delete an existing relation after a yes/no prompt, and then recomputes every
 * box state. The nested helper reloads the page when notified, cancels the dialog once the
 * mediator is no longer active, and calls apply on OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.core;
using com.ms.win32;

using com.fenvovio.jgl;

using com.renvonix.constraint;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;


namespace com.renvonix.engineering.app
{
  /// <summary>
  /// The constraint rules live in the mediator; the page only turns the mediator's masks into
  /// check-box states and turns the boxes back into a mask.
  /// </summary>
  public class BlockConstraintsPage : com.renvonix.ui.StandardPage
  {
    /// <summary>
    /// Constraint-type flags, each a distinct power of two, so a set of types fits in one int and
    /// can be tested with a bitwise AND; for example, horizontal plus tangent is 1 | 256 = 257.
    /// </summary>
    private const int CT_HORIZONTAL = 1;
    private const int CT_VERTICAL = 2;
    private const int CT_COLLINEARITY = 4;
    private const int CT_CORADIAL = 8;
    private const int CT_COINCIDENCE = 16;
    private const int CT_CONCENTRIC = 32;
    private const int CT_PERPENDICULAR = 64;
    private const int CT_PARALLEL = 128;
    private const int CT_TANGENT = 256;
    private const int CT_EQUAL_SIZE = 512;
    private const int CT_MIDPOINT = 1024;
    private const int CT_INTERSECTION = 2048;
    private const int CT_SYMMETRIC = 4096;
    private const int CT_FIX = 8192;

    /// <summary>
    /// Passed to PageHelper.showPageInDialog in showPage.
    /// </summary>
    private const int pp_ENTITIES = 12;
    /// <summary>
    /// Passed to setLocalizationMode at the start of construction.
    /// </summary>
    private const int LOCALIZATION_MODE_EXPORT = 2;
    private const int DEFAULT_LAYOUT = 0;
    /// <summary>
    /// Text alignment applied to every check box and to the list label in initForm.
    /// </summary>
    private const int ALIGN_MIDDLE_LEFT = 17;

    /// <summary>
    /// Supplies every constraint mask and receives the chosen mask; it is also handed to the helper
    /// twice, as both its page mediator and its block mediator.
    /// </summary>
    private BlockConstraintsMediator mediator;
    /// <summary>
    /// Created in initMediator; checkDialogOk is called on it after each state change so the
    /// dialog's OK state follows the page.
    /// </summary>
    private PageHelper helper;
    /// <summary>
    /// Turns each entity into an object whose text becomes that entity's row label in
    /// setBlockConstraintsItems.
    /// </summary>
    private BlockListener listener;
    /// <summary>
    /// Owner passed to the dialog in showPage.
    /// </summary>
    private StandardBrowser owner;

    public BlockConstraintsPage( StandardBrowser owner, BlockListener listener, BlockDefinitionContext context )
    {
      setLocalizationMode( LOCALIZATION_MODE_EXPORT );
      // initMediator must run first, because it fills checkIDMap and creates helper, and the later
      // steps use both.
      initMediator( context.getBlockConstraintsMediator() );
      this.owner = owner;
      this.listener = listener;
      initForm();
      initUIScheme();
      setHelpID( "CONSTRAINTS" );
      // The list and boxes are filled only after listener is stored and initForm has built the
      // columns, since setBlockConstraintsItems calls listener.adaptObject for each entity.
      setBlockConstraintsItems( mediator.getEntities() );
      setLayout( DEFAULT_LAYOUT );
    }

    public override void showPage()
    {
      // Hands this page, its helper and pp_ENTITIES to the shared routine that shows the page in a
      // dialog.
      PageHelper.showPageInDialog( owner, this, helper, pp_ENTITIES );
    }

    public override void onCreateHandle( Event ev )
    {
      base.onCreateHandle( ev );
      // Once the native handle exists, refresh the dialog's OK state from the helper.
      this.helper.checkDialogOk();
    }


    private bool isTypeContained( int existingConstraints, int type )
    {
      // True when every bit of type is set in existingConstraints; with single-bit types this
      // tests one flag. Example: mask 5 (horizontal | collinear) with type 4 gives 5 & 4 = 4,
      // true; with type 2 it gives 0, false. A type of 0 always yields true.
      return ( ( existingConstraints & type ) == type );
    }


    private void initMediator( BlockConstraintsMediator mediator )
    {
      this.mediator = mediator;

      // Each box is a key and its flag the value; every state method walks these keys, so a new
      // constraint box must be added here, in initForm, and to the group box.
      checkIDMap.add( coincidentCheck,    new java.lang.Integer( CT_COINCIDENCE ) );		//16
      checkIDMap.add( collinearCheck,     new java.lang.Integer( CT_COLLINEARITY ) );		//4
      checkIDMap.add( concentricCheck,    new java.lang.Integer( CT_CONCENTRIC ) );		//32
      checkIDMap.add( horizontalCheck,    new java.lang.Integer( CT_HORIZONTAL ) );		//1
      checkIDMap.add( perpendicularCheck, new java.lang.Integer( CT_PERPENDICULAR ) );		//64
      checkIDMap.add( tangentCheck,       new java.lang.Integer( CT_TANGENT ) );			//256
      checkIDMap.add( midpointCheck,      new java.lang.Integer( CT_MIDPOINT ) );			//1024
      checkIDMap.add( symmetricCheck,     new java.lang.Integer( CT_SYMMETRIC ) );			//4096
      checkIDMap.add( verticalCheck,      new java.lang.Integer( CT_VERTICAL ) );			//2
      checkIDMap.add( coradialCheck,      new java.lang.Integer( CT_CORADIAL ) );			//8
      checkIDMap.add( parallelCheck,      new java.lang.Integer( CT_PARALLEL ) );			//128
      checkIDMap.add( equalSizeCheck,     new java.lang.Integer( CT_EQUAL_SIZE ) );		//512
      checkIDMap.add( intersectionCheck,  new java.lang.Integer( CT_INTERSECTION ) );		//2048
      checkIDMap.add( fixCheck,           new java.lang.Integer( CT_FIX ) );				//8192

      // The same mediator object serves as both the helper's page mediator and its block mediator.
      helper = new ConstraintsPageHelper( this, this, mediator, mediator );
    }

    private void initUIScheme()
    {
    }


    const int com_eSolid_dcm_ApplicationPointUV = 33;

    /// <summary>
    /// Maps each constraint check box to its boxed flag, filled once in initMediator. Field
    /// initializers run before the constructor body, so the map and the boxes already exist when
    /// initMediator uses them.
    /// </summary>
    private HashMap checkIDMap = new HashMap();


    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void initForm()
    {
      // Check boxes sit in two columns inside the group box, at x 8 and x 104, in rows 24 pixels
      // apart from y 16 to y 160.
      this.setSize( new com.ms.wfc.ui.Point( 416, 199 ) );
      this.setText( LString.getLocalizedString( "DLG_CONSTRAINTS" ) );

      this.groupBox1.setControlID( "groupBox1" );
      this.groupBox1.setLocation( new com.ms.wfc.ui.Point( 216, 8 ) );
      this.groupBox1.setSize( new com.ms.wfc.ui.Point( 192, 184 ) );
      this.groupBox1.setTabIndex( 0 );
      this.groupBox1.setTabStop( false );

      this.horizontalCheck.setControlID( "horizontalCheck" );
      this.horizontalCheck.setLocation( new com.ms.wfc.ui.Point( 8, 16 ) );
      this.horizontalCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.horizontalCheck.setTabIndex( 0 );
      this.horizontalCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_958" ) );
      this.horizontalCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.horizontalCheck.setChecked( false );
      // Three-state is turned off here; the INDETERMINATE state used by the state methods is
      // assigned from code.
      this.horizontalCheck.setThreeState( false );
      this.horizontalCheck.setCheckState( CheckState.UNCHECKED );
      // The handler is bound by its name as a string, so renaming onTypeClickedCheck means
      // changing each of these fourteen strings.
      this.horizontalCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.collinearCheck.setControlID( "collinearCheck" );
      this.collinearCheck.setLocation( new com.ms.wfc.ui.Point( 8, 40 ) );
      this.collinearCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.collinearCheck.setTabIndex( 2 );
      this.collinearCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_959" ) );
      this.collinearCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.collinearCheck.setChecked( false );
      this.collinearCheck.setThreeState( false );
      this.collinearCheck.setCheckState( CheckState.UNCHECKED );
      this.collinearCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.coincidentCheck.setControlID( "coincidentCheck" );
      this.coincidentCheck.setLocation( new com.ms.wfc.ui.Point( 8, 64 ) );
      this.coincidentCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.coincidentCheck.setTabIndex( 3 );
      this.coincidentCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_960" ) );
      this.coincidentCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.coincidentCheck.setChecked( false );
      this.coincidentCheck.setThreeState( false );
      this.coincidentCheck.setCheckState( CheckState.UNCHECKED );
      this.coincidentCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.perpendicularCheck.setControlID( "perpendicularCheck" );
      this.perpendicularCheck.setLocation( new com.ms.wfc.ui.Point( 8, 88 ) );
      this.perpendicularCheck.setSize( new com.ms.wfc.ui.Point( 88, 18 ) );
      this.perpendicularCheck.setTabIndex( 4 );
      this.perpendicularCheck.setText( LString.getLocalizedString( "DLG_AnnotationFinishPage_886" ) );
      this.perpendicularCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.perpendicularCheck.setChecked( false );
      this.perpendicularCheck.setThreeState( false );
      this.perpendicularCheck.setCheckState( CheckState.UNCHECKED );
      this.perpendicularCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.tangentCheck.setControlID( "tangentCheck" );
      this.tangentCheck.setLocation( new com.ms.wfc.ui.Point( 8, 112 ) );
      this.tangentCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.tangentCheck.setTabIndex( 5 );
      this.tangentCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_961" ) );
      this.tangentCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.tangentCheck.setChecked( false );
      this.tangentCheck.setThreeState( false );
      this.tangentCheck.setCheckState( CheckState.UNCHECKED );
      this.tangentCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.midpointCheck.setControlID( "midpointCheck" );
      this.midpointCheck.setLocation( new com.ms.wfc.ui.Point( 8, 136 ) );
      this.midpointCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.midpointCheck.setTabIndex( 6 );
      this.midpointCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_962" ) );
      this.midpointCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.midpointCheck.setChecked( false );
      this.midpointCheck.setThreeState( false );
      this.midpointCheck.setCheckState( CheckState.UNCHECKED );
      this.midpointCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.symmetricCheck.setControlID( "symmetricCheck" );
      this.symmetricCheck.setLocation( new com.ms.wfc.ui.Point( 8, 160 ) );
      this.symmetricCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.symmetricCheck.setTabIndex( 7 );
      this.symmetricCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_963" ) );
      this.symmetricCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.symmetricCheck.setChecked( false );
      this.symmetricCheck.setThreeState( false );
      this.symmetricCheck.setCheckState( CheckState.UNCHECKED );
      this.symmetricCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.verticalCheck.setControlID( "verticalCheck" );
      this.verticalCheck.setLocation( new com.ms.wfc.ui.Point( 104, 16 ) );
      this.verticalCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      // Tab index 1 puts vertical right after horizontal; tab order then runs down the left column
      // and afterwards down the right one.
      this.verticalCheck.setTabIndex( 1 );
      this.verticalCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_964" ) );
      this.verticalCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.verticalCheck.setChecked( false );
      this.verticalCheck.setThreeState( false );
      this.verticalCheck.setCheckState( CheckState.UNCHECKED );
      this.verticalCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.coradialCheck.setControlID( "coradialCheck" );
      this.coradialCheck.setLocation( new com.ms.wfc.ui.Point( 104, 40 ) );
      this.coradialCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.coradialCheck.setTabIndex( 8 );
      this.coradialCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_965" ) );
      this.coradialCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.coradialCheck.setChecked( false );
      this.coradialCheck.setThreeState( false );
      this.coradialCheck.setCheckState( CheckState.UNCHECKED );
      this.coradialCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.concentricCheck.setControlID( "concentricCheck" );
      this.concentricCheck.setLocation( new com.ms.wfc.ui.Point( 104, 64 ) );
      this.concentricCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.concentricCheck.setTabIndex( 9 );
      this.concentricCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_966" ) );
      this.concentricCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.concentricCheck.setChecked( false );
      this.concentricCheck.setThreeState( false );
      this.concentricCheck.setCheckState( CheckState.UNCHECKED );
      this.concentricCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.parallelCheck.setControlID( "parallelCheck" );
      this.parallelCheck.setLocation( new com.ms.wfc.ui.Point( 104, 88 ) );
      this.parallelCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.parallelCheck.setTabIndex( 10 );
      this.parallelCheck.setText( LString.getLocalizedString( "DLG_AnnotationFinishPage_885" ) );
      this.parallelCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.parallelCheck.setChecked( false );
      this.parallelCheck.setThreeState( false );
      this.parallelCheck.setCheckState( CheckState.UNCHECKED );
      this.parallelCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.equalSizeCheck.setControlID( "equalSizeCheck" );
      this.equalSizeCheck.setLocation( new com.ms.wfc.ui.Point( 104, 112 ) );
      this.equalSizeCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.equalSizeCheck.setTabIndex( 11 );
      this.equalSizeCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_967" ) );
      this.equalSizeCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.equalSizeCheck.setChecked( false );
      this.equalSizeCheck.setThreeState( false );
      this.equalSizeCheck.setCheckState( CheckState.UNCHECKED );
      this.equalSizeCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.intersectionCheck.setControlID( "intersectionCheck" );
      this.intersectionCheck.setLocation( new com.ms.wfc.ui.Point( 104, 136 ) );
      this.intersectionCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.intersectionCheck.setTabIndex( 12 );
      this.intersectionCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_968" ) );
      this.intersectionCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.intersectionCheck.setChecked( false );
      this.intersectionCheck.setThreeState( false );
      this.intersectionCheck.setCheckState( CheckState.UNCHECKED );
      this.intersectionCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.fixCheck.setControlID( "fixCheck" );
      this.fixCheck.setLocation( new com.ms.wfc.ui.Point( 104, 160 ) );
      this.fixCheck.setSize( new com.ms.wfc.ui.Point( 80, 18 ) );
      this.fixCheck.setTabIndex( 13 );
      this.fixCheck.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_969" ) );
      this.fixCheck.setTextAlign( ALIGN_MIDDLE_LEFT );
      this.fixCheck.setChecked( false );
      this.fixCheck.setThreeState( false );
      this.fixCheck.setCheckState( CheckState.UNCHECKED );
      this.fixCheck.addOnClick( new com.ms.wfc.core.EventHandler( this, "onTypeClickedCheck" ) );

      this.geometryListLabel.setControlID( "geometryListLabel" );
      this.geometryListLabel.setLocation( new com.ms.wfc.ui.Point( 8, 8 ) );
      this.geometryListLabel.setSize( new com.ms.wfc.ui.Point( 88, 16 ) );
      this.geometryListLabel.setTabIndex( 1 );
      this.geometryListLabel.setTabStop( false );
      this.geometryListLabel.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_970" ) );
      this.geometryListLabel.setTextAlign( ALIGN_MIDDLE_LEFT );

      // Two report columns: the entity text and the status string the mediator returns for that
      // entity.
      this.geometryColumn.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_971" ) );
      this.geometryColumn.setWidth( 111 );

      this.statusColumn.setText( LString.getLocalizedString( "DLG_BlockConstraintsPage_972" ) );
      this.statusColumn.setWidth( 127 );

      this.geometryList.setControlID( "geometryList" );
      this.geometryList.setLocation( new com.ms.wfc.ui.Point( 8, 24 ) );
      this.geometryList.setSize( new com.ms.wfc.ui.Point( 200, 168 ) );
      this.geometryList.setTabIndex( 2 );
      this.geometryList.setText( "" );
      this.geometryList.setGridLines( true );
      this.geometryList.setHeaderStyle( ColumnHeaderStyle.NONCLICKABLE );
      this.geometryList.setHoverSelection( true );
      // Single selection in report view; rows are rebuilt in setBlockConstraintsItems.
      this.geometryList.setMultiSelect( false );
      this.geometryList.setView(com.ms.wfc.ui.View.REPORT);
      this.geometryList.setColumns( new ColumnHeader[] { this.geometryColumn, this.statusColumn } );

      // Only the list, its label and the group box are direct children of the page; the check
      // boxes belong to the group box, so their locations are relative to it.
      this.setNewControls( new Control[]
        {
          this.geometryList,
          this.geometryListLabel,
          this.groupBox1
        } );
      this.groupBox1.setNewControls( new Control[]
        {
			this.fixCheck,
			this.intersectionCheck,
			this.equalSizeCheck,
			this.parallelCheck,
			this.concentricCheck,
			this.coradialCheck,
			this.symmetricCheck,
			this.midpointCheck,
			this.tangentCheck,
			this.perpendicularCheck,
			this.coincidentCheck,
			this.collinearCheck,
			this.verticalCheck,
			this.horizontalCheck
        } );
    }
    #endregion


    #region Event Handlers and Related Functions
    //----------- EVENT HANDLERS --------------


    private bool messageBoxYes()
    {
      // Returns true only when the user answers Yes; any other result returns false and keeps the
      // relation.
      bool YesOrNoToDelete = false;

      if( FlatMessageBox.show( LString.getLocalizedString( "DLG_BlockConstraintsPage_953" ), LString.getLocalizedString( "DLG_BlockConstraintsPage_954" ), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION ) == DialogResult.YES )
      {
        YesOrNoToDelete = true;
      }

      return YesOrNoToDelete;
    }

    private void onTypeClickedCheck( object sender, com.ms.wfc.core.Event e )
    {
      // Clear the mediator's invalid types and restore normal status on every box, so invalid
      // marks set by initializeCheckBoxStates vanish after the first click.
      if( mediator.getInvalidTypes() > 0 )
      {
        mediator.resetInvalids();
      }

      java.util.Enumeration keys = checkIDMap.keys();
      while( keys.hasMoreElements() )
      {
        StatusCheckBox checkBox = (StatusCheckBox)keys.nextElement();
        checkBox.setStatus( true );
      }

      StatusCheckBox checkedBtn = (StatusCheckBox)sender;
      bool proceed = true;

      // Flag of the clicked box; the sender is one of the mapped boxes, since only they register
      // this handler.
      int constraint = ( (java.lang.Integer)checkIDMap.get( checkedBtn ) ).intValue();

      // Deletion is offered only when the click left the box not CHECKED, the type already exists
      // in the block, and the user confirms; because && short-circuits, the prompt appears only
      // when the first two conditions hold.
      if( ( checkedBtn.getCheckState() != CheckState.CHECKED ) &&
          isTypeContained( mediator.getExistingConstraintTypes(), constraint ) &&
          messageBoxYes() )
      {
        mediator.deleteBlockRelation( constraint );
        // After a deletion, the indeterminate promotion below is skipped.
        proceed = false;
      }

      // Sum of the flags of boxes that are both checked and enabled; each flag is a distinct bit
      // and each box is visited once, so the sum equals a bitwise OR. Example: horizontal and
      // tangent checked gives 1 + 256 = 257. Disabled checked boxes are left out.
      int newConstraintTypes = 0;

      java.util.Enumeration btnKeys = checkIDMap.keys();
      while( btnKeys.hasMoreElements() )
      {
        StatusCheckBox btn = (StatusCheckBox)btnKeys.nextElement();
        if( btn.getCheckState() == CheckState.CHECKED && btn.getEnabled() )
        {
          newConstraintTypes += ( (java.lang.Integer)checkIDMap.get( btn ) ).intValue();
        }
      }

      // Push the new mask first, then rebuild the box states from the mediator's now-current
      // masks.
      mediator.setConstraintTypes( newConstraintTypes );
      mediator.resetSelectionStateChanged();
      resetCheckBoxStates();

      //update feasible constraints now if all conditions are satisfied
      int feasible = mediator.getFeasibleConstraintsTypes();
      // Must follow resetCheckBoxStates, because it overrides the enabled flags that the reset has
      // just set.
      enableCheckBox( feasible, newConstraintTypes );


      // A box still INDETERMINATE after the reset, meaning a disagreed type, is forced to CHECKED
      // and commit validation is turned on, unless a relation was just deleted.
      if( proceed && checkedBtn.getCheckState() == CheckState.INDETERMINATE )
      {
        checkedBtn.setEnabled( true );
        checkedBtn.setCheckState( CheckState.CHECKED );
        mediator.setCommitValidation( true );
      }
      this.helper.checkDialogOk();
    }

    /// <summary>
    /// Enables each box whose type is both feasible and existing and marks it INDETERMINATE; every
    /// other box keeps its state.
    /// </summary>
    private void setCheckBoxIndeterminate( int feasible, int existing )
    {
      java.util.Enumeration keys = checkIDMap.keys();
      while( keys.hasMoreElements() )
      {
        StatusCheckBox checkBox = (StatusCheckBox)keys.nextElement();
        int constraint = ( (java.lang.Integer)checkIDMap.get( checkBox ) ).intValue();
        if( isTypeContained( feasible, constraint ) && isTypeContained( existing, constraint ) )
        {
          checkBox.setEnabled( true );
          checkBox.setCheckState( CheckState.INDETERMINATE );
        }
      }
    }

    /// <summary>
    /// Disables only the boxes whose flag is in the mask; check states and all other boxes are left
    /// untouched.
    /// </summary>
    private void disableCheckBox( int disagreedConstraints )
    {
      java.util.Enumeration keys = checkIDMap.keys();
      while( keys.hasMoreElements() )
      {
        StatusCheckBox checkBox = (StatusCheckBox)keys.nextElement();
        int constraint = ( (java.lang.Integer)checkIDMap.get( checkBox ) ).intValue();
        if( isTypeContained( disagreedConstraints, constraint ) )
        {
          checkBox.setEnabled( false );
        }
      }
    }

    /// <summary>
    /// First makes the enabled set match states exactly, then disables types that conflict with
    /// chosen ones. The conflict rules must come after the loop, or the loop would re-enable those
    /// boxes.
    /// </summary>
    private void enableCheckBox( int states, int newConstraintTypes )
    {
      java.util.Enumeration keys = checkIDMap.keys();
      while( keys.hasMoreElements() )
      {
        StatusCheckBox checkBox = (StatusCheckBox)keys.nextElement();
        int constraint = ( (java.lang.Integer)checkIDMap.get( checkBox ) ).intValue();
        checkBox.setEnabled( isTypeContained( states, constraint ) );
      }

      // Horizontal and vertical exclude each other. The feasibility test skips boxes the loop
      // already disabled. Example: chosen 1 and states 3 disable vertical.
      if( isTypeContained( newConstraintTypes, CT_HORIZONTAL ) &&
          isTypeContained( states, CT_VERTICAL ) )
      {
        disableCheckBox( CT_VERTICAL );
      }

      if( isTypeContained( newConstraintTypes, CT_VERTICAL ) &&
          isTypeContained( states, CT_HORIZONTAL ) )
      {
        disableCheckBox( CT_HORIZONTAL );
      }

      // Concentric excludes tangent and coradial, and coradial excludes equal size and concentric.
      // Choosing tangent or equal size disables nothing.
      if( isTypeContained( newConstraintTypes, CT_CONCENTRIC ) )
      {
        if( isTypeContained( states, CT_TANGENT ) )
        {
          disableCheckBox( CT_TANGENT );
        }
        if( isTypeContained( states, CT_CORADIAL ) )
        {
          disableCheckBox( CT_CORADIAL );
        }
      }

      if( isTypeContained( newConstraintTypes, CT_CORADIAL ) )
      {
        if( isTypeContained( states, CT_EQUAL_SIZE ) )
        {
          disableCheckBox( CT_EQUAL_SIZE );
        }
        if( isTypeContained( states, CT_CONCENTRIC ) )
        {
          disableCheckBox( CT_CONCENTRIC );
        }
      }

      // When vertical and horizontal are both disagreed types, parallel and collinearity are
      // disabled whatever was chosen.
      int disagreedTypes = mediator.getDisagreedTypes();
      if( isTypeContained( disagreedTypes, CT_VERTICAL ) &&
          isTypeContained( disagreedTypes, CT_HORIZONTAL ) )
      {
        disableCheckBox( CT_PARALLEL );
        disableCheckBox( CT_COLLINEARITY );
      }
    }

    private void initializeNewConstraintTypes()
    {
      // Runs on every reload; onTypeClickedCheck turns validation back on when it promotes an
      // indeterminate box.
      mediator.setCommitValidation( false );
    }


    #endregion


    /// <summary>
    /// Rebuilds the entity list and all box states from the mediator; it runs at construction and
    /// again on each helper update.
    /// </summary>
    private void setBlockConstraintsItems( Sequence primitives )
    {
      // A null sequence leaves the current rows and the DOF flag unchanged but still refreshes the
      // check boxes below.
      if( primitives != null )
      {
        com.ms.wfc.util.List allItems = new com.ms.wfc.util.List();
        // Clear the list first so that a reload does not duplicate rows.
        geometryList.setItems( new ListItem[0] );
        bool underDefined = false;
        
        for( java.util.Enumeration e = primitives.elements(); e.hasMoreElements(); )
        {
          string[] strings = new string[1];
          object entity = e.nextElement();
          // The listener is asked for text for every entity, including those that get no row.
          string entityText = listener.adaptObject( entity ).getText();
          bool isgood = ( entity is IReferencePointUV );
          bool isgood1 = ( entity is IBlockPrimitive );

			// Entities that are neither reference points nor block primitives get the fallback
			// status text but no row in the list.
			if( !isgood && !isgood1 )
          {
            strings[ 0 ] = LString.getLocalizedString( "DLG_BlockConstraintsPage_955" );
          }
          else
          {
            if( isgood )
            {
              // Reference points are handed to the mediator as IReferenceFigureUV; block
              // primitives go to the primitive status call.
              strings[0] = mediator.getGeometryStatus( (IReferenceFigureUV)entity );
            }
            else
            {
              strings[0] = mediator.getPrimitiveGeometryStatus( (IBlockPrimitive) entity );
            }
            
            // The row label is the entity text and the status string is its only subitem.
            ListItem item = new ListItem( entityText, -1, strings );
            allItems.addItem( item );
          }

          // C# string == compares by value, so any entity whose status equals the localized
          // under-defined text sets the flag that is passed to the mediator after the loop.
          if( strings[ 0 ] == LString.getLocalizedString( "RENVONIX_UNDERDEFI" ) )
          {
            underDefined = true;
          }
        }

        // Rows are added to the list only after every entity has been processed.
        com.ms.wfc.util.IEnumerator itemEnum = allItems.getItemEnumerator();
        while( itemEnum.hasMoreItems() )
        {
          geometryList.addItem( (com.ms.wfc.ui.ListItem)itemEnum.nextItem() );
        }
        mediator.setDOFFlag( underDefined );
      }

      // Order matters: commit validation is reset, every box gets its initial state, and only then
      // are the enable and conflict rules applied.
      this.initializeNewConstraintTypes();
      initializeCheckBoxStates();
      int feasible = mediator.getFeasibleConstraintsTypes();
      int existing = mediator.getExistingConstraintTypes();
      int disagreed = mediator.getDisagreedTypes();

      // disagreed ^ -1 is the bitwise complement, so the chosen mask is the existing types minus
      // the disagreed ones. Example: existing 3 (horizontal | vertical) with disagreed 2 gives 3 &
      // ~2 = 1, so horizontal counts as chosen and a feasible vertical box is disabled.
      enableCheckBox( feasible, existing & ( disagreed ^ -1 ) );
      this.helper.checkDialogOk();
    }


    /// <summary>
    /// Like initializeCheckBoxStates, but for a feasible type that is neither disagreed nor
    /// existing it keeps the box's current check state, so a fresh user tick survives the click; it
    /// also leaves each box's status alone.
    /// </summary>
    private void resetCheckBoxStates()
    {
      int feasible = mediator.getFeasibleConstraintsTypes();
      int existing = mediator.getExistingConstraintTypes();
      int disagreed = mediator.getDisagreedTypes();

      java.util.Enumeration keys = checkIDMap.keys();
      while( keys.hasMoreElements() )
      {
        StatusCheckBox checkBox = (StatusCheckBox)keys.nextElement();
        int constraint = ( (java.lang.Integer)checkIDMap.get( checkBox ) ).intValue();
        if( isTypeContained( feasible, constraint ) )
        {
          checkBox.setEnabled( true );
          // A disagreed type shows INDETERMINATE even when it also exists.
          if( isTypeContained( disagreed, constraint ) )
          {
            checkBox.setCheckState( CheckState.INDETERMINATE );
          }
          else if( isTypeContained( existing, constraint ) )
          {
            checkBox.setCheckState( CheckState.CHECKED );
          }
        }
        else
        {
          // Infeasible boxes are disabled yet still show existing types as CHECKED; being
          // disabled, they are left out of the mask built in onTypeClickedCheck.
          checkBox.setEnabled( false );
          if( isTypeContained( existing, constraint ) )
          {
            checkBox.setCheckState( CheckState.CHECKED );
          }
          else
          {
            checkBox.setCheckState( CheckState.UNCHECKED );
          }
        }
      }
    }

    /// <summary>
    /// Sets every box from scratch: status marks invalid types, feasibility decides whether the box
    /// is enabled, and the check state is INDETERMINATE for disagreed, CHECKED for existing,
    /// otherwise UNCHECKED.
    /// </summary>
    private void initializeCheckBoxStates()
    {
      int feasible = mediator.getFeasibleConstraintsTypes();
      int existing = mediator.getExistingConstraintTypes();
      int disagreed = mediator.getDisagreedTypes();
      int invalids = mediator.getInvalidTypes();

      java.util.Enumeration keys = checkIDMap.keys();
      while( keys.hasMoreElements() )
      {
        StatusCheckBox checkBox = (StatusCheckBox)keys.nextElement();
        int constraint = ( (java.lang.Integer)checkIDMap.get( checkBox ) ).intValue();
        // Status is set to true first, so a type that is no longer invalid loses its mark.
        checkBox.setStatus( true );
        if( isTypeContained( invalids, constraint ) )
        {
          checkBox.setStatus( false );
        }

        if( isTypeContained( feasible, constraint ) )
        {
          checkBox.setEnabled( true );
          if( isTypeContained( disagreed, constraint ) )
          {
            checkBox.setCheckState( CheckState.INDETERMINATE );
          }
          else if( isTypeContained( existing, constraint ) )
          {
            checkBox.setCheckState( CheckState.CHECKED );
          }
          else
          {
            checkBox.setCheckState( CheckState.UNCHECKED );
          }
        }
        else
        {
          checkBox.setEnabled( false );
          if( isTypeContained( existing, constraint ) )
          {
            checkBox.setCheckState( CheckState.CHECKED );
          }
          else
          {
            checkBox.setCheckState( CheckState.UNCHECKED );
          }
        }
      }
    }


    /// <summary>
    /// Ties the page to its dialog: an update either reloads the page or cancels the dialog, and OK
    /// applies the mediator's changes.
    /// </summary>
    public class ConstraintsPageHelper : PageHelper
    {
      private BlockConstraintsPage page;

      /// <summary>
      /// Kept for isActive, getEntities and apply; the base helper receives the page mediator
      /// instead.
      /// </summary>
      public readonly BlockConstraintsMediator blockMediator;

      public override void updatePageHelper( object argument )
      {
        // If the mediator is no longer active, the dialog is cancelled instead of refreshed.
        if( !blockMediator.isActive() )
        {
          this.processCancel( getDialog() );
        }
        else
        {
          page.setBlockConstraintsItems( blockMediator.getEntities() );
          this.checkDialogOk();
        }
      }

      public override bool processOk( StandardDialog dialog )
      {
        // Returns true after apply without checking any result.
        blockMediator.apply();
        return true;
      }

      public override void processCancel( StandardDialog dialog )
      {
        base.processCancel( dialog );
      }

      /// <summary>
      /// control and pageMediator go to the base helper; page is kept so updates can call back into
      /// setBlockConstraintsItems.
      /// </summary>
      public ConstraintsPageHelper( BlockConstraintsPage page, com.ms.wfc.ui.UserControl control, Mediator pageMediator, BlockConstraintsMediator blockMediator )
        : base( control, pageMediator )
      {
        this.page = page;
        this.blockMediator = blockMediator;
      }
    }


    /// <summary>
    /// Required designer variable.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags( 0 )]
    public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
    /// <summary>
    /// Group box that holds all fourteen constraint check boxes.
    /// </summary>
    private com.renvonix.ui.FlatGroupBox groupBox1 = new com.renvonix.ui.FlatGroupBox();
    /// <summary>
    /// One StatusCheckBox per constraint type; setStatus marks invalid types, and each box's flag
    /// is stored in checkIDMap.
    /// </summary>
    private com.renvonix.ui.StatusCheckBox horizontalCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox collinearCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox coincidentCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox perpendicularCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox tangentCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox midpointCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox symmetricCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox verticalCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox coradialCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox concentricCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox parallelCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox equalSizeCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox intersectionCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.StatusCheckBox fixCheck = new com.renvonix.ui.StatusCheckBox();
    private com.renvonix.ui.FlatLabel geometryListLabel = new com.renvonix.ui.FlatLabel();
    /// <summary>
    /// Report-style list of the block's entities with their geometry status.
    /// </summary>
    private com.renvonix.ui.FlatListView geometryList = new com.renvonix.ui.FlatListView();
    private com.ms.wfc.ui.ColumnHeader geometryColumn = new com.ms.wfc.ui.ColumnHeader();
    private com.ms.wfc.ui.ColumnHeader statusColumn = new com.ms.wfc.ui.ColumnHeader();

  }
}
