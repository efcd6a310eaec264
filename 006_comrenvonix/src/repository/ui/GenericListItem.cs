/*
 * A list item that carries an arbitrary object alongside its display text. The text is either a
 * single name, or a row of column values where the first becomes the item text and the rest its
 * sub-items.
 */
using System;

using com.ms.wfc.ui;
using com.renvonix.utils;

namespace com.renvonix.repository.ui
{
	/// <summary>Summary description for GenericListItem.</summary>
	public class GenericListItem : ListItem
	{
		public GenericListItem(Object @object, String name) : base(name, 1)
		{
			this.@object = @object;
			this.name = name;
		}
		
		/// <summary>
		/// For {"a","b","c"}, the text and name are "a" and the sub-items are {"b","c"}; a
		/// one-element array sets no sub-items.
		/// </summary>
		public GenericListItem(Object @object, String[] columnData)
		{
			ErrorHandling.assert(columnData.Length > 0, "GenericListItem received no column data");
			
			this.setText(columnData[0]);
			
			if (columnData.Length > 1)
			{
				String[] subItems = new String[columnData.Length - 1];
				for (int i = 1; i < columnData.Length; i++)
				{
					subItems[i - 1] = columnData[i];
				}
				this.setSubItems(subItems);
			}
			
			this.@object = @object;
			this.name = columnData[0];
		}
		
		public virtual System.Object getObject()
		{
			return @object;
		}
		
		public virtual void setObject(System.Object @object)
		{
			this.@object = @object;
		}
		
		public override String ToString()
		{
			return name;
		}
		private Object @object;
		private String name;
	}
}
