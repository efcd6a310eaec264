// Stand-in for WFC (com.ms.wfc.core), written for this project: whether the designer lists a property.
namespace com.ms.wfc.core
{
	public class BrowsableAttribute
	{
		public static readonly BrowsableAttribute YES = new BrowsableAttribute(true);

		public static readonly BrowsableAttribute NO = new BrowsableAttribute(false);

		private readonly bool browsable;

		public BrowsableAttribute(bool browsable)
		{
			this.browsable = browsable;
		}
	}
}
