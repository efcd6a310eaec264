/*
 * Holds one grid cell at rowPos and colPos, and works out how it looks and whether it can be
 * edited. Most getters walk a cascade: the cell's own value first, then its Row's value unless the
 * cell is in a fixed column, then its Column's value unless it is in a fixed row, then the Grid
 * default. A value of -1, 0 or null means "inherit". Setters call prepareToSetProperty first so
 * the grid repaints the cell. The grid, row and col fields must be assigned before any getter
 * runs.
 */
using System;

namespace com.renvonix.ui.grid
{
	public class Cell
	{
		public Cell() 
		{
			tempRect = new com.ms.wfc.ui.Rectangle();
			tempTextRECT = new com.ms.win32.RECT();
			tempTextSIZE = new com.ms.win32.SIZE();
			wrapText = 0;
			textAlignment = -1;
			textFormat = 0;
			imageAlignment = -1;
		}
		
		public bool isCurCell()
		{
			   return ((((((rowPos == grid.getRow()) 
					    && (colPos == grid.getCol()))) 
						&& (!isFixedCell()))));
		}
		
		/// <summary>
		/// A cell is fixed when its row index is below the fixed row count or its column index is
		/// below the fixed column count; e.g. with one fixed row, every cell at rowPos 0 is fixed.
		/// </summary>
		public bool isFixedCell()
		{
			   return ((((((rowPos < grid.rows.getFixedStrips())) 
					    || ((colPos < grid.columns.getFixedStrips()))))));
		}
		public bool isOnFixedRow()
		{
			   return (((rowPos < grid.rows.getFixedStrips())));
		}
		public bool isOnFixedCol()
		{
			   return (((colPos < grid.columns.getFixedStrips())));
		}
		
		/// <summary>
		/// The block test needs the row between getRow and getSelRow and the column between getCol
		/// and getSelCol; highlightStyle 4 or more skips the column test, so whole rows select.
		/// Fixed cells never pass. The result is then XORed with whether exactly one of
		/// row.isSelected and col.isSelected equals 1. A column flagged 1 in an unflagged row
		/// therefore drops out inside the block and joins outside it.
		/// </summary>
		public bool isSelectedCell()
		{
		    return ((MathEx.within(rowPos, grid.getRow(), grid.getSelRow()) 
					    && (MathEx.within(colPos, grid.getCol(), grid.getSelCol()) 
						|| (grid.highlightStyle >= 4)) 
						&& (!isFixedCell())) 
					    ^ (((row.isSelected == 1) 
						^ (col.isSelected == 1) 
						? 1 : -1) == 1));
		}
		
		public com.ms.wfc.ui.Color getCurBackColor()
		{
			// Selection colors apply only while no cell is being edited, and reach the current
			// cell only when highlightStyle is 3 or more. Focus inside the grid or lostFocusStyle
			// 2 gives the full selection color, and lostFocusStyle 1 gives the dimmed one. Any
			// other style falls through to the plain color.
			if (isSelectedCell() && (!grid.editingCell) && ((!isCurCell()) 
				|| (grid.highlightStyle >= 3)))
		    {
				if (ControlEx.containsFocus(grid) || (grid.lostFocusStyle == 2)) 
				   return grid.getSelBackColor();
				if (grid.lostFocusStyle == 1)
				   return grid.dimSelBackColor;
			}
			return getBackColor();
		}
		
		public com.ms.wfc.ui.Color getCurForeColor()
		{
			if (isSelectedCell() && (!grid.editingCell) && ((!isCurCell()) 
				|| (grid.highlightStyle >= 3)))
			{
			    if ((ControlEx.containsFocus(grid)) || (grid.lostFocusStyle == 2)) 
				    return grid.getSelForeColor();
				if (grid.lostFocusStyle == 1)
				    return grid.dimSelForeColor;
			}
			return getForeColor();
		}
		
		public string getText()
		{
			// A fixed-row cell with no text of its own shows its column's header text.
			if (isOnFixedRow() && (text == null)) 
			    return col.getText();
			
		    return text;
		}
		
