/*
 * Models a text cell of a bill-of-materials table. Each cell stores its owning table, column
 * index, extents and text, while font, alignment and font colour are looked up from the table each
 * time they are asked for. BOMDataCell and BOMHeaderCell differ only in which table getters they
 * call, the data ones or the header ones. Of the three styling values, only alignment depends on
 * the column.
 */
using java;
using java.lang;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.BOM;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.drawing.server
{
	[ JavaInterfaces( "1;com/renvonix/BOM/IBOMCell;" ) ]
	public abstract class BOMCell : com.renvonix.BOM.IBOMCell 
	{
		/// <summary>
		/// Subclasses read table and column to query styling, so both must be set for the getters
		/// to work.
		/// </summary>
		[ JavaFlags( 4 ) ]
	  	public IBOMTable table;
		[ JavaFlags( 4 ) ]
	  	public int column;
		[ JavaFlags( 4 ) ]
	  	public ExtentUV extents;
		[ JavaFlags( 4 ) ]
	  	public string text;
	
		public abstract FontDescription getFont();
	    public abstract int getAlignment();
	    public abstract int getFontColor();
	    
	  	/// <summary>
	  	/// Stores the references as given, without checks; a null table only fails later, when a
	  	/// styling getter calls into it.
	  	/// </summary>
	  	public BOMCell(IBOMTable table, int column, ExtentUV extents, string text) 
	  	{
	    	this.table = table;
	    	this.column = column;
	    	this.extents = extents;
	    	this.text = text;
	  	}
	
	  	public virtual ExtentUV getExtents() 
	  	{
		    return extents;
		}
	 
	    public virtual string getText() 
	    {
		    return text;
		}
		
		[ JavaFlags( 4227077 ) , JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" ) ]
		public virtual object MemberwiseClone() 
		{
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
		}
		
		[ JavaFlags( 4227073 ) ]
		public override string ToString() 
		{   
            return  ObjectImpl.jloToString(this);
		}
	}

	public class BOMDataCell : BOMCell 
	{
		[ JavaFlags( 0 ) ]
		public BOMDataCell(IBOMTable table, int column, ExtentUV extents, string text) : base( table, column, extents, text ) 
		{
		}
		
	    public override FontDescription getFont() 
	    {
		    return table.getDataFont();
		}
		
	    public override int getAlignment() 
	    {
		    // Alignment is looked up per column, while font and colour apply to the whole data
		    // area.
		    return table.getDataAlignment(column);
		}
		
	    public override int getFontColor() 
	    {
		    return table.getDataFontColor();
		}
	}

	public class BOMHeaderCell : BOMCell 
	{
		[ JavaFlags( 0 ) ]
		public BOMHeaderCell(IBOMTable table, int column, ExtentUV extents, string text) : base( table, column, extents, text ) 
		{
		}
		
	    public override FontDescription getFont() 
	    {
		    return table.getHeaderFont();
		}
		
	    public override int getAlignment() 
	    {
		    // Header alignment is also per column, so a header and its data column can be aligned
		    // differently.
		    return table.getHeaderAlignment(column);
		}
		
	    public override int getFontColor() 
	    {
		    return table.getHeaderFontColor();
		}
	}
}
