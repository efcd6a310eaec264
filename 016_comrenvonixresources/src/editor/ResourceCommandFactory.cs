/*
 * Static factory methods each wrap one StringEditor operation in a MenuCommand, returning an
 * instance of the matching nested class. Each command keeps the editor it was built for and acts
 * on it only when execute runs. The actions are: opening the record-selection dialog, the toolbar
 * page or the find page, deleting the selected grid rows, or sorting the table. Grid row 0 is a
 * header and grid column n stands for table column n - 1, so row and column numbers are shifted by
 * one before they reach the StringTable. The sorting commands show a wait cursor and restore the
 * previous one even if sorting throws.
 */
using System;

using com.ms.wfc.ui;

using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;

namespace com.renvonix.resources.editor
{
    public class ResourceCommandFactory
    {
        public static MenuCommand newAddRemoveRecords(StringEditor editor)
        {
            return new AddRemoveRecordsCommand(editor);
        }

        public static MenuCommand newCustomToolbars(StringEditor editor)
        {
            return new CustomToolbarsCommand(editor);
        }

        public static MenuCommand newDeleteRecords(StringEditor editor)
        {
            return new DeleteRecordsCommand(editor);
        }

        public static MenuCommand newFind(StringEditor editor)
        {
            return new FindCommand(editor);
        }

        public static MenuCommand newSortItems(StringEditor editor, bool ascending)
        {
            return new SortItemsCommand(editor, ascending);
        }

        public static MenuCommand newSortMRU(StringEditor editor)
        {
            return new SortMruCommand(editor);
        }

        public static MenuCommand newSortTranslated(StringEditor editor)
        {
            return new SortTranslatedCommand(editor);
        }

        public class AddRemoveRecordsCommand : MenuCommand
        {
            private readonly StringEditor editor;

            public AddRemoveRecordsCommand(StringEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                SelectResourceStringsPage page = new SelectResourceStringsPage(editor);
                // The selection page is placed in a StandardDialog owned by the editor.
                StandardDialog dialog = new StandardDialog(editor, page, 67);
                dialog.showDialog(editor, null);
            }
        }

        public class CustomToolbarsCommand : MenuCommand
        {
            private readonly StringEditor editor;

            public CustomToolbarsCommand(StringEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                String prefix = editor.getToolbarProfilePrefix();
                // The toolbar profile prefix loses its last character before it reaches the
                // mediator, so it must not be empty: Substring(0, -1) would throw.
                new SelectToolbarsPage(editor, new CustomToolbarsMediator(prefix.Substring(0, prefix.Length - 1))).showPage();
            }
        }

        public class DeleteRecordsCommand : MenuCommand
        {
            private readonly StringEditor editor;

            public DeleteRecordsCommand(StringEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                StringGrid grid = editor.getGrid();
                StringTable table = editor.getTable();
                int[] selectedRows = grid.getSelRowNums();
                Ints records = new Ints();
                // Row 0 of the grid is the header, so grid row n is table record n - 1.
                int headerRows = 1;
                // Selected rows are read from last to first. With rows {0, 2, 5} selected, the
                // header is skipped and records 4 and 1 are passed, in that order.
                for (int index = selectedRows.Length - 1; index > -1; --index)
                {
                    int row = selectedRows[index];
                    if (row >= headerRows)
                    {
                        records.add(row - headerRows);
                    }
                }
                table.deleteRecords(records.getIntArray());
            }

            /// <summary>
            /// Enabled when several rows are selected, even if the header is among them. A single
            /// selection counts only if it is not the header row, and no selection disables the
            /// command.
            /// </summary>
            public override bool isAvailable()
            {
                StringGrid grid = editor.getGrid();
                int count = grid.getSelRowNums().Length;
                if (count > 1)
                {
                    return true;
                }
                if (count == 0)
                {
                    return false;
                }
                return grid.getSelRowNums()[0] >= 1;
            }
        }

        public class FindCommand : MenuCommand
        {
            private readonly StringEditor editor;

            public FindCommand(StringEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                FindPage.display(editor);
            }
        }

        public class SortItemsCommand : MenuCommand
        {
            private readonly bool ascending;
            private readonly StringEditor editor;

            public SortItemsCommand(StringEditor editor, bool ascending)
            {
                this.editor = editor;
                this.ascending = ascending;
            }

            public override void execute()
            {
                Cursor oldCursor = editor.getCursor();
                try
                {
                    editor.setCursor(Cursor.WAIT);
                    int[] selectedColumns = editor.getGrid().getSelColNums();
                    // Grid column n sorts table column n - 1; isAvailable requires exactly one
                    // column, numbered 1 or more.
                    editor.getTable().sort(selectedColumns[0] - 1, ascending);
                }
                finally
                {
                    editor.setCursor(oldCursor);
                }
            }

            public override bool isAvailable()
            {
                int[] selectedColumns = editor.getGrid().getSelColNums();
                // Requires exactly one selected column past the first. It also requires that the
                // grid reports whole columns as selected.
                if (selectedColumns.Length == 1 && selectedColumns[0] >= 1)
                {
                    return editor.getGrid().areColumnsSelected();
                }
                return false;
            }

            public override Alerter getAlerter()
            {
                return editor.getSelectionAlerter();
            }
        }

        public class SortMruCommand : MenuCommand
        {
            private readonly StringEditor editor;

            public SortMruCommand(StringEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                // Same wait-cursor pattern as SortItemsCommand: the finally block restores the
                // saved cursor whether or not the sort throws.
                Cursor oldCursor = editor.getCursor();
                try
                {
                    editor.setCursor(Cursor.WAIT);
                    editor.getTable().mruSort();
                }
                finally
                {
                    editor.setCursor(oldCursor);
                }
            }
        }

        public class SortTranslatedCommand : MenuCommand
        {
            private readonly StringEditor editor;

            public SortTranslatedCommand(StringEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                // The saved cursor is restored in finally, so an exception from sortTranslated
                // cannot leave the wait cursor showing.
                Cursor oldCursor = editor.getCursor();
                try
                {
                    editor.setCursor(Cursor.WAIT);
                    editor.getTable().sortTranslated();
                }
                finally
                {
                    editor.setCursor(oldCursor);
                }
            }
        }
    }
}
