using System.IO;
using com.renvonix.database;
using Xunit;

namespace tests.p017
{
	public class ScratchDb
	{
		[Fact]
		public void ManyRowsInTransactions()
		{
			ClientStart.Ensure();
			string dir = Path.Combine(Path.GetTempPath(), "p017-db-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			DatabaseConnection c = Database.newConnection(Path.Combine(dir, "t.db"), false);
			c.execute("CREATE TABLE a (id INT, name TEXT(50))");
			c.execute("CREATE TABLE b (id INT, v DOUBLE PRECISION)");
			for (int t = 0; t < 40; t++) { System.Console.Error.WriteLine("t=" + t);
			{
				c.beginTransaction();
				for (int i = 0; i < 50; i++)
				{
					c.execute("INSERT INTO a (id, name) VALUES (" + (t * 50 + i) + ", 'name-" + i + "-abcdefghijklmnopqrstuvwxyz')");
				}
				c.commitTransaction();
			} }
			c.close();
		}
	}
}
