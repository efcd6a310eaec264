/*
 * Adapts drawing commands to the UnaryFunction interface so that code holding only that interface
 * can build any of them from one argument. Each nested class that defines execute casts its
 * argument to DrawingBrowser and returns whatever the matching DrawingCommandFactory method gives
 * back. Each class is built with an EditDrawingCommandMap and keeps it in a private owner field.
 * The constructor stores the map before its null check, and cloning and ToString go through
 * ObjectImpl before falling back to, or in place of, the default Object behavior. LayersFunction
 * is declared partial, and its body here holds only its owner field.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app 
{
	public partial class EditDrawingCommandMap:ViewDrawingCommandMap
	{
		/// <summary>
		/// Wraps newInsertExternalThreadCalloutsForView so the command can be made through the
		/// UnaryFunction interface. Every sibling class below has the same layout and differs only
		/// in the factory method its execute calls, so a change to this layout likely needs
		/// repeating in each.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class InsertExternalThreadCalloutsForViewFunction:UnaryFunction
		{
			/// <summary>
			/// Reference to the EditDrawingCommandMap passed to the constructor. It is assigned
			/// before the null check runs, so it holds null when the constructor receives null.
			/// </summary>
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// The argument must be a DrawingBrowser or a subclass of it, or the cast throws
			/// InvalidCastException before the factory is reached. A null argument survives the
			/// cast as null and is passed on unchanged. The return type is Object to fit the
			/// UnaryFunction signature, so callers must cast the result back to the command type
			/// they expect.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newInsertExternalThreadCalloutsForView((DrawingBrowser) @object);
			}
			/// <summary>
			/// Takes the map that owns this function. Only a null map reaches the
			/// ObjectImpl.getClass call; a non-null map only sets owner.
			/// </summary>
			public InsertExternalThreadCalloutsForViewFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			/// <summary>
			/// Declared with new to hide Object.MemberwiseClone, which is protected, so copying
			/// becomes public and can be overridden. ObjectImpl.clone(this) runs first and its
			/// return value is not used. The object returned is base.MemberwiseClone, a shallow
			/// copy, so the copy shares the original's owner reference.
			/// </summary>
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				// Holding the copy in a local gives the same result as returning
				// base.MemberwiseClone() directly, as the sibling classes do.
				System.Object p_obj;
				p_obj = base.MemberwiseClone();
				return p_obj;
			}
			/// <summary>
			/// Replaces the CLR default, which would give the type's full name, with the text
			/// produced by ObjectImpl.jloToString for this instance.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Maps a DrawingBrowser to the command from newInsertExternalThreadCalloutForBoss.
		/// RemoveExternalThreadCalloutForBossFunction below takes the same input and calls the
		/// removal factory method, so the two can be registered side by side.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class InsertExternalThreadCalloutForBossFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// The factory receives the browser exactly as it was cast. Nothing from owner or from
			/// this instance is passed along.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newInsertExternalThreadCalloutForBoss((DrawingBrowser) @object);
			}
			/// <summary>
			/// Follows the same order as every constructor in this file: assign first, then test
			/// for null. Reordering those two steps would not change the stored value.
			/// </summary>
			public InsertExternalThreadCalloutForBossFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			/// <summary>
			/// Returns base.MemberwiseClone directly after the ObjectImpl.clone call. Because the
			/// copy is shallow, both instances point to the same map.
			/// </summary>
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Delegates text conversion to ObjectImpl.jloToString rather than the Object default.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Produces the command from newRemoveExternalThreadCalloutForBoss. It mirrors the insert
		/// function above, with a different factory method.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class RemoveExternalThreadCalloutForBossFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// An argument of the wrong type fails at the cast, not inside DrawingCommandFactory,
			/// so the exception points at this method.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newRemoveExternalThreadCalloutForBoss((DrawingBrowser) @object);
			}
			/// <summary>
			/// Stores the owning map. The null branch calls ObjectImpl.getClass with that same null
			/// value.
			/// </summary>
			public RemoveExternalThreadCalloutForBossFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Function that yields the command from newShowProperties for the browser it receives.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ShowPropertiesFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// The cast is the only check on the input before the factory call.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newShowProperties((DrawingBrowser) @object);
			}
			/// <summary>
			/// The constructor shape matches the sibling classes: the owner field is set, then
			/// ObjectImpl.getClass is called on a null map.
			/// </summary>
			public ShowPropertiesFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Turns a DrawingBrowser into the command from newRename.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class RenameFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// No state of this instance affects the result. Two RenameFunction objects given the
			/// same browser make the same factory call.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newRename((DrawingBrowser) @object);
			}
			public RenameFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newShowHiddenLines for use through the UnaryFunction interface.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ShowHiddenLinesFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// Returns the factory result as Object without inspecting it.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newShowHiddenLines((DrawingBrowser) @object);
			}
			public ShowHiddenLinesFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newShowTangentEdges. Its layout is identical to ShowHiddenLinesFunction apart from
		/// the factory method.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ShowTangentEdgesFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// As in every execute here, the cast happens before the call. A non-DrawingBrowser
			/// argument never reaches newShowTangentEdges.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newShowTangentEdges((DrawingBrowser) @object);
			}
			public ShowTangentEdgesFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Produces the command returned by newShowExplodedViewAuxData for the given browser.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ShowExplodedViewAuxDataFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newShowExplodedViewAuxData((DrawingBrowser) @object);
			}
			public ShowExplodedViewAuxDataFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newCreateDependentViews. The browser is the only input the factory receives.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class CreateDependentViewsFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// The returned object is whatever newCreateDependentViews builds; this method adds
			/// nothing to it.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newCreateDependentViews((DrawingBrowser) @object);
			}
			public CreateDependentViewsFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Function that hands the browser to newToggleGrid and returns its result.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ToggleGridFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newToggleGrid((DrawingBrowser) @object);
			}
			public ToggleGridFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Function that hands the browser to newSnapToGrid. It sits beside ToggleGridFunction and
		/// is built the same way.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class SnapToGridFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// The cast to DrawingBrowser is the only work done here before delegating.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newSnapToGrid((DrawingBrowser) @object);
			}
			public SnapToGridFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newToggleViewDesignProjection. The next class wraps the section counterpart with
		/// the same structure.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ToggleViewDesignProjectionFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newToggleViewDesignProjection((DrawingBrowser) @object);
			}
			public ToggleViewDesignProjectionFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newToggleViewDesignSection. It differs from the projection function above only in
		/// the factory method it calls.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ToggleViewDesignSectionFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newToggleViewDesignSection((DrawingBrowser) @object);
			}
			public ToggleViewDesignSectionFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Maps the browser to the command from newShowViewDesignInExplorer.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ShowViewDesignInExplorerFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newShowViewDesignInExplorer((DrawingBrowser) @object);
			}
			public ShowViewDesignInExplorerFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Unlike its siblings, this function calls DrawingCommandFactory.hideSelection, which has
		/// no new prefix.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class HideSelectionFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// Stores the factory result in a local before returning it. This returns the same
			/// value as the one-line form used elsewhere.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				System.Object p_obj;
				p_obj = DrawingCommandFactory.hideSelection((DrawingBrowser) @object);
				return p_obj;
			}
			/// <summary>
			/// Same assign-then-check sequence as the other constructors, keeping owner set to
			/// whatever map was passed, including null.
			/// </summary>
			public HideSelectionFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newScale, passing the cast browser straight through.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class ScaleFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newScale((DrawingBrowser) @object);
			}
			public ScaleFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newEditEquation. As with every function here, the result is returned as Object.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class EditEquationFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newEditEquation((DrawingBrowser) @object);
			}
			public EditEquationFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newEditDimension for the given browser.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class EditDimensionFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// EditDimensionStylesFunction further down calls newEditDimensionStyles. The two names
			/// differ by one word, so take care to register the right one.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newEditDimension((DrawingBrowser) @object);
			}
			public EditDimensionFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Produces the command from newBreakAlignment.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class BreakAlignmentFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newBreakAlignment((DrawingBrowser) @object);
			}
			public BreakAlignmentFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Produces the command from newBOMInsertView for the browser argument.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class BOMInsertViewFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newBOMInsertView((DrawingBrowser) @object);
			}
			public BOMInsertViewFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Produces the command from newInsertImageCommand. The class name keeps the Command suffix
		/// that the factory method carries.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class InsertImageCommandFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			/// <summary>
			/// The argument goes through the same DrawingBrowser cast as in every other execute, so
			/// any type mismatch surfaces here.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newInsertImageCommand((DrawingBrowser) @object);
			}
			public InsertImageCommandFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps newEditDimensionStyles, not the single-dimension newEditDimension used by
		/// EditDimensionFunction.
		/// </summary>
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public class EditDimensionStylesFunction:UnaryFunction
		{
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
			public virtual System.Object execute(System.Object @object)
			{
				return DrawingCommandFactory.newEditDimensionStyles((DrawingBrowser) @object);
			}
			public EditDimensionStylesFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)] [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32)] [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")] [InnerAttribute()]
		public partial class LayersFunction:UnaryFunction
		{
			/// <summary>
			/// Holds the EditDrawingCommandMap tied to this LayersFunction, declared with the same
			/// attributes as the owner fields above.
			/// </summary>
			[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
	}
}
