using System.Reflection;
using com.renvonix.app;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// Client.main's switches (processCommandLineArguments, before the client starts): each switch
	/// sets its runtime property; an unknown switch, or a switch that still waits for its value, ends
	/// the start with an exception naming it.
	/// </summary>
	public class ClientSwitchTests
	{
		private static void Process(params string[] arguments)
		{
			tests.p017.ClientStart.Ensure();
			try
			{
				typeof(Client).GetMethod("processCommandLineArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { arguments });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		[Fact]
		public void SwitchesSetTheirRuntimeProperties()
		{
			Process("-q");
			Assert.Equal("enabled", Configurator.getSingleton().getProperty("IgnoreCertificateErrors"));
		}

		[Fact]
		public void UnknownSwitchEndsTheStartNamingIt()
		{
			java.lang.Exception e = Assert.Throws<java.lang.Exception>(() => Process("-z"));
			Assert.EndsWith("z", e.getMessage());
		}

		[Fact]
		public void SwitchWithoutItsValueEndsTheStart()
		{
			java.lang.Exception e = Assert.Throws<java.lang.Exception>(() => Process("-f", "-q"));
			Assert.Equal("Expecting filename for command line switch: -f", e.getMessage());
		}
	}
}
