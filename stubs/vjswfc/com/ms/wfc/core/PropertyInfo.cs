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

		public virtual string getName()
		{
			return name;
		}
	}
}
