using System;
using System.Resources;

using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.design.app;
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.parametrics;
using com.renvonix.ui;



namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Summary description for DD extension form 
	/// </summary>
    public class HoleSingleDPage : HoleStandardPage
    {
        private StandardBrowser owner = null;
        private EquationDecorator lengthDecorator;
        private EquationDecorator widthDecorator;
        private EquationDecorator angleDecorator;
        // Form Controls -------------------------
        FlatPictureBox pictureBox = new FlatPictureBox();
        FlatLabel lengthLabel = new FlatLabel();
        DistanceEdit lengthEdit = new DistanceEdit();
        FlatLabel widthLabel = new FlatLabel();
        DistanceEdit widthEdit = new DistanceEdit();
        FlatLabel angleLabel = new FlatLabel();
        AngleEdit angleEdit = new AngleEdit();
        //----------------------------------------
        
        private HoleSingleDPage(StandardBrowser owner, BlockListener listener, SketchPatternMediator sketchPatternMediator)
            : base(owner, listener, sketchPatternMediator)
        {
            this.ShowBaseHoleForD();
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(SingleDShape)));
            this.setLocalizationMode(2);

            this.owner = owner;
            this.listener = listener;
            this.sketchPatternMediator = sketchPatternMediator;
            lengthEdit.setContext(listener.getContext());
            widthEdit.setContext(listener.getContext());
            angleEdit.setContext(listener.getContext());
            initForm();
            initMediator(sketchPatternMediator);
            initResources();

            setHelpID("HoleStandard_SingleD");
            //Set to land scape mode
            this.setLayout(0);



        }

        public override void onDispose(Event e)
        {
            base.onDispose(e);
            lengthDecorator.setBuddy(null);
            widthDecorator.setBuddy(null);
            angleDecorator.setBuddy(null);
        }


        public static void show(StandardBrowser owner,
                       BlockListener listener,
                       BlockDefinitionContext context,
                       bool isEditing)
        {
            HoleSingleDPage page = new HoleSingleDPage(owner, listener, context.getSketchPatternMediator());
            HoleStandardPage.show(page, owner, listener, context, isEditing);
        }


        private void initMediator(SketchPatternMediator sketchPatternMediator)
        {

            this.sketchPatternMediator = sketchPatternMediator;

            // Init SketchPatternMediator once only. This call only sets the basic parameter types.
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(SingleDShape)));

            lengthDecorator = new HoleSingleDLengthDecorator(this, (DesignEditor)(object)owner, lengthEdit, sketchPatternMediator);
            lengthDecorator.setControlID("holeSingleD_lengthDecorator");
            lengthDecorator.setAssembly(GetType().Assembly);        // Required for optimal performance.

            widthDecorator = new HoleSingleDWidthDecorator(this, (DesignEditor)(object)owner, widthEdit, sketchPatternMediator);
            widthDecorator.setControlID("holeSingleD_widthDecorator");
            widthDecorator.setAssembly(GetType().Assembly);        // Required for optimal performance.

            angleDecorator = new HoleSingleDAngleDecorator(this, (DesignEditor)(object)owner, angleEdit, sketchPatternMediator);
            angleDecorator.setControlID("holeSingleD_angleDecorator");
            angleDecorator.setAssembly(GetType().Assembly);        // Required for optimal performance.

            updateStandardHoleDialog();
        }


        public override void updateDialog()
        {   // Called when the SketchPatternMediator has new values.  
            // SETUP YOUR DIALOG CONTROLS WITH THE VALUES FROM THE SketchPatternMediator HERE
            // DO NOT SET VALUES TO THE SketchPatternMediator HERE

            lengthDecorator.resetValue();
            widthDecorator.resetValue();
            angleDecorator.resetValue();

        }

        private void initResources()
        {
            pictureBox.setImage(getTransparentBitmap("HOLE_SINGLED_BMP"));
            lengthEdit.setCaptionLabel(lengthLabel);
            widthEdit.setCaptionLabel(widthLabel);
            angleEdit.setCaptionLabel(angleLabel);
        }

        private void initForm()
        {
            // Do not edit in the DesignerAids:
            this.setText(LString.getLocalizedString("HoleStandard_SingleD"));

            pictureBox.setLocation(new Point(8, 10));
            pictureBox.setSize(new Point(120, 120));
            pictureBox.setBorderStyle(BorderStyle.NONE);
            pictureBox.setTabIndex(1);
            pictureBox.setTabStop(false);
            pictureBox.setText("");
            pictureBox.setSizeMode(PictureBoxSizeMode.STRETCHIMAGE);


            lengthLabel.setControlID("holeSingleD_LengthLabel");
            lengthLabel.setLocation(new Point(150, 20));
            lengthLabel.setSize(new Point(100, 30));
            lengthLabel.setTabIndex(2);
            lengthLabel.setTabStop(false);
            lengthLabel.setText(LString.getLocalizedString("DLG_HoleStandard_XL"));
            lengthLabel.setVisible(true);
            lengthLabel.setTextAlign(ContentAlignment.MIDDLELEFT);

            lengthEdit.setControlID("holeSingleD_LengthEdit");
            lengthEdit.setBackColor(Color.CONTROL);
            lengthEdit.setCursor(Cursor.DEFAULT);
            lengthEdit.setLocation(new Point(270, 20));
            lengthEdit.setSize(new Point(80, 20));
            lengthEdit.setTabIndex(3);
            lengthEdit.setText("");
            lengthEdit.setSpinnerWidth(16);
            lengthEdit.setVisible(true);
            lengthEdit.setValue(0);

            widthLabel.setControlID("holeSingleD_WidthLabel");
            widthLabel.setLocation(new Point(150, 60));
            widthLabel.setSize(new Point(100, 30));
            widthLabel.setTabIndex(4);
            widthLabel.setTabStop(false);
            widthLabel.setText(LString.getLocalizedString("DLG_HoleStandard_YL"));
            widthLabel.setVisible(true);
            widthLabel.setTextAlign(ContentAlignment.MIDDLELEFT);

            widthEdit.setControlID("holeSingleD_WidthEdit");
            widthEdit.setBackColor(Color.CONTROL);
            widthEdit.setCursor(Cursor.DEFAULT);
            widthEdit.setLocation(new Point(270, 60));
            widthEdit.setSize(new Point(80, 20));
            widthEdit.setTabIndex(5);
            widthEdit.setText("");
            widthEdit.setSpinnerWidth(16);
            widthEdit.setVisible(true);
            widthEdit.setValue(0);

            angleLabel.setControlID("holeSingleD_AngleLabel");
            angleLabel.setLocation(new Point(150, 100));
            angleLabel.setSize(new Point(100, 30));
            angleLabel.setTabIndex(6);
            angleLabel.setTabStop(false);
            angleLabel.setText(LString.getLocalizedString("DLG_HoleStandard_A"));
            angleLabel.setVisible(true);
            angleLabel.setTextAlign(ContentAlignment.MIDDLELEFT);

            angleEdit.setControlID("holeSingleD_AngleEdit");
            angleEdit.setBackColor(Color.CONTROL);
            angleEdit.setLocation(new Point(270, 100));
            angleEdit.setSize(new Point(80, 20));
            angleEdit.setSize(new Point(80, 20));
            angleEdit.setTabIndex(7);
            angleEdit.setText("");
            angleEdit.setSpinnerWidth(16);
            angleEdit.setVisible(true);
            angleEdit.setValue(0);
                        



            // Do not modify:
            setNewControls(new Control[] { pictureBox, lengthLabel, lengthEdit, widthLabel, widthEdit, angleLabel, angleEdit });
        }

        // -------------------- Mediator Adapters -----------------
        public class HoleSingleDLengthDecorator : EquationDecorator 
        {
            public HoleSingleDLengthDecorator(HoleSingleDPage dummy, IEngineeringWorkspaceEditor owner, MeasurementEdit svc,
                                SketchPatternMediator spMed)
                : base(owner, svc)
            {
                sketchPatternMediator = spMed;
            }

            public readonly SketchPatternMediator sketchPatternMediator = null;

            public override IParameter getParameter()
            {
                return sketchPatternMediator.getLength();
            }

            public override void setParameterValue(Object value)
            {
                sketchPatternMediator.setLength(value);
            }

        }


        public class HoleSingleDWidthDecorator : EquationDecorator 
        {
            public HoleSingleDWidthDecorator(HoleSingleDPage dummy, IEngineeringWorkspaceEditor owner, MeasurementEdit svc,
                                SketchPatternMediator spMed)
                : base(owner, svc)
            {
                sketchPatternMediator = spMed;
            }

            public readonly SketchPatternMediator sketchPatternMediator = null;

            public override IParameter getParameter()
            {
                return sketchPatternMediator.getWidth();
            }


            public override void setParameterValue(Object value)
            {
                sketchPatternMediator.setWidth(value);
            }

        }



        public class HoleSingleDAngleDecorator : EquationDecorator 
        {
            public HoleSingleDAngleDecorator(HoleSingleDPage dummy, IEngineeringWorkspaceEditor owner, MeasurementEdit svc,
                                SketchPatternMediator spMed)
                : base(owner, svc)
            {
                sketchPatternMediator = spMed;
            }

            public readonly SketchPatternMediator sketchPatternMediator = null;

            public override IParameter getParameter()
            {
                return sketchPatternMediator.getShapeAngle();
            }



            public override void setParameterValue(Object value)
            {
                sketchPatternMediator.setShapeAngle(value);
            }

        }




    }

}   // End of Namespace
