using com.renvonix.ui;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Lists the properties of an adapted object, one line each, as the properties page shows them.
	/// </summary>
	public class AdaptedPropertyView : FlatListBox
	{
		public virtual void setAdapter(IPropertyAdapter adapter)
		{
			removeAll();
			string[] properties = adapter.getProperties();
			for (int i = 0; properties != null && i < properties.Length; i++)
			{
				addItem(properties[i]);
			}
		}
	}
}
