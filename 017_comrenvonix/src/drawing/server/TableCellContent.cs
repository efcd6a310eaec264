/*
 * Stores a table cell's text as an RTF string together with its vertical alignment, and builds a
 * drawable Text from it on demand. The Text's font and horizontal alignment are read back from the
 * RTF itself. setText drops the cached Text so the next getCachedText call rebuilds it from the
 * new string.
 */
using System;

using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;

using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;

using com.renvonix.server;
using com.renvonix.utils;

using com.ms.wfc.ui;
using com.ms.wfc.core;
using MSWindows = com.ms.win32.User32;
using com.ms.win32;

namespace com.renvonix.drawing.server
{
   [Serializable]
   public class TableCellContent : ITableCellContent
   {
      private int vertAlignment = 32;
      private string text;
      /// <summary>
      /// Not serialized, so it is null after deserialization and getCachedText rebuilds it.
      /// </summary>
      [NonSerialized] 
      private Text cachedText = null;

      /// <summary>TableCellContent constructor</summary>
      /// <param name="text">Raw wrapped rtf coding for this cell.
      /// If the text is not rtf coded yet, it is converted to rtf using
      /// the horzAlignment, font description and font color.</param>
      public TableCellContent(
         string text,
         FontDescription fontDesc,
         Color fontColor,
         int horzAlignment,
         int vertAlignment
      )
      {
         // Text that does not already start with the RTF header is wrapped into RTF with the given
         // alignment, font and color; a null text throws here.
         if (!text.StartsWith("{\\rtf1"))
         {
            text = RichTextHelper.makeRichText(text, horzAlignment, fontDesc, fontColor);
         }  //if
         this.text = text;
         this.vertAlignment = vertAlignment;
      }  // constructor

      /// <summary>
      /// Stores the text as given, without any RTF conversion.
      /// </summary>
      public TableCellContent(string text, int vertAlignment) 
      {
         this.text = text;
         this.vertAlignment = vertAlignment;
      }  // constructor

      /// <summary>
      /// Copies the text and alignment but not the cached Text, which the copy builds when first
      /// needed.
      /// </summary>
      public virtual ITableCellContent copy()
      {
         return new TableCellContent(text, vertAlignment);
      }

      public virtual Text getCachedText()
      {
         if (cachedText == null)
         { // Create it...
            // Reads the first font in the RTF as a list: the name, the height, then the bold,
            // italic, underline and strikeout flags, at positions 0 to 5.
            Sequence fontProperties = 
                RichTextHelper.getFirstRTFFontProperties(
                  text); 
            String fontName = (String) fontProperties.at(0);
            float fontHeight = ((java.lang.Float) fontProperties.at(1)).floatValue();
            bool bold = ((java.lang.Boolean) fontProperties.at(2)).booleanValue();
            bool italic = ((java.lang.Boolean) fontProperties.at(3)).booleanValue();
            bool underline = ((java.lang.Boolean) fontProperties.at(4)).booleanValue();
            bool strikeout = ((java.lang.Boolean) fontProperties.at(5)).booleanValue();
            Font font = new Font(fontName, fontHeight, 8, bold ? FontWeight.BOLD : FontWeight.NORMAL, italic, underline, strikeout);
            // The horizontal alignment also comes from the RTF, so no alignment value is stored on
            // this object.
            int horz = 
                RichTextHelper.getHorizontalAlignment(
                   text);
            TextBundle textBundle = new TextBundle(new FontDescription(font), 16);
            textBundle.setHorizontalAlignment(horz);
            cachedText =
                new Text(PointUV.ORIGIN_UV,
                    textBundle,
                    text);
         } // if
         return cachedText;
      } // getCachedText
      
      public virtual int getVerticalAlignment()
      {
          return vertAlignment;
      }  // getVerticalAlignment

      public virtual string getText()
      {
         return text;
      }

      public virtual void setVerticalAlignment(int vertAlignment)
      {
         this.vertAlignment = vertAlignment;
      }

      public virtual void setText(string rtfString)
      {
         text = rtfString;
         cachedText = null;
      }  // setText
   }  // class TableCellContent
}
