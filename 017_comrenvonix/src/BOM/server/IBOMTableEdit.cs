/*
 * Changes a BOM table's contents by adding and deleting records and columns, issuing and
 * resequencing item numbers, writing property values for a part and configuration, inverting the
 * table and marking parts deletable. It is the write side that IBOMTableGenerator.updateTable
 * receives alongside IBOMSource and IBOMTable.
 */
#pragma warning disable 1591

namespace com.renvonix.BOM.server {


using System;

public interface IBOMTableEdit
{

    IBOMRecord addRecord( int itemNumber, bool userRecord, com.renvonix.repository.RepositoryVersionReference partRef, java.lang.Integer configID, com.fenvovio.jgl.Sequence values, bool isHidden, double rowHeight );

    IBOMColumnHeader appendColumn( String name, int dataType, double width );

    com.fenvovio.jgl.Sequence deleteColumns( com.renvonix.admin.UserContext userContext, int[] columnIndices, com.renvonix.engineering.IEngineeringSession bomSession );

    com.fenvovio.jgl.Sequence deleteRecords( int[] rowIndices );

    IBOMColumnHeader insertColumn( int index, String name, int dataType, double width );

    int newItemNumber();

    com.renvonix.utils.Restorer resequenceItems();

    void setPropertyValues( com.renvonix.repository.RepositoryReference partRef, java.lang.Integer configID, java.util.Enumeration properties, java.util.Enumeration values );

    /// <summary>
    /// Unlike setPropertyValues, which takes one reference, this takes the old reference and a new
    /// version reference.
    /// </summary>
    void setPropertyValuesAndUpdateRVR( com.renvonix.repository.RepositoryReference oldReference, com.renvonix.repository.RepositoryVersionReference newReference, java.lang.Integer configID, java.util.Enumeration properties, java.util.Enumeration values );

    void setInverted( bool isInverted );

    void setPartAsDeletable( com.renvonix.repository.RepositoryReference partRef, java.lang.Integer configID, bool isDeletable );
}

}
