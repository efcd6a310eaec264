/*
 * Shows a pocket push/pull overlay page whose controls read and write a move-face mediator taken
 * from the editor's design context. The constructor builds the controls, configures the mediator,
 * then attaches a depth decorator to the distance edit and a page helper. showPage displays the
 * overlay and calls populate, which copies mediator state into the controls. Control events push
 * edits back into the mediator. The nested helper refreshes the page when the mediator changes, or
 * cancels the overlay once the mediator is inactive, and handles apply and cancel.
 */
using com.renvonix.parametrics;
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.design.client;


using System;
using System.Drawing;
using com.renvonix.design.app;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using Selection = com.renvonix.utils.Selection;
using EventHandler = com.ms.wfc.core.EventHandler;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
    public class MovePocketPage : StandardPage
    {
        #region Page Variables
        /// <summary>
        /// Created in initMediator and used by showPage, populate and onCreateHandle, so
        /// initMediator must run before any of them.
        /// </summary>
        PageHelper helper;
        /// <summary>
        /// Set only while onTextChangeForName writes the edit's text into the mediator, so
        /// setOperationNameEdit does not write the text back into the same edit during that change.
        /// </summary>
        private bool insideChange = false;
        DesignEditor owner;
        /// <summary>
        /// Binds the axisOffset edit to the mediator's offset parameter; populate resets its
        /// displayed value.
        /// </summary>
        EquationDecorator depthDecorator;
        private EquationDecorator incrementDecorator;

        /// <summary>
        /// Shared with the design context rather than owned by this page; PocketPageHelper can
        /// replace it when the helper's mediator differs.
        /// </summary>
        private MoveFaceMediator mediator;

        private FlatGroupBox selectFacesGroupBox = new FlatGroupBox();
        private FlatGroupBox directionGroupBox = new FlatGroupBox();
        private FlatGroupBox distanceGroupBox = new FlatGroupBox();
        private FlatGroupBox snapGroupBox = new FlatGroupBox();
        private FlatLabel selectFacesLabel = new FlatLabel();
        private IconListBox selectFacesList = new IconListBox();
        private FlatLabel moveTypeLabel = new FlatLabel();
        private FlatComboBox moveTypeCombo = new FlatComboBox();
        private FlatLabel moveLabelX = new FlatLabel();
        private DistanceEdit moveEditX = new DistanceEdit();
        private FlatLabel moveLabelY = new FlatLabel();
        private DistanceEdit moveEditY = new DistanceEdit();
        private FlatLabel moveLabelZ = new FlatLabel();
        private DistanceEdit moveEditZ = new DistanceEdit();
        private FlatLabel planarEntityLabel = new FlatLabel();
        private IconListBox planarEntityList = new IconListBox();
        private FlatLabel fromPointLabel = new FlatLabel();
        private IconListBox fromPointList = new IconListBox();
        private FlatLabel toPointLabel = new FlatLabel();
        private IconListBox toPointList = new IconListBox();
        private FlatLabel axisOffsetLabel = new FlatLabel();
        private DistanceEdit axisOffset = new DistanceEdit();
        private FlatLabel referenceEntityLabel = new FlatLabel();
        private IconListBox referenceEntityList = new IconListBox();
        private FlatLabel incrementLabel = new FlatLabel();
        private DistanceEdit incrementEdit = new DistanceEdit();
        private FlatCheckBox pocketRecognitionCheck = new FlatCheckBox();
        private FlatCheckBox snapIncrementCheck = new FlatCheckBox();
        private FlatLabel operationLabel = new FlatLabel();
        private FlatEdit operationNameEdit = new FlatEdit();

        #endregion Variables
        #region Methods

        #region MovePocketPage

        #region constructor
        /// <summary>
        /// Constructor for MovePocketPage
        /// </summary>
        public MovePocketPage(DesignEditor owner)
            : base()
        {
            // The controls are built first; the rest of the constructor configures controls that
            // already exist.
            initForm();
            this.setLocalizationMode( 2 );
            this.owner = owner;
            DesignContext context = owner.getContext();            
            axisOffset.setContext(context);
            incrementEdit.setContext(context);
            
            setLayout( 0 );
            // initMediator must precede initResources, which reads and may set the mediator's
            // name.
            this.initMediator();
            this.initResources();
            this.setHelpID("overlay_pushpull_move");
        }
        #endregion constructor

        /// <summary>
        /// Display this custom page in the standard empty dialog.
        /// </summary>
        public override void showPage()
        {            
            PageHelper.showPageAsOverlay( owner, this, helper, 772 );
            // Runs after the overlay is shown so the controls reflect the mediator's current
            // state.
            populate();
        }

        /// <summary>
        /// Copies mediator state into every control; it is called again after the snap check
        /// changes and from PocketPageHelper.updatePageHelper.
        /// </summary>
        public virtual void populate()
        {

            // Runs first, so the snap branch below decides incrementEdit's final enabled state
            // whatever setMoveControls chose.
            this.setMoveControls();
            // The increment edit is enabled only when snapping is on and that snapping is
            // incremental; if either flag is off, both the check and the edit are cleared.
            if ( this.mediator.isEnableSnap() && this.mediator.isSnapIncrement() )
            {
                this.snapIncrementCheck.setChecked( true );
                this.incrementEdit.setEnabled( true );
            }
            else
            {
                this.snapIncrementCheck.setChecked( false );
                this.incrementEdit.setEnabled( false );
            }
            this.setMoveFaceList( this.mediator.getMoveFaces() );
            
            this.setReferenceEntity();
            this.setIncrement();
            
            // Makes the distance edit show the mediator's current offset instead of a stale typed
            // value.
            this.depthDecorator.resetValue();
            this.setShadedPreviewCheck( this.mediator.isShadedPreview() );
            this.setPocketRecognitionCheck( mediator.isPocketRecognition());
            // Enables or disables OK now that the controls match the mediator.
            this.helper.checkDialogOk();         
        }

        /// <summary>
        /// Moving on a plane disables the distance, snap check and increment edit; any other move
        /// enables all three.
        /// </summary>
        private void setMoveControls()
        {
            if ( mediator.isMovingOnPlane())
            {
                this.axisOffset.setEnabled( false );
                this.snapIncrementCheck.setEnabled( false );
                this.incrementEdit.setEnabled( false );
            }
            else
            {                
                this.axisOffset.setEnabled( true );
                this.snapIncrementCheck.setEnabled( true );                
                this.incrementEdit.setEnabled( true );
            }                       
        }

        /// <summary>
        /// Fills the face list with one summary row. For example, three faces give "  3 " followed
        /// by the plural text, and one face gives "  1 " followed by the singular text. A null or
        /// empty sequence leaves a single blank row, so index 0 exists in either case.
        /// </summary>
        private void setMoveFaceList( Sequence entitySequence )
        {
            this.selectFacesList.beginUpdate();
            this.selectFacesList.removeAll();
            
            this.selectFacesList.addItem( "" );
            
            if ( entitySequence != null && !entitySequence.isEmpty() )
            {
                // Clears the blank placeholder so that only the count row remains.
                this.selectFacesList.removeAll();
                if ( entitySequence.size() > 1  )
                {
                    this.selectFacesList.addItem( "  " + entitySequence.size() + " " + LString.getLocalizedString( "PUSH_PULL_FACES_SELECTED" ));
                }
                else
                {
                    this.selectFacesList.addItem( "  " + entitySequence.size() + " " + LString.getLocalizedString( "PUSH_PULL_FACE_SELECTED" ) );
                }
            }
          
             // Highlights the row only while face selection is the active interest area, showing
             // the user where picks will go.
             if ( mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_FACES )
             {
                 this.selectFacesList.setSelectedIndex( 0 );
             }
            // Closes the beginUpdate at the top; the list is drawn once after all changes.
            this.selectFacesList.endUpdate();            
        }

        private void setShadedPreviewCheck( bool check)
        {
        }
        
        private void setPocketRecognitionCheck( bool check )
        {            
            this.pocketRecognitionCheck.setChecked( check );
        }


        /// <summary>
        /// Shows one row naming the kind of the mediator's reference entity: edge, face, axis or
        /// plane. Any other value, null included, gives a row holding a single space.
        /// </summary>
        private void setReferenceEntity()
        {
            this.referenceEntityList.beginUpdate();
            this.referenceEntityList.removeAll();
            MatingInstance mi = mediator.getReferenceInstance();
            if ( mi  is EdgeInstance )
            {
                this.referenceEntityList.addItem( "  " + LString.getLocalizedString( "PUSH_PULL_EDGE_SELECTED" ) ); 
            }
            else if (
                mi is FaceInstance)
            {
                this.referenceEntityList.addItem( "  " + LString.getLocalizedString( "PUSH_PULL_FACE_SELECTED" ) );
            }
            else if (
                mi is AxisInstance
                )
            {
                this.referenceEntityList.addItem( "  " + LString.getLocalizedString( "PUSH_PULL_AXIS_SELECTED" ) );
            }
            else if (mi is PlaneInstance)
            {
                this.referenceEntityList.addItem( "  " + LString.getLocalizedString( "PUSH_PULL_PLANE_SELECTED" ) );
            }
            else
            {
                this.referenceEntityList.addItem( " " );
            }
            // As with the face list, the row is highlighted only when reference selection is the
            // current interest area.
            if ( mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_REFERENCE )
            {
                this.referenceEntityList.setSelectedIndex( 0 );
            }

            this.referenceEntityList.endUpdate();
        }        


        /// <summary>
        /// Shows or hides the distance controls and the reference list together, so they cannot be
        /// half visible.
        /// </summary>
        private void setAxisAndOffsetControls( bool flag )
        {
            this.axisOffsetLabel.setVisible( flag );
            this.axisOffset.setVisible( flag );
            this.depthDecorator.setVisible( flag );
            this.referenceEntityList.setVisible( flag );
        }

        private void setIncrementControls( bool flag )
        {
            this.incrementLabel.setVisible( flag );
            this.incrementEdit.setVisible( flag );
        }
        
        private void setIncrement()
        {
            // The field is already typed as MoveFaceMediator, so this test fails only when it is
            // null, and then the edit is left unchanged.
            if ( this.mediator is MoveFaceMediator )
            {
                double depthIncrement = ( (MoveFaceMediator)this.mediator ).getDepthIncrement();
                this.incrementEdit.setValue( depthIncrement );
            }
        }

        private void setOperationNameEdit( String name )
        {
            // Skipped while the name edit is itself pushing text into the mediator.
            if ( !this.insideChange )
            {
                this.operationNameEdit.setText( name );
            }
        }

        #region Events
        /// <summary>
        /// Responds to the Form Load event.
        /// </summary>
        public override void onCreateHandle( Event e )
        {
            base.onCreateHandle( e );
            // Checks the OK state once the window handle exists, after the base handler has
            // finished.
            this.helper.checkDialogOk();
        }

        /// <summary>
        /// Responds to the selection list GotFocus event.
        /// Stores the current interest area for this panel page.
        /// </summary>
        /// <param name="child">The control that received the focus.</param>
        public override void childGotFocus( Control child )
        {
            // Starts from the current interest area, so a child that matches none of the lists
            // below keeps it unchanged.
            InterestArea ia = mediator.getCurrentInterestArea();
            if ( child == selectFacesList )
            {
                ia = MoveFaceMediator.SELECT_MOVE_FACES;
            }
            if ( child == planarEntityList )
            {
                ia = MoveFaceMediator.SELECT_PLANAR_GEOM;
            }
            if ( child == fromPointList )
            {
                ia = MoveFaceMediator.SELECT_PLANAR_FROM_POINT;
            }
            if ( child == toPointList )
            {
                ia = MoveFaceMediator.SELECT_PLANAR_TO_POINT;
            }
            if ( child == referenceEntityList )
            {
                ia = MoveFaceMediator.SELECT_MOVE_REFERENCE;
            }
            // Whichever list took focus decides where the next geometry picks go. For example,
            // focusing referenceEntityList sets SELECT_MOVE_REFERENCE.
            mediator.setCurrentInterestArea( ia );
        }


        /// <summary>
        /// Responds to the Form Leave event.
        /// If the selection lists were clicked in ( i.e. focus ) resets their
        /// interest area based on the GotFocus processing if their controls.        
        /// </summary>
        /// <param name="e">Arguments associated with the event.</param>       
        public override void onLeave( Event e )
        {
            base.onLeave( e );
            // The page itself matches none of the lists, so this only re-sends the current
            // interest area to the mediator.
            childGotFocus( this );
        }

        #endregion events

        #region components
        private void initMediator()
        {
            // The mediator comes from the context, so its state is shared with whatever else uses
            // that context.
            this.mediator = owner.getContext().getMoveFaceMediator();
            // Face selection is the starting interest area, which matches the list that
            // processRefresh focuses.
            this.mediator.setCurrentInterestArea( MoveFaceMediator.SELECT_MOVE_FACES );
            this.mediator.setMoveType( 3 );
            // These defaults start the page with pocket recognition, shaded preview and overlay
            // control on; populate then copies the recognition flag into its check box.
            mediator.setIsPocketRecognition( true );
            mediator.setIsShadedPreview( true );
            mediator.setIsOverlayControl( true );
            // Wraps axisOffset so that values typed there go to the mediator's offset through
            // DepthDecorator.setParameterValue.
            this.depthDecorator = new DepthDecorator ( this, this.owner, this.axisOffset );
            this.depthDecorator.setControlID( "depthDecorator" );
            // The page is passed as both the owning page and the page control.
            this.helper = new PocketPageHelper ( this, this, this.mediator );            
        }

        private void initResources()
        {
            string moveFaceName = this.mediator.getName();
            // An operation with no name, null or empty, gets an indexed name built from the
            // localized base word; an existing name is kept.
            if ( moveFaceName == null || moveFaceName == "" )
            {
                mediator.setName( this.mediator.getIndexedName( LString.getLocalizedString( "LopMoveFace" ) ) );
            }
        }

        private void onTextChangeForIncrement( object sender, Event e )
        {
            // This test fails only when the mediator is null, and then the typed increment is
            // dropped.
            if ( this.mediator is MoveFaceMediator )
            {
                ((MoveFaceMediator)this.mediator).setDepthIncrement( this.incrementEdit.getDoubleValue() );
            }
        }

        private void onTextChangeForName( object sender, Event e )
        {
            // Holds the mediator's lock across the flag set, the write and the flag reset, so
            // insideChange is true only while setName runs.
            lock ( this.mediator )
            {
                this.insideChange = true;
                this.mediator.setName( this.operationNameEdit.getText() );
                this.insideChange = false;
            }
        }


        private void onClearAllItems( object sender, Event e )
        {
            // Clears every face selection held by the mediator; the list is rebuilt on the next
            // populate.
            mediator.removeAll();
        }

        private void onRemoveItems( object sender, Event e )
        {
            // Replaces the mediator's selection with the sources behind the rows that are not
            // selected, so the selected rows drop out.
            this.mediator.selectAll( AdapterSelector.getAllSources( this.selectFacesList.getUnselectedItems() ) );
        }


        private void onShadedPreview( object sender, Event e )
        {
            // The sender is taken to be a check box; any other sender would make this cast throw.
            bool check = ((FlatCheckBox)sender).getChecked();
            this.mediator.setIsShadedPreview( check );
            // Auto-commit follows the shaded preview setting, as in
            // PocketPageHelper.processAutoApply.
            mediator.setIsAutoCommit( check );

        }

        private void onSnapIncrement( object sender, Event e )
        {
            bool check = ((FlatCheckBox)sender).getChecked();
            // One check turns snapping on together with incremental snapping, and always turns
            // geometry snapping off.
            this.mediator.setIsEnableSnap( check );
            this.mediator.setIsSnapIncrement( check );
            mediator.setIsSnapGeometry( false );
            // Repopulates so that the increment edit's enabled state follows the new snap flags.
            this.populate();
        }

        private void onPocketRecognition( object sender, Event e )
        {
            bool check = ((FlatCheckBox)sender).getChecked();
            this.mediator.setIsPocketRecognition( check );
        }



        /// <summary>
        /// Initializes the user interface for for the form.
        /// </summary>
        private void initForm()
        {
            // Sets the two-row overlay size. Each row is a group box 38 high, the first placed at
            // y -6 and the second at y 30.
            this.setSize( new com.ms.wfc.ui.Point( 480, 70 ) );
            this.setText( LString.getLocalizedString( "PUSH_PULL_POCKET" ) );
            base.setIcon( LImageList.getLocalizedImageList( "OVERLAY_ICONS" ).getIcon( LInteger.getLocalizedInteger( "COMMAND_PUSH_PULL_POCKET_ICON_24" ) ) );


            // selectFacesGroupBox
            // 
            this.selectFacesGroupBox.setControlID( "selectFacesGroupBox" );
            this.selectFacesGroupBox.setLocation( new com.ms.wfc.ui.Point( 0, -6 ) );
            this.selectFacesGroupBox.setSize( new com.ms.wfc.ui.Point( 310, 38 ) );
            this.selectFacesGroupBox.setTabIndex( 14 );
            this.selectFacesGroupBox.setTabStop( false );
            // 
            // selectFacesLabel
            // 
            this.selectFacesLabel.setControlID( "selectFacesLabel" );
            this.selectFacesLabel.setLocation( new com.ms.wfc.ui.Point( 5, 14 ) );
            this.selectFacesLabel.setSize( new com.ms.wfc.ui.Point( 65, 20 ) );
            this.selectFacesLabel.setTabIndex( 0 );
            this.selectFacesLabel.setTabStop( false );
            this.selectFacesLabel.setText( LString.getLocalizedString( "PUSH_PULL_SELECTION" ) );
            this.selectFacesLabel.setTextAlign( 17 );
            // 
            // selectFacesList
            // 
            this.selectFacesList.setControlID( "selectFacesList" );
            this.selectFacesList.setLocation( new com.ms.wfc.ui.Point( 70, 13 ) );
            this.selectFacesList.setSize( new com.ms.wfc.ui.Point( 90, 24 ) );
            this.selectFacesList.setTabIndex( 1 );
            this.selectFacesList.setText( "" );
            // Several rows can be selected at once, which the remove handlers depend on.
            this.selectFacesList.setSelectionMode( SelectionMode.MULTIEXTENDED );
            this.selectFacesList.setUseTabStops( true );
            // Both the clear-all and the remove events go to onClearAllItems, so either one clears
            // the whole face selection.
            this.selectFacesList.addOnClearAllItems( new EventHandler( this.onClearAllItems ) );
            this.selectFacesList.addOnRemoveItems( new EventHandler( this.onClearAllItems ) );

            // 
            // pocketRecognitionCheck
            // 
            this.pocketRecognitionCheck.setControlID( "pocketRecognitionCheck" );
            this.pocketRecognitionCheck.setLocation( new com.ms.wfc.ui.Point( 180, 12 ) );
            this.pocketRecognitionCheck.setSize( new com.ms.wfc.ui.Point( 120, 20 ) );
            this.pocketRecognitionCheck.setTabIndex( 5 );
            this.pocketRecognitionCheck.setText( LString.getLocalizedString( "PUSH_PULL_INFER_POCKETS" ) );
            // Starts unchecked; populate later sets the box from the mediator's pocket recognition
            // flag.
            this.pocketRecognitionCheck.setChecked( false );
            this.pocketRecognitionCheck.setThreeState( false );
            this.pocketRecognitionCheck.setCheckState( CheckState.UNCHECKED );
            this.pocketRecognitionCheck.addOnClick( new EventHandler( this.onPocketRecognition ) );

            // 
            // directionGroupBox
            // 
            this.directionGroupBox.setControlID( "directionGroupBox" );
            this.directionGroupBox.setLocation( new com.ms.wfc.ui.Point( 330, -6 ) );
            this.directionGroupBox.setSize( new com.ms.wfc.ui.Point( 150, 38 ) );
            this.directionGroupBox.setTabIndex( 15 );
            this.directionGroupBox.setTabStop( false );
            // 
            // referenceEntityLabel
            // 
            this.referenceEntityLabel.setControlID( "referenceEntityLabel" );
            this.referenceEntityLabel.setLocation( new com.ms.wfc.ui.Point( 5, 14 ) );
            this.referenceEntityLabel.setSize( new com.ms.wfc.ui.Point( 65, 20 ) );
            this.referenceEntityLabel.setTabIndex( 6 );
            this.referenceEntityLabel.setTabStop( false );
            this.referenceEntityLabel.setText( LString.getLocalizedString( "PUSH_PULL_DIRECTION" ) );
            this.referenceEntityLabel.setTextAlign( 17 );
            // 
            // referenceEntityList
            // 
            this.referenceEntityList.setControlID( "referenceEntityList" );
            this.referenceEntityList.setLocation( new com.ms.wfc.ui.Point( 70, 13 ) );
            this.referenceEntityList.setSize( new com.ms.wfc.ui.Point( 70, 24 ) );
            this.referenceEntityList.setTabIndex( 7 );
            this.referenceEntityList.setText( "" );
            this.referenceEntityList.setUseTabStops( true );

            // 
            // distanceGroupBox
            // 
            this.distanceGroupBox.setControlID( "distanceGroupBox" );
            this.distanceGroupBox.setLocation( new com.ms.wfc.ui.Point( 0, 30 ) );
            this.distanceGroupBox.setSize( new com.ms.wfc.ui.Point( 240, 38 ) );
            this.distanceGroupBox.setTabIndex( 16 );
            this.distanceGroupBox.setTabStop( false );
            // 
            // axisOffsetLabel
            // 
            this.axisOffsetLabel.setControlID( "axisOffsetLabel" );
            this.axisOffsetLabel.setLocation( new com.ms.wfc.ui.Point( 5, 14 ) );
            this.axisOffsetLabel.setSize( new com.ms.wfc.ui.Point( 100, 20 ) );
            this.axisOffsetLabel.setTabIndex( 2 );
            this.axisOffsetLabel.setText( LString.getLocalizedString( "PUSH_PULL_DISTANCE" ) );
            this.axisOffsetLabel.setTextAlign( 17 );
            // 
            // axisOffset
            // 
            this.axisOffset.setControlID( "axisOffset" );
            this.axisOffset.setLocation( new com.ms.wfc.ui.Point( 107, 12 ) );
            this.axisOffset.setSize( new com.ms.wfc.ui.Point( 120, 20 ) );
            this.axisOffset.setTabIndex( 3 );
            this.axisOffset.setText( "" );

            // 
            // snapGroupBox
            // 
            this.snapGroupBox.setControlID( "snapGroupBox" );
            this.snapGroupBox.setLocation( new com.ms.wfc.ui.Point( 260, 30 ) );
            this.snapGroupBox.setSize( new com.ms.wfc.ui.Point( 220, 38 ) );
            this.snapGroupBox.setTabIndex( 17 );
            this.snapGroupBox.setTabStop( false );
            // 
            // snapIncrementCheck
            // 
            this.snapIncrementCheck.setControlID( "snapIncrementCheck" );
            this.snapIncrementCheck.setLocation( new com.ms.wfc.ui.Point( 5, 12 ) );
            this.snapIncrementCheck.setSize( new com.ms.wfc.ui.Point( 105, 20 ) );
            this.snapIncrementCheck.setTabIndex( 8 );
            this.snapIncrementCheck.setText( LString.getLocalizedString( "PUSH_PULL_SNAP_EVERY" ) );
            this.snapIncrementCheck.setChecked( false );
            this.snapIncrementCheck.setThreeState( false );
            this.snapIncrementCheck.setCheckState( CheckState.UNCHECKED );
            // Clicking runs onSnapIncrement, which changes the snap flags and then repopulates the
            // page.
            this.snapIncrementCheck.addOnClick( new EventHandler( this.onSnapIncrement ) );
            // 
            // increment
            // 
            this.incrementEdit.setControlID( "increment" );
            this.incrementEdit.setLocation( new com.ms.wfc.ui.Point( 110, 12 ) );
            this.incrementEdit.setSize( new com.ms.wfc.ui.Point( 100, 20 ) );
            this.incrementEdit.setTabIndex( 9 );
            // Only plain numbers are accepted, because the value is read with getDoubleValue in
            // onTextChangeForIncrement.
            this.incrementEdit.setAcceptEquations( false );
            this.incrementEdit.addOnValueChanged( new EventHandler( this.onTextChangeForIncrement ) );
            // Group boxes are added to the page and each control to its group box, so control
            // locations are relative to their group box.
            this.setNewControls( new Control[] {
                this.selectFacesGroupBox, 
                this.directionGroupBox, 
                this.distanceGroupBox, 
                this.snapGroupBox
            } );
            this.selectFacesGroupBox.setNewControls( new Control[]
			{
				this.selectFacesLabel, 
				this.selectFacesList, 
				this.pocketRecognitionCheck
			} );
            this.directionGroupBox.setNewControls( new Control[]
			{
				this.referenceEntityLabel,
				this.referenceEntityList
			} );
            this.distanceGroupBox.setNewControls( new Control[]
			{			
				this.axisOffsetLabel,
				this.axisOffset
			} );
            this.snapGroupBox.setNewControls( new Control[]
			{
				this.snapIncrementCheck,
				this.incrementEdit
			} );

        }

        #endregion


       #region Inner Classes
        /// <summary>
        /// Links the distance edit to the mediator's offset parameter. It reads the offset in every
        /// state, but writes a value only while the mediator is active; otherwise the value is
        /// discarded.
        /// </summary>
        public class DepthDecorator : EquationDecorator
        {
            MovePocketPage smp;
            public override  IParameter getParameter()
            {                
                // Both branches of the condition return the same offset parameter.
                return smp.mediator.isActive()? smp.mediator.getOffset() : smp.mediator.getOffset();
            }



            public override void setParameterValue( object value )
            {
                if (smp.mediator.isActive() )
                {                                        
                    smp.mediator.setOffset( value );
                }
            }



            public DepthDecorator( MovePocketPage MovePocketPage, IEngineeringWorkspaceEditor editor, MeasurementEdit edit )
                : base( editor, edit )
            {
                this.smp = MovePocketPage;
            }
        
        }

        /// <summary>
        /// Links the overlay's dialog actions to the page's mediator. Updates either refresh the
        /// page or close it. Apply commits the preview, cancel first applies and then resets the
        /// preview, and the auto-apply toggle drives both the shaded preview and auto-commit.
        /// </summary>
        public class PocketPageHelper : PageHelper
        {
            MovePocketPage mpp;
            public override void  updatePageHelper( Object argument )
            {
                // Rebinds the page to the helper's mediator when they differ, so later page code
                // uses the current one.
                if ( mpp.mediator != this.getMediator() )
                {
                    mpp.mediator = (MoveFaceMediator)this.getMediator();
                }
                // An inactive mediator closes the overlay; an active one repopulates the controls
                // and rechecks Apply.
                if ( !mpp.mediator.isActive() )
                {
                    this.processCancelNotStay();
                }
                else
                {
                    mpp.populate();
                    mpp.helper.checkDialogApply();
                }
            }

            public override bool canEnableApply( StandardOverlay dialog )
            {
                // Apply is allowed when no mediator is set, or when the mediator reports that it
                // can commit.
                return this.getMediator() == null || this.getMediator().canCommit() ;
            }

            public  override bool processApply( StandardOverlay dialog )
            {
                // The previous cursor is saved so that the finally block restores it even when
                // applying the preview throws.
                Cursor c = dialog.getCursor();
                try
                {
                    dialog.setCursor( Cursor.WAIT );
                    mpp.mediator.applyPreviewOperation();
                }                
                finally
                {
                    dialog.setCursor( c );
                }
                // Reports success whenever applyPreviewOperation returns without throwing.
                return true;
            }

            public override void processCancelStay( StandardOverlay dialog )
            {
                // Discards the preview and keeps the overlay open.
                mpp.mediator.resetPreviewOperation();
            }

            public override void preProcessCancel( StandardOverlay dialog )
            {
                // Cancel first runs the same apply step, so a pending preview is committed before
                // the cancel goes ahead.
                this.processApply( dialog );
            }

            public override void  processRefresh( StandardOverlay overlay )
            {
                // Focus passes through the distance edit and ends on the face list, which is the
                // last active control.
                this.mpp.setActiveControl( this.mpp.axisOffset );
                this.mpp.setActiveControl( this.mpp.selectFacesList );
            }
            
            
            public override void processAutoApply( bool isChecked )
            {                
                // Matches onShadedPreview: one flag sets both shaded preview and auto-commit.
                this.mpp.mediator.setIsShadedPreview( isChecked );
                mpp.mediator.setIsAutoCommit( isChecked );
            }


            public PocketPageHelper( MovePocketPage MovePocketPage, UserControl pageControl, Mediator pageMediator )
                : base( pageControl, pageMediator )
            {
                this.mpp = MovePocketPage;
            }

        
        }

        #endregion Inner Classes								

        #endregion MovePocketPage

        #endregion Methods	

    }

}
