/*
 * Builds a lookup from command name strings to function objects for the markup drawing browser.
 * The constructor registers 29 entries through addCommand, inherited from ViewDrawingCommandMap,
 * and each entry is a nested class that implements UnaryFunction. When a caller runs a function's
 * execute with a DrawingBrowser, the function casts the argument, hands it to one static factory
 * method and returns that method's result unchanged. Four entries use RoutedCommandFactory, seven
 * use EngineeringCommandFactory and eighteen use DrawingCommandFactory. Each function object holds
 * a reference to the map that created it and keeps no other state.
 */
using com.fenvovio.jgl;
using System;
namespace com.renvonix.drawing.app
{
	/// <summary> A DrawingCommandMap that defines commands for the MarkupDrawingBrowser.
	/// </summary>
	public class MarkupDrawingCommandMap:ViewDrawingCommandMap
	{
		/// <summary>
		/// Runs after the ViewDrawingCommandMap constructor, so these entries are added once the
		/// base map exists. Each function receives this, the map still under construction, and only
		/// stores it. All 29 keys are distinct upper-case strings, and callers that look up a
		/// command must use these spellings.
		/// </summary>
		public MarkupDrawingCommandMap()
		{
			// CUT, PASTE, UNDO and REDO are the only entries whose functions call
			// RoutedCommandFactory; every other entry goes to an engineering or drawing factory.
			addCommand("CUT", new CutFunction(this));
			addCommand("PASTE", new PasteFunction(this));
			addCommand("UNDO", new UndoFunction(this));
			addCommand("REDO", new RedoFunction(this));
			// MODIFY_SELECTION through INSERT_GDT call EngineeringCommandFactory. Key and method
			// names differ here: MODIFY_SELECTION calls newEditSelection and INSERT_GDT calls
			// newInsertGDT, so searching for the key text will not find the factory method.
			addCommand("MODIFY_SELECTION", new ModifySelectionFunction(this));
			addCommand("INSERT_NOTE", new InsertNoteFunction(this));
			addCommand("INSERT_DATUM", new InsertDatumFunction(this));
			addCommand("INSERT_DATUM_TARGET", new InsertDatumTargetFunction(this));
			addCommand("INSERT_WELD", new InsertWeldFunction(this));
			addCommand("INSERT_FINISH", new InsertFinishFunction(this));
			addCommand("INSERT_GDT", new InsertGdtFunction(this));
			// From DELETE to the last entry, every function calls DrawingCommandFactory.
			// EDIT_3D_MODEL calls newEditDesign and ENGINEERING_PROPERTIES calls
			// newShowProperties, so these keys do not match the factory method names.
			addCommand("DELETE", new DeleteFunction(this));
			addCommand("EDIT_3D_MODEL", new Edit3DModelFunction(this));
			addCommand("ENGINEERING_PROPERTIES", new EngineeringPropertiesFunction(this));
			addCommand("SHOW_VIEW_DESIGN_IN_EXPLORER", new ShowViewDesignInExplorerFunction(this));
			addCommand("REPROJECT_OUTDATED_VIEWS", new ReprojectOutdatedViewsFunction(this));
			// Table entries also differ from their factory names: ACTIVATE_TABLE calls
			// newEditDrawingTable, DELETE_ROWS_COLUMNS calls newRemoveRowsColumns, DELETE_TABLE
			// calls newRemoveDrawingTable, MERGE and UNMERGE call the TableCells methods, and
			// CLEAR_CONTENTS calls newClearCellContents.
			addCommand("ACTIVATE_TABLE", new ActivateTableFunction(this));
			addCommand("INSERT_GENERAL_TABLE", new InsertGeneralTableFunction(this));
			addCommand("INSERT_ROW_ABOVE", new InsertRowAboveFunction(this));
			addCommand("INSERT_ROW_BELOW", new InsertRowBelowFunction(this));
			addCommand("INSERT_COLUMN_LEFT", new InsertColumnLeftFunction(this));
			addCommand("INSERT_COLUMN_RIGHT", new InsertColumnRightFunction(this));
			addCommand("DELETE_ROWS_COLUMNS", new DeleteRowsColumnsFunction(this));
			addCommand("DELETE_TABLE", new DeleteTableFunction(this));
			addCommand("SET_ROW_HEIGHT", new SetRowHeightFunction(this));
			addCommand("SET_COLUMN_WIDTH", new SetColumnWidthFunction(this));
			addCommand("MERGE", new MergeFunction(this));
			addCommand("UNMERGE", new UnmergeFunction(this));
			addCommand("CLEAR_CONTENTS", new ClearContentsFunction(this));
		}
		
