using com.renvonix.utils;

namespace com.renvonix.server
{
	/// <summary>
	/// Starts the admin, messaging and collaboration server in this process, as the Windows service
	/// that hosted it did: each argument "Name=Value" is a configuration setting (ServerBindUrl,
	/// ServerContactUrl, Secure, ServerAlias, ...; Services as "Services=class;marker params,class;marker params"),
	/// then ServerContext creates the Orb and the configured services and the process keeps serving.
	/// The server's registry values stand under the product key's "Server" subkey, where the client
	/// looks for the running server. A start that fails (its port in use) ends the process with 1.
	/// </summary>
	public sealed class ServerProgram
	{
		public static void main(string[] args)
		{
			ApplicationContext.appendRenvonixRegistryPath("Server");
			ApplicationContext.initializeClass(new ProblemReporter(), true);
			// As the client's ApplicationHost does: the users' profiles are persisted through their surrogate.
			com.fenvovio.jgl.serialization.SerializationContext.initializeClass(com.renvonix.app.SerializationSurrogateManager.getSingleton());
			for (int i = 0; i < args.Length; i++)
			{
				// Split here, not by addRuntimeProperty(nameValue): service parameters hold spaces.
				int equals = args[i].IndexOf('=');
				Configurator.getSingleton().addRuntimeProperty(args[i].Substring(0, equals), args[i].Substring(equals + 1));
			}
			// The Orb in server mode, a domain of its own (no domain server URL); the configuration
			// name is the server alias. Admin opens the connections once it is ready.
			try
			{
				ServerContext.initializeClass(com.renvonix.net.NetFlags.SERVER, null, Configurator.getSingleton().getProperty("ServerAlias"));
			}
			catch (System.Exception exception)
			{
				ApplicationContext.logException(exception);
				java.lang.System.exit(1);
			}
			ApplicationContext.advise("Server started on " + com.renvonix.net.Orb.getSingleton().getLocalPeerEndPoint());
			while (!ApplicationContext.isTerminating())
			{
				java.lang.Thread.sleep(1000);
			}
		}
	}
}