		public com.ms.wfc.ui.Image getImage()
		{
			return image;
		}
		
		public Object getObject()
		{
			return @object;
		}
		
		public com.ms.wfc.ui.Color getBackColor()
		{
			// Example: with no cell color, a red row and a blue column, a normal cell is red, but
			// a cell in a fixed column skips the row and is blue.
			if (backColor != null) 
			    return backColor;
			
			if ((row.backColor != null) && (!isOnFixedCol()))
			    return row.backColor;
			
			if ((col.backColor != null) && (!isOnFixedRow()))
			    return col.backColor;
			
			if (isFixedCell())
			    return grid.fixedBackColor;
			
		    return grid.getBackColor();
		}
		
		public com.ms.wfc.ui.Color getForeColor()
		{
			if (foreColor != null) 
			    return foreColor;
			
			if ((row.foreColor != null) && (!isOnFixedCol()))
			    return row.foreColor;
			
			if ((col.foreColor != null) && (!isOnFixedRow()))
			    return col.foreColor;
			
		    return grid.getForeColor();
		}
		
		public com.ms.wfc.ui.Font getFont()
		{
			if (font != null) 
			    return font;
			
			if ((row.font != null) && (!isOnFixedCol()))
			    return row.font;
			
			if ((col.font != null) && (!isOnFixedRow()))
			    return col.font;
			
		    return grid.getFont();
		}
		
		public int getImageAlignment()
		{
			if (imageAlignment != -1) 
			    return imageAlignment;
			
			if ((row.imageAlignment != -1) && (!isOnFixedCol()))
			    return row.imageAlignment;
			
			if ((col.imageAlignment != -1) && (!isOnFixedRow()))
			    return col.imageAlignment;
			
		    return grid.imageAlignment;
		}
		
		public int getTextAlignment()
		{
			if (textAlignment != -1) 
			    return textAlignment;
			
			if ((row.textAlignment != -1) && (!isOnFixedCol()))
			    return row.textAlignment;
			
			if ((col.textAlignment != -1) && (!isOnFixedRow()))
			    return col.textAlignment;
			
		    return grid.textAlignment;
		}
		
		public bool getWrapText()
		{
			// wrapText is a tri-state, where 0 inherits, 1 wraps and -1 does not; the grid's own
			// value is a plain bool.
			if (wrapText != 0) 
			    return (wrapText == 1);
			
			if ((row.wrapText != 0) && (!isOnFixedCol()))
			    return (row.wrapText == 1);
			
			if ((col.wrapText != 0) && (!isOnFixedRow()))
			    return (col.wrapText == 1);
			
		    return grid.wrapText;
		}
		
		public com.ms.wfc.ui.Control getEditor()
		{
			// Fixed cells never edit. Unlike the color cascade, row and column editors apply
			// whether or not the cell is on a fixed row or column, and grid.edit is the last
			// fallback.
			if (isFixedCell()) 
			    return null;
			
			if (editor != null)
			    return editor;
			
			if (row.editor != null)
			    return row.editor;
			
			if (col.editor != null)
			    return col.editor;
			
		    return grid.edit;
		}
		
		public virtual bool getCanEdit()
		{
			if (canEdit != 0) 
			    return (canEdit == 1);
			
			if (row.canEdit != 0)
			    return (row.canEdit == 1);
			
			if (col.canEdit != 0)
			    return (col.canEdit == 1);
			
		    return grid.canEdit;
		}
		
		public void prepareToSetProperty()
		{
			// Invalidates before the field changes; while populatingGrid is set, no per-cell
			// invalidation happens.
			if (!grid.populatingGrid) 
			    grid.invalidate(this);
		}
		
		public void setText(string value)
		{
			prepareToSetProperty();
			text = value;
		}
		
		public void setImage(com.ms.wfc.ui.Image value)
		{
			prepareToSetProperty();
			image = value;
		}
		
		public void setObject(Object value)
		{
			prepareToSetProperty();
			@object = value;
		}
		
