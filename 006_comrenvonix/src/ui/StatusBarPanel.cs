/*
 * Holds an ordered list of StatusBarItem children and places the visible ones left to right with a
 * fixed gap. Each item's index field is kept equal to its position in the list after every insert
 * or remove. The panel paints itself into an off-screen bitmap, with a background fill and edge
 * lines, and then copies that bitmap to the screen. It is placed and sized by its parent
 * StatusBar, which finds it by identifier when removing it.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;

namespace com.renvonix.ui
{
  /*
  ** One panel of controls, StatusBarItem.
  ** Note: The set size for panes (Greater then zero) specify they will NOT resize
  * */
  public class StatusBarPanel : UserControl, INonLocalizable
  {
    public static int STANDARD_HEIGHT = 24;
    public static int BORDER_OFFSET = 2;
    public static int ITEM_OFFSET = 8;

    public int index = 0;
    /// <summary>
    /// Key used by StatusBar.removePanel to find this panel; a null value means the panel cannot be
    /// removed that way.
    /// </summary>
    public String identifier;

    private com.fenvovio.jgl.SList items;

    public StatusBarPanel() : this( null )
    {
    }

    public StatusBarPanel( String identifier )
    {
      items = new com.fenvovio.jgl.SList();
      this.identifier = identifier;
      setStyle( ControlStyle.USERPAINT, true );
    }

    virtual public int addItem( StatusBarItem item )
    {
      return insertItem( items.size(), item );
    }

    override public void dispose()
    {
      if ( getParent() != null )
      {
        getParent().remove( this );
      }
      base.dispose();
    }

    virtual public String getIdentifier()
    {
      return identifier;
    }

    virtual public Int32 getIndex()
    {
      return index;
    }

    virtual public com.fenvovio.jgl.SList getItems()
    {
      return items;
    }

    virtual public StatusBar getStatusBar()
    {
      return (StatusBar)getParent();
    }

    /// <summary>
    /// Invalid input is reported but not stopped: the item is still added and inserted at the given
    /// index.
    /// </summary>
    virtual public int insertItem( int index, StatusBarItem item )
    {
      StatusBarPanel spp = this;
      if ( item.getParent() != null )
        ApplicationContext.report( new java.lang.Exception( "StatusBarItem Has Parent" ) );

      if ( index < 0 || index > items.size() )
        ApplicationContext.report( new java.lang.Exception( "Invalid Argument for Panel index" ) );

      add( item );

      item.index = index;
      items.insert( index, item );

      spp.updateItemIndex();
      layoutControl();
      return index;
    }

    virtual public void removeAllItems()
    {
      for( Int32 i = 0; i < items.size(); i++ )
      {
        StatusBarItem item = (StatusBarItem)items.at(i);
        remove( item );
        item.dispose();
      }

      items.clear();
      invalidate();
    }

    /**
    **  Remove a control from the panel referencing it by the index value
    **  supplied by the user. After remove is invocated the control will be
    **  disposed
    *
    * @param index The index of the item to be removed from the panel.
    */
    virtual public void removeItem( Int32 index )
    {
      StatusBarPanel spp = this;
      // Unlike insertItem, a bad index is reported and nothing is removed; a valid removal
      // disposes the item and renumbers the items after it.
      if ( index < 0 || index >= items.size() )
      {
        ApplicationContext.report( new java.lang.Exception( "Invalid Argument for item index" ) );
      }
      else
      {
        StatusBarItem item = (StatusBarItem)items.at( index );
        remove( item );
        item.dispose();
        items.remove( index );
        spp.updateItemIndex();
        layoutControl();
      }
    }

    /// <summary>
    /// Replaces all items in one step: the old ones are disposed, and the array positions become
    /// the new indices directly.
    /// </summary>
    virtual public void setItems( StatusBarItem[] itemArray )
    {
      removeAllItems();

      for( int i = 0; i < itemArray.Length; i++ )
      {
        itemArray[i].index = i;
        add( itemArray[i] );
      }

      items = new com.fenvovio.jgl.SList( itemArray.Length );

      for( int i = 0; i < itemArray.Length; i++ )
      {
        items.put( i, itemArray[i] );
      }

      layoutControl();
    }

    /*
    ** Place the visible items one after another from left to right
    */
    virtual public void layoutControl()
    {
      Point currentPoint = new Point( BORDER_OFFSET, BORDER_OFFSET );
      int nextPoint = 0;

      for( Int32 i = 0; i < items.size(); i++ )
      {
        StatusBarItem s = (StatusBarItem)items.at( i );
        // Hidden items take no space, so visible neighbours close up. Example: an item at x=2 that
        // is 50 wide ends at 52, so the next visible item starts at 60.
        if ( s.getVisible() )
        {
          s.setLocation( currentPoint );
          nextPoint = s.getRight();
          currentPoint = new Point( nextPoint + ITEM_OFFSET, BORDER_OFFSET );
        }
      }
      invalidate();
    }

    /// <summary>
    /// Left empty so the background is not erased separately; onPaint fills the whole area itself,
    /// which avoids flicker between the erase and the paint.
    /// </summary>
    override public void onEraseBackground( PaintEvent e )
    {
      //do nothing
    }

    override public void onLayout( LayoutEvent inputEvent )
    {
      base.onLayout( inputEvent );
      layoutControl();
    }

    override public void onPaint( PaintEvent inputEvent )
    {
      Rectangle cr = getClientRect();
      int width = cr.width;
      int height = cr.height;

      // Drawing goes to an off-screen bitmap of client size and is copied to the screen in one
      // drawImage call.
      Bitmap bitmap = new Bitmap( width, height );
      Graphics graphics = bitmap.getGraphics();

      Pen pen = graphics.getPen();
      Brush brush = graphics.getBrush();

      // first - erase the background
      Point size = this.getSize();
      Color backgroundColor = getBackColor();
      Brush backBrush = new Brush( backgroundColor );

      graphics.setBrush( backBrush );
      graphics.drawRect( 0, 0, size.x, size.y );
      //highlight on the left and top edges
      graphics.setPen( StyleSheet.getSingleton().getStandardPen( 15 ) );
      graphics.drawLine(new Point( cr.x, cr.y), new Point( cr.x, cr.y + height - 1 ) );
      graphics.drawLine(new Point( cr.x, cr.y), new Point( cr.x + width, cr.y ) );

      //frame on the bottom and right edges
      graphics.setPen( StyleSheet.getSingleton().getStandardPen( 17 ) );
      graphics.drawLine(new Point ( cr.x, cr.y + height - 1 ), new Point( cr.x + width, cr.y + height - 1 ) );
      graphics.drawLine(
        new Point( cr.x + width - 1, cr.y + height - 1 ), 
        new Point( cr.x + width - 1, cr.y ) );

      inputEvent.graphics.drawImage( bitmap, 0, 0 );
      // The original pen and brush are put back before the bitmap's graphics object, the brush and
      // the bitmap are disposed.
      graphics.setPen( pen );
      graphics.setBrush( brush );
      graphics.dispose();
      backBrush.dispose();
      bitmap.dispose();
    }

    /// <summary>
    /// Called after every insert or remove so that each item's index equals its list position.
    /// </summary>
    private void updateItemIndex()
    {
      for( Int32 i = 0; i < items.size(); i++ )
      {
        ((StatusBarItem)items.at(i)).index = i;
      }
    }
  }
}
