using System.Diagnostics;
using System.Linq;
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
	/// and applies to exactly one selected user. The administration from the client's start runs against the README's server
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

		/// <summary>Seeds the README's users and the admin database (with the SQL given after it), starts the server
		/// with OS authentication and the alias p017, and runs SignInJobTests' client script, signed in as p017user,
		/// with the step in place of its end; gives what the client printed.</summary>
		private static string RunClientStep(string step, string sql, params string[] environment)
		{
			System.Type server = typeof(tests.p017.AdminServerTests);
			Call("run", "-e '" + Const(server, "SEED") + "'", new string[0]);
			string client = Const(typeof(SignInJobTests), "CLIENT");
			string script = Path.GetTempFileName() + ".csx";
			File.WriteAllText(script, client.Substring(0, client.LastIndexOf("System.Environment.Exit(0);")) + step);
			Process server0 = null;
			try
			{
				Process.Start(new ProcessStartInfo("mariadb", "renvonix -e \"" + Const(server, "DB_SEED") + sql + "\"") { UseShellExecute = false }).WaitForExit();
				object[] start = { Const(server, "OS_SERVICES") + "\\\",\\\"ServerAlias=p017", null, new System.Text.StringBuilder(), "" };
				server0 = (Process)Call("startServer", start);
				return (string)Call("run", "-r:renvonix.dll -r:renvonix-executive.dll -r:jgl.dll " + script, new string[] { "URL", (string)start[1], "TRIES", "p017user/p017-pw", "JOB", "" }.Concat(environment).ToArray());
			}
			finally
			{
				if (server0 != null) Call("stop", server0);
				File.Delete(script);
			}
		}

		/// <summary>The publishing dialog lists the users that the server publishes (admin.getUsers; p017peer is
		/// published to all for this test, as its publishing row says), not the signed-in user, and its user
		/// information command applies to the one listed user.</summary>
		[Fact]
		public void ThePublishingDialogOfTheAdministrationPagesListsAPublishedUserFromTheServer()
		{
			const string publish = "UPDATE RenvonixServer_Publishing p JOIN RenvonixServer_User u ON p.entityID = u.userID SET p.isPublishedToAll = {0} WHERE u.userName = 'p017peer@p017'";
			string output;
			try
			{
				output = RunClientStep(ADMIN_STEP, " " + string.Format(publish, 1));
			}
			finally
			{
				Process.Start(new ProcessStartInfo("mariadb", "renvonix -e \"" + string.Format(publish, 0) + "\"") { UseShellExecute = false }).WaitForExit();
			}

			Assert.True(output.Contains("listed p017peer@p017") && !output.Contains("listed p017user@p017") && output.Contains("user information True"), output);
		}

		/// <summary>The Add/Remove dialog of the sharing page starts its selected teams with the policy's team names and
		/// roles, which its OK reads back into the new policy (before, OK dropped every team of the policy).</summary>
		[Fact]
		public void TheAddRemoveDialogListsThePolicysTeamsAndRoles()
		{
			tests.p002.ClientRun.Ensure();
			PublishingPolicy policy = new PublishingPolicy(new BoundUser("p006user@p017"));
			policy.addTeamName("p006user@p017: p006team");
			policy.addRole(new Role("p006user@p017: p006team", "Designer"));
			PublishingDialog dialog = new PublishingDialog(null, policy, "p006", null, PublishingDialog.SHOW_TEAMS, "", "", false);
			PrincipalListView teams = (PrincipalListView)typeof(PublishingDialog).GetField("selectTeamList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
			Assert.Equal(new object[] { "p006user@p017: p006team", new Role("p006user@p017: p006team", "Designer") }, System.Array.ConvertAll(teams.getItems(), item => ((PrincipalListItem)item).getTarget()));
		}

		/// <summary>The User Information tab of the options (UserPropertiesPage) lists every well-known user property
		/// below its grid's header row, the last (the messenger sign-in name) included, which it left out.</summary>
		[Fact]
		public void TheUserInformationPageListsEveryUserProperty()
		{
			tests.p002.ClientRun.Ensure();
			UserPropertiesPage page = new UserPropertiesPage(new UserProperties());
			try
			{
				com.renvonix.ui.grid.Grid grid = (com.renvonix.ui.grid.Grid)typeof(UserPropertiesPage).GetField("grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				grid.createHandle();
				int count = UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length;
				Assert.Equal(count + 1, grid.getRowCount());
				Assert.Equal(com.renvonix.executive.locale.LString.getLocalizedString(UserPropertyDefinition.getResourceIDForDefinition(UserPropertyDefinition.WELL_KNWON_PROPERTIES[count - 1])), grid.getCell(count, 0).getText());
			}
			finally
			{
				page.dispose();
			}
		}

		// the client's own repository service (as prepareToRun creates it) and a local repository opened in it (as
		// RepositoryContext.openLocalRepository does); then the sharing page's read of its policy from the server
		private const string SHARE_STEP = @"var service = (com.renvonix.repository.IRepositoryService)com.renvonix.net.Orb.getSingleton().createService(null, ""com.renvonix.repository.server.RepositoryService"", ""RepositoryService"", new string[0]);
var id = service.openRepository(client.getUserContext().getUser(), new com.renvonix.repository.RepositoryIdentifier(com.renvonix.os.OSAdapter.getSingleton().createNewGuid(), ""p006share""), System.Environment.GetEnvironmentVariable(""DIR""), null, false, true).getIdentifier();
com.renvonix.admin.PublishingPolicy policy = null;
for (int i = 0; i < 30 && policy == null; i++) try { policy = client.getAdmin().getRepositoryPublishingPolicy(client.getUserContext(), id); } catch (System.Exception e) { System.Console.WriteLine(""not yet: "" + e.Message); System.Threading.Thread.Sleep(1000); }
System.Console.WriteLine(""sharing policy of "" + id.name + "": owner "" + (policy == null ? null : policy.owner) + "", shared with all "" + (policy != null && policy.isPublishedToAll));
System.Environment.Exit(0);
";

		/// <summary>The Sharing tab of a client's own file-system repository: the server's admin learns of the
		/// repository from the client's repository service and gives its policy (owned by the signed-in user, shared
		/// with no one), where it answered "Object not found" while a repository it had never seen had no publishing.</summary>
		[Fact]
		public void TheServerGivesTheSharingPolicyOfTheClientsOwnRepository()
		{
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p006share-" + System.Guid.NewGuid().ToString("N"))).FullName;
			string output;
			try
			{
				output = RunClientStep(SHARE_STEP, "", "DIR", dir);
			}
			finally
			{
				Directory.Delete(dir, true);
			}

			Assert.True(output.Contains("sharing policy of p006share: owner p017user@p017, shared with all False"), output);
		}
	}
}
