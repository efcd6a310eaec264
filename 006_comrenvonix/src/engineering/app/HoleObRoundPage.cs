/*
 * Builds the property page for an obround standard hole, with a picture and three labelled fields
 * for length, width and angle whose values live in a SketchPatternMediator. Each field is wrapped
 * by a nested EquationDecorator that reads its parameter from the mediator and writes changes back
 * to it. Only the static show method can create the page, since the constructor is private; it
 * pulls the mediator from the block context and passes the page on to HoleStandardPage.show.
 * Construction order matters: controls are created, ObRoundShape is selected, contexts are set,
 * the form is laid out, decorators are bound, then resources load.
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
    public class HoleObRoundPage : HoleStandardPage
    {
    	

     	//Private Members
        private StandardBrowser owner = null;
        /// <summary>
        /// These three are null until initMediator runs, and onDispose and updateDialog dereference
        /// them without checks.
        /// </summary>
        private EquationDecorator lengthDecorator = null;
        private EquationDecorator widthDecorator = null;
        private EquationDecorator angleDecorator = null;
        private FlatPictureBox pictureBox;
        private FlatLabel lengthLabel;
        private DistanceEdit lengthEdit;
        private FlatLabel widthLabel;
        private DistanceEdit widthEdit;
        private FlatLabel AngleLabel;
        private AngleEdit angleEdit;

        //Construction
        private HoleObRoundPage (StandardBrowser owner, BlockListener listener,SketchPatternMediator sketchPatternMediator )
            :base(owner,listener, sketchPatternMediator)
		{
            // Controls must exist before initForm, initMediator and initResources run, since each
            // of those dereferences them.
            pictureBox = new FlatPictureBox() ;
            lengthLabel = new FlatLabel();
            lengthEdit = new DistanceEdit();
            widthLabel = new FlatLabel();
            widthEdit = new DistanceEdit();
            AngleLabel = new FlatLabel();
            angleEdit = new AngleEdit();
            // Puts ObRoundShape on the mediator as a java.lang.Class handle; initMediator assigns
            // it again.
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(ObRoundShape)));
            setLocalizationMode(2);
            this.owner = owner;
            this.listener = listener;
            this.sketchPatternMediator = sketchPatternMediator;
            // All three edits take their context from listener, which must therefore be non-null.
            lengthEdit.setContext(listener.getContext());
            widthEdit.setContext(listener.getContext());
            angleEdit.setContext(listener.getContext());
            // Layout comes before decorator binding, and caption pairing comes last, after the
            // labels have their text.
            initForm();
            initMediator(sketchPatternMediator);
            initResources();
            setHelpID("HoleStandard_Obround");
			setLayout(0) ;
		}
		

        //Event Handlers

        public override void onDispose(Event @event)
        {
            // After base disposal, each decorator's buddy is cleared so it stops referring to its
            // edit.
            base.onDispose(@event);
            lengthDecorator.setBuddy(null);
            widthDecorator.setBuddy(null);
            angleDecorator.setBuddy(null);
        }

        /// <summary>
        /// The only way to create this page; the mediator comes from context, and isEditing is
        /// forwarded to the base show.
        /// </summary>
        public static void show(StandardBrowser owner,BlockListener listener, BlockDefinitionContext context, bool isEditing)
        {
            HoleObRoundPage page= new HoleObRoundPage(owner,listener, context.getSketchPatternMediator());
			HoleStandardPage.show( page,owner, listener,context,isEditing) ;
		}

        
        //Methods
        private void initMediator(SketchPatternMediator sketchPatternMediator)
        {
            this.sketchPatternMediator=sketchPatternMediator;
            // Reassigns the shape so the mediator carries ObRoundShape each time this method runs,
            // ahead of building the decorators.
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(ObRoundShape)));
            // The double cast through object means owner must actually be a DesignEditor at
            // runtime, or InvalidCastException is thrown; a null owner stays null.
            lengthDecorator=
                new HoleObRoundPage.LengthEquationDecorator(this, (DesignEditor)(object)this.owner, this.lengthEdit, sketchPatternMediator);
            lengthDecorator.setControlID("holeObRound_lengthDecorator");
            widthDecorator=
                new HoleObRoundPage.WidthEquationDecorator(this, (DesignEditor)(object)this.owner, this.widthEdit, sketchPatternMediator);
            widthDecorator.setControlID("holeObRound_widthDecorator");
            angleDecorator=
                new HoleObRoundPage.AngleEquationDecorator(this, (DesignEditor)(object)this.owner, this.angleEdit, sketchPatternMediator);
            angleDecorator.setControlID("holeObRound_angleDecorator");
			// Called only once all three decorators are assigned.
			updateStandardHoleDialog();
		}

        /// <summary>
        /// Resets each decorator in turn; if run before initMediator, the null fields would throw
        /// NullReferenceException.
        /// </summary>
        public override void updateDialog()
        {
            lengthDecorator.resetValue();
            widthDecorator.resetValue();
            angleDecorator.resetValue();
		}
			
        private void initResources()
        {
            // Stretched to fit the 120 by 120 picture box from initForm.
            pictureBox.setImage(getTransparentBitmap("HOLE_OBROUND_BMP"));
            // Links each edit to the label on the same row.
            lengthEdit.setCaptionLabel(this.lengthLabel);
            widthEdit.setCaptionLabel(this.widthLabel);
            angleEdit.setCaptionLabel(this.AngleLabel);
        }

        private void initForm()
        {
                setText(LString.getLocalizedString("HoleStandard_Obround"));
                // The picture spans (8,10) to (128,130); rows sit at y 20, 60 and 100 with labels
                // at x 150 and edits at x 270, so the lowest edit ends at y 120, within the
                // picture's height.
                pictureBox.setLocation( new Point(8, 10 ) );
                pictureBox.setSize(  new Point(120, 120 ) );
                pictureBox.setBorderStyle(BorderStyle.NONE);
                // The picture and labels are not tab stops, so tabbing visits only the edits, at
                // indexes 3, 5 and 7.
                pictureBox.setTabIndex(1);
                pictureBox.setTabStop( false );
                pictureBox.setText( "" );
                pictureBox.setSizeMode(PictureBoxSizeMode.STRETCHIMAGE);
                lengthLabel.setControlID("holeObRound_LengthLabel");
                lengthLabel.setLocation( new Point(150, 20 ) );
                lengthLabel.setSize( new Point(100, 30 ) );
                lengthLabel.setTabIndex(2);
                lengthLabel.setTabStop( false );
                lengthLabel.setText( LString.getLocalizedString("DLG_HoleStandard_XL") );
                lengthLabel.setVisible(true);
                lengthLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
                lengthEdit.setControlID("holeObRound_LengthEdit");
                lengthEdit.setBackColor( Color.CONTROL );
                lengthEdit.setCursor( Cursor.DEFAULT );
                lengthEdit.setBackColor( Color.CONTROL );
                lengthEdit.setCursor( Cursor.DEFAULT );
                lengthEdit.setLocation( new Point(270, 20 ) );
                lengthEdit.setSize( new Point(80, 20 ) );
                lengthEdit.setTabIndex(3);
                lengthEdit.setText( "" );
                lengthEdit.setSpinnerWidth(16);
                lengthEdit.setVisible(true);
                // Every edit begins with empty text and a value of zero.
                lengthEdit.setValue(0.0000);
                widthLabel.setControlID("holeObRound_WidthLabel");
                widthLabel.setLocation( new Point(150, 60 ) );
                widthLabel.setSize( new Point(100, 30 ) );
                widthLabel.setTabIndex(4);
                widthLabel.setTabStop( false );
                widthLabel.setText( LString.getLocalizedString("DLG_HoleStandard_YL") );
                widthLabel.setVisible(true);
                widthLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
                widthEdit.setControlID("holeObRound_WidthEdit");
                widthEdit.setBackColor( Color.CONTROL );
                widthEdit.setCursor( Cursor.DEFAULT );
                widthEdit.setLocation( new Point(270, 60 ) );
                widthEdit.setSize( new Point(80, 20 ) );
                widthEdit.setTabIndex(5);
                widthEdit.setText( "" );
                widthEdit.setSpinnerWidth(16);
                widthEdit.setVisible(true);
                widthEdit.setValue(0.0000);
                AngleLabel.setControlID("holeObRound_AngleLabel");
                AngleLabel.setLocation( new Point(150, 100 ) );
                AngleLabel.setSize( new Point(100, 30 ) );
                AngleLabel.setTabIndex(6);
                AngleLabel.setTabStop( false );
                AngleLabel.setText( LString.getLocalizedString("DLG_HoleStandard_A") );
                AngleLabel.setVisible(true);
                AngleLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
                angleEdit.setControlID("holeObRound_AngleEdit");
                angleEdit.setBackColor( Color.CONTROL );
                angleEdit.setCursor( Cursor.DEFAULT );
                angleEdit.setLocation( new Point(270, 100 ) );
                angleEdit.setSize( new Point(80, 20 ) );
                angleEdit.setTabIndex(7);
                angleEdit.setText( "" );
                angleEdit.setSpinnerWidth(16);
                angleEdit.setVisible(true);
                angleEdit.setValue(0.0000);
                // Controls are handed to the page in tab-index order.
                this.setNewControls(new Control[] { 
				    pictureBox, 
				    lengthLabel, 
				    lengthEdit, 
				    widthLabel, 
				    widthEdit, 
				    AngleLabel, 
				    angleEdit
			    
			    });
			}

    	    /// <summary>
    	    /// Connects the length edit to the mediator: reads come from getLength and writes go to
    	    /// setLength.
    	    /// </summary>
    	    public class LengthEquationDecorator: EquationDecorator


		    {		
			    /*synthetic*/ private HoleObRoundPage page;

			    /// <summary>
			    /// Assigned only in the constructor; it is the same mediator instance as the
			    /// page's, shared by all three decorators.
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
			    /// editor and edit are handed to the EquationDecorator base; page and mediator are
			    /// stored on this object.
			    /// </summary>
			    public LengthEquationDecorator(HoleObRoundPage page, 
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
		    /// Same shape as the length decorator, but backed by the mediator's getWidth and
		    /// setWidth.
		    /// </summary>
		    public class WidthEquationDecorator: EquationDecorator
		    {		
			    /*synthetic*/ private HoleObRoundPage page;
			
			    public /*final*/
         readonly SketchPatternMediator mediator;
			    public override IParameter getParameter()
			    {
				    return mediator.getWidth();
			    }
			
			    public override void setParameterValue(object value)
			    {
				    mediator.setWidth(value);
			    }
			
			    public WidthEquationDecorator(HoleObRoundPage page, 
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
		    /// Backs the angle edit with the mediator's shape angle through getShapeAngle and
		    /// setShapeAngle.
		    /// </summary>
		    public class AngleEquationDecorator: EquationDecorator
		    {		
			    /*synthetic*/ private HoleObRoundPage page;
			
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
			
			    public AngleEquationDecorator(HoleObRoundPage page, 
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
