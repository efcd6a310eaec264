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

		private readonly object attribute;

		/// <summary>An event of a base class given again with a designer attribute (e.g. BrowsableAttribute.NO to hide it).</summary>
		public EventInfo(EventInfo evt, object attribute)
		{
			name = evt.name;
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