		public void setBackColor(com.ms.wfc.ui.Color value)
		{
			prepareToSetProperty();
			backColor = value;
		}
		
		public void setForeColor(com.ms.wfc.ui.Color value)
		{
			prepareToSetProperty();
			foreColor = value;
		}
		
		public void setFont(com.ms.wfc.ui.Font value)
		{
			prepareToSetProperty();
			font = value;
		}
		
		public void setImageAlignment(int value)
		{
			// -1 is accepted as "inherit"; any other value that ContentAlignment.valid rejects is
			// dropped without a repaint.
			if (!com.ms.wfc.ui.ContentAlignment.valid(value) && (value != -1))
			    return;
			
			prepareToSetProperty();
			imageAlignment = value;
		}
		
		public void setTextAlignment(int value)
		{
			if (!com.ms.wfc.ui.ContentAlignment.valid(value) && (value != -1)) 
			    return;
			
			prepareToSetProperty();
			textAlignment = value;
		}
		
		public void setTextFormat(int value)
		{
			if (!com.ms.wfc.ui.TextFormat.valid(value)) 
			    return;
			
			prepareToSetProperty();
			textFormat = value;
		}
		
		public void setWrapText(bool value)
		{
			prepareToSetProperty();
			wrapText = value ? ((sbyte) 1) : ((sbyte) - 1);
		}
		
		public void setWrapTextToDefault()
		{
			prepareToSetProperty();
			wrapText = 0;
		}
		
		public virtual void setEditor(com.ms.wfc.ui.Control editor)
		{
			prepareToSetProperty();
			this.editor = editor;
			grid.addCellEditor(editor);
		}
		
		public virtual void setCanEdit(bool value)
		{
			prepareToSetProperty();
			canEdit = value ? ((sbyte) 1) : ((sbyte) - 1);
		}
		
		public bool getBoolean()
		{
			// Only text equal to "true", ignoring case, reads as true; null or any other text is
			// false.
			return ((getText() != null) && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(getText(), "true"));
		}
		
		public void setBoolean(bool value)
		{
			if (value)
			    setText("true");
			else
			    setText("false");
		}
		
		public int getInt()
		{
			// Text that isn't a valid integer, null included, makes parseInt throw.
			return (java.lang.Integer.parseInt(getText()));
		}
		
		public void setInt(int value)
		{
			setText(java.lang.Integer.toString(value));
		}
		
		public virtual bool getCanEditNow()
		{
			if (isFixedCell()) 
			    return false;
			
			// Editing is refused unless the grid's cellEditor control lies at or past the total
			// size of the fixed rows and columns; only then is the getCanEdit cascade consulted.
			if ((grid.cellEditor.getTop() >= grid.rows.getFixedSize()) 
				&& (grid.cellEditor.getLeft() >= grid.columns.getFixedSize()))
			    return getCanEdit();
			
		    return false;
		}
		
		public virtual bool isBooleanEditor()
		{
			return ((getEditor() == grid.booleanEditor));
		}
		
		public virtual void setEditorToBooleanEditor()
		{
			if (!grid.populatingGrid) 
			    grid.invalidate(this);
			
			editor = grid.booleanEditor;
		}
		
		public virtual void draw(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			if ((r.width < 0) || (r.height < 0))
			    return;
			
			// tempRect is reset from r before each step because drawImage and drawString shrink
			// the rectangle they get; r itself is left untouched.
			tempRect.setBounds(r);
			drawBackground(g, tempRect);
			tempRect.setBounds(r);
			drawFocus(g, tempRect);
			tempRect.setBounds(r);
			drawImage(g, tempRect);
			tempRect.setBounds(r);
			if (getEditor() == grid.booleanEditor)
			    drawBoolean(g, tempRect);
			else 
			    drawString(g, tempRect);
		}
		
