using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.ms.vjsharp.util;

namespace com.renvonix.drawing.ui
{
  /**
   * ComboBox of SectionLines
   */
  public partial class SectionLineComboBox : FigureComboBox
  {
    private const double SCALE = 0.5;
    private int arrowStyle;

    public SectionLineComboBox()
      : this( 13 )
    {
    }

    public SectionLineComboBox( int arrowStyle )
    {
      this.arrowStyle = arrowStyle;
      initSectionLines();
      // add height to itemheight
      setItemHeight( getItemHeight()+ 2);
    }

    /**
     * Get the selected section line style
     */
    public virtual int getSelectedSectionLineStyle()
    {
      SectionLineComboItem item = (SectionLineComboItem)getSelectedItem();
      // With nothing selected, style 0 is returned, so this cannot tell an empty selection from
      // style 0.
      return item != null ? ((SectionLineComboItem)getSelectedItem()).style : 0;
    }

    /**
     * Set the selected section line style
     */
    public virtual void setSelectedSectionLineStyle( int style )
    {
      object[] items = getItems();
      // only deal with valid values
      if ( style > -1 && style < items.Length )
      {
        // find the right item
        bool found = false;
        // The loop stops at the first matching item. If no item matches, the selection is left
        // unchanged.
        for (  int i=0; i<items.Length && !found; i++ )
        {
          // This cast assumes every item in the list is a SectionLineComboItem.
          SectionLineComboItem item = (SectionLineComboItem)items[i];
          if ( item.style == style )
          {
            setSelectedIndex( i );
            found = true;
          }
        }
      }
    }

    /**
     * Add one section line for each style, 0 to 3, in order of style
     */
    private void initSectionLines()
    {
      for ( int style = 0; style < 4; style++ )
      {
        makeSectionLine( style );
      }
    }

    /**
     * Make and add a section line of type style
     */

    private void makeSectionLine( int style )
    {
      ArrowHead    arrowHead = new ArrowHead( 1.25, SCALE, arrowStyle );
      CompositeFigureUV cfigure = new CompositeFigureUV();
      // The picture length comes from the control size. For example, a width of 200 and a height
      // of 20 give (200 - 50) / 10 = 15.
      int width = Utilities.doubleToInt( (getWidth() - getHeight()* 2.5 )/ 10.0 );
      switch( style )
      {
        case 0:

          cfigure.addFigure( new LineUV( new PointUV(0.5,-0.5),
                                         new PointUV(width+0.5, -0.5) ));
          // Falls through so style 0 draws the connecting line plus the same end arrows as style
          // 1. The arrow calls still receive the original style, 0.
          goto case 1;

        case 1:
          cfigure.addFigure( SectionAnnotation.generateFigure( new PointUV(0.5, -0.5), true, style, arrowHead, SCALE, true ) );
          cfigure.addFigure( SectionAnnotation.generateFigure( new PointUV(width+0.5, -0.5), false, style, arrowHead, SCALE, true ) );
          break;

        case 2:
          cfigure.addFigure( new LineUV( new PointUV(0.25,0.5),
                                         new PointUV(width+0.75, 0.5) ));
          // Falls through so style 2 adds its line to the end arrows of style 3. This line starts
          // 0.25 before the first arrow point and ends 0.25 past the last one.
          goto case 3;

        case 3:
          cfigure.addFigure( SectionAnnotation.generateFigure( new PointUV(0.5,0.5), true, style, arrowHead, SCALE, true ) );
          cfigure.addFigure( SectionAnnotation.generateFigure( new PointUV(width+0.5, 0.5), false, style, arrowHead, SCALE, true ) );
          break;
      }

      // add the item to the combo box
      addItem( new SectionLineComboItem( cfigure, style, arrowHead.isFilled() ) );    
    }

    /**
     * class info
     */
    public new class ClassInfo : FigureComboBox.ClassInfo
    {
      /**
       * add additional events to the event action map
       */
      public override void getEvents( com.ms.wfc.core.IEvents events )
      {
        // call super's method
        base.getEvents( events );
      }

      /**
       * add additional properties to the property action map
       */
      public override void getProperties( com.ms.wfc.core.IProperties props )
      {
        // call super's method
        base.getProperties( props );
      }
    }

    /**
     * An item for the combobox
     */
    public class SectionLineComboItem : FigureComboBox.FigureComboItem
    {
      /** 
       * the style of the line
       */
      public int style;

      private bool filled;

      /**
       * initialize the item with the figure, its style and whether its arrows are filled
       */
      public SectionLineComboItem( FigureUV figure, int style, bool isFilled )
        : base( figure, "" )
      {
        this.style = style;
        this.filled = isFilled;
      }

      /**
       * whether the arrows of the line are filled
       */
      public override bool isFilled()
      {
        return filled;
      }
    }
  }
}
