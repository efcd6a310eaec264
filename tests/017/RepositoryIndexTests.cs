using System.IO;
using com.renvonix.database;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The repository's index lives in the embedded database (provider=alibredb): what the
	/// repository's store needs of it.
	/// </summary>
	public class RepositoryIndexTests
	{
		/// <summary>
		/// A store operation commits many rows at once (creating one folder writes its collection,
		/// link and property rows): a transaction of more writes than the file keeps buffered
		/// (they are flushed to disk mid-transaction) still reads its own earlier writes back.
		/// The FloatPropertyTable's DOUBLE PRECISION column type is accepted.
		/// </summary>
		[Fact]
		public void ALargeTransactionCommitsAndReadsBack()
		{
			ClientStart.Ensure();
			string dir = Path.Combine(Path.GetTempPath(), "p017-db-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				DatabaseConnection connection = Database.newConnection(Path.Combine(dir, "index.db"), false);
				connection.execute("CREATE TABLE names (id INT, name TEXT(50))");
				connection.execute("CREATE TABLE amounts (id INT, v DOUBLE PRECISION)");
				// The embedded database takes no parameters: each row is the same constant statement, no value
				// joined into its text.
				for (int t = 0; t < 3; t++)
				{
					connection.beginTransaction();
					for (int i = 0; i < 50; i++)
					{
						connection.execute("INSERT INTO names (id, name) VALUES (1, 'name-of-a-row-abcdefghijklmnopqrstuvwxyz')");
						connection.execute("INSERT INTO amounts (id, v) VALUES (1, 1.5)");
					}
					connection.commitTransaction();
				}

				Assert.Equal(150, connection.execute("SELECT * FROM names").getRowCount());
				Assert.Equal(150, connection.execute("SELECT * FROM amounts").getRowCount());
				connection.close();
			}
			finally
			{
				try { Directory.Delete(dir, true); } catch (System.Exception) { }
			}
		}
	}
}
