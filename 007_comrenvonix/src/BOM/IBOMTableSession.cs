using com.renvonix.engineering;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.net.collaboration;
using com.renvonix.admin;
using com.fenvovio.jgl;

namespace com.renvonix.BOM
{
    /// <summary>
    /// Extends the IRepositorySession Interface to provide the methods to perform 
    /// actions which are needed by a BOM Table Component.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/engineering/IEngineeringSession;com/renvonix/BOM/IBOMTableSessionReplicated;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBOMTableSession : IEngineeringSession, IBOMTableSessionReplicated
    {
        /// <summary>
        /// 
        ///	   * Returns the BOM Workspace of the session.
        ///	   * @return the BOM Workspace of the session.
        ///	 
        /// </summary>
        IBOMTableWorkspace getBOMTableWorkspace();

        /// <summary>
        /// 
        ///	   * This method returns a serialized workspace that represents
        ///	   * the content of this session.
        ///	   * @return an instance of SerializedWorkspace representing the content of this
        ///	   * session.
        ///	   * @throws Exception
        ///	 
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
        ISerializedWorkspace newSerializedWorkspace();

        /// <summary>
        /// 
        ///	   * Updates the BOM Table to the latest version of columns generated
        ///	   * from the content.  We only reset the columns, and do not disturb
        ///	   * any user preferences such as row height, column width, locations, etc.
        ///	   * We also do not disturb any non-physical values such as user-named rows
        ///	   * or manual input cells.
        ///	   * @param userContext the user context to use when querying APIs
        ///	 
        /// </summary>
        void updateTableIfNeeded(UserContext userContext);

        /// <summary>
        /// helper function to call setTableModified in IBOMTableWorkspace
        /// </summary>
        void noteClientSideChange();
    }
    
    /// <summary>
    /// This interface defines to methods required to manage a BOMTable.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IEngineeringSessionFactory;")]
    public interface IBOMTableSessionFactory : IEngineeringSessionFactory
    {
        
        /// <summary>
        /// Marker naming the default implementation of this factory.
        /// </summary>
        public const System.String DEFAULT_MARKER = "BOMTableSessionFactory";
        
        /// <summary>
        /// Open a BOM Table Session for a given design version. The BOM Table
        ///  session will be instantiated in its own Repository Context.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        IBOMTableSession newBOMTableSessionForDesign(UserContext userContext, RepositoryVersionReference version, ISerializedWorkspace workspace, IBusyBodyContextObject busyBodyKey, IEngineeringSession parentSession);
        
        /// <summary>
        /// Create a new BOMTable Session from a template.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        IBOMTableSession newBOMTableSessionForDesignWithTemplate(UserContext userContext, ISerializedWorkspace workspace, IBusyBodyContextObject busyBodyKey, RepositoryVersionReference templateVersion, IEngineeringSession parentSession);
        
        /// <summary>
        /// Create and return a RepositoryObject of the type represented by this factory.
        /// It is used by the RepositoryFramework to create the appropriate repository
        /// object when a SessionInitializationRecord for this kind of RepositoryObject
        /// is read from the database.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        IBOMTableSession newRepositorySession(UserContext userContext, RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession, IBusyBodyContextObject busyBodyKey);
        
        /// <summary>
        /// Perform a Session Replication for the given moderator.  This method initializes
        ///   the replica session against the ReplicationContext of the master session using his
        ///   RepositorySessionReferentCopy object. This kind of session (a Replicated Session) is not
        ///   part of the Repository, and therefore will not respond correctly to all Repository calls.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        IBOMTableSession newReplicatedSession(ICollaborationModerator collaborationModerator, UserContext userContext, Profile userProfile, RepositoryVersionReference copyVersion);
        
        /// <summary>
        /// Returns a new empty workspace to be associated with a new BOMTable
        /// template.
        /// 
        /// The default properties are as follows
        /// Table Style:		BOM_WITH_NO_LINES
        /// Default Height:		DEFAULT_ROW_HEIGHT_MM
        /// Default Width:		DEFAULT_COLUMN_WIDTH_MM
        /// Row Heights:		They are not initialized but set at every getRowHeight
        /// Column Widths:		They are not initialized but set at every getColumnWidth
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        IBOMTableSession newEmptyBOMTableSession(UserContext userContext, System.String defaultName);
        
