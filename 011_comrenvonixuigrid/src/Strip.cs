using System;
using com.ms.wfc.core;

namespace com.renvonix.ui.grid
{
	
	
	/// <summary> This is the class for individual grid strips.  The user cannot
	/// instantiate an individual grid strip directly, but must do so
	/// through the Strips class. There are two different kinds of
	/// strips; rows and columns. This is the abstract base class
	/// for both strip kinds.  It has the getter and setter methods
	/// for different strip properties.
	/// </summary>
	public abstract class Strip:com.ms.wfc.core.Component
	{
		/// <summary> Describes the properties that are separate for the 
		/// derived strip classes.  This is used when updating the property
		/// frame.
		/// </summary>
		public class ClassInfo:com.ms.wfc.core.ClassInfo
		{
			/// <summary>
			/// canEdit is declared here but is not added in getProperties.
			/// </summary>
			public static readonly PropertyInfo allowResizing;
			public static readonly PropertyInfo backColor;
			public static readonly PropertyInfo canEdit;
			public static readonly PropertyInfo font;
			public static readonly PropertyInfo foreColor;
			public static readonly PropertyInfo imageAlignment;
			public static readonly PropertyInfo lineColor;
			public static readonly PropertyInfo lineSize;
			public static readonly PropertyInfo size;
			public static readonly PropertyInfo textAlignment;
			public static readonly PropertyInfo wrapText;
			public override void  getProperties(IProperties props)
			{
				props.add(allowResizing);
				props.add(backColor);
				props.add(font);
				props.add(foreColor);
				props.add(imageAlignment);
				props.add(lineColor);
				props.add(lineSize);
				props.add(size);
				props.add(textAlignment);
				props.add(wrapText);
			}
		}
		/// <summary> A back link to the Strips object for <B>this</B>.</summary>
		public Strips strips;


		/// <summary> The size of this Strip in pixels. </summary>
		public int size;
		
		/// <summary> The size in pixels of the Grid line that precedes this
		/// Strip.
		/// </summary>
		public int lineSize;
		
		/// <summary> The color of the grid line that precedes this Strip.</summary>
		public com.ms.wfc.ui.Color lineColor;
		
		/// <summary> Defines whether this Strip can be resized by the
		/// user.
		/// </summary>
		public int allowResizing;
		
		/// <summary> A back link to the Grid for <B>this</B>.</summary>
		public Grid grid;
		
		/// <summary> The foreground color of this strip.</summary>
		public com.ms.wfc.ui.Color foreColor;
		
		/// <summary> The background color of this strip.</summary>
		public com.ms.wfc.ui.Color backColor;
		
		/// <summary> The font used to draw text in this strip.</summary>
		public com.ms.wfc.ui.Font font;
		
		/// <summary> The alignment setting for images.</summary>
		public int imageAlignment;
		
		/// <summary> The alignment setting for text.</summary>
		public int textAlignment;
		
		/// <summary> Defines the word wrapping setting for text.</summary>
		public int wrapText;
		
		/// <summary> The control this Strip will use for editing cells.</summary>
		public com.ms.wfc.ui.Control editor;
		
		/// <summary> Defines whether this Strip's cells can be edited.</summary>
		public int canEdit;
		
		/// <summary> A user-set undefined extra data field.</summary>
		private System.Object @object;

		/// <summary>
		/// The screen's scale against 96 dpi, by which pages size their strips: 1.0 at 96 dpi, 1.25 at 120.
		/// </summary>
		public static readonly double LOGICAL_SIZE_X;
		public static readonly double LOGICAL_SIZE_Y;

		// The J# static initializer, lost in the conversion.
		static Strip()
		{
			com.ms.wfc.ui.Graphics g = com.ms.wfc.ui.Graphics.createScreenGraphics();
			LOGICAL_SIZE_X = g.getLogicalSizeX(1) / 96.0;
			LOGICAL_SIZE_Y = g.getLogicalSizeY(1) / 96.0;
			g.dispose();
		}

