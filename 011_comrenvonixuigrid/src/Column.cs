/*
 * A grid column that carries header text, a format string, a sorting permission and the name of a
 * data field. Setting a field name forwards it to the grid's presenter along with the column's
 * index. setParents must run first, because binding, sorting and invalidation go through grid and
 * strips.
 */
using System;


namespace com.renvonix.ui.grid
{
	public class Column : Strip
	{
		/// <summary>
		/// Exposes allowSorting, canEdit, formatString and text as designer properties on top of
		/// those of Strip.
		/// </summary>
		public class ClassInfo:Strip.ClassInfo
		{
		public static readonly com.ms.wfc.core.PropertyInfo allowSorting;
		public static readonly com.ms.wfc.core.PropertyInfo formatString;
		public static readonly com.ms.wfc.core.PropertyInfo text;
		
		public override void getProperties(com.ms.wfc.core.IProperties props)
		{
			base.getProperties(props);
			props.add(allowSorting);
			props.add(com.renvonix.ui.grid.Strip.ClassInfo.canEdit);
			props.add(formatString);
			props.add(text);
		}
		};

		
		public void  setParents(Grid grid, Columns columns)
		{
			this.grid = grid;
			this.strips = columns;
		}
		
		public virtual void  setField(System.String fieldName, System.String headerName)
		{
			this.text = headerName;
			setFieldName(fieldName);
		}
		
		/// <summary>
		/// Linear search of the parent strip array; gives -1 if this column isn't in it.
		/// </summary>
		private int  getPosition()
		{
			for (int i = 0; i < strips.strips.Length; i++)
			{
				if (strips.strips[i] == this)
					return i;
			}
			return -1;
		}
		
		public virtual System.String getFormatString()
		{
			return formatString;
		}

		public virtual void  setFormatString(System.String formatString)
		{
			this.formatString = formatString;
			if (grid != null)
				grid.invalidate();
		}
		
		public virtual System.String getFieldName()
		{
			return fieldName;
		}
		
		public virtual void  setFieldName(System.String fieldName)
		{
			this.fieldName = fieldName;
			bindFieldToPresenter();
		}
		
		/// <summary>
		/// Does nothing until both grid and its presenter exist; Columns.bindFieldsToPresenter
		/// reruns it for every column.
		/// </summary>
		public virtual void  bindFieldToPresenter()
		{
			if (grid != null && grid.gridPresenter != null)
			{
				grid.gridPresenter.setField(fieldName, this, getPosition());
				grid.invalidate();
			}
		}
		
		public virtual int getFieldNum()
		{
			return fieldNum;
		}
		
		public virtual void  setFieldNum(int fieldNum)
		{
			this.fieldNum = fieldNum;
		}
		
		public virtual System.Object getField()
		{
			return field;
		}
		
		public virtual void  setField(System.Object field)
		{
			this.field = field;
		}

		public virtual bool getAllowSorting()
		{
			// allowSorting is a tri-state: 0 defers to the grid, 1 allows and -1 forbids.
			if (allowSorting != 0)
				return (allowSorting == 1);
			else
				return (grid.getAllowSorting());
		}
		
		public virtual void  setAllowSorting(bool value)
		{
			allowSorting = value?(sbyte) 1:(sbyte) - 1;
		}
		
		public virtual System.String getText()
		{
			return text;
		}
		
		public virtual void  setText(System.String text)
		{
			this.text = text;
			if (grid != null)
				grid.invalidate();
		}

		public virtual int getAllowSortingBool()
		{
			return allowSorting;
		}
		
		public virtual void setAllowSortingBool(int value)
		{
			// Values that TriState.valid rejects are ignored.
			if (TriState.valid(value))
				allowSorting = value;
		}
		
		public virtual System.String getName_fieldName()
		{
			return getFieldName();
		}
		
		public virtual void  setName_fieldName(System.String value)
		{
			setFieldName(value);
		}
		
		public virtual System.String getName_text()
		{
			return getText();
		}
		
		public virtual void setName_text(System.String value)
		{
			setText(value);
		}
		
		public System.String fieldName;
		private int fieldNum;
		private System.Object field;
		private System.String formatString;
		/// <summary>
		/// Per-column selection flag, read by Cell.isSelectedCell and by the Columns selection
		/// methods.
		/// </summary>
		public int isSelected;
		private int allowSorting;
		private System.String text;

	}
}