		/// <summary>
		/// Registered under CUT; turns a DrawingBrowser into whatever RoutedCommandFactory.newCut
		/// builds for it. Each nested class below uses the same layout of field, execute,
		/// constructor, MemberwiseClone and ToString. Only the factory call inside execute changes
		/// from class to class.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class CutFunction:UnaryFunction
		{
			/// <summary>
			/// Set once, in the constructor, to the map that created this function.
			/// EditorBrowsable(Never) keeps the field out of editor completion lists.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The argument is cast, not converted. A non-null value that is not a DrawingBrowser
			/// makes the cast throw InvalidCastException before the factory runs. Null passes
			/// through the cast and reaches the factory as null. The result comes back typed as
			/// Object, so callers must cast it to the type they expect.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.ui.RoutedCommandFactory.newCut((DrawingBrowser) object_Renamed));
			}
			
			/// <summary>
			/// Stores the map before checking it, so the field is assigned even when map is null.
			/// </summary>
			public CutFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				// Only a null map reaches ObjectImpl.getClass. With any non-null map the
				// constructor ends after the assignment.
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			/// <summary>
			/// Hides Object.MemberwiseClone with a public virtual method of the same name.
			/// ObjectImpl.clone(this) runs first, and base.MemberwiseClone makes its shallow copy
			/// only after that call returns. The copy shares this instance's commandMap reference;
			/// the map itself is not copied.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// Text comes from ObjectImpl.jloToString instead of the default Object.ToString.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under PASTE. Laid out like CutFunction, with execute calling
		/// RoutedCommandFactory.newPaste.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PasteFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// A null argument reaches newPaste as null, and a wrong type fails at the cast. The
			/// factory result is returned as is.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.ui.RoutedCommandFactory.newPaste((DrawingBrowser) object_Renamed));
			}
			
