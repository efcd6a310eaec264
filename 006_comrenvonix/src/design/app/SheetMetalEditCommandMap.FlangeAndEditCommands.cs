/*
 * Maps sheet-metal design actions to command objects. Each nested class is a one-argument function
 * whose execute casts its argument to a DesignEditor and returns the command a factory builds for
 * that editor; for saving, it returns a newly constructed SaveDesignCommand. Every function stores
 * its enclosing SheetMetalEditCommandMap once, in the constructor, but builds its result from the
 * editor argument alone, so one instance gives results that depend only on the editor passed in.
 * The work is split by factory: SheetMetalCommandFactory handles bending and flange actions,
 * DesignCommandFactory handles drawings, states, hiding, suppression and colour,
 * RoutedCommandFactory handles clipboard, undo, redo and select-all, and EngineeringCommandFactory
 * handles delete and selection editing.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.ui;
using com.renvonix.engineering.app;
namespace com.renvonix.design.app
{
	public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
	{
		public partial class CornerChamferFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Hands formatting to ObjectImpl.jloToString instead of the .NET default, the same as
			/// every other function class here, so all of them describe themselves the same way.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// A UnaryFunction that turns a DesignEditor into the punch command from
		/// SheetMetalCommandFactory.newPunch; the classes below follow the same pattern and differ
		/// only in the call made inside execute.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ExtrudeCutFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// The enclosing command map, assigned once by the constructor and never changed
			/// afterwards; execute does not read it, so the command returned depends only on the
			/// editor argument.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			/// <summary>
			/// The argument must be a DesignEditor: any other type makes the cast throw
			/// InvalidCastException before the factory runs, while a null argument passes the cast
			/// and reaches newPunch as null.
			/// </summary>
			public virtual object execute(object @object)
			{
				return SheetMetalCommandFactory.newPunch((DesignEditor)@object);
			}

			/// <summary>
			/// The field is assigned before the null test, and the test neither returns early nor
			/// replaces the value, so a null map is still stored; the branch only passes that null
			/// to ObjectImpl.getClass, and what that call does decides whether construction goes
			/// on.
			/// </summary>
			public ExtrudeCutFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			/// <summary>
			/// The value returned by ObjectImpl.clone is discarded; the caller receives the shallow
			/// copy made by System.Object.MemberwiseClone, so the copy refers to the same
			/// commandMap as the original.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Same delegation as every other ToString in this map; the text comes entirely from
			/// ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Returns the unbend command that SheetMetalCommandFactory.newUnbend builds for the editor
		/// passed to execute.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class UnbendFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return SheetMetalCommandFactory.newUnbend((DesignEditor)@object);
			}

			public UnbendFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the rebend command from SheetMetalCommandFactory.newRebend; it is built the same
		/// way as the unbend function, with only the factory method changed.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class RebendFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return SheetMetalCommandFactory.newRebend((DesignEditor)@object);
			}

			public RebendFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Although the class is named for unfolding, execute calls
		/// SheetMetalCommandFactory.newFlatten, so any change to this action has to be made through
		/// that factory method.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class UnfoldFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return SheetMetalCommandFactory.newFlatten((DesignEditor)@object);
			}

			public UnfoldFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the command from SheetMetalCommandFactory.newContourBaseFlange, the base-flange
		/// variant, for the given editor.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class InsertContourFlangeFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return SheetMetalCommandFactory.newContourBaseFlange((DesignEditor)@object);
			}

			public InsertContourFlangeFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the lofted-flange command from SheetMetalCommandFactory.newLoftedFlange.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class InsertLoftedFlangeFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return SheetMetalCommandFactory.newLoftedFlange((DesignEditor)@object);
			}

			public InsertLoftedFlangeFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Unlike the bend and flange functions above, this one uses
		/// DesignCommandFactory.newExplodeState instead of the sheet-metal factory.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ExplodeStatesFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newExplodeState((DesignEditor)@object);
			}

			public ExplodeStatesFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the command from DesignCommandFactory.newMakeDrawing, built from the editor
		/// argument only.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class MakeDrawingOfDesignFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newMakeDrawing((DesignEditor)@object);
			}

			public MakeDrawingOfDesignFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// The only function that builds its command with new instead of going through a factory,
		/// so each execute call produces a distinct SaveDesignCommand.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class SaveDesignFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			/// <summary>
			/// Both boolean arguments are fixed at false, so this function cannot produce any other
			/// flag combination of SaveDesignCommand.
			/// </summary>
			public virtual object execute(object @object)
			{
				return new SaveDesignCommand((DesignEditor)@object, false, false);
			}

			public SaveDesignFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Undo is obtained from RoutedCommandFactory.newUndo, the same factory used for redo, cut,
		/// paste and select-all below.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class UndoFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return RoutedCommandFactory.newUndo((DesignEditor)@object);
			}

			public UndoFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns RoutedCommandFactory.newRedo for the editor, the counterpart of the undo
		/// function.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class RedoFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return RoutedCommandFactory.newRedo((DesignEditor)@object);
			}

			public RedoFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the clipboard cut command from RoutedCommandFactory.newCut.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class CutFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return RoutedCommandFactory.newCut((DesignEditor)@object);
			}

			public CutFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns RoutedCommandFactory.newPaste for the editor.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class PasteFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return RoutedCommandFactory.newPaste((DesignEditor)@object);
			}

			public PasteFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// A separate paste path that goes through RoutedCommandFactory.newPasteStamper instead of
		/// newPaste.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class PasteStamperFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return RoutedCommandFactory.newPasteStamper((DesignEditor)@object);
			}

			public PasteStamperFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Delete goes through EngineeringCommandFactory.newDelete, not the routed factory used by
		/// cut and paste.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class DeleteFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return EngineeringCommandFactory.newDelete((DesignEditor)@object);
			}

			public DeleteFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns RoutedCommandFactory.newSelectAll for the editor.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class SelectAllFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return RoutedCommandFactory.newSelectAll((DesignEditor)@object);
			}

			public SelectAllFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the command from EngineeringCommandFactory.newEditSelection, the same factory
		/// that handles delete.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ModifySelectionFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return EngineeringCommandFactory.newEditSelection((DesignEditor)@object);
			}

			public ModifySelectionFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Calls DesignCommandFactory.hideSelection, which lacks the new prefix the other factory
		/// methods carry, and returns its result unchanged.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class HideSelectionFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.hideSelection((DesignEditor)@object);
			}

			public HideSelectionFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Returns the feature-suppression command from DesignCommandFactory.newSuppressFeature.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class SuppressFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newSuppressFeature((DesignEditor)@object);
			}

			public SuppressFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Colour selection uses DesignCommandFactory.newMemberColor, which takes only the editor,
		/// unlike the two feature-colour functions below.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class SelectColorFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newMemberColor((DesignEditor)@object);
			}

			public SelectColorFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Calls DesignCommandFactory.newColorFeatures with true then false; this is the only
		/// difference from the main-menu function below.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class FeatureColorRightMenuFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newColorFeatures((DesignEditor)@object, true, false);
			}

			public FeatureColorRightMenuFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Calls the same newColorFeatures as the right-menu function but with the booleans swapped
		/// to false then true, so the two functions produce the two mirrored flag settings.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class FeatureColorMainMenuFunction : com.fenvovio.jgl.UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newColorFeatures((DesignEditor)@object, false, true);
			}

			public FeatureColorMainMenuFunction(SheetMetalEditCommandMap this0)
			{
				this.commandMap = this0;
				if (this0 == null)
				{
					ObjectImpl.getClass(this0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
	}
}
