/*
 * Displays one status-bar entry: a string and an optional icon drawn at the same spot, and
 * optionally a hosted child control. The entry's position within its panel is kept in the public
 * index field, which the owning StatusBarPanel maintains. Each setter stores its value and
 * invalidates, so onPaint draws the current state.
 */
using System;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
  /*
	 **  Display text and control material
	 */
  public class StatusBarItem : UserControl, INonLocalizable
  {
    public static int STANDARD_HEIGHT = 20;
    public static int BORDER_OFFSET = 2;

    public int index = 0;

    private String text;
    private Control control;
    private Icon icon;

    public StatusBarItem() : this( null, null, null )
    {
    }

    public StatusBarItem( Control control ) : this( control, null, null )
    {
      // Only this constructor and setControl add the control as a child; the three-argument
      // constructor stores it without adding it.
      add( control );
    }

    public StatusBarItem( Icon icon ) : this( null, icon, null )
    {
    }

    public StatusBarItem( String text ) : this( null, null, text )
    {
    }

    public StatusBarItem( Control control, Icon icon, String text )
    {
      setStyle( ControlStyle.USERPAINT, true );

      this.control = control;
      this.text = text;
      setIcon( icon );
      invalidate();
    }

    virtual public Int32 getIndex()
    {
      return index;
    }

    virtual public StatusBarPanel getStatusBarPanel()
    {
      // Assumes the parent is a StatusBarPanel; the cast fails for any other parent.
      return (StatusBarPanel)getParent();
    }

    /**
    *  Add the given control to the item and make it the item's control
    */
    virtual public void setControl( Control control )
    {
      add( control );
      this.control = control;
      invalidate();
    }

    /**
    *  Set the text drawn by the item
    */
    override public void setText( String text )
    {
      this.text = text;
      invalidate();
    }

    override public String getText()
    {
      // A null text is reported as an empty string, so onPaint always has a string to draw.
      return( text == null ? "" : text );
    }

    /**
    *  Set the icon drawn by the item (null for none)
    */
    virtual public void setIcon( Icon icon )
    {
      this.icon = icon;
      invalidate();
    }

    virtual public Icon getIcon()
    {
      return icon;
    }

    virtual public Control getControl()
    {
      return control;
    }

    override public void dispose()
    {
      // Clears the icon and detaches from the panel before the base disposal, so the panel no
      // longer lists this item as a child control.
      setIcon( null );
      if ( getParent() != null )
      {
        getParent().remove( this );
      }

      text = null;
      control = null;
      base.dispose();
    }

    override public void onPaint( PaintEvent e )
    {
      base.onPaint( e );
      Rectangle cr = getClientRect();
      Graphics gs = e.graphics;
      // Text and icon share the same origin, so when both are set the icon is drawn over the start
      // of the text.
      gs.drawString( getText(), cr.x + BORDER_OFFSET, cr.y, TextFormat.NOPREFIX );
      if( getIcon() != null )
      {
        // render the icon
        gs.drawImage( getIcon(), new Point( cr.x + BORDER_OFFSET, cr.y ) );
      }
      gs.dispose();
    }
  }
}
