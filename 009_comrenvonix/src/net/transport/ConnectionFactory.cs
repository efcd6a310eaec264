/*
 * Process-wide holder for the IConnectionFactory. setSingleton stores the instance, and passing
 * null clears it. getSingleton throws a RuntimeException while no instance is stored.
 */
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.utils;
using java.lang;

namespace com.renvonix.net.transport
{
	[JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
	public abstract class ConnectionFactory : IAutoSingleton
	{
		private static IConnectionFactory singleton;

		/// <summary>
		/// The IAutoSingleton hook that subclasses implement.
		/// </summary>
		public abstract void selfDestruct();

		public static IConnectionFactory getSingleton()
		{
			if (singleton == null)
			{
				throw new RuntimeException("ConnectionFactory has not been initialized.");
			}
			return singleton;
		}

		/// <summary>
		/// Replaces any earlier instance without checks.
		/// </summary>
		public static void setSingleton(IConnectionFactory connectionFactory)
		{
			singleton = connectionFactory;
		}

		public ConnectionFactory()
		{
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