		/// <summary> Gets the set size of this Strip, or the Grid's default size.</summary>
		public virtual int getSize()
		{
			// A size of -1 means unset and falls back to the Strips default. In design mode the
			// raw -1 is returned so the value is shown as unset.
			if (size == - 1 && grid != null && !grid.getDesignMode())
			{
				return strips.getDefSize();
			}
			else
			{
				return size;
			}
		}
		
		/// <summary> Sets the size of this Strip in pixels.</summary>
		public virtual void  setSize(int value)
		{
			// Only -1 and non-negative sizes are accepted; anything below -1 is silently ignored.
			if (value < - 1)
				return ;

			size = value;
			// Repainting is skipped while the grid is being populated.
			if (grid != null && !grid.populatingGrid)
				grid.invalidate();
		}
		
		/// <summary> Gets the line size preceding this strip, if defined; 
		/// otherwise gets the Grid's default line size.  A line
		/// size of 0 means there is no grid line.
		/// </summary>
		public virtual int getLineSize()
		{
			if (lineSize == - 1 && grid != null && !grid.getDesignMode())
				return strips.getDefLineSize();
			return lineSize;
		}
		
		/// <summary> Sets the size in pixels of the Grid line preceding this 
		/// Strip.
		/// </summary>
		public virtual void  setLineSize(int value)
		{
			// Line sizes are limited to 0..3, with -1 meaning use the default.
			if (value < - 1 || value > 3)
				return ;

            lineSize = value; 
            
            if (grid != null && !grid.populatingGrid)
                grid.invalidate();
		}
		
		/// <summary> Gets the color set for the Grid line preceding this Strip;
		/// if not defined, gets the Grid's default Grid line color.
		/// </summary>
		public virtual com.ms.wfc.ui.Color getLineColor()
		{
			if (lineColor == null && grid != null && !grid.getDesignMode())
			{
				return strips.getDefLineColor();
			}
			else
			{
				return lineColor;
			}
		}
		
		/// <summary> Sets the color of the grid line preceding this Strip.</summary>
		public virtual void  setLineColor(com.ms.wfc.ui.Color value)
		{
			lineColor = value;
			if (grid != null && !grid.populatingGrid)
				grid.invalidate();
		}
		
		/// <summary> Gets the foreground color for this Strip, or the Grid's default
		/// if set to null.
		/// </summary>
		public virtual com.ms.wfc.ui.Color getForeColor()
		{
			if (foreColor == null && grid != null && !grid.getDesignMode())
			{
				return grid.getForeColor();
			}
			else
			{
				return foreColor;
			}
		}
		
		/// <summary> Sets the foreground color for this Strip.</summary>
		public virtual void  setForeColor(com.ms.wfc.ui.Color value)
		{
			foreColor = value;
			if (grid != null && !grid.populatingGrid)
				grid.invalidate();
		}
		
		/// <summary> Gets the background color for this Strip, or the Grid's default
		/// if set to null.
		/// </summary>
		public virtual com.ms.wfc.ui.Color getBackColor()
		{
			if (backColor == null && grid != null && !grid.getDesignMode())
			{
				return grid.getBackColor();
			}
			else
			{
				return backColor;
			}
		}
		
		/// <summary> Sets the background color for this Strip.</summary>
		public virtual void  setBackColor(com.ms.wfc.ui.Color value)
		{
			backColor = value;
			if (grid != null && !grid.populatingGrid)
				grid.invalidate();
		}

		/// <summary> Gets the font for this Strip, or the Grid's default
		/// if set to null.
		/// </summary>
		public virtual com.ms.wfc.ui.Font getFont()
		{
			if (font == null && grid != null && !grid.getDesignMode())
			{
				return grid.getFont();
			}
			else
			{
				return font;
			}
		}
		
