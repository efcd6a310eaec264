using com.renvonix.admin;
using com.renvonix.utils;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// The maintenance dumpers of part 007 read what the object's own serialization wrote and
	/// print it: Team3.main takes the file a team was saved to.
	/// </summary>
	public class Team3DumperTests
	{
		private static string capture(System.Action run)
		{
			java.io.PrintStream saved = java.lang.System.@out;
			java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
			java.lang.System.setOut(new java.io.PrintStream(bytes, true));
			try
			{
				run();
			}
			finally
			{
				java.lang.System.setOut(saved);
			}
			return bytes.ToString();
		}

		[Fact]
		public void Team3MainDumpsATeamItsSerializationWrote()
		{
			BoundUser owner = new BoundUser("alice", "");
			Team3 team = new Team3("Engineering", owner);
			team.addRole("Checker");
			team.addMember(new BoundUser("bob", ""), 0);
			team.addRoleToMember(new BoundUser("bob", ""), "Checker");
			string file = System.IO.Path.GetTempFileName();
			try
			{
				FileHelper.writeObjectToFile(team, file);

				string dump = capture(() => Team3.main(new string[] { file }));

				Assert.True(dump.Contains("name=Engineering"), dump);
				Assert.True(dump.Contains("owner=alice"), dump);
				Assert.True(dump.Contains("teamMember.user=bob"), dump);
				Assert.True(dump.Contains("    Checker"), dump);
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void Team3MainPrintsWhyAFileCouldNotBeRead()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".bin");

			string dump = capture(() => Team3.main(new string[] { file }));

			Assert.StartsWith("System.IO.FileNotFoundException", dump);
			Assert.True(dump.Contains(file), dump);
		}
	}
}
