/*
 * Wraps sketch, B-spline, annotation, layer and setting commands as function objects nested in
 * SheetMetalEditCommandMap. Each nested class implements UnaryFunction, and its execute method
 * takes the editor as a plain object, casts it to DesignEditor and returns whatever a command
 * factory builds for that editor. All the classes share one shape: the constructor records the
 * enclosing map, MemberwiseClone returns a shallow copy, and most delegate ToString to ObjectImpl.
 * Beyond that map reference no class holds state, and execute never writes to it. The four
 * B-spline classes call one factory method and differ only in the integer they pass.
 */
using System;
using System.ComponentModel;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.app
{
	public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
	{
		/// <summary>
		/// Turns an editor into a linear-pattern sketch command through execute; the other members
		/// are the plumbing that every sibling class repeats.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchLinearPatternFunction : UnaryFunction
		{
			/// <summary>
			/// The argument must be a DesignEditor or null. Any other type makes the cast throw
			/// InvalidCastException before the factory runs, while null passes the cast and reaches
			/// newSketchLinearPattern as is. The factory's result is returned without wrapping or
			/// checking.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchLinearPattern((DesignEditor) @object);
			}
			
			/// <summary>
			/// The enclosing map is the only input. It is stored before the null test, so the field
			/// is already set, possibly to null, when ObjectImpl.getClass is called on the null
			/// reference.
			/// </summary>
			public SketchLinearPatternFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			/// <summary>
			/// Hides the protected object.MemberwiseClone with a public virtual method of the same
			/// name, so code outside the class can copy the function. It first hands this to
			/// ObjectImpl.clone and discards that result, then returns base.MemberwiseClone(). That
			/// is a shallow copy, so its commandMap points at the same map as the original.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// The text is whatever ObjectImpl.jloToString builds for this instance; nothing
			/// specific to this class is added here.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			/// <summary>
			/// Back-reference to the owning SheetMetalEditCommandMap. It is private to this nested
			/// class and written only in the constructor, so it never changes after construction.
			/// EditorBrowsable(Never) keeps it out of editor member lists.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Same layout as the linear-pattern function, but the command comes from
		/// newSketchCircularPattern; construction, copying and text behave identically.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchCircularPatternFunction : UnaryFunction
		{
			/// <summary>
			/// Nothing is cached on the instance, so every call goes back to
			/// newSketchCircularPattern with the freshly cast editor. A null argument is forwarded
			/// as null.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchCircularPattern((DesignEditor) @object);
			}
			
			/// <summary>
			/// Assigns the back-reference before the null test, the same order every sibling
			/// constructor uses.
			/// </summary>
			public SketchCircularPatternFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			/// <summary>
			/// The clone and the original share one enclosing map, because base.MemberwiseClone
			/// copies the reference and not the map it points to.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// The only class here whose command comes from newSketchAnalyzeBlock; otherwise it mirrors
		/// its siblings.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchAnalyzeFunction : UnaryFunction
		{
			/// <summary>
			/// The cast is done inline in the argument list, so a wrong argument type fails here
			/// and never reaches the factory.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchAnalyzeBlock((DesignEditor)@object);
			}
			
			/// <summary>
			/// Stores the map first, then runs the null test.
			/// </summary>
			public SketchAnalyzeFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the auto-dimension sketch command for an editor; the class has no state beyond
		/// the map reference.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchAutoDimensionFunction : UnaryFunction
		{
			/// <summary>
			/// Returns newSketchAutoDimension's result directly, so a null from the factory reaches
			/// the caller unchanged.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchAutoDimension((DesignEditor) @object);
			}
			
			public SketchAutoDimensionFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the command that newPolarSnapAndConstraintSettings builds for the editor; it
		/// does not touch the settings itself.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class PolarSnapAndConstraintSettingsFunction : UnaryFunction
		{
			/// <summary>
			/// Every call casts the object and asks the factory again; no settings are read or kept
			/// on this instance.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newPolarSnapAndConstraintSettings((DesignEditor) @object);
			}
			
			public PolarSnapAndConstraintSettingsFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// First of four B-spline classes. All four call newSketchModifyBSplineCurve and differ
		/// only in the integer second argument, which is 1 here. Keeping each value in its own
		/// class makes each one a separate UnaryFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchBSplineModCtrlPtFunction : UnaryFunction
		{
			/// <summary>
			/// Passes 1. If this literal were changed to match a sibling's 2, 3 or 4, the two
			/// classes would call the factory with identical arguments for the same editor.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor) @object, 1);
			}
			
			/// <summary>
			/// Same constructor as the other classes; the integer mode is fixed in execute and is
			/// not a constructor argument.
			/// </summary>
			public SketchBSplineModCtrlPtFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Second B-spline class; the only difference from its siblings is the value 2 passed to
		/// newSketchModifyBSplineCurve.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchBSplineModCrvPtFunction : UnaryFunction
		{
			/// <summary>
			/// The editor is cast and paired with the literal 2; no other input reaches the
			/// factory.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor) @object, 2);
			}
			
			public SketchBSplineModCrvPtFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Third B-spline class, passing 3 to the shared factory method.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchBSplineModInsKnotFunction : UnaryFunction
		{
			/// <summary>
			/// Uses the literal 3, distinct from the 1, 2 and 4 used by the other B-spline classes.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor) @object, 3);
			}
			
			public SketchBSplineModInsKnotFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Fourth B-spline class, passing 4 to the shared factory method.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchBSplineModRemKnotFunction : UnaryFunction
		{
			/// <summary>
			/// Uses the literal 4. Like the other three, it returns the factory result without
			/// inspecting it.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor) @object, 4);
			}
			
			public SketchBSplineModRemKnotFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// The first class here that gets its command from DesignCommandFactory rather than
		/// EngineeringCommandFactory; the call shape is otherwise the same.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class EquationFunction : UnaryFunction
		{
			/// <summary>
			/// newEditEquation receives the cast editor. A non-DesignEditor argument fails at the
			/// cast, and null is passed through.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.design.app.DesignCommandFactory.newEditEquation((DesignEditor) @object);
			}
			
			public EquationFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the direct coordinate entry command from EngineeringCommandFactory for the
		/// given editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class DirectCoordinateEntryFunction : UnaryFunction
		{
			/// <summary>
			/// Returns newSketchDirectCoordinateEntry's result as is; this instance is not changed
			/// by the call.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchDirectCoordinateEntry((DesignEditor) @object);
			}
			
			public DirectCoordinateEntryFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the translation sketch command; it pairs with the rotation function below,
		/// which has the same structure.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchTranslationFunction : UnaryFunction
		{
			/// <summary>
			/// Calls newSketchTranslation with the cast editor and returns its result unchanged.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchTranslation((DesignEditor) @object);
			}
			
			public SketchTranslationFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the rotation sketch command; it differs from the translation function only in
		/// the factory method it calls.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SketchRotationFunction : UnaryFunction
		{
			/// <summary>
			/// Calls newSketchRotation with the cast editor and returns its result unchanged.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRotation((DesignEditor) @object);
			}
			
			public SketchRotationFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// The only class here that calls SketchCommandFactory without a namespace qualifier. The
		/// name resolves through com.renvonix.design.app or the using directives, so moving either
		/// would change which type is called.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class EditDimensionFunction : UnaryFunction
		{
			/// <summary>
			/// newEditDimension receives the cast editor; a null argument is forwarded.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return SketchCommandFactory.newEditDimension((DesignEditor) @object);
			}
			
			public EditDimensionFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the properties command from EngineeringCommandFactory.newShowProperties for the
		/// editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class EngineeringPropertiesFunction : UnaryFunction
		{
			/// <summary>
			/// The result is returned without a check, so a null from the factory reaches the
			/// caller.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newShowProperties((DesignEditor) @object);
			}
			
			public EngineeringPropertiesFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the command that EngineeringCommandFactory.newSetLayerSelection builds; the
		/// class does not pick a layer itself.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SetLayerFunction : UnaryFunction
		{
			/// <summary>
			/// Only the cast editor is passed, so any layer choice comes from the factory or the
			/// editor and not from this instance.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSetLayerSelection((DesignEditor) @object);
			}
			
			public SetLayerFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Produces the command from newToggleRealTimeDimension; this instance keeps no toggle
		/// state, so repeated calls do not alternate anything here.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class ToggleRealTimeDimensionFunction : UnaryFunction
		{
			/// <summary>
			/// Each call builds a fresh command through the factory and returns it as is.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newToggleRealTimeDimension((DesignEditor) @object);
			}
			
			public ToggleRealTimeDimensionFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Second class to use DesignCommandFactory, calling newSnapToGrid with the editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SnapGridFunction : UnaryFunction
		{
			/// <summary>
			/// The cast editor is the only argument; no grid values are held by this function.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.design.app.DesignCommandFactory.newSnapToGrid((DesignEditor) @object);
			}
			
			public SnapGridFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// Despite its class name, execute returns what EngineeringCommandFactory.newNamedBlock
		/// builds.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class CreateCustomSymbolFunction : UnaryFunction
		{
			/// <summary>
			/// The factory result is returned unchanged; an argument of the wrong type fails at the
			/// cast.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newNamedBlock((DesignEditor) @object);
			}
			
			public CreateCustomSymbolFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// execute returns what EngineeringCommandFactory.newLabelText builds for the editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class CreateTextnoteFunction : UnaryFunction
		{
			/// <summary>
			/// Casts and forwards in one step; null passes through to newLabelText.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newLabelText((DesignEditor) @object);
			}
			
			public CreateTextnoteFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		/// <summary>
		/// execute returns what EngineeringCommandFactory.newSmartNote builds for the editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class DefineTaggedFieldsFunction : UnaryFunction
		{
			/// <summary>
			/// The factory result is returned without wrapping or checking.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSmartNote((DesignEditor) @object);
			}
			
			public DefineTaggedFieldsFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
		
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public partial class Sketch3DModeFunction : UnaryFunction
		{
			/// <summary>
			/// The only class here whose command comes from SketchXYZCommandFactory in the
			/// sketchXYZ namespace; it calls newSketchMode with the cast editor.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchMode((DesignEditor) @object);
			}
			
			/// <summary>
			/// Constructs like its siblings: the map reference is stored first, then the null test
			/// runs.
			/// </summary>
			public Sketch3DModeFunction(SheetMetalEditCommandMap enclosingInstance)
			{
				this.commandMap = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				return ;
			}
			
			/// <summary>
			/// Like the other classes, it returns a shallow copy after the discarded
			/// ObjectImpl.clone call, so the copy shares commandMap.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Set only by the constructor above; it is the class's only field.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
		}
	}
}
