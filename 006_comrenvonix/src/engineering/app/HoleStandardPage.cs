/*
 * Lets the user pick how a hole shape is repeated (single, line, arc, circle or grid) and edit
 * that pattern's parameters and base-hole offset, with all state held in a shared
 * SketchPatternMediator. The constructor gives every numeric edit the listener's context, lays out
 * the controls in initForm, builds one EquationDecorator per parameter edit plus a PageHelper in
 * initMediator, and then loads images and syncs the offset buttons. User actions flow into the
 * mediator through the pattern buttons, the offset radio buttons, the angle-vector check and the
 * decorators. State flows back through updateStandardHoleDialog, which the helper calls from
 * updatePageHelper: it refreshes the subclass controls, resets the decorators and re-shows the
 * parameter group that matches the mediator's current pattern. The isEditing flag is shared by the
 * offset and angle-vector paths so that one of them entered during another returns at once.
 */
using System;
using System.ComponentModel;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
		
namespace com.renvonix.engineering.app {
    
    public abstract class HoleStandardPage : com.renvonix.ui.StandardPage {
        /// <summary>
        /// Base-hole offset codes sent to the mediator's setOffset and read back from getOffset.
        /// onOffsetButton_Click and setHoleOffset each map every code to exactly one of the five
        /// radio buttons, so changing a value here changes which corner a button selects.
        /// </summary>
        private const int OFFSET_BOTTOM_RIGHT = 0;
        private const int OFFSET_BOTTOM_LEFT = 1;
        private const int OFFSET_CENTER = 2;
        private const int OFFSET_TOP_RIGHT = 3;
        private const int OFFSET_TOP_LEFT = 4;

        /// <summary>
        /// Taken from the listener in the constructor and given to every distance, angle and
        /// integer edit before initForm sets their values.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.engineering.client.EngineeringContext context;
        /// <summary>
        /// The single pattern state this page edits. The constructor, initMediator, all fifteen
        /// decorators and the helper share this instance, and almost every handler reads or writes
        /// through it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;
        /// <summary>
        /// The constructor reads the engineering context from this listener.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public BlockListener listener;
        /// <summary>
        /// Re-entry flag. onOffsetButton_Click, setHoleOffset and onClickAngleVectorCheck return at
        /// once while it is set, and each one sets it around its own mediator write and then clears
        /// it. setHolePattern also clears it in its finally block.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool isEditing;
        /// <summary>
        /// Hosting browser passed to PageHelper.showPageInDialog. initMediator casts it to
        /// DesignEditor for every decorator, so an owner of any other type makes construction throw
        /// InvalidCastException there.
        /// </summary>
        com.renvonix.ui.StandardBrowser owner;
        //Page Helper
        com.renvonix.ui.PageHelper helper;
        //Decorators
        com.renvonix.engineering.ui.EquationDecorator pitchDecorator;
        /// <summary>
        /// Fifteen decorators in all, one per parameter edit. They are created in initMediator,
        /// reset together in populateStandardHoleDecorators, shown per pattern in displayDecorators
        /// and given a null buddy in onDispose, so adding a new one means touching all four places.
        /// </summary>
        com.renvonix.engineering.ui.EquationDecorator startAngleDecorator;
        com.renvonix.engineering.ui.EquationDecorator numShapesDecorator;
        com.renvonix.engineering.ui.EquationDecorator arcPatternRadiusDecorator;
        com.renvonix.engineering.ui.EquationDecorator arcPatternStartAngleDecorator;
        com.renvonix.engineering.ui.EquationDecorator arcPatternPitchAngleDecorator;
        com.renvonix.engineering.ui.EquationDecorator arcPatternNumShapesDecorator;
        com.renvonix.engineering.ui.EquationDecorator circlePatternRadiusDecorator;
        com.renvonix.engineering.ui.EquationDecorator circlePatternStartAngleDecorator;
        com.renvonix.engineering.ui.EquationDecorator circlePatternNumShapesDecorator;
        com.renvonix.engineering.ui.EquationDecorator pitchXDecorator;
        com.renvonix.engineering.ui.EquationDecorator pitchYDecorator;
        com.renvonix.engineering.ui.EquationDecorator numShapesXDecorator;
        com.renvonix.engineering.ui.EquationDecorator numShapesYDecorator;
        com.renvonix.engineering.ui.EquationDecorator gridPatternStartAngleDecorator;
        /// <summary>
        /// Set once the user has answered Yes to the pattern-change warning, so later pattern
        /// switches on the same page skip the prompt. onDispose clears it again.
        /// </summary>
        private bool patternChangeAlertShown = false;
        //Controls:
        com.renvonix.ui.FlatPictureBox patternTypesPictureBox = new com.renvonix.ui.FlatPictureBox();
        /// <summary>
        /// Layout containers. The page holds this group box, the parameter group box and the
        /// pattern picture box; the group boxes hold the buttons and parameter controls, as wired
        /// at the end of initForm.
        /// </summary>
        com.renvonix.ui.FlatGroupBox patternTypesGroupBox = new com.renvonix.ui.FlatGroupBox();
        com.renvonix.ui.FlatPictureBox offsetTypesPictureBox = new com.renvonix.ui.FlatPictureBox();
        /// <summary>
        /// All six pattern buttons share onPatternButton_Click, which tells them apart by reference
        /// through getClassForPatternButton.
        /// </summary>
        com.renvonix.ui.CheckBoxButton singlePatternButton = new com.renvonix.ui.CheckBoxButton();
        com.renvonix.ui.CheckBoxButton linePatternButton = new com.renvonix.ui.CheckBoxButton();
        com.renvonix.ui.CheckBoxButton arcPatternButton = new com.renvonix.ui.CheckBoxButton();
        com.renvonix.ui.CheckBoxButton circlePatternButton = new com.renvonix.ui.CheckBoxButton();
        com.renvonix.ui.CheckBoxButton gridXPatternButton = new com.renvonix.ui.CheckBoxButton();
        com.renvonix.ui.CheckBoxButton gridYPatternButton = new com.renvonix.ui.CheckBoxButton();
        com.renvonix.ui.FlatGroupBox patternParameterGroupBox = new com.renvonix.ui.FlatGroupBox();
        com.renvonix.ui.FlatLabel offsetTypesLabel = new com.renvonix.ui.FlatLabel();
        /// <summary>
        /// Base-hole radio buttons placed on the corners and center of the offsetTypesPictureBox
        /// image. Every click goes to onOffsetButton_Click.
        /// </summary>
        com.ms.wfc.ui.RadioButton upperLeftOffsetButton = new com.ms.wfc.ui.RadioButton();
        com.ms.wfc.ui.RadioButton upperRightOffsetButton = new com.ms.wfc.ui.RadioButton();
        com.ms.wfc.ui.RadioButton centerOffsetButton = new com.ms.wfc.ui.RadioButton();
        com.ms.wfc.ui.RadioButton lowerLeftOffsetButton = new com.ms.wfc.ui.RadioButton();
        com.ms.wfc.ui.RadioButton lowerRightOffsetButton = new com.ms.wfc.ui.RadioButton();
        /// <summary>
        /// Label/edit pairs grouped by pattern: line (pitch, angle, count), arc, circle and grid.
        /// initResources binds each edit to its caption label and initMediator binds it to one
        /// decorator. The four groups overlap inside the parameter group box, and setHolePattern
        /// decides which one is visible.
        /// </summary>
        com.renvonix.ui.FlatLabel linePattern_PLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.DistanceEdit linePattern_PEdit = new com.renvonix.engineering.ui.DistanceEdit();
        com.renvonix.ui.FlatLabel linePattern_ALabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.AngleEdit linePattern_AEdit = new com.renvonix.engineering.ui.AngleEdit();
        com.renvonix.ui.FlatLabel linePattern_NLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.IntegerEdit linePattern_NEdit = new com.renvonix.engineering.ui.IntegerEdit();
        com.renvonix.ui.FlatLabel arcPattern_RLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.DistanceEdit arcPattern_REdit = new com.renvonix.engineering.ui.DistanceEdit();
        com.renvonix.ui.FlatLabel arcPattern_SALabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.AngleEdit arcPattern_SAEdit = new com.renvonix.engineering.ui.AngleEdit();
        com.renvonix.ui.FlatLabel arcPattern_PALabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.AngleEdit arcPattern_PAEdit = new com.renvonix.engineering.ui.AngleEdit();
        com.renvonix.ui.FlatLabel arcPattern_NLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.IntegerEdit arcPattern_NEdit = new com.renvonix.engineering.ui.IntegerEdit();
        com.renvonix.ui.FlatLabel circlePattern_RLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.DistanceEdit circlePattern_REdit = new com.renvonix.engineering.ui.DistanceEdit();
        com.renvonix.ui.FlatLabel circlePattern_SALabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.AngleEdit circlePattern_SAEdit = new com.renvonix.engineering.ui.AngleEdit();
        com.renvonix.ui.FlatLabel circlePattern_NLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.IntegerEdit circlePattern_NEdit = new com.renvonix.engineering.ui.IntegerEdit();
        com.renvonix.ui.FlatLabel gridPattern_PXLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.DistanceEdit gridPattern_PXEdit = new com.renvonix.engineering.ui.DistanceEdit();
        com.renvonix.ui.FlatLabel gridPattern_PYLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.DistanceEdit gridPattern_PYEdit = new com.renvonix.engineering.ui.DistanceEdit();
        com.renvonix.ui.FlatLabel gridPattern_NXLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.IntegerEdit gridPattern_NXEdit = new com.renvonix.engineering.ui.IntegerEdit();
        com.renvonix.ui.FlatLabel gridPattern_NYLabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.IntegerEdit gridPattern_NYEdit = new com.renvonix.engineering.ui.IntegerEdit();
        com.renvonix.ui.FlatLabel gridPattern_ALabel = new com.renvonix.ui.FlatLabel();
        com.renvonix.engineering.ui.AngleEdit gridPattern_AEdit = new com.renvonix.engineering.ui.AngleEdit();
        /// <summary>
        /// Writes its state to the mediator's angle vector when clicked. setHolePattern shows it
        /// only for arc and circle patterns on shapes that are not RoundShape.
        /// </summary>
        com.renvonix.ui.FlatCheckBox holeAngleVectorCheck = new com.renvonix.ui.FlatCheckBox();
	
