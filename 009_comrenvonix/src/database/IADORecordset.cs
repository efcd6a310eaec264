/*
 * Recordset contract: open from a source, step with moveNext until getEOF, read fields by index or
 * column name, and add or update rows one at a time or in a batch.
 */
using System;

namespace com.renvonix.database
{
	public interface IADORecordset
	{
		void addNew();

		void close();

    bool getEOF();

    IADOField getField(int index);

    IADOField getField(String columnName);

    IADOProperties getProperties();

    int getRecordCount();

    void moveNext();

    void open( Object source );

    void requery();

    void setCacheSize( int size );

    void setCursorType( int cursorType );

    void setLockType( int lockType );

    void update();

    void updateBatch();
	}
}
