/*
 * Builds the command table for the bill-of-materials view: the constructor registers twenty-two
 * distinct string keys through the inherited addCommand, each paired with a small nested
 * UnaryFunction object. When one of these functions is executed with a context object, it casts
 * that object to either StandardBrowser or BOMEditor and returns a command object built for it.
 * Most go through BrowserCommandFactory, BOMCommandFactory or PublishPDFCommandFactory, while the
 * save and export entries construct SaveBOMCommand or ExportFileCommand directly. The nested
 * functions hold no state beyond a reference to the map that created them, and execute changes
 * nothing, so one instance can serve repeated calls. Ten of the entries differ only in the fixed
 * index they pass to newMruCommand.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.ui;

namespace com.renvonix.BOM.app
{
	/// <summary>
	/// Every registration happens in the constructor, so a new instance already holds its full key
	/// set, and nothing in this class adds or removes keys afterwards.
	/// </summary>
	public class ViewBOMCommandMap : CommandMap
	{
		/// <summary>
		/// Command map command definitions
		/// </summary>
		public ViewBOMCommandMap()
		{
			// Implement view BOM command set
			addCommand("OPEN_DESIGN",  new OpenDesignFunction(this));// Open Design
			// Save As and Save All both build a SaveBOMCommand around a BOMEditor; the two entries
			// differ only in the third constructor flag, false here and true for SAVE_ALL.
			addCommand("SAVE_DESIGN_AS", new SaveDesignAsFunction(this));// Save Design As (Save BOM as)
			addCommand("SAVE_ALL", new SaveAllFunction(this));// Save All
			// Export is one of the two entries that construct their command directly instead of
			// asking a factory for it.
			addCommand("EXPORT_FILE", new ExportFileFunction(this));// Export File
			// The print entry is keyed PRINT_DRAWING although its function casts to BOMEditor;
			// callers must look it up by this exact string, not by a BOM-specific name.
			addCommand("PRINT_DRAWING", new PrintFunction(this));// Print BOM
			addCommand("CMD_PRINT_PREVIEW", new PrintPreviewFunction(this));// Print BOM Preview
			// Both PDF entries cast their argument to StandardBrowser rather than BOMEditor, so
			// the context passed when they run must be of that type.
			addCommand("CMD_PUBLISH_TO_PDF_FILE", new PublishToPdfFunction(this));// Publish to PDF
			addCommand("CMD_CONTINUE_PUBLISHING", new ContinuePublishingFunction(this));// Continue in PDF Format
			// MRU commands
			addCommand("MRU_0", new Mru0Function(this));
			// Key MRU_n is paired with MrunFunction, which passes n as the index; for example
			// MRU_3 leads to newMruCommand(browser, 3). The indices run from 0 to 9, ten entries
			// in all.
			addCommand("MRU_1", new Mru1Function(this));
			addCommand("MRU_2", new Mru2Function(this));
			addCommand("MRU_3", new Mru3Function(this));
			addCommand("MRU_4", new Mru4Function(this));
			addCommand("MRU_5", new Mru5Function(this));
			addCommand("MRU_6", new Mru6Function(this));
			addCommand("MRU_7", new Mru7Function(this));
			addCommand("MRU_8", new Mru8Function(this));
			addCommand("MRU_9", new Mru9Function(this));
			// Misc commands
			addCommand("VIEW_HIDDEN_ROWS", new ViewHiddenRowsFunction(this));// View Hidden Rows
			// The remaining four entries all cast their context to BOMEditor and delegate to a
			// BOMCommandFactory method.
			addCommand("VIEW_HIDDEN_COLUMNS", new ViewHiddenColumnsFunction(this)); // View Hidden Columns
			addCommand("CUSTOM_TOOLBARS", new CustomToolbarsFunction(this));// Custom Toolbars
			addCommand("SELECT_TOOLBARS", new SelectToolbarsFunction(this));// Select Toolbars
		}

		// Command classes

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class OpenDesignFunction : UnaryFunction
		{
			/// <summary>
			/// Set once by the constructor to the map that created this function; execute does not
			/// read it.
			/// </summary>
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Casts the context to StandardBrowser and returns whatever
			/// BrowserCommandFactory.newOpenCommand gives back. A context of another type raises
			/// InvalidCastException at the cast, before the factory is reached; a null context
			/// casts to null and is passed on as null.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return BrowserCommandFactory.newOpenCommand((StandardBrowser)(_object));
			}

			/// <summary>
			/// Stores the owner first and then, only when it is null, passes it to
			/// ObjectImpl.getClass; construction completes only if that call returns. The
			/// ViewBOMCommandMap constructor always passes this, which is never null, so the branch
			/// is not taken on that path. Every nested function here repeats this pattern.
			/// </summary>
			public OpenDesignFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			/// <summary>
			/// Declares a public MemberwiseClone that hides the protected one on object. It calls
			/// ObjectImpl.clone on this instance without using its return value, then returns the
			/// shallow copy made by base.MemberwiseClone, so the copy shares the same owner
			/// reference.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// The text form comes entirely from ObjectImpl.jloToString, so its format is whatever
			/// that helper produces for this instance.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind SAVE_DESIGN_AS; it expects a BOMEditor context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SaveDesignAsFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Builds a new SaveBOMCommand on every call with flags true and false; SaveAllFunction
			/// differs only by passing true as the third flag.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return new SaveBOMCommand((BOMEditor)(_object), true, false);
			}

			/// <summary>
			/// Same owner handling as OpenDesignFunction: store first, then the getClass call only
			/// for a null map.
			/// </summary>
			public SaveDesignAsFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind SAVE_ALL; it expects a BOMEditor context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SaveAllFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Identical to SaveDesignAsFunction.execute except that the third argument is true; a
			/// separate command object results from each call.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return new SaveBOMCommand((BOMEditor)(_object), true, true);
			}

			public SaveAllFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				// As in every function here, the copy is shallow and keeps the same owner.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind EXPORT_FILE; it expects a BOMEditor context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class ExportFileFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Wraps the editor in a fresh ExportFileCommand without any factory; any context that
			/// is not a BOMEditor fails at the cast with InvalidCastException.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return new ExportFileCommand((BOMEditor)(_object));
			}

			public ExportFileFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind PRINT_DRAWING, which hands the editor to BOMCommandFactory.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class PrintFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Returns the result of BOMCommandFactory.newPrint for the cast editor, unchanged.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return BOMCommandFactory.newPrint((BOMEditor)(_object));
			}

			public PrintFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind CMD_PRINT_PREVIEW; it shares PrintFunction's BOMEditor cast but calls a
		/// different factory method.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class PrintPreviewFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Returns the result of BOMCommandFactory.newPrintPreview for the cast editor,
			/// unchanged.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return BOMCommandFactory.newPrintPreview((BOMEditor)(_object));
			}

			public PrintPreviewFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind CMD_PUBLISH_TO_PDF_FILE, which works on a StandardBrowser context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class PublishToPdfFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Casts to StandardBrowser, unlike the print functions, and returns the command from
			/// PublishPDFCommandFactory.newPublishToPDFCommand.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return PublishPDFCommandFactory.newPublishToPDFCommand((StandardBrowser)(_object));
			}

			public PublishToPdfFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind CMD_CONTINUE_PUBLISHING; it uses the same factory and cast as
		/// PublishToPdfFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class ContinuePublishingFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Returns PublishPDFCommandFactory.newContinuePublishingCommand for the browser; apart
			/// from the factory method it matches PublishToPdfFunction.execute.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return PublishPDFCommandFactory.newContinuePublishingCommand((StandardBrowser)(_object));
			}

			public ContinuePublishingFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// First of ten near-identical functions for the MRU keys; each differs only in the literal
		/// index in execute.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class Mru0Function : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			/// <summary>
			/// Passes the fixed index 0 along with the browser; because the index is a literal in
			/// each body, renumbering the keys means editing each class as well.
			/// </summary>
			public virtual Object execute(Object _object)
			{
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 0);
			}

			public Mru0Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class Mru1Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 1, matching key MRU_1.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 1);
			}

			public Mru1Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class Mru2Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 2, matching key MRU_2.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 2);
			}

			public Mru2Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class Mru3Function : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 3, matching key MRU_3.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 3);
			}

			public Mru3Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class Mru4Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 4, matching key MRU_4.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 4);
			}

			public Mru4Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class Mru5Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 5, matching key MRU_5.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 5);
			}

			public Mru5Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class Mru6Function : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 6, matching key MRU_6.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 6);
			}

			public Mru6Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class Mru7Function : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 7, matching key MRU_7.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 7);
			}

			public Mru7Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class Mru8Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 8, matching key MRU_8.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 8);
			}

			public Mru8Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class Mru9Function : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Index 9 is the highest one registered; there is no MRU_10 key, so this map
				// reaches at most ten positions through newMruCommand.
				return BrowserCommandFactory.newMruCommand((StandardBrowser)(_object), 9);
			}

			public Mru9Function(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind VIEW_HIDDEN_ROWS, expecting a BOMEditor context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class ViewHiddenRowsFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Returns BOMCommandFactory.newViewHiddenRows for the cast editor; the rows and
				// columns functions differ only in this factory method.
				return BOMCommandFactory.newViewHiddenRows((BOMEditor)(_object));
			}

			public ViewHiddenRowsFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind VIEW_HIDDEN_COLUMNS, expecting a BOMEditor context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class ViewHiddenColumnsFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Returns BOMCommandFactory.newViewHiddenColumns for the cast editor, unchanged.
				return BOMCommandFactory.newViewHiddenColumns((BOMEditor)(_object));
			}

			public ViewHiddenColumnsFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind CUSTOM_TOOLBARS, expecting a BOMEditor context.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class CustomToolbarsFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Returns BOMCommandFactory.newCustomToolbars for the cast editor; a non-editor
				// context fails at the cast before the factory is called.
				return BOMCommandFactory.newCustomToolbars((BOMEditor)(_object));
			}

			public CustomToolbarsFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Function behind SELECT_TOOLBARS, the last registration made by the map's constructor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SelectToolbarsFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private ViewBOMCommandMap owner;

			public virtual Object execute(Object _object)
			{
				// Returns BOMCommandFactory.newSelectToolbars for the cast editor, unchanged.
				return BOMCommandFactory.newSelectToolbars((BOMEditor)(_object));
			}

			/// <summary>
			/// The null branch runs only for a null map argument; the registration in the
			/// ViewBOMCommandMap constructor passes this and never takes it.
			/// </summary>
			public SelectToolbarsFunction(ViewBOMCommandMap _pInner)
			{
				this.owner = _pInner;
				if (_pInner == null)
				{
					ObjectImpl.getClass(_pInner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				// The clone shares the owner reference with the original, so both refer to the
				// same command map.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
