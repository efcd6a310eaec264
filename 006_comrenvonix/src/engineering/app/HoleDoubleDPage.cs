/*
 * Builds the property page for a double-D standard hole: a picture and three labelled fields for
 * length, width and angle, each tied to a shared SketchPatternMediator through a nested
 * EquationDecorator. The constructor is private, so the static show method is the only way in; it
 * takes the mediator from the block context and hands the finished page to HoleStandardPage.show.
 * The constructor runs in a fixed order: create controls, select the shape, store owner and
 * listener, lay out controls, build decorators, then load the image and captions. Values are read
 * from the mediator through each decorator's getParameter and written back through
 * setParameterValue, and on dispose the decorators are detached from their edits.
 */
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.design.app;
using com.renvonix.messaging;
using com.renvonix.parametrics;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.app;
using com.ms.wfc.core;


namespace com.renvonix.engineering.app
{
    public class HoleDoubleDPage : HoleStandardPage
    {
        

   		//Private Members
        private StandardBrowser owner = null;
        /// <summary>
        /// One decorator per edit field; each stays null until initMediator assigns it, so
        /// onDispose and updateDialog rely on the constructor having finished.
        /// </summary>
        private EquationDecorator lengthDecorator = null;
        private EquationDecorator widthDecorator = null;
        private EquationDecorator angleDecorator = null;
        private FlatPictureBox pictureBox;
        private FlatLabel lengthLabel;
        private DistanceEdit lengthEdit;
        private FlatLabel widthLabel;
        private DistanceEdit widthEdit;
        private FlatLabel angleLabel;
        private AngleEdit angleEdit;

        //Construction
        private HoleDoubleDPage (StandardBrowser owner, BlockListener listener,SketchPatternMediator sketchPatternMediator)
            :base(owner,listener, sketchPatternMediator)
        {
            // All controls are created first because initForm, initMediator and initResources
            // below all dereference them.
            pictureBox = new FlatPictureBox() ;
            lengthLabel = new FlatLabel();
            lengthEdit = new DistanceEdit();
            widthLabel = new FlatLabel();
            widthEdit = new DistanceEdit();
            angleLabel = new FlatLabel();
            angleEdit = new AngleEdit();
            ShowBaseHoleForD();
            // Selects DoubleDShape on the mediator as a java.lang.Class handle; initMediator sets
            // the same shape again later.
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(DoubleDShape)));
          