	    /// <summary>
	    /// Subclasses refresh their own controls here. updateStandardHoleDialog calls it first,
	    /// before the decorators and the pattern and offset controls are synced.
	    /// </summary>
	    [com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void updateDialog();
		
		/// <summary>
		/// Builds the full page from a browser, a listener and the mediator. The order of steps
		/// below matters, because each step uses fields set by the step before it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public HoleStandardPage(com.renvonix.ui.StandardBrowser owner,BlockListener listener,SketchPatternMediator sketchPatternMediator) {
            HoleStandardPage _this = this;
			this.setLocalizationMode(2);
			this.owner = owner;
			this.listener = listener;
		    this.sketchPatternMediator = sketchPatternMediator;
			// The context must exist before the edits receive it below.
			context = listener.getContext();
			
			// Each edit gets the context before initForm calls setValue on it.
			linePattern_PEdit.setContext(context);
			linePattern_AEdit.setContext(context);
			linePattern_NEdit.setContext(context);
			
			arcPattern_REdit.setContext(context);
			arcPattern_SAEdit.setContext(context);
			arcPattern_PAEdit.setContext(context);
			arcPattern_NEdit.setContext(context);
			
			circlePattern_REdit.setContext(context);
			circlePattern_SAEdit.setContext(context);
			circlePattern_NEdit.setContext(context);
		    
			gridPattern_PXEdit.setContext(context);
			gridPattern_PYEdit.setContext(context);
			gridPattern_NXEdit.setContext(context);
			gridPattern_NYEdit.setContext(context);
			gridPattern_AEdit.setContext(context);
			
			// initForm must come first because initMediator wraps the already configured edits in
			// decorators; initMediator also creates helper, which show and onCreateHandle use.
			// initResources then sets the images and caption labels on controls that now exist.
			_this.initForm();
			_this.initMediator(sketchPatternMediator);
		    _this.initResources();
			
			// Writes the mediator's own current offset back through setHoleOffset, which also
			// checks the matching radio button so the page starts in step with the mediator.
			this.setHoleOffset(sketchPatternMediator.getOffset());
			
			setHelpID("HoleStandard");
			setLayout(0);
		}
		
		/// <summary>
		/// Static entry that puts an already constructed page into a dialog through its helper.
		/// When isEditing is true the dialog gets OK, Cancel and Apply; otherwise it gets only OK
		/// and Cancel.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static void show(HoleStandardPage page, com.renvonix.ui.StandardBrowser owner,BlockListener listener,com.renvonix.engineering.client.BlockDefinitionContext context,bool isEditing) {
            com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator = context.getSketchPatternMediator();
			if (isEditing) {
			    PageHelper.showPageInDialog(owner,page,page.helper, StandardDialog.OKCANCELAPPLY);
			} else {
			    PageHelper.showPageInDialog(owner,page,page.helper, StandardDialog.OKCANCEL);
			}
		    
		}
		
