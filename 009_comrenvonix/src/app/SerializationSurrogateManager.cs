/*
 * Holds one lazily created SurrogateSelector that supplies serialization surrogates for the jgl
 * HashMap and for Profile. The first getSingleton call constructs the instance, and its
 * constructor builds the selector and registers both surrogates under a StreamingContext with all
 * states. Later calls return the same instance, and callers obtain the selector through
 * getSurrogateSelector.
 */
namespace com.renvonix.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/serialization/ISerializationSurrogateManager;")]
	public class SerializationSurrogateManager : com.fenvovio.jgl.serialization.ISerializationSurrogateManager
	{
		private static com.renvonix.app.SerializationSurrogateManager singleton = null;
		private System.Runtime.Serialization.SurrogateSelector singletonSurrogareSelector;
		private System.Runtime.Serialization.StreamingContext singletonStreamingContext;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
		private SerializationSurrogateManager() : base()
		{
			// The field must be null for registerSerializationSurrogates to build the selector,
			// since that method acts only when none exists.
			this.singletonSurrogareSelector = null;
			this.registerSerializationSurrogates();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
		public static com.renvonix.app.SerializationSurrogateManager getSingleton()
		{
			// Only the first successful call constructs; if the constructor throws, singleton
			// stays null and the next call tries again.
			if (com.renvonix.app.SerializationSurrogateManager.singleton == null)
			{
				com.renvonix.app.SerializationSurrogateManager.singleton = new com.renvonix.app.SerializationSurrogateManager();
			}
			return com.renvonix.app.SerializationSurrogateManager.singleton;
		}
		
		public virtual System.Runtime.Serialization.SurrogateSelector getSurrogateSelector()
		{
			return this.singletonSurrogareSelector;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
		private void registerSerializationSurrogates()
		{
			// The guard stops a second call from replacing the selector or adding the same types
			// again, which SurrogateSelector.AddSurrogate rejects with an ArgumentException.
			if (this.singletonSurrogareSelector == null)
			{
				this.singletonSurrogareSelector = new ProfileSurrogateSelector();
				this.singletonStreamingContext = new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.All);
				this.singletonSurrogareSelector.AddSurrogate(typeof(com.fenvovio.jgl.HashMap), this.singletonStreamingContext, new com.fenvovio.jgl.HashMapSerializationSurrogate());
				this.singletonSurrogareSelector.AddSurrogate(typeof(com.renvonix.utils.Profile), this.singletonStreamingContext, new com.renvonix.utils.ProfileSerializationSurrogate());
			}
		}
		
		/// <summary>
		/// A SurrogateSelector matches only the exact type registered; the prototypes in a profile's
		/// chain (CommandCenterProfilePrototype, ...) are Profiles too and take Profile's surrogate.
		/// </summary>
		private class ProfileSurrogateSelector : System.Runtime.Serialization.SurrogateSelector
		{
			public override System.Runtime.Serialization.ISerializationSurrogate GetSurrogate(System.Type type, System.Runtime.Serialization.StreamingContext context, out System.Runtime.Serialization.ISurrogateSelector selector)
			{
				// Any type assignable to Profile is looked up as Profile, so a subclass gets
				// ProfileSerializationSurrogate. Other types, including HashMap subclasses, are
				// looked up under their own type.
				return base.GetSurrogate(typeof(com.renvonix.utils.Profile).IsAssignableFrom(type) ? typeof(com.renvonix.utils.Profile) : type, context, out selector);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
