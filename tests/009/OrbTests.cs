using com.renvonix.net;
using com.renvonix.utils;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// The application context that every program of the product sets up first (Client.main,
	/// Console.main), once per test run.
	/// </summary>
	internal static class ApplicationStart
	{
		public static void Ensure()
		{
			lock (typeof(ApplicationStart))
			{
				if (!ApplicationContext.isClassInitialized())
				{
					ApplicationContext.initializeClass(new ProblemReporter(), false);
				}
			}
		}
	}

	/// <summary>
	/// The Orb creating the local services from their service strings, as ApplicationHost.prepareToRun
	/// does (tests.p017.ClientStart), and the client then looking one up by its marker.
	/// </summary>
	public class OrbTests
	{
		[Fact]
		public void ACreatedLocalServiceIsFoundByItsMarker()
		{
			IRemote created = (IRemote)tests.p017.ClientStart.Lookup("DesignSessionFactory");
			Orb orb = Orb.getSingleton();

			Assert.IsType<com.renvonix.design.server.DesignSessionFactory>(created);
			Assert.Equal(1, ((ServiceAdapter)created).getAllocationMode());
			Assert.Same(created, orb.lookup(null, "DesignSessionFactory"));
			Assert.Null(orb.lookup(null, "p009NoSuchService"));
			// A marker is bound once; a second service under it is refused.
			com.renvonix.server.ServerPropertyParser parser = new com.renvonix.server.ServerPropertyParser("com.renvonix.design.server.DesignSessionFactory;DesignSessionFactory AllocationLocal");
			Assert.Throws<OrbException>(() => orb.createService(null, parser.getClassName(), parser.getMarker(), parser.getParameters()));
		}
	}
}
