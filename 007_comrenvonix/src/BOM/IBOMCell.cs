using System;

namespace com.renvonix.BOM
{

	/// <summary>
	/// One cell of a rendered BOM table, giving its extent, font, color and text.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IBOMCell
	{
		
		com.renvonix.geometry.ExtentUV getExtents();
		
		com.renvonix.utils.FontDescription getFont();
		
		int getAlignment();
		
		/// <summary>
		/// Color packed as 0xaarrggbb, the same format as DEFAULT_HEADER_FONT_COLOR.
		/// </summary>
		int getFontColor();
		
		System.String getText();
	}
        /// <summary>
        /// interface encapsulating the column data for the BOM Table
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
        [com.ms.vjsharp.cor.JavaInterface]
        public interface IBOMColumnHeader : com.renvonix.net.IRemote
        {
            
            
            /// <summary>
            /// Column definition data behind this header.
            /// </summary>
            BOMColumnData getColumnData();

            int getDataAlignment();

            int getDataType();

            System.String getDisplayName();

            int getHeaderAlignment();

            /// <summary>
            /// Property this column shows values for; the item-number column uses ID_ITEM_NUMBER.
            /// </summary>
            System.String getPropertyID();

            int getPropertyType();

            double getWidth();

            bool isVisible();
        }

    /// <summary>
    ///     A single record (row) of the BOM table.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBOMRecord : com.renvonix.net.IRemote
    {
        /// <summary>
        /// When onlyVisibleCells is true, only the alignments of visible columns are returned, so
        /// indices may not line up with the full column indices.
        /// </summary>
        int[] getAlignments(bool onlyVisibleCells);

        double getHeight();

        System.String getItemNumber();
    
        /// <summary>
        /// Record identifier that stays stable while the row position and item number change.
        /// </summary>
        BOMRecordID getBOMRecordID();

        System.String getValue(int columnIndex);

        /// <summary>
        /// Value before any user edit, as opposed to getValue, which returns the current value.
        /// </summary>
        System.String getValueOriginal(int columnIndex);

        /// <summary>
        /// When onlyVisibleCells is true, hidden columns are skipped, so positions may not match
        /// column indices.
        /// </summary>
        com.fenvovio.jgl.Sequence getValues(bool onlyVisibleCells);

        /// <summary>
        /// User records are editable rows that are appended by hand rather than produced from the
        /// design.
        /// </summary>
        bool isDeletable();
    
        bool isVisible();

        bool isUserRecord();
    }

        /// <summary>
        /// Interface to be implemented by a BOM Table Component. A BOM Table Component is an
        ///   engineering component that can be associated with a Design session *only* (not
        ///   with a Part).  
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
        [com.ms.vjsharp.cor.JavaInterface]
        public interface IBOMTable : com.renvonix.net.IRemote
        {
            /// <summary>
            /// 
            ///	   * Returns the globally unique BOMRecordID for the specified item number in a given
            ///	   * BOM session workspace.
            ///	   * 
            ///	   * @param itemNumber one of the item number in the workspace.
            ///	   * @return the BOMRecordID that uniquely identifies the bom record.
            ///	 
            /// </summary>
            BOMRecordID getBOMRecordIDForItemNumber(System.String itemNumber);

            /// <summary>
            /// 
            ///	   * This method returns the BOMRecordID for a given part reference and part
            ///	   * configuration ID.
            ///	   * 
            ///	   * @param partRef a Design version reference for part.
            ///	   * @param configID an ID that represents the configuration of subassembly.
            ///	   * 		Please note that this needs to be null if the sub-assembly conifiguration
            ///	   * 		needs to be resolved at the current perspective.
            ///	   * 
            ///	   * @return the BOMRecordID
            ///	 
            /// </summary>
            BOMRecordID getBOMRecordIDForPartAndConfigID(com.renvonix.repository.RepositoryReference partRef, java.lang.Integer configID);

            /// <summary>
            ///     Returns the column header associated with the specified column index.
            /// </summary>
            IBOMColumnHeader getColumnHeader(int columnIndex);

            /// <summary>
            ///     Returns the number of column headers in this template.
            /// </summary>
            int getColumnHeaderCount();

            /// <summary>
            ///     Returns all the contained column header objects, and, if onlyVisibleOnes is true,
            ///      then only visible ones.
            /// </summary>
            com.fenvovio.jgl.Sequence getColumnHeaders(bool onlyVisibleOnes);


            /// <summary>
            /// Defaults in default user units; templates start at DEFAULT_COLUMN_WIDTH_MM and
            /// DEFAULT_ROW_HEIGHT_MM.
            /// </summary>
            double getDefaultColumnWidth();
            double getDefaultRowHeight();

            /// <summary>
            /// The design version and workspace this table reports on.
            /// </summary>
            com.renvonix.repository.RepositoryVersionReference getDesignVersion();
            com.renvonix.design.IDesignWorkspace getDesignWorkspace();

