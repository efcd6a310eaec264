using System.Diagnostics;
using System.IO;
using System.Reflection;
using com.renvonix.admin;
using com.renvonix.admin.app;
using com.renvonix.admin.ui;
using com.renvonix.ui;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The user commands of the administration pages' principal lists (admin/app/UserCommandProducer, which the
	/// sharing, security and publishing pages bind with "GET_USER_INFO"): the user information command is listed
	/// and applies to exactly one selected user. Job 27 from the client's start runs against the README's server
	/// with SignInJobTests' client script (sign-in behind the licence check) and a step of its own.
	/// </summary>
	public class AdministrationJobTests
	{
		private class Selection : IUserCommandConsumer
		{
			public object[] selected = new object[0];
			public object[] getSelectedObjects() { return selected; }
			public void setProducer(IUserCommandProducer producer) { }
		}

		[Fact]
		public void TheUserInformationCommandOfAPrincipalListTakesExactlyOneUser()
		{
			tests.p017.ClientStart.Ensure();
			Selection selection = new Selection();
			UserCommandProducer producer = new UserCommandProducer(null, selection, new string[] { "GET_USER_INFO" }, null);
			MenuCommandAdapter[] adapters = producer.getMenuCommandAdapters();
			Assert.Single(adapters);
			Assert.Equal("GET_USER_INFO", adapters[0].getResourceId());
			MenuCommand command = producer.getCommand("GET_USER_INFO");

			selection.selected = new object[] { new BoundUser("p006peer@p017") };
			Assert.True(command.isAvailable());
			selection.selected = new object[] { "p006team" };
			Assert.False(command.isAvailable());
			selection.selected = new object[] { new BoundUser("p006peer@p017"), new BoundUser("p006other@p017") };
			Assert.False(command.isAvailable());
		}

		// the publishing dialog of the sharing and security pages, as ShareRepositoryPage opens it, then the user
		// information command on its list of users
		private const string ADMIN_STEP = @"var dialog = new com.renvonix.admin.ui.PublishingDialog(null, null, ""p006"", new com.renvonix.admin.app.UserCommandBinder(null, new string[] { ""GET_USER_INFO"" }));
var users = (com.renvonix.admin.ui.PrincipalListView)typeof(com.renvonix.admin.ui.PublishingDialog).GetField(""userList"", ins).GetValue(dialog);
foreach (com.renvonix.admin.ui.PrincipalListItem item in users.getItems()) { System.Console.WriteLine(""listed "" + item.getTarget()); item.setSelected(true); }
System.Console.WriteLine(""user information "" + new com.renvonix.admin.app.UserCommandProducer(null, users, new string[] { ""GET_USER_INFO"" }, null).getCommand(""GET_USER_INFO"").isAvailable());
System.Environment.Exit(0);
";

		private static object Call(string method, params object[] arguments)
		{
			return typeof(tests.p017.AdminServerTests).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
		}

		private static string Const(System.Type type, string name)
		{
			return (string)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		/// <summary>The publishing dialog lists the users that the server publishes (admin.getUsers; p017peer is
		/// published to all for this test, as its publishing row says), not the signed-in user, and its user
		/// information command applies to the one listed user.</summary>
		[Fact]
		public void ThePublishingDialogOfTheAdministrationPagesListsAPublishedUserFromTheServer()
		{
			const string publish = "UPDATE RenvonixServer_Publishing p JOIN RenvonixServer_User u ON p.entityID = u.userID SET p.isPublishedToAll = {0} WHERE u.userName = 'p017peer@p017'";
			System.Type server = typeof(tests.p017.AdminServerTests);
			Call("run", "-e '" + Const(server, "SEED") + "'", new string[0]);
			string client = Const(typeof(SignInJobTests), "CLIENT");
			string script = Path.GetTempFileName() + ".csx";
			File.WriteAllText(script, client.Substring(0, client.LastIndexOf("System.Environment.Exit(0);")) + ADMIN_STEP);
			Process server0 = null;
			string output;
			try
			{
				Process.Start(new ProcessStartInfo("mariadb", "renvonix -e \"" + Const(server, "DB_SEED") + " " + string.Format(publish, 1) + "\"") { UseShellExecute = false }).WaitForExit();
				object[] start = { Const(server, "OS_SERVICES") + "\\\",\\\"ServerAlias=p017", null, new System.Text.StringBuilder(), "" };
				server0 = (Process)Call("startServer", start);
				output = (string)Call("run", "-r:renvonix.dll -r:renvonix-executive.dll -r:jgl.dll " + script, new string[] { "URL", (string)start[1], "TRIES", "p017user/p017-pw", "JOB", "" });
			}
			finally
			{
				if (server0 != null) Call("stop", server0);
				Process.Start(new ProcessStartInfo("mariadb", "renvonix -e \"" + string.Format(publish, 0) + "\"") { UseShellExecute = false }).WaitForExit();
				File.Delete(script);
			}

			Assert.True(output.Contains("listed p017peer@p017") && !output.Contains("listed p017user@p017") && output.Contains("user information True"), output);
		}
	}
}