		/// <summary>
		/// Once the window handle exists, the helper re-checks the dialog's OK state. The
		/// constructor has already set helper by this point.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onCreateHandle(com.ms.wfc.core.Event @event) {
			base.onCreateHandle(@event);
			helper.checkDialogOk();
		}
		
		/// <summary>
		/// After the base disposal, every one of the fifteen decorators gets a null buddy. The
		/// warning flag is then reset, so a later showing of this page prompts again on a pattern
		/// change.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDispose(com.ms.wfc.core.Event @event) {
			base.onDispose(@event);
		    pitchDecorator.setBuddy(null);
		    startAngleDecorator.setBuddy(null);
		    numShapesDecorator.setBuddy(null);
			
		    arcPatternRadiusDecorator.setBuddy(null);
		    arcPatternStartAngleDecorator.setBuddy(null);
		    arcPatternPitchAngleDecorator.setBuddy(null);
		    arcPatternNumShapesDecorator.setBuddy(null);
		    
			circlePatternRadiusDecorator.setBuddy(null);
		    circlePatternStartAngleDecorator.setBuddy(null);
		    circlePatternNumShapesDecorator.setBuddy(null);
			
		    pitchXDecorator.setBuddy(null);
		    pitchYDecorator.setBuddy(null);
		    numShapesXDecorator.setBuddy(null);
		    numShapesYDecorator.setBuddy(null);
			gridPatternStartAngleDecorator.setBuddy(null);
			
		    this.patternChangeAlertShown = false;
      	}

        /// <summary>
        /// Loads a localized image by resource name and makes its white pixels transparent. The
        /// cast means a resource that is not a Bitmap throws InvalidCastException here. Used for
        /// the pattern illustration and the offset picture.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.ms.wfc.ui.Bitmap getTransparentBitmap(string bitmapName) {
            com.ms.wfc.ui.Bitmap bitmap = (com.ms.wfc.ui.Bitmap)LImage.getLocalizedImage(bitmapName);
            bitmap.setTransparentColor(Color.WHITE);
            bitmap.setTransparent(true);
            com.ms.wfc.ui.Bitmap result = bitmap;
    		return result;
    	}
    	
		/// <summary>
		/// Pulls the mediator's state into the page. It refreshes the subclass controls, then the
		/// decorator values, then the pattern buttons, parameter groups and offset buttons, then
		/// the angle-vector check, and finally re-checks OK.
		/// HoleStandardPageHelper.updatePageHelper calls it whenever the mediator is still active.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
    	public virtual void updateStandardHoleDialog() {
    		HoleStandardPage _this = this;
            //Updates the dialog.
			updateDialog();
		   //Updates decorators.
		   _this.populateStandardHoleDecorators();
		
		    com.renvonix.engineering.Standard2DShapePattern shapePattern = sketchPatternMediator.getShapePattern();
		    if (sketchPatternMediator != null && shapePattern != null) {
				// setHolePattern re-reads the pattern from the mediator, so the class passed here
				// does not decide which group is shown.
				_this.setHolePattern(ObjectImpl.getClass(sketchPatternMediator.getPatternInstance()));
				_this.setHoleOffset(sketchPatternMediator.getOffset());
			    // Only arc and circle patterns supply an angle vector. For any other pattern the
			    // check keeps whatever state it already had.
			    if (shapePattern is ArcShapePattern) {
			        holeAngleVectorCheck.setChecked(((ArcShapePattern)shapePattern).getAngleVector());
			    } else if (shapePattern is CircleShapePattern) {
			        holeAngleVectorCheck.setChecked(((CircleShapePattern)shapePattern).getAngleVector());
			    }
			}
		   
		    helper.checkDialogOk();
		}
		
		/// <summary>
		/// Fixes the base hole at the center: it selects the center offset and disables the four
		/// corner buttons. If isEditing is already set, setHoleOffset returns early, but the
		/// buttons are still enabled and disabled.
		/// </summary>
		public virtual void ShowBaseHoleForD() {
		    HoleStandardPage _this = this;
		
			_this.setHoleOffset(OFFSET_CENTER);
			upperLeftOffsetButton.setEnabled(false);
			upperRightOffsetButton.setEnabled(false);
			centerOffsetButton.setEnabled(true);
			lowerLeftOffsetButton.setEnabled(false);
			lowerRightOffsetButton.setEnabled(false);
		}
		
		//Initial:
		java.lang.Class getClassForPatternButton(object button) {
			// Maps a pattern button, compared by reference, to the pattern class it selects. Any
			// other sender gives null, which onPatternButton_Click handles by restoring the
			// existing pattern instead of applying a new one.
			if (button == singlePatternButton) {
				return java.lang.Class.FromType(typeof(SingleShapePattern));
			} else if (button == linePatternButton) {
				return java.lang.Class.FromType(typeof(LineShapePattern));
			} else if (button == arcPatternButton) {
                return java.lang.Class.FromType(typeof(ArcShapePattern));
			} else if (button == circlePatternButton) {
                return java.lang.Class.FromType(typeof(CircleShapePattern));
			} else if (button == gridXPatternButton) {
                return java.lang.Class.FromType(typeof(GridXShapePattern));
			} else if (button == gridYPatternButton) {
                return java.lang.Class.FromType(typeof(GridYShapePattern));
			} else {
				return null;
			}
		}
		
		/// <summary>
		/// Creates one decorator for each of the fifteen parameter edits, each tying its edit to
		/// one mediator parameter, and then creates the page helper. Every decorator receives the
		/// owner cast to DesignEditor as its editor, and its control ID matches the name of the
		/// field that holds it.
		/// </summary>
		void initMediator(com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator) {
			this.sketchPatternMediator = sketchPatternMediator;
			
			// The line, arc, circle and grid decorators below share some mediator parameters:
			// start angle, shape count and pattern radius. Each decorator's type check in
			// setParameterValue keeps a hidden decorator from writing to a shared parameter.
			pitchDecorator = new com.renvonix.engineering.app.HoleStandardPage.LinePitchDecorator(this,(com.renvonix.design.app.DesignEditor)owner,linePattern_PEdit,sketchPatternMediator);
            pitchDecorator.setControlID("pitchDecorator");
			startAngleDecorator = new com.renvonix.engineering.app.HoleStandardPage.LineStartAngleDecorator(this,(com.renvonix.design.app.DesignEditor)owner,linePattern_AEdit,sketchPatternMediator);
            startAngleDecorator.setControlID("startAngleDecorator");
			numShapesDecorator = new com.renvonix.engineering.app.HoleStandardPage.LineNumShapesDecorator(this,(com.renvonix.design.app.DesignEditor)owner,linePattern_NEdit,sketchPatternMediator);
            numShapesDecorator.setControlID("numShapesDecorator");
			
			arcPatternRadiusDecorator = new com.renvonix.engineering.app.HoleStandardPage.ArcRadiusDecorator(this,(com.renvonix.design.app.DesignEditor)owner,arcPattern_REdit,sketchPatternMediator);
            arcPatternRadiusDecorator.setControlID("arcPatternRadiusDecorator");
			arcPatternStartAngleDecorator = new com.renvonix.engineering.app.HoleStandardPage.ArcStartAngleDecorator(this,(com.renvonix.design.app.DesignEditor)owner,arcPattern_SAEdit,sketchPatternMediator);
            arcPatternStartAngleDecorator.setControlID("arcPatternStartAngleDecorator");
			arcPatternPitchAngleDecorator = new com.renvonix.engineering.app.HoleStandardPage.ArcPitchAngleDecorator(this,(com.renvonix.design.app.DesignEditor)owner,arcPattern_PAEdit,sketchPatternMediator);
            arcPatternPitchAngleDecorator.setControlID("arcPatternPitchAngleDecorator");
			arcPatternNumShapesDecorator = new com.renvonix.engineering.app.HoleStandardPage.ArcNumShapesDecorator(this,(com.renvonix.design.app.DesignEditor)owner,arcPattern_NEdit,sketchPatternMediator);
            arcPatternNumShapesDecorator.setControlID("arcPatternNumShapesDecorator");
			
			circlePatternRadiusDecorator = new com.renvonix.engineering.app.HoleStandardPage.CircleRadiusDecorator(this,(com.renvonix.design.app.DesignEditor)owner,circlePattern_REdit,sketchPatternMediator);
            circlePatternRadiusDecorator.setControlID("circlePatternRadiusDecorator");
			circlePatternStartAngleDecorator = new com.renvonix.engineering.app.HoleStandardPage.CircleStartAngleDecorator(this,(com.renvonix.design.app.DesignEditor)owner,circlePattern_SAEdit,sketchPatternMediator);
            circlePatternStartAngleDecorator.setControlID("circlePatternStartAngleDecorator");
			circlePatternNumShapesDecorator = new com.renvonix.engineering.app.HoleStandardPage.CircleNumShapesDecorator(this,(com.renvonix.design.app.DesignEditor)owner,circlePattern_NEdit,sketchPatternMediator);
            circlePatternNumShapesDecorator.setControlID("circlePatternNumShapesDecorator");
			
			pitchXDecorator = new com.renvonix.engineering.app.HoleStandardPage.GridPitchXDecorator(this,(com.renvonix.design.app.DesignEditor)owner,gridPattern_PXEdit,sketchPatternMediator);
            pitchXDecorator.setControlID("pitchXDecorator");
			pitchYDecorator = new com.renvonix.engineering.app.HoleStandardPage.GridPitchYDecorator(this,(com.renvonix.design.app.DesignEditor)owner,gridPattern_PYEdit,sketchPatternMediator);
            pitchYDecorator.setControlID("pitchYDecorator");
			numShapesXDecorator = new com.renvonix.engineering.app.HoleStandardPage.GridNumShapesXDecorator(this,(com.renvonix.design.app.DesignEditor)owner,gridPattern_NXEdit,sketchPatternMediator);
            numShapesXDecorator.setControlID("numShapesXDecorator");
			numShapesYDecorator = new com.renvonix.engineering.app.HoleStandardPage.GridNumShapesYDecorator(this,(com.renvonix.design.app.DesignEditor)owner,gridPattern_NYEdit,sketchPatternMediator);
            numShapesYDecorator.setControlID("numShapesYDecorator");
			gridPatternStartAngleDecorator = new com.renvonix.engineering.app.HoleStandardPage.GridStartAngleDecorator(this,(com.renvonix.design.app.DesignEditor)owner,gridPattern_AEdit,sketchPatternMediator);
            gridPatternStartAngleDecorator.setControlID("gridPatternStartAngleDecorator");
			
			// The mediator is passed twice: once as the base PageHelper mediator, which compiles
			// only because SketchPatternMediator converts to com.renvonix.utils.Mediator, and once
			// typed for isActive, isInEditingMode and apply.
			helper = new com.renvonix.engineering.app.HoleStandardPage.HoleStandardPageHelper(this,this,sketchPatternMediator,sketchPatternMediator);
		}
		
		/// <summary>
		/// Calls resetValue on all fifteen decorators, whether or not their pattern is current, so
		/// hidden decorators are also up to date when the user switches pattern.
		/// </summary>
		void populateStandardHoleDecorators() {
			pitchDecorator.resetValue();
		    startAngleDecorator.resetValue();
		    numShapesDecorator.resetValue();
			
			arcPatternRadiusDecorator.resetValue();
		    arcPatternStartAngleDecorator.resetValue();
		    arcPatternPitchAngleDecorator.resetValue();
		    arcPatternNumShapesDecorator.resetValue();
			
			circlePatternRadiusDecorator.resetValue();
		    circlePatternStartAngleDecorator.resetValue();
		    circlePatternNumShapesDecorator.resetValue();
			
			pitchXDecorator.resetValue();
		    pitchYDecorator.resetValue();
		    numShapesXDecorator.resetValue();
		    numShapesYDecorator.resetValue();
			gridPatternStartAngleDecorator.resetValue();
		}
		
		/// <summary>
		/// Makes visible only the decorators that belong to the mediator's current pattern and
		/// hides the rest. For example, an ArcShapePattern leaves exactly the four arc decorators
		/// visible. A single pattern, or any type not listed, falls to the final branch and hides
		/// all fifteen. When there is no mediator, visibility stays unchanged.
		/// </summary>
		void displayDecorators() {
			if (sketchPatternMediator != null) {
			    Standard2DShapePattern shapePattern = sketchPatternMediator.getShapePattern();
			    if (shapePattern is LineShapePattern) {
			        pitchDecorator.setVisible(true);
			        startAngleDecorator.setVisible(true);
			        numShapesDecorator.setVisible(true);
			        arcPatternRadiusDecorator.setVisible(false);
			        arcPatternStartAngleDecorator.setVisible(false);
			        arcPatternPitchAngleDecorator.setVisible(false);
			        arcPatternNumShapesDecorator.setVisible(false);
			        circlePatternRadiusDecorator.setVisible(false);
			        circlePatternStartAngleDecorator.setVisible(false);
			        circlePatternNumShapesDecorator.setVisible(false);
			        pitchXDecorator.setVisible(false);
			        pitchYDecorator.setVisible(false);
			        numShapesXDecorator.setVisible(false);
			        numShapesYDecorator.setVisible(false);
			        gridPatternStartAngleDecorator.setVisible(false);
				} else if (shapePattern is ArcShapePattern) {
			        pitchDecorator.setVisible(false);
			        startAngleDecorator.setVisible(false);
			        numShapesDecorator.setVisible(false);
			        arcPatternRadiusDecorator.setVisible(true);
			        arcPatternStartAngleDecorator.setVisible(true);
			        arcPatternPitchAngleDecorator.setVisible(true);
			        arcPatternNumShapesDecorator.setVisible(true);
			        circlePatternRadiusDecorator.setVisible(false);
			        circlePatternStartAngleDecorator.setVisible(false);
			        circlePatternNumShapesDecorator.setVisible(false);
			        pitchXDecorator.setVisible(false);
			        pitchYDecorator.setVisible(false);
			        numShapesXDecorator.setVisible(false);
			        numShapesYDecorator.setVisible(false);
			        gridPatternStartAngleDecorator.setVisible(false);
                } else if (shapePattern is CircleShapePattern) {
			        pitchDecorator.setVisible(false);
			        startAngleDecorator.setVisible(false);
			        numShapesDecorator.setVisible(false);
			        arcPatternRadiusDecorator.setVisible(false);
			        arcPatternStartAngleDecorator.setVisible(false);
			        arcPatternPitchAngleDecorator.setVisible(false);
			        arcPatternNumShapesDecorator.setVisible(false);
			        circlePatternRadiusDecorator.setVisible(true);
			        circlePatternStartAngleDecorator.setVisible(true);
			        circlePatternNumShapesDecorator.setVisible(true);
			        pitchXDecorator.setVisible(false);
			        pitchYDecorator.setVisible(false);
			        numShapesXDecorator.setVisible(false);
			        numShapesYDecorator.setVisible(false);
			        gridPatternStartAngleDecorator.setVisible(false);
                } else if (shapePattern is GridShapePattern) {
			        pitchDecorator.setVisible(false);
			        startAngleDecorator.setVisible(false);
			        numShapesDecorator.setVisible(false);
			        arcPatternRadiusDecorator.setVisible(false);
			        arcPatternStartAngleDecorator.setVisible(false);
			        arcPatternPitchAngleDecorator.setVisible(false);
			        arcPatternNumShapesDecorator.setVisible(false);
			        circlePatternRadiusDecorator.setVisible(false);
			        circlePatternStartAngleDecorator.setVisible(false);
			        circlePatternNumShapesDecorator.setVisible(false);
			        pitchXDecorator.setVisible(true);
			        pitchYDecorator.setVisible(true);
			        numShapesXDecorator.setVisible(true);
			        numShapesYDecorator.setVisible(true);
			        gridPatternStartAngleDecorator.setVisible(true);
                } else {
					pitchDecorator.setVisible(false);
			        startAngleDecorator.setVisible(false);
			        numShapesDecorator.setVisible(false);
			        arcPatternRadiusDecorator.setVisible(false);
			        arcPatternStartAngleDecorator.setVisible(false);
			        arcPatternPitchAngleDecorator.setVisible(false);
			        arcPatternNumShapesDecorator.setVisible(false);
			        circlePatternRadiusDecorator.setVisible(false);
			        circlePatternStartAngleDecorator.setVisible(false);
			        circlePatternNumShapesDecorator.setVisible(false);
			        pitchXDecorator.setVisible(false);
			        pitchYDecorator.setVisible(false);
			        numShapesXDecorator.setVisible(false);
			        numShapesYDecorator.setVisible(false);
			        gridPatternStartAngleDecorator.setVisible(false);
				}
			}
		}
    	
		/// <summary>
		/// Sets the default pattern picture to the arc illustration until setHolePattern swaps it,
		/// and loads the offset picture. All six pattern buttons share one image list, each with
		/// its own index from a localized integer. It then ties each edit to its caption label.
		/// </summary>
		void initResources() {
			com.ms.wfc.ui.Bitmap bitmap;
			bitmap = getTransparentBitmap("HOLE_ARC_SEGMENT_BMP");
			patternTypesPictureBox.setImage(bitmap);
		
			bitmap = getTransparentBitmap("FIRST_SHAPE_ANCHOR_BMP");
			offsetTypesPictureBox.setImage(bitmap);
		    
			ImageList pictureList = com.renvonix.executive.locale.LImageList.getLocalizedImageList("HOLE_SEGMENT_ICONS");
			singlePatternButton.setImageList(pictureList);
			linePatternButton.setImageList(pictureList);
			arcPatternButton.setImageList(pictureList);
			circlePatternButton.setImageList(pictureList);
			gridXPatternButton.setImageList(pictureList);
			gridYPatternButton.setImageList(pictureList);
			singlePatternButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HOLE_SINGLE_SEGMENT_ICON"));
			linePatternButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HOLE_LINE_SEGMENT_ICON"));
			arcPatternButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HOLE_ARC_SEGMENT_ICON"));
			circlePatternButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HOLE_CIRCLE_SEGMENT_ICON"));
			gridXPatternButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HOLE_GRIDX_SEGMENT_ICON"));
			gridYPatternButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("HOLE_GRIDY_SEGMENT_ICON"));
		
			linePattern_PEdit.setCaptionLabel(linePattern_PLabel);
			linePattern_AEdit.setCaptionLabel(linePattern_ALabel);
			linePattern_NEdit.setCaptionLabel(linePattern_NLabel);
			arcPattern_REdit.setCaptionLabel(arcPattern_RLabel);
			arcPattern_SAEdit.setCaptionLabel(arcPattern_SALabel);
			arcPattern_PAEdit.setCaptionLabel(arcPattern_PALabel);
			arcPattern_NEdit.setCaptionLabel(arcPattern_NLabel);
			circlePattern_REdit.setCaptionLabel(circlePattern_RLabel);
			circlePattern_SAEdit.setCaptionLabel(circlePattern_SALabel);
			circlePattern_NEdit.setCaptionLabel(circlePattern_NLabel);
			gridPattern_PXEdit.setCaptionLabel(gridPattern_PXLabel);
			gridPattern_PYEdit.setCaptionLabel(gridPattern_PYLabel);
			gridPattern_NXEdit.setCaptionLabel(gridPattern_NXLabel);
			gridPattern_NYEdit.setCaptionLabel(gridPattern_NYLabel);
			gridPattern_AEdit.setCaptionLabel(gridPattern_ALabel);
		}
		
		/// <summary>
		/// Handles every pattern button. It resolves the clicked class, asks for confirmation when
		/// an existing pattern would change type, and then sets either the new class or the
		/// existing one on the mediator.
		/// </summary>
		void onPatternButton_Click(object sender, com.ms.wfc.core.Event e) {
            HoleStandardPage _this = this;
			java.lang.Class patternClass = _this.getClassForPatternButton(sender);
			// Outside editing mode there is no existing pattern, so existingPatternClass is null
			// and no warning can appear.
			java.lang.Class existingPatternClass = !sketchPatternMediator.isInEditingMode() ? null : ObjectImpl.getClass(sketchPatternMediator.getExistingShapePattern());
			// The warning is shown only while editing, only before the user has accepted it once
			// on this page, and only when the clicked class differs from the existing one.
			// Clicking the existing pattern's own button never prompts.
			bool show_alert = existingPatternClass != null && !patternChangeAlertShown && !existingPatternClass.Equals(patternClass);
			// Starts at YES so that, when no warning is needed, the clicked class is applied
			// directly.
			int alertResult = DialogResult.YES;
			if (show_alert) {
				alertResult = com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("EDIT_SKETCH_SHAPE_MESSAGE"),com.renvonix.executive.locale.LString.getLocalizedString("EDIT_SKETCH_SHAPE_CAPTION"),FlatMessageBox.YESNO);
			}
			// For example, while editing an arc pattern the user clicks the circle button. Yes
			// sets the circle pattern and marks the warning as shown, so a later switch to line
			// applies without asking. No restores the arc pattern.
			if (alertResult == DialogResult.YES && patternClass != null) {
				sketchPatternMediator.setPattern(patternClass, true);
				if (show_alert) {
					patternChangeAlertShown = true;
				}
			} else {
				// Reached on No or when the sender maps to no class. Outside editing mode this
				// passes a null class to the mediator.
				sketchPatternMediator.setPattern(existingPatternClass, true);
			}
			
		}

		/// <summary>
		/// Maps the clicked radio button to its offset code and stores it in the mediator. The
		/// isEditing guard makes a click that arrives during another guarded update return without
		/// writing. A sender that is none of the five buttons changes nothing.
		/// </summary>
		void onOffsetButton_Click(object sender, com.ms.wfc.core.Event e) {
		    if (this.isEditing) {
				return;
			}
			this.isEditing = true;
			if (sender == upperLeftOffsetButton) {
				sketchPatternMediator.setOffset(OFFSET_TOP_LEFT);
			} else if (sender == upperRightOffsetButton) {
				sketchPatternMediator.setOffset(OFFSET_TOP_RIGHT);
			} else if (sender == centerOffsetButton) {
				sketchPatternMediator.setOffset(OFFSET_CENTER);
			} else if (sender == lowerLeftOffsetButton) {
				sketchPatternMediator.setOffset(OFFSET_BOTTOM_LEFT);
			} else if (sender == lowerRightOffsetButton) {
				sketchPatternMediator.setOffset(OFFSET_BOTTOM_RIGHT);
			}
			this.isEditing = false;
		}
		
		/// <summary>
		/// Shows or hides the three line label/edit pairs together. The other show* helpers do the
		/// same for their own groups, and setHolePattern calls them in sets.
		/// </summary>
		void showLinePatternParameter(bool b) {
			linePattern_PLabel.setVisible(b);
			linePattern_PEdit.setVisible(b);
			linePattern_ALabel.setVisible(b);
			linePattern_AEdit.setVisible(b);
			linePattern_NLabel.setVisible(b);
			linePattern_NEdit.setVisible(b);
		}
		
		void showArcPatternParameter(bool b) {
			arcPattern_RLabel.setVisible(b);
			arcPattern_REdit.setVisible(b);
			arcPattern_SALabel.setVisible(b);
			arcPattern_SAEdit.setVisible(b);
			arcPattern_PALabel.setVisible(b);
			arcPattern_PAEdit.setVisible(b);
			arcPattern_NLabel.setVisible(b);
			arcPattern_NEdit.setVisible(b);
		}

		void showCirclePatternParameter(bool b) {
			circlePattern_RLabel.setVisible(b);
			circlePattern_REdit.setVisible(b);
			circlePattern_SALabel.setVisible(b);
			circlePattern_SAEdit.setVisible(b);
			circlePattern_NLabel.setVisible(b);
			circlePattern_NEdit.setVisible(b);
		}
		
		void showGridPatternParameter(bool b) {
			gridPattern_PXLabel.setVisible(b);
			gridPattern_PXEdit.setVisible(b);
			gridPattern_PYLabel.setVisible(b);
			gridPattern_PYEdit.setVisible(b);
			gridPattern_NXLabel.setVisible(b);
			gridPattern_NXEdit.setVisible(b);
			gridPattern_NYLabel.setVisible(b);
			gridPattern_NYEdit.setVisible(b);
			gridPattern_ALabel.setVisible(b);
			gridPattern_AEdit.setVisible(b);
		}
		
		/// <summary>
		/// Toggles the base-hole label, picture and radio buttons as one block. The picture is sent
		/// to the back each time so the radio buttons placed over it stay on top.
		/// </summary>
		void showBaseHole(bool b) {
			offsetTypesLabel.setVisible(b);
			offsetTypesPictureBox.setVisible(b);
			offsetTypesPictureBox.sendToBack();
			upperLeftOffsetButton.setVisible(b);
			upperRightOffsetButton.setVisible(b);
			centerOffsetButton.setVisible(b);
			lowerLeftOffsetButton.setVisible(b);
			lowerRightOffsetButton.setVisible(b);
		}
		
		/// <summary>
		/// Syncs the pattern buttons, illustration, parameter group, angle-vector check, base-hole
		/// block and decorators to the mediator's current shape pattern. The patternClass argument
		/// is not read.
		/// </summary>
		void setHolePattern(java.lang.Class patternClass) {
            HoleStandardPage _this = this;
			com.renvonix.engineering.Standard2DShapePattern pattern = sketchPatternMediator.getShapePattern();
			try {
				// Layout is suspended while many controls change visibility, and resumeLayout in
				// the finally block runs even if a branch throws.
				this.suspendLayout();
				// Each button's check comes from a type test on the mediator's pattern, so the
				// button state follows the mediator rather than the last click.
				singlePatternButton.setChecked(pattern is SingleShapePattern);
				linePatternButton.setChecked(pattern is LineShapePattern);
				arcPatternButton.setChecked(pattern is ArcShapePattern);
				circlePatternButton.setChecked(pattern is CircleShapePattern);
				gridXPatternButton.setChecked(pattern is GridXShapePattern);
				gridYPatternButton.setChecked(pattern is GridYShapePattern);
			    
			    // Single shows no illustration and no parameter group but keeps the base hole.
			    // Line and grid show their group and the base hole. Arc and circle show their
			    // group and hide the base hole. A pattern matching no branch leaves these controls
			    // as they were.
			    if (pattern is SingleShapePattern) {
					patternTypesPictureBox.setVisible(false);
					_this.showLinePatternParameter(false);
					_this.showArcPatternParameter(false);
					_this.showCirclePatternParameter(false);
					_this.showGridPatternParameter(false);
					holeAngleVectorCheck.setVisible(false);
					_this.showBaseHole(true);
				} else if (pattern is LineShapePattern) {
					patternTypesPictureBox.setVisible(true);
					patternTypesPictureBox.setImage(getTransparentBitmap("HOLE_LINE_SEGMENT_BMP"));
					_this.showLinePatternParameter(true);
					_this.showArcPatternParameter(false);
					_this.showCirclePatternParameter(false);
					_this.showGridPatternParameter(false);
					holeAngleVectorCheck.setVisible(false);
					_this.showBaseHole(true);
				} else if (pattern is ArcShapePattern) {
					patternTypesPictureBox.setVisible(true);
					patternTypesPictureBox.setImage(getTransparentBitmap("HOLE_ARC_SEGMENT_BMP"));
					_this.showLinePatternParameter(false);
					_this.showArcPatternParameter(true);
					_this.showCirclePatternParameter(false);
					_this.showGridPatternParameter(false);
					// For a RoundShape this branch never makes the angle-vector check visible; it
					// leaves the check's visibility as it was.
					if (!(sketchPatternMediator.getShape() is com.renvonix.engineering.RoundShape)) {
						holeAngleVectorCheck.setVisible(true);
					}
					_this.showBaseHole(false);
			    } else if (pattern is CircleShapePattern) {
					patternTypesPictureBox.setVisible(true);
					patternTypesPictureBox.setImage(getTransparentBitmap("HOLE_CIRCLE_SEGMENT_BMP"));
					_this.showLinePatternParameter(false);
					_this.showArcPatternParameter(false);
					_this.showCirclePatternParameter(true);
					_this.showGridPatternParameter(false);
					if (!(sketchPatternMediator.getShape() is com.renvonix.engineering.RoundShape)) {
						holeAngleVectorCheck.setVisible(true);
					}
					_this.showBaseHole(false);
				} else if (pattern is GridShapePattern) {
					patternTypesPictureBox.setVisible(true);
					patternTypesPictureBox.setImage(getTransparentBitmap("HOLE_GRID_SEGMENT_BMP"));
					_this.showLinePatternParameter(false);
					_this.showArcPatternParameter(false);
					_this.showCirclePatternParameter(false);
					_this.showGridPatternParameter(true);
					holeAngleVectorCheck.setVisible(false);
					_this.showBaseHole(true);
				}
				_this.displayDecorators();
			} finally {
				this.resumeLayout();
				// Clears the shared re-entry flag on every exit from this method, whichever branch
				// ran.
				this.isEditing = false;
			}
		}

		/// <summary>
		/// Stores an offset code in the mediator first and then checks the matching radio button
		/// and unchecks the other four. The guard turns a nested call into a no-op. A code outside
		/// the five constants is still sent to the mediator, but no radio button changes.
		/// </summary>
		void setHoleOffset(int type) {
			if (this.isEditing) {
				return;
			}
			this.isEditing = true;
			sketchPatternMediator.setOffset(type);
			if (type == OFFSET_TOP_LEFT) {
			    upperLeftOffsetButton.setChecked(true);
			    upperRightOffsetButton.setChecked(false);
			    centerOffsetButton.setChecked(false);
			    lowerLeftOffsetButton.setChecked(false);
			    lowerRightOffsetButton.setChecked(false);
			    upperLeftOffsetButton.setChecked(true);
			    upperRightOffsetButton.setChecked(false);
			    centerOffsetButton.setChecked(false);
			    lowerLeftOffsetButton.setChecked(false);
			    lowerRightOffsetButton.setChecked(false);
			} else if (type == OFFSET_TOP_RIGHT) {
			    upperLeftOffsetButton.setChecked(false);
			    upperRightOffsetButton.setChecked(true);
			    centerOffsetButton.setChecked(false);
			    lowerLeftOffsetButton.setChecked(false);
			    lowerRightOffsetButton.setChecked(false);
			} else if (type == OFFSET_CENTER) {
			    upperLeftOffsetButton.setChecked(false);
			    upperRightOffsetButton.setChecked(false);
			    centerOffsetButton.setChecked(true);
			    lowerLeftOffsetButton.setChecked(false);
			    lowerRightOffsetButton.setChecked(false);
			} else if (type == OFFSET_BOTTOM_LEFT) {
			    upperLeftOffsetButton.setChecked(false);
			    upperRightOffsetButton.setChecked(false);
			    centerOffsetButton.setChecked(false);
			    lowerLeftOffsetButton.setChecked(true);
			    lowerRightOffsetButton.setChecked(false);
			} else if (type == OFFSET_BOTTOM_RIGHT) {
			    upperLeftOffsetButton.setChecked(false);
			    upperRightOffsetButton.setChecked(false);
			    centerOffsetButton.setChecked(false);
			    lowerLeftOffsetButton.setChecked(false);
			    lowerRightOffsetButton.setChecked(true);
			}
			this.isEditing = false;
		}

		/// <summary>
		/// Copies the check's state into the mediator's angle vector, with the same isEditing guard
		/// as the offset handlers.
		/// </summary>
		void onClickAngleVectorCheck(object sender, com.ms.wfc.core.Event @event) {
			if (this.isEditing) {
				return;
			}
			this.isEditing = true;
			sketchPatternMediator.setAngleVector(holeAngleVectorCheck.getChecked());
		    this.isEditing = false;
		}

		/// <summary>
		/// Builds the fixed-pixel layout of a 380 by 445 page, sets up the controls hidden until a
		/// pattern is chosen, hooks the click handlers and assembles the control tree. Positions
		/// inside a group box are measured from that group box.
		/// </summary>
		void initForm() {
			this.setSize(new Point(380, 445));
			
			// The pattern illustration sits to the left of the pattern-type group box, and
			// AUTOSIZE lets it take the size of whichever bitmap setHolePattern loads.
			patternTypesPictureBox.setLocation(new Point(8,173));
			patternTypesPictureBox.setSize(new Point(63,80));
			patternTypesPictureBox.setBorderStyle(BorderStyle.NONE);
			patternTypesPictureBox.setTabIndex(1);
			patternTypesPictureBox.setTabStop(false);
			patternTypesPictureBox.setText("");
			patternTypesPictureBox.setSizeMode(PictureBoxSizeMode.AUTOSIZE);

			patternTypesGroupBox.setLocation(new Point(80,165));
			patternTypesGroupBox.setSize(new Point(298,80));
			patternTypesGroupBox.setTabIndex(2);
			patternTypesGroupBox.setText(LString.getLocalizedString("DLG_HoleStandard_PatternType"));
			patternTypesGroupBox.setAnchor(ControlAnchor.NONE);
			
		    singlePatternButton.setControlID("singlePatternButton");
			// The pattern buttons are 48 pixels wide and spaced 58 pixels apart: x is 10, 68, 126,
			// 184 and 242, which leaves a 10-pixel gap between them.
			singlePatternButton.setLocation(new Point(10,20));
			singlePatternButton.setSize(new Point(48,48));
			singlePatternButton.setTabIndex(3);
			singlePatternButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onPatternButton_Click"));
			
		    linePatternButton.setControlID("linePatternButton");
			linePatternButton.setLocation(new Point(68,20));
			linePatternButton.setSize(new Point(48,48));
			linePatternButton.setTabIndex(4);
			linePatternButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onPatternButton_Click"));
			
		    arcPatternButton.setControlID("arcPatternButton");
			arcPatternButton.setLocation(new Point(126,20));
			arcPatternButton.setSize(new Point(48,48));
			arcPatternButton.setTabIndex(5);
			arcPatternButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onPatternButton_Click"));
			
		    circlePatternButton.setControlID("circlePatternButton");
			circlePatternButton.setLocation(new Point(184,20));
			circlePatternButton.setSize(new Point(48,48));
			circlePatternButton.setTabIndex(6);
			circlePatternButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onPatternButton_Click"));
			
		    gridXPatternButton.setControlID("gridXPatternButton");
			gridXPatternButton.setLocation(new Point(242,20));
			gridXPatternButton.setSize(new Point(48,48));
			gridXPatternButton.setTabIndex(7);
			gridXPatternButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onPatternButton_Click"));
			
		    gridYPatternButton.setControlID("gridYPatternButton");
			gridYPatternButton.setLocation(new Point(245,20));
			gridYPatternButton.setSize(new Point(48,48));
			gridYPatternButton.setTabIndex(8);
			gridYPatternButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onPatternButton_Click"));
			// The gridY button is hidden, so only five pattern buttons appear.
			gridYPatternButton.setVisible(false);

			// The parameter group box holds all four parameter groups and the base-hole block at
			// overlapping positions; visibility decides which of them shows.
			patternParameterGroupBox.setLocation(new Point(8,250));
			patternParameterGroupBox.setSize(new Point(370,185));
			patternParameterGroupBox.setTabIndex(9);
			patternParameterGroupBox.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter"));
			patternParameterGroupBox.setAnchor(ControlAnchor.NONE);

		    offsetTypesLabel.setControlID("offsetTypesLabel");
			offsetTypesLabel.setLocation(new Point(245,30));
			offsetTypesLabel.setSize(new Point(100,20));
			offsetTypesLabel.setTabStop(false);
			offsetTypesLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_BaseHole"));
			offsetTypesLabel.setTextAlign(16);
			offsetTypesLabel.setVisible(false);
			
			// The 70 by 70 offset picture lies between the corner radio buttons placed below.
			offsetTypesPictureBox.setLocation(new Point(255,61));
			offsetTypesPictureBox.setSize(new Point(70,70));
			offsetTypesPictureBox.setBorderStyle(BorderStyle.NONE);
			offsetTypesPictureBox.setTabStop(false);
			offsetTypesPictureBox.setText("");
			offsetTypesPictureBox.setSizeMode(PictureBoxSizeMode.AUTOSIZE);
			
		    // The corner buttons sit at x 240 and 330 and at y 50 and 130. The center button at
		    // (285, 91) lies between them: (240 + 330) / 2 = 285 and (50 + 130) / 2 = 90.
		    upperLeftOffsetButton.setControlIndex(0);
			upperLeftOffsetButton.setLocation(new Point(240,50));
			upperLeftOffsetButton.setTabIndex(11);
			upperLeftOffsetButton.setText("");
			upperLeftOffsetButton.setSize(new Point(12,12));
			upperLeftOffsetButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onOffsetButton_Click"));
			
		    upperRightOffsetButton.setControlIndex(1);
			upperRightOffsetButton.setLocation(new Point(330,50));
			upperRightOffsetButton.setTabIndex(12);
			upperRightOffsetButton.setText("");
			upperRightOffsetButton.setSize(new Point(12,12));
			upperRightOffsetButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onOffsetButton_Click"));
			
		    centerOffsetButton.setControlIndex(2);
			centerOffsetButton.setLocation(new Point(285,91));
			centerOffsetButton.setTabIndex(13);
			centerOffsetButton.setText("");
			centerOffsetButton.setSize(new Point(12,12));
			centerOffsetButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onOffsetButton_Click"));
			
		    lowerLeftOffsetButton.setControlIndex(3);
			lowerLeftOffsetButton.setLocation(new Point(240,130));
			lowerLeftOffsetButton.setTabIndex(14);
			lowerLeftOffsetButton.setText("");
			lowerLeftOffsetButton.setSize(new Point(12,12));
			lowerLeftOffsetButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onOffsetButton_Click"));
			
		    lowerRightOffsetButton.setControlIndex(4);
			lowerRightOffsetButton.setLocation(new Point(330,130));
			lowerRightOffsetButton.setTabIndex(15);
			lowerRightOffsetButton.setText("");
			lowerRightOffsetButton.setSize(new Point(12,12));
			lowerRightOffsetButton.addOnClick(new com.ms.wfc.core.EventHandler(this,"onOffsetButton_Click"));

		    // Line parameter rows sit 37 pixels apart at y 45, 82 and 119, with labels at x 8 and
		    // edits at x 122.
		    linePattern_PLabel.setControlID("linePattern_PLabel");
			linePattern_PLabel.setLocation(new Point(8,45));
			linePattern_PLabel.setSize(new Point(100,30));
			linePattern_PLabel.setTabIndex(16);
			linePattern_PLabel.setTabStop(false);
			linePattern_PLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_P"));
			linePattern_PLabel.setVisible(false);
			linePattern_PLabel.setTextAlign(4);

		    linePattern_PEdit.setControlID("linePattern_PEdit");
			linePattern_PEdit.setBackColor(Color.CONTROL);
			linePattern_PEdit.setCursor(Cursor.DEFAULT);
			linePattern_PEdit.setLocation(new Point(122,45));
			linePattern_PEdit.setSize(new Point(80,20));
			linePattern_PEdit.setTabIndex(17);
			linePattern_PEdit.setText("");
			linePattern_PEdit.setSpinnerWidth(16);
			linePattern_PEdit.setVisible(false);
			
			// Every edit starts at 0 with setShowEquationForError enabled.
			// populateStandardHoleDecorators resets the real values later through the decorators.
			linePattern_PEdit.setValue(0.0);
			linePattern_PEdit.setShowEquationForError(true);

		    linePattern_ALabel.setControlID("linePattern_ALabel");
			linePattern_ALabel.setLocation(new Point(8,82));
			linePattern_ALabel.setSize(new Point(100,30));
			linePattern_ALabel.setTabIndex(18);
			linePattern_ALabel.setTabStop(false);
			linePattern_ALabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_A"));
			linePattern_ALabel.setTextAlign(4);
			linePattern_ALabel.setVisible(false);

		    linePattern_AEdit.setControlID("linePattern_AEdit");
			linePattern_AEdit.setBackColor(Color.CONTROL);
			linePattern_AEdit.setCursor(Cursor.DEFAULT);
			linePattern_AEdit.setLocation(new Point(122,82));
			linePattern_AEdit.setSize(new Point(80,20));
			linePattern_AEdit.setTabIndex(19);
			linePattern_AEdit.setText("");
			linePattern_AEdit.setSpinnerWidth(16);
			linePattern_AEdit.setValue(0.0);
			linePattern_AEdit.setShowEquationForError(true);
			linePattern_AEdit.setVisible(false);

		    linePattern_NLabel.setControlID("linePattern_NLabel");
			linePattern_NLabel.setLocation(new Point(8,119));
			linePattern_NLabel.setSize(new Point(100,30));
			linePattern_NLabel.setTabIndex(20);
			linePattern_NLabel.setTabStop(false);
			linePattern_NLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_N"));
			linePattern_NLabel.setTextAlign(4);
			linePattern_NLabel.setVisible(false);

		    linePattern_NEdit.setControlID("linePattern_NEdit");
			linePattern_NEdit.setBackColor(Color.CONTROL);
			linePattern_NEdit.setCursor(Cursor.DEFAULT);
			linePattern_NEdit.setLocation(new Point(122,119));
			linePattern_NEdit.setSize(new Point(80,20));
			linePattern_NEdit.setTabIndex(21);
			linePattern_NEdit.setText("");
			linePattern_NEdit.setSpinnerWidth(16);
			linePattern_NEdit.setValue(0.0);
			linePattern_NEdit.setShowEquationForError(true);
			linePattern_NEdit.setVisible(false);
			
		    // Arc rows sit 27 pixels apart at y 30, 57, 84 and 111, with edits at x 142. Unlike
		    // the line, circle and grid groups, these arc controls get no setVisible(false) here;
		    // setHolePattern sets their visibility.
		    arcPattern_RLabel.setControlID("arcPattern_RLabel");
			arcPattern_RLabel.setLocation(new Point(8,30));
			arcPattern_RLabel.setSize(new Point(120,20));
			arcPattern_RLabel.setTabIndex(5);
			arcPattern_RLabel.setTabStop(false);
			arcPattern_RLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_R"));
			arcPattern_RLabel.setTextAlign(4);

		    arcPattern_REdit.setControlID("arcPattern_REdit");
			arcPattern_REdit.setBackColor(Color.CONTROL);
			arcPattern_REdit.setCursor(Cursor.DEFAULT);
			arcPattern_REdit.setLocation(new Point(142,30));
			arcPattern_REdit.setSize(new Point(80,20));
			arcPattern_REdit.setTabIndex(22);
			arcPattern_REdit.setText("");
			arcPattern_REdit.setSpinnerWidth(16);
			arcPattern_REdit.setValue(0.0);
			arcPattern_REdit.setShowEquationForError(true);

		    arcPattern_SALabel.setControlID("arcPattern_SALabel");
			arcPattern_SALabel.setLocation(new Point(8,57));
			arcPattern_SALabel.setSize(new Point(120,20));
			arcPattern_SALabel.setTabIndex(23);
			arcPattern_SALabel.setTabStop(false);
			arcPattern_SALabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_SA"));
			arcPattern_SALabel.setTextAlign(4);

		    arcPattern_SAEdit.setControlID("arcPattern_SAEdit");
			arcPattern_SAEdit.setBackColor(Color.CONTROL);
			arcPattern_SAEdit.setCursor(Cursor.DEFAULT);
			arcPattern_SAEdit.setLocation(new Point(142,57));
			arcPattern_SAEdit.setSize(new Point(80,20));
			arcPattern_SAEdit.setTabIndex(24);
			arcPattern_SAEdit.setText("");
			arcPattern_SAEdit.setSpinnerWidth(16);
			arcPattern_SAEdit.setValue(0.0);
			arcPattern_SAEdit.setShowEquationForError(true);

		    arcPattern_PALabel.setControlID("arcPattern_PALabel");
			arcPattern_PALabel.setLocation(new Point(8,84));
			arcPattern_PALabel.setSize(new Point(120,20));
			arcPattern_PALabel.setTabIndex(25);
			arcPattern_PALabel.setTabStop(false);
			arcPattern_PALabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_PA"));
			arcPattern_PALabel.setTextAlign(4);

		    arcPattern_PAEdit.setControlID("arcPattern_PAEdit");
			arcPattern_PAEdit.setBackColor(Color.CONTROL);
			arcPattern_PAEdit.setCursor(Cursor.DEFAULT);
			arcPattern_PAEdit.setLocation(new Point(142,84));
			arcPattern_PAEdit.setSize(new Point(80,20));
			arcPattern_PAEdit.setTabIndex(26);
			arcPattern_PAEdit.setText("");
			arcPattern_PAEdit.setSpinnerWidth(16);
			arcPattern_PAEdit.setValue(0.0);
			arcPattern_PAEdit.setShowEquationForError(true);

		    arcPattern_NLabel.setControlID("arcPattern_NLabel");
			arcPattern_NLabel.setLocation(new Point(8,111));
			arcPattern_NLabel.setSize(new Point(120,20));
			arcPattern_NLabel.setTabIndex(27);
			arcPattern_NLabel.setTabStop(false);
			arcPattern_NLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_N"));
			arcPattern_NLabel.setTextAlign(4);

		    arcPattern_NEdit.setControlID("arcPattern_NEdit");
			arcPattern_NEdit.setBackColor(Color.CONTROL);
			arcPattern_NEdit.setCursor(Cursor.DEFAULT);
			arcPattern_NEdit.setLocation(new Point(142,111));
			arcPattern_NEdit.setSize(new Point(80,20));
			arcPattern_NEdit.setTabIndex(28);
			arcPattern_NEdit.setText("");
			arcPattern_NEdit.setSpinnerWidth(16);
			arcPattern_NEdit.setValue(0.0);
			arcPattern_NEdit.setShowEquationForError(true);

		    // Circle rows sit 37 pixels apart at y 30, 67 and 104, with labels at x 20 and edits
		    // at x 140.
		    circlePattern_RLabel.setControlID("circlePattern_RLabel");
			circlePattern_RLabel.setLocation(new Point(20,30));
			circlePattern_RLabel.setSize(new Point(100,30));
			circlePattern_RLabel.setTabIndex(29);
			circlePattern_RLabel.setTabStop(false);
			circlePattern_RLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_R"));
			circlePattern_RLabel.setTextAlign(4);
			circlePattern_RLabel.setVisible(false);
			
		    circlePattern_REdit.setControlID("circlePattern_REdit");
			circlePattern_REdit.setBackColor(Color.CONTROL);
			circlePattern_REdit.setCursor(Cursor.DEFAULT);
			circlePattern_REdit.setLocation(new Point(140,30));
			circlePattern_REdit.setSize(new Point(80,20));
			circlePattern_REdit.setTabIndex(30);
			circlePattern_REdit.setText("");
			circlePattern_REdit.setSpinnerWidth(16);
			circlePattern_REdit.setValue(0.0);
			circlePattern_REdit.setShowEquationForError(true);
			circlePattern_REdit.setVisible(false);
			
		    circlePattern_SALabel.setControlID("circlePattern_SALabel");
			circlePattern_SALabel.setLocation(new Point(20,67));
			circlePattern_SALabel.setSize(new Point(100,30));
			circlePattern_SALabel.setTabIndex(31);
			circlePattern_SALabel.setTabStop(false);
			circlePattern_SALabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_SA"));
			circlePattern_SALabel.setTextAlign(4);
			circlePattern_SALabel.setVisible(false);
			
		    circlePattern_SAEdit.setControlID("circlePattern_SAEdit");
			circlePattern_SAEdit.setBackColor(Color.CONTROL);
			circlePattern_SAEdit.setCursor(Cursor.DEFAULT);
			circlePattern_SAEdit.setLocation(new Point(140,67));
			circlePattern_SAEdit.setSize(new Point(80,20));
			circlePattern_SAEdit.setTabIndex(32);
			circlePattern_SAEdit.setText("");
			circlePattern_SAEdit.setSpinnerWidth(16);
			circlePattern_SAEdit.setValue(0.0);
			circlePattern_SAEdit.setShowEquationForError(true);
			circlePattern_SAEdit.setVisible(false);
			
		    circlePattern_NLabel.setControlID("circlePattern_NLabel");
			circlePattern_NLabel.setLocation(new Point(20,104));
			circlePattern_NLabel.setSize(new Point(100,30));
			circlePattern_NLabel.setTabIndex(33);
			circlePattern_NLabel.setTabStop(false);
			circlePattern_NLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_N"));
			circlePattern_NLabel.setTextAlign(4);
			circlePattern_NLabel.setVisible(false);
			
		    circlePattern_NEdit.setControlID("circlePattern_NEdit");
			circlePattern_NEdit.setBackColor(Color.CONTROL);
			circlePattern_NEdit.setCursor(Cursor.DEFAULT);
			circlePattern_NEdit.setLocation(new Point(140,104));
			circlePattern_NEdit.setSize(new Point(80,20));
			circlePattern_NEdit.setTabIndex(34);
			circlePattern_NEdit.setText("");
			circlePattern_NEdit.setSpinnerWidth(16);
			circlePattern_NEdit.setValue(0.0);
			circlePattern_NEdit.setShowEquationForError(true);
			circlePattern_NEdit.setVisible(false);

		    // Grid rows sit 27 pixels apart at y 30, 57, 84, 111 and 138, five rows in all, with
		    // edits at x 132.
		    gridPattern_PXLabel.setControlID("gridPattern_PXLabel");
			gridPattern_PXLabel.setLocation(new Point(8,30));
			gridPattern_PXLabel.setSize(new Point(120,20));
			gridPattern_PXLabel.setTabIndex(35);
			gridPattern_PXLabel.setTabStop(false);
			gridPattern_PXLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_PX"));
			gridPattern_PXLabel.setTextAlign(4);
			gridPattern_PXLabel.setVisible(false);

		    gridPattern_PXEdit.setControlID("gridPattern_PXEdit");
			gridPattern_PXEdit.setBackColor(Color.CONTROL);
			gridPattern_PXEdit.setCursor(Cursor.DEFAULT);
			gridPattern_PXEdit.setLocation(new Point(132,30));
			gridPattern_PXEdit.setSize(new Point(80,20));
			gridPattern_PXEdit.setTabIndex(36);
			gridPattern_PXEdit.setText("");
			gridPattern_PXEdit.setSpinnerWidth(16);
			gridPattern_PXEdit.setValue(0.0);
			gridPattern_PXEdit.setShowEquationForError(true);
			gridPattern_PXEdit.setVisible(false);
			
		    gridPattern_PYLabel.setControlID("gridPattern_PYLabel");
			gridPattern_PYLabel.setLocation(new Point(8,57));
			gridPattern_PYLabel.setSize(new Point(120,20));
			gridPattern_PYLabel.setTabIndex(37);
			gridPattern_PYLabel.setTabStop(false);
			gridPattern_PYLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_PY"));
			gridPattern_PYLabel.setTextAlign(4);
			gridPattern_PYLabel.setVisible(false);

		    gridPattern_PYEdit.setControlID("gridPattern_PYEdit");
			gridPattern_PYEdit.setBackColor(Color.CONTROL);
			gridPattern_PYEdit.setCursor(Cursor.DEFAULT);
			gridPattern_PYEdit.setLocation(new Point(132,57));
			gridPattern_PYEdit.setSize(new Point(80,20));
			gridPattern_PYEdit.setTabIndex(38);
			gridPattern_PYEdit.setText("");
			gridPattern_PYEdit.setSpinnerWidth(16);
			gridPattern_PYEdit.setValue(0.0);
			gridPattern_PYEdit.setShowEquationForError(true);
			gridPattern_PYEdit.setVisible(false);
			
		    gridPattern_NXLabel.setControlID("gridPattern_NXLabel");
			gridPattern_NXLabel.setLocation(new Point(8,84));
			gridPattern_NXLabel.setSize(new Point(120,20));
			gridPattern_NXLabel.setTabIndex(39);
			gridPattern_NXLabel.setTabStop(false);
			gridPattern_NXLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_NX"));
			gridPattern_NXLabel.setTextAlign(4);
			gridPattern_NXLabel.setVisible(false);

		    gridPattern_NXEdit.setControlID("gridPattern_NXEdit");
			gridPattern_NXEdit.setBackColor(Color.CONTROL);
			gridPattern_NXEdit.setCursor(Cursor.DEFAULT);
			gridPattern_NXEdit.setLocation(new Point(132,84));
			gridPattern_NXEdit.setSize(new Point(80,20));
			gridPattern_NXEdit.setTabIndex(40);
			gridPattern_NXEdit.setText("");
			gridPattern_NXEdit.setSpinnerWidth(16);
			gridPattern_NXEdit.setValue(0.0);
			gridPattern_NXEdit.setShowEquationForError(true);
			gridPattern_NXEdit.setVisible(false);
			
		    gridPattern_NYLabel.setControlID("gridPattern_NYLabel");
			gridPattern_NYLabel.setLocation(new Point(8,111));
			gridPattern_NYLabel.setSize(new Point(120,20));
			gridPattern_NYLabel.setTabIndex(41);
			gridPattern_NYLabel.setTabStop(false);
			gridPattern_NYLabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_NY"));
			gridPattern_NYLabel.setTextAlign(4);
			gridPattern_NYLabel.setVisible(false);

		    gridPattern_NYEdit.setControlID("gridPattern_NYEdit");
			gridPattern_NYEdit.setBackColor(Color.CONTROL);
			gridPattern_NYEdit.setCursor(Cursor.DEFAULT);
			gridPattern_NYEdit.setLocation(new Point(132,111));
			gridPattern_NYEdit.setSize(new Point(80,20));
			gridPattern_NYEdit.setTabIndex(42);
			gridPattern_NYEdit.setText("");
			gridPattern_NYEdit.setSpinnerWidth(16);
			gridPattern_NYEdit.setValue(0.0);
			gridPattern_NYEdit.setShowEquationForError(true);
			gridPattern_NYEdit.setVisible(false);
			
		    gridPattern_ALabel.setControlID("gridPattern_ALabel");
			gridPattern_ALabel.setLocation(new Point(8,138));
			gridPattern_ALabel.setSize(new Point(120,20));
			gridPattern_ALabel.setTabIndex(43);
			gridPattern_ALabel.setTabStop(false);
			gridPattern_ALabel.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_A"));
			gridPattern_ALabel.setTextAlign(4);
			gridPattern_ALabel.setVisible(false);

		    gridPattern_AEdit.setControlID("gridPattern_AEdit");
			gridPattern_AEdit.setBackColor(Color.CONTROL);
			gridPattern_AEdit.setCursor(Cursor.DEFAULT);
			gridPattern_AEdit.setLocation(new Point(132,138));
			gridPattern_AEdit.setSize(new Point(80,20));
			gridPattern_AEdit.setTabIndex(44);
			gridPattern_AEdit.setText("");
			gridPattern_AEdit.setSpinnerWidth(16);
			gridPattern_AEdit.setValue(0.0);
			gridPattern_AEdit.setShowEquationForError(true);
			gridPattern_AEdit.setVisible(false);

		    // The angle-vector check sits below the parameter rows and starts unchecked in
		    // two-state mode. onClickAngleVectorCheck sends its state to the mediator.
		    holeAngleVectorCheck.setControlID("holeAngleVectorCheck");
			holeAngleVectorCheck.setLocation(new Point(30,155));
			holeAngleVectorCheck.setSize(new Point(150,20));
			holeAngleVectorCheck.setTabIndex(45);
			holeAngleVectorCheck.setChecked(false);
			holeAngleVectorCheck.setThreeState(false);
			holeAngleVectorCheck.setText(LString.getLocalizedString("DLG_HoleStandard_PatternParameter_AngleVector"));
			holeAngleVectorCheck.setCheckState(0);
			holeAngleVectorCheck.addOnClick(new com.ms.wfc.core.EventHandler(this,"onClickAngleVectorCheck"));
			
            // Only three controls belong directly to the page; everything else is a child of one
            // of the two group boxes set up below.
            setNewControls(new com.ms.wfc.ui.Control[]{
			    patternTypesPictureBox,
			    patternTypesGroupBox,
			    patternParameterGroupBox
            });
			patternTypesGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{
			    singlePatternButton,
			    linePatternButton,
			    arcPatternButton,
			    circlePatternButton,
			    gridXPatternButton,
			    gridYPatternButton
            });
            // Children of the parameter box. The base-hole block and the four parameter groups
            // overlap, and setHolePattern's show* calls keep only the right ones visible.
            patternParameterGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
				offsetTypesLabel,
				centerOffsetButton,
				offsetTypesPictureBox,
				upperLeftOffsetButton,
                upperRightOffsetButton,
				lowerLeftOffsetButton,
				lowerRightOffsetButton,
				linePattern_PLabel,
				linePattern_PEdit,
				linePattern_ALabel,
				linePattern_AEdit,
				linePattern_NLabel,
				linePattern_NEdit,
				arcPattern_RLabel,
				arcPattern_REdit,
				arcPattern_SALabel,
				arcPattern_SAEdit,
				arcPattern_PALabel,
				arcPattern_PAEdit,
				arcPattern_NLabel,
				arcPattern_NEdit,
				circlePattern_RLabel,
				circlePattern_REdit,
				circlePattern_SALabel,
				circlePattern_SAEdit,
				circlePattern_NLabel,
				circlePattern_NEdit,
				gridPattern_PXLabel,
				gridPattern_PXEdit,
				gridPattern_PYLabel,
				gridPattern_PYEdit,
				gridPattern_NXLabel,
				gridPattern_NXEdit,
				gridPattern_NYLabel,
				gridPattern_NYEdit,
				gridPattern_ALabel,
				gridPattern_AEdit,
                holeAngleVectorCheck
            });
       	}
	
		/// <summary>
		/// Ties linePattern_PEdit to the mediator's pitch parameter. It writes only while the
		/// current pattern is a LineShapePattern.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class LinePitchDecorator : com.renvonix.engineering.ui.EquationDecorator {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			/// <summary>
			/// Supplies the mediator's pitch parameter to the base decorator.
			/// </summary>
			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getPitch();
			}

			/// <summary>
			/// The type check drops the write while any other pattern is active, so this hidden
			/// edit cannot change the pitch for, say, an arc pattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is LineShapePattern) {
					sketchPatternMediator.setPitch(value);
				}
			}
			
			/// <summary>
			/// The editor and edit go to the base EquationDecorator; the page and mediator are kept
			/// here.
			/// </summary>
			public LinePitchDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties linePattern_AEdit to the mediator's start angle. The arc, circle and grid
		/// start-angle decorators read the same parameter.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class LineStartAngleDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getStartAngle();
			}

			/// <summary>
			/// The start angle is shared by four decorators, so only the one matching the current
			/// pattern, here a LineShapePattern, may write it.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is LineShapePattern) {
					sketchPatternMediator.setStartAngle(value);
				}
			}
			
			public LineStartAngleDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit, SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties linePattern_NEdit to the mediator's shape count, which the arc and circle count
		/// decorators also read.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class LineNumShapesDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getNumShapes();
			}

			/// <summary>
			/// The write happens only for a LineShapePattern, so this edit and the arc and circle
			/// count edits cannot overwrite each other.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is LineShapePattern) {
					sketchPatternMediator.setNumShapes(value);
				}
			}
			
			public LineNumShapesDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor,com.renvonix.engineering.ui.MeasurementEdit edit, SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties arcPattern_REdit to the mediator's pattern radius, the same parameter that
		/// CircleRadiusDecorator reads.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class ArcRadiusDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getPatternRadius();
			}

			/// <summary>
			/// The write happens only while the pattern is an ArcShapePattern; a circle pattern's
			/// radius is changed through CircleRadiusDecorator instead.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is ArcShapePattern) {
					sketchPatternMediator.setPatternRadius(value);
				}
			}
			
			public ArcRadiusDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties arcPattern_SAEdit to the shared start-angle parameter for arc patterns.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class ArcStartAngleDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getStartAngle();
			}

			/// <summary>
			/// Writes only for an ArcShapePattern, following the same rule as the other start-angle
			/// decorators.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is ArcShapePattern) {
					sketchPatternMediator.setStartAngle(value);
				}
			}
			
			public ArcStartAngleDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor,com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties arcPattern_PAEdit to the mediator's pitch angle. It is the only decorator that
		/// touches that parameter.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class ArcPitchAngleDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getPitchAngle();
			}

			/// <summary>
			/// Even though no other decorator shares this parameter, the write still waits for an
			/// ArcShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is ArcShapePattern) {
					sketchPatternMediator.setPitchAngle(value);
				}
			}
			
			public ArcPitchAngleDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit, SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties arcPattern_NEdit to the shared shape-count parameter for arc patterns.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class ArcNumShapesDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getNumShapes();
			}

			/// <summary>
			/// Writes only for an ArcShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is ArcShapePattern) {
					sketchPatternMediator.setNumShapes(value);
				}
			}
			
			public ArcNumShapesDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties circlePattern_REdit to the pattern radius, which is shared with the arc radius
		/// decorator.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class CircleRadiusDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getPatternRadius();
			}

			/// <summary>
			/// Writes only for a CircleShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is CircleShapePattern) {
					sketchPatternMediator.setPatternRadius(value);
				}
			}
			
			public CircleRadiusDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties circlePattern_SAEdit to the shared start angle for circle patterns.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class CircleStartAngleDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getStartAngle();
			}

			/// <summary>
			/// Writes only for a CircleShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is CircleShapePattern) {
					sketchPatternMediator.setStartAngle(value);
				}
			}
			
			public CircleStartAngleDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties circlePattern_NEdit to the shared shape count for circle patterns.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class CircleNumShapesDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getNumShapes();
			}

			/// <summary>
			/// Writes only for a CircleShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is CircleShapePattern) {
					sketchPatternMediator.setNumShapes(value);
				}
			}
			
			public CircleNumShapesDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}

		/// <summary>
		/// Ties gridPattern_PXEdit to the mediator's X pitch. Together with the other four grid
		/// decorators, it accepts any pattern that is a GridShapePattern.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class GridPitchXDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getPitchX();
			}

			/// <summary>
			/// The check uses the GridShapePattern type, not GridXShapePattern or
			/// GridYShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is GridShapePattern) {
					sketchPatternMediator.setPitchX(value);
				}
			}
			
			public GridPitchXDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties gridPattern_PYEdit to the mediator's Y pitch for grid patterns.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class GridPitchYDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getPitchY();
			}

			/// <summary>
			/// Writes only for a GridShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is GridShapePattern) {
					sketchPatternMediator.setPitchY(value);
				}
			}
			
			public GridPitchYDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties gridPattern_NXEdit to the mediator's shape count along X.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class GridNumShapesXDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getNumShapesX();
			}

			/// <summary>
			/// Writes only for a GridShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is GridShapePattern) {
					sketchPatternMediator.setNumShapesX(value);
				}
			}
			
			public GridNumShapesXDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor,com.renvonix.engineering.ui.MeasurementEdit edit, SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties gridPattern_NYEdit to the mediator's shape count along Y.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class GridNumShapesYDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getNumShapesY();
			}

			/// <summary>
			/// Writes only for a GridShapePattern.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is GridShapePattern) {
					sketchPatternMediator.setNumShapesY(value);
				}
			}
			
			public GridNumShapesYDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
		/// <summary>
		/// Ties gridPattern_AEdit to the shared start-angle parameter for grid patterns.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute,com.ms.vjsharp.cor.JavaFlags(32)]
		public class GridStartAngleDecorator : com.renvonix.engineering.ui.EquationDecorator {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

			public override com.renvonix.parametrics.IParameter getParameter() {
				return sketchPatternMediator.getStartAngle();
			}

			/// <summary>
			/// Writes only for a GridShapePattern, which completes the four-way split of the start
			/// angle among the pattern types.
			/// </summary>
			public override void setParameterValue(object value) {
				if (sketchPatternMediator.getShapePattern() is GridShapePattern) {
					sketchPatternMediator.setStartAngle(value);
				}
			}
			
			public GridStartAngleDecorator(HoleStandardPage page,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit,SketchPatternMediator sketchPatternMediator) 
				: base(editor,edit) {
                this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
		
        /// <summary>
        /// Dialog glue for the page. It refreshes the page when the mediator reports a change,
        /// closes the dialog once the mediator is no longer active, and decides what OK does.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32),com.ms.vjsharp.cor.InnerAttribute]
		public class HoleStandardPageHelper : PageHelper {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private com.renvonix.engineering.app.HoleStandardPage page;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SketchPatternMediator sketchPatternMediator;

            /// <summary>
            /// If the mediator has become inactive, the dialog is cancelled and the page is not
            /// refreshed. Otherwise the page pulls the new state through updateStandardHoleDialog.
            /// </summary>
            public override void updatePageHelper(object argument) {
                if ((!sketchPatternMediator.isActive())){
                    this.processCancel(this.getDialog());
                    return;
                }
                page.updateStandardHoleDialog();
			}

            /// <summary>
            /// In editing mode OK goes through the base processOk; otherwise the mediator applies
            /// the pattern directly. Both paths return true.
            /// </summary>
            public override bool processOk(StandardDialog dialog) {
                if (sketchPatternMediator.isInEditingMode()) {
					base.processOk(dialog);
                    return true;
				}
				sketchPatternMediator.apply();
                return true;
			}
			/// <summary>
			/// The page is passed as the control to the base helper, and the mediator as the base
			/// Mediator; the page reference and the typed mediator are kept here for the overrides.
			/// </summary>
			public HoleStandardPageHelper(HoleStandardPage page,com.ms.wfc.ui.UserControl control,com.renvonix.utils.Mediator mediator,SketchPatternMediator sketchPatternMediator) : base (control,mediator) {
				this.page = page;
				this.sketchPatternMediator = sketchPatternMediator;
			}
		}
	}
}
