/*
 * Maps command-name strings to small function objects that, given the editor, build the command to
 * run for that name. The constructor registers one instance per key through the inherited
 * addCommand, after the ViewBOMCommandMap constructor has already run. Each nested class has a
 * single execute method that casts its argument to BOMEditor and hands it, sometimes with a fixed
 * int or bool, to a factory method or a constructor. The classes hold no fields, so what execute
 * produces depends only on the editor passed in and the constant written into that class. An
 * argument that is not a BOMEditor makes the cast throw InvalidCastException before any factory is
 * reached.
 */
using System.Windows.Forms;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.fenvovio.jgl;
using com.ms.com;
namespace com.renvonix.BOM.app
{
	/// <summary>
	/// Extends the view map with editing, formatting, sorting and layout commands; apart from the
	/// constructor, its only members are the nested function classes.
	/// </summary>
	public class EditBOMCommandMap : ViewBOMCommandMap
	{
		/// <summary>
		/// Registers 43 keys, each with its own new function instance; several keys lead to the
		/// same factory call, as noted at those lines.
		/// </summary>
		public EditBOMCommandMap()
		{
			// Save is the one entry whose function calls a command constructor directly instead of
			// a factory method.
			this.addCommand("SAVE_DESIGN", new com.renvonix.BOM.app.EditBOMCommandMap.SaveDesignFunction());
			// Undo and redo come from RoutedCommandFactory in the ui namespace, while every key
			// after REDO goes through BOMCommandFactory.
			this.addCommand("UNDO", new com.renvonix.BOM.app.EditBOMCommandMap.UndoFunction());
			this.addCommand("REDO", new com.renvonix.BOM.app.EditBOMCommandMap.RedoFunction());
			this.addCommand("REFRESH", new com.renvonix.BOM.app.EditBOMCommandMap.RefreshFunction());
			this.addCommand("DELETE", new com.renvonix.BOM.app.EditBOMCommandMap.DeleteFunction());
			this.addCommand("INSERT_COLUMN", new com.renvonix.BOM.app.EditBOMCommandMap.InsertColumnFunction());
			// COLUMN_INSERT maps to a separate class whose execute makes the same newInsertColumn
			// call as INSERT_COLUMN, so both names yield the same kind of command.
			this.addCommand("COLUMN_INSERT", new com.renvonix.BOM.app.EditBOMCommandMap.ColumnInsertFunction());
			this.addCommand("APPEND_ROW", new com.renvonix.BOM.app.EditBOMCommandMap.AppendRowFunction());
			this.addCommand("COLUMN_HIDE", new com.renvonix.BOM.app.EditBOMCommandMap.HideColumnsFunction());
			// Like COLUMN_INSERT, ROW_APPEND is a second name for the newAppendRow call that
			// APPEND_ROW also reaches.
			this.addCommand("ROW_APPEND", new com.renvonix.BOM.app.EditBOMCommandMap.RowAppendFunction());
			this.addCommand("ROW_HIDE", new com.renvonix.BOM.app.EditBOMCommandMap.HideRowsFunction());
			this.addCommand("ROW_UNHIDE", new com.renvonix.BOM.app.EditBOMCommandMap.UnhideRowsFunction());
			this.addCommand("COLUMN_UNHIDE", new com.renvonix.BOM.app.EditBOMCommandMap.UnhideColumnsFunction());
			this.addCommand("COLUMN_DELETE", new com.renvonix.BOM.app.EditBOMCommandMap.DeleteColumnsFunction());
			this.addCommand("ROW_DELETE", new com.renvonix.BOM.app.EditBOMCommandMap.DeleteRowsFunction());
			this.addCommand("CLEAR_SELECTION", new com.renvonix.BOM.app.EditBOMCommandMap.ClearSelectionFunction());
			// AUTOFIT_COLUMN and AUTOFIT both reach newAutoFit with the argument 2, so the two
			// keys give the factory identical inputs.
			this.addCommand("AUTOFIT_COLUMN", new com.renvonix.BOM.app.EditBOMCommandMap.AutoFitColumnFunction());
			this.addCommand("AUTOFIT", new com.renvonix.BOM.app.EditBOMCommandMap.AutoFitFunction());
			// The three header alignment keys differ only in the int passed to newHeaderAlignment:
			// 1 for left, 2 for center, 4 for right; the data and general alignment keys below use
			// the same three values in the same order.
			this.addCommand("HEADER_ALIGN_LEFT", new com.renvonix.BOM.app.EditBOMCommandMap.HeaderAlignLeftFunction());
			this.addCommand("HEADER_ALIGN_CENTER", new com.renvonix.BOM.app.EditBOMCommandMap.HeaderAlignCenterFunction());
			this.addCommand("HEADER_ALIGN_RIGHT", new com.renvonix.BOM.app.EditBOMCommandMap.HeaderAlignRightFunction());
			this.addCommand("HEADER_FONT", new com.renvonix.BOM.app.EditBOMCommandMap.HeaderFontFunction());
			this.addCommand("DATA_ALIGN_LEFT", new com.renvonix.BOM.app.EditBOMCommandMap.DataAlignLeftFunction());
			this.addCommand("DATA_ALIGN_CENTER", new com.renvonix.BOM.app.EditBOMCommandMap.DataAlignCenterFunction());
			this.addCommand("DATA_ALIGN_RIGHT", new com.renvonix.BOM.app.EditBOMCommandMap.DataAlignRightFunction());
			this.addCommand("DATA_FONT", new com.renvonix.BOM.app.EditBOMCommandMap.DataFontFunction());
			this.addCommand("ALIGN_LEFT", new com.renvonix.BOM.app.EditBOMCommandMap.AlignLeftFunction());
			this.addCommand("ALIGN_CENTER", new com.renvonix.BOM.app.EditBOMCommandMap.AlignCenterFunction());
			this.addCommand("ALIGN_RIGHT", new com.renvonix.BOM.app.EditBOMCommandMap.AlignRightFunction());
			this.addCommand("FONT", new com.renvonix.BOM.app.EditBOMCommandMap.FontFunction());
			// The four line-style keys pass 0, 1, 2 and 3 to newTableStyle, in the order NO_LINES,
			// ROW_LINES, COLUMN_LINES, ROW_COLUMN_LINES.
			this.addCommand("NO_LINES", new com.renvonix.BOM.app.EditBOMCommandMap.NoLinesFunction());
			this.addCommand("ROW_LINES", new com.renvonix.BOM.app.EditBOMCommandMap.RowLinesFunction());
			this.addCommand("COLUMN_LINES", new com.renvonix.BOM.app.EditBOMCommandMap.ColumnLinesFunction());
			this.addCommand("ROW_COLUMN_LINES", new com.renvonix.BOM.app.EditBOMCommandMap.RowColumnLinesFunction());
			this.addCommand("BOTTOM_UP_DISPLAY", new com.renvonix.BOM.app.EditBOMCommandMap.BottomUpDisplayFunction());
			// RESEQUENCE goes to newResequenceItems; the factory name differs from the key, so
			// search by the factory name when tracing it.
			this.addCommand("RESEQUENCE", new com.renvonix.BOM.app.EditBOMCommandMap.ResequenceFunction());
			this.addCommand("ROW_HEIGHT", new com.renvonix.BOM.app.EditBOMCommandMap.RowHeightFunction());
			// CMD_BOM_ROW_HEIGHT and ROW_HEIGHT both end in newSetRowHeight with only the editor
			// as input.
			this.addCommand("CMD_BOM_ROW_HEIGHT", new com.renvonix.BOM.app.EditBOMCommandMap.BomRowHeightFunction());
			this.addCommand("UPDATE", new com.renvonix.BOM.app.EditBOMCommandMap.UpdateFunction());
			// The two sort keys share newSortItems and differ only in the bool: true for
			// ascending, false for descending.
			this.addCommand("SORT_ASCENDING", new com.renvonix.BOM.app.EditBOMCommandMap.SortAscendingFunction());
			this.addCommand("SORT_DESCENDING", new com.renvonix.BOM.app.EditBOMCommandMap.SortDescendingFunction());
			this.addCommand("USE_SYSTEM_VALUE", new com.renvonix.BOM.app.EditBOMCommandMap.UseSystemValueFunction());
			this.addCommand("COMMANDCENTER_OPTIONS", new com.renvonix.BOM.app.EditBOMCommandMap.OptionsFunction());
		}
		/// <summary>
		/// Handles SAVE_DESIGN; like every class below it is public and nested, so code outside
		/// this map can also create and call it.
		/// </summary>
		public class SaveDesignFunction : UnaryFunction
		{
			/// <summary>
			/// The parameter is typed object, so nothing checks at compile time that callers pass
			/// an editor; the cast on the next line does that at run time.
			/// </summary>
			public virtual object execute(object @object)
			{
				// Passes false for both trailing arguments of SaveBOMCommand; because of new, each
				// call returns a distinct command object, whereas for the factory-backed entries
				// the returned object is whatever the factory hands back.
				return new com.renvonix.BOM.app.SaveBOMCommand((com.renvonix.BOM.app.BOMEditor)@object, false, false);
			}
		}
		public class UndoFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// A null argument passes the cast unchanged and reaches the factory as null; what
				// happens then is up to the factory.
				return com.renvonix.ui.RoutedCommandFactory.newUndo((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class RedoFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.ui.RoutedCommandFactory.newRedo((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class RefreshFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newRefresh((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class DeleteFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDelete((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class InsertColumnFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newInsertColumn((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		/// <summary>
		/// Its body matches InsertColumnFunction line for line; it exists so COLUMN_INSERT has its
		/// own registered instance.
		/// </summary>
		public class ColumnInsertFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newInsertColumn((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class AppendRowFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newAppendRow((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class HideColumnsFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newHideColumns((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		/// <summary>
		/// Makes the same single call as AppendRowFunction and serves the ROW_APPEND key.
		/// </summary>
		public class RowAppendFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newAppendRow((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class HideRowsFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newHideRows((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class UnhideRowsFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newUnhideRows((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class UnhideColumnsFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newUnhideColumns((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class DeleteColumnsFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDeleteColumns((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class DeleteRowsFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDeleteRows((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class ClearSelectionFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newClearSelection((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class AutoFitColumnFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The 2 here is the same value AutoFitFunction passes; changing it affects
				// AUTOFIT_COLUMN alone, since each key has its own class.
				return com.renvonix.BOM.app.BOMCommandFactory.newAutoFit((com.renvonix.BOM.app.BOMEditor)@object, 2);
			}
		}
		public class AutoFitFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newAutoFit((com.renvonix.BOM.app.BOMEditor)@object, 2);
			}
		}
		/// <summary>
		/// Header, data and general alignment each have left, center and right classes, nine in
		/// all, built from three factory methods and the values 1, 2 and 4.
		/// </summary>
		public class HeaderAlignLeftFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newHeaderAlignment((com.renvonix.BOM.app.BOMEditor)@object, 1);
			}
		}
		public class HeaderAlignCenterFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newHeaderAlignment((com.renvonix.BOM.app.BOMEditor)@object, 2);
			}
		}
		public class HeaderAlignRightFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newHeaderAlignment((com.renvonix.BOM.app.BOMEditor)@object, 4);
			}
		}
		/// <summary>
		/// Unlike the alignment classes, the font classes pass no extra value, so newHeaderFont
		/// receives only the editor.
		/// </summary>
		public class HeaderFontFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newHeaderFont((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class DataAlignLeftFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDataAlignment((com.renvonix.BOM.app.BOMEditor)@object, 1);
			}
		}
		public class DataAlignCenterFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDataAlignment((com.renvonix.BOM.app.BOMEditor)@object, 2);
			}
		}
		public class DataAlignRightFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDataAlignment((com.renvonix.BOM.app.BOMEditor)@object, 4);
			}
		}
		public class DataFontFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newDataFont((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class AlignLeftFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newAlignment((com.renvonix.BOM.app.BOMEditor)@object, 1);
			}
		}
		public class AlignCenterFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newAlignment((com.renvonix.BOM.app.BOMEditor)@object, 2);
			}
		}
		public class AlignRightFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newAlignment((com.renvonix.BOM.app.BOMEditor)@object, 4);
			}
		}
		public class FontFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newFont((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		/// <summary>
		/// For the table-style classes the int is the only input besides the editor; editing the
		/// value in one class changes the style for that key alone.
		/// </summary>
		public class NoLinesFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newTableStyle((com.renvonix.BOM.app.BOMEditor)@object, 0);
			}
		}
		public class RowLinesFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newTableStyle((com.renvonix.BOM.app.BOMEditor)@object, 1);
			}
		}
		public class ColumnLinesFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newTableStyle((com.renvonix.BOM.app.BOMEditor)@object, 2);
			}
		}
		public class RowColumnLinesFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newTableStyle((com.renvonix.BOM.app.BOMEditor)@object, 3);
			}
		}
		/// <summary>
		/// Registered as BOTTOM_UP_DISPLAY and built by newBottomUp from the editor alone.
		/// </summary>
		public class BottomUpDisplayFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newBottomUp((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class ResequenceFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newResequenceItems((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class RowHeightFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newSetRowHeight((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		/// <summary>
		/// Registered under CMD_BOM_ROW_HEIGHT; its body matches RowHeightFunction, so both keys
		/// build their command the same way.
		/// </summary>
		public class BomRowHeightFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newSetRowHeight((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class UpdateFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newUpdateTable((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class SortAscendingFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// true here selects the ascending order for SORT_ASCENDING.
				return com.renvonix.BOM.app.BOMCommandFactory.newSortItems((com.renvonix.BOM.app.BOMEditor)@object, true);
			}
		}
		public class SortDescendingFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// false here selects the descending order for SORT_DESCENDING.
				return com.renvonix.BOM.app.BOMCommandFactory.newSortItems((com.renvonix.BOM.app.BOMEditor)@object, false);
			}
		}
		/// <summary>
		/// Registered as USE_SYSTEM_VALUE; like the others, it adds no state or checks of its own
		/// around the factory call.
		/// </summary>
		public class UseSystemValueFunction : UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newUseSystemValue((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
		public class OptionsFunction : UnaryFunction
		{
			/// <summary>
			/// Handles the last registered key, COMMANDCENTER_OPTIONS, returning whatever
			/// newOptions builds for the editor.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.BOM.app.BOMCommandFactory.newOptions((com.renvonix.BOM.app.BOMEditor)@object);
			}
		}
	}
}
