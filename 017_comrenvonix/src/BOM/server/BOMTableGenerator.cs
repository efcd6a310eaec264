/*
 * Brings a bill-of-materials table into line with its source. The column headers are read first to
 * build the list of property IDs to fetch. Each constituent part of the source then either has its
 * existing row updated, is matched to a row through a related version reference and updated with
 * its latest version, or is added as a new row. Finally every part row already in the table is
 * checked against the source and flagged as deletable or not. The per-part value enumeration is
 * consumed in the same order as the fetched property IDs, so the skip rule and the new-row
 * branches must stay in step.
 */
using System;
namespace com.renvonix.BOM.server {
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/BOM/server/IBOMTableGenerator;com/renvonix/BOM/IBOMTableConstants;")]
    public class BOMTableGenerator
        : IBOMTableGenerator, IBOMTableConstants {
        /// <summary>
        /// Reads and writes only through the three interfaces: tableQuery supplies headers, rows
        /// and lookups, and tableEdit receives every change. Returns true whenever it completes, so
        /// callers learn of failure only through exceptions.
        /// </summary>
        public virtual bool updateTable(IBOMSource source, IBOMTable tableQuery, IBOMTableEdit tableEdit) {
            // Holds the property ID/type pairs actually requested from the source, a subset of
            // allColumnPropInfo.
            com.fenvovio.jgl.Array columnPropIDs = new com.fenvovio.jgl.Array();
            // Holds one entry per header, in header order, as does allColumnDataTypes, so the
            // new-row loop can walk both lists in step.
            com.fenvovio.jgl.Array allColumnPropInfo = new com.fenvovio.jgl.Array
                ();
            com.fenvovio.jgl.Array allColumnDataTypes = new com.fenvovio.jgl.Array
                ();
            {
                // getColumnHeaders(false) is the single source of column order for all three
                // lists.
                java.util.Enumeration columnHeaders = tableQuery.getColumnHeaders
                    (false).elements();
                while (columnHeaders.hasMoreElements()) {
                    IBOMColumnHeader header = (IBOMColumnHeader)columnHeaders.nextElement(
                        );
                    {
                        string colPropID = header.getPropertyID();
                        java.lang.Integer colPropType = new java.lang.Integer(header.getPropertyType());
                        com.fenvovio.jgl.Pair prop = new com.fenvovio.jgl.Pair(colPropID
                            , colPropType);
                        allColumnPropInfo.add(prop);
                        allColumnDataTypes.add(new java.lang.Integer(header.getDataType()));
                        // Columns of property type 16 whose data type is not 3, and the
                        // ID_E6E51E08_2427_446C_968B_26372EA765C4 column, are not fetched from the
                        // source. The new-row loop fills them itself, so this test and the
                        // branches there must agree or values would shift into the wrong columns.
                        if ((colPropType.intValue() == 16 
                            && header.getDataType() != 3) || 
                            String.Compare(colPropID, "ID_E6E51E08_2427_446C_968B_26372EA765C4") == 0)
                            continue;
                        columnPropIDs.add(prop);
                    }
                }
            }
            // This flag is passed to getPropertyValues and designExists, and is true when either
            // configuration-name column is present.
            bool hasConfigNameCol = false;
            if (tableQuery.getColumnIndex("ID_CONFIGURATION_NAME") != 
                -1 || tableQuery.getColumnIndex("ID_PART_CONFIGURATION_NAME"
                ) != -1)
                hasConfigNameCol = true;
            com.fenvovio.jgl.HashMap allParts = source.getConstituentParts();
            // Keys and elements are walked in parallel, so the map must return them in matching
            // order for each part to pair with its own design/config Pair.
            java.util.Enumeration partKeys = allParts.keys();
            java.util.Enumeration partValues = allParts.elements();
            while (partKeys.hasMoreElements()) {
                com.renvonix.repository.RepositoryReference partID = (com.renvonix.repository.RepositoryReference
                    )partKeys.nextElement();
                com.fenvovio.jgl.Pair part = (com.fenvovio.jgl.Pair)partValues.nextElement
                    ();
                com.renvonix.design.server.Design partDesign = (com.renvonix.design.server.Design
                    )part.first;
                java.lang.Integer partConfigID = (java.lang.Integer)part.second;
                // The source returns one value per entry of columnPropIDs, in that order, and each
                // branch below consumes the enumeration once.
                java.util.Enumeration values = source.getPropertyValues(partID, partConfigID, hasConfigNameCol
                    , columnPropIDs.elements());
                com.renvonix.repository.RepositoryVersionReference partRVR = null;
                // A row already exists for this part and configuration, so its values are
                // overwritten in place.
                if (tableQuery.getBOMRecordIDForPartAndConfigID(partID, partConfigID)
                     != null)
                    tableEdit.setPropertyValues(partID, partConfigID, columnPropIDs.elements(), 
                        values);
                else {
                    {
                        com.renvonix.repository.RepositoryVersionReference testRVR = tableQuery.getRelatedRVR
                            (partID);
                        partRVR = testRVR;
                        // There is no direct row, but the table has a related version reference
                        // whose item has a row for this configuration. That row is updated and
                        // pointed at the source's latest version of the part.
                        if (partRVR != null && tableQuery.getBOMRecordIDForPartAndConfigID(partRVR.getRepositoryItemReference
                            (), partConfigID) != null) {
                            tableEdit.setPropertyValuesAndUpdateRVR(partRVR.getRepositoryItemReference
                                (), source.getLatestVersion(partID), partConfigID, columnPropIDs.elements
                                (), values);
                        }
                        else {
                            {
                                // Otherwise a new row is built cell by cell across all columns,
                                // not just the fetched ones.
                                com.fenvovio.jgl.Array newRecords = new com.fenvovio.jgl.Array()
                                    ;
                                java.util.Enumeration colDataTypeEnum = allColumnDataTypes.elements();
                                {
                                    int newItemNo = tableEdit.newItemNumber();
                                    java.util.Enumeration they = allColumnPropInfo.elements();
                                    while (they.hasMoreElements()) {
                                        com.fenvovio.jgl.Pair prop = (com.fenvovio.jgl.Pair)they.nextElement()
                                            ;
                                        string colPropID = (string)prop.first;
                                        java.lang.Integer colPropType = (java.lang.Integer)prop.second;
                                        // Advanced once per header so that colDataType stays
                                        // aligned with the current prop from allColumnPropInfo.
                                        int colDataType = ((java.lang.Integer)colDataTypeEnum.nextElement()).intValue();
                                        // This column gets the freshly allocated item number as
                                        // text, so newItemNo 7 gives "7", and it consumes no
                                        // source value.
                                        if (String.Compare(colPropID, "ID_E6E51E08_2427_446C_968B_26372EA765C4") == 0)
                                            newRecords.add(new java.lang.Integer(newItemNo).ToString());
                                        else {
                                            if (colPropType.intValue()
                                                 == 16) {
                                                // Mirrors the skip rule above: a type-16 column of
                                                // data type 3 was fetched, so it takes the next
                                                // value, while other type-16 columns get an empty
                                                // string.
                                                if (colDataType == 3) {
                                                    newRecords.add(((string)values.nextElement()));
                                                }
                                                else {
                                                    newRecords.add(""
                                                        );
                                                }
                                            }
                                            else {
                                                newRecords.add(((string)values.nextElement()));
                                            }
                                        }
                                    }
                                    // The new row takes the last row's height from the table.
                                    tableEdit.addRecord(newItemNo, false, source.getLatestVersion(partID)
                                        , partConfigID, newRecords, false, tableQuery.getLastRowHeight()
                                        );
                                }
                            }
                        }
                    }
                }
            }
            // Second pass over rows already in the table; references and record IDs are read in
            // parallel, one record ID per reference.
            java.util.Enumeration partRefs = tableQuery.getPartReferences();
            java.util.Enumeration partBOMRecordIDs = tableQuery.getPartBOMRecordIDs();
            // A single property/value pair, property ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A of
            // type 12 set to "0", is written to each row whose design the source no longer has.
            com.fenvovio.jgl.Pair deletedProps = new com.fenvovio.jgl.Pair("ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A"
                , new java.lang.Integer(12));
            com.fenvovio.jgl.Array deletedID = new com.fenvovio.jgl.Array();
            deletedID.add(deletedProps);
            com.fenvovio.jgl.Array deletedValues = new com.fenvovio.jgl.Array();
            deletedValues.add("0");
            while (partRefs.hasMoreElements()) {
                com.renvonix.repository.RepositoryReference partRef = (com.renvonix.repository.RepositoryReference
                    )partRefs.nextElement();
                BOMRecordID partBOMRecord = (BOMRecordID)partBOMRecordIDs.nextElement();
                // Rows whose part and configuration the source lacks get that value and are marked
                // deletable. All others are explicitly marked not deletable, so a part that
                // reappears loses an earlier flag.
                if (source.designExists(partRef, partBOMRecord.getConfigID(), hasConfigNameCol
                    ) == false) {
                    tableEdit.setPropertyValues(partRef, partBOMRecord.getConfigID(), deletedID
                        .elements(), deletedValues.elements());
                    tableEdit.setPartAsDeletable(partRef, partBOMRecord.getConfigID(), true
                        );
                }
                else
                    tableEdit.setPartAsDeletable(partRef, partBOMRecord.getConfigID(), false
                        );
            }
            return true;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() {
            // ObjectImpl.clone runs first and its result is discarded; the returned object is the
            // shallow copy from base.MemberwiseClone.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            // The text comes entirely from ObjectImpl.jloToString.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
