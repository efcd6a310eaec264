/*
 * Stores a repository of items, their versions, collections, links between them and typed
 * properties in ten SQL tables, building every statement as text and running it over one ADO
 * connection opened in the constructor. Writers (the add and delete methods) format values
 * straight into INSERT or DELETE text, quoting strings with quote and joining ID lists with
 * buildInCondition, then send the text through update. Readers run a query through select, walk
 * the recordset row by row, hand each row to a caller-supplied feeder, and close the recordset in
 * a finally block. Properties are split by value kind across string, int, float and blob tables,
 * each row keyed by a table code, an object row ID and a property-name ID taken from the
 * property-name table. Row IDs are chosen by the caller, and grouping writes into a transaction is
 * left to the caller through beginTransaction, commitTransaction and rollbackTransaction.
 */
using System.Text;

using com.renvonix.database;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.sql 
{

/// <summary>
/// The three fields are set once in the constructor and never replaced; terminate closes the
/// connection that every other method uses.
/// </summary>
public class DatabaseAdapter : SQLStoreComponent { 
	/// <summary> Table IDs.
	/// </summary><title> Table IDs.
	/// </title>
	public const int ITEM_TABLE_ID = 1;
	/// <summary>
	/// VERSION_TABLE_ID and COLLECTION_TABLE_ID, like ITEM_TABLE_ID, are the codes written into
	/// object_table_ID and into the link table's object_1_table and object_2_table columns to say
	/// which table a row ID belongs to.
	/// </summary>
	public const int VERSION_TABLE_ID = 2;
	public const int COLLECTION_TABLE_ID = 3;

	/// <summary>
	/// Each row of the property-name table gives a property definition its row_id, which the four
	/// property tables store as property_name_ID, together with the name and a type code.
	/// </summary>
	private const string TABLE_NAME_PROPERTY_NAME = "PropertyName";
	private const string COLUMN_NAME_ROW_ID = "row_id";
	private const string COLUMN_NAME_PROPERTY_NAME = "property_name";
	private const string COLUMN_NAME_PROPERTY_TYPE = "property_type";

	/// <summary>
	/// Each Table pairs a table name with its CREATE TABLE text; createTables runs that text only
	/// when the catalog has no table of that name.
	/// </summary>
	private static readonly Table PROPERTY_NAME_TABLE = new Table(TABLE_NAME_PROPERTY_NAME               , "CREATE TABLE " + TABLE_NAME_PROPERTY_NAME + " (" + COLUMN_NAME_ROW_ID + " INT, " + COLUMN_NAME_PROPERTY_NAME + " TEXT(50), " + COLUMN_NAME_PROPERTY_TYPE + " INT)");

	public const string TABLE_NAME_REPOSITORY             = "RepositoryTable";
	public const string COLUMN_NAME_REPOSITORY_GUID       = "repository_guid";
	/// <summary>
	/// Holds the repository GUID as text; setRepositoryGuid deletes every row before inserting, so
	/// through this class the table holds at most one row.
	/// </summary>
	private static readonly Table REPOSITORY_TABLE = new Table(TABLE_NAME_REPOSITORY             , "CREATE TABLE " + TABLE_NAME_REPOSITORY             + " (" + COLUMN_NAME_REPOSITORY_GUID       + " TEXT(50))");

	private const string TABLE_NAME_ITEM                  = "ItemTable";
	private const string COLUMN_NAME_ITEM_GUID            = "item_guid";
	private const string COLUMN_NAME_ITEM_NAME            = "item_name";
	private const string COLUMN_NAME_ITEM_TYPE            = "item_type";
	private const string COLUMN_NAME_ACTIVE_VERSION_NUMBER= "active_version_number";
	/// <summary>
	/// Item rows are found by row_id or by item_guid; the GUID is written through its ToString text
	/// and parsed back with new Guid when read.
	/// </summary>
	private static readonly Table ITEM_TABLE = new Table(TABLE_NAME_ITEM                  , "CREATE TABLE " + TABLE_NAME_ITEM                  + " (" + COLUMN_NAME_ROW_ID + " INT, " + COLUMN_NAME_ITEM_GUID + " TEXT(50), " + COLUMN_NAME_ITEM_NAME + " TEXT(50), " + COLUMN_NAME_ITEM_TYPE + " INT, " + COLUMN_NAME_ACTIVE_VERSION_NUMBER + " INT)");

	private const string TABLE_NAME_VERSION               = "VersionTable";
	private const string COLUMN_NAME_ITEM_ROW_ID          = "item_row_id";
	private const string COLUMN_NAME_VERSION_NUMBER       = "version_number";
	private const string COLUMN_NAME_BLOB_SHORT_NAME      = "blob_name";
	/// <summary>
	/// Each version row points at its item through item_row_id and names a blob in blob_name; the
	/// blob-name queries read this column together with the blob property values.
	/// </summary>
	private static readonly Table VERSION_TABLE = new Table(TABLE_NAME_VERSION               , "CREATE TABLE " + TABLE_NAME_VERSION               + " (" + COLUMN_NAME_ROW_ID + " INT, " + COLUMN_NAME_ITEM_ROW_ID + " INT, " + COLUMN_NAME_VERSION_NUMBER + " INT, " + COLUMN_NAME_BLOB_SHORT_NAME + " TEXT(100))");

	private const string TABLE_NAME_COLLECTION            = "CollectionTable";
	private const string COLUMN_NAME_COLLECTION_TYPE      = "collection_type";
	private const string COLUMN_NAME_COLLECTION_NAME      = "collection_name";
	private static readonly Table COLLECTION_TABLE = new Table(TABLE_NAME_COLLECTION            , "CREATE TABLE " + TABLE_NAME_COLLECTION            + " (" + COLUMN_NAME_ROW_ID + " INT, " + COLUMN_NAME_COLLECTION_TYPE + " INT, " + COLUMN_NAME_COLLECTION_NAME + " TEXT(50))");

	private const string TABLE_NAME_LINK                  = "LinkTable";
	private const string COLUMN_NAME_OBJECT_1_TABLE_ID    = "object_1_table";
	private const string COLUMN_NAME_OBJECT_1_ROW_ID      = "object_1_row_id";
	private const string COLUMN_NAME_OBJECT_2_TABLE_ID    = "object_2_table";
	private const string COLUMN_NAME_OBJECT_2_ROW_ID      = "object_2_row_id";
	/// <summary>
	/// Each link row joins object 1 (table code and row ID) to object 2; this class writes only
	/// collection-to-collection rows (parent first) and collection-to-item rows (collection first).
	/// </summary>
	private static readonly Table LINK_TABLE = new Table(TABLE_NAME_LINK                  , "CREATE TABLE " + TABLE_NAME_LINK                  + " (" + COLUMN_NAME_OBJECT_1_TABLE_ID + " INT, " + COLUMN_NAME_OBJECT_1_ROW_ID + " INT, " + COLUMN_NAME_OBJECT_2_TABLE_ID + " INT, " + COLUMN_NAME_OBJECT_2_ROW_ID + " INT)");

	private const string TABLE_NAME_STRING_PROPERTY       = "StringPropertyTable";
	private const string COLUMN_NAME_OBJECT_TABLE_ID      = "object_table_ID";
	private const string COLUMN_NAME_OBJECT_ROW_ID        = "object_row_id";
	private const string COLUMN_NAME_PROPERTY_NAME_ID     = "property_name_ID";
	private const string COLUMN_NAME_PROPERTY_GROUP       = "property_group";
	private const string COLUMN_NAME_PROPERTY_ORDERING    = "property_ordering";
	private const string COLUMN_NAME_PROPERTY_VALUE       = "property_value";
	/// <summary>
	/// The four property tables share their first five column names (table code, object row ID,
	/// property-name ID, group, ordering), which is what lets buildDeletePropertiesPredicate and
	/// the condition in getAllProperties be used unchanged against any of them.
	/// </summary>
	private static readonly Table STRING_PROPERTY_TABLE = new Table(TABLE_NAME_STRING_PROPERTY       , "CREATE TABLE " + TABLE_NAME_STRING_PROPERTY       + " (" + COLUMN_NAME_OBJECT_TABLE_ID + " INT, " + COLUMN_NAME_OBJECT_ROW_ID + " INT, " + COLUMN_NAME_PROPERTY_NAME_ID + " INT, " + COLUMN_NAME_PROPERTY_GROUP + " INT, " + COLUMN_NAME_PROPERTY_ORDERING + " INT, " + COLUMN_NAME_PROPERTY_VALUE + " TEXT(1000))");

	private const string TABLE_NAME_INT_PROPERTY          = "intPropertyTable";
	private const string COLUMN_NAME_PROPERTY_VALUE_TYPE  = "property_value_type";
	/// <summary>
	/// property_value_type records which boxed Java type was stored (0 Boolean, 1 Character, 2
	/// Byte, 3 Short, 4 Integer, 5 Long) so getAllProperties can rebuild a value of the same type.
	/// </summary>
	private static readonly Table INT_PROPERTY_TABLE = new Table(TABLE_NAME_INT_PROPERTY          , "CREATE TABLE " + TABLE_NAME_INT_PROPERTY          + " (" + COLUMN_NAME_OBJECT_TABLE_ID + " INT, " + COLUMN_NAME_OBJECT_ROW_ID + " INT, " + COLUMN_NAME_PROPERTY_NAME_ID + " INT, " + COLUMN_NAME_PROPERTY_GROUP + " INT, " + COLUMN_NAME_PROPERTY_ORDERING + " INT, " + COLUMN_NAME_PROPERTY_VALUE + " INT, " + COLUMN_NAME_PROPERTY_VALUE_TYPE + " INT)");

	private const string TABLE_NAME_FLOAT_PROPERTY        = "FloatPropertyTable";
	/// <summary>
	/// Uses the same column names as the int table, with value type 6 for Float and 7 for Double.
	/// </summary>
	private static readonly Table FLOAT_PROPERTY_TABLE = new Table(TABLE_NAME_FLOAT_PROPERTY        , "CREATE TABLE " + TABLE_NAME_FLOAT_PROPERTY        + " (" + COLUMN_NAME_OBJECT_TABLE_ID + " INT, " + COLUMN_NAME_OBJECT_ROW_ID + " INT, " + COLUMN_NAME_PROPERTY_NAME_ID + " INT, " + COLUMN_NAME_PROPERTY_GROUP + " INT, " + COLUMN_NAME_PROPERTY_ORDERING + " INT, " + COLUMN_NAME_PROPERTY_VALUE + " DOUBLE PRECISION, " + COLUMN_NAME_PROPERTY_VALUE_TYPE + " INT)");

	private const string TABLE_NAME_BLOB_PROPERTY         = "BlobPropertyTable";
	/// <summary>
	/// property_value here holds a blob name, the same kind of text as the version table's
	/// blob_name.
	/// </summary>
	private static readonly Table BLOB_PROPERTY_TABLE = new Table(TABLE_NAME_BLOB_PROPERTY         , "CREATE TABLE " + TABLE_NAME_BLOB_PROPERTY         + " (" + COLUMN_NAME_OBJECT_TABLE_ID + " INT, " + COLUMN_NAME_OBJECT_ROW_ID + " INT, " + COLUMN_NAME_PROPERTY_NAME_ID + " INT, " + COLUMN_NAME_PROPERTY_GROUP + " INT, " + COLUMN_NAME_PROPERTY_ORDERING + " INT, " + COLUMN_NAME_PROPERTY_VALUE + " TEXT(100))");

	/// <summary>
	/// createTables checks and creates the tables in this order.
	/// </summary>
	private static readonly Table[] tables = new Table[]{PROPERTY_NAME_TABLE, REPOSITORY_TABLE, ITEM_TABLE, VERSION_TABLE, COLLECTION_TABLE, LINK_TABLE, STRING_PROPERTY_TABLE, INT_PROPERTY_TABLE, FLOAT_PROPERTY_TABLE, BLOB_PROPERTY_TABLE};

	/// <summary>
	/// The keyword constants carry their own spaces, so SELECT + "x" + FROM + "t" yields "SELECT x
	/// FROM t" without further padding.
	/// </summary>
	private const string SELECT = "SELECT ";
	private const string FROM = " FROM ";
	private const string WHERE = " WHERE ";
	private const string AND = " AND ";
	private const string OR = " OR ";
	private const string IN = " IN ";
	private const string INSERT_INTO = "INSERT INTO ";
	private const string VALUES = " VALUES ";
	private const string DELETE_FROM = "DELETE FROM ";

	/// <summary>
	/// Makes the command, the connection and every recordset for the ADO type chosen in the
	/// constructor.
	/// </summary>
	private readonly ADOObjectProducer adoObjectProducer;
	/// <summary>
	/// A single command is reused for every query; each select call replaces its connection and
	/// command text.
	/// </summary>
	private readonly IADOCommand command;
	/// <summary>
	/// The one connection behind all reads, writes, transactions and backups.
	/// </summary>
	private readonly IADOConnection connection;
	
	private class Table {
	    public readonly string name;

	    public readonly string createStatement;

	    public Table(string name, string createStatement) {
			this.name = name;
			this.createStatement = createStatement;
		}
	}

	/// <summary>
	/// Chooses the ADO type from the lower-cased start of the connection string, builds the command
	/// and connection, sets read-committed isolation and opens the connection. Only when isReadOnly
	/// is false does createTables add missing tables, so a read-only adapter makes no schema
	/// changes and reads against a database that lacks the tables would fail.
	/// </summary>
	public DatabaseAdapter(string connectionString, bool isReadOnly) {
		// The provider match ignores case, so "Provider=RenvonixDB;..." selects the same driver as
		// the lower-case form; any other provider falls back to MS ADO.
		if (connectionString.ToLower().StartsWith("provider=alibredb")!=false) {
			adoObjectProducer = new ADOObjectProducer(ADOType.RENVONIX_DB);
		} else {
			adoObjectProducer = new ADOObjectProducer(ADOType.MS_ADO);
		}
		command = adoObjectProducer.newCommand();
		connection = adoObjectProducer.newConnection();
		connection.setConnectionString(connectionString);
		connection.setIsolationLevel(ADOIsolationLevel.ReadCommitted);
		connection.open();
		if (!isReadOnly) {
			createTables();
		}
	}

	/// <summary>
	/// Inserts one blob-property row in column order; numbers are written as decimal text and
	/// blobName goes through quote, so a name such as it's becomes 'it''s'.
	/// </summary>
	public virtual void addBlobProperty(int objectTableID, long objectRowID, long propertyNameID, int propertyGroup, int ordering, string blobName) {
		string statement = INSERT_INTO + TABLE_NAME_BLOB_PROPERTY + VALUES + 
			'(' + objectTableID + ',' + objectRowID + ',' + propertyNameID + ',' + propertyGroup + ',' + ordering + ',' + quote(blobName) + ')';
		update(statement);
	}

	/// <summary>
	/// Inserts one collection row with the caller's row ID; nothing here checks that the ID is
	/// unused.
	/// </summary>
	public virtual void addCollection(long rowID, int collectionType, string collectionName) {
		string statement = INSERT_INTO + TABLE_NAME_COLLECTION + VALUES + 
			'(' + rowID + ',' + collectionType + ',' + quote(collectionName) + ')';
		update(statement);
	}

	/// <summary>
	/// Writes the parent into object 1 and the child into object 2; getCollectionLinks reads them
	/// back in that order.
	/// </summary>
	public virtual void addCollectionCollectionLink(long parentRowID, long childRowID) {
		string statement = INSERT_INTO + TABLE_NAME_LINK + VALUES + 
			'(' + COLLECTION_TABLE_ID + ',' + parentRowID + ',' + COLLECTION_TABLE_ID + ',' + childRowID + ')';
		update(statement);
	}

	/// <summary>
	/// The collection is always object 1 and the item object 2; getCollectionItemLinks and
	/// getItemCollectionLinks both search for this orientation only.
	/// </summary>
	public virtual void addCollectionItemLink(long collectionRowID, long itemRowID) {
		string statement = INSERT_INTO + TABLE_NAME_LINK + VALUES + 
			'(' + COLLECTION_TABLE_ID + ',' + collectionRowID + ',' + ITEM_TABLE_ID + ',' + itemRowID + ')';
		update(statement);
	}

	/// <summary>
	/// A Float is stored with type 6 after widening through doubleValue, so 0.1f is written as
	/// 0.10000000149011612; a Double gets type 7. Any other value keeps type 0 and 0.0, and
	/// getAllProperties does not return such rows because it decodes only 6 and 7 from this table.
	/// Java's Double.toString produces the SQL text, for example 1.0E10 for ten billion.
	/// </summary>
	public virtual void addFloatProperty(int objectTableID, long objectRowID, long propertyNameID, int propertyGroup, int ordering, object value) {
		int valueType = 0;
		double valueDouble = 0.0;
		if (value is java.lang.Float) {
			valueType = 6;
			java.lang.Float floatValue = (java.lang.Float) value;
			valueDouble = floatValue.doubleValue();
		}
		else if (value is java.lang.Double) {
			valueType = 7;
			java.lang.Double doubleValue = (java.lang.Double) value;
			valueDouble = doubleValue.doubleValue();
		}
		string statement = INSERT_INTO + TABLE_NAME_FLOAT_PROPERTY + VALUES + 
			'(' + objectTableID + ',' + objectRowID + ',' + propertyNameID + ',' + propertyGroup + ',' + ordering + ',' + java.lang.Double.toString(valueDouble) + ',' + valueType + ')';
		update(statement);
	}

	/// <summary>
	/// Maps the boxed type to a type code and widens the value to a long before writing both; any
	/// other kind of value keeps code 0 and value 0, the same pair a false Boolean produces.
	/// </summary>
	public virtual void addIntProperty(int objectTableID, long objectRowID, long propertyNameID, int propertyGroup, int ordering, object value) {
		int valueType = 0;
		long valueLong = 0;
		if (value is java.lang.Boolean) {
			valueType = 0;
			java.lang.Boolean booleanValue = (java.lang.Boolean) value;
			// true is stored as -1 and false as 0.
			valueLong = !booleanValue.booleanValue() ? 0 : -1;
		} else if (value is java.lang.Character) {
			valueType = 1;
			java.lang.Character characterValue = (java.lang.Character) value;
			// A character is stored as its UTF-16 code unit, so 'A' is written as 65.
			valueLong = characterValue.charValue();
		} else if (value is java.lang.Byte) {
			valueType = 2;
			java.lang.Byte byteValue = (java.lang.Byte) value;
			valueLong = byteValue.longValue();
		} else if (value is java.lang.Short) {
			valueType = 3;
			java.lang.Short shortValue = (java.lang.Short) value;
			valueLong = shortValue.longValue();
		} else if (value is java.lang.Integer) {
			valueType = 4;
			java.lang.Integer integerValue = (java.lang.Integer) value;
			valueLong = integerValue.longValue();
		} else if (value is java.lang.Long) {
			valueType = 5;
			java.lang.Long longValue = (java.lang.Long) value;
			valueLong = longValue.longValue();
		}
		string statement = INSERT_INTO + TABLE_NAME_INT_PROPERTY + VALUES + 
			'(' + objectTableID + ',' + objectRowID + ',' + propertyNameID + ',' + propertyGroup + ',' + ordering + ',' + valueLong + ',' + valueType + ')';
		update(statement);
	}

	/// <summary>
	/// The GUID is stored as quoted text from its ToString, which getItemsByGuid later compares
	/// against and new Guid parses back.
	/// </summary>
	public virtual void addItem(long rowID, Guid itemGuid, string itemName, int itemType, int activeVersionNumber) {
		string statement = INSERT_INTO + TABLE_NAME_ITEM + VALUES + 
			'(' + rowID + ',' + quote(itemGuid.ToString()) + ',' + quote(itemName) + ',' + itemType + ',' + activeVersionNumber + ')';
		update(statement);
	}

	/// <summary>
	/// rowID becomes the property_name_ID that the four property tables refer to;
	/// getPropertyDefinitions returns every definition written here.
	/// </summary>
	public virtual void addPropertyDefinition(long rowID, string propertyName, int propertyType) {
		string statement = INSERT_INTO + TABLE_NAME_PROPERTY_NAME + VALUES + 
			'(' + rowID + ',' + quote(propertyName) + ',' + propertyType + ')';
		update(statement);
	}

	public virtual void addStringProperty(int objectTableID, long objectRowID, long propertyNameID, int propertyGroup, int ordering, string value) {
		string statement = INSERT_INTO + TABLE_NAME_STRING_PROPERTY + VALUES + 
			'(' + objectTableID + ',' + objectRowID + ',' + propertyNameID + ',' + propertyGroup + ',' + ordering + ',' + quote(value) + ')';
		update(statement);
	}

	/// <summary>
	/// itemRowID ties the version to an item row; getVersions selects versions by this column.
	/// </summary>
	public virtual void addVersion(long rowID, long itemRowID, int versionNumber, string blobName) {
		string statement = INSERT_INTO + TABLE_NAME_VERSION + VALUES + 
			'(' + rowID + ',' + itemRowID + ',' + versionNumber + ',' + quote(blobName) + ')';
		update(statement);
	}

	/// <summary>
	/// Any exception from the connection's backup is rethrown as a StoreException wrapping the
	/// original, so callers deal with one exception type.
	/// </summary>
	public virtual void backup(IBackupArchive archive, FileSet backedUpSet) {
		try {
			connection.backup(archive, backedUpSet);
		} catch (System.Exception e) {
			throw new StoreException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
		}
	}

	/// <summary>
	/// Transaction control passes straight to the connection; a caller pairs beginTransaction with
	/// one commitTransaction or rollbackTransaction.
	/// </summary>
	public virtual void beginTransaction() {
		connection.beginTrans();
	}

	public virtual void commitTransaction() {
		connection.commitTrans();
	}

    /// <summary>
    /// All four property delete methods share one predicate from buildDeletePropertiesPredicate:
    /// listed deleted objects lose every property in this table, while the pair lists remove only
    /// the named properties of the named objects.
    /// </summary>
    public virtual void deleteBlobProperties(Sequence deletedCollectionRowIDs, Sequence deletedItemRowIDs, Sequence deletedVersionRowIDs, Sequence collectionPropertyRowIDNameIDPairs, Sequence itemPropertyRowIDNameIDPairs, Sequence versionPropertyRowIDNameIDPairs) {
		string deleteConditions = buildDeletePropertiesPredicate(deletedCollectionRowIDs, deletedItemRowIDs, deletedVersionRowIDs, collectionPropertyRowIDNameIDPairs, itemPropertyRowIDNameIDPairs, versionPropertyRowIDNameIDPairs);
		string statement = DELETE_FROM + TABLE_NAME_BLOB_PROPERTY + WHERE + deleteConditions;
		update(statement);
	}

	/// <summary>
	/// Deletes only collection rows; their links and properties are removed through deleteLinks and
	/// the property delete methods.
	/// </summary>
	public virtual void deleteCollections(Sequence collectionRowIDs) {
		string statement = DELETE_FROM + TABLE_NAME_COLLECTION + WHERE + buildInCondition(COLUMN_NAME_ROW_ID, false, collectionRowIDs);
		update(statement);
	}

    public virtual void deleteFloatProperties(Sequence deletedCollectionRowIDs, Sequence deletedItemRowIDs, Sequence deletedVersionRowIDs, Sequence collectionPropertyRowIDNameIDPairs, Sequence itemPropertyRowIDNameIDPairs, Sequence versionPropertyRowIDNameIDPairs) {
		string deleteConditions = buildDeletePropertiesPredicate(deletedCollectionRowIDs, deletedItemRowIDs, deletedVersionRowIDs, collectionPropertyRowIDNameIDPairs, itemPropertyRowIDNameIDPairs, versionPropertyRowIDNameIDPairs);
		string statement = DELETE_FROM + TABLE_NAME_FLOAT_PROPERTY + WHERE + deleteConditions;
		update(statement);
	}

    public virtual void deleteIntProperties(Sequence deletedCollectionRowIDs, Sequence deletedItemRowIDs, Sequence deletedVersionRowIDs, Sequence collectionPropertyRowIDNameIDPairs, Sequence itemPropertyRowIDNameIDPairs, Sequence versionPropertyRowIDNameIDPairs) {
		string deleteConditions = buildDeletePropertiesPredicate(deletedCollectionRowIDs, deletedItemRowIDs, deletedVersionRowIDs, collectionPropertyRowIDNameIDPairs, itemPropertyRowIDNameIDPairs, versionPropertyRowIDNameIDPairs);
		string statement = DELETE_FROM + TABLE_NAME_INT_PROPERTY + WHERE + deleteConditions;
		update(statement);
	}

	public virtual void deleteItems(Sequence itemRowIDs) {
		string statement = DELETE_FROM + TABLE_NAME_ITEM + WHERE + buildInCondition(COLUMN_NAME_ROW_ID, false, itemRowIDs);
		update(statement);
	}

	/// <summary>
	/// Removes links whose object 2 is one of the given collections or items; with both lists
	/// non-empty the condition reads (object_2_table=3 AND object_2_row_id IN (...)) OR
	/// (object_2_table=1 AND object_2_row_id IN (...)). Links where a given collection is object 1
	/// are not matched.
	/// </summary>
	public virtual void deleteLinks(Sequence toCollectionRowIDs, Sequence toItemRowIDs) {
		StringBuilder deleteConditions = new StringBuilder();
		bool hasPrevious = false;
		if (!toCollectionRowIDs.isEmpty()) {
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_2_TABLE_ID + "=" + COLLECTION_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_2_ROW_ID, false, toCollectionRowIDs) + ")");
			hasPrevious = true;
		}
		if (!toItemRowIDs.isEmpty()) {
			// OR is added only between two parts, so a single non-empty list yields one bracketed
			// part with no leading OR.
			if (hasPrevious) {
				deleteConditions.Append(OR);
			}
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_2_TABLE_ID + "=" + ITEM_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_2_ROW_ID, false, toItemRowIDs) + ")");
		}
		string statement = DELETE_FROM + TABLE_NAME_LINK + WHERE + deleteConditions;
		update(statement);
	}

    public virtual void deleteStringProperties(Sequence deletedCollectionRowIDs, Sequence deletedItemRowIDs, Sequence deletedVersionRowIDs, Sequence collectionPropertyRowIDNameIDPairs, Sequence itemPropertyRowIDNameIDPairs, Sequence versionPropertyRowIDNameIDPairs) {
		string deleteConditions = buildDeletePropertiesPredicate(deletedCollectionRowIDs, deletedItemRowIDs, deletedVersionRowIDs, collectionPropertyRowIDNameIDPairs, itemPropertyRowIDNameIDPairs, versionPropertyRowIDNameIDPairs);
		string statement = DELETE_FROM + TABLE_NAME_STRING_PROPERTY + WHERE + deleteConditions;
		update(statement);
	}

	public virtual void deleteVersions(Sequence versionRowIDs) {
		string statement = DELETE_FROM + TABLE_NAME_VERSION + WHERE + buildInCondition(COLUMN_NAME_ROW_ID, false, versionRowIDs);
		update(statement);
	}

	/// <summary>
	/// Collects into one set the blob names referenced by version rows and by blob property rows,
	/// reading the two tables one after the other.
	/// </summary>
	public virtual HashSet getAllBlobNamesInUse() {
		HashSet blobNames = new HashSet();
		string statement = SELECT + COLUMN_NAME_BLOB_SHORT_NAME + FROM + TABLE_NAME_VERSION;
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				string blobName = recordset.getField(0).getString();
				blobNames.put(blobName);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		// The first recordset is already closed in its finally block before the variable is reused
		// for the second query.
		statement = SELECT + COLUMN_NAME_PROPERTY_VALUE + FROM + TABLE_NAME_BLOB_PROPERTY;
		recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				string blobName = recordset.getField(0).getString();
				blobNames.put(blobName);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		return blobNames;
	}

    /// <summary>
    /// Builds one condition that ORs a (table code AND row IDs) part for each non-empty list, then
    /// runs it against the string, int, float and blob tables in that order, so the feeder receives
    /// all string properties first, then int, float and blob. For items 4 and 9 alone the condition
    /// is (object_table_ID=1 AND  object_row_id IN (4,9)).
    /// </summary>
    public virtual void getAllProperties(Sequence collecionRowIDs, Sequence itemRowIDs, Sequence versionRowIDs, IGetAllPropertiesFeeder feeder) {
		StringBuilder objectConditions = new StringBuilder();
		bool hasPrevious = false;
		if (!collecionRowIDs.isEmpty()) {
			objectConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + "=" + COLLECTION_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, collecionRowIDs) + ")");
			hasPrevious = true;
		}
		if (!itemRowIDs.isEmpty()) {
			if (hasPrevious) {
				objectConditions.Append(OR);
			}
			objectConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + "=" + ITEM_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, itemRowIDs) + ")");
			hasPrevious = true;
		}
		if (!versionRowIDs.isEmpty()) {
			if (hasPrevious) {
				objectConditions.Append(OR);
			}
			objectConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + "=" + VERSION_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, versionRowIDs) + ")");
			hasPrevious = true;
		}
		// String rows carry no value type, so the value text is fed as is.
		string statement = SELECT + COLUMN_NAME_OBJECT_TABLE_ID + ',' + COLUMN_NAME_OBJECT_ROW_ID + ',' + COLUMN_NAME_PROPERTY_NAME_ID + ',' + COLUMN_NAME_PROPERTY_GROUP + ',' + COLUMN_NAME_PROPERTY_ORDERING + ',' + COLUMN_NAME_PROPERTY_VALUE + FROM + TABLE_NAME_STRING_PROPERTY + WHERE + objectConditions;
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
    	    	int tableID = recordset.getField(0).getInt();
				long rowID = recordset.getField(1).getLong();
				long propertyNameID = recordset.getField(2).getLong();
				int group = recordset.getField(3).getInt();
				int ordering = recordset.getField(4).getInt();
				string value = recordset.getField(5).getString();
				feeder.feed(tableID, rowID, propertyNameID, group, ordering, value);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		// Int rows add the type column so the value can be read back in the type addIntProperty
		// stored.
		statement = SELECT + COLUMN_NAME_OBJECT_TABLE_ID + ',' + COLUMN_NAME_OBJECT_ROW_ID + ',' + COLUMN_NAME_PROPERTY_NAME_ID + ',' + COLUMN_NAME_PROPERTY_GROUP + ',' + COLUMN_NAME_PROPERTY_ORDERING + ',' + COLUMN_NAME_PROPERTY_VALUE + ',' + COLUMN_NAME_PROPERTY_VALUE_TYPE + FROM + TABLE_NAME_INT_PROPERTY + WHERE + objectConditions;
		recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
    	    	int tableID = recordset.getField(0).getInt();
				long rowID = recordset.getField(1).getLong();
				long propertyNameID = recordset.getField(2).getLong();
				int group = recordset.getField(3).getInt();
				int ordering = recordset.getField(4).getInt();
				IADOField valueField = recordset.getField(5);
				int valueType = recordset.getField(6).getInt();
				System.Object value = null;
				// A type code outside 0 to 5 leaves value null and the row is skipped rather than
				// fed.
				switch (valueType) {
					case 0:
						// Rebuilds the Boolean from the stored 0 or -1 through the field's
						// getBoolean.
						value = new java.lang.Boolean((valueField.getBoolean()));
						break;
					case 1:
						// Reverses the code-unit storage, turning 65 back into 'A'.
						value = new java.lang.Character((char) valueField.getInt());
						break;
					case 2:
						value = new java.lang.Byte((valueField.getByte()));
						break;
					case 3:
						value = new java.lang.Short((valueField.getShort()));
						break;
					case 4:
						value = new java.lang.Integer((valueField.getInt()));
						break;
					case 5:
						value = new java.lang.Long((valueField.getLong()));
						break;
				}
				if (value != null) {
					feeder.feed(tableID, rowID, propertyNameID, group, ordering, value);
				}
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		// Float rows decode only codes 6 and 7; a Float is read through getFloat, so the widened
		// double written by addFloatProperty is narrowed again.
		statement = SELECT + COLUMN_NAME_OBJECT_TABLE_ID + ',' + COLUMN_NAME_OBJECT_ROW_ID + ',' + COLUMN_NAME_PROPERTY_NAME_ID + ',' + COLUMN_NAME_PROPERTY_GROUP + ',' + COLUMN_NAME_PROPERTY_ORDERING + ',' + COLUMN_NAME_PROPERTY_VALUE + ',' + COLUMN_NAME_PROPERTY_VALUE_TYPE + FROM + TABLE_NAME_FLOAT_PROPERTY + WHERE + objectConditions;
		recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
    	    	int tableID = recordset.getField(0).getInt();
				long rowID = recordset.getField(1).getLong();
				long propertyNameID = recordset.getField(2).getLong();
				int group = recordset.getField(3).getInt();
				int ordering = recordset.getField(4).getInt();
				IADOField valueField = recordset.getField(5);
				int valueType = recordset.getField(6).getInt();
				System.Object value = null;
				switch (valueType) {
					case 6:
						value = new java.lang.Float((valueField.getFloat()));
						break;
					case 7:
						value = new java.lang.Double((valueField.getDouble()));
						break;
				}
				if (value != null) {
					feeder.feed(tableID, rowID, propertyNameID, group, ordering, value);
				}
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		// Blob rows return the stored blob name as the value.
		statement = SELECT + COLUMN_NAME_OBJECT_TABLE_ID + ',' + COLUMN_NAME_OBJECT_ROW_ID + ',' + COLUMN_NAME_PROPERTY_NAME_ID + ',' + COLUMN_NAME_PROPERTY_GROUP + ',' + COLUMN_NAME_PROPERTY_ORDERING + ',' + COLUMN_NAME_PROPERTY_VALUE + FROM + TABLE_NAME_BLOB_PROPERTY + WHERE + objectConditions;
		recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
    	    	int tableID = recordset.getField(0).getInt();
				long rowID = recordset.getField(1).getLong();
				long propertyNameID = recordset.getField(2).getLong();
				int group = recordset.getField(3).getInt();
				int ordering = recordset.getField(4).getInt();
				string value = recordset.getField(5).getString();
				feeder.feed(tableID, rowID, propertyNameID, group, ordering, value);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// Starts with every candidate name and removes each one still found in the version table or
	/// the blob property table. For candidates a, b and c, with a still used by a version and c by
	/// a blob property, only b is returned. Names are matched as quoted text through
	/// buildInCondition.
	/// </summary>
	public virtual HashSet getBlobNamesNotInUse(Sequence recentlyDeletedBlobNames) {
		HashSet deletedBlobNames = new HashSet();
		for (int blobNameIndex = 0; blobNameIndex < recentlyDeletedBlobNames.size(); blobNameIndex++) {
			deletedBlobNames.put(recentlyDeletedBlobNames.at(blobNameIndex));
		}
		string statement = SELECT + COLUMN_NAME_BLOB_SHORT_NAME + FROM + TABLE_NAME_VERSION + WHERE + buildInCondition(COLUMN_NAME_BLOB_SHORT_NAME, true, recentlyDeletedBlobNames);
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				string usedBlobName = recordset.getField(0).getString();
				deletedBlobNames.remove(usedBlobName);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		statement = SELECT + COLUMN_NAME_PROPERTY_VALUE + FROM + TABLE_NAME_BLOB_PROPERTY + WHERE + buildInCondition(COLUMN_NAME_PROPERTY_VALUE, true, recentlyDeletedBlobNames);
		recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				string usedBlobName = recordset.getField(0).getString();
				deletedBlobNames.remove(usedBlobName);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		return deletedBlobNames;
	}

	/// <summary>
	/// Reads every collection row with no filter and feeds them in recordset order.
	/// </summary>
	public virtual void getCollections(IGetCollectionsFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_ROW_ID + ',' + COLUMN_NAME_COLLECTION_TYPE + ',' + COLUMN_NAME_COLLECTION_NAME + FROM + TABLE_NAME_COLLECTION;
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long rowID = recordset.getField(0).getLong();
				int type = recordset.getField(1).getInt();
				string name = recordset.getField(2).getString();
				feeder.feed(rowID, type, name);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// Returns collection-to-item links whose collection is one of the given row IDs, feeding
	/// collection first.
	/// </summary>
	public virtual void getCollectionItemLinks(Sequence collectionRowIDs, IGetCollectionItemLinksFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_OBJECT_1_ROW_ID + ',' + COLUMN_NAME_OBJECT_2_ROW_ID + FROM + TABLE_NAME_LINK + WHERE + 
			COLUMN_NAME_OBJECT_1_TABLE_ID + '=' + COLLECTION_TABLE_ID + AND + COLUMN_NAME_OBJECT_2_TABLE_ID + '=' + ITEM_TABLE_ID + AND + 
			buildInCondition(COLUMN_NAME_OBJECT_1_ROW_ID, false, collectionRowIDs);
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long collectionRowID = recordset.getField(0).getLong();
				long itemRowID = recordset.getField(1).getLong();
				feeder.feed(collectionRowID, itemRowID);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// Reads every collection-to-collection link, feeding parent then child as
	/// addCollectionCollectionLink stored them.
	/// </summary>
	public virtual void getCollectionLinks(IGetLinksFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_OBJECT_1_ROW_ID + ',' + COLUMN_NAME_OBJECT_2_ROW_ID + FROM + TABLE_NAME_LINK + WHERE + 
			COLUMN_NAME_OBJECT_1_TABLE_ID + '=' + COLLECTION_TABLE_ID + AND + COLUMN_NAME_OBJECT_2_TABLE_ID + '=' + COLLECTION_TABLE_ID;
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long parentRowID = recordset.getField(0).getLong();
				long childRowID = recordset.getField(1).getLong();
				feeder.feed(parentRowID, childRowID);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// Filters collection-to-item links on the item side (object 2) instead of the collection side.
	/// </summary>
	public virtual void getItemCollectionLinks(Sequence itemRowIDs, IGetItemCollectionLinksFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_OBJECT_1_ROW_ID + ',' + COLUMN_NAME_OBJECT_2_ROW_ID + FROM + TABLE_NAME_LINK + WHERE + 
			COLUMN_NAME_OBJECT_1_TABLE_ID + '=' + COLLECTION_TABLE_ID + AND + COLUMN_NAME_OBJECT_2_TABLE_ID + '=' + ITEM_TABLE_ID + AND + 
			buildInCondition(COLUMN_NAME_OBJECT_2_ROW_ID, false, itemRowIDs);
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long collectionRowID = recordset.getField(0).getLong();
				long itemRowID = recordset.getField(1).getLong();
				// The arguments are swapped to item first, matching IGetItemCollectionLinksFeeder.
				feeder.feed(itemRowID, collectionRowID);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// GUIDs are quoted because item_guid is text; each given value is compared through its
	/// ToString, so it must print the same way addItem stored it. The active version number is not
	/// selected here.
	/// </summary>
	public virtual void getItemsByGuid(Sequence guids, IGetItemsByGuidFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_ROW_ID + ',' + COLUMN_NAME_ITEM_GUID + ',' + COLUMN_NAME_ITEM_NAME + ',' + COLUMN_NAME_ITEM_TYPE + FROM + TABLE_NAME_ITEM + WHERE + buildInCondition(COLUMN_NAME_ITEM_GUID, true, guids);
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long rowID = recordset.getField(0).getLong();
				string guidString = recordset.getField(1).getString();
				Guid guid = new Guid(guidString);
				string name = recordset.getField(2).getString();
				int type = recordset.getField(3).getInt();
				feeder.feed(rowID, guid, name, type);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// Unlike getItemsByGuid, this query also reads active_version_number.
	/// </summary>
	public virtual void getItemsByRowID(Sequence rowIDs, IGetItemsFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_ROW_ID + ',' + COLUMN_NAME_ITEM_GUID + ',' + COLUMN_NAME_ITEM_NAME + ',' + COLUMN_NAME_ITEM_TYPE + ',' + COLUMN_NAME_ACTIVE_VERSION_NUMBER + FROM + TABLE_NAME_ITEM + WHERE + buildInCondition(COLUMN_NAME_ROW_ID, false, rowIDs);
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long rowID = recordset.getField(0).getLong();
				string guidString = recordset.getField(1).getString();
				Guid guid = new Guid(guidString);
				string name = recordset.getField(2).getString();
				int type = recordset.getField(3).getInt();
				int activeVersionNumber = recordset.getField(4).getInt();
				feeder.feed(rowID, guid, name, type, activeVersionNumber);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/**
	 * Get maximum collection row_id.
	 */
	public virtual long getMaxCollectionRowID() {
		// Returns the highest row_id in the collection table from the single row MAX yields; the
		// add methods take caller-chosen row IDs, so this is how a caller learns which IDs are
		// already taken.
		string statement = SELECT + "MAX(" + COLUMN_NAME_ROW_ID + ") " + FROM + TABLE_NAME_COLLECTION;
		IADORecordset recordset = select(statement);
		try {
			return recordset.getField(0).getLong();
		} finally {
			recordset.close();
		}
	}

	/**
	 * Get maximum item row_id.
	 */
	public virtual long getMaxItemRowID() {
		// Same MAX query as getMaxCollectionRowID, against the item table.
		string statement = SELECT + "MAX(" + COLUMN_NAME_ROW_ID + ") " + FROM + TABLE_NAME_ITEM;
		IADORecordset recordset = select(statement);
		try {
			return recordset.getField(0).getLong();
		} finally {
			recordset.close();
		}
	}

	/**
	 * Get maximum version row_id.
	 */
	public virtual long getMaxVersionRowID() {
		// Same MAX query as getMaxCollectionRowID, against the version table.
		string statement = SELECT + "MAX(" + COLUMN_NAME_ROW_ID + ") " + FROM + TABLE_NAME_VERSION;
		IADORecordset recordset = select(statement);
		try {
			return recordset.getField(0).getLong();
		} finally {
			recordset.close();
		}
	}

	/**
	 * Get property defintions.
	 */
	public virtual void getPropertyDefinitions(IGetPropertyDefinitionsFeeder feeder) {
		// Feeds every property definition; the row ID fed here is the property_name_ID used in the
		// property tables.
		string statement = SELECT + COLUMN_NAME_ROW_ID + ',' + COLUMN_NAME_PROPERTY_NAME + ',' + COLUMN_NAME_PROPERTY_TYPE + FROM + TABLE_NAME_PROPERTY_NAME;
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long rowID = recordset.getField(0).getLong();
				string propertyName = recordset.getField(1).getString();
				int propertyType = recordset.getField(2).getInt();
				feeder.feed(rowID, propertyName, propertyType);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// Reads only the first row; an empty table, as in a new database before setRepositoryGuid,
	/// returns null.
	/// </summary>
	public virtual Guid getRepositoryGuid() {
		string statement = SELECT + COLUMN_NAME_REPOSITORY_GUID + FROM + TABLE_NAME_REPOSITORY;
		IADORecordset recordset = select(statement);
		try {
			if (!recordset.getEOF()) {
				string guidString = recordset.getField(0).getString();
				return new Guid(guidString);
			} else {
				return null;
			}
		} finally {
			recordset.close();
		}
	}

	/// <summary>
	/// The given IDs are matched against item_row_id, so the feeder receives every version of the
	/// listed items.
	/// </summary>
	public virtual void getVersions(Sequence rowIDs, IGetVersionsFeeder feeder) {
		string statement = SELECT + COLUMN_NAME_ROW_ID + ',' + COLUMN_NAME_ITEM_ROW_ID + ',' + COLUMN_NAME_VERSION_NUMBER + ',' + COLUMN_NAME_BLOB_SHORT_NAME + FROM + TABLE_NAME_VERSION + WHERE + buildInCondition(COLUMN_NAME_ITEM_ROW_ID, false, rowIDs);
		IADORecordset recordset = select(statement);
		try {
			while (!recordset.getEOF()) {
				long rowID = recordset.getField(0).getLong();
			 	long itemRowID = recordset.getField(1).getLong();
				int number = recordset.getField(2).getInt();
				string blobName = recordset.getField(3).getString();
				feeder.feed(rowID, itemRowID, number, blobName);
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
	}

	public virtual void rollbackTransaction() {
		connection.rollbackTrans();
	}

	/// <summary>
	/// Deletes any stored GUID, then inserts the new one as quoted text; the two statements run in
	/// whatever transaction the caller has open.
	/// </summary>
	public virtual void setRepositoryGuid(Guid guid) {
		string statement = DELETE_FROM + TABLE_NAME_REPOSITORY;
		update(statement);
		statement = INSERT_INTO + TABLE_NAME_REPOSITORY + '(' + COLUMN_NAME_REPOSITORY_GUID + ')' + VALUES + '(' + quote(guid) + ')';
		update(statement);
	}

	/// <summary>
	/// Closes the shared connection.
	/// </summary>
	public virtual void terminate() {
		connection.close();
	}

	/// <summary>
	/// Joins up to six bracketed parts with OR. Deleted-object lists match on table code and row
	/// ID; pair lists, whose entries are long[2] of object row ID and property-name ID, are grouped
	/// by reducePairs first. With deleted item 4 and version pair (7,2) the result is
	/// (object_table_ID=1 AND  object_row_id=4) OR (object_table_ID=2 AND (( object_row_id=7 AND
	/// property_name_ID=2))).
	/// </summary>
	private string buildDeletePropertiesPredicate(Sequence deletedCollectionRowIDs, Sequence deletedItemRowIDs, Sequence deletedVersionRowIDs, Sequence collectionPropertyRowIDPropertyNameIDPairs, Sequence itemPropertyRowIDPropertyNameIDPairs, Sequence versionPropertyRowIDPropertyNameIDPairs) {
		StringBuilder deleteConditions = new StringBuilder();
		bool hasPrevious = false;
		if (!deletedCollectionRowIDs.isEmpty()) {
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + '=' + COLLECTION_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, deletedCollectionRowIDs) + ")");
			hasPrevious = true;
		}
		if (!deletedItemRowIDs.isEmpty()) {
			if (hasPrevious) {
				deleteConditions.Append(OR);
			}
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + '=' + ITEM_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, deletedItemRowIDs) + ")");
			hasPrevious = true;
		}
		if (!deletedVersionRowIDs.isEmpty()) {
			if (hasPrevious) {
				deleteConditions.Append(OR);
			}
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + '=' + VERSION_TABLE_ID + AND + buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, deletedVersionRowIDs) + ")");
			hasPrevious = true;
		}
		if (!collectionPropertyRowIDPropertyNameIDPairs.isEmpty()) {
			if (hasPrevious) {
				deleteConditions.Append(OR);
			}
			// The extra opening bracket wraps the OR'd groups from buildAndPairs so they stay tied
			// to this table code; the "))" below closes it and the outer part.
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + '=' + COLLECTION_TABLE_ID + AND + '(');
			Sequence sequencePairs = reducePairs(collectionPropertyRowIDPropertyNameIDPairs);
			deleteConditions.Append(buildAndPairs(sequencePairs));
			deleteConditions.Append("))");
			hasPrevious = true;
		}
		if (!itemPropertyRowIDPropertyNameIDPairs.isEmpty()) {
			if (hasPrevious) {
				deleteConditions.Append(OR);
			}
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + '=' + ITEM_TABLE_ID + AND + '(');
			Sequence sequencePairs = reducePairs(itemPropertyRowIDPropertyNameIDPairs);
			deleteConditions.Append(buildAndPairs(sequencePairs));
			deleteConditions.Append("))");
			hasPrevious = true;
		}
		if (!versionPropertyRowIDPropertyNameIDPairs.isEmpty()) {
			if (hasPrevious) {
				deleteConditions.Append(OR);
			}
			deleteConditions.Append("(" + COLUMN_NAME_OBJECT_TABLE_ID + '=' + VERSION_TABLE_ID + AND + '(');
			Sequence sequencePairs = reducePairs(versionPropertyRowIDPropertyNameIDPairs);
			deleteConditions.Append(buildAndPairs(sequencePairs));
			deleteConditions.Append("))");
			hasPrevious = true;
		}
		return deleteConditions.ToString();
	}

	/// <summary>
	/// Each Pair holds object row IDs first and property-name IDs second and becomes (rows AND
	/// names), with groups joined by OR. Because reducePairs puts together only objects with the
	/// same name list, each group's combinations are exactly the pairs the caller gave.
	/// </summary>
	private string buildAndPairs(Sequence sequencePairs) {
    	StringBuilder predicate = new StringBuilder();
      	for (int pairIndex = 0; pairIndex < sequencePairs.size(); pairIndex++) {
        	if (pairIndex != 0) {
          		predicate.Append(OR);
          	}
    	  	Pair pair = (Pair) sequencePairs.at(pairIndex);
    	  	Sequence rowIDs = (Sequence) pair.first;
    	  	Sequence propertyNameIDs = (Sequence) pair.second;
        	predicate.Append('(');
			predicate.Append(buildInCondition(COLUMN_NAME_OBJECT_ROW_ID, false, rowIDs));
        	predicate.Append(AND);
			predicate.Append(buildInCondition(COLUMN_NAME_PROPERTY_NAME_ID, false, propertyNameIDs));
        	predicate.Append(')');
      	}
		return predicate.ToString();
    }

	/// <summary>
	/// Starts with a space and the column name, then uses = for a single value and IN (...)
	/// otherwise; quoteValues passes each value's ToString through quote. For values 5 and 8
	/// unquoted the result is " row_id IN (5,8)", and for the single value 5 it is " row_id=5".
	/// </summary>
	private string buildInCondition(string columnName, bool quoteValues, Sequence values) {
		int count = 0;
		StringBuilder predicate = new StringBuilder();
		predicate.Append(' ');
		predicate.Append(columnName);
		if (values.size() == 1) {
			predicate.Append('=');
			if (quoteValues) {
				predicate.Append(quote(values.at(0).ToString()));
			} else {
				predicate.Append(values.at(0).ToString());
			}
		} else {
			predicate.Append(IN);
			predicate.Append('(');
			for (int valueIndex = 0; valueIndex < values.size(); valueIndex++) {
				if (valueIndex!=0) {
					predicate.Append(',');
				}
				// count is valueIndex + 1, so a space goes before the 20th, 40th and every further
				// 20th value, after its comma.
				if ((++count % 20)==0) {
					predicate.Append(' ');
				}
				if (quoteValues) {
					predicate.Append(quote(values.at(valueIndex).ToString()));
				} else {
					predicate.Append(values.at(valueIndex).ToString());
				}
			}
			predicate.Append(')');
		}
		return predicate.ToString();
	}

	/// <summary>
	/// Reads table names from the connection's schema and lower-cases them, then runs the CREATE
	/// TABLE text for each entry of tables whose lower-cased name is absent; a catalog name
	/// INTPROPERTYTABLE therefore counts as intPropertyTable and is not created again.
	/// </summary>
	private void createTables() {
		Array tablesInCatalog = new Array();
		IADORecordset recordset = connection.openSchema(ADOSchema.Tables);
		try {
			while (!recordset.getEOF()) {
				string catalogTableName = recordset.getField("TABLE_NAME").getString();
				tablesInCatalog.add(catalogTableName.ToLower());
				recordset.moveNext();
			}
		} finally {
			recordset.close();
		}
		for (int tableIndex = 0; tableIndex < tables.Length; tableIndex++) {
			if (!tablesInCatalog.contains(tables[tableIndex].name.ToLower())) {
				update(tables[tableIndex].createStatement);
			}
		}
	}

	/// <summary>
	/// Wraps the value's ToString text in single quotes and doubles each single quote inside, so
	/// it's becomes 'it''s'; other characters are copied unchanged.
	/// </summary>
	private string quote(object value) {
		StringBuilder buffer = new StringBuilder();
		buffer.Append('\'');
		string valueText = value.ToString();
		char[] valueChars = new char[valueText.Length];
		valueText.CopyTo(0, valueChars, 0, valueChars.Length);
		for (int valueCharIndex = 0; valueCharIndex < valueChars.Length; valueCharIndex++) {
			char valueChar = valueChars[valueCharIndex];
			if (valueChar=='\'') {
				buffer.Append("''");
			} else {
				buffer.Append(valueChar);
			}
		}
		buffer.Append('\'');
		return buffer.ToString();
	}

    /// <summary>
    /// First maps each object row ID to the list of its property-name IDs, then maps each such list
    /// to the objects that have it, and returns Pairs of (object IDs, name IDs). Pairs (5,10),
    /// (6,10), (5,11) give 5 to [10,11] and 6 to [10], hence ([5],[10,11]) and ([6],[10]). Objects
    /// whose lists the map treats as the same key end up in one Pair, shortening the predicate.
    /// </summary>
    private Sequence reducePairs(Sequence objectPairs) {
		HashMap objectRowIDs = new HashMap();
		for (int objectPairIndex = 0; objectPairIndex < objectPairs.size(); objectPairIndex++) {
			long[] objectPair = (long[]) objectPairs.at(objectPairIndex);
			java.lang.Long objectID = new java.lang.Long(objectPair[0]);
			java.lang.Long propertyNameID = new java.lang.Long(objectPair[1]);
			Array propertyNameIDs = (Array) objectRowIDs.get(objectID);
			if (propertyNameIDs == null) {
				propertyNameIDs = new Array();
				objectRowIDs.put(objectID, propertyNameIDs);
			}
			propertyNameIDs.add(propertyNameID);
		}
		HashMap reducedMap = new HashMap();
		ForwardIterator iterator = objectRowIDs.start();
		while (!iterator.atEnd()) {
			Pair pair = (Pair) iterator.get();
			java.lang.Long objectID = (java.lang.Long) pair.first;
			Array propertyNameIDs = (Array) pair.second;
			Array objectIDs = (Array) reducedMap.get(propertyNameIDs);
			if (objectIDs == null) {
				objectIDs = new Array();
				reducedMap.put(propertyNameIDs, objectIDs);
			}
			objectIDs.add(objectID);
			iterator.advance();
		}
		Array reducedPairs = new Array();
		ForwardIterator iteratorReducedPairs = reducedMap.start();
		while (!iteratorReducedPairs.atEnd()) {
			Pair pair = (Pair) iteratorReducedPairs.get();
			Array propertyNameIDs = (Array) pair.first;
			Array objectIDs = (Array) pair.second;
			reducedPairs.add(new Pair(objectIDs, propertyNameIDs));
			iteratorReducedPairs.advance();
		}
		return reducedPairs;
    }

	/// <summary>
	/// Runs a query on the shared command with a keyset cursor and optimistic locking; the caller
	/// owns the returned recordset and must close it, as every reader here does in finally.
	/// </summary>
	private IADORecordset select(string statement) {
		command.setActiveConnection(connection);
		command.setCommandText(statement);
		IADORecordset result = adoObjectProducer.newRecordset();
		result.setLockType(ADOLockType.ADO_LOCK_OPTIMISTIC);
		result.setCursorType(ADOCursorType.ADO_OPEN_KEYSET);
		result.open(command);
		return result;
	}

	/// <summary>
	/// Same as select but opens a forward-only cursor.
	/// </summary>
	private IADORecordset selectForwardOnly(string statement) {
		command.setActiveConnection(connection);
		command.setCommandText(statement);
		IADORecordset result = adoObjectProducer.newRecordset();
		result.setLockType(ADOLockType.ADO_LOCK_OPTIMISTIC);
		result.setCursorType(ADOCursorType.ADO_OPEN_FORWARD_ONLY);
		result.open(command);
		return result;
	}

	/// <summary>
	/// Runs a statement as plain command text and asks for no records back; every insert, delete
	/// and CREATE TABLE goes through here.
	/// </summary>
	private void update(string statement) {
		connection.execute(statement, ADOCommandType.ADO_CMD_TEXT | ADOExecuteOption.ADO_EXECUTE_NO_RECORDS);
	}

	/// <summary>
	/// Each reader method hands one row at a time to its feeder's feed method in recordset order;
	/// the adapter keeps no rows itself.
	/// </summary>
	public interface IGetAllPropertiesFeeder { void feed(int tableID, long rowID, long propertyNameID, int group, int ordering, object value); }
	public interface IGetCollectionsFeeder { void feed(long rowID, int type, string name); }
	public interface IGetCollectionItemLinksFeeder { void feed(long collectionRowID, long itemRowID); }
	/// <summary>
	/// Item comes first here, the reverse of IGetCollectionItemLinksFeeder.
	/// </summary>
	public interface IGetItemCollectionLinksFeeder { void feed(long itemRowID, long collectionRowID); }
	public interface IGetItemsFeeder { void feed(long rowID, Guid guid, string name, int type, int activeVersionNumber); }
	public interface IGetItemsByGuidFeeder { void feed(long rowID, Guid guid, string name, int type); }
	/// <summary>
	/// getCollectionLinks passes the parent collection as rowID1 and the child as rowID2.
	/// </summary>
	public interface IGetLinksFeeder { void feed(long rowID1, long rowID2); }
	public interface IGetPropertyDefinitionsFeeder { void feed(long rowID, string propertyName, int propertyType); }
	public interface IGetVersionsFeeder { void feed(long versionRowID, long itemRowID, int number, string blobName); }
}
}
