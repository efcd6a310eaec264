// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The property values of an object, indexed from 1.</summary>
	public class PropertyValues
	{
		private readonly List<PropertyValue> items = new List<PropertyValue>();

		public int Count
		{
			get { return items.Count; }
		}

		public PropertyValue this[int index]
		{
			get { return items[index - 1]; }
			set { items[index - 1] = value; }
		}

		/// <summary>
		/// Inserts before the given index (from 1); -1 appends.
		/// </summary>
		public void Add(int index, PropertyValue value)
		{
			if (index == -1)
				items.Add(value);
			else
				items.Insert(index - 1, value);
		}

		public void Remove(int index)
		{
			items.RemoveAt(index - 1);
		}

		/// <summary>
		/// The value of the given property definition, or null.
		/// </summary>
		public PropertyValue SearchForProperty(int propertyDef)
		{
			foreach (PropertyValue value in items)
				if (value.PropertyDef == propertyDef)
					return value;
			return null;
		}

		internal PropertyValues copy()
		{
			PropertyValues result = new PropertyValuesClass();
			foreach (PropertyValue value in items)
				result.items.Add(value.copy());
			return result;
		}

		internal void set(PropertyValue value)
		{
			for (int i = 0; i < items.Count; i++)
				if (items[i].PropertyDef == value.PropertyDef)
				{
					items[i] = value.copy();
					return;
				}
			items.Add(value.copy());
		}
	}
}
