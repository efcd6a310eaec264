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
    public class HoleSquarePage : HoleStandardPage
    {
        private StandardBrowser owner = null;
        private EquationDecorator lengthDecorator;
        private EquationDecorator angleDecorator;
        // Form Controls -------------------------
        FlatPictureBox pictureBox = new FlatPictureBox();
        FlatLabel sideLabel = new FlatLabel();
        DistanceEdit sideEdit = new DistanceEdit();
        FlatLabel angleLabel = new FlatLabel();
        AngleEdit angleEdit = new AngleEdit();
        //----------------------------------------

        private HoleSquarePage(StandardBrowser owner, BlockListener listener, SketchPatternMediator sketchPatternMediator)
            : base(owner, listener, sketchPatternMediator)
        {
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(SquareShape)));
            this.setLocalizationMode(2);

            this.owner = owner;
            this.listener = listener;
            this.sketchPatternMediator = sketchPatternMediator;
            sideEdit.setContext(listener.getContext());
            angleEdit.setContext(listener.getContext());
            initForm();
            initMediator(sketchPatternMediator);
            initResources();

            setHelpID("HoleStandard_Square");
            //Set to land scape mode
            this.setLayout(0);



        }


        public static void show(StandardBrowser owner,
                             BlockListener listener,
                             BlockDefinitionContext context,
                             bool isEditing)
        {
            HoleSquarePage page = new HoleSquarePage(owner, listener, context.getSketchPatternMediator());
            HoleStandardPage.show(page, owner, listener, context, isEditing);
        }

        public override void onDispose(Event e)
        {
            base.onDispose(e);
            lengthDecorator.setBuddy(null);
            angleDecorator.setBuddy(null);
        }


        private void initMediator(SketchPatternMediator sketchPatternMediator)
        {

            this.sketchPatternMediator = sketchPatternMediator;
            // Init SketchPatternMediator once only. This call only sets the basic parameter types.
            sketchPatternMediator.setShape(java.lang.Class.FromType(typeof(SquareShape)));

            lengthDecorator = new HoleSquareLengthDecorator(this, (DesignEditor)(object)owner, sideEdit, sketchPatternMediator);
            lengthDecorator.setControlID("holeSqure_lengthDecorator");
            lengthDecorator.setAssembly(GetType().Assembly);        // Required for optimal performance.

            angleDecorator = new HoleSquareAngleDecorator(this, (DesignEditor)(object)owner, angleEdit, sketchPatternMediator);
            angleDecorator.setControlID("holeSqure_angleDecorator");
            angleDecorator.setAssembly(GetType().Assembly);        // Required for optimal performance.

            updateStandardHoleDialog();
        }


        public override void updateDialog()
        {   // Called when the SketchPatternMediator has new values.  
            // SETUP YOUR DIALOG CONTROLS WITH THE VALUES FROM THE SketchPatternMediator HERE
            // DO NOT SET VALUES TO THE SketchPatternMediator HERE

            lengthDecorator.resetValue();
            angleDecorator.resetValue();
        }

        private void initResources()
        {
            pictureBox.setImage(getTransparentBitmap("HOLE_SQUARE_BMP"));
            sideEdit.setCaptionLabel(sideLabel);
            angleEdit.setCaptionLabel(angleLabel);
        }

        private void initForm()
        {
            // Do not edit in the DesignerAids:
            this.setText(LString.getLocalizedString("HoleStandard_Square"));

            pictureBox.setLocation(new Point(8, 10));
            pictureBox.setSize(new Point(120, 120));
            pictureBox.setBorderStyle(BorderStyle.NONE);
            pictureBox.setBackColor(Color.CONTROL);
            pictureBox.setTabIndex(1);
            pictureBox.setTabStop(false);
            pictureBox.setText("");
            pictureBox.setSizeMode(PictureBoxSizeMode.STRETCHIMAGE);


            sideLabel.setControlID("holeSqure_PLabel");
            sideLabel.setLocation(new Point(150, 40));
            sideLabel.setSize(new Point(100, 30));
            sideLabel.setTabIndex(2);
            sideLabel.setTabStop(false);
            sideLabel.setText(LString.getLocalizedString("DLG_HoleStandard_XL"));
            sideLabel.setVisible(true);
            sideLabel.setTextAlign(ContentAlignment.MIDDLELEFT);

            sideEdit.setControlID("holeSqure_SideEdit");
            sideEdit.setBackColor(Color.CONTROL);
            sideEdit.setCursor(Cursor.DEFAULT);
            sideEdit.setLocation(new Point(270, 40));
            sideEdit.setSize(new Point(80, 20));
            sideEdit.setTabIndex(3);
            sideEdit.setText("");
            sideEdit.setSpinnerWidth(16);
            sideEdit.setVisible(true);
            sideEdit.setValue(0);

            angleLabel.setControlID("holeSqure_AngleLabel");
            angleLabel.setLocation(new Point(150, 80));
            angleLabel.setSize(new Point(100, 30));
            angleLabel.setTabIndex(4);
            angleLabel.setTabStop(false);
            angleLabel.setText(LString.getLocalizedString("DLG_HoleStandard_A"));
            angleLabel.setVisible(true);
            angleLabel.setTextAlign(ContentAlignment.MIDDLELEFT);

            angleEdit.setControlID("holeSqure_AngleEdit");
            angleEdit.setBackColor(Color.CONTROL);
            angleEdit.setCursor(Cursor.DEFAULT);
            angleEdit.setLocation(new Point(270, 80));
            angleEdit.setSize(new Point(80, 20));
            angleEdit.setTabIndex(5);
            angleEdit.setText("");
            angleEdit.setSpinnerWidth(16);
            angleEdit.setVisible(true);
            angleEdit.setValue(0);   


            // Do not modify:
            setNewControls(new Control[] { pictureBox, sideLabel, sideEdit, angleLabel, angleEdit });
        }

        // -------------------- Mediator Adapters -----------------
        public class HoleSquareLengthDecorator : EquationDecorator 
        {
            public HoleSquareLengthDecorator(HoleSquarePage dummy, IEngineeringWorkspaceEditor owner, MeasurementEdit svc,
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


        public class HoleSquareAngleDecorator : EquationDecorator
        {
            public HoleSquareAngleDecorator(HoleSquarePage dummy, IEngineeringWorkspaceEditor owner, MeasurementEdit svc,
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
