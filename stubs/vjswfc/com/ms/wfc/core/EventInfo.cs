// Stand-in for WFC (com.ms.wfc.core), written for this project: a designer event of a class.
namespace com.ms.wfc.core
{
	public class EventInfo
	{
		private readonly string name;

		public EventInfo(java.lang.Class owner, string name, java.lang.Class handlerType)
		{
			this.name = name;
		}

		public virtual string getName()
		{
			return name;
		}
	}
}
