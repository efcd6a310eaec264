// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.serialization
{
	/// <summary>Holds the program's surrogate manager, set once at start-up with initializeClass.</summary>
	public sealed class SerializationContext
	{
		private static SerializationContext singleton;

		private readonly ISerializationSurrogateManager manager;

		private SerializationContext(ISerializationSurrogateManager manager)
		{
			this.manager = manager;
		}

		public static void initializeClass(ISerializationSurrogateManager manager)
		{
			singleton = new SerializationContext(manager);
		}

		/// <summary>The context set by initializeClass; a program that set none (a tool run on its own)
		/// gets one without surrogates.</summary>
		public static SerializationContext getSingleton()
		{
			if (singleton == null)
			{
				initializeClass(new NoSurrogates());
			}
			return singleton;
		}

		private sealed class NoSurrogates : ISerializationSurrogateManager
		{
			public System.Runtime.Serialization.SurrogateSelector getSurrogateSelector() => null;
		}

		public ISerializationSurrogateManager getSerializationSurrogateManager() => manager;
	}
}
