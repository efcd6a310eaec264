// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace java.util
{
	/// <summary>java.util.EventObject: an event and the object it came from.</summary>
	[global::System.Serializable]
	public class EventObject : java.io.Serializable
	{
		[global::System.NonSerialized]
		protected object source;

		public EventObject(object source)
		{
			if (source == null)
			{
				throw new java.lang.IllegalArgumentException("null source");
			}
			this.source = source;
		}

		public virtual object getSource() => source;

		public override string ToString() => GetType().FullName + "[source=" + source + "]";
	}
}
