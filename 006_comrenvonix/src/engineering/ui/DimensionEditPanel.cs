/*
 * Builds an editing panel with one measurement edit box per dimension that the consort supplies,
 * and wraps each box in a decorator that reads and writes its parameter through the dimension's
 * holder. For each profile where the consort enables linking, it also adds a link button and an
 * unlink button at the same spot. The constructor sets the owner, consort and background before
 * building the controls, and calls populate only after the buttons and decorators exist. populate
 * clears the decorators and shows the button of each pair that matches the mediator's link state.
 * The click handlers only change that state in the mediator.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using com.renvonix.ui;
using com.renvonix.parametrics;
using com.renvonix.engineering.app;
using com.renvonix.design.client.SM;
using com.renvonix.design.app.SM;
using com.renvonix.design.app;
using com.renvonix.executive.locale;



namespace com.renvonix.engineering.ui
{
public class DimensionEditPanel : FlatPanel
{
    /// <summary>
    /// Let's populate the edit boxes if they are enabled.
    /// </summary>
    public virtual void populate()
    {
        ForwardIterator e = decorators.start();
        EquationDecorator decorator;

        //Let's reset the edit boxes
        while (!e.atEnd())
        {
            decorator = (EquationDecorator)e.nextElement();
            decorator.resetValue();
        }
        
        TransitionMediator tm = consort.getMediator();
        
        //link/unlink button
        if (consort.linkDimensionsInProfile1())
        {
            // When the mediator reports the profile as linked, only the checked link button shows.
            // Both buttons sit at the same point, so hiding the other keeps exactly one of them
            // visible.
            if (tm.getLinkDimensionsInProfile1())
            {                
                unlinkDimensionsButton1.setVisible(false);                
                linkDimensionsButton1.setVisible(true);
                linkDimensionsButton1.setChecked(true);
            }
            else
            {                
                // When the profile is unlinked, only the unchecked unlink button shows.
                linkDimensionsButton1.setVisible(false);                
                unlinkDimensionsButton1.setVisible(true);
                unlinkDimensionsButton1.setChecked(false);
            }            
        }
        if (consort.linkDimensionsInProfile2())
        {
            if (tm.getLinkDimensionsInProfile2())
            {                
                unlinkDimensionsButton2.setVisible(false);                
                linkDimensionsButton2.setVisible(true);
                linkDimensionsButton2.setChecked(true);
            }
            else
            {                
                linkDimensionsButton2.setVisible(false);                
                unlinkDimensionsButton2.setVisible(true);
                unlinkDimensionsButton2.setChecked(false);
            }            
        }        
        // The consort is told the link status only after both button pairs are set.
        consort.updateLinkStatus(this, tm);
    }

    /// <summary>
    /// Let's enable an edittext box corresponding to an ID.
    /// </summary>
    /// <param name="ID">The ID corresponding to a particular edittext box.</param>
    public virtual void enableEditBox(String ID, bool value)
    {
        ForwardIterator e = decorators.start();
        while (!e.atEnd())
        {
            EquationDecorator decorator = (EquationDecorator)e.nextElement();
            // This matches the ID that InitializeComponent gave the box, which is the holder's
            // name; every decorator with that ID changes, and none changes if nothing matches.
            if (decorator.buddy.getControlID().Equals(ID))
            {
                decorator.buddy.setEnabled(value);
            }
        }
    }
    
    ///<summary>
    ///The constructor.
    ///</summary>
    ///<param name="owner">Typically the Engineering Browser</param>
    ///<param name="background">The background image for this UserControl (panel).</param>
    ///<param name="consort">An object that holds information
    ///for the various profiles to be blended.</param> 
    public DimensionEditPanel(EngineeringBrowser owner, String background, LoftedTransitionPreviewConsort consort)
    {
        // These fields must be set before InitializeComponent, which reads the consort, the owner
        // and the background name.
        this.owner = owner;
        backgroundImage = background;
        this.consort = consort;
        InitializeComponent();
        // populate needs the decorators and buttons that InitializeComponent has just created.
        populate();
    }

    private void onLinkButtonClick(System.Object sender, Event e)
    {
        TransitionMediator tm = consort.getMediator();
        if (sender == linkDimensionsButton1)
        {
            // The link button is visible only while linking is on, so a click on it turns linking
            // off.
            tm.setLinkDimensionsInProfile1(false);
        }
        else if (sender == linkDimensionsButton2)
        {
            tm.setLinkDimensionsInProfile2(false);
        }
    }
        
    private void onUnlinkButtonClick(System.Object sender, Event e)
    {
        TransitionMediator tm = consort.getMediator();
        if (sender == unlinkDimensionsButton1)
        {
            // The unlink button is visible only while linking is off, so a click on it turns
            // linking on.
            tm.setLinkDimensionsInProfile1(true);
        }
        else if (sender == unlinkDimensionsButton2)
        {
            tm.setLinkDimensionsInProfile2(true);
        }
    }
    
    ///Don't modify it!
    private void InitializeComponent()
    {                       
        int tabCounter = 0, tabCounterDecorator = 0;
        controls = new com.fenvovio.jgl.Array();
        decorators = new com.fenvovio.jgl.Array();
        
        ImageList imageList = LImageList.getLocalizedImageList("LF_DIMENSION_LINK_ICONS");
            
        Sequence dims = consort.getDimensions();
        
        //Set up the backgroung image first.
        backgroundPictureBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
        backgroundPictureBox.setDock(DockStyle.FILL);                       
        backgroundPictureBox.setTabStop(false);
        backgroundPictureBox.setText("");
        backgroundPictureBox.setSizeMode(com.ms.wfc.ui.PictureBoxSizeMode.NORMAL);
        backgroundPictureBox.setImage(LImage.getLocalizedImage(backgroundImage));
   
        ForwardIterator e = dims.start();
        while (!e.atEnd())
        {
            IPreviewDimensionInfoHolder holder = (IPreviewDimensionInfoHolder)e.nextElement();           
            MeasurementEdit med = getNewMeasurementEdit(holder.getDimensionType());            
            med.setControlID(holder.getName());
            med.setContext(owner.getEngineeringContext());
            med.setLocation(holder.getLocation());            
            med.setSize(85, 20);   
            med.setTabStop(true);                     
            med.setTabIndex(tabCounter++);
            
            med.setControlID(holder.getName());                    
                        
            //Create the decorator around this measurementEdit
            EquationDecorator decorator = new PreviewDimensionDecorator(this, owner, med,holder);
            decorator.setTabIndex(tabCounterDecorator++);
            
            add(decorator);
            add(med);
                        
            decorators.add(decorator);
        }    
                
        if (consort.linkDimensionsInProfile1())
        {
            com.ms.wfc.ui.Point pt = consort.getLinkButton1Position();
            
            linkDimensionsButton1 = new CheckBoxButton();                       
            linkDimensionsButton1.setSize(25, 25);
            linkDimensionsButton1.setLocation(pt);
            linkDimensionsButton1.setVisible(true);
            linkDimensionsButton1.addOnClick(new com.ms.wfc.core.EventHandler(this.onLinkButtonClick));            
            linkDimensionsButton1.setTabStop(false);
            linkDimensionsButton1.setImageList(imageList);
            linkDimensionsButton1.setImageIndex(LInteger.getLocalizedInteger("LINK_ICON"));
            linkDimensionsButton1.setToolTip(LString.getLocalizedString("LF_UNLINK_DIMENSIONS"));
                                                    
            unlinkDimensionsButton1 = new CheckBoxButton();
            unlinkDimensionsButton1.setSize(25, 25);            
            unlinkDimensionsButton1.setLocation(pt);
            unlinkDimensionsButton1.setVisible(true);
            unlinkDimensionsButton1.addOnClick(new com.ms.wfc.core.EventHandler(this.onUnlinkButtonClick));            
            unlinkDimensionsButton1.setTabStop(false);
                                    
            unlinkDimensionsButton1.setImageList(imageList);
            unlinkDimensionsButton1.setImageIndex(LInteger.getLocalizedInteger("UNLINK_ICON"));
            unlinkDimensionsButton1.setToolTip(LString.getLocalizedString("LF_LINK_DIMENSIONS"));   
                    
            add(linkDimensionsButton1);                    
            add(unlinkDimensionsButton1);            
        }

        if (consort.linkDimensionsInProfile2())
        {
            com.ms.wfc.ui.Point pt = consort.getLinkButton2Position();
            
            linkDimensionsButton2 = new CheckBoxButton();                        
            linkDimensionsButton2.setSize(25, 25);
            linkDimensionsButton2.setLocation(pt);
            linkDimensionsButton2.setVisible(true);
            linkDimensionsButton2.addOnClick(new com.ms.wfc.core.EventHandler(this.onLinkButtonClick));            
            linkDimensionsButton2.setTabStop(false);

            linkDimensionsButton2.setImageList(imageList);
            linkDimensionsButton2.setImageIndex(LInteger.getLocalizedInteger("LINK_ICON"));
            linkDimensionsButton2.setToolTip(LString.getLocalizedString("LF_UNLINK_DIMENSIONS"));
                        
             unlinkDimensionsButton2 = new CheckBoxButton();            
             unlinkDimensionsButton2.setSize(25, 25);
            unlinkDimensionsButton2.setLocation(pt);
            unlinkDimensionsButton2.setVisible(true);
            unlinkDimensionsButton2.addOnClick(new com.ms.wfc.core.EventHandler(this.onUnlinkButtonClick));            
            unlinkDimensionsButton2.setTabStop(false);
            
             unlinkDimensionsButton2.setImageList(imageList);
             unlinkDimensionsButton2.setImageIndex(LInteger.getLocalizedInteger("UNLINK_ICON"));
             unlinkDimensionsButton2.setToolTip(LString.getLocalizedString("LF_LINK_DIMENSIONS"));
                        
             add(linkDimensionsButton2);
             add(unlinkDimensionsButton2);     
        }
        
        add(backgroundPictureBox);
    }

    /// <summary>
    /// Type 1 gives a distance box, type 2 an angle box, and any other value gives null.
    /// </summary>
    private MeasurementEdit getNewMeasurementEdit(int dimensionType)
    {
     
        switch (dimensionType)
        {
            case 1:
            return new DistanceEdit();
            
            case 2:
            return new AngleEdit();
            
            default:
            return null;
                    
          }
     
    }
    
    private EngineeringBrowser owner;    
    private LoftedTransitionPreviewConsort consort;
    private String backgroundImage;

    /// <summary>
    /// This decorator sends parameter reads and writes to the dimension's holder instead of
    /// handling them itself.
    /// </summary>
    public class PreviewDimensionDecorator : EquationDecorator
    {
        public override IParameter getParameter()
        {
            IParameter parameter = holder.getParameter();
            
            return parameter;
        }
        
        public override void setParameterValue(System.Object value)
        {
            holder.setParameterValue(value);
            
            return;
        }
        
        ///<summary>
        ///The constructor.
        ///</summary>
        public PreviewDimensionDecorator(DimensionEditPanel panel, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1, IPreviewDimensionInfoHolder holder) : base(dummy0, dummy1)
        {
            this.panel = panel;
            this.holder = holder;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private DimensionEditPanel panel;
        public readonly IPreviewDimensionInfoHolder holder;
    }
    
    private Sequence controls = null;
    /// <summary>
    /// InitializeComponent fills this with one decorator per dimension, in the order the consort
    /// supplies them; populate and enableEditBox walk it.
    /// </summary>
    private Sequence decorators = null;
        
    /// <summary>
    /// A pair exists only when the consort enables linking for its profile, and populate checks
    /// that same condition before using it.
    /// </summary>
    private CheckBoxButton linkDimensionsButton1, linkDimensionsButton2, unlinkDimensionsButton1, unlinkDimensionsButton2;
    /// <summary>
    /// This picture box is docked to fill the panel and is added after all other controls.
    /// </summary>
    private FlatPictureBox backgroundPictureBox = new FlatPictureBox();
}
}
