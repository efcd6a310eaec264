using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.server;
using com.renvonix.utils;

namespace tests.p017
{
	/// <summary>
	/// The server side of the client, in process, as the client joins it: ServerContext in client
	/// mode (ApplicationHost), the local services of ApplicationHost.services created by the Orb
	/// (prepareToRun), and the session factories looked up by marker (ClientContext.runLaunch).
	/// </summary>
	internal static class ClientServices
	{
		private static readonly string[] services = new string[] {
			"com.renvonix.design.server.DesignSessionFactory;DesignSessionFactory AllocationLocal",
			"com.renvonix.drawing.server.DrawingSessionFactory;DrawingSessionFactory AllocationLocal",
			"com.renvonix.BOM.server.BOMTableSessionFactory;BOMTableSessionFactory AllocationLocal",
			"com.renvonix.repository.server.RepositoryService;RepositoryService"
		};

		public static IDesignSessionFactory DesignSessionFactory()
		{
			lock (typeof(ClientServices))
			{
				EngineStart.Ensure();
				if (!ServerContext.isClassInitialized())
				{
					Orb.initializeClass();
					ServerContext.initializeClass(new ServerAdminSurrogate(""));
					foreach (string service in services)
					{
						ServerPropertyParser parser = new ServerPropertyParser(service);
						Orb.getSingleton().createService(null, parser.getClassName(), parser.getMarker(), parser.getParameters());
					}
				}
				return (IDesignSessionFactory)Orb.getSingleton().lookup((PeerEndPoint)null, "DesignSessionFactory");
			}
		}

		public static UserContext User()
		{
			return new UserContext(new BoundUser("tester", "www.example"), PeerEndPoint.NULL_PEER_END_POINT, false);
		}
	}
}