            double getHeaderRowHeight();

            /// <summary>
            /// Per-column alignment; the whole table shares one header font and color.
            /// </summary>
            int getHeaderAlignment(int columnIndex);

            com.renvonix.utils.FontDescription getHeaderFont();

            int getHeaderFontColor();

            int getDataAlignment(int columnIndex);

            com.renvonix.utils.FontDescription getDataFont();

            int getDataFontColor();

            /// <summary>
            /// A BOM_WITH_* style value; mask with BOM_TABLE_STYLE_MASK (255) to separate the style
            /// from any other bits.
            /// </summary>
            int getTableStyle();

            /// <summary>
            ///     Returns the index of the column header that contains the item numbers.
            /// </summary>
            int getItemNumberColumnIndex();

            /// <summary>
            /// 
            ///	   * Returns the column index for the specified column.
            ///	   * 
            ///	   * @param column designating the column in the BOM table that needs to be looked up.
            ///	   * @return column index for the specified column.
            ///	 
            /// </summary>
            int getColumnIndex(System.String column);

            /// <summary>
            /// 
            ///	   * Returns the BOM item number associated with a particular BOM record ID.
            ///	   * 
            ///	   * @param bomRecordID a BOM record ID that needs to be resolved.
            ///	   * @return the item number associated with the record ID.
            ///	 
            /// </summary>
            System.String getItemNumberForBOMRecordID(BOMRecordID bomRecordID);

            /// <summary>
            /// 
            ///	   * This method finds the item number associated with a given Part's 
            ///	   * version reference at a session's current perspective view configuration.
            ///	   * 
            ///	   * @param partRef represents the part
            ///	   * @param viewConfigID represents the view configuration of part. If the same part
            ///	   * 		is reference multiple times in an assembly this is used to resolve to
            ///	   * 		appropriate occurence of the part.
            ///	   * @return the BOM item number.
            ///	 
            /// </summary>
            System.String getItemNumberForPart(com.renvonix.repository.RepositoryReference partRef, com.renvonix.design.IDesignMember member, java.lang.Integer viewConfigID);

            /// <summary>
            ///     Returns the height of the last row.
            /// </summary>
            double getLastRowHeight();

            /// <summary>
            ///     Returns the workspace to which this BOM Table belongs.
            /// </summary>
            IBOMTableWorkspace getOwner();

            /// <summary>
            ///     Returns an enumeration of the contained part references.
            /// </summary>
            java.util.Enumeration getPartReferences();

            /// <summary>
            /// 
            ///	   * Returns an enumeration of instances of BomRecordID for 
            ///	   * all the parts for which valid ID and is name that is mapped
            ///	   * to this table.
            ///	   * @return an enumeration containing the bom record IDs for all parts.
            ///	 
            /// </summary>
            java.util.Enumeration getPartBOMRecordIDs();

            /// <summary>
            ///     Returns the BOM record at the specified row index.
            /// </summary>
            IBOMRecord getRecord(int rowIndex);

            /// <summary>
            /// 
            ///	   * Returns the BOM record associated with the given record ID if one exists. Returns
            ///	   * null if no record matches the ID.
            ///	   * 
            ///	   * @param identifier a BOM record id that needs to be resolved.
            ///	   * @return the BOM record associated with the specified identifier.
            ///	 
            /// </summary>
            IBOMRecord getRecord(BOMRecordID identifier);

            /// <summary>
            ///     Returns the view configuration ID associated with this table. Tables
            ///      that are not content of a part should return 0.
            /// </summary>
            int getConfigurationID();

            /// <summary>
            /// 
            ///	   * This method returns the RepositoryVersionReference for a given item
            ///	   * in a BOM table.
            ///	   * 
            ///	   * @param item the item for which we need the RVR.
            ///	   * @return the RepositoryVersionReference for the given item, or null
            ///	   * if there is no record for that item.
            ///	 
            /// </summary>
            com.renvonix.repository.RepositoryVersionReference getRelatedRVR(com.renvonix.repository.RepositoryReference item);

            /// <summary>
            ///     Returns the number of BOM records in the table.
            /// </summary>
            int getRecordCount();

            /// <summary>
            ///     Returns all the contained BOMRecord objects, and, if onlyVisibleOnes is true,
            ///      then only visible ones.
            /// </summary>
            com.fenvovio.jgl.Sequence getRecords(bool onlyVisibleOnes);

            /// <summary>
            ///     Returns the workspace value contained in the specified row and column index.
            /// </summary>
            System.String getValue(int rowIndex, int columnIndex);

            /// <summary>
            ///     Returns the original workspace value contained in the specified row and column
            ///      index.
            /// </summary>
            System.String getValueOriginal(int rowIndex, int columnIndex);

            /// <summary>
            ///     Returns true if this table is inverted.
            /// </summary>
            bool isInverted();

