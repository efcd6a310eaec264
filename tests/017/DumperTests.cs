using System.IO;
using com.renvonix.admin.server;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The command-line dumpers of the server's stored objects: each object is written with the
	/// serialization the server stores it with (FileHelper.writeObjectToFile), then its class's
	/// main reads that file back and prints its fields.
	/// </summary>
	[Collection("java.lang.System.out")]
	public class DumperTests
	{
		private static string Run(object stored, System.Action<string[]> main)
		{
			string path = Path.Combine(Path.GetTempPath(), "p017-dump-" + System.Guid.NewGuid().ToString("N") + ".bin");
			java.io.PrintStream previous = java.lang.System.@out;
			MemoryStream captured = new MemoryStream();
			try
			{
				FileHelper.writeObjectToFile(stored, new java.io.File(path));
				java.lang.System.setOut(new java.io.PrintStream(captured, true));
				main(new string[] { path });
			}
			finally
			{
				java.lang.System.setOut(previous);
				File.Delete(path);
			}
			return System.Text.Encoding.UTF8.GetString(captured.ToArray());
		}

		private static Guid NewGuid()
		{
			return new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant());
		}

		[Fact]
		public void TeamSystemInfoDumpsItsIdAndRoles()
		{
			Guid team = NewGuid();
			TeamSystemInfo info = new TeamSystemInfo(team);
			Guid role = NewGuid();
			info.addRoleToRoleIDPair(new com.fenvovio.jgl.Pair("Designers", role));

			string text = Run(info, TeamSystemInfo.main);

			Assert.True(text.Contains("teamID = " + team), text);
			Assert.True(text.Contains("Designers"), text);
			Assert.True(text.Contains(role.ToString()), text);
		}

		[Fact]
		public void Publishing3DumpsItsOwnerAndFlags()
		{
			Guid owner = NewGuid();
			Publishing3 publishing = new Publishing3(owner, true);

			string text = Run(publishing, Publishing3.main);

			Assert.True(text.Contains("isPublishedToAll = true"), text);
			Assert.True(text.Contains("ownerID = " + owner), text);
		}

		[Fact]
		public void UserSystemInfoDumpsItsIdAndOwnedTeams()
		{
			UserSystemInfo info = new UserSystemInfo(1);
			Guid user = NewGuid();
			info.setUserID(user);
			info.addOwnedTeamName("Tooling");

			string text = Run(info, UserSystemInfo.main);

			Assert.True(text.Contains("userType = 1"), text);
			Assert.True(text.Contains("userID = " + user), text);
			Assert.True(text.Contains("    Tooling"), text);
		}
	
		/// <summary>
		/// A message stored by the server's file mailbox (reference count, then the serialized
		/// message) is printed by FileMessageHandler -M.
		/// </summary>
		[Fact]
		public void FileMessageHandlerDumpsAStoredMessage()
		{
			string dir = Path.Combine(Path.GetTempPath(), "p017-msg-" + System.Guid.NewGuid().ToString("N"));
			java.io.PrintStream previous = java.lang.System.@out;
			MemoryStream captured = new MemoryStream();
			try
			{
				FileMessageHandler handler = new FileMessageHandler(new java.io.File(dir), new java.io.File(dir));
				com.renvonix.messaging.Message message = new com.renvonix.messaging.Message(42L, 0, 0L, new com.renvonix.admin.BoundUser("ann", "www.example"), null, "The bracket is ready.", null, "Bracket", new com.fenvovio.jgl.Array());
				handler.insertMessage(message, 3L);
				string[] files = Directory.GetFiles(dir);
				Assert.Single(files);

				java.lang.System.setOut(new java.io.PrintStream(captured, true));
				FileMessageHandler.main(new string[] { "-M", files[0] });
			}
			finally
			{
				java.lang.System.setOut(previous);
				try { Directory.Delete(dir, true); } catch (System.Exception) { }
			}
			string text = System.Text.Encoding.UTF8.GetString(captured.ToArray());
			Assert.True(text.Contains("reference count: 3"), text);
			Assert.True(text.Contains("subject: Bracket"), text);
			Assert.True(text.Contains("The bracket is ready."), text);
		}
}
}
