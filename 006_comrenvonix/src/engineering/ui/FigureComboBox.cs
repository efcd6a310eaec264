/*
 * Paints each combo box item as a small figure glyph followed by its text. The constructor sets
 * the box's style and draw mode and scales the item height. After that, onDrawItem handles every
 * item paint: it picks the item, draws the background and focus rectangle, chooses a pen from the
 * enabled and selection state, and passes the item's figure to drawFigure, which places the glyph
 * through the static FigureBox helpers. Every item must be a FigureComboItem, because onDrawItem
 * casts each one. The single hasTail flag adds the same tail line to every item.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.wfc.ui;
using System.Drawing;
using com.renvonix.geometry;
using com.renvonix.ui;

namespace com.renvonix.engineering.ui
{
    public class FigureComboBox : com.renvonix.ui.FlatComboBox
    {
        /// <summary>
        /// Read by onDrawItem on every paint, so a change through setHasTail applies to all items
        /// the next time they are drawn.
        /// </summary>
        [JavaFlags(0)]
        public bool hasTail;
        
        public FigureComboBox() {
            this.setStyle(2);
            this.setDrawMode(1);
            this.scaleItemHeight();
        }
        
        public virtual void drawFigure(com.renvonix.geometry.FigureUV figure, com.ms.wfc.ui.DrawItemEvent @event, bool hasTail, bool filled) {
            // The glyph size is 90% of the row height and is passed to FigureBox with opposite
            // signs for the two axes.
            double texSize = 0.9 * @event.rect.height;
            // The glyph's x anchor is 20% of the row width, capped at 10: a width of 30 gives 6,
            // while a width of 200 gives 40, which is cut to 10.
            System.Int32 xPos = com.ms.vjsharp.util.Utilities.doubleToInt(0.2 * @event.rect.width);
            xPos = (xPos <= 10) ? xPos : 10;
            // When state bit 1 is set, this fill is skipped and the background already drawn by
            // onDrawItem's drawBackground call is kept.
            if ((@event.state & 1) != 1) {
                com.renvonix.ui.FigureBox.drawFillColor(@event, this.getBackColor());
            }
            // The glyph is centred on the row's vertical midpoint: rect.y 40 and height 20 give y
            // 50.
            com.renvonix.ui.FigureBox.drawFigure(@event.graphics, figure, new com.ms.wfc.ui.Point(xPos, com.ms.vjsharp.util.Utilities.doubleToInt(@event.rect.y + (0.5 * @event.rect.height))), texSize, -texSize
                );
            // The filled pass runs after the outline, so it is drawn on top of it.
            if (filled) {
                com.renvonix.ui.FigureBox.drawFilledFigure(@event.graphics, figure, new com.ms.wfc.ui.Point(xPos, com.ms.vjsharp.util.Utilities.doubleToInt(@event.rect.y + (0.5 * @event.rect.height))), texSize, -texSize
                    );
            }
            // The tail runs from the anchor to 70% of the row width at mid-height; a width of 200
            // ends it at x 140.
            if (hasTail) {
                @event.graphics.drawLine(new com.ms.wfc.ui.Point(xPos, com.ms.vjsharp.util.Utilities.doubleToInt(@event.rect.y + (0.5 * @event.rect.height))), 
                    new com.ms.wfc.ui.Point(com.ms.vjsharp.util.Utilities.doubleToInt(@event.rect.width - (0.3 * @event.rect.width)), com.ms.vjsharp.util.Utilities.doubleToInt(@event.rect.y + (0.5 * @event.rect.height)))
                    );
            }
        }
        
        public override void onDrawItem(com.ms.wfc.ui.DrawItemEvent @event) {
            // Returning on an empty list avoids calling getItem when there are no items.
            if (this.getItemCount() == 0) {
                return ;
            }
            // A negative index falls back to item 0, so the first item is drawn instead of failing
            // the lookup.
            int indexValue = @event.index;
            com.renvonix.engineering.ui.FigureComboBox.FigureComboItem figureItem = (com.renvonix.engineering.ui.FigureComboBox.FigureComboItem)
                this.getItem((indexValue >= 0) ? indexValue : 0);
            @event.drawBackground();
            if ((@event.state & 16) == 16) {
                @event.drawFocusRect();
            }
            com.ms.wfc.ui.Pen pen = null;
            // Enabled items use WINDOWTEXT, or HIGHLIGHTTEXT when state bit 1 is set. Disabled
            // items always use GRAYTEXT. The pen is set before drawFigure, so the glyph and tail
            // use it too.
            if (this.getEnabled()) {
                pen = ((@event.state & 1) != 1) ? com.ms.wfc.ui.Pen.WINDOWTEXT : com.ms.wfc.ui.Pen.HIGHLIGHTTEXT;
            }
            else {
                pen = com.ms.wfc.ui.Pen.GRAYTEXT;
            }
            @event.graphics.setPen(pen);
            this.drawFigure(figureItem.getFigure(), @event, this.hasTail, figureItem.isFilled());
            // The label starts at 1.8 times the row height, leaving room for the glyph: a height
            // of 20 puts it at x 36, one pixel below the row top. A null text skips the label.
            if (figureItem.ToString() != null) {
                @event.graphics.drawString(figureItem.ToString(), com.ms.vjsharp.util.Utilities.doubleToInt(1.8 * @event.rect.height), 
                    @event.rect.y + 1);
            }
        }
        
        public virtual void setHasTail(bool hasTail) {
            this.hasTail = hasTail;
        }
        
        [JavaFlags(41)]
        public class ClassInfo : com.renvonix.ui.FlatComboBox.ClassInfo {
            
            public ClassInfo() {
            }
        }
        
        [JavaFlags(41)]
        public class FigureComboItem {
            private com.renvonix.geometry.FigureUV figure;
            private System.String text;
            
            public FigureComboItem(com.renvonix.geometry.FigureUV figure, System.String text) {
                this.figure = figure;
                this.text = text;
            }
            
            public virtual com.renvonix.geometry.FigureUV getFigure() {
                return figure;
            }
            
            public virtual bool isFilled() {
                return false;
            }
            
            public override System.String ToString() {
                return text;
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
    }
}
