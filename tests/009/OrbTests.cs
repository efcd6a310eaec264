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
	/// The Orb creating a local service by class name and marker, as ApplicationHost.prepareToRun
	/// does, and the client then looking it up by that marker.
	/// </summary>
	public class OrbTests
	{
		/// <summary>A service class as the client names them: a String[] constructor whose first
		/// parameter is the allocation mode.</summary>
		public class EchoService : ServiceAdapter
		{
			public EchoService(string[] parameters) : base(parameters[0])
			{
			}
		}

		[Fact]
		public void ACreatedLocalServiceIsFoundByItsMarker()
		{
			ApplicationStart.Ensure();
			Orb.initializeClass();
			Orb orb = Orb.getSingleton();
			IRemote created = orb.createService(null, typeof(EchoService).FullName, "p009EchoService", new string[] { "AllocationLocal" });

			Assert.IsType<EchoService>(created);
			Assert.Equal(1, ((ServiceAdapter)created).getAllocationMode());
			Assert.Same(created, orb.lookup(null, "p009EchoService"));
			Assert.Null(orb.lookup(null, "p009NoSuchService"));
			// A marker is bound once; a second service under it is refused.
			Assert.Throws<OrbException>(() => orb.createService(null, typeof(EchoService).FullName, "p009EchoService", new string[] { "AllocationLocal" }));
		}
	}
}
