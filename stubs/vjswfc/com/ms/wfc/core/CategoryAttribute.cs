// Stand-in for WFC (com.ms.wfc.core), written for this project: the designer category of a property.
namespace com.ms.wfc.core
{
	public class CategoryAttribute
	{
		private readonly string name;

		public virtual string getName()
		{
			return name;
		}
	}
}