		/// <summary> Sets the font for this Strip.</summary>
		public virtual void  setFont(com.ms.wfc.ui.Font value)
		{
			font = value;
			if (grid != null && !grid.populatingGrid)
				grid.invalidate();
		}
		
		/// <summary> Gets the image alignment of this Strip.</summary>
		public virtual int getImageAlignment()
		{
			if (imageAlignment == - 1 && grid != null && !grid.getDesignMode())
			{
				return grid.imageAlignment;
			}
			else
			{
				return imageAlignment;
			}
		}
		
		/// <summary> Sets the image alignment for this Strip.</summary>
		public virtual void  setImageAlignment(int value)
		{
			if (com.ms.wfc.ui.ContentAlignment.valid(value) || value == - 1)
			{
				imageAlignment = value;
				if (grid != null && !grid.populatingGrid)
					grid.invalidate();
			}
		}
		
		/// <summary> Gets the text alignment of this Strip.</summary>
		public virtual int getTextAlignment()
		{
			if (textAlignment == - 1 && grid != null && !grid.getDesignMode())
			{
				return grid.textAlignment;
			}
			else
			{
				return textAlignment;
			}
		}
		
		/// <summary> Sets the text alignment for this Strip.</summary>
		public virtual void  setTextAlignment(int value)
		{
			if (com.ms.wfc.ui.ContentAlignment.valid(value) || value == - 1)
			{
				textAlignment = value;
				if (grid != null && !grid.populatingGrid)
					grid.invalidate();
			}
		}
		
		/// <summary> Gets the word wrapping setting of this Strip.</summary>
		public virtual bool getWrapText()
		{
			// wrapText is a tri-state: 0 inherits the grid setting, 1 means wrap and -1 means no
			// wrap. A value of -1 also returns false in design mode.
			if (wrapText == 0 && grid != null && !grid.getDesignMode())
			{
				return grid.wrapText;
			}
			else
			{
				return wrapText == 1;
			}
		}
		
		/// <summary> Sets the word wrapping setting for this Strip.</summary>
		public virtual void setWrapText(bool value)
		{
			wrapText = value?1:-1;
			if (grid != null && !grid.populatingGrid)
				grid.invalidate();
		}
		
		/// <summary> Gets whether this Strip can be resized by the user.</summary>
		public virtual bool getAllowResizing()
		{
			if (allowResizing == 0 && grid != null && !grid.getDesignMode())
			{
				return strips.getDefAllowResizing();
			}
			else
			{
				// In design mode every strip can be resized whatever its own flag. This line reads
				// grid.getDesignMode() even when grid is null.
				return (allowResizing == 1 || grid.getDesignMode());
			}
		}
		
		/// <summary> Sets whether this Strip can be resized by the user.</summary>
		public virtual void  setAllowResizing(bool value)
		{
			// Unlike the other setters, this does not repaint the grid.
			allowResizing = value?1:-1;
		}
		
		/// <summary> Gets the Control this Strip will use for editing.</summary>
		public virtual com.ms.wfc.ui.Control getEditor()
		{
			if (editor == null)
			{
				// With no editor of its own, the strip uses the grid's shared edit control.
				return grid.edit;
			}
			else
			{
				return editor;
			}
		}
		
		/// <summary> Sets the Control this Strip will use for editing.</summary>
		public virtual void setEditor(com.ms.wfc.ui.Control editor)
		{
			this.editor = editor;
			// The editor is registered with the grid, so the grid must be set before this is
			// called.
			grid.addCellEditor(editor);
		}
		
		/// <summary> Returns whether the internal editor object is the
		/// "booleanEditor".
		/// </summary>
		public virtual bool isBooleanEditor()
		{
			return getEditor() == grid.booleanEditor;
		}
		
		/// <summary> Sets the editor property to use the boolean editor located
		/// in the Grid class.
		/// </summary>
		public virtual void  setEditorToBooleanEditor()
		{
			// This does not register the editor with the grid, unlike setEditor.
			editor = grid.booleanEditor;
		}
		
