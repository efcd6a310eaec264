using System;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
  /*
  ** A standard Renvonix Tab page see class StandardTabPage
  **/
	  public sealed class StandardTabPage : TabPage, ILocalizableControl
	  {

    /// <summary>
    /// Holds the control identifier used by localization; every localization call on this page is
    /// forwarded to it.
    /// </summary>
    private readonly LocalizableControlAggregate aggregate;
    private PaintEventHandler backgroundPainterHandler = null;
    private string helpID;

    
    public StandardTabPage ()
		{
      aggregate = new LocalizableControlAggregate (this);
      // Only the parameterless constructor applies the dialog background colour; pages built with
      // a caption keep the default back colour.
      setBackColor( StyleSheet.getSingleton().getDialogBackgroundColor() );
		}

    public StandardTabPage(string text) : base (text)
    {
      aggregate = new LocalizableControlAggregate (this);
    }

    public int getAttributes() 
		{
			// Always the same constant attribute value, whatever the page holds.
			return 0 | 2;
		}

		/**
		** Get the platform-independent identifier for this control.	The identifier is
		** used by Localization to map the control in LabelMap files.
		**/
    public String getControlID()
	  {
      return aggregate.getControlID ();
    }
	  
    #region ILocalizableControl implementation

    /// <summary>
    /// Accepts a handler and ignores it, so no background painter is ever installed on this page.
    /// </summary>
    public void setBackgroundPainter(PaintEventHandler handler)
		{
		}

    public void setControlID(String controlID)
		{
			aggregate.setControlID(controlID);
		}

    /// <summary>A function for enabling or disabling the controls on the tab, or the tab page as a whole</summary>
		/// <param name="disableControls">The enabled state to apply</param>
		/// <param name="disablePage">A flag specifying if the state should be applied to the tab page itself</param>
		public void setEnabled( bool disableControls, bool disablePage )
		{
      // some tabs are fully enabled with the whole page disabled, so it is not a good
      // default approach to ignore the disableControls flag in this case - perhaps it
      // should be up to each derived class to do that, but for now we do this automatically
      // When the whole page is targeted, the page's own enabled state changes too.
      if( disablePage )
        base.setEnabled( disableControls );

			// Applies the state to direct children only; controls nested inside them are reached
			// only through their parents.
			for( int i = 0; i < this.getControlCount(); ++i )
				this.getControl(i).setEnabled( disableControls );
		}

    #endregion
    public String getHelpID()
    {
      return helpID;
    }

    public void setHelpID( String helpID )
    {
      this.helpID = helpID;
    }

    # region Nested classes

    /// <summary> A Class Information class for the Control that returns property information for the designer. </summary>
    /// <seealso cref="com.ms.wfc.ui.TabPage.ClassInfo"/>
	  public class ClassInfo : com.ms.wfc.ui.TabPage.ClassInfo
	  {
		  /**
		  ** fill the properties hashtable with information about this control
		  **/
      public override void getProperties(com.ms.wfc.core.IProperties properties)
	    {
        base.getProperties(properties);
        // Adds the control identifier on top of the base tab page properties so the designer
        // exposes it for localization mapping.
        properties.add( LocalizableControlAggregate.PROPERTY_CONTROL_ID );
		  }
    }
    #endregion
	}
}
