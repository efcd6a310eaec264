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

		/// <summary>
		/// The store's cache over that index, one transaction after another: an item renamed twice
		/// in a transaction answers to its last name alone and commits under it, and a transaction
		/// that deletes every version of an item leaves it with no active version.
		/// </summary>
		[Fact]
		public void TheStoreCacheCommitsADoubleRenameAndTheDeletionOfEveryVersion()
		{
			com.renvonix.repository.sql.CacheTree tree = new com.renvonix.repository.sql.CacheTree();
			com.renvonix.repository.sql.CollectionCacheNode root = new com.renvonix.repository.sql.CollectionCacheNode(tree, 0L, 0, "", true);
			tree.setCollectionTree(root);
			com.renvonix.repository.sql.ItemCacheNode item = new com.renvonix.repository.sql.ItemCacheNode(tree, 1L, new com.renvonix.utils.Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), "a", 1, 0);
			root.addTransactionItemNode(item, false);
			item.addTransactionVersionNode(new com.renvonix.repository.sql.VersionCacheNode(tree, 1L, 1L, 1, "blob"));
			tree.commitTransaction();

			root.renameTransactionItem("a", 1, "b");
			root.renameTransactionItem("b", 1, "c");
			Assert.Null(root.getItemNode("b", 1, true));
			tree.commitTransaction();
			Assert.Same(item, root.getItemNode("c", 1, true));

			item.deleteTransactionVersion(1);
			Assert.Equal(0, item.getActiveVersionNumber());
			tree.commitTransaction();
			Assert.Equal(0, item.getActiveVersionNumber());
		}
	}
}
