/*
 * A console test that deletes and recreates a database file, creates table1 if it is missing,
 * inserts ROW_COUNT rows inside one transaction bracketed by profiling marks, then selects every
 * row and prints it. The application context is initialized before any database work and
 * terminated in the finally block whether or not the work fails, after which the program waits for
 * Enter. TimeKeeper keeps a start time in milliseconds and prints the elapsed time as seconds with
 * a three-digit fraction.
 */
using System;
using com.ms.vjsharp;
using com.ms.wfc;

using com.ms.wfc.app;

namespace com.renvonix.database
{
	using System;

	using com.renvonix.utils;
	public class Test
	{
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static String FILE = "/temp/test";
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static bool CREATE = true;
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int ROW_COUNT = 10000;
		public static void  main(String[] args)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			Object markMethod = null, markInsert = null;
			try
			{
				ApplicationContext.initializeClass(new com.renvonix.utils.ProblemReporter());
				ApplicationContext.getSingleton().setExtendedLogging(256);
				if (CREATE)
				{
					// With CREATE set, any existing file is removed so the run starts from an
					// empty database and the table check below finds no table1.
					com.ms.wfc.io.File.delete(FILE);
				}
				RowSet rows = null;
				DatabaseConnection connection = Database.newConnection(FILE, false);
				if (!connection.isTableDefined("table1"))
				{
					connection.execute("CREATE TABLE table1 (int1 int NOT NULL,int2 int NOT NULL,int3 int NOT NULL,int4 int NOT NULL,int5 int NOT NULL,stringValue VARCHAR(255) NOT NULL)");
				}
				// add some (junk) data to the table to test
				markMethod = Profiling.pushMethod("BEGIN");
				// All inserts share one transaction, committed once after the loop rather than per
				// row.
				connection.beginTransaction();
				markInsert = Profiling.pushMethod("INSERTING");
				for (int i = 0; i < ROW_COUNT; i++)
				{
					// Every int column gets the loop index, and the doubled single quote escapes
					// an apostrophe inside the SQL string literal.
					connection.execute("INSERT INTO table1 VALUES (" + i + "," + i + "," + i + "," + i + "," + i + "," + "'Lee''s')");
					// Progress is printed every 1000 rows; with ROW_COUNT at 10000 that prints 0,
					// 1000, … 9000.
					if (i%1000 == 0)
					{
						java.lang.System.@out.println(i);
					}
				}
				Profiling.popMethod(markInsert);
				connection.commitTransaction();
				Profiling.popMethod(markMethod);
				rows = connection.execute("SELECT * FROM table1");
				displayRows(rows);
				java.lang.System.@out.println("rows.size = " + rows.getRowCount());
				connection.close();
			}
			catch (System.Exception t)
			{
				java.lang.Throwable t2;
				t2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);

				t2.printStackTrace();
			}
			finally
			{
				// Runs even when an exception is caught above, so the context is always shut down
				// before the pause.
				ApplicationContext.terminate();
			}
			pause(false);
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public static void  displayRows(RowSet rows)
		{
			for (int i = 0; i < rows.getRowCount(); i++)
			{
				java.lang.System.@out.println(rows.getRow(i));
			}
			java.lang.System.@out.println("Row count = " + rows.getRowCount());
		}
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static void  pause(bool andExit)
		{
			try
			{
				if (andExit)
				{
					java.lang.System.exit(0);
				}
				java.lang.System.@out.println("Press enter to " + (andExit?"exit":"continue") + "...");
				java.lang.System.@in.read();
				// Drains whatever else was typed on the line, such as the newline, so it does not
				// stay buffered after the first byte is read.
				while (java.lang.System.@in.available() > 0)
				{
					java.lang.System.@in.read();
				}
			}
			catch (System.Exception t)
			{
				java.lang.Throwable t2;
				t2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
namespace com.renvonix.database
{
	using System;

	/// <summary>A utility class to aid in timing a group of operations</summary>
	public class TimeKeeper
	{
		private long startTime;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public TimeKeeper(bool start)
		{
			if (start)
			{
				this.start();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual long mark(System.String prefix)
		{
			// If start was never called, startTime is 0 and the elapsed value counts from the
			// epoch.
			long time = java.lang.System.currentTimeMillis() - startTime;
			System.String st = com.ms.vjsharp.lang.StringImpl.valueOf(time / 1000) + '.';
			System.String ms = com.ms.vjsharp.lang.StringImpl.valueOf(time % 1000);
			// Left-pads the millisecond part to three digits: 2045 ms gives "2." plus "45" padded
			// to "045", printed as "2.045".
			for (int i = 0; i < 3 - com.ms.vjsharp.lang.StringImpl.length(ms); i++)
			{
				st = st + '0';
			}
			st = st + ms;
			java.lang.System.@out.println(prefix + st);
			return time;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  start()
		{
			startTime = java.lang.System.currentTimeMillis();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
