using com.renvonix.engineering.ui;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.executive;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
    public partial class CircularComponentPatternPage  : StandardPage
    {
        void initForm()
        {
            this.setText(LString.getLocalizedString("CIRCULAR_PART_SUBASSEMBLY_PATTERN"));
            this.setClientSize(new Point(329, 245));

            seedItemListLabel.setControlID("seedItemListLabel");
            seedItemListLabel.setLocation(new Point(10, 5));
            seedItemListLabel.setSize(new Point(240, 15));
            seedItemListLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_LEFT);
            seedItemListLabel.setText(LString.getLocalizedString("DLG_COMPONENT_PATTERN_SEEDCOMPONENT"));
            seedItemListLabel.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            seedItemListLabel.setEnabled(true);

            seedItemList.setControlID("seedItemList");
            seedItemList.setLocation(new Point(10, 20));
            seedItemList.setSize(new Point(312, 30));
            seedItemList.setTabIndex(0);
            seedItemList.setSelectionMode(com.ms.wfc.ui.SelectionMode.MULTIEXTENDED);
            seedItemList.setUseTabStops(true);
            seedItemList.addOnRemoveItems(new EventHandler(this.onRemoveItems));
            seedItemList.addOnClearAllItems(new EventHandler(this.onClearAllItems));
            seedItemList.addOnGotFocus(new EventHandler(this.onComponentGetFocus));
            seedItemList.setCaptionLabel(seedItemListLabel);
            seedItemList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

            rotationGroupBox.setControlID("rotationGroupBox");
            rotationGroupBox.setLocation(new Point(8, 45));
            rotationGroupBox.setSize(new Point(155, 174));
            rotationGroupBox.setTabIndex(3);
            rotationGroupBox.setTabStop(false);
            rotationGroupBox.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_ROTATION_DIRECTION"));

            circularCountEditLabel.setControlID("circularCountEditLabel");
            circularCountEditLabel.setLocation(new Point(8, 16));
            circularCountEditLabel.setSize(new Point(50, 20));
            circularCountEditLabel.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_COPIES"));
            circularCountEditLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_LEFT);
            circularCountEditLabel.setBackColor(com.ms.wfc.ui.Color.CONTROL);

            circularCountEdit.setControlID("circularCountEdit");
            circularCountEdit.setLocation(new Point(62, 16));
            circularCountEdit.setSize(new Point(84, 20));
            circularCountEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            circularCountEdit.setTabIndex(2);
            circularCountEdit.setSpinnerWidth(16);
            circularCountEdit.setAcceptEquations(false);
            circularCountEdit.setCaptionLabel(circularCountEditLabel);
            circularCountEdit.setAllowNegativeValues(false);
            circularCountEdit.setAllowZeroValues(false);

            angleGroupBox.setControlID("angleGroupBox");
            angleGroupBox.setLocation(new Point(8, 37));
            angleGroupBox.setSize(new Point(140, 91));
            angleGroupBox.setTabIndex(3);
            angleGroupBox.setTabStop(false);
            angleGroupBox.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_ANGLE"));

            includedAnglePictureBox.setControlID("includedAnglePictureBox");
            includedAnglePictureBox.setLocation(new Point(20, 16));
            includedAnglePictureBox.setSize(new Point(30, 25));
            includedAnglePictureBox.setTabIndex(6);
            includedAnglePictureBox.setTabStop(false);
            includedAnglePictureBox.setText("");
            includedAnglePictureBox.setImage(getTransparentBitmap("INCLUDED_ANGLE"));
            includedAnglePictureBox.setEnabled(false);

            includedAngleRadioButton.setControlID("includedAngleRadioButton");
            includedAngleRadioButton.setLocation(new Point(50, 20));
            includedAngleRadioButton.setSize(new Point(20, 20));
            includedAngleRadioButton.setTabIndex(0);
            includedAngleRadioButton.setTabStop(true);
            includedAngleRadioButton.setChecked(true);
            includedAngleRadioButton.setText("");
            includedAngleRadioButton.addOnCheckedChanged(new EventHandler(this.onAngleRadioChanged));

            revolutionAnglePictureBox.setControlID("revolutionAnglePictureBox");
            revolutionAnglePictureBox.setLocation(new Point(75, 16));
            revolutionAnglePictureBox.setSize(new Point(30, 27));
            revolutionAnglePictureBox.setTabIndex(6);
            revolutionAnglePictureBox.setTabStop(false);
            revolutionAnglePictureBox.setText("");
            revolutionAnglePictureBox.setImage(getTransparentBitmap("REVOLUTION_ANGLE"));
            revolutionAnglePictureBox.setEnabled(false);

            revolutionAngleRadioButton.setControlID("revolutionAngleRadioButton");
            revolutionAngleRadioButton.setLocation(new Point(104, 20));
            revolutionAngleRadioButton.setSize(new Point(20, 20));
            revolutionAngleRadioButton.setTabIndex(1);
            revolutionAngleRadioButton.setTabStop(true);
            revolutionAngleRadioButton.setChecked(false);
            revolutionAngleRadioButton.setText("");
            revolutionAngleRadioButton.addOnCheckedChanged(new EventHandler(this.onAngleRadioChanged));

            circularAngleEdit.setControlID("circularAngleEdit");
            circularAngleEdit.setLocation(new Point(8, 44));
            circularAngleEdit.setSize(new Point(124, 20));
            circularAngleEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            circularAngleEdit.setEnabled(true);
            circularAngleEdit.setTabIndex(3);
            circularAngleEdit.setSpinnerWidth(16);
            circularAngleEdit.setAcceptEquations(false);

            circularAngleReverseDirectionCheck.setControlID("circularAngleReverseDirectionCheck");
            circularAngleReverseDirectionCheck.setLocation(new Point(8, 64));
            circularAngleReverseDirectionCheck.setSize(new Point(115, 23));
            circularAngleReverseDirectionCheck.setTabIndex(2);
            circularAngleReverseDirectionCheck.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_CHANGE_DIRECTION"));
            circularAngleReverseDirectionCheck.setChecked(false);
            circularAngleReverseDirectionCheck.setThreeState(false);
            circularAngleReverseDirectionCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
            circularAngleReverseDirectionCheck.addOnClick(new EventHandler(this.onReverseCheckChanged));

            patternAxisListLabel.setControlID("patternAxisListLabel");
            patternAxisListLabel.setLocation(new Point(8, 132));
            patternAxisListLabel.setSize(new Point(80, 16));
            patternAxisListLabel.setText(LString.getLocalizedString("DLG_CIRCULAR_COMPONENT_PATTERN_CENTER"));
            patternAxisListLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_LEFT);
            patternAxisListLabel.setBackColor(com.ms.wfc.ui.Color.CONTROL);

            patternAxisList.setControlID("patternAxisList");
            patternAxisList.setLocation(new Point(8, 148));
            patternAxisList.setSize(new Point(136, 21));
            patternAxisList.setTabIndex(1);
            patternAxisList.setText("");
            patternAxisList.setSelectionMode(com.ms.wfc.ui.SelectionMode.ONE);
            patternAxisList.setUseTabStops(true);
            patternAxisList.setCaptionLabel(patternAxisListLabel);
            patternAxisList.addOnGotFocus(new EventHandler(this.onCenterAxisGetFocus));
            patternAxisList.addOnRemoveItems(new EventHandler(this.onRemoveItems));
            patternAxisList.addOnClearAllItems(new EventHandler(this.onClearAllItems));
            patternAxisList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

            layerGroupBox.setControlID("layerGroupBox");
            layerGroupBox.setLocation(new Point(167, 45));
            layerGroupBox.setSize(new Point(155, 174));
            layerGroupBox.setTabIndex(3);
            layerGroupBox.setTabStop(false);
            layerGroupBox.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_LAYER_DIRECTION"));

            layerCountEditLabel.setControlID("layerCountEditLabel");
            layerCountEditLabel.setLocation(new Point(8, 16));
            layerCountEditLabel.setSize(new Point(50, 20));
            layerCountEditLabel.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_LAYERS"));
            layerCountEditLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_LEFT);
            layerCountEditLabel.setBackColor(com.ms.wfc.ui.Color.CONTROL);

            layerCountEdit.setControlID("layerCountEdit");
            layerCountEdit.setLocation(new Point(62, 16));
            layerCountEdit.setSize(new Point(84, 20));
            layerCountEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            layerCountEdit.setEnabled(true);
            layerCountEdit.setTabIndex(4);
            layerCountEdit.setSpinnerWidth(16);
            layerCountEdit.setAcceptEquations(true);
            layerCountEdit.setCaptionLabel(layerCountEditLabel);
            layerCountEdit.setAllowNegativeValues(false);
            layerCountEdit.setAllowZeroValues(false);

            layerSpacingEditLabel.setControlID("layerSpacingEditLabel");
            layerSpacingEditLabel.setLocation(new Point(8, 55));
            layerSpacingEditLabel.setSize(new Point(48, 16));
            layerSpacingEditLabel.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_SPACING"));
            layerSpacingEditLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_LEFT);
            layerSpacingEditLabel.setBackColor(com.ms.wfc.ui.Color.CONTROL);

            layerSpacingEdit.setControlID("layerSpacingEdit");
            layerSpacingEdit.setLocation(new Point(8, 72));
            layerSpacingEdit.setSize(new Point(138, 20));
            layerSpacingEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            layerSpacingEdit.setEnabled(true);
            layerSpacingEdit.setTabIndex(5);
            layerSpacingEdit.setSpinnerWidth(16);
            layerSpacingEdit.setAcceptEquations(true);
            layerSpacingEdit.setCaptionLabel(layerSpacingEditLabel);

            layerSpacingeReverseDirectionCheck.setControlID("layerSpacingeReverseDirectionCheck");
            layerSpacingeReverseDirectionCheck.setLocation(new Point(8, 91));
            layerSpacingeReverseDirectionCheck.setSize(new Point(115, 23));
            layerSpacingeReverseDirectionCheck.setTabIndex(2);
            layerSpacingeReverseDirectionCheck.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_CHANGE_DIRECTION"));
            layerSpacingeReverseDirectionCheck.setChecked(false);
            layerSpacingeReverseDirectionCheck.setThreeState(false);
            layerSpacingeReverseDirectionCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
            layerSpacingeReverseDirectionCheck.addOnClick(new EventHandler(this.onReverseCheckChanged));

            twistAngleEditLabel.setControlID("twistAngleEditLabel");
            twistAngleEditLabel.setLocation(new Point(8, 129));
            twistAngleEditLabel.setSize(new Point(80, 16));
            twistAngleEditLabel.setText(LString.getLocalizedString("RENVONIX_CIRCULAR_COMP_PATTERN_TWIST_ANGLE"));
            twistAngleEditLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.TOP_LEFT);
            twistAngleEditLabel.setBackColor(com.ms.wfc.ui.Color.CONTROL);

            twistAngleEdit.setControlID("twistAngleEdit");
            twistAngleEdit.setLocation(new Point(8, 146));
            twistAngleEdit.setSize(new Point(136, 21));
            twistAngleEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            twistAngleEdit.setEnabled(true);
            twistAngleEdit.setTabIndex(6);
            twistAngleEdit.setSpinnerWidth(16);
            twistAngleEdit.setAcceptEquations(true);
            twistAngleEdit.setCaptionLabel(twistAngleEditLabel);

            nameLabel.setControlID("nameLabel");
            nameLabel.setLocation(new Point(10, 225));
            nameLabel.setSize(new Point(46, 15));
            nameLabel.setTabStop(false);
            nameLabel.setText(LString.getLocalizedString("DLG_MateDesignsPage_644"));

            nameEdit.setControlID("nameEdit");
            nameEdit.setLocation(new Point(73, 225));
            nameEdit.setSize(new Point(247, 20));
            nameEdit.setTabStop(true);
            nameEdit.setTabIndex(7);
            nameEdit.setCaptionLabel(nameLabel);
            nameEdit.addOnLostFocus(new EventHandler(this.onNameChanged));

            this.setNewControls(new Control[] {
                                                  this.seedItemListLabel,
                                                  this.seedItemList,
                                                  this.rotationGroupBox,
                                                  this.layerGroupBox,
                                                  this.nameLabel,
                                                  this.nameEdit});

            this.rotationGroupBox.setNewControls(new Control[] {
                                                            this.circularCountEditLabel,
                                                            this.circularCountEdit,
                                                            this.angleGroupBox,
                                                            this.patternAxisListLabel,
                                                            this.patternAxisList}
                                                    );
            this.angleGroupBox.setNewControls(new Control[] {
                                                            this.includedAnglePictureBox,
                                                            this.includedAngleRadioButton,
                                                            this.revolutionAnglePictureBox,
                                                            this.revolutionAngleRadioButton,
                                                            this.circularAngleEdit,
                                                            this.circularAngleReverseDirectionCheck});

            this.layerGroupBox.setNewControls(new Control[] {
                                                            this.layerCountEditLabel,
                                                            this.layerCountEdit,
                                                            this.layerSpacingEditLabel,
                                                            this.layerSpacingEdit,
                                                            this.layerSpacingeReverseDirectionCheck,
                                                            this.twistAngleEditLabel,
                                                            this.twistAngleEdit});
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        IconListBox seedItemList = new IconListBox();
        FlatLabel seedItemListLabel = new FlatLabel();
        FlatGroupBox rotationGroupBox = new FlatGroupBox();
        FlatLabel circularCountEditLabel = new FlatLabel();
        IntegerEdit circularCountEdit = new IntegerEdit();

        FlatGroupBox angleGroupBox = new FlatGroupBox();
        FlatPictureBox includedAnglePictureBox = new FlatPictureBox();
        FlatRadioButton includedAngleRadioButton = new FlatRadioButton();
        FlatPictureBox revolutionAnglePictureBox = new FlatPictureBox();
        FlatRadioButton revolutionAngleRadioButton = new FlatRadioButton();
        AngleEdit circularAngleEdit = new AngleEdit();
        FlatCheckBox circularAngleReverseDirectionCheck = new FlatCheckBox();

        IconListBox patternAxisList = new IconListBox();
        FlatLabel patternAxisListLabel = new FlatLabel();

        FlatGroupBox layerGroupBox = new FlatGroupBox();
        AngleEdit twistAngleEdit = new AngleEdit();
        FlatLabel twistAngleEditLabel = new FlatLabel();
        FlatLabel layerSpacingEditLabel = new FlatLabel();
        DistanceEdit layerSpacingEdit = new DistanceEdit();
        FlatCheckBox layerSpacingeReverseDirectionCheck = new FlatCheckBox();
        IntegerEdit layerCountEdit = new IntegerEdit();
        FlatLabel layerCountEditLabel = new FlatLabel();

        FlatLabel nameLabel = new FlatLabel();
        FlatEdit nameEdit = new FlatEdit();

        public class CircularCountDecorator : EquationDecorator
        {
            private CircularComponentPatternPage outer;

            public override com.renvonix.parametrics.IParameter getParameter()
            {
                return outer.mediator.getCircularCount();
            }

            public override void setParameterValue(object value)
            {
                outer.mediator.setCircularCount(value);
            }

            public CircularCountDecorator(CircularComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                outer = page;
            }
        }

        public class CircularAngleDecorator : EquationDecorator
        {
            private CircularComponentPatternPage outer;

            public override com.renvonix.parametrics.IParameter getParameter()
            {
                IParameter param = outer.mediator.getCircularAngle();

                return param;
            }

            public override void setParameterValue(object value)
            {
                outer.mediator.setCircularAngle(value);
            }

            public CircularAngleDecorator(CircularComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                outer = page;
            }
        }

        public class LayerCountDecorator : EquationDecorator
        {
            private CircularComponentPatternPage outer;

            public override com.renvonix.parametrics.IParameter getParameter()
            {
                IParameter param = outer.mediator.getLayerCount();

                return param;
            }

            public override void setParameterValue(object value)
            {
                outer.mediator.setLayerCount(value);
            }

            public LayerCountDecorator(CircularComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                outer = page;
            }
        }

        public class LayerSpacingDecorator : EquationDecorator
        {
            private CircularComponentPatternPage outer;

            public override com.renvonix.parametrics.IParameter getParameter()
            {
                IParameter param = outer.mediator.getLayerSpacing();

                return param;
            }

            public override void setParameterValue(object value)
            {
                outer.mediator.setLayerSpacing(value);
            }

            public LayerSpacingDecorator(CircularComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                outer = page;
            }
        }

        public class LayerTwistAngleDecorator : EquationDecorator
        {
            private CircularComponentPatternPage outer;

            public override com.renvonix.parametrics.IParameter getParameter()
            {
                IParameter param = outer.mediator.getLayerTwistAngle();

                return param;
            }

            public override void setParameterValue(object value)
            {
                outer.mediator.setTwistAngle(value);
            }

            public LayerTwistAngleDecorator(CircularComponentPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                outer = page;
            }
        }
    }
}