            setLocalizationMode(2);
            this.owner = owner;
            this.listener = listener;
            this.sketchPatternMediator = sketchPatternMediator;
            // Every edit shares the listener's context, so listener must be non-null here; this
            // happens before initForm and before the decorators bind to the edits.
            lengthEdit.setContext(listener.getContext());
            widthEdit.setContext(listener.getContext());
            angleEdit.setContext(listener.getContext());
            // initForm must run before initMediator and initResources: the decorators are bound to
            // these edit controls, and initResources then pairs the edits with their caption
            // labels.
            initForm();
           initMediator(sketchPatternMediator);
			initResources();
            setHelpID("HoleStandard_DoubleD");
			setLayout(0) ;
	    }


        //Event Handlers

        public override void onDispose(Event @event)
        {
            // Base disposal runs first, then each decorator's buddy is cleared so it no longer
            // points at its edit control.
            base.onDispose(@event);
            lengthDecorator.setBuddy(null);
            widthDecorator.setBuddy(null);
            angleDecorator.setBuddy(null);
        }

        /// <summary>
        /// context and isEditing are passed to HoleStandardPage.show unchanged, and the page's
        /// mediator is taken from context.
        /// </summary>
        public static void show(StandardBrowser owner,BlockListener listener, BlockDefinitionContext context, bool isEditing)
        {
            HoleDoubleDPage page= new HoleDoubleDPage(owner,listener, context.getSketchPatternMediator());
            HoleStandardPage.show(page,owner, listener,context,isEditing) ;
      }

        
        //Methods
        private void initMediator(SketchPatternMediator sketchPatternMediator)
        {
            this.sketchPatternMediator=sketchPatternMediator;
            // Sets the shape again so the mediator holds DoubleDShape whenever this method runs,
            // before any decorator is built on it.
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(DoubleDShape)));
            // owner is cast through object to DesignEditor, so at runtime it must be a
            // DesignEditor or this throws InvalidCastException; a null owner passes through as
            // null.
            lengthDecorator=
                new HoleDoubleDPage.LengthEquationDecorator(this, (DesignEditor)(object)this.owner, this.lengthEdit, sketchPatternMediator);
            lengthDecorator.setControlID("holeDoubleD_lengthDecorator");
            widthDecorator=
                new HoleDoubleDPage.WidthEquationDecorator(this, (DesignEditor)(object)this.owner, this.widthEdit, sketchPatternMediator);
            widthDecorator.setControlID("holeDoubleD_widthDecorator");
            angleDecorator=
                new HoleDoubleDPage.AngleEquationDecorator(this, (DesignEditor)(object)this.owner, this.angleEdit, sketchPatternMediator);
            angleDecorator.setControlID("holeDoubleD_angleDecorator");
            // Runs only after all three decorators have been assigned.
            updateStandardHoleDialog();
        }

        /// <summary>
        /// Asks each decorator in turn to reset its value; called before initMediator had assigned
        /// them, it would throw NullReferenceException.
        /// </summary>
        public override void updateDialog()
        {
            lengthDecorator.resetValue();
            widthDecorator.resetValue();
            angleDecorator.resetValue();
        }
			
        private void initResources()
        {
            // The image is stretched into the 120 by 120 box set up in initForm.
            pictureBox.setImage(getTransparentBitmap("HOLE_DOUBLED_BMP"));
            // Each edit is paired with the label in its own row.
            lengthEdit.setCaptionLabel(this.lengthLabel);
            widthEdit.setCaptionLabel(this.widthLabel);
            angleEdit.setCaptionLabel(this.angleLabel);
        }

        private void initForm()
        {
                setText(LString.getLocalizedString("HoleStandard_DoubleD"));
                // The picture covers (8,10) to (128,130); labels start at x 150 and edits at x
                // 270, in rows 40 pixels apart at y 20, 60 and 100, so the last edit ends at y 120
                // and the last label at 130, inside the picture's height.
                pictureBox.setLocation( new Point(8, 10 ) );
                pictureBox.setSize(  new Point(120, 120 ) );
                pictureBox.setBorderStyle(BorderStyle.NONE);
                // Tab indexes run 1 to 7 in visual order, but the picture and the labels have tab
                // stops turned off, so keyboard focus moves only among the edits at indexes 3, 5
                // and 7.
                pictureBox.setTabIndex(1);
                pictureBox.setTabStop( false );
                pictureBox.setText( "" );
                pictureBox.setSizeMode(PictureBoxSizeMode.STRETCHIMAGE);
                lengthLabel.setControlID("holeDoubleD_LengthLabel");
                lengthLabel.setLocation( new Point(150, 20 ) );
                lengthLabel.setSize( new Point(100, 30 ) );
                lengthLabel.setTabIndex(2);
                lengthLabel.setTabStop( false );
                lengthLabel.setText( LString.getLocalizedString("DLG_HoleStandard_XL") );
                lengthLabel.setVisible(true);
                lengthLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
                lengthEdit.setControlID("holeDoubleD_LengthEdit");
                lengthEdit.setBackColor( Color.CONTROL );
                lengthEdit.setCursor( Cursor.DEFAULT );
                lengthEdit.setLocation( new Point(270, 20 ) );
                lengthEdit.setSize( new Point(80, 20 ) );
                lengthEdit.setTabIndex(3);
                lengthEdit.setText( "" );
                lengthEdit.setSpinnerWidth(16);
                lengthEdit.setVisible(true);
   		        // Each edit starts with empty text and a value of zero.
   		        lengthEdit.setValue(0.0000);
                widthLabel.setControlID("holeDoubleD_WidthLabel");
                widthLabel.setLocation( new Point(150, 60 ) );
                widthLabel.setSize( new Point(100, 30 ) );
                widthLabel.setTabIndex(4);
                widthLabel.setTabStop( false );
                widthLabel.setText( LString.getLocalizedString("DLG_HoleStandard_YL") );
                widthLabel.setVisible(true);
                widthLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
                widthEdit.setControlID("holeDoubleD_WidthEdit");
                widthEdit.setBackColor( Color.CONTROL );
                widthEdit.setCursor( Cursor.DEFAULT );
                widthEdit.setLocation( new Point(270, 60 ) );
                widthEdit.setSize( new Point(80, 20 ) );
                widthEdit.setTabIndex(5);
                widthEdit.setText( "" );
                widthEdit.setSpinnerWidth(16);
                widthEdit.setVisible(true);
   		        widthEdit.setValue(0.0000);
                angleLabel.setControlID("holeDoubleD_AngleLabel");
                angleLabel.setLocation( new Point(150, 100 ) );
                angleLabel.setSize( new Point(100, 30 ) );
                angleLabel.setTabIndex(6);
                angleLabel.setTabStop( false );
                angleLabel.setText( LString.getLocalizedString("DLG_HoleStandard_A") );
                angleLabel.setVisible(true);
                angleLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
                angleEdit.setControlID("holeDoubleD_AngleEdit");
                angleEdit.setBackColor( Color.CONTROL );
                angleEdit.setCursor( Cursor.DEFAULT );
                angleEdit.setLocation( new Point(270, 100 ) );
                angleEdit.setSize( new Point(80, 20 ) );
                angleEdit.setTabIndex(7);
                angleEdit.setText( "" );
                angleEdit.setSpinnerWidth(16);
                angleEdit.setVisible(true);
   		        angleEdit.setValue(0.0000);
                // Registers the seven controls with the page in the same order as their tab
                // indexes.
                this.setNewControls(new Control[] { 
				    pictureBox, 
				    lengthLabel, 
				    lengthEdit, 
				    widthLabel, 
				    widthEdit, 
				    angleLabel, 
				    angleEdit
			    });
			}

    	    /// <summary>
    	    /// Binds the length edit to the mediator's length parameter: getParameter reads it and
    	    /// setParameterValue writes straight back through setLength.
    	    /// </summary>
    	    public class LengthEquationDecorator: EquationDecorator
		    {		
			    /*synthetic*/ private HoleDoubleDPage page;
			
			    /// <summary>
			    /// Set once in the constructor to the page's own mediator, so all three decorators
			    /// read and write one shared mediator.
			    /// </summary>
			    public /*final*/
         readonly SketchPatternMediator mediator;
			    public override IParameter getParameter()
			    {
				    return mediator.getLength();
			    }
			
			    public override void setParameterValue(object value)
			    {
				    mediator.setLength(value);
			    }
			
			    /// <summary>
			    /// editor and edit go to the EquationDecorator base; page and mediator are kept
			    /// here.
			    /// </summary>
			    public LengthEquationDecorator(HoleDoubleDPage page, 
				    IEngineeringWorkspaceEditor editor,  
				    MeasurementEdit edit, 
				    SketchPatternMediator mediator)
				    :base( editor, edit)
			    {
				    this.page = page;
				    this.mediator = mediator;
			    }
			}

		    /// <summary>
		    /// Same pattern as the length decorator, routed to the mediator's width through
		    /// getWidth and setWidth.
		    /// </summary>
		    public class WidthEquationDecorator: EquationDecorator
		    {		
			    /*synthetic*/ private HoleDoubleDPage page;
			
			    public /*final*/
         readonly SketchPatternMediator mediator;
			    public override IParameter getParameter()
			    {
				    return mediator.getWidth();
			    }
			
			    public override void setParameterValue(object  value)
			    {
				    mediator.setWidth(value);
			    }
			
			    public WidthEquationDecorator(HoleDoubleDPage page, 
				    IEngineeringWorkspaceEditor editor, 
				    MeasurementEdit edit, 
				    SketchPatternMediator mediator)
				    :base(editor, edit)
			    {
				    	this.page = page;
				    this.mediator = mediator;
			    }
			}

		    /// <summary>
		    /// Routes the angle edit to the mediator's shape angle through getShapeAngle and
		    /// setShapeAngle.
		    /// </summary>
		    public class AngleEquationDecorator: EquationDecorator
		    {		
			    /*synthetic*/ private HoleDoubleDPage page;
			
			    public /*final*/
         readonly SketchPatternMediator mediator;
			    public override IParameter getParameter()
			    {
				    return mediator.getShapeAngle();
			    }
			
			    public override void setParameterValue(object value)
			    {
				    mediator.setShapeAngle(value);
			    }
			
			    public AngleEquationDecorator(HoleDoubleDPage page, 
				    IEngineeringWorkspaceEditor editor, 
				    MeasurementEdit edit, 
				    SketchPatternMediator mediator)
				    :base(editor, edit)
			    {
				    this.page = page;
				    this.mediator = mediator;
			    }
			}
        
    }
}
