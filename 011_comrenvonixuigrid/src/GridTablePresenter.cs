/*
 * Connects a Grid to a Table. As a table listener it mirrors table inserts and removals as grid
 * rows, and it passes grid edits, inserts, removals and sort requests to the table. Grid row r is
 * table record r minus the fixed rows, so with 2 fixed rows grid row 2 is record 0. Around a sort,
 * the table-listener callbacks store each grid Row object against its record and then put the rows
 * back in the table's new order.
 */
using System;
using vjcore = com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using java.lang;
namespace com.renvonix.ui.grid{
    [vjcore.JavaInterfaces("2;com/renvonix/ui/grid/IGridPresenter;com/renvonix/ui/grid/ITableListener;")]
    public class GridTablePresenter : IGridPresenter, ITableListener {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public Grid grid;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public Table table;

        public GridTablePresenter(Table table){
            this.table = table;
        }

        public virtual void bind(Grid grid){
            this.grid = grid;
            table.addTableListener(this);
            // For example, 10 records with 1 fixed row gives 11 grid rows.
            grid.setRowCount(table.size() + grid.getFixedRows());
        }

        public virtual void unbind(Grid grid){
            // Only the table listener is removed; the grid field keeps its value.
            table.removeTableListener(this);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual int getTextAlignment(FieldInfo fieldInfo){
            return fieldInfo.getFieldType() != java.lang.Class.FromType(typeof(string)) ? 36 : 33;
        }

        /// <summary>
        /// Binds the column to the table field of that name, numbered and aligned after it. A column
        /// without a field name shows no table data.
        /// </summary>
        public virtual void setField(string fieldName, Column col, int colPos){
            if (fieldName == null) {
                col.setField(null);
                return;
            }
            FieldInfo fieldInfo = table.getFieldInfo(fieldName);
            // The column keeps the FieldInfo, its field number and an alignment that differs for
            // string fields.
            col.setField(fieldInfo);
            col.setFieldNum(fieldInfo.getFieldNum());
            col.setTextAlignment(this.getTextAlignment(fieldInfo));
        }

        public virtual void getCell(com.renvonix.ui.grid.GetCellEvent e){
            if (!e.cell.isOnFixedRow() && e.cell.col.getField() != null) {
                // Fixed rows and columns without a field show no table text. The format string is
                // passed to the table unchanged.
                e.cell.setText(table.getString(e.cell.rowPos - this.grid.getFixedRows(), (FieldInfo)e.cell.col.getField(), e.cell.col.getFormatString()));
            }
        }

        public virtual void afterEdit(com.renvonix.ui.grid.AfterEditEvent e){
            if (this.grid.getCurCol().getField() == null) {
                return;
            }
            // The current grid row is converted to a record index before the text is stored.
            table.setString(this.grid.getRow() - this.grid.getFixedRows(), (FieldInfo)this.grid.getCurCol().getField(), e.text);
        }

        public virtual void insert(object r, int recPos){
            // This is a table callback: record recPos appears as grid row recPos + fixedRows.
            this.grid.insertRows(recPos + this.grid.getFixedRows(), 1);
        }

        public virtual void insertRow(InsertStripEvent e){
            if (e.record == null) {
                // A handler that left the record null gets the table's default record.
                e.record = table.getDefaultRecord();
            }
            // The index is kept at 0 or above, so an insert on a fixed row goes in as record 0.
            table.insert(e.record, java.lang.Math.max(e.position - this.grid.getFixedRows(), 0));
        }

        public virtual void remove(int firstRec, int lastRec){
            // The table's record range is shifted by the fixed rows to get grid rows.
            this.grid.removeRows(firstRec + this.grid.getFixedRows(), lastRec + this.grid.getFixedRows());
        }

        public virtual void removeRow(RemoveStripEvent e){
            // The grid rows are converted to the matching record range before the table removes
            // them.
            table.remove(e.first - this.grid.getFixedRows(), e.last - this.grid.getFixedRows());
        }

        public virtual void beforeSort(string field){
            // Each non-fixed grid Row object is stored against its record before the order
            // changes.
            for (int i = this.grid.getFixedRows(); i < this.grid.getRowCount(); i++) {
                table.setGridRow(i - this.grid.getFixedRows(), this.grid.getRow(i));
            }
        }

        public virtual void afterSort(string field){
            for (int i = this.grid.getFixedRows(); i < this.grid.getRowCount(); i++) {
                // The stored Row objects are placed back in the table's new record order.
                this.grid.setRow(i, (Row)table.getGridRow(i - this.grid.getFixedRows()));
            }
        }

        public virtual void beforeSort(com.renvonix.ui.grid.BeforeSortEvent e){
            // A column without a field name cannot sort; otherwise the field name goes to
            // table.hit.
            if (e.col.getFieldName() == null) {
                return;
            }
            table.hit(e.col.getFieldName());
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077),com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
