/*
 * Supplies the function objects that EditDrawingCommandMap uses for layer editing, view creation
 * and reprojection, design properties, block explosion and drawing-table edits. Each nested class
 * implements UnaryFunction: its execute casts the single argument to DrawingBrowser and returns
 * whatever command DrawingCommandFactory or DraftCommandFactory builds for that browser. The
 * caller decides when a command is created and what is done with it. Each constructor stores a
 * reference to the owning command map. Most of the classes here also expose a public
 * MemberwiseClone that returns a shallow copy, and a ToString routed through ObjectImpl.
 */
using System.ComponentModel;
using System.Runtime;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.drawing;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Command map for Editing 2D Drawings
	/// </summary>
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap
	{
		#region Edit Layers
		/// <summary>
		/// Edit Layers
		/// </summary>
		public partial class LayersFunction : UnaryFunction
		{
			/// <summary>
			/// Hands the argument, cast to DrawingBrowser, to DrawingCommandFactory.newEditLayers
			/// and returns that result unchanged. A null argument casts to null and is passed on.
			/// An object of any other type makes the cast throw InvalidCastException before the
			/// factory runs.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newEditLayers((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the owning map in owner by reference, so this function and the map share one
			/// instance rather than a copy.
			/// </summary>
			public LayersFunction(EditDrawingCommandMap commandMap)
			{
				this.owner = commandMap;
				// A null map is still stored. This branch only passes it to ObjectImpl.getClass
				// and discards the return value.
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Hides Object.MemberwiseClone with a public method. ObjectImpl.clone runs first for
			/// its effect only, and its result is dropped. The shallow copy from the base method is
			/// what is returned, so the copy refers to the same command map.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// The text form comes from ObjectImpl.jloToString instead of the default
			/// Object.ToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Refined Projected Edge
		/// <summary>
		/// Create Refined Projected Edge
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class RefineEdgeFunction : UnaryFunction
		{
			/// <summary>
			/// The command map this function was created for. It is assigned once in the
			/// constructor and shared by reference with any clone.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the refine-projected-edge command that DrawingCommandFactory builds for the
			/// given browser. A non-DrawingBrowser argument fails at the cast.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newRefineProjectedEdge((DrawingBrowser)@object);
			}

			/// <summary>
			/// Keeps the map as given, null included.
			/// </summary>
			public RefineEdgeFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					// Only reached for a null map. The call's result is discarded, and the field
					// has already been set.
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Calls ObjectImpl.clone, then returns base.MemberwiseClone's shallow copy, so both
			/// objects hold the same commandMap reference.
			/// </summary>
			[JavaFlags(4227077),JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create “base” View
		/// <summary>
		/// Create "base" View
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ProjectDraftViewFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map, set by the constructor.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Creates the base-view projection command through
			/// DrawingCommandFactory.newProjectDraftView for the cast browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newProjectDraftView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Saves the owning map before the null check, so the field is set in both branches.
			/// </summary>
			public ProjectDraftViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy: the ObjectImpl.clone result is ignored, and the returned object shares
			/// the commandMap field with this one.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// String form supplied by ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Sheet “Base” Views
		/// <summary>
		/// Create Sheet "base" Views
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ProjectSheetDraftViewsFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map, shared with clones.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Differs from ProjectDraftViewFunction only in the factory call. It returns the
			/// sheet-wide newProjectSheetDraftViews command for the browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newProjectSheetDraftViews((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the map, then passes a null map to ObjectImpl.getClass.
			/// </summary>
			public ProjectSheetDraftViewsFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Returns base.MemberwiseClone after an ObjectImpl.clone call whose result is not
			/// used.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// ToString goes through ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Reproject Outdated Views
		/// <summary>
		/// Reproject Outdated Views
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ReprojectOutdatedViewsFunction : UnaryFunction
		{
			/// <summary>
			/// Command map given at construction.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DrawingCommandFactory.newReprojectOutdatedViews for the browser. The
			/// argument must be a DrawingBrowser or null, or the cast throws.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newReprojectOutdatedViews((DrawingBrowser)@object);
			}

			/// <summary>
			/// Keeps the map reference, then takes the null branch when no map was given.
			/// </summary>
			public ReprojectOutdatedViewsFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// The clone is shallow, so it keeps pointing at the original command map.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates string conversion to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Manage Design Properties
		/// <summary>
		/// Manage Design Properties
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ManageDesignPropertiesFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map for this design-properties function.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Builds the manage-design-properties command from DrawingCommandFactory for the cast
			/// browser and returns it as object.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newManageDesignProperties((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the map as given, null included.
			/// </summary>
			public ManageDesignPropertiesFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// ObjectImpl.clone is invoked for its effect, then the base shallow copy is returned.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Uses ObjectImpl.jloToString for the text form.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Standard 3-View Drawings
		/// <summary>
		/// Create Standard 3-View Drawings
		/// </summary>
		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ThreeViewFunction : UnaryFunction
		{
			/// <summary>
			/// Command map kept by the constructor. From this class through ExplodeBlockFunction,
			/// execute calls DraftCommandFactory instead of DrawingCommandFactory.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the standard three-view command that DraftCommandFactory.newStandard3View
			/// makes for the browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newStandard3View((DrawingBrowser)@object);
			}

			/// <summary>
			/// Saves the owning map, null or not.
			/// </summary>
			public ThreeViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy sharing the commandMap reference. The ObjectImpl.clone result is
			/// dropped.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Text form from ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Auxiliary View
		/// <summary>
		/// Create Auxiliary View
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class AuxiliaryViewFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DraftCommandFactory.newAuxiliaryView for the cast browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newAuxiliaryView((DrawingBrowser)@object);
			}

			/// <summary>
			/// The map is stored before the null test, so a null map leaves the field null.
			/// </summary>
			public AuxiliaryViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Returns the base shallow copy after calling ObjectImpl.clone.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Partial View
		/// <summary>
		/// Create Partial View
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32), InnerAttribute]
		public class PartialViewFunction : UnaryFunction
		{
			/// <summary>
			/// Command map supplied at construction.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the partial-view command from DraftCommandFactory for the browser argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newPartialView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Keeps the map reference, null included.
			/// </summary>
			public PartialViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy. The original and the clone share the command map.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// ObjectImpl.jloToString supplies the string.
			/// </summary>
			[JavaFlags(4227073)]

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Detail View
		/// <summary>
		/// Create Detail View
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class DetailViewFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map, shared with clones.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DraftCommandFactory.newDetailView for the cast browser. A wrong argument
			/// type throws at the cast.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newDetailView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the given map, then handles a null one through ObjectImpl.getClass.
			/// </summary>
			public DetailViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// The ObjectImpl.clone result is ignored, and the base shallow copy is returned.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// String conversion via ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Section View
		/// <summary>
		/// Create Section View
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class SectionViewFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the section-view command built by DraftCommandFactory.newSectionView.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newSectionView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Saves the map reference as given.
			/// </summary>
			public SectionViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Returns a shallow copy that keeps the same commandMap.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Reverse Section View
		/// <summary>
		/// Create Reverse Section View
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ReverseSectionViewFunction : UnaryFunction
		{
			/// <summary>
			/// Command map given at construction.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Same shape as SectionViewFunction.execute, but it calls newReverseSectionView.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newReverseSectionView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the map, null or not.
			/// </summary>
			public ReverseSectionViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// ObjectImpl.clone is called for its effect only. The result is base.MemberwiseClone's
			/// shallow copy.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Text form from ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Broken View
		/// <summary>
		/// Create Broken View
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute, JavaFlags(32)]
		public class BrokenViewFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DraftCommandFactory.newBrokenView for the cast browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newBrokenView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Keeps the map reference, with a null map passed to ObjectImpl.getClass.
			/// </summary>
			public BrokenViewFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy sharing the commandMap field.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Uses ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Create Broken View
		/// <summary>
		/// Create Broken View
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class BrokenViewItemFunction : UnaryFunction
		{
			/// <summary>
			/// Command map set by the constructor.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Calls the same factory method as BrokenViewFunction.execute, so for the same browser
			/// both functions return a command from newBrokenView.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newBrokenView((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the owning map as given.
			/// </summary>
			public BrokenViewItemFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Returns the base shallow copy after an ObjectImpl.clone call.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Explode Block
		/// <summary>
		/// Explode Block
		/// </summary>
		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ExplodeBlockFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the explode-block command that DraftCommandFactory builds for the browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DraftCommandFactory.newExplodeBlock((DrawingBrowser)@object);
			}

			/// <summary>
			/// Saves the map before the null check.
			/// </summary>
			public ExplodeBlockFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy, so the clone keeps the same commandMap.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// String comes from ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Edit Drawing Table
		/// <summary>
		/// Edit Drawing Table
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class ActivateTableFunction : UnaryFunction
		{
			/// <summary>
			/// Command map kept for this table function. From here to the end of the file, execute
			/// calls DrawingCommandFactory again.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DrawingCommandFactory.newEditDrawingTable for the cast browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newEditDrawingTable((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the given map, null included.
			/// </summary>
			public ActivateTableFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// ObjectImpl.clone runs first, then the base shallow copy is returned.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Insert General Table
		/// <summary>
		/// Insert General Table
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class InsertGeneralTableFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the insert-general-table command for the browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newInsertGeneralTable((DrawingBrowser)@object);
			}

			/// <summary>
			/// Keeps the map reference as passed.
			/// </summary>
			public InsertGeneralTableFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy sharing the command map.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Text form from ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Insert Row Above
		/// <summary>
		/// Insert Row Above
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32), InnerAttribute]
		public class InsertRowAboveFunction : UnaryFunction
		{
			/// <summary>
			/// Command map from the constructor.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DrawingCommandFactory.newInsertRowAbove for the cast browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newInsertRowAbove((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the map, then passes a null one to ObjectImpl.getClass.
			/// </summary>
			public InsertRowAboveFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy. The ObjectImpl.clone result is not used.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Insert Row Below
		/// <summary>
		/// Insert Row Below
		/// </summary>
		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class InsertRowBelowFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Mirror of InsertRowAboveFunction.execute, calling newInsertRowBelow instead.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newInsertRowBelow((DrawingBrowser)@object);
			}

			/// <summary>
			/// Saves the map reference, null or not.
			/// </summary>
			public InsertRowBelowFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Returns base.MemberwiseClone after ObjectImpl.clone.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// String via ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Insert Column Left
		/// <summary>
		/// Insert Column Left
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class InsertColumnLeftFunction : UnaryFunction
		{
			/// <summary>
			/// Command map given at construction.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DrawingCommandFactory.newInsertColumnLeft for the browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newInsertColumnLeft((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the map as given.
			/// </summary>
			public InsertColumnLeftFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy keeping the same commandMap.
			/// </summary>
			[JavaFlags(4227077),JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Insert Column Right
		/// <summary>
		/// Insert Column Right
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class InsertColumnRightFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns the insert-column-right command built for the cast browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newInsertColumnRight((DrawingBrowser)@object);
			}

			/// <summary>
			/// Keeps the map reference, null included.
			/// </summary>
			public InsertColumnRightFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// ObjectImpl.clone for its effect, then the base shallow copy.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Text form from ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Remove Rows and Columns
		/// <summary>
		/// Remove Rows and Columns
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public class DeleteRowsColumnsFunction : UnaryFunction
		{
			/// <summary>
			/// Command map set once by the constructor.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DrawingCommandFactory.newRemoveRowsColumns for the browser.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newRemoveRowsColumns((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the map before testing it for null.
			/// </summary>
			public DeleteRowsColumnsFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

			/// <summary>
			/// Shallow copy sharing the command map.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Delegates to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Remove Drawing Table
		/// <summary>
		/// Remove Drawing Table
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), JavaFlags(32)]
		public partial class DeleteTableFunction : UnaryFunction
		{
			/// <summary>
			/// Owning command map for the table-removal function.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditDrawingCommandMap commandMap;

			/// <summary>
			/// Returns DrawingCommandFactory.newRemoveDrawingTable for the cast browser. A
			/// non-DrawingBrowser argument throws at the cast.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newRemoveDrawingTable((DrawingBrowser)@object);
			}

			/// <summary>
			/// Stores the given map. A null map is also passed to ObjectImpl.getClass, whose result
			/// is dropped.
			/// </summary>
			public DeleteTableFunction(EditDrawingCommandMap commandMap)
			{
				this.commandMap = commandMap;
				if (commandMap == null)
				{
					ObjectImpl.getClass(commandMap);
				}
			}

		}

		#endregion

	}
}
