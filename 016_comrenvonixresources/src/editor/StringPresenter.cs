/*
 * Supplies StringGrid's cell contents on request, mapping each cell position to one of three
 * things: a 1-based row number, a column name from the table, or a record's formatted value. Value
 * cells are tinted by the record's translation state. Every other IGridPresenter method is empty,
 * so sorting, binding and row insertion or removal get no handling here.
 */
namespace com.renvonix.resources.editor;

using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;

public class StringPresenter : ResourceControl, IGridPresenter
{
    private readonly StringGrid grid;
    private readonly com.ms.wfc.ui.Color translatedColor;
    private readonly com.ms.wfc.ui.Color semitranslatedColor;
    private readonly com.ms.wfc.ui.Color untranslatedColor;
    private readonly com.ms.wfc.ui.Color sourceChangedColor;

    /// <summary>
    /// The four state colours are fixed when the presenter is built; only translated rows use plain
    /// white.
    /// </summary>
    public StringPresenter(StringGrid grid) {
        this.translatedColor = com.ms.wfc.ui.Color.WHITE;
        this.semitranslatedColor = new com.ms.wfc.ui.Color(255, 191, 128);
        this.untranslatedColor = new com.ms.wfc.ui.Color(218, 224, 250);
        this.sourceChangedColor = new com.ms.wfc.ui.Color(255, 155, 155);
        this.grid = grid;
    }
    public virtual void afterEdit(AfterEditEvent @event) {
    }
    public virtual void beforeSort(BeforeSortEvent @event) {
    }
    public virtual void bind(Grid grid) {
    }
    /// <summary>
    /// Cells outside the record rows plus the header row, or beyond the three columns, are left
    /// untouched. In column 0, grid row 1 shows "1", and the top-left corner stays blank.
    /// </summary>
    public virtual void getCell(GetCellEvent @event) {
        var table = this.grid.getStringTable();
        var rows = (table.getRecordCount() + StringGrid.FixedRowOffset);
        var cols = StringGrid.ColumnCount;
        if ((@event.cell.rowPos >= rows) || (@event.cell.colPos >= cols)) {
            return;
        }
        if (@event.cell.colPos < StringGrid.FixedColumnOffset) {
            if (@event.cell.rowPos < StringGrid.FixedRowOffset) {
                return;
            }

            @event.cell.setText(com.renvonix.utils.NumberFormatter.formatAsInt((@event.cell.rowPos - StringGrid.FixedRowOffset) + 1));
            return;
        }
        var recordIndex = (@event.cell.rowPos - StringGrid.FixedRowOffset);
        var valueIndex = (@event.cell.colPos - StringGrid.FixedColumnOffset);
        // Header cells show the table's column names, so column 1 shows getColumnName(0).
        if (@event.cell.rowPos < StringGrid.FixedRowOffset) {
            if (@event.cell.colPos < StringGrid.FixedColumnOffset) {
                return;
            }
            @event.cell.setText(table.getColumnName(valueIndex));
            return;
        }
        var record = table.getRecord(recordIndex);
        if (record == null) {
            return;
        }
        @event.cell.setTextFormat(2048);
        @event.cell.setText(record.getFormattedValue(valueIndex));
        com.ms.wfc.ui.Color color;
        // The checks run in order of priority: a record flagged both source-changed and translated
        // gets sourceChangedColor, and semi-translated wins over translated.
        if (record.isSourceChanged) {
            color = this.sourceChangedColor;
        } else if (record.isSemiTranslated) {
            color = this.semitranslatedColor;
        } else if (record.isTranslated) {
            color = this.translatedColor;
        } else {
            color = this.untranslatedColor;
        }
        @event.cell.setBackColor(color);
    }
    public virtual void insertRow(InsertStripEvent @event) {
    }
    public virtual void removeRow(RemoveStripEvent @event) {
    }
    public virtual void setField(string fieldName, Column col, int colPos) {
    }
    public virtual void unbind(Grid grid) {
    }
}