            /// <summary>
            /// 
            ///	   * Returns true if the provided item number is unique. Implementations must insure
            ///	   * that item numbers cannot be duplicated.
            ///	   * 
            ///	   * @param number an Item number in the table.
            ///	   * @return true if unique, false if not.
            ///	 
            /// </summary>
            bool isItemNumberUnique(int number);

            /// <summary>
            ///     Returns true if the jth record may be deleted.
            /// </summary>
            bool isRecordDeletable(int rowIndex);

            /// <summary>
            ///     Returns true if this BOM table is a template table.
            /// </summary>
            bool isTemplate();

            /// <summary>
            ///     Returns the number of columns in the table.
            /// </summary>
            int numberOfColumns();

            /// <summary>
            ///     Returns the number of rows, including the header row.
            /// </summary>
            int numberOfRows();

            /// <summary>
            /// 
            ///	   * Updates the given BOM records based on the new item numbers. This is used when
            ///	   * copying a BOM Table session to fix orphaned bom records.
            ///	   * @param oldNewMap BOMRecordID -> new int column values as Objects.
            ///	 
            /// </summary>
            void updateBOMRecords(com.fenvovio.jgl.HashMap oldNewMap);
        }

        /// <summary>
        ///     Encapuslates the type definition and resolution for the BOM Table.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IEngineeringProperties;")]
        [com.ms.vjsharp.cor.JavaInterface]
        public interface IBOMTableConstants : com.renvonix.engineering.IEngineeringProperties
        {
            //
            // BOM TABLE STYLES
        
            /// <summary>
            ///     Table has no internal lines.
            /// </summary>
            public const int BOM_WITH_NO_LINES = 0;
            /// <summary>
            ///     Table with horizontal interior lines.
            /// </summary>
            public const int BOM_WITH_ROW_LINES = 1;
            /// <summary>
            ///     Table with vertical interior lines.
            /// </summary>
            public const int BOM_WITH_COLUMN_LINES = 2;
            /// <summary>
            ///     Table with horizontal and vertical interior lines.
            /// </summary>
            public const int BOM_WITH_ROW_COLUMN_LINES = 3;
        
            /// <summary>
            ///     Masks out the table style options.
            /// </summary>
            public const int BOM_TABLE_STYLE_MASK = 255;
        
            //
            // TABLE COLUMN TYPE ID
        
            /// <summary>
            ///     The globally unique ID of the column type corresponding to item numbers.
            /// </summary>
            public const System.String ID_ITEM_NUMBER = "ID_E6E51E08_2427_446C_968B_26372EA765C4";
        
            //
            // TABLE LAYOUT CONSTANTS
        
            /// <summary>
            ///     Dimension of the default height of a data table row. The value is
            /// expressed in millimeters.
            /// </summary>
            public const double DEFAULT_ROW_HEIGHT_MM = 6.25;
            /// <summary>
            ///     Dimension of the default width of a data table column. The value is
            /// expressed in millimeters.
            /// </summary>
            public const double DEFAULT_COLUMN_WIDTH_MM = 25.0;
        
            //
            //	DEFAULT FONT COLOR
        
            /// <summary>
            /// 
            ///	   * The table header font color represented as an integer.  The default
            ///	   * color is black.  The format is 0xaarrggbb.
            ///	 
            /// </summary>
            public const int DEFAULT_HEADER_FONT_COLOR = (0xff << 24) + (0x0 << 16) + (0x0 << 8) + 0x0;
        
            /// <summary>
            ///     The data font color represented as an integer.  The default
            /// color is black.  The format is 0xaarrggbb
            /// </summary>
            public const int DEFAULT_DATA_FONT_COLOR = (0xff << 24) + (0x0 << 16) + (0x0 << 8) + 0x0;
        
        
            //
            // GENERAL
        
            /// <summary>
            ///     Globally unique key for the BOM Table Properties as stored in a
            /// database.
            /// </summary>
            public const System.String BOM_PROPERIES_KEY = "Bill of Materials Workspace";
        
            //
            // BOM DATA CONSTANTS
        
            /// <summary>
            ///     The value 0 represented as a String.
            /// </summary>
            public const System.String BOM_ZERO_QUANTITY = "0";

            //
            // COMMON CONSTANTS
            /// <summary>
            ///     Is used for several unspecified constants.
            /// </summary>
            public const int UNSPECIFIED = - 1;

        }

    /// <summary>
    /// This interface contains defintions of events received by a BOM table  
    /// from a Design session because of version changes, item removed, etc.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBOMTableEvent
    {
        /// <summary>
        /// 
        ///	   * Returns a summary of observations, or null if no observations have been noted.
        ///	   * Resets observation state.
        ///	   * @return a observation summary or null
        ///	 
        /// </summary>
        com.renvonix.utils.ObservationSummary getObservations();
    }
}
