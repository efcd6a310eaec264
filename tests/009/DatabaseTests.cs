using System;
using System.IO;
using com.renvonix.database;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// The embedded database: its console (Console.main [-w] db) and its dump (Database.main db), run
	/// as a user runs them, then the SQL and row rules they rest on.
	/// </summary>
	public class DatabaseTests
	{
		/// <summary>Standard input as typed at the console: each read returns one line.</summary>
		private class TypedLines : java.io.InputStream
		{
			private readonly string[] lines;
			private int next;

			public TypedLines(string[] lines)
			{
				this.lines = lines;
			}

			public override int read()
			{
				throw new java.io.IOException("read one line at a time");
			}

			public override int read(sbyte[] b, int off, int len)
			{
				// Past the given lines the user types exit: the console reads on at the end of its input.
				byte[] line = System.Text.Encoding.ASCII.GetBytes((next < lines.Length ? lines[next++] : "exit") + "\r\n");
				Buffer.BlockCopy(line, 0, b, off, line.Length);
				return line.Length;
			}
		}

		/// <summary>Runs a main in an application domain of its own, as a program of its own (it starts and ends
		/// the application context), with the given standard input; returns what it printed.</summary>
		private static string RunMain(string program, string[] args, string[] input)
		{
			AppDomain domain = AppDomain.CreateDomain(program, null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				domain.SetData("program", program);
				domain.SetData("args", args);
				domain.SetData("input", input);
				domain.DoCallBack(RunInDomain);
				return (string)domain.GetData("output");
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		private static void RunInDomain()
		{
			AppDomain domain = AppDomain.CurrentDomain;
			java.lang.System.setIn(new TypedLines((string[])domain.GetData("input")));
			java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
			java.lang.System.setOut(new java.io.PrintStream(output, true));
			string[] args = (string[])domain.GetData("args");
			if ((string)domain.GetData("program") == "Console")
			{
				com.renvonix.database.Console.main(args);
			}
			else
			{
				Database.main(args);
			}
			domain.SetData("output", output.toString());
		}

		private static string NewDatabasePath()
		{
			string directory = Path.Combine(Path.GetTempPath(), "p009-db-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			return Path.Combine(directory, "test.db");
		}

		private static readonly string[] MakePartsTable =
		{
			"CREATE TABLE parts (id FLOAT, name VARCHAR(40))",
			"INSERT INTO parts (id, name) VALUES (1, 'bolt')",
			"INSERT INTO parts (id, name) VALUES (2, 'nut')",
		};

		[Fact]
		public void ConsoleCreatesATableRunsSqlAndExits()
		{
			string db = NewDatabasePath();
			string[] input = new string[MakePartsTable.Length + 4];
			MakePartsTable.CopyTo(input, 0);
			input[MakePartsTable.Length] = "tables";
			input[MakePartsTable.Length + 1] = "?parts";
			input[MakePartsTable.Length + 2] = "SELECT name FROM parts WHERE id = 2";
			input[MakePartsTable.Length + 3] = "exit";

			string output = RunMain("Console", new[] { "-w", db }, input);

			Assert.True(output.Contains("  parts"), output);
			Assert.True(output.Contains("  name=id,type=DOUBLE"), output);
			Assert.True(output.Contains("  nut" + Environment.NewLine + "  Row count = 1"), output);
			Assert.False(output.Contains("bolt"), output);
		}

		[Fact]
		public void ConsoleWithoutWIsReadOnly()
		{
			string db = NewDatabasePath();
			RunMain("Console", new[] { "-w", db }, new[] { MakePartsTable[0], MakePartsTable[1], "exit" });

			string output = RunMain("Console", new[] { db }, new[] { "SELECT * FROM parts", "DELETE FROM parts WHERE id = 1", "exit" });

			Assert.True(output.Contains("  1.0,bolt"), output);
			Assert.True(output.Contains("is readonly"), output);
		}

		[Fact]
		public void DumpShowsTheTablesAndRowsOfADatabaseTheConsoleMade()
		{
			string db = NewDatabasePath();
			string[] input = new string[MakePartsTable.Length + 1];
			MakePartsTable.CopyTo(input, 0);
			input[MakePartsTable.Length] = "exit";
			RunMain("Console", new[] { "-w", db }, input);

			string output = RunMain("Database", new[] { db }, new string[0]);

			Assert.True(output.Contains("Directory table count: 1"), output);
			Assert.True(output.Contains("  name            = parts"), output);
			Assert.True(output.Contains("Table parts formatted contents"), output);
			Assert.True(output.Contains("1.0,bolt" + Environment.NewLine + "2.0,nut"), output);
		}

		private static DatabaseConnection NewPartsDatabase(out string db)
		{
			ApplicationStart.Ensure();
			db = NewDatabasePath();
			DatabaseConnection connection = Database.newConnection(db, false);
			foreach (string sql in MakePartsTable)
			{
				connection.execute(sql);
			}
			return connection;
		}

		private static string Rows(DatabaseConnection connection, string select)
		{
			RowSet rows = connection.execute(select);
			string[] text = new string[rows.getRowCount()];
			for (int i = 0; i < text.Length; i++)
			{
				text[i] = rows.getRow(i).ToString();
			}
			return string.Join("|", text);
		}

		[Fact]
		public void UpdateAndDeleteChangeOnlyTheRowsTheirWhereSelects()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);
			connection.execute("INSERT INTO parts (id, name) VALUES (3, 'screw')");

			connection.execute("UPDATE parts SET name = 'it''s' WHERE id = 3");
			connection.execute("DELETE FROM parts WHERE name = 'bolt'");

			Assert.Equal("2.0,nut|3.0,it's", Rows(connection, "SELECT * FROM parts"));
			Assert.Equal("it's", Rows(connection, "SELECT name FROM parts WHERE id <> 2"));
			connection.close();
		}

		[Fact]
		public void AStatementMayRunOverSeveralLines()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);

			Assert.Equal("nut", Rows(connection, "SELECT name\r\nFROM parts\nWHERE id = 2"));
			connection.close();
		}

		[Fact]
		public void RolledBackTransactionLeavesNoRows()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);

			connection.beginTransaction();
			connection.execute("INSERT INTO parts (id, name) VALUES (5, 'pin')");
			connection.execute("DELETE FROM parts WHERE id = 1");
			connection.rollbackTransaction();

			Assert.Equal("1.0,bolt|2.0,nut", Rows(connection, "SELECT * FROM parts"));
			connection.close();
		}

		[Fact]
		public void AnIntColumnIsReadBackAsALongWhenTheDatabaseIsOpenedAgain()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);
			connection.execute("CREATE TABLE items (row_id INT, name TEXT(50))");
			connection.execute("INSERT INTO items (row_id, name) VALUES (7, 'bolt')");
			connection.close();

			connection = Database.newConnection(db, true);
			Assert.Equal(new java.lang.Long(7), connection.execute("SELECT row_id FROM items").getRow(0).getField(0));
			connection.close();
		}

		[Fact]
		public void UniqueColumnRefusesASecondEqualValue()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);
			connection.execute("CREATE TABLE users (login VARCHAR(20) NOT NULL UNIQUE, name TEXT)");
			connection.execute("INSERT INTO users (login, name) VALUES ('ann', 'Ann')");

			Assert.ThrowsAny<Exception>(() => connection.execute("INSERT INTO users (login, name) VALUES ('ann', 'Other')"));
			Assert.Equal("ann,Ann", Rows(connection, "SELECT * FROM users"));
			connection.close();
		}

		[Fact]
		public void UnsupportedSqlIsRefusedWithTheWordItStoppedAt()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);

			Exception e = Assert.ThrowsAny<Exception>(() => connection.execute("CREATE TABLE t (id LONG)"));

			string message = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).getMessage();
			Assert.True(message.Contains("problem near \"LONG\""), message);
			Assert.ThrowsAny<Exception>(() => connection.execute("DROP TABLE parts"));
			connection.close();
		}

		/// <summary>A where clause compares INT values by their whole value and a NOT negates only the comparison it
		/// stands before; a select may end with a semicolon.</summary>
		[Fact]
		public void WhereComparesWholeLongsAndNotNegatesOnlyItsOwnComparison()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);
			connection.execute("CREATE TABLE items (row_id INT, name TEXT(50))");
			connection.execute("INSERT INTO items (row_id, name) VALUES (0, 'zero')");
			connection.execute("INSERT INTO items (row_id, name) VALUES (200, 'big')");

			Assert.Equal("zero", Rows(connection, "SELECT name FROM items WHERE row_id < 128"));
			Assert.Equal("nut", Rows(connection, "SELECT name FROM parts WHERE NOT id = 1 AND name = 'nut'"));
			Assert.Equal("1.0,bolt|2.0,nut", Rows(connection, "SELECT * FROM parts;"));
			connection.close();
		}

		[Fact]
		public void ACreateTableMayEndWithASemicolon()
		{
			string db;
			DatabaseConnection connection = NewPartsDatabase(out db);
			connection.execute("CREATE TABLE items (row_id INT, name TEXT(50));");
			connection.execute("INSERT INTO items (row_id, name) VALUES (7, 'bolt')");

			Assert.Equal("7,bolt", Rows(connection, "SELECT * FROM items"));
			connection.close();
		}
	}
}
