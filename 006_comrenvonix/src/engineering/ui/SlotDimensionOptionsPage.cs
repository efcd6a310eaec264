namespace com.renvonix.engineering.ui
{
    using com.renvonix.engineering.client;
    using com.renvonix.executive.locale;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using lang = com.ms.vjsharp.lang;
    using System;
    
    
    public class SlotDimensionOptionsPage : StandardPage
    {
        
        private NameValuePair[] circularToCircularSlotDimensionStyleSet;
        
        private NameValuePair[] linearToCircularSlotDimensionStyleSet;
        
        private NameValuePair[] pointToCircularSlotDimensionStyleSet;
        
        private BlockDefinitionContext context;
        
        private int slotType;
        
        private SlotDimensionOptionsMediator mediator;
        
        private NameValuePair style;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.ms.wfc.core.Container components;
        
        private FlatLabel circularToCircularLabel;
        
        private FlatComboBox circularToCircularSlotDimensionOptionsComboBox;
        
        private FlatLabel linearToCircularlabel;
        
        private FlatComboBox linearToCircularSlotDimensionOptionsComboBox;
        
        private FlatLabel pointToCircularlabel;
        
        private FlatComboBox pointToCircularSlotDimensionOptionsComboBox;
        
        private FlatPictureBox slotDimensionPictureBox;
        
        private FlatGroupBox slotDimensionStyleGroupBox;
        
        public SlotDimensionOptionsPage(SlotDimensionOptionsMediator mediator)
        {
            NameValuePair[] circularStyles = new NameValuePair[13];
            circularStyles[0] = new NameValuePair(this, DimensionConstants.OUTSIDE_SLOT_STRING, 0);
            circularStyles[1] = new NameValuePair(this, DimensionConstants.OUTSIDE_TO_MIDDLE_STRING, 1);
            circularStyles[2] = new NameValuePair(this, DimensionConstants.MIDDLE_TO_OUTSIDE_STRING, 2);
            circularStyles[3] = new NameValuePair(this, DimensionConstants.CENTER_TO_CENTER_STRING, 3);
            circularStyles[4] = new NameValuePair(this, DimensionConstants.INSIDE_SLOT_STRING, 4);
            circularStyles[5] = new NameValuePair(this, DimensionConstants.INSIDE_TO_MIDDLE_STRING, 5);
            circularStyles[6] = new NameValuePair(this, DimensionConstants.MIDDLE_TO_INSIDE_STRING, 6);
            circularStyles[7] = new NameValuePair(this, DimensionConstants.OUTSIDE_TO_CENTER_STRING, 7);
            circularStyles[8] = new NameValuePair(this, DimensionConstants.CENTER_TO_OUTSIDE_STRING, 8);
            circularStyles[9] = new NameValuePair(this, DimensionConstants.OUTSIDE_TO_INSIDE_STRING, 9);
            circularStyles[10] = new NameValuePair(this, DimensionConstants.INSIDE_TO_OUTSIDE_STRING, 10);
            circularStyles[11] = new NameValuePair(this, DimensionConstants.CENTER_TO_INSIDE_STRING, 11);
            circularStyles[12] = new NameValuePair(this, DimensionConstants.INSIDE_TO_CENTER_STRING, 12);
            this.circularToCircularSlotDimensionStyleSet = circularStyles;
            
            NameValuePair[] linearStyles = new NameValuePair[3];
            linearStyles[0] = new NameValuePair(this, DimensionConstants.LINE_TO_CENTER_STRING, 0);
            linearStyles[1] = new NameValuePair(this, DimensionConstants.LINE_TO_OUTSIDE_STRING, 1);
            linearStyles[2] = new NameValuePair(this, DimensionConstants.LINE_TO_INSIDE_STRING, 2);
            this.linearToCircularSlotDimensionStyleSet = linearStyles;
            
            NameValuePair[] pointStyles = new NameValuePair[3];
            pointStyles[0] = new NameValuePair(this, DimensionConstants.POINT_TO_CENTER_STRING, 0);
            pointStyles[1] = new NameValuePair(this, DimensionConstants.POINT_TO_INSIDE_STRING, 1);
            pointStyles[2] = new NameValuePair(this, DimensionConstants.POINT_TO_OUTSIDE_STRING, 2);
            this.pointToCircularSlotDimensionStyleSet = pointStyles;
            this.components = new com.ms.wfc.core.Container();
            this.circularToCircularLabel = new FlatLabel();
            this.circularToCircularSlotDimensionOptionsComboBox = new FlatComboBox();
            this.linearToCircularlabel = new FlatLabel();
            this.linearToCircularSlotDimensionOptionsComboBox = new FlatComboBox();
            this.pointToCircularlabel = new FlatLabel();
            this.pointToCircularSlotDimensionOptionsComboBox = new FlatComboBox();
            this.slotDimensionPictureBox = new FlatPictureBox();
            this.slotDimensionStyleGroupBox = new FlatGroupBox();
            this.setLocalizationMode(2);
            this.mediator = mediator;
            this.initForm();
            this.initResources();
            this.setHelpID("Slot_Dimension_Options");
            this.setLayout(0);
        }
        
        public static int show(StandardBrowser browser, com.renvonix.engineering.client.BlockDefinitionContext blockDefinitionContext, int slotType)
        {
            SlotDimensionOptionsPage slotDimensionOptionsPage = new SlotDimensionOptionsPage(blockDefinitionContext.getSlotDimensionOptionsMediator());
            slotDimensionOptionsPage.slotType = slotType;
            slotDimensionOptionsPage.context = blockDefinitionContext;
            slotDimensionOptionsPage.initSlotDimensionOptionsComboBox();
            
            StandardDialog dialog = new StandardDialog(browser, slotDimensionOptionsPage);
            int result = dialog.showDialog();
            
            if (result == com.ms.wfc.ui.DialogResult.OK)
            {
                slotDimensionOptionsPage.doApplyAction();
            }
            
            dialog.dispose();
            return result;
        }
        
        public override void dispose()
        {
            base.dispose();
            this.components.dispose();
        }
        
        public virtual void doApplyAction()
        {
            ((Mediator)this.mediator).commit();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void childGotFocus(com.ms.wfc.ui.Control child)
        {
        }
        
        private Bitmap getTransparentBitmap(string bitmapName)
        {
            Bitmap localizedBmp = (Bitmap)com.renvonix.executive.locale.LImage.getLocalizedImage(bitmapName);
            localizedBmp.setTransparentColor(Color.WHITE);
            localizedBmp.setTransparent(true);
            return localizedBmp;
        }
        
        private void initResources()
        {
            this.circularToCircularSlotDimensionOptionsComboBox.setCaptionLabel(this.circularToCircularLabel);
            this.linearToCircularSlotDimensionOptionsComboBox.setCaptionLabel(this.linearToCircularlabel);
            this.pointToCircularSlotDimensionOptionsComboBox.setCaptionLabel(this.pointToCircularlabel);
        }
        
        private void initSlotDimensionOptionsComboBox()
        {
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setVisible(false);
            ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setVisible(false);
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setVisible(false);
            ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setVisible(false);
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setVisible(false);
            ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setVisible(false);
            
            switch (this.slotType)
            {
                
                case 0: 
                {
                    this.circularToCircularSlotDimensionOptionsComboBox.setItems(((object[])this.circularToCircularSlotDimensionStyleSet));
                    this.circularToCircularSlotDimensionOptionsComboBox.setSelectedIndex(3);
                    this.slotDimensionPictureBox.setImage(((Image)this.getTransparentBitmap("CIRCULAR_TO_CIRCULAR_SLOT_DIM_STYLE")));
                    ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setVisible(true);
                    ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setVisible(true);
                    break;
                }
                
                case 1: 
                {
                    this.linearToCircularSlotDimensionOptionsComboBox.setItems(((object[])this.linearToCircularSlotDimensionStyleSet));
                    this.linearToCircularSlotDimensionOptionsComboBox.setSelectedIndex(0);
                    this.slotDimensionPictureBox.setImage(((Image)this.getTransparentBitmap("LINEAR_TO_CIRCULAR_SLOT_DIM_STYLE")));
                    ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setVisible(true);
                    ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setVisible(true);
                    break;
                }
                
                default: 
                {
                    this.pointToCircularSlotDimensionOptionsComboBox.setItems(((object[])this.pointToCircularSlotDimensionStyleSet));
                    this.pointToCircularSlotDimensionOptionsComboBox.setSelectedIndex(0);
                    this.slotDimensionPictureBox.setImage(((Image)this.getTransparentBitmap("POINT_TO_CIRCULAR_SLOT_DIM_STYLE")));
                    ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setVisible(true);
                    ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setVisible(true);
                    break;
                }
            }
        }
        
        private void onSlotDimensionStyleChanged(object source, com.ms.wfc.core.Event @event)
        {
            if (source.Equals(this.circularToCircularSlotDimensionOptionsComboBox))
            {
                this.style = ((NameValuePair)this.circularToCircularSlotDimensionOptionsComboBox.getSelectedItem());
            }
            else if (source.Equals(this.linearToCircularSlotDimensionOptionsComboBox))
            {
                this.style = ((NameValuePair)this.linearToCircularSlotDimensionOptionsComboBox.getSelectedItem());
            }
            else
            {
                this.style = ((NameValuePair)this.pointToCircularSlotDimensionOptionsComboBox.getSelectedItem());
            }
            
            this.mediator.setSlotDimensionStyle(this.style.getValue());
        }
        /// <summary>
        /// Required method for Designer support, do not edit
        /// using the code editor.
        /// </summary>
        private void initForm()
        {
            this.setText(LString.getLocalizedString("Slot_Dimension_Options"));
            this.setAutoScaleBaseSize(new Point(5, 13));
            this.setClientSize(new Point(572, 333));
            this.slotDimensionStyleGroupBox.setControlID("slotDimensionStyleGroupBox");
            ((com.ms.wfc.ui.Control)this.slotDimensionStyleGroupBox).setLocation(new Point(0, 8));
            ((com.ms.wfc.ui.Control)this.slotDimensionStyleGroupBox).setSize(new Point(568, 312));
            ((com.ms.wfc.ui.Control)this.slotDimensionStyleGroupBox).setTabIndex(0);
            ((com.ms.wfc.ui.Control)this.slotDimensionStyleGroupBox).setTabStop(false);
            ((com.ms.wfc.ui.Control)this.slotDimensionStyleGroupBox).setText(((LString.getLocalizedString("SLOT_DIMENSION_STYLE") as string)));
            this.circularToCircularLabel.setControlID("circularToCircularLabel");
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setLocation(new Point(8, 32));
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setSize(new Point(128, 16));
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setTabIndex(0);
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setTabStop(false);
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setText(((LString.getLocalizedString("CIRCULAR_TO_CIRCULAR_LABEL") as string)));
            ((com.ms.wfc.ui.Control)this.circularToCircularLabel).setEnabled(true);
            this.circularToCircularSlotDimensionOptionsComboBox.setControlID("circularToCircularSlotDimensionOptionsComboBox");
            ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setLocation(new Point(8, 56));
            ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setSize(new Point(136, 240));
            ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setTabIndex(1);
            ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setText("");
            this.circularToCircularSlotDimensionOptionsComboBox.setMaxDropDownItems(13);
            this.circularToCircularSlotDimensionOptionsComboBox.setStyle(2);
            this.circularToCircularSlotDimensionOptionsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onSlotDimensionStyleChanged));
            ((com.ms.wfc.ui.Control)this.circularToCircularSlotDimensionOptionsComboBox).setEnabled(true);
            this.linearToCircularlabel.setControlID("linearToCircularlabel");
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setLocation(new Point(8, 32));
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setSize(new Point(128, 16));
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setTabIndex(2);
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setTabStop(false);
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setText(((LString.getLocalizedString("LINEAR_TO_CIRCULAR_LABEL") as string)));
            ((com.ms.wfc.ui.Control)this.linearToCircularlabel).setEnabled(true);
            this.linearToCircularSlotDimensionOptionsComboBox.setControlID("linearToCircularSlotDimensionOptionsComboBox");
            ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setLocation(new Point(8, 56));
            ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setSize(new Point(136, 100));
            ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setTabIndex(3);
            ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setText("");
            this.linearToCircularSlotDimensionOptionsComboBox.setMaxDropDownItems(3);
            this.linearToCircularSlotDimensionOptionsComboBox.setStyle(2);
            this.linearToCircularSlotDimensionOptionsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onSlotDimensionStyleChanged));
            ((com.ms.wfc.ui.Control)this.linearToCircularSlotDimensionOptionsComboBox).setEnabled(true);
            this.pointToCircularlabel.setControlID("pointToCircularlabel");
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setLocation(new Point(8, 32));
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setSize(new Point(128, 16));
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setTabIndex(4);
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setTabStop(false);
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setText(((LString.getLocalizedString("POINT_TO_CIRCULAR_LABEL") as string)));
            ((com.ms.wfc.ui.Control)this.pointToCircularlabel).setEnabled(true);
            this.pointToCircularSlotDimensionOptionsComboBox.setControlID("pointToCircularSlotDimensionOptionsComboBox");
            ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setLocation(new Point(8, 56));
            ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setSize(new Point(136, 100));
            ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setTabIndex(5);
            ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setText("");
            this.pointToCircularSlotDimensionOptionsComboBox.setMaxDropDownItems(3);
            this.pointToCircularSlotDimensionOptionsComboBox.setStyle(2);
            this.pointToCircularSlotDimensionOptionsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onSlotDimensionStyleChanged));
            ((com.ms.wfc.ui.Control)this.pointToCircularSlotDimensionOptionsComboBox).setEnabled(true);
            this.slotDimensionPictureBox.setControlID("slotDimensionPictureBox");
            ((com.ms.wfc.ui.Control)this.slotDimensionPictureBox).setLocation(new Point(146, 16));
            ((com.ms.wfc.ui.Control)this.slotDimensionPictureBox).setSize(new Point(416, 280));
            ((com.ms.wfc.ui.Control)this.slotDimensionPictureBox).setTabIndex(6);
            ((com.ms.wfc.ui.Control)this.slotDimensionPictureBox).setTabStop(false);
            ((com.ms.wfc.ui.Control)this.slotDimensionPictureBox).setText("");
            this.slotDimensionPictureBox.setSizeMode(0);
            
            com.ms.wfc.ui.Control[] pageControls = new com.ms.wfc.ui.Control[1];
            pageControls[0] = this.slotDimensionStyleGroupBox;
            this.setNewControls(pageControls);
            
            com.ms.wfc.ui.Control[] groupControls = new com.ms.wfc.ui.Control[7];
            groupControls[0] = this.circularToCircularLabel;
            groupControls[1] = this.circularToCircularSlotDimensionOptionsComboBox;
            groupControls[2] = this.linearToCircularlabel;
            groupControls[3] = this.linearToCircularSlotDimensionOptionsComboBox;
            groupControls[4] = this.pointToCircularlabel;
            groupControls[5] = this.pointToCircularSlotDimensionOptionsComboBox;
            groupControls[6] = this.slotDimensionPictureBox;
            ((com.ms.wfc.ui.Control)this.slotDimensionStyleGroupBox).setNewControls(groupControls);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute]
        private class NameValuePair
        {
            
            private string name;
            
            private int value;
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SlotDimensionOptionsPage page;
            
            [com.ms.vjsharp.cor.JavaFlags(2)]
            public NameValuePair(SlotDimensionOptionsPage page, string name, int value)
            {
                this.page = page;
                if (page == null)
                {
                    lang.ObjectImpl.getClass(page);
                }
                
                this.name = name;
                this.value = value;
            }
            
            public override string ToString()
            {
                return this.name;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(2)]
            public virtual int getValue()
            {
                return this.value;
            }
            
            private string getName()
            {
                return this.name;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
    }
}
