/*
 * Supplies EditCommandMap with a set of nested UnaryFunction classes, each of which turns a
 * DesignEditor into a command object. Each execute method shown casts its single argument to
 * DesignEditor and passes it to one static factory method. The factories used are
 * EngineeringCommandFactory, DesignCommandFactory, FeatureCommandFactory, SketchCommandFactory and
 * ViewCommandFactory, and execute returns whatever the factory builds unchanged. Each function is
 * built with the EditCommandMap that owns it and keeps that reference in its own private field;
 * the functions share no other state. All classes here carry the same MemberwiseClone and ToString
 * pair, both routed through ObjectImpl.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.app
{
	public partial class EditCommandMap : com.renvonix.design.app.ViewCommandMap
	{
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public partial class SketchBsplineModRemKnotFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Runs ObjectImpl.clone on this instance first, then returns the shallow copy from
			/// base.MemberwiseClone. Being declared public virtual with the same signature, it
			/// hides the protected System.Object method rather than overriding it, so only callers
			/// that see this type reach it.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// Returns the text ObjectImpl.jloToString builds for this instance in place of
			/// System.Object's own ToString result.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
		}
		/// <summary>
		/// Binds its entry to EngineeringCommandFactory.newSketchAnalyzeBlock; execute is the only
		/// place that choice is made.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class SketchAnalyzeFunction : com.fenvovio.jgl.UnaryFunction
		{

			/// <summary>
			/// Owning map passed to the constructor and assigned once there; EditorBrowsable(Never)
			/// keeps it out of editor member lists.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// The argument must be a DesignEditor or null. Any other type makes the cast throw
			/// InvalidCastException before the factory is reached, while null passes the cast and
			/// is handed to the factory as is.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchAnalyzeBlock((DesignEditor)object_Renamed);
			}
			
			/// <summary>
			/// Assigns the field before testing the argument, so enclosingMap is set on every path.
			/// When the argument is null, that null reference is passed to ObjectImpl.getClass and
			/// the call's result is not kept.
			/// </summary>
			public SketchAnalyzeFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			/// <summary>
			/// Same cloning path as the other functions here: ObjectImpl.clone runs on this
			/// instance, then base.MemberwiseClone makes a field-by-field copy. The copy and the
			/// original therefore share one enclosingMap reference rather than holding two maps.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// Text comes from ObjectImpl.jloToString, matching every other function in this set.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
		}
		/// <summary>
		/// Builds the command from EngineeringCommandFactory.newSketchAutoDimension for the editor
		/// it receives.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class SketchAutoDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				// The factory result is held in a local and returned unchanged. execute adds no
				// null check, so if the factory yields null the caller gets null.
				System.Object command = com.renvonix.engineering.app.EngineeringCommandFactory.newSketchAutoDimension(
				(DesignEditor) object_Renamed);
				
				return command;
			}
			
			/// <summary>
			/// Same constructor pattern as the other functions: store the map, then route a null
			/// argument to ObjectImpl.getClass.
			/// </summary>
			public SketchAutoDimensionFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Returns the command from EngineeringCommandFactory.newPolarSnapAndConstraintSettings for
		/// the given editor.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class PolarSnapAndConstraintSettingsFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// The cast is the only check on the argument; no editor state is read here before the
			/// factory call.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newPolarSnapAndConstraintSettings((DesignEditor) object_Renamed);
			}
			
			public PolarSnapAndConstraintSettingsFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Maps its entry to EngineeringCommandFactory.newToggleRealTimeDimension.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class ToggleRealTimeDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// Each call asks the factory anew, and nothing is cached. Two calls with the same
			/// editor therefore get whatever the factory returns on each call, not one shared
			/// command instance.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newToggleRealTimeDimension((DesignEditor) object_Renamed);
			}
			
			public ToggleRealTimeDimensionFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			/// <summary>
			/// ObjectImpl.clone is called before base.MemberwiseClone, so it acts on the original
			/// instance before the copy exists.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Uses DesignCommandFactory.newToggleGrid, not an EngineeringCommandFactory method as
		/// several functions above do.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class ToggleGridFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// A non-DesignEditor argument fails at the cast with InvalidCastException, so the grid
			/// factory only ever sees a DesignEditor or null.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newToggleGrid((DesignEditor) object_Renamed);
			}
			
			public ToggleGridFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// The command built is the one from EngineeringCommandFactory.newNamedBlock. This class is
		/// where its entry is tied to that factory method, whatever its own name suggests.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class CreateCustomSymbolFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// Returns the factory's object typed only as System.Object, so callers that need the
			/// concrete command type must cast it themselves.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newNamedBlock((DesignEditor) object_Renamed);
			}
			
			public CreateCustomSymbolFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Binds its entry to EngineeringCommandFactory.newSmartNote; the class name and the
		/// factory method name differ, and the code follows the factory call.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class DefineTaggedFieldsFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSmartNote((DesignEditor) object_Renamed);
			}
			
			public DefineTaggedFieldsFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Builds the command from EngineeringCommandFactory.newLabelText for the given editor.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class CreateTextnoteFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newLabelText((DesignEditor) object_Renamed);
			}
			
			/// <summary>
			/// Keeps the owning map the same way as the others; the stored reference is the one a
			/// later MemberwiseClone copy shares.
			/// </summary>
			public CreateTextnoteFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// The only function here that draws on FeatureCommandFactory, through newMateDesigns.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class MateDesignsFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// As elsewhere, a null argument passes the cast and reaches newMateDesigns as null.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.FeatureCommandFactory.newMateDesigns((DesignEditor) object_Renamed);
			}
			
			public MateDesignsFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Maps its entry to EngineeringCommandFactory.newEditSelection.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class ModifySelectionFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newEditSelection((DesignEditor) object_Renamed);
			}
			
			public ModifySelectionFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Returns the command from EngineeringCommandFactory.newDelete. It is separate from
		/// DeleteMissingInclusionFunction below, which uses a different factory.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class DeleteFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// Only the single editor argument is passed on; any choice of what to delete is left
			/// to the factory and the editor it receives.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newDelete((DesignEditor) object_Renamed);
			}
			
			public DeleteFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Uses DesignCommandFactory.newDeleteMissingInclusion, not the
		/// EngineeringCommandFactory.newDelete used by DeleteFunction.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class DeleteMissingInclusionFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newDeleteMissingInclusion((DesignEditor) object_Renamed);
			}
			
			public DeleteMissingInclusionFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Binds its entry to DesignCommandFactory.newSuppressFeature.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class SuppressFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// The cast and the factory call are the whole body, so any failure comes from the cast
			/// or from newSuppressFeature itself.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newSuppressFeature((DesignEditor) object_Renamed);
			}
			
			public SuppressFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Calls DesignCommandFactory.newSnapToGrid. ToggleGridFunction calls newToggleGrid
		/// instead, so the two grid entries produce different commands.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class SnapGridFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newSnapToGrid((DesignEditor) object_Renamed);
			}
			
			public SnapGridFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// One of the two functions here built on SketchCommandFactory; this one calls
		/// newEditDimension.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class EditDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// Passes the editor straight through; any dimension lookup is left to
			/// newEditDimension.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.SketchCommandFactory.newEditDimension((DesignEditor) object_Renamed);
			}
			
			public EditDimensionFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// The second SketchCommandFactory user, calling newExplodeBlock for the editor it is
		/// given.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class ExplodeBlockFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.SketchCommandFactory.newExplodeBlock((DesignEditor) object_Renamed);
			}
			
			public ExplodeBlockFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Returns the command from DesignCommandFactory.newEditLayers.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class LayersFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// Every call builds a fresh result through the factory; the function holds no
			/// per-editor state between calls.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newEditLayers((DesignEditor) object_Renamed);
			}
			
			public LayersFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Draws on ViewCommandFactory from the com.renvonix.design.ui namespace, not the app-level
		/// factories used above, through newRename.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class RenameFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.ui.ViewCommandFactory.newRename((DesignEditor) object_Renamed);
			}
			
			public RenameFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Also uses ViewCommandFactory from the ui namespace, here its newQuickConstraintMode
		/// method.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class QuickConstraintFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// As with the other functions, the editor is the only input and the factory result is
			/// returned untouched.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.ui.ViewCommandFactory.newQuickConstraintMode((DesignEditor) object_Renamed);
			}
			
			public QuickConstraintFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Calls DesignCommandFactory.newMemberColor, the same factory method as
		/// SelectMemberColorFunction below, so both entries produce the same kind of command from
		/// the same editor.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class SelectColorFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			/// <summary>
			/// Any change to what this entry builds must be made here and in
			/// SelectMemberColorFunction if the two are to stay alike.
			/// </summary>
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newMemberColor((DesignEditor) object_Renamed);
			}
			
			public SelectColorFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// Second entry bound to DesignCommandFactory.newMemberColor; its execute body is the same
		/// as SelectColorFunction's.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class SelectMemberColorFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return com.renvonix.design.app.DesignCommandFactory.newMemberColor((DesignEditor) object_Renamed);
			}
			
			public SelectMemberColorFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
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
		/// The only function here that passes extra arguments to its factory, calling
		/// DesignCommandFactory.newColorFeatures.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute()]
		public class FeatureColorRightMenuFunction : com.fenvovio.jgl.UnaryFunction
		{

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap enclosingMap;
			
			public virtual System.Object execute(System.Object object_Renamed)
			{
				// Besides the editor, the two flags are fixed at true and false, so every
				// execution builds the color command with the same settings; only the editor
				// varies between calls.
				System.Object command = com.renvonix.design.app.DesignCommandFactory.newColorFeatures((DesignEditor) object_Renamed, true, false);
				
				return command;
			}
			
			public FeatureColorRightMenuFunction(EditCommandMap enclosing_instance)
			{
				enclosingMap = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
			}

			/// <summary>
			/// Shallow copy as in the other functions: the cloned function points at the same
			/// EditCommandMap as the original.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// Delegates to ObjectImpl.jloToString, as every function in this set does.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
		}
	}
}