        /// <summary>
        /// Create and return a SubSession of the type represented by this factory.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        IBOMTableSession newSubSession(IBOMTableWorkspace workspace, IEngineeringSession parentSession);
    }
    
    /// <summary>
    /// Table operations that are replicated to collaboration replicas, so each call should be
    /// repeatable on the replica.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBOMTableSessionReplicated : IReplicatedMethods
    {
        /// <summary>
        ///     Called to initialize a BOM manger under an instance
        ///      of the BOM Table Workspace.
        /// </summary>
        void initializeRepositoryWorkspace(RepositoryVersionReference version);

        /// <summary>
        /// Sets up this session from an existing source version, reusing localWorkspace as its
        /// content.
        /// </summary>
        void initializeBOMSessionForSource(RepositoryVersionReference originalVersion, RepositoryVersionReference designVersion, SerializedWorkspace localWorkspace);

        /// <summary>
        ///     Appends a user record to the end of the table. User records are editable
        ///      fields, and only original records may not be converted.
        /// </summary>
        IBOMRecord appendNewUserRecord();

        /// <summary>
        /// Messages about configurations that could not be resolved while building the table.
        /// </summary>
        Sequence getAllMissingConfigsMessages();

        /// <summary>
        /// 
        ///	   * Hides all the columns corresponding to the specified Column Headers.
        ///	   * 
        ///	   * @param columnHeaders a Sequence of Column Header objects
        ///	 
        /// </summary>
        void hideColumns(Sequence columnHeaders);

        /// <summary>
        /// 
        ///	   * Hides all the Bom Records associated with the given identifiers.
        ///	   * 
        ///	   * @param bomRecords a seq of bom record ids
        ///	   * @return the number of bom records actually hidden
        ///	 
        /// </summary>
        int hideRecords(Sequence bomRecords);

        /// <summary>
        /// 
        ///	   * Inserts a new column with the specified column index, data type, display name and width
        ///	   * into this BOM table, shifting the column currently at that index (if any)
        ///	   * to the right.  Overwrites any existing value in that column.
        ///	   * 
        ///	   * @param columnIndex index at which this new column needs to be inserted.
        ///	   * @param property a Property whose datatype needs to be converted to this column object's datatype.
        ///	   * @param displayName the new display name of the column object to be inserted.
        ///	   * @param width of the new column.
        ///	   * 
        ///	   * @return a column header for the newly created column header
        ///	 
        /// </summary>
        IBOMColumnHeader insertNewColumn(int columnIndex, EngineeringProperty property, System.String displayName, double width);

        /// <summary>
        /// 
        ///	   * Inverts the table.  The default is to read and write the table in a
        ///	   * bottom up fashion.  If this method is turned on, then the table will
        ///	   * report the rows and columns in extent order, so the table will logically
        ///	   * appear top down.
        ///	 
        /// </summary>
        void invertTable();

        /// <summary>
        ///     Loads this (possibly empty) BOM Table Session with data for the given design at the given version.
        /// 
        ///      This is an optimization when this is a replicated session, so it hasn't had time to generate the BOMTable data
        ///      and there are multiple connections that each need to add a viewer for the same design.
        /// </summary>
        void loadBOMTableSession(RepositoryVersionReference designVersion, java.lang.Integer configurationID);

        /// <summary>
        /// 
        ///	   * Moves the Column Header from oldPosition to newPosition.
        ///	   * 
        ///	   * @param oldPosition The old position of the column header in the bom table
        ///	   * @param newPosition The current position of the column header in the bom table.
        ///	 
        /// </summary>
        void moveColumn(int oldPosition, int newPosition);

        /// <summary>
        /// 
        ///	   * Moves the BOM Record from oldPosition to newPosition.
        ///	   * 
        ///	   * @param oldPosition The old position of the bom record in the bom table.
        ///	   * @param newPosition The current position of the bom record in the bom table.
        ///	 
        /// </summary>
        void moveRecord(int oldPosition, int newPosition);

        /// <summary>
        /// Writes a user value into one cell; getValueOriginal keeps the value from before the
        /// edit.
        /// </summary>
        void setCellValue(int rowIndex, int columnIndex, System.String value);

        /// <summary>
        /// 
        ///	   * Sets the display name of the column corresponding to the specified column index
        ///	   * to the given string value.
        ///	   * @param columnIndex index of the column whose name needs to be updated.
        ///	   * @param name the new name of the column at that index.
        ///	 
        /// </summary>
        void setColumnDisplayName(int columnIndex, System.String name);

        /// <summary>
        ///     Sets the columns list into this table. This operation may change
        ///      the data type of any column. DataTypes are replaced as per the
        ///      specified columnDataList type. Display Names only change when the
        ///      specified entry is non-null.
        /// 
        ///      If the specified column list is shorter than my number of columns, extra columns will be
        ///      deleted from the BOMTable.
        /// 
        ///      If the specified column list is longer than my number of columns, new columns will be
        ///      created, using default width, and with the specified propertyID.
        /// </summary>
        void setColumns(UserContext userContext, Sequence columnDataList);

        /// <summary>
        /// 
        ///	   * Sets the column width for the specified column index to the specified value. The
        ///	   * width is specified in default user units.
        ///	   * 
        ///	   * @param columnIndex index of the column whose width is to be modified.
        ///	   * @param width new width of this column, in default user units.
        ///	 
        /// </summary>
        void setColumnWidth(int columnIndex, double width);

        /// <summary>
        /// 
        ///	   * Sets the default column width value for this BOM Table.
        ///	   * 
        ///	   * @param width
        ///	 
        /// </summary>
        void setDefaultColumnWidth(double width);

        /// <summary>
        /// 
        ///	   * Sets the default row height value for this BOM Table.
        ///	   * 
        ///	   * @param height
        ///	 
        /// </summary>
        void setDefaultRowHeight(double height);

        /// <summary>
        /// 
        ///	   * Sets the height of the header row to the given value.
        ///	   * 
        ///	   * @param height in default user units.
        ///	 
        /// </summary>
        void setHeaderRowHeight(double height);

        /// <summary>
        /// 
        ///	   * Sets the row height value for the BOM Record at the specified row index.
        ///	   * 
        ///	   * @param height
        ///	   * @param rowIndex index of that row whose height needs to be changed.
        ///	 
        /// </summary>
        void setRowHeight(int rowIndex, double height);

        /// <summary>
        /// 
        ///	   * Sets the alignment for the specified header column.
        ///	   * 
        ///	   * @param columnIndex the index of the column being affected.
        ///	   * @param alignment the alignment constant to use for the column.
        ///	 
        /// </summary>
        void setHeaderAlignment(int columnIndex, int alignment);

        /// <summary>
        /// 
        ///	   * Sets the font for the header of the BOM Table.
        ///	   * 
        ///	 
        /// </summary>
        void setHeaderFont(FontDescription headerFont);

        /// <summary>
        /// 
        ///	   * Sets the font color of the header cells.  This applies to all the header rows.
        ///	   * 
        ///	   * Color is represented in canonical Java AWT Color format.
        ///	   * 0xaarrggbb
        ///	 
        /// </summary>
        void setHeaderFontColor(int color);

        /// <summary>
        /// 
        ///	   * Sets the alignment for the specified data column.
        ///	   * 
        ///	   * @param columnIndex index of column whose alignment the client wants to set.
        ///	   * @param alignment the column alignment to be set for this column.
        ///	 
        /// </summary>
        void setDataAlignment(int columnIndex, int alignment);

        /// <summary>
        /// 
        ///	   * Sets the font for the 2nd through nth rows of the BOM Table.
        ///	   * 
        ///	 
        /// </summary>
        void setDataFont(FontDescription dataFont);

        /// <summary>
        /// 
        ///	   * Sets the font color of the data cells.  This applies to all the normal data rows.
        ///	   * 
        ///	   * Color is represented in canonical Java AWT Color format.
        ///	   * 0xaarrggbb
        ///	 
        /// </summary>
        void setDataFontColor(int color);

        /// <summary>
        /// 
        ///	   * Sets the table style.  This is one of BOM_WITH_NO_LINES, etc.
        ///	 
        /// </summary>
        void setTableStyle(int tableStyle);

        /// <summary>
        /// 
        ///	   * Removes all the columns corresponding to the specified column indices,
        ///	   * shifting the column currently located to the right (if any) to the left.
        ///	   * @param columnIndices indices of the columns to be deleted
        ///	 
        /// </summary>
        void deleteColumns(UserContext userContext, int[] columnIndices);

        /// <summary>
        /// 
        ///	   * Removes all the rows corresponding to the specified Record Index from the BOM Table.
        ///	   * @param rowIndices indices of the rows to be deleted
        ///	 
        /// </summary>
        void deleteRecords(int[] rowIndices);

        /// <summary>
        ///     Resequences table rows so item numbers are arranged in the same order
        ///      as the records.
        /// </summary>
        void resequenceItems();

        /// <summary>
        /// 
        ///	   * This method sorts the BOM Table to order by ascending or descending order of
        ///	   * the row entries in the column corresponding to the specified column ID.
        ///	   * 
        ///	   * @param columnIndex index of column by which the table needs to be sorted.
        ///	   * @param sortAscending if this is true, sort the table in ascending order, else
        ///	   * sort it descending.
        ///	 
        /// </summary>
        void sort(int columnIndex, bool sortAscending);

        /// <summary>
        /// 
        ///	   * Unhides all the columns corresponding to the specified Column Headers.
        ///	   * 
        ///	   * @param columnHeaders a Sequence of Column Header objects
        ///	 
        /// </summary>
        void unhideColumns(Sequence columnHeaders);
        
        /// <summary>
        /// 
        ///	   * Unhides all the Bom Records associated with the given identifiers.
        ///	   * 
        ///	   * @param bomRecords a seq of bom record ids
        ///	 
        /// </summary>
        void unhideRecords(Sequence bomRecords);
        /// <summary>
        ///     Updates the table to make it current with the design session's latest
        ///      version or the current perspective and BOM table properties. Returns true
        ///      if the table actually updated.
        /// </summary>
        bool updateTable(UserContext userContext);

        /// <summary>
        ///     Updates the table to make it current with the design sessions's latest version
        ///     or the current version as specified by previousVersion.
        /// </summary>
        bool updateTable(UserContext userContext, bool useLatestVersion);
    }
    
