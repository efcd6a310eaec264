/*
 * Each nested class turns one table action into a UnaryFunction: execute casts its single argument
 * to DrawingBrowser and returns whatever the matching DrawingCommandFactory method builds for that
 * browser. The constructors store the enclosing EditDrawingCommandMap as owner, and execute does
 * not read it. These objects hold no other state, so one instance can serve repeated calls. Every
 * class also routes cloning and ToString through ObjectImpl helpers in the same way.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.fenvovio.jgl;
using System.ComponentModel;
namespace com.renvonix.drawing.app
{
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap
	{
		public partial class DeleteTableFunction : UnaryFunction
		{
			/// <summary>
			/// The attribute lists CloneNotSupportedException as the one exception this method
			/// declares.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// ObjectImpl.clone runs on this first, so base.MemberwiseClone takes its shallow
				// copy only if that call returns normally.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				// The text comes from ObjectImpl.jloToString instead of the default .NET type
				// name.
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SetRowHeightFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;

			/// <summary>
			/// The argument must be a DrawingBrowser: any other type makes the cast throw
			/// InvalidCastException before the factory is reached, while a null reference passes
			/// the cast and reaches the factory as null.
			/// </summary>
			public virtual object execute(object @object)
			{
				// The factory result goes back unchanged; this method neither runs it nor checks
				// it.
				return DrawingCommandFactory.newSetRowHeight((DrawingBrowser)@object);
			}

			public SetRowHeightFunction(EditDrawingCommandMap owner)
			{
				// The field is set before the null test, so it holds whatever was passed in,
				// including null.
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			/// <summary>
			/// Cloning follows the same order as above: ObjectImpl.clone first, then the shallow
			/// copy.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
		public class SetColumnWidthFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;

			public virtual object execute(object @object)
			{
				// Same cast rule as the row-height function; only the factory method differs.
				return DrawingCommandFactory.newSetColumnWidth((DrawingBrowser)@object);
			}

			public SetColumnWidthFunction(EditDrawingCommandMap owner)
			{
				// The field is set before the null test.
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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

		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class MergeTableCellsFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;

			public virtual object execute(object @object)
			{
				// The whole merge request is delegated to newMergeTableCells with the cast
				// browser.
				return DrawingCommandFactory.newMergeTableCells((DrawingBrowser)@object);
			}

			public MergeTableCellsFunction(EditDrawingCommandMap owner)
			{
				// The field is set before the null test.
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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

		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class UnmergeTableCellsFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;

			public virtual object execute(object @object)
			{
				// Builds the inverse of the merge command through newUnmergeTableCells.
				return DrawingCommandFactory.newUnmergeTableCells((DrawingBrowser)@object);
			}

			public UnmergeTableCellsFunction(EditDrawingCommandMap owner)
			{
				// The field is set before the null test.
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		public class ClearCellContentsFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;

			public virtual object execute(object @object)
			{
				// newClearCellContents receives the cast browser, and its command is returned as
				// is.
				return DrawingCommandFactory.newClearCellContents((DrawingBrowser)@object);
			}

			public ClearCellContentsFunction(EditDrawingCommandMap owner)
			{
				// The field is set before the null test.
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// As in the other classes, ObjectImpl.clone runs before the shallow copy is made.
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
