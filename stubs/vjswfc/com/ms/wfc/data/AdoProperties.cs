// Stand-in for WFC (com.ms.wfc.data), written for this project: the properties of an ADO object, by index or name.
namespace com.ms.wfc.data
{
	public class AdoProperties
	{
		private readonly System.Collections.Generic.List<AdoProperty> items = new System.Collections.Generic.List<AdoProperty>();

		public virtual int getCount()
		{
			return items.Count;
		}

		public virtual AdoProperty getItem(int index)
		{
			if (index < 0 || index >= items.Count)
			{
				throw new global::com.ms.wfc.core.WFCException("Item cannot be found: " + index);
			}
			return items[index];
		}

		public virtual AdoProperty getItem(string name)
		{
			foreach (AdoProperty item in items)
			{
				if (string.Equals(item.getName(), name, System.StringComparison.OrdinalIgnoreCase))
				{
					return item;
				}
			}
			throw new global::com.ms.wfc.core.WFCException("Item cannot be found: " + name);
		}
	}
}
