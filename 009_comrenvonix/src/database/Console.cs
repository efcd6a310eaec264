/*
 * Interactive console that opens a database connection for the file named on the command line,
 * then reads commands from standard input until end of input or "exit". A few words are built-in
 * commands: listing tables, describing a table, dumping every table, and a repeated-query loop.
 * Any other line is sent to the connection as SQL, and the returned rows are printed. An error in
 * one command is printed and the loop goes on, while a bad argument list or a failed open ends the
 * program. ApplicationContext is initialised before everything else and terminated last.
 */
using System;
using System.Text;

namespace com.renvonix.database
{

public class Console {

    private const String USAGE = "usage: Console [-w] <database-filename>";

    public static void main(String[] args)
        {
        java.io.PrintStream output = java.lang.System.@out;
        String filename = null;
        // Defaults to true, and "-w" clears it; it is passed to Database.newConnection along with
        // the file name.
        bool showSize = true;

        com.renvonix.utils.ApplicationContext.initializeClass(new com.renvonix.utils.ProblemReporter());

        // Runs the console thread at the lowest priority.
        java.lang.Thread.currentThread().setPriority(java.lang.Thread.MIN_PRIORITY);
        try {
            switch (args.Length) {
                case 1:
                    filename = args[0];
                    break;
                case 2:
                    // With two arguments the first must be "-w" in any case; for example, "Console
                    // -w data.db" gives showSize false and filename data.db.
                    if (!args[0].Equals("-w", StringComparison.OrdinalIgnoreCase))
                    throw new java.lang.Exception(USAGE);
                    showSize = false;
                    filename = args[1];
                    break;
                default:
                    throw new java.lang.Exception(USAGE);
                }   // switch

            DatabaseConnection connection = Database.newConnection(filename,
                                                                   showSize);
            bool done = false;
            while (!done) {
                // A new buffer is made on each pass, and one read takes at most 200 bytes; read
                // returns a negative count at end of input, which ends the loop.
                sbyte[] bytes = new sbyte[200];
                try {
                    int length = java.lang.System.@in.read(bytes);
                    if (length < 0)
                        {
                        done = true;
                        continue;
                        }
                    // Cuts off the last two bytes, taken as a CR/LF pair. A line ending in LF only
                    // loses one real character, and a length of 0 or 1 throws, which the inner catch
                    // reports.
                    String command = Encoding.Default.GetString((byte[])(object)bytes, 0, length - 2);
                    // Built-in words are matched case-insensitively and checked before the line is
                    // treated as SQL.
                    if(command.Equals("exit", StringComparison.OrdinalIgnoreCase))
                        {
                        done = true;
                        }

                    else if(command.Equals("tables", StringComparison.OrdinalIgnoreCase))
                        {
                        com.fenvovio.jgl.Sequence tables = connection.getTableNames();
                        for(int i=0; i<tables.size(); i++)
                            {
                            java.lang.System.@out.println("  " + tables.at(i));
                            }
                        }

                    else if(command.Length > 0 &&
                            command[0]=='?')
                        {
                        // "?name" describes a table: everything after the "?" is the table name,
                        // and each column definition is printed on its own line.
                        TableDefinition table = connection.getTableDefinition(command.Substring(1));
                        for(int i=0; i<table.getColumnCount(); i++)
                            {
                            java.lang.System.@out.println("  " + table.getColumnDefinition(i));
                            }
                        }

                    else if(command.Equals("test", StringComparison.OrdinalIgnoreCase))
                        {
                        // Runs SELECT * on every table in turn, printing a banner, each row and
                        // the row count; a null result prints only the banner.
                        com.fenvovio.jgl.Sequence tableNames = connection.getTableNames();
                        for(int i=0; i<tableNames.size(); i++)
                            {
                            java.lang.System.@out.println("------------------------------------------------------------------");
                            java.lang.System.@out.println("--- TABLE: " + tableNames.at(i));
                            java.lang.System.@out.println("------------------------------------------------------------------");

                            RowSet result = connection.execute("SELECT * FROM "+tableNames.at(i));
                            if(result != null)
                                {
                                for(int j=0; j<result.getRowCount(); j++)
                                    {
                                    java.lang.System.@out.println(result.getRow(j));
                                    }
                                java.lang.System.@out.println("Row count = " + result.getRowCount());
                                }
                            }
                        }

                    else if(command.Equals("continuous", StringComparison.OrdinalIgnoreCase))
                        {
                        // Repeats SELECT * over all tables until an exception ends it. The finally
                        // block then ends the counter line before the inner catch prints the
                        // error, and the loop reads the next command.
                        try {
                            long count = 0;
                            while(true)
                                {
                                // The carriage return without a line feed makes each count
                                // overwrite the last on the same line.
                                output.print ("count = " + count + "\r");
                                com.fenvovio.jgl.Sequence tableNames = connection.getTableNames();
                                for(int i=0; i<tableNames.size(); i++)
                                    connection.execute("SELECT * FROM "+tableNames.at(i));
                                count++;
                                }
                            }

                        finally
                            {
                            java.lang.System.@out.println();
                            }
                        }

                    else
                        {
                        // Anything else is run as SQL; a null RowSet prints nothing, not even a
                        // row count.
                        RowSet result = connection.execute(command);
                        if(result != null)
                            {
                            for(int i=0; i<result.getRowCount(); i++)
                                {
                                java.lang.System.@out.println("  " + result.getRow(i));
                                }
                            java.lang.System.@out.println("  Row count = " + result.getRowCount());
                            }
                        }
                    }
                catch(Exception ex)
                    {
                    // Errors from a single command are printed, and reading continues with the
                    // next line.
                    java.lang.System.@out.println(ex);
                    }
                }
            }
        catch(Exception x)
            {
            // Startup errors are written to both standard output and standard error.
            java.lang.System.@out.println(x);
            global::System.Console.Error.WriteLine(x);
            }

        // Reached after the input loop ends or after a startup error has been printed.
        com.renvonix.utils.ApplicationContext.terminate();
        }
}
}
