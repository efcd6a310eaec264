/*
 * Wraps an existing native Win32 header control, identified by its window handle, with methods
 * that each send one HDM message through User32.SendMessage. Structure arguments such as HDITEM,
 * HDLAYOUT and RECT are passed through for the control to read or fill in. Nonzero replies become
 * true in the boolean methods, and other methods return the raw reply. setItemImage and
 * getItemImage combine getItem and setItem with the HDI and HDF flags, so image changes keep to
 * the flag rules noted there.
 */
using com.renvonix.ui;
using com.ms.vjsharp;
using com.ms.win32;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
   public class HeaderControl : Control, INonLocalizable
    {
      /// <summary>
      /// Matches the HDHITTESTINFO layout used with HDM_HITTEST: a point, HHT_ flags describing
      /// where it falls, and the item index.
      /// </summary>
      private class HDHITTESTINFO
      {
         public POINT point;
         public int flags;
         public int item;

         // Constructor.

         HDHITTESTINFO(HeaderControl _HeaderControl)
         {
         }
         // End of constructor.

      }  // End of class.

   /// <summary>
   /// Native window handle given to the constructor; this class does not create or destroy the
   /// control.
   /// </summary>
   private int handle;

   // Header styles.

   public const int	HDS_HORZ        = 0x0000;
   public const int	HDS_BUTTONS     = 0x0002;
   public const int	HDS_HOTTRACK    = 0x0004;
   public const int	HDS_HIDDEN      = 0x0008;
   public const int	HDS_DRAGDROP    = 0x0040;
   public const int	HDS_FULLDRAG    = 0x0080;

   // Windows messages.

   public const int	HDM_FIRST             = 0x1200;       // Header messages
   public const int	HDM_GETITEMCOUNT      = HDM_FIRST + 0;
   public const int	HDM_INSERTITEM        = HDM_FIRST + 10;
   public const int	HDM_DELETEITEM        = HDM_FIRST + 2;
   public const int	HDM_GETITEM           = HDM_FIRST + 11;
   public const int	HDM_SETITEM           = HDM_FIRST + 12;
   public const int	HDM_LAYOUT            = HDM_FIRST + 5;
   public const int	HDM_HITTEST           = HDM_FIRST + 6;
   public const int	HDM_GETITEMRECT       = HDM_FIRST + 7;
   public const int	HDM_SETIMAGELIST      = HDM_FIRST + 8;
   public const int	HDM_GETIMAGELIST      = HDM_FIRST + 9;
   public const int	HDM_ORDERTOINDEX	    = HDM_FIRST + 15;
   public const int	HDM_CREATEDRAGIMAGE	 = HDM_FIRST + 16;
   public const int	HDM_GETORDERARRAY	    = HDM_FIRST + 17;
   public const int	HDM_SETORDERARRAY	    = HDM_FIRST + 18;
   public const int	HDM_SETHOTDIVIDER	    = HDM_FIRST + 19;

   // Used by HDITEM structure.

   public const int	HDI_WIDTH	  = 0x0001;
   /// <summary>
   /// Height shares the width bit, so requesting either reads or writes the same field.
   /// </summary>
   public const int	HDI_HEIGHT	  = HDI_WIDTH;
   public const int	HDI_TEXT		  = 0x0002;
   public const int	HDI_FORMAT	  = 0x0004;
   public const int	HDI_LPARAM	  = 0x0008;
   public const int	HDI_BITMAP	  = 0x0010;
   public const int	HDI_IMAGE	  = 0x0020;
   public const int  HDI_DI_SETITEM  = 0x0040;
   public const int  HDI_ORDER       = 0x0080;

   public const int	HDF_LEFT	     = 0x0000;
   public const int	HDF_RIGHT	  = 0x0001;
   public const int	HDF_CENTER	  = 0x0002;
   public const int	HDF_JUSTIFYMASK = 0x0003;
   public const int 	HDF_RTLREADING	     = 0x0004;
   public const int	HDF_IMAGE	  = 0x0800;
   public const int	HDF_BITMAP_ON_RIGHT   = 0x1000;
   public const int  HDF_BITMAP	  = 0x2000;
   public const int  HDF_STRING	  = 0x4000;
   /// <summary>
   /// Values built from offsets to HDM_FIRST or from HDI, HDF and HHT bits must keep the native
   /// values, since they are sent to the control unchanged.
   /// </summary>
   public const int  HDF_OWNERDRAW	  = unchecked(0x8000);

   public const int  HDFT_ISTRING 	= 0x0000;
   public const int  HDFT_ISNUMBER 	= 0x0001;
   public const int	HDFT_HASNOVALUE = unchecked(0x8000);

   // The hit test values (used with HDM_HITTEST).

   public const int	HHT_NOWHERE	   = 0x0001;
   public const int	HHT_ONHEADER	= 0x0002;
   public const int	HHT_ONDIVIDER 	= 0x0004;
   public const int	HHT_ONDIVOPEN	= 0x0008;
   public const int	HHT_ABOVE		= 0x0100;
   public const int	HHT_BELOW		= 0x0200;
   public const int	HHT_TORIGHT	   = 0x0400;
   public const int	HHT_TOLEFT	   = 0x0800;

   // Header control constructor.

    public HeaderControl( int handle ) 
    {
    	this.handle = handle;
    }
    // End of constructor.
    
    public virtual int getItemCount( )
    {
        // The reply is passed back unchanged as the item count.
        int ret = User32.SendMessage( handle, HDM_GETITEMCOUNT, 0, 0 );
        
        return ret;
    }
    // End of method.
    
    public virtual int insertItem( int indexAt, 
    					   HDITEM hdItem )
    {
       int ret = User32.SendMessage( handle, HDM_INSERTITEM, 
                                     indexAt, hdItem );
       return ret;                         
    }
    // End of method.
    
    public virtual bool deleteItem( int itemIndex )
    {
       int ret = User32.SendMessage( handle, HDM_DELETEITEM, 
                                     itemIndex, 0 );
       // A zero reply is treated as failure; every boolean method here uses the same rule.
       return ret == 0 ? false : true;
   }
    // End of method.
    
    public virtual bool getItem( int itemIndex,
							 HDITEM hdItem )
	{
	   // hdItem's mask selects which fields the control fills in, so callers must set it before
	   // calling.
	   int ret = User32.SendMessage( handle, HDM_GETITEM,
	   							 itemIndex, hdItem );
	   return ret == 0 ? false : true;
	}
	// End of method.
	
	public virtual bool setItem( int itemIndex,
	                     HDITEM hdItem )
	{
	   int ret = User32.SendMessage( handle, HDM_SETITEM,
	   							 itemIndex, hdItem );
	   return ret == 0 ? false : true;
   }
    // End of method.
    
    public virtual bool getLayout( 
								 HDLAYOUT hdLayout )
	{
       int ret = User32.SendMessage( handle, HDM_LAYOUT, 
                                     0, hdLayout );
       return ret == 0 ? false : true;                         
    }
    // End of method.
    
    public virtual bool getItemRect( int itemIndex,
    							     RECT bounds )
    {
       int ret = User32.SendMessage( handle, HDM_GETITEMRECT,
									 itemIndex,	bounds );
       return ret == 0 ? false : true;                         
    }
    // End of method.
    
    public virtual int setImageList( 
    							     ImageList imageList )
    {
       // The image list's handle is sent, and the reply is returned as a raw value.
       int ret = User32.SendMessage( handle, HDM_SETIMAGELIST,
									 0, imageList.getHandle() );
       return ret;                         
    }
    // End of method.
    
    public virtual int getImageList( )
    {
       int ret = User32.SendMessage( handle, HDM_GETIMAGELIST, 
									 0, 0);
       return ret;                         
    }
    // End of method.

    public virtual bool setItemImage( int column, int imageIndex)
    {
    	HDITEM hdItem = new HDITEM();
    	if (imageIndex >= 0 )
    	{
    		// Because the mask includes the format bit, fmt replaces the item's whole format with
    		// just the image flag.
    		hdItem.mask = HDI_FORMAT | HDI_IMAGE;
    		hdItem.fmt =  HDF_IMAGE;
    		hdItem.iImage = imageIndex;
    	}
    	else
    	{
    		// For a negative index, the current format is read first so that only the image bit is
    		// cleared and the other format flags are written back unchanged.
    		hdItem.mask = HDI_FORMAT;
    		if (getItem(column, hdItem) == false)
    			return false;
    		hdItem.fmt = hdItem.fmt & ~HDF_IMAGE;
    	}
    	return setItem(column, hdItem);
    }
    // End of method.
    
    public virtual int getItemImage( int column)
    {
    	HDITEM hdItem = new HDITEM();
    	hdItem.mask = HDI_FORMAT | HDI_IMAGE;
    	// Returns -1 when the item cannot be read or has no image flag, e.g. a text-only column.
    	if (getItem(column, hdItem) == false)
    		return -1;
    	if ((hdItem.fmt & HDF_IMAGE) == HDF_IMAGE)
    		return hdItem.iImage;
    	return -1;
    }
    // End of method.

    public virtual int orderToIndex( int orderIndex )
    {
       int ret = User32.SendMessage( handle, HDM_ORDERTOINDEX,
									 orderIndex, 0);
       return ret;                         
    }
    // End of method.
    
    public virtual int createDragImage(
									 int itemIndex )
    {
       int ret = User32.SendMessage( handle, HDM_CREATEDRAGIMAGE,
									 itemIndex, 0);
       return ret;                         
    }
    // End of method.
    
    public virtual int[] getOrderArray( )
    {
       int itemCount = getItemCount();
       int[] orderArray = new int[itemCount];
       
       // With zero items, an empty array is returned without sending a message. A failed request
       // returns null instead.
       if ( itemCount > 0 )
       {
          int ret = User32.SendMessage( handle, HDM_GETORDERARRAY,
									  itemCount, orderArray);
          if ( ret == 0 )
             orderArray = null;                         
       }
       
       return orderArray;
    }
    // End of method.
    
    public virtual bool setOrderArray( 
    								   int[] orderArray )
    {
       int itemCount = getItemCount();

       // The array length must equal the current item count, e.g. 4 entries for 3 columns throws
       // before any message is sent.
       if (itemCount != orderArray.Length)
          throw new java.lang.IllegalArgumentException("The array specifying the new header order was " + orderArray.Length + 
          " items wide, but there are " + itemCount + " items in the ListView.  The size of the array must equal the number of columns.");

       int ret = User32.SendMessage( handle, HDM_SETORDERARRAY,
									itemCount, orderArray);
       return ret == 0 ? false : true;
    }
    // End of method.

    public virtual int setHotDivider( int dividerIndex )
	{
		// The public overload always sends false as the first argument, so the value is treated as
		// a divider index rather than a point.
		int ret = setHotDivider(false, dividerIndex); 
	   return ret;                         
    }
    // End of method.

    private int setHotDivider( bool flag, int inputValue )
	{
	   // The flag becomes wParam as 1 or 0, and inputValue goes in lParam unchanged.
	   int wParam = flag == true ? 1 : 0; 
	   int ret = User32.SendMessage( handle, HDM_SETHOTDIVIDER,
								 wParam, inputValue);
	   return ret;                         
    }
    // End of method.
   }
}
