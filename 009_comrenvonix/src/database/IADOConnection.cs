/*
 * Database connection contract: open with a connection string, execute commands into recordsets,
 * run transactions at a chosen isolation level, query schemas, read provider properties, and back
 * up into an IBackupArchive.
 */
using System;
using java.util;
using com.renvonix.utils;

namespace com.renvonix.database
{
	public interface IADOConnection
	{
		///<throws excbase="Exception"/>
		void backup( IBackupArchive archive, FileSet backedUpSet );

		int beginTrans();

		void close();

    void commitTrans();

		IADORecordset execute( System.String commandText, int options );

		IADOProperties getProperties();

    void open();

		void open( System.String connectionString );

    IADORecordset openSchema( int schema );

    void rollbackTrans();

    void setConnectionString( System.String connectionString );

    void setIsolationLevel( int level );
  }
}
