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
	/// does (tests.p017.ClientStart), and the client then looking one up by its marker; the audit file
	/// that the Orb reports to.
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

		/// <summary>Items that several threads add to the audit file at the same time are each recorded once.</summary>
		[Fact]
		public void ItemsAddedToTheAuditFileAtOnceAreEachRecorded()
		{
			ApplicationStart.Ensure();
			string file = System.IO.Path.GetTempFileName();
			Auditor auditor = new Auditor();
			auditor.start(file);
			try
			{
				System.Threading.Thread[] threads = new System.Threading.Thread[4];
				for (int t = 0; t < threads.Length; t++)
				{
					int thread = t;
					threads[t] = new System.Threading.Thread(() => { for (int i = 0; i < 200; i++) auditor.addDiscreteItem("p009 " + thread + " " + i, true); });
					threads[t].Start();
				}
				foreach (System.Threading.Thread thread in threads)
					thread.Join();
				System.Collections.Generic.HashSet<string> names = new System.Collections.Generic.HashSet<string>();
				java.util.Enumeration items = auditor.getNewItems().elements();
				while (items.hasMoreElements())
					names.Add(((AuditItem)items.nextElement()).name);
				Assert.Equal(800, names.Count);
			}
			finally
			{
				auditor.terminate();
				System.IO.File.Delete(file);
			}
		}
	}
}
