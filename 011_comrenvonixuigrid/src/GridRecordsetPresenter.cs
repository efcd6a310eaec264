/*
 * Connects a Grid to a data-source recordset. The constructor hands the data source to a
 * RecordsetProvider, and bind fetches the recordset, makes a clone for reading cell text, and
 * hooks events in both directions. Recordset moves, record changes and field edits update grid
 * rows and the current row, and entering a cell moves the recordset to the matching record. Grid
 * rows and 1-based record positions differ by the fixed rows, and toRowPos and toRecPos convert
 * between them. Edits, sorts and row removals go through the main recordset, while getCell
 * positions only the clone.
 */
using System;
using vjcore = com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.data.ui;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using java.lang;
namespace com.renvonix.ui.grid{
    [vjcore.JavaInterfaces("1;com/renvonix/ui/grid/IGridPresenter;")]
    public class GridRecordsetPresenter : IGridPresenter {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.ms.wfc.data.Recordset rs;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public Grid grid;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.ms.wfc.data.ui.RecordsetProvider rsProvider;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.ms.wfc.data.Recordset rsClone;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.ms.wfc.ui.Color invalidColumnColor;

        public GridRecordsetPresenter(com.ms.wfc.data.IDataSource ds){
            invalidColumnColor = new com.ms.wfc.ui.Color(221, 221, 221);
            rsProvider = new com.ms.wfc.data.ui.RecordsetProvider();
            rsProvider.setDataSource(ds);
            // When the provider acquires a recordset, acquireRecordset asks the stored grid to
            // bind again.
            rsProvider.setOnAcquireRecordset(new com.ms.wfc.core.EventHandler(this, "acquireRecordset"));
        }

        public virtual void bind(Grid grid){
            // In unbind the parameter shadows the field, so handlers come off the previous
            // recordset still held in rs and off the grid now being bound. A repeated bind
            // therefore does not stack handlers.
            this.unbind(grid);
            this.grid = grid;
            rs = rsProvider.getRecordset();

            if (rs != null && grid != null) {
                // The clone is given the same filter and sort as rs, so a position on the clone
                // reaches the same record as on rs.
                rsClone = (com.ms.wfc.data.Recordset)rs.clone(1);
                rsClone.setFilter(rs.getFilter());
                rsClone.setSort(rs.getSort());
                rs.addOnRecordChangeComplete(new RecordsetEventHandler(this, "recordChangeComplete"));
                rs.addOnMoveComplete(new RecordsetEventHandler(this, "moveComplete"));
                rs.addOnFieldChangeComplete(new RecordsetEventHandler(this, "fieldChangeComplete"));
                grid.addOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this, "enterCell"));
                // For example, 10 records with 1 fixed row gives 11 grid rows.
                grid.setRowCount(rs.getRecordCount() + grid.getFixedRows());

