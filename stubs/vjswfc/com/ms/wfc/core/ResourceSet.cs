// Stand-in for WFC (com.ms.wfc.core), written for this project: named resource values kept in a hash table.
namespace com.ms.wfc.core
{
	public class ResourceSet : IResourceSet
	{
		private readonly global::com.ms.wfc.util.HashTable properties;

		private readonly bool readOnly;

		public ResourceSet()
		{
			properties = new global::com.ms.wfc.util.HashTable();
		}

		/// <summary>Serves the values of <paramref name="properties"/> (not a copy); a read-only set refuses setProperty.</summary>
		public ResourceSet(global::com.ms.wfc.util.HashTable properties, bool readOnly)
		{
			this.properties = properties;
			this.readOnly = readOnly;
		}

		public virtual bool contains(string name) => properties.containsKey(name);

		public virtual object getProperty(string name) => properties.getValue(name);

		public virtual void setProperty(string name, object value)
		{
			if (readOnly)
			{
				throw new global::java.lang.UnsupportedOperationException("The resource set is read-only");
			}
			properties.setValue(name, value);
		}

		/// <summary>The names, in the same order as getProperties' values.</summary>
		public virtual string[] getNames()
		{
			object[] keys = properties.getKeys();
			string[] names = new string[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				names[i] = (string)keys[i];
			}
			return names;
		}

		public virtual object[] getProperties() => properties.getValues();
	}
}
