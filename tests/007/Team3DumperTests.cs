using com.renvonix.admin;
using com.renvonix.repository;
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
		/// <summary>
		/// The serializers read their surrogates from SerializationContext, which the client sets
		/// up at its start (ApplicationHost.initializeSerializationContext, part 006) with the
		/// JGL HashMap surrogate; the tests set it up the same way.
		/// </summary>
		private class SurrogateManager : com.fenvovio.jgl.serialization.ISerializationSurrogateManager
		{
			public System.Runtime.Serialization.SurrogateSelector getSurrogateSelector()
			{
				System.Runtime.Serialization.SurrogateSelector selector = new System.Runtime.Serialization.SurrogateSelector();
				selector.AddSurrogate(typeof(com.fenvovio.jgl.HashMap), new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.All), new com.fenvovio.jgl.HashMapSerializationSurrogate());
				return selector;
			}
		}

		public Team3DumperTests()
		{
			com.fenvovio.jgl.serialization.SerializationContext.initializeClass(new SurrogateManager());
		}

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
		public void Team3MainReportsAFileThatHoldsNoTeam()
		{
			string dump = capture(() => Team3.main(new string[] { "/nonexistent/team.bin" }));

			Assert.False(dump.Contains("name="), dump);
			Assert.NotEqual("", dump.Trim());
		}

		[Fact]
		public void RepositoryIdentifierMainRoundTripsItsText()
		{
			string dump = capture(() => RepositoryIdentifier.main(new string[0]));

			string[] lines = dump.Replace("\r", "").Split('\n');
			Assert.Equal(lines[0].Substring(lines[0].IndexOf('[')), lines[1].Substring(lines[1].IndexOf('[')));
			Assert.Equal(lines[2].Substring(lines[2].IndexOf('[')), lines[3].Substring(lines[3].IndexOf('[')));
			Assert.True(lines[3].Contains("V3Name=\"The v3 name\""), lines[3]);
		}
	}
}