                // Only lock type 1 turns editing off; any other lock type leaves the grid's edit
                // setting unchanged.
                if (rs.getLockType() == 1) {
                    grid.setCanEdit(false);
                }
            }
        }

        public virtual void unbind(Grid grid){
            if (rs != null) {
                rs.removeOnRecordChangeComplete(new RecordsetEventHandler(this, "recordChangeComplete"));
                rs.removeOnMoveComplete(new RecordsetEventHandler(this, "moveComplete"));
                rs.removeOnFieldChangeComplete(new RecordsetEventHandler(this, "fieldChangeComplete"));
            }

            if (grid != null) {
                grid.removeOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this, "enterCell"));
            }
        }

        private void acquireRecordset(object source, com.ms.wfc.core.Event e){
            // This handler does nothing until bind has stored a grid.
            if (this.grid != null) {
                this.grid.bind();
            }
        }

        public virtual void setDataMember(string value){
            rsProvider.setDataMember(value);
        }

        public virtual string getDataMember(){
            return rsProvider.getDataMember();
        }

        public virtual com.ms.wfc.data.Recordset getRecordset(){
            return rsProvider.getRecordset();
        }

        private void recordChangeComplete(object source, RecordsetEvent e){
            // Reason 1 inserts one grid row at the current record. Reason 2 removes a single row
            // there, because the first and last row passed are the same.
            if (e.adReason == 1) {
                this.grid.insertRows(this.toRowPos(rs.getAbsolutePosition()), 1);
            }

            if (e.adReason == 2) {
                this.grid.removeRows(this.toRowPos(rs.getAbsolutePosition()), this.toRowPos(rs.getAbsolutePosition()));
            }
        }

        private void fieldChangeComplete(object source, RecordsetEvent e){
            this.grid.invalidateRow(this.grid.getRow());
        }

        private void enterCell(object source, com.renvonix.ui.grid.EnterCellEvent e){
            // With 1 fixed row, grid row 1 maps to record 1, and the main recordset moves there.
            rs.setAbsolutePosition(this.toRecPos(this.grid.getRow()));
        }

        private void moveComplete(object source, RecordsetEvent e){
            // Moves whose status is not 1 are ignored, and reason 7 rebinds the grid. The grid row
            // follows the recordset only when at most one row is selected, so a multi-row
            // selection is left in place.
            if (e.adStatus != 1) {
                return;
            }

            if (e.adReason == 7) {
                this.grid.bind();
            }

            if (this.grid.getSelRowNums().Length <= 1) {
                this.grid.setRow(this.toRowPos(rs.getAbsolutePosition()));
            }
        }

        public virtual void getCell(com.renvonix.ui.grid.GetCellEvent e){
            // Fixed rows get no data, and nothing is read unless the clone exists and its state is
            // 1.
            if (e.cell.isOnFixedRow() || rsClone == null || rsClone.getState() != 1) {
                return;
            }

            // The column's field was set by setField from the clone, so reading it reads the
            // clone's current record.
            com.ms.wfc.data.Field col = (com.ms.wfc.data.Field)e.cell.col.getField();
            if (col == null) {
                return;
            }

            // For example, with 1 fixed row, grid row 5 gives toRecPos 5 - 1 + 1 = 5. Only the
            // clone moves, so rs keeps its position.
            rsClone.setAbsolutePosition(this.toRecPos(e.cell.rowPos));
            // If the column has a format string, the value is formatted with Value.format;
            // otherwise the field's own string is used.
            e.cell.setText((e.cell.col.getFormatString() != null) ? com.ms.wfc.util.Value.format(col.getValue(), e.cell.col.getFormatString()) : col.getString());
        }

        /// <summary>
        /// Binds the column to the recordset field of that name on the clone, which getCell reads.
        /// </summary>
        public virtual void setField(string fieldName, Column col, int colPos){
            if (fieldName == null || rsClone == null) {
                col.setField(null);
                return;
            }
            col.setField(rsClone.getField(fieldName));
        }

        public virtual void afterEdit(com.renvonix.ui.grid.AfterEditEvent e){
            // The edit goes to the main recordset's field named by the current column. Field type
            // 11 takes the event's boolean, null or empty text stores null, and any other text is
            // stored as a string.
            com.ms.wfc.data.Field currentField = rs.getField(this.grid.getCurCol().getFieldName());
            if (currentField.getType() == 11) {
                currentField.setBoolean(e.getBoolean());
            }else if (e.text == null || e.text.Equals("")) {
                currentField.setNull();
            }else {
                currentField.setString(e.text);
            }
            // After update, a sorted recordset repaints the whole grid, while an unsorted one
            // repaints only the current row.
            rs.update();
            if (rs.getSort() == null) {
                this.grid.invalidateRow(this.grid.getRow());
            }else {
                this.grid.invalidate();
            }
        }

        public virtual void beforeSort(com.renvonix.ui.grid.BeforeSortEvent e){
            string dir = "";
            // The sort toggles per column. If the sort is "Name", clicking Name gives "Name DESC",
            // and clicking again finds " DESC" and goes back to "Name". Any other column starts
            // ascending.
            if (rs.getSort() != null && com.ms.vjsharp.lang.StringImpl.startsWith(rs.getSort(), e.col.getFieldName()) && com.ms.vjsharp.lang.StringImpl.indexOf(rs.getSort(), " DESC") == -1) {
                dir = " DESC";
            }

            rs.setSort(e.col.getFieldName() + dir);
        }

        public virtual void insertRow(InsertStripEvent e){
            // The recordset has already added the record, so this only moves the grid to the
            // recordset's current position.
            this.grid.setRow(this.toRowPos(rs.getAbsolutePosition()));
        }

        public virtual void removeRow(RemoveStripEvent e){
            // The loop runs once per row from e.first to e.last, each time positioning at e.first
            // before deleting. A single update after the loop saves the deletes.
            for (int i = e.first; i <= e.last; i++) {
                rs.setAbsolutePosition(this.toRecPos(e.first));
                rs.delete();
            }
            rs.update();
            if (rs.getRecordCount() > 0) {
                // The new position is capped at the record count, so removing from row 8 with 5
                // records left lands on position 5.
                rs.setAbsolutePosition(java.lang.Math.min(e.first, rs.getRecordCount()));
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual int toRowPos(int recordPos){
            return recordPos + this.grid.getFixedRows() - 1;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual int toRecPos(int rowPos){
            return rowPos - this.grid.getFixedRows() + 1;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"),
            com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

    }
}