    /// <summary>
    /// This is the workspace associated with a IBOMTableSession. It's developer's view of a
    /// BOM Table as it relates to the current session. Therefore this object provides all
    /// reading, iterating, creating and deleting functionality to manage the content of a BOM Table.
    /// Any developer wishing to use a BOM Table must use this object exclusively.
    /// </summary>
    /// <seealso cref="IBOMTableSession"/>
    /// <seealso cref="IEngineeringWorkspace"/>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IEngineeringWorkspace;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBOMTableWorkspace : IEngineeringWorkspace
    {
        /// <summary>
        /// 
        ///	   * This method exports the table's content to specified file in the CSV format.
        ///	   * All the columns in the BOM content will be exported.
        ///	   *  
        ///	   * @filename the name of the file to be saved.
        ///	   * @throws as an Exception in the case of an IO error.
        ///	 
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        void exportToCSVFile(System.String filename, bool includeHiddenRows);

        /// <summary>
        /// 
        ///	   * Returns an instance of Owned BOM Table that this workspace
        ///	   * is managing.
        ///	 
        /// </summary>
        IBOMTable getOwnedBOMTable();

        /// <summary>
        /// Writes the table in STEP format to the named file.
        /// </summary>
        void saveToSTEP(System.String tempName);
    }
}