			public PasteFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			/// <summary>
			/// ObjectImpl.clone runs before the shallow copy, as it does in every nested function
			/// here.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under UNDO. execute calls RoutedCommandFactory.newUndo with the cast browser
		/// and returns its result.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class UndoFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// newUndo receives only the browser. This function passes no undo position or history
			/// of its own, so that state must come from the browser or the factory.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.ui.RoutedCommandFactory.newUndo((DrawingBrowser) object_Renamed));
			}
			
			public UndoFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under REDO, the counterpart of UndoFunction. execute calls
		/// RoutedCommandFactory.newRedo.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class RedoFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Like newUndo, newRedo is given only the browser, cast from the Object argument.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.ui.RoutedCommandFactory.newRedo((DrawingBrowser) object_Renamed));
			}
			
			public RedoFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under MODIFY_SELECTION. This is the first function that uses
		/// EngineeringCommandFactory, and its method there is newEditSelection, not a name built
		/// from the key.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ModifySelectionFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The browser is the only input, so whatever selection the command acts on has to be
			/// reachable from it.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newEditSelection((DrawingBrowser) object_Renamed));
			}
			
			public ModifySelectionFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_NOTE. execute calls EngineeringCommandFactory.newInsertNote.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertNoteFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// No note text or position is passed; newInsertNote gets only the cast browser.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newInsertNote((DrawingBrowser) object_Renamed));
			}
			
			public InsertNoteFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_DATUM. execute calls EngineeringCommandFactory.newInsertDatum.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertDatumFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// A wrong argument type fails at the cast, before newInsertDatum runs.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatum((DrawingBrowser) object_Renamed));
			}
			
			public InsertDatumFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_DATUM_TARGET. Keep it apart from InsertDatumFunction: this one
		/// calls newInsertDatumTarget.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertDatumTargetFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Returns the newInsertDatumTarget result untouched, typed as Object.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newInsertDatumTarget((DrawingBrowser) object_Renamed));
			}
			
			public InsertDatumTargetFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_WELD. execute calls EngineeringCommandFactory.newInsertWeld.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertWeldFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The only input is the browser cast from the Object argument.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newInsertWeld((DrawingBrowser) object_Renamed));
			}
			
			public InsertWeldFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_FINISH. execute calls EngineeringCommandFactory.newInsertFinish.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertFinishFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// As in the other insert functions, no placement data is passed; the factory gets only
			/// the browser.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newInsertFinish((DrawingBrowser) object_Renamed));
			}
			
			public InsertFinishFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_GDT. This is the last EngineeringCommandFactory entry, and its
		/// method is spelled newInsertGDT, in upper case.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class InsertGdtFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Renaming the class to match the factory would not change the key; lookups depend
			/// only on the string passed to addCommand.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (com.renvonix.engineering.app.EngineeringCommandFactory.newInsertGDT((DrawingBrowser) object_Renamed));
			}
			
			public InsertGdtFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under DELETE. This is the first function that uses DrawingCommandFactory,
		/// which this class reaches without a namespace prefix.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class DeleteFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// DrawingCommandFactory is named without qualification, so it resolves from this
			/// namespace or the imported com.fenvovio.jgl namespace.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newDelete((DrawingBrowser) object_Renamed));
			}
			
			public DeleteFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under EDIT_3D_MODEL. execute calls DrawingCommandFactory.newEditDesign; the
		/// key and the method name do not match.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class Edit3DModelFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// newEditDesign receives only the cast browser and no model reference of its own.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newEditDesign((DrawingBrowser) object_Renamed));
			}
			
			public Edit3DModelFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under ENGINEERING_PROPERTIES, yet execute calls
		/// DrawingCommandFactory.newShowProperties and not the engineering factory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class EngineeringPropertiesFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The result of newShowProperties is returned as Object, without any check.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newShowProperties((DrawingBrowser) object_Renamed));
			}
			
			public EngineeringPropertiesFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under SHOW_VIEW_DESIGN_IN_EXPLORER. execute calls
		/// DrawingCommandFactory.newShowViewDesignInExplorer, whose name does match the key.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ShowViewDesignInExplorerFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Only the browser is passed, so the view whose design is shown must be found from the
			/// browser's state.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newShowViewDesignInExplorer((DrawingBrowser) object_Renamed));
			}
			
			public ShowViewDesignInExplorerFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under REPROJECT_OUTDATED_VIEWS. execute calls
		/// DrawingCommandFactory.newReprojectOutdatedViews.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ReprojectOutdatedViewsFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// No list of views is passed. Which views count as outdated is left to the factory and
			/// the browser it receives.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newReprojectOutdatedViews((DrawingBrowser) object_Renamed));
			}
			
			public ReprojectOutdatedViewsFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under ACTIVATE_TABLE, but execute calls
		/// DrawingCommandFactory.newEditDrawingTable. This is the first of the table functions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ActivateTableFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The table to activate is not an argument; newEditDrawingTable gets only the browser.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newEditDrawingTable((DrawingBrowser) object_Renamed));
			}
			
			public ActivateTableFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_GENERAL_TABLE. execute calls
		/// DrawingCommandFactory.newInsertGeneralTable.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class InsertGeneralTableFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Table size and position are not passed here; the factory receives only the browser.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newInsertGeneralTable((DrawingBrowser) object_Renamed));
			}
			
			public InsertGeneralTableFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_ROW_ABOVE. execute calls
		/// DrawingCommandFactory.newInsertRowAbove.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertRowAboveFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Which row is "above" relative to is not given here, so it depends on the browser
			/// handed to the factory.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newInsertRowAbove((DrawingBrowser) object_Renamed));
			}
			
			public InsertRowAboveFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_ROW_BELOW, the mirror of InsertRowAboveFunction. execute calls
		/// newInsertRowBelow.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertRowBelowFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Same cast and pass-through as every other execute in this map.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newInsertRowBelow((DrawingBrowser) object_Renamed));
			}
			
			public InsertRowBelowFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_COLUMN_LEFT. execute calls
		/// DrawingCommandFactory.newInsertColumnLeft.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertColumnLeftFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The reference column comes from the browser's state, not from any argument here.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newInsertColumnLeft((DrawingBrowser) object_Renamed));
			}
			
			public InsertColumnLeftFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under INSERT_COLUMN_RIGHT, the mirror of InsertColumnLeftFunction. execute
		/// calls newInsertColumnRight.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class InsertColumnRightFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Returns the newInsertColumnRight result as Object.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newInsertColumnRight((DrawingBrowser) object_Renamed));
			}
			
			public InsertColumnRightFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under DELETE_ROWS_COLUMNS, while execute calls newRemoveRowsColumns; the key
		/// says delete and the factory says remove.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class DeleteRowsColumnsFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// One command covers both rows and columns. Nothing here chooses between them, so the
			/// factory and the browser decide.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newRemoveRowsColumns((DrawingBrowser) object_Renamed));
			}
			
			public DeleteRowsColumnsFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under DELETE_TABLE. execute calls
		/// DrawingCommandFactory.newRemoveDrawingTable.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class DeleteTableFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Kept apart from DeleteFunction under DELETE, which calls newDelete with the same
			/// browser argument.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newRemoveDrawingTable((DrawingBrowser) object_Renamed));
			}
			
			public DeleteTableFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under SET_ROW_HEIGHT. execute calls DrawingCommandFactory.newSetRowHeight.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class SetRowHeightFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// No height value is passed; newSetRowHeight gets only the browser.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newSetRowHeight((DrawingBrowser) object_Renamed));
			}
			
			public SetRowHeightFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under SET_COLUMN_WIDTH. execute calls
		/// DrawingCommandFactory.newSetColumnWidth.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class SetColumnWidthFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// No width value is passed, as with SetRowHeightFunction.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newSetColumnWidth((DrawingBrowser) object_Renamed));
			}
			
			public SetColumnWidthFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under MERGE. execute calls DrawingCommandFactory.newMergeTableCells.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class MergeFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// The cells to merge are not an argument, so they must come from the browser's state.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newMergeTableCells((DrawingBrowser) object_Renamed));
			}
			
			public MergeFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under UNMERGE, the counterpart of MergeFunction. execute calls
		/// newUnmergeTableCells.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class UnmergeFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Same single browser argument as the merge function.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newUnmergeTableCells((DrawingBrowser) object_Renamed));
			}
			
			public UnmergeFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Registered under CLEAR_CONTENTS, the last entry added by the constructor. execute calls
		/// DrawingCommandFactory.newClearCellContents.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ClearContentsFunction:UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MarkupDrawingCommandMap commandMap;
			
			/// <summary>
			/// Which cells are cleared is not decided here; newClearCellContents receives only the
			/// cast browser.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return (DrawingCommandFactory.newClearCellContents((DrawingBrowser) object_Renamed));
			}
			
			public ClearContentsFunction(MarkupDrawingCommandMap map)
			{
				this.commandMap = map;
				if (map == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(map);
				}
			}
			
			/// <summary>
			/// As in each nested function, ObjectImpl.clone runs first, then base.MemberwiseClone
			/// returns a copy that shares commandMap.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
