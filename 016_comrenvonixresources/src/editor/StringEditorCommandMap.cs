/*
 * Maps command names for a string editor to functions that, given the editor, produce the object
 * that carries out that command. The constructor registers fourteen names through the inherited
 * addCommand, each paired with one nested UnaryFunction. Each function's execute casts its
 * argument to StringEditor, then builds the result in one of three ways. Import, export, save and
 * the sample dialog build the command directly. Undo and redo ask RoutedCommandFactory. The other
 * eight ask ResourceCommandFactory. No editor is stored anywhere in the map, so the same instance
 * can produce commands for whichever StringEditor is passed to execute.
 */
using System;
using System.ComponentModel;

using com.ms.vjsharp.cor;
using com.renvonix.ui;
using com.fenvovio.jgl;
namespace com.renvonix.resources.editor
{
	public class StringEditorCommandMap : com.renvonix.ui.CommandMap
	{
		/// <summary>
		/// The string keys are the only link between a caller's lookup and a function. Renaming one
		/// here means a lookup under the old name no longer finds it. Every function receives this
		/// map as its owner. How a repeated name would be treated is decided by addCommand in the
		/// base class.
		/// </summary>
		public StringEditorCommandMap()
		{
			this.addCommand("IMPORT_RESOURCES", new StringEditorCommandMap.ImportFunction(this));
			this.addCommand("EXPORT_RESOURCES", new StringEditorCommandMap.ExportFunction(this));
			this.addCommand("SAVE_BINARY_RESOURCES", new StringEditorCommandMap.SaveFunction(this));
			this.addCommand("DISPLAY_SAMPLE_DIALOG", new StringEditorCommandMap.SampleDialogFunction(this));
			this.addCommand("UNDO", new StringEditorCommandMap.UndoFunction(this));
			this.addCommand("REDO", new StringEditorCommandMap.RedoFunction(this));
			this.addCommand("FIND", new StringEditorCommandMap.FindFunction(this));
			// Ascending and descending sorts differ only in the boolean passed to newSortItems:
			// true here and false in SortDescendingFunction. Swapping the two registrations or the
			// two flags would swap the behaviour of these names.
			this.addCommand("SORT_ASCENDING", new StringEditorCommandMap.SortAscendingFunction(this));
			this.addCommand("SORT_DESCENDING", new StringEditorCommandMap.SortDescendingFunction(this));
			this.addCommand("SORT_MRU", new StringEditorCommandMap.SortMruFunction(this));
			this.addCommand("DELETE", new StringEditorCommandMap.DeleteFunction(this));
			this.addCommand("ADD_REMOVE", new StringEditorCommandMap.AddRemoveFunction(this));
			this.addCommand("SORT_TRANSLATED", new StringEditorCommandMap.SortTranslatedFunction(this));
			this.addCommand("CUSTOM_TOOLBARS", new StringEditorCommandMap.CustomToolbarsFunction(this));
		}
		
		/// <summary>
		/// Every nested function follows the same pattern: a constructor that takes the owning map,
		/// and an execute that turns an editor into a command. Adding a command means writing one
		/// more such class and registering it under a new name in the constructor above.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ImportFunction : UnaryFunction
		{
			/// <summary>
			/// Assigned once in the constructor from the map that registered this function.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			/// <summary>
			/// The cast throws InvalidCastException when target is a non-null object that is not a
			/// StringEditor. A null target passes the cast unchanged. A new ImportCommand is built
			/// on every call, so two invocations never share a command object.
			/// </summary>
			public Object execute(Object target)
			{
				return new ImportCommand((StringEditor)target);
			}
			
			public ImportFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class ExportFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				return new ExportCommand((StringEditor)target);
			}
			
			public ExportFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SaveFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				return new SaveCommand((StringEditor)target);
			}
			
			public SaveFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SampleDialogFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				// Like import, export and save, this builds the command directly from the editor,
				// with no factory in between.
				return new SampleDialogCommand((StringEditor)target);
			}
			
			public SampleDialogFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class UndoFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			/// <summary>
			/// Undo and redo come from RoutedCommandFactory rather than from a constructor or from
			/// ResourceCommandFactory. Whatever the factory returns is handed back to the caller as
			/// is.
			/// </summary>
			public Object execute(Object target)
			{
				return RoutedCommandFactory.newUndo((StringEditor)target);
			}
			
			public UndoFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class RedoFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				return RoutedCommandFactory.newRedo((StringEditor)target);
			}
			
			public RedoFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class FindFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				// Find and the functions below delegate to ResourceCommandFactory, passing only
				// the cast editor. The one exception is the direction flag used by the two
				// sort-items functions.
				return ResourceCommandFactory.newFind((StringEditor)target);
			}
			
			public FindFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SortAscendingFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				return ResourceCommandFactory.newSortItems((StringEditor)target, true);
			}
			
			public SortAscendingFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SortDescendingFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				return ResourceCommandFactory.newSortItems((StringEditor)target, false);
			}
			
			public SortDescendingFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SortMruFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				// MRU sorting uses its own factory method and takes no direction flag, unlike the
				// ascending and descending sorts.
				return ResourceCommandFactory.newSortMRU((StringEditor)target);
			}
			
			public SortMruFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class DeleteFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				// Deletion is created from the editor alone, so the factory call receives nothing
				// about which records are affected.
				return ResourceCommandFactory.newDeleteRecords((StringEditor)target);
			}
			
			public DeleteFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class AddRemoveFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				return ResourceCommandFactory.newAddRemoveRecords((StringEditor)target);
			}
			
			public AddRemoveFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SortTranslatedFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				// Sorting by translation has its own factory method rather than a flag on
				// newSortItems.
				return ResourceCommandFactory.newSortTranslated((StringEditor)target);
			}
			
			public SortTranslatedFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
		
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class CustomToolbarsFunction : UnaryFunction
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private StringEditorCommandMap owner;
			
			public Object execute(Object target)
			{
				// The toolbar customisation command is produced by the same factory as the
				// resource commands and, like them, receives only the cast editor.
				return ResourceCommandFactory.newCustomToolbars((StringEditor)target);
			}
			
			public CustomToolbarsFunction(StringEditorCommandMap owner): base()
			{
				this.owner = owner;
			}
		}
	}
}
