using System.Diagnostics;
using System.IO;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The README's server command (ServerProgram.main in its own process, plain connections on a
	/// port of this machine, the admin database of .ci/run) and clients of it in processes of
	/// their own, as the program runs them (each process has one Orb and one security context).
	/// </summary>
	public class AdminServerTests
	{
		private static readonly string root = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..", ".."));

		/// <summary>The server's services with the Admin authenticating against the account store.</summary>
		private const string OS_SERVICES = "Services=com.renvonix.design.server.DesignSessionFactory;DesignSessionFactory AllocationFree,com.renvonix.drawing.server.DrawingSessionFactory;DrawingSessionFactory AllocationFree,com.renvonix.BOM.server.BOMTableSessionFactory;BOMTableSessionFactory AllocationFree,com.renvonix.repository.server.RepositoryService;RepositoryService,com.renvonix.admin.server.Admin;Admin AuthenticateOS RenvonixUsers LocalHost n/a LocalHost";

		/// <summary>The README's accounts: the user group, the administrators and two users.</summary>
		private const string SEED = "var os = com.renvonix.os.OSAdapter.getSingleton();"
			+ "foreach (var g in new[]{\"RenvonixUsers\",\"Administrators\"}) try { os.createLocalGroup(null, g); } catch (com.renvonix.os.OSAdapter.OSAdapterException) {}"
			+ "foreach (var u in new[]{\"p017user\",\"p017peer\"}) { try { os.createUser(null, u, \"p017-pw\"); } catch (com.renvonix.os.OSAdapter.OSAdapterException) {}"
			+ "os.addUserToLocalGroup(null, u, \"RenvonixUsers\"); }";

		/// <summary>The README's seed of the admin database for an account of the store: the users'
		/// rows and their publishing, as the admin's own account creation writes them.</summary>
		private const string DB_SEED = "INSERT INTO RenvonixServer_User (userID, userName, userType, userPrivileges, userForwardingOptions) SELECT UUID(), 'p017user@p017', 0, 0, 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM RenvonixServer_User WHERE userName = 'p017user@p017'); INSERT INTO RenvonixServer_Publishing (entityID, ownerID, isPublishedToAll, publishingType) SELECT userID, userID, 0, 1 FROM RenvonixServer_User WHERE userName = 'p017user@p017' AND userID NOT IN (SELECT entityID FROM RenvonixServer_Publishing);"
			+ " INSERT INTO RenvonixServer_User (userID, userName, userType, userPrivileges, userForwardingOptions) SELECT UUID(), 'p017peer@p017', 0, 0, 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM RenvonixServer_User WHERE userName = 'p017peer@p017'); INSERT INTO RenvonixServer_Publishing (entityID, ownerID, isPublishedToAll, publishingType) SELECT userID, userID, 0, 1 FROM RenvonixServer_User WHERE userName = 'p017peer@p017' AND userID NOT IN (SELECT entityID FROM RenvonixServer_Publishing);";

		/// <summary>A client that signs in to the server at URL as WHO with PW (ClientSecurityContext
		/// asking its handler, as ClientContext does) and looks up the Admin.</summary>
		private const string CLIENT = @"using com.renvonix.utils;
using com.renvonix.net;
class Handler : com.renvonix.client.IClientSecurityHandler {
  int asked;
  public string changePassword() { return null; }
  public com.renvonix.admin.BoundUser getOfflineUser() { return null; }
  public User getOnlineUser(User lastUser, string[] passwordOut, com.renvonix.security.AuthenticationFailure reason, bool mayChangeUser, bool[] resetPasswordOut, Passport[] passportOut) {
    if (asked++ > 0) { System.Console.WriteLine(""refused: "" + reason); System.Environment.Exit(0); }
    passwordOut[0] = System.Environment.GetEnvironmentVariable(""PW""); return new User(null, System.Environment.GetEnvironmentVariable(""WHO"")); }
  public string getUserPassword(com.renvonix.admin.BoundUser user) { return null; }
  public bool mayEndExistingSession() { return true; }
  public void notePasswordChanged(User user, string password) {}
  public void noteSuccessfulSignIn(com.renvonix.admin.BoundUser user, string password) {}
}
ApplicationContext.initializeClass(new ProblemReporter(), true);
var sc = new com.renvonix.client.ClientSecurityContext(); sc.setClientSecurityHandler(new Handler());
com.renvonix.security.SecurityContext.setSecurityContext(sc);
Orb.initializeClass();
Orb.getSingleton().configure(NetFlags.CLIENT, null, null, System.Environment.GetEnvironmentVariable(""URL""), null, 0, null, null);
Orb.getSingleton().connect();
var admin = (com.renvonix.admin.IAdmin)Orb.getSingleton().lookup(Orb.getSingleton().urlToPeerEndPoint(System.Environment.GetEnvironmentVariable(""URL"")), ""Admin"");
var uc = sc.getUserContextLocal();
System.Console.WriteLine(""signed in as "" + uc.getUser() + "" to "" + admin);
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""team"") {
  var name = admin.createTeam(uc, ""p017team"" + System.DateTime.Now.Ticks).ToString();
  var team = admin.getTeamByName(name);
  team.addRole(""Designer""); team.addRoleToMember(uc.getUser(), ""Designer"");
  admin.updateTeam(uc, team);
  System.Console.WriteLine(""read back "" + admin.getTeamByName(name) + "" roles of owner "" + admin.getTeamByName(name).getRolesForMember(uc.getUser()));
}
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""policy"") {
  var name = admin.createTeam(uc, ""p017team"" + System.DateTime.Now.Ticks).ToString();
  admin.setTeamPublishingPolicy(uc, name, new com.renvonix.admin.PublishingPolicy(uc.getUser(), true, true));
  System.Console.WriteLine(""published to all "" + admin.getTeamPublishingPolicy(uc, name).isPublishedToAll);
}
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""send"") {
  admin.getMailboxesForUser(uc);
  var message = new com.renvonix.messaging.Message(0, 0, 0, uc.getUser(), null, ""p017 text "" + System.DateTime.Now.Ticks, null, ""p017 subject"", null);
  message.addUserRecipient(new com.renvonix.admin.BoundUser(""p017peer@p017""));
  System.Console.WriteLine(""sent "" + message.getTextMessage() + "" as "" + admin.sendUserMessage(uc, message));
}
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""read"") {
  admin.getMailboxesForUser(uc);
  foreach (var m in admin.readMessages(uc, ""Inbox"", admin.readMessageReferencesInMailbox(uc, ""Inbox"")))
    System.Console.WriteLine(""read from "" + m.getSender() + "": "" + m.getSubject() + "" / "" + m.getTextMessage());
}
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""sendfile"") {
  admin.getMailboxesForUser(uc);
  var path = System.IO.Path.GetTempFileName(); System.IO.File.WriteAllText(path, ""p017 file "" + System.DateTime.Now.Ticks);
  var message = new com.renvonix.messaging.Message(0, 0, 0, uc.getUser(), null, ""with a file"", null, ""p017 file subject"", null);
  var file = new RemoteFile(new java.io.File(path));
  message.addAttachment(file);
  message.addUserRecipient(new com.renvonix.admin.BoundUser(""p017peer@p017""));
  admin.sendUserMessage(uc, message);
  System.Console.WriteLine(""sent "" + System.IO.File.ReadAllText(path));
  file.getFile().delete(); System.IO.File.Delete(path);
}
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""readfile"") {
  admin.getMailboxesForUser(uc);
  foreach (var m in admin.readMessages(uc, ""Inbox"", admin.readMessageReferencesInMailbox(uc, ""Inbox"")))
    for (var e = m.attachments(); e.hasMoreElements(); ) {
      var file = e.nextElement() as RemoteFile;
      if (file != null) System.Console.WriteLine(""file from "" + m.getSender() + "": "" + System.IO.File.ReadAllText(file.getFile().getAbsolutePath()));
    }
}
System.Environment.Exit(0);
";

		private static ProcessStartInfo csharp(string arguments)
		{
			// From the program folder, as the client starts: Localizer finds its strings in c:\Renvonix\Lang there.
			ProcessStartInfo info = new ProcessStartInfo("csharp", "-r:017_comrenvonix.dll -r:002_comrenvonix.dll -r:009_comrenvonix.dll -r:007_comrenvonix.dll -r:vjslib.dll " + arguments);
			info.WorkingDirectory = Path.Combine(root, "build", "Program");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			info.EnvironmentVariables["MONO_PATH"] = Path.Combine(root, "build", "Program");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			return info;
		}

		/// <summary>Runs a csharp script to its end and gives what it printed.</summary>
		private static string run(string scriptFile, params string[] environment)
		{
			ProcessStartInfo info = csharp(scriptFile);
			for (int i = 0; i < environment.Length; i += 2)
			{
				info.EnvironmentVariables[environment[i]] = environment[i + 1];
			}
			using (Process process = Process.Start(info))
			{
				System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
				System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
				// A client prints what it found before it exits; one that does not end is stopped.
				if (!process.WaitForExit(120000))
				{
					process.Kill();
				}
				return output.Result + error.Result;
			}
		}

		/// <summary>Starts the README's server command on a free port of this machine and waits for
		/// "Server started on"; gives the process, its URL and what it printed.</summary>
		private static Process startServer(string extraSetting, out string url, System.Text.StringBuilder output, string before = "")
		{
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			url = "//127.0.0.1:" + port;
			string settings = "\\\"ServerBindUrl=" + url + "\\\",\\\"ServerContactUrl=" + url + "\\\",\\\"Secure=disabled\\\"" + (extraSetting != null ? ",\\\"" + extraSetting + "\\\"" : "");
			Process server = Process.Start(csharp("-e \"" + before + "com.renvonix.server.ServerProgram.main(new string[]{" + settings + "});\""));
			System.Threading.ManualResetEvent started = new System.Threading.ManualResetEvent(false);
			server.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			server.OutputDataReceived += (s, e) =>
			{
				lock (output) output.AppendLine(e.Data);
				if (e.Data == null || e.Data.StartsWith("Server started on")) started.Set();
			};
			server.BeginErrorReadLine();
			server.BeginOutputReadLine();
			started.WaitOne(120000);
			return server;
		}

		private static void stop(Process server)
		{
			if (!server.HasExited) server.Kill();
			server.Dispose();
		}

		/// <summary>The README's command serves; a second start on the port in use ends with 1.</summary>
		[Fact]
		public void TheReadmeCommandStartsTheServerWithItsAdmin()
		{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string url;
			Process server = startServer(null, out url, output);
			try
			{
				string log;
				lock (output) log = output.ToString();
				Assert.True(log.Contains("Server started on"), log);
				Assert.True(log.Contains("Server is using ADO database adapter"), log);
				Assert.True(log.Contains("Time (seconds) required to initialize Admin"), log);
				using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient())
				{
					client.Connect(System.Net.IPAddress.Loopback, int.Parse(url.Substring(url.LastIndexOf(':') + 1)));
					Assert.True(client.Connected);
				}
				using (Process second = Process.Start(csharp("-e \"com.renvonix.server.ServerProgram.main(new string[]{\\\"ServerBindUrl=" + url + "\\\",\\\"ServerContactUrl=" + url + "\\\",\\\"Secure=disabled\\\"});\"")))
				{
					System.Threading.Tasks.Task<string> said = second.StandardOutput.ReadToEndAsync(), error = second.StandardError.ReadToEndAsync();
					bool ended = second.WaitForExit(120000);
					if (!ended) second.Kill();
					Assert.True(ended && second.ExitCode == 1 && (said.Result + error.Result).Contains("Address already in use"), said.Result + error.Result);
				}
			}
			finally
			{
				stop(server);
			}
		}

		[Fact]
		public void AUserOfTheAccountStoreSignsInAndAWrongPasswordIsRefused()
		{
			run("-e '" + SEED + "'");
			string script = Path.GetTempFileName() + ".csx";
			File.WriteAllText(script, CLIENT);
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string url;
			Process server = startServer(OS_SERVICES, out url, output);
			try
			{
				string signedIn = run(script, "URL", url, "WHO", "p017user", "PW", "p017-pw");
				Assert.True(signedIn.Contains("signed in as p017user@") && signedIn.Contains("Admin$Proxy"), signedIn + output);
				string refused = run(script, "URL", url, "WHO", "p017user", "PW", "wrong");
				Assert.True(refused.Contains("refused: Invalid username or password"), refused + output);
			}
			finally
			{
				stop(server);
				File.Delete(script);
			}
		}

		/// <summary>Seeds the accounts and their admin-database rows, starts the server with OS
		/// authentication and the alias p017, and runs the client script as p017user and then as
		/// p017peer with the given jobs; gives what each printed.</summary>
		private static string[] runJobs(string job, string peerJob)
		{
			run("-e '" + SEED + "'");
			Process seed = Process.Start(new ProcessStartInfo("mariadb", "renvonix -e \"" + DB_SEED + "\"") { UseShellExecute = false });
			seed.WaitForExit();
			Assert.Equal(0, seed.ExitCode);
			string script = Path.GetTempFileName() + ".csx";
			File.WriteAllText(script, CLIENT);
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string url;
			Process server = startServer(OS_SERVICES + "\\\",\\\"ServerAlias=p017", out url, output);
			try
			{
				string user = run(script, "URL", url, "WHO", "p017user", "PW", "p017-pw", "JOB", job);
				string peer = peerJob == null ? "" : run(script, "URL", url, "WHO", "p017peer", "PW", "p017-pw", "JOB", peerJob);
				lock (output) return new string[] { user, peer, output.ToString() };
			}
			finally
			{
				stop(server);
				File.Delete(script);
			}
		}

		[Fact]
		public void AMessageSentToAnotherUserIsReadInTheirInbox()
		{
			string[] outputs = runJobs("send", "read");
			System.Text.RegularExpressions.Match sent = System.Text.RegularExpressions.Regex.Match(outputs[0], "sent (p017 text [0-9]+) as [0-9]+");
			Assert.True(sent.Success, string.Join("\n", outputs));
			Assert.True(outputs[1].Contains("read from p017user@p017: p017 subject / " + sent.Groups[1].Value), string.Join("\n", outputs));
		}

		/// <summary>A file travels in a message (a RemoteFile attachment): the sender's copy is gone
		/// once it is sent, the other user reads its bytes from their Inbox.</summary>
		[Fact]
		public void AFileSentInAMessageIsReadFromTheOtherUsersInbox()
		{
			string[] outputs = runJobs("sendfile", "readfile");
			System.Text.RegularExpressions.Match sent = System.Text.RegularExpressions.Regex.Match(outputs[0], "sent (p017 file [0-9]+)");
			Assert.True(sent.Success, string.Join("\n", outputs));
			Assert.True(outputs[1].Contains("file from p017user@p017: " + sent.Groups[1].Value), string.Join("\n", outputs));
		}

		[Fact]
		public void ATeamPublishedToAllReadsBackAsPublishedToAll()
		{
			string[] outputs = runJobs("policy", null);
			Assert.True(outputs[0].Contains("published to all True"), string.Join("\n", outputs));
		}

		private const string USER_ADMIN_KEY = "Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\\\"Software\\\\Renvonix, Inc.\\\\Renvonix Design\\\\Server\\\")";

		/// <summary>The web-service caller's connection to the UserAdminWebService on the port PORT.</summary>
		private const string USER_ADMIN_SERVICE = "var svc = (com.renvonix.admin.server.UserAdminWebService)System.Activator.GetObject(typeof(com.renvonix.admin.server.UserAdminWebService), \"tcp://127.0.0.1:\" + System.Environment.GetEnvironmentVariable(\"PORT\") + \"/UserAdminWebService\");";

		/// <summary>Seeds the accounts with the administrator p017admin and starts the server with the alias p017 and its
		/// UserAdminWebService on a free port, which the server's own process writes to the registry's UserAdminServicePort,
		/// so that no other process's write of the key comes between.</summary>
		private static Process startUserAdminService(out string port, out string url, System.Text.StringBuilder output)
		{
			run("-e '" + SEED + "try { os.createUser(null, \"p017admin\", \"p017-pw\"); } catch (com.renvonix.os.OSAdapter.OSAdapterException) {} try { os.addUserToLocalGroup(null, \"p017admin\", \"Administrators\"); } catch (com.renvonix.os.OSAdapter.OSAdapterException) {}'");
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port.ToString();
			probe.Stop();
			return startServer(OS_SERVICES + "\\\",\\\"ServerAlias=p017", out url, output, USER_ADMIN_KEY + ".SetValue(\\\"UserAdminServicePort\\\", " + port + ", Microsoft.Win32.RegistryValueKind.DWord);");
		}

		private static void stopUserAdminService(Process server)
		{
			stop(server);
			run("-e \"" + USER_ADMIN_KEY + ".DeleteValue(\\\"UserAdminServicePort\\\", false);\"");
		}

		/// <summary>The administration's "add a user": the Admin's UserAdminWebService, on the port of the registry's
		/// UserAdminServicePort, is called over .NET Remoting as its outside caller (a web service
		/// client) does; an administrator of the account store adds a user, who then signs in. A wrong
		/// administrator password is refused (-1).</summary>
		[Fact]
		public void AnAdministratorAddsAUserWhoThenSignsIn()
		{
			string script = Path.GetTempFileName() + ".csx", addUser = Path.GetTempFileName() + ".csx";
			File.WriteAllText(script, CLIENT);
			File.WriteAllText(addUser, USER_ADMIN_SERVICE
				+ "System.Console.WriteLine(\"added \" + svc.createAndAddUser(\"p017admin\", System.Environment.GetEnvironmentVariable(\"PW\"), System.Environment.GetEnvironmentVariable(\"WHO\"), \"p017-new\", \"\", false, false));");
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string port, url, who = "p017new" + System.DateTime.Now.Ticks % 1000000;
			Process server = startUserAdminService(out port, out url, output);
			try
			{
				string refused = run(addUser, "PORT", port, "WHO", who, "PW", "wrong");
				Assert.True(refused.Contains("added -1"), refused + output);
				string added = run(addUser, "PORT", port, "WHO", who, "PW", "p017-pw");
				Assert.True(added.Contains("added 0"), added + output);
				string signedIn = run(script, "URL", url, "WHO", who, "PW", "p017-new");
				Assert.True(signedIn.Contains("signed in as " + who + "@p017"), signedIn + output);
			}
			finally
			{
				stopUserAdminService(server);
				File.Delete(script);
				File.Delete(addUser);
			}
		}

		/// <summary>The UserAdminWebService decrypts a password (here "p017-secret" as PasswordHelper.encryptPassword
		/// writes it) and gives a user's properties to an administrator only: a wrong administrator password gets neither.</summary>
		[Fact]
		public void ADecryptedPasswordAndAUsersPropertiesAreRefusedWithoutTheAdministratorsPassword()
		{
			string read = Path.GetTempFileName() + ".csx";
			File.WriteAllText(read, USER_ADMIN_SERVICE + "var pw = System.Environment.GetEnvironmentVariable(\"PW\");"
				+ "System.Console.WriteLine(\"decrypted [\" + svc.decryptPassword(\"p017admin\", pw, \"2qE10H9co90i/SPdd6LrAlsuIZ2thhZfAWCjlEgEaW3aqkXgTmuOrkeeUbgDxbSM\") + \"]\");"
				+ "System.Console.WriteLine(\"properties [\" + string.Join(\",\", svc.getUserProperties(\"p017admin\", pw, \"p017user\")) + \"]\");");
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string port, url;
			Process server = startUserAdminService(out port, out url, output);
			try
			{
				string refused = run(read, "PORT", port, "PW", "wrong");
				Assert.True(refused.Contains("decrypted []") && refused.Contains("properties []"), refused + output);
				string given = run(read, "PORT", port, "PW", "p017-pw");
				Assert.True(given.Contains("decrypted [p017-secret]") && given.Contains("properties [Full Name,"), given + output);
			}
			finally
			{
				stopUserAdminService(server);
				File.Delete(read);
			}
		}

		/// <summary>
		/// The admin database of an AD_Adapter value that names SQL Server's provider ("ADO/Provider=SQLOLEDB;…", the
		/// AdminDatabaseADO that Admin.getAdminDatabase makes of it): ADO has no such provider here, so the write is
		/// refused when its connection opens, and the admin reports it as its AdminException, not as done.
		/// </summary>
		[Fact]
		public void AWriteThroughAProviderThatIsNotInstalledIsRefused()
		{
			ClientStart.Ensure();
			com.renvonix.admin.server.AdminDatabaseADO database = new com.renvonix.admin.server.AdminDatabaseADO("Provider=SQLOLEDB;Data Source=127.0.0.1;Initial Catalog=renvonix");
			try
			{
				com.renvonix.admin.AdminException refused = Assert.Throws<com.renvonix.admin.AdminException>(() => database.execute("UPDATE RenvonixServer_User SET userType = 0 WHERE userName = 'p017user@p017'"));
				Assert.True(refused.getMessage().Contains("Provider cannot be found"), refused.getMessage());
			}
			finally
			{
				database.close();
			}
		}

		[Fact]
		public void ASignedInUserAddsATeamWithARoleAndReadsThemBack()
		{
			string[] outputs = runJobs("team", null);
			Assert.True(outputs[0].Contains("signed in as p017user@p017") && outputs[0].Contains("roles of owner Array( Designer )"), string.Join("\n", outputs));
		}

		/// <summary>The admin's principal exchange, with no publishing to convert.</summary>
		private sealed class NoPublishing : com.renvonix.admin.server.IPrincipalExchange
		{
			public com.renvonix.admin.server.Publishing3 policyToPublishing(com.renvonix.admin.PublishingPolicy policy) { return null; }
			public com.renvonix.admin.PublishingPolicy publishingToPolicy(com.renvonix.admin.server.Publishing3 publishing) { return null; }
			public com.renvonix.utils.Guid userToUserID(com.renvonix.admin.BoundUser user) { return null; }
			public com.renvonix.admin.BoundUser userIDToUser(com.renvonix.utils.Guid principalID) { return null; }
		}

		private static com.renvonix.admin.server.SystemAppointmentRequest2 request(int startHour, int startMinute, int endHour, int endMinute)
		{
			return new com.renvonix.admin.server.SystemAppointmentRequest2(new NoPublishing(), new com.renvonix.admin.AppointmentRequest(new com.renvonix.utils.Guid(),
				new com.renvonix.admin.CalendarBlockDiscrete(new com.ms.wfc.app.Time(2026, 12, 14, startHour, startMinute, 0), new com.ms.wfc.app.Time(2026, 12, 14, endHour, endMinute, 0)), null, 0));
		}

		/// <summary>A new appointment request that overlaps an event of the user's calendar is marked
		/// conflicting (256); one that does not is not.</summary>
		[Fact]
		public void ANewAppointmentRequestOverlappingAnEventIsMarkedConflicting()
		{
			com.renvonix.admin.server.SystemUserCalendar calendar = new com.renvonix.admin.server.SystemUserCalendar();
			calendar.addAppointmentRequest(request(9, 0, 10, 0), true);
			Assert.Equal(256, calendar.addAppointmentRequest(request(9, 30, 10, 30), false).getAttributes() & 256);
			Assert.Equal(0, calendar.addAppointmentRequest(request(11, 0, 12, 0), false).getAttributes() & 256);
		}
	}
}