		public virtual void drawBackground(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			// Fixed cells paint as buttons in their inherited back color, thin when fixedCellStyle
			// is 0 and fat otherwise.
			if (isFixedCell())
			{
			    if (grid.fixedCellStyle == 0)
			        GraphicsEx.drawThinButton(g, r, getBackColor());
			    else
			        GraphicsEx.drawFatButton(g, r, getBackColor());
			}
			else
			{
				com.ms.wfc.ui.Color c = getCurBackColor();
				// Other cells clear only when upcomingPaintMode is 3 or their color differs from
				// the grid's back color; otherwise nothing is painted here.
				if ((grid.upcomingPaintMode == 3) || (!c.Equals(grid.getBackColor())))
				{
				    g.setBackColor(c);
				    g.clearRect(r);
				}
			}
		}
		
		private bool isCustomEditor(com.ms.wfc.ui.Control c)
		{
			return ((c != grid.edit) && (c != grid.booleanEditor));
		}
		
		public virtual void drawFocus(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			if ((!isCurCell()) || (!grid.shouldShowFocus())) return ;
			g.setPen(new com.ms.wfc.ui.Pen(com.ms.wfc.ui.Color.GRAY));
			g.setBrush(com.ms.wfc.ui.Brush.HOLLOW);
			
			// Style 0 and unknown styles draw nothing, 1 and 3 draw one gray rectangle, and 2 adds
			// a second one inset by a pixel.
			switch (grid.highlightStyle)
			{
				
				case 0: 
					break;
				
				
				case 1: 
					g.drawRect(r);
					break;
				
				case 2: 
					g.drawRect(r);
					g.drawRect(com.ms.wfc.ui.Rectangle.inflate(r, -1, -1));
					break;
				
				case 3: 
					g.drawRect(r);
					break;
				
				case 4: 
					g.setBrush(com.ms.wfc.ui.Brush.HOLLOW);
					g.setPen(new com.ms.wfc.ui.Pen(getCurForeColor()));
					// Style 4 frames in the current fore color. It uses r itself while editing, or
					// when the selection and normal fore colors differ in brightness by less than
					// 0.2; otherwise the frame is inset by a pixel.
					if ((grid.editingCell) || (System.Math.Abs(grid.selForeColor.getBrightness() - grid.getForeColor().getBrightness()) < 0.2f))
					    g.drawRect(r);
					else
					    g.drawRect(com.ms.wfc.ui.Rectangle.inflate(r, -1, -1));
					break;
				
				default: 
					break;
				
			}
		}
		
		public virtual void drawImage(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			com.ms.wfc.ui.Image i = getImage();
			if (i != null)
			{
			    // The box is shrunk by inflate(-3, -2), and the image is then aligned at its own
			    // size within it.
			    r.inflate(- 3, -2);
			    RectEx.alignRect(r, i.getSize().x, i.getSize().y, getImageAlignment());
			    g.drawImage(i, r, false);
			}
		}
		
		public virtual void drawBoolean(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			int drawMode = (getBoolean()) ? 1024 : 0;
			trimBooleanCellRect(r);
			g.drawCheckBox(r, drawMode);
		}
		