		/// <summary> Gets whether the cells in this Strip can be edited.</summary>
		public virtual bool getCanEdit()
		{
			// Unlike the other getters, the grid default is used even in design mode.
			if (canEdit == 0 && grid != null)
			{
				return grid.canEdit;
			}
			else
			{
				return canEdit == 1;
			}
		}
		
		/// <summary> Sets whether the cells in this Strip can be edited.</summary>
		public virtual void  setCanEdit(bool value)
		{
			canEdit = value?1:-1;
		}
		
		/// <summary> Gets this Strip's Grid.</summary>
		public virtual Grid getGrid()
		{
			return grid;
		}
		
		/// <summary> Returns an integer flag indicating whether this Strip
		/// can be resized.  -1 is false, 1 is true, and 0 is
		/// unset, which means that the default value will be
		/// used.  This may be useful to save and restore a Strip's
		/// property settings.
		/// </summary>
		public virtual int getAllowResizingBool()
		{
			return allowResizing;
		}
		
		/// <summary> Sets an integer flag indicating whether this Strip
		/// can be resized.  -1 is false, 1 is true, and 0 is
		/// unset, which means that the default value will be
		/// used.  This may be useful to use to set a Strip's
		/// property settings back to what they were previously.
		/// </summary>
		public virtual void  setAllowResizingBool(int value)
		{
			// Values outside the tri-state range are ignored.
			if (TriState.valid(value))
				allowResizing = value;
		}
		
		/// <summary> Returns an integer flag indicating whether this Strip's
		/// cells can be edited.  -1 is false, 1 is true, and 0 is
		/// unset, which means that the default value will be
		/// used.  This may be useful to save and restore a Strip's
		/// property settings.
		/// </summary>
		public virtual int getCanEditBool()
		{
			return canEdit;
		}
		
		/// <summary> Sets an integer flag indicating whether this Strip's 
		/// cells can be edited.  -1 is false, 1 is true, and 0 is
		/// unset, which means that the default value will be
		/// used.  This may be useful to use to set a Strip's
		/// property settings back to what they were previously.
		/// </summary>
		public virtual void  setCanEditBool(int value)
		{
			if (TriState.valid(value))
				canEdit = value;
		}
		
		/// <summary> Returns an internal flag indicating whether this Strip
		/// can wrap text.  -1 is false, 1 is true, and 0 is
		/// unset, which means that the default value will be
		/// used.  This may be useful to save and restore a Strip's
		/// property settings.
		/// </summary>
		public virtual int getWrapTextBool()
		{
			return wrapText;
		}
		
		/// <summary> Sets an integer flag indicating whether this Strip
		/// can wrap text.  -1 is false, 1 is true, and 0 is
		/// unset, which means that the default value will be
		/// used.  This may be useful to use to set a Strip's
		/// property settings back to what they were previously.
		/// </summary>
		public virtual void  setWrapTextBool(int value)
		{
			if (TriState.valid(value))
				wrapText = value;
		}
		
		/// <summary> Gets a user-set undefined extra data field.</summary>
		/// <returns> Returns the object value that was previously set.
		/// </returns>
		public virtual System.Object getObject()
		{
			return @object;
		}
		
		/// <summary> Sets an undefined extra data field, so users of the Grid can
		/// easily add additional information (besides what this class
		/// provides) to this Strip.
		/// </summary>
		/// <param name="value">The value to set the extra data field to.
		/// </param>
		public virtual void setObject(System.Object value)
		{
			this.@object = value;
		}
		

		/// <summary>
		/// -1 marks these settings as unset so the getters fall back to the defaults. Flags left at
		/// 0 are unset as well.
		/// </summary>
		public Strip()
		{
			size = - 1;
			lineSize = - 1;
			imageAlignment = - 1;
			textAlignment = - 1;
			wrapText = 0;
		}
	}
}
