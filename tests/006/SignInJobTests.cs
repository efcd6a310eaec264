using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The client's side of sign-in and messaging against the README's server (tests.p017.AdminServerTests
	/// starts it and seeds its users): the client starts as Client.main does with "-i -h URL" (or "-i"
	/// alone, finding the server by the registry values that the running server writes), behind
	/// the licence check (ClientContext.run returns at once; the state a licence that may connect gives
	/// is set by reflection), signs in through ClientContext.runIdentity/runSignIn with a host that
	/// answers the sign-in page, and sends and reads messages (a file attached) through its MailboxContext. Each client
	/// is a process of its own (one Orb and one security context a process).
	/// </summary>
	public class SignInJobTests
	{
		private const string CLIENT = @"using System.Reflection;
using com.renvonix.client;
using com.renvonix.utils;
class ScriptHost : IApplicationHost {
  int asked;
  public void alert(ClientAlert alert) { }
  public string changePassword() { return null; }
  public bool enableAutoSignIn() { return false; }
  public void enableConnectStatus(bool enable) { }
  public bool enableHttpUI() { return false; }
  public com.fenvovio.jgl.Sequence getCurrentUserIdentities() { return new com.fenvovio.jgl.Array(); }
  public string getUserPassword(com.renvonix.admin.BoundUser user) { return null; }
  public void initialize() { }
  public bool isRunningAutomation() { return false; }
  public bool haveValidStartUserName() { return false; }
  public void locateRepositories() { }
  public void noteGoingOffline() { }
  public void noteInitializationComplete() { }
  public void noteLocalRepositoryLoadFailure(com.fenvovio.jgl.Sequence repositoryNames) { }
  public void noteStateChange(object argument) { }
  public void prepareToRun() { }
  public bool queryCanGoOffline() { return true; }
  public int queryChooseIdentity(com.fenvovio.jgl.Sequence identities, UserAndPassword[] userIdentityOut) { return 2; } // RESULT_CANCEL (mcs reads no interface constants)
  public bool queryConfirmAddedToAnothersContacts(com.renvonix.admin.BoundUser user, string fullName, bool[] blockContactOut, bool[] addToContactsOut) { return false; }
  public bool queryEndExistingSession() { return true; }
  public com.fenvovio.jgl.Sequence queryKeepUnregisteredRepositories(com.fenvovio.jgl.Sequence repositoryInfos) { return repositoryInfos; }
  // the sign-in page: each of TRIES (user/password) in turn (RESULT_OK 1), then offline (RESULT_OFFLINE 8)
  public int querySignIn(User[] user, string[] passwordOut, com.renvonix.security.AuthenticationFailure previousAttempt, bool[] resetPasswordOut, ClientState clientState) {
    if (previousAttempt != null) System.Console.WriteLine(""sign-in asked, reason "" + previousAttempt.reason);
    string[] tries = System.Environment.GetEnvironmentVariable(""TRIES"").Split(' ');
    if (asked == tries.Length) return 8;
    string[] t = tries[asked++].Split('/');
    user[0] = new User(null, t[0]); passwordOut[0] = t[1]; return 1; }
  public int querySignInFailed(java.lang.Throwable exception, ClientState clientState) { System.Console.WriteLine(""sign-in failed: "" + exception); return 8; }
  public bool queryWantToStartOffline() { return false; }
  public void refreshTitle() { }
  public void run() { }
  public IBusyBodyContextObject setStatus(int statusCode) { return null; }
  public void setTopUser(com.renvonix.admin.BoundUser user) { }
  public void storeIdentity(UserAndPassword identity) { }
  public void terminate() { }
}
class PageObserver : java.util.Observer { public void update(java.util.Observable o, object argument) { } }
BindingFlags st = BindingFlags.NonPublic | BindingFlags.Static, ins = BindingFlags.NonPublic | BindingFlags.Instance;
com.renvonix.executive.locale.Localizer.loadResources();
typeof(com.renvonix.app.Client).GetMethod(""setDefaultConfigurationProperties"", st, null, System.Type.EmptyTypes, null).Invoke(null, null);
ApplicationContext.initializeClass(new ProblemReporter(), true);
typeof(com.renvonix.app.Client).GetMethod(""processCommandLineArguments"", st).Invoke(null, new object[] { System.Environment.GetEnvironmentVariable(""URL"") == null ? new string[] { ""-i"" } : new string[] { ""-i"", ""-h"", System.Environment.GetEnvironmentVariable(""URL"") } });
ClientContext.initializeClass(new ScriptHost(), new com.renvonix.admin.server.ServerAdminSurrogate(""""));
var client = ClientContext.getSingleton();
client.run();
var state = (ClientState)typeof(ClientContext).GetField(""clientState"", ins).GetValue(client);
typeof(ClientState).GetField(""canGoOnline"", ins).SetValue(state, true);
typeof(ClientContext).GetMethod(""runInitialize"", ins).Invoke(client, null);
state.setState(1);
while ((bool)typeof(ClientContext).GetMethod(""runIdentity"", ins).Invoke(client, null)) typeof(ClientContext).GetMethod(""runSignIn"", ins).Invoke(client, null);
System.Console.WriteLine(""signed in as "" + client.getUserContext().getUser() + "", online "" + client.isOnline());
var mailbox = com.renvonix.messaging.client.MailboxContext.getSingleton();
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""send"") {
  var message = new com.renvonix.messaging.Message(0, 0, 0, null, null, ""p006 text "" + System.DateTime.Now.Ticks, null, ""p006 subject"", null);
  var path = System.IO.Path.GetTempFileName(); System.IO.File.WriteAllText(path, ""p006 file "" + System.DateTime.Now.Ticks);
  var file = new com.renvonix.net.RemoteFile(new java.io.File(path));
  message.addAttachment(file);
  message.addUserRecipient(new com.renvonix.admin.BoundUser(""p017peer@p017""));
  mailbox.sendMessage(message);
  System.Console.WriteLine(""sent "" + message.getTextMessage() + "" with "" + System.IO.File.ReadAllText(path));
  file.getFile().delete(); System.IO.File.Delete(path);
}
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""read"")
  foreach (var m in mailbox.readMessages(mailbox.getInbox()))
    for (var e = m.attachments(); e.hasMoreElements(); ) {
      var f = e.nextElement() as com.renvonix.net.RemoteFile;
      if (f != null) System.Console.WriteLine(""read from "" + m.getSender() + "": "" + m.getTextMessage() + "" with "" + System.IO.File.ReadAllText(f.getFile().getAbsolutePath()));
    }
// an options page's OK: the profile, observed as the pages observe it, saved locally and on the server
if (System.Environment.GetEnvironmentVariable(""JOB"") == ""profile"") {
  client.getUserProfile().addObserver(new PageObserver());
  client.getUserProfile().setValue(""p006 option"", ""p006 "" + System.DateTime.Now.Ticks);
  client.saveUserProfile();
}
System.Console.WriteLine(""option "" + client.getUserProfile().getValue(""p006 option""));
System.Environment.Exit(0);
";

		private static object Call(string method, params object[] arguments)
		{
			return typeof(tests.p017.AdminServerTests).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
		}

		private static string Const(string name)
		{
			return (string)typeof(tests.p017.AdminServerTests).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		/// <summary>Seeds the README's users, starts the server with OS authentication and the alias
		/// p017, and runs the client script (given the server's URL, or not) once for each (TRIES, JOB) pair;
		/// gives what each printed, then what the server printed.</summary>
		private static string[] RunClients(bool withUrl, params string[] triesAndJobs)
		{
			Call("run", "-e '" + Const("SEED") + "'", new string[0]);
			using (Process seed = Process.Start(new ProcessStartInfo("mariadb", "renvonix -e \"" + Const("DB_SEED") + "\"") { UseShellExecute = false }))
			{
				seed.WaitForExit();
			}
			string script = Path.GetTempFileName() + ".csx";
			File.WriteAllText(script, CLIENT);
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			object[] start = { Const("OS_SERVICES") + "\\\",\\\"ServerAlias=p017", null, output, "" };
			Process server = (Process)Call("startServer", start);
			try
			{
				// Mono's registry reaches its files (where a new process reads it) within 3 s of a change.
				if (!withUrl) System.Threading.Thread.Sleep(4000);
				string[] outputs = new string[triesAndJobs.Length / 2 + 1];
				for (int i = 0; i < outputs.Length - 1; i++)
				{
					string[] environment = { "TRIES", triesAndJobs[2 * i], "JOB", triesAndJobs[2 * i + 1], "URL", (string)start[1] };
					System.Array.Resize(ref environment, withUrl ? 6 : 4);
					outputs[i] = (string)Call("run", "-r:renvonix.dll -r:renvonix-executive.dll -r:jgl.dll " + script, environment);
				}
				lock (output) outputs[outputs.Length - 1] = output.ToString();
				return outputs;
			}
			finally
			{
				Call("stop", server);
				File.Delete(script);
			}
		}

		/// <summary>The client, started without -h, finds the running server by the registry (the server's
		/// Server subkey); the server's services monitor takes the client's session (no failed assert, no
		/// subtree missing).</summary>
		[Fact]
		public void AWrongPasswordIsRefusedAndTheUserThenSignsInFromTheClientStart()
		{
			string[] outputs = RunClients(false, "p017user/wrong p017user/p017-pw", "");

			Assert.True(outputs[0].Contains("sign-in asked, reason 2") && outputs[0].Contains("signed in as p017user@p017, online True"), outputs[0]);
			Assert.False(outputs[1].Contains("Assert Failed!") || outputs[1].Contains("Subtree not found"), outputs[1]);
		}

		[Fact]
		public void AMessageWithAFileSentFromTheClientsMailboxIsReadInTheOtherUsersInbox()
		{
			string[] outputs = RunClients(true, "p017user/p017-pw", "send", "p017peer/p017-pw", "read");

			System.Text.RegularExpressions.Match sent = System.Text.RegularExpressions.Regex.Match(outputs[0], "sent (p006 text [0-9]+ with p006 file [0-9]+)");
			Assert.True(sent.Success, string.Join("\n", outputs));
			Assert.True(outputs[1].Contains("read from p017user@p017: " + sent.Groups[1].Value), string.Join("\n", outputs));
		}

		/// <summary>Options saved while signed in reach the server's copy of the profile, which the next sign-in
		/// takes (the profile's observers, held weakly, are not sent; before, sending them failed).</summary>
		[Fact]
		public void OptionsSavedWhileSignedInAreTheProfileOfTheNextSignIn()
		{
			string[] outputs = RunClients(true, "p017user/p017-pw", "profile", "p017user/p017-pw", "");

			System.Text.RegularExpressions.Match saved = System.Text.RegularExpressions.Regex.Match(outputs[0], "option (p006 [0-9]+)");
			Assert.True(saved.Success && outputs[1].Contains("option " + saved.Groups[1].Value), string.Join("\n", outputs));
		}

		/// <summary>Emptying Deleted Items removes every folder in it (each folder's delete took it out of the list
		/// being walked, so every second one stayed).</summary>
		[Fact]
		public void EmptyingDeletedItemsRemovesEveryFolderInIt()
		{
			com.renvonix.messaging.Mailbox deleted = new com.renvonix.messaging.Mailbox(null, com.renvonix.messaging.Mailbox.ROOT_MAILBOX_NAME).addChild(com.renvonix.messaging.Mailbox.DELETED_MAILBOX_NAME);
			deleted.addChild("one");
			deleted.addChild("two");
			deleted.addChild("three");

			deleted.empty();

			Assert.False(deleted.hasChildren());
		}
	}
}