		public virtual void drawString(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r)
		{
			String cellText = getText();
			if (cellText == null)
			    return;
			
			trimCellRect(r, true);
			g.setTextColor(getCurForeColor());
			int textAlignment = getTextAlignment();
			bool wrapText = getWrapText();
			bool hasNewlines = (cellText.IndexOf('\n') != -1);
			tempTextRECT.left = r.x;
			tempTextRECT.top = r.y;
			tempTextRECT.right = r.x + r.width;
			tempTextRECT.bottom = r.y + r.height;
			// The cell font is selected into the device context so that GetTextExtentPoint32
			// measures with it, filling tempTextSIZE.
			int hdc = g.getHandle();
			com.ms.wfc.win32.Windows.SelectObject(hdc, getFont().getHandle(g));
			com.ms.wfc.win32.Windows.GetTextExtentPoint32(hdc, cellText, com.ms.vjsharp.lang.StringImpl.getBytes(cellText).Length, tempTextSIZE);
			// Single unwrapped text narrower than the box is aligned as a box of its measured
			// size, and tempTextRECT is rebuilt from it. Text containing & uses DT_NOPREFIX so
			// that ampersands print as-is.
			if ((!wrapText) && (!hasNewlines) && (tempTextSIZE.cx < r.width))
			{
			    RectEx.alignRect(r, tempTextSIZE.cx, tempTextSIZE.cy, textAlignment);
			    tempTextRECT.left = r.x;
			    tempTextRECT.top = r.y;
			    tempTextRECT.right = r.x + r.width;
			    tempTextRECT.bottom = r.y + r.height;
			    if (cellText.IndexOf('&') != - 1)
			        com.ms.wfc.win32.Windows.DrawText(hdc, cellText, - 1, tempTextRECT, DT_NOPREFIX);
			    else
			        com.ms.wfc.win32.Windows.DrawText(hdc, cellText, - 1, tempTextRECT, 0);
			}
			else
			{
			    // Otherwise DrawText gets the whole trimmed rectangle, with a wrap flag, or with
			    // alignment flags (33 has its own) plus one more when there are no newlines.
			    if (wrapText)
			    {
			        textFormat |= 16;
			    }
			    else
			    {
			        if (textAlignment == 33)
			            textFormat |= 8192;
			        else
			            textFormat |= com.ms.wfc.ui.ContentAlignment.toTextFormat(textAlignment);
			        if (!hasNewlines)
			            textFormat |= 32768;
			    }
			    com.ms.wfc.win32.Windows.DrawText(hdc, cellText, - 1, tempTextRECT, textFormat);
			}
		}
		
		public virtual void trimCellRect(com.ms.wfc.ui.Rectangle r, bool text)
		{
			// Text is inset by inflate(-4, -2). An image takes its width plus 8 pixels: with
			// alignment & 4 the width is cut directly, and with & 1 through RectEx.setWidth. For
			// example, a 16-pixel image removes 24.
			if (text)
			    r.inflate(- 4, - 2);
			if (getImage() != null)
			{
			    if ((getImageAlignment() & 4) != 0)
			        r.width -= (getImage().getSize().x + 8);
			    if ((getImageAlignment() & 1) != 0)
			        RectEx.setWidth(r, r.width - (getImage().getSize().x + 8));
			}
		}
		
		public virtual void trimBooleanCellRect(com.ms.wfc.ui.Rectangle r)
		{
			// Centers a 15-by-15 square: x 0 and width 60 give x 22, since 45/2 truncates. A
			// rectangle narrower than 15 gets a negative offset.
			r.y += (r.height - 15) / 2;
			r.x += (r.width - 15) / 2;
			r.width = 15;
			r.height = 15;
		}
		
		public virtual com.ms.wfc.ui.Rectangle getRect()
		{
			return grid.getCellRect(rowPos, colPos);
		}
		
		public virtual void clear()
		{
			// Every override returns to its inherit value; grid, row, col, the positions and
			// textFormat keep theirs.
			backColor = null;
			font = null;
			foreColor = null;
			image = null;
			imageAlignment = - 1;
			text = null;
			textAlignment = - 1;
			wrapText = 0;
			editor = null;
			canEdit = 0;
			@object = null;
		}
		/// <summary>
		/// Back-links that every cascade and selection test dereferences.
		/// </summary>
		public Grid grid;
		public Row row;
		public Column col;
		public int rowPos;
		public int colPos;
		public com.ms.wfc.ui.Rectangle tempRect;
		public com.ms.win32.RECT tempTextRECT;
		public com.ms.win32.SIZE tempTextSIZE;
		private System.String text;
		private com.ms.wfc.ui.Font font;
		private com.ms.wfc.ui.Image image;
		private sbyte wrapText;
		private int textAlignment;
		private int textFormat;
		private int imageAlignment;
		private com.ms.wfc.ui.Color foreColor;
		private com.ms.wfc.ui.Color backColor;
		private com.ms.wfc.ui.Control editor;
		private sbyte canEdit;
		private Object @object;
		private static int DT_NOPREFIX = 0x00000800;
	}
}
