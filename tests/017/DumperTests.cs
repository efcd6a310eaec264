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

		/// <summary>TeamSystemInfo, Publishing3 and UserSystemInfo .main: each prints the fields of the object its file holds.</summary>
		[Fact]
		public void EachServerObjectDumperPrintsTheFieldsOfTheObjectItsFileHolds()
		{
			Guid team = NewGuid();
			TeamSystemInfo teamInfo = new TeamSystemInfo(team);
			Guid role = NewGuid();
			teamInfo.addRoleToRoleIDPair(new com.fenvovio.jgl.Pair("Designers", role));
			Guid owner = NewGuid();
			UserSystemInfo userInfo = new UserSystemInfo(1);
			Guid user = NewGuid();
			userInfo.setUserID(user);
			userInfo.addOwnedTeamName("Tooling");

			string teamText = Run(teamInfo, TeamSystemInfo.main);
			string publishingText = Run(new Publishing3(owner, true), Publishing3.main);
			string userText = Run(userInfo, UserSystemInfo.main);

			Assert.True(teamText.Contains("teamID = " + team), teamText);
			Assert.True(teamText.Contains("Designers"), teamText);
			Assert.True(teamText.Contains(role.ToString()), teamText);
			Assert.True(publishingText.Contains("isPublishedToAll = true"), publishingText);
			Assert.True(publishingText.Contains("ownerID = " + owner), publishingText);
			Assert.True(userText.Contains("userType = 1"), userText);
			Assert.True(userText.Contains("userID = " + user), userText);
			Assert.True(userText.Contains("    Tooling"), userText);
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
