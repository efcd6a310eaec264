// Stand-in for WFC (com.ms.wfc.core), written for this project: a designer property of a class.
namespace com.ms.wfc.core
{
	public class PropertyInfo
	{
		private readonly java.lang.Class owner;

		private readonly string name;

		public PropertyInfo(java.lang.Class owner, string name, java.lang.Class type)
		{
			this.owner = owner;
			this.name = name;
		}

		private readonly object attribute;

		/// <summary>A property of a base class given again with a designer attribute (e.g. BrowsableAttribute.NO to hide it).</summary>
		public PropertyInfo(PropertyInfo property, object attribute)
		{
			owner = property.owner;
			name = property.name;
			this.attribute = attribute;
		}

		public virtual object getAttribute()
		{
			return attribute;
		}

		public virtual string getName()
		{
			return name;
		}
	}
}
