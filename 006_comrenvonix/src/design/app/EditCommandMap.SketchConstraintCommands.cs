/*
 * Defines, inside EditCommandMap, small function objects that turn an editor into a command with
 * one call to EngineeringCommandFactory. Control enters through execute with an untyped argument.
 * That argument is cast to DesignEditor and passed to the factory method that matches the class,
 * and the factory's return value goes back to the caller unchanged. The objects share no state
 * with one another; each keeps only the EditCommandMap given to its constructor. In the classes
 * that define them, copying and string conversion go through ObjectImpl helpers rather than
 * anything class-specific.
 */
namespace com.renvonix.design.app
{
	public partial class EditCommandMap : com.renvonix.design.app.ViewCommandMap
	{
		public partial class InsertGdtFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Assigns the map to owner before testing it for null, so a null map is still stored.
			/// Only afterwards is ObjectImpl.getClass called with the null reference, so whatever
			/// that call does happens after the field is already set.
			/// </summary>
			public InsertGdtFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.owner = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			/// <summary>
			/// A public virtual copy method. ObjectImpl.clone runs first and its return value is
			/// not kept, so the object handed back is the one base.MemberwiseClone produces. The
			/// JavaThrownExceptions attribute records CloneNotSupportedException as an exception
			/// this method may raise.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// The text form comes entirely from ObjectImpl.jloToString; this class adds nothing of
			/// its own to it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // abw
		
		/// <summary>
		/// Builds an insert-note command from an editor. The attributes mark it as an inner class
		/// that implements UnaryFunction.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class InsertNoteFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// The map passed to the constructor, written once there. The EditorBrowsable(Never)
			/// attribute hides this field from editor member lists.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Casts the argument to DesignEditor and returns whatever newInsertNote builds for it.
			/// A null argument passes the cast as null and reaches the factory. A non-null argument
			/// of another type throws InvalidCastException before the factory runs.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertNote((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// The map is stored first and then checked. A null map is kept in the field and also
			/// leads on to ObjectImpl.getClass(null); a non-null map skips that call.
			/// </summary>
			public InsertNoteFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			/// <summary>
			/// The copy comes from base.MemberwiseClone; the preceding ObjectImpl.clone call only
			/// runs for its effect, since its result is dropped.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // abx
		
		/// <summary>
		/// Wraps the horizontal sketch-constraint factory call so it can be passed wherever a
		/// UnaryFunction is expected.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchConstraintsHorizontalFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Set only by the constructor; execute below does not read it.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// For an editor e, execute(e) returns newSketchConstraintHorizontal(e) unchanged. The
			/// cast to DesignEditor is the only check made on the argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintHorizontal((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// Follows the same assign-then-test pattern as the other constructors, so the null
			/// case still reaches ObjectImpl.getClass after the field is written.
			/// </summary>
			public SketchConstraintsHorizontalFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // aby
		
		/// <summary>
		/// Vertical counterpart of the horizontal function; it differs only in the factory method
		/// it calls.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchConstraintsVerticalFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Delegates to newSketchConstraintVertical after casting. A wrong argument type fails
			/// at the cast, not inside the factory.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintVertical((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// Receives the map that is used as this object's owner reference. A null map is
			/// accepted into the field before the ObjectImpl.getClass call.
			/// </summary>
			public SketchConstraintsVerticalFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			/// <summary>
			/// As in the other classes, ObjectImpl.clone runs first, and the returned object comes
			/// from base.MemberwiseClone.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // abz
		
		/// <summary>
		/// Produces parallel-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchConstraintsParallelFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Returns the result of newSketchConstraintParallel for the editor cast from the
			/// argument. Whatever the factory returns, including null, is passed straight back.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintParallel((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// Stores the map before checking it for null.
			/// </summary>
			public SketchConstraintsParallelFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // aca
		
		/// <summary>
		/// Produces perpendicular-constraint commands. Apart from the factory method it calls, its
		/// shape matches the other constraint functions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsPerpendicularFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// The cast to DesignEditor happens before the factory call, so
			/// newSketchConstraintPerpendicular only ever receives a DesignEditor or null.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintPerpendicular((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsPerpendicularFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acb
		
		/// <summary>
		/// Produces tangent-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchConstraintsTangentFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Forwards the cast editor to newSketchConstraintTangent and adds no handling of its
			/// own around the call.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintTangent((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// The map ends up in the field even when it is null; the ObjectImpl.getClass call
			/// follows only in that case.
			/// </summary>
			public SketchConstraintsTangentFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acc
		
		/// <summary>
		/// Produces equal-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchConstraintsEqualFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// The single step is newSketchConstraintEqual on the cast argument. Any exception from
			/// the cast or the factory reaches the caller directly.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintEqual((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// Assigns the map, then calls ObjectImpl.getClass only when the map is null.
			/// </summary>
			public SketchConstraintsEqualFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acd
		
		/// <summary>
		/// Produces collinear-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchConstraintsCollinearFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Hands the editor to newSketchConstraintCollinear and returns that method's result as
			/// an untyped object.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCollinear((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsCollinearFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // ace
		
		/// <summary>
		/// Produces concentric-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchConstraintsConcentricFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Casts the argument and returns newSketchConstraintConcentric for it. No state on
			/// this object is read or changed.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintConcentric((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsConcentricFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			/// <summary>
			/// The copy shares nothing set up by this method beyond what base.MemberwiseClone
			/// returns; the ObjectImpl.clone result is not used.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acf
		
		/// <summary>
		/// Produces coradial-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchConstraintsCoradialFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Returns newSketchConstraintCoradial for the cast editor. The commandMap field plays
			/// no part in the call.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCoradial((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsCoradialFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acg
		
		/// <summary>
		/// Produces midpoint-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsMidpointFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Delegates to newSketchConstraintMidpoint. A non-editor argument throws at the cast
			/// before that call.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintMidpoint((com.renvonix.design.app.DesignEditor) @object);
			}
			
			/// <summary>
			/// Same store-then-check order as the other constructors.
			/// </summary>
			public SketchConstraintsMidpointFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // ach
		
		/// <summary>
		/// Produces symmetric-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsSymmetricFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Passes the editor to newSketchConstraintSymmetric and returns that result unchanged.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintSymmetric((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsSymmetricFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // aci
		
		/// <summary>
		/// Produces intersection-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchConstraintsIntersectionFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Returns newSketchConstraintIntersection for the cast argument, so the result type is
			/// whatever that factory method returns, seen here as object.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintIntersection((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsIntersectionFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acj
		
		/// <summary>
		/// Produces coincident-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchConstraintsCoincidentFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// The cast argument goes to newSketchConstraintCoincident. Calling execute twice with
			/// the same editor makes two separate factory calls, because nothing is cached.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCoincident((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsCoincidentFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // ack
		
		/// <summary>
		/// Produces fixed-constraint commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchConstraintsFixedFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Delegates to newSketchConstraintFixed after the cast, with no further work on the
			/// argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintFixed((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchConstraintsFixedFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			/// <summary>
			/// Follows the same copy path as the other classes: ObjectImpl.clone first, then
			/// base.MemberwiseClone supplies the result.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acl
		
		/// <summary>
		/// Produces quick-dimension commands rather than constraint commands, but uses the same
		/// single-call pattern.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchQuickDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Returns newSketchQuickDimension for the cast editor.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchQuickDimension((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchQuickDimensionFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acm
		
		/// <summary>
		/// Produces ordinate-dimension commands for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class SketchOrdinateDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Casts the argument and forwards it to newSketchOrdinateDimension, whose result is
			/// returned as is.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchOrdinateDimension((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchOrdinateDimensionFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acn
		
		/// <summary>
		/// Despite its name, execute calls newSketchEdit, so the command it produces is whatever
		/// that factory method builds.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SelectSketchFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// For an editor e, execute(e) returns newSketchEdit(e). Both a failed cast and a
			/// failing factory call propagate to the caller.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchEdit((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SelectSketchFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // aco
		
		/// <summary>
		/// Produces the command that newSketchMode builds for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchModeFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Forwards the cast editor to newSketchMode. This object holds no mode of its own; any
			/// state lives in whatever the factory returns.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMode((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchModeFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acp
		
		/// <summary>
		/// Produces the command that newSketchNode builds for an editor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchNodeFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Returns newSketchNode for the cast argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchNode((com.renvonix.design.app.DesignEditor) @object);
			}
			
			public SketchNodeFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acq
		
		/// <summary>
		/// Produces two-point rectangle commands. Unlike the constraint functions, its factory call
		/// takes a second argument, which is fixed at false here.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class SketchRectangleTwoPointFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Always passes false as the second argument to newSketchRectangleTwoPoint, so callers
			/// of execute cannot change it. Only the editor comes from the argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRectangleTwoPoint((com.renvonix.design.app.DesignEditor) @object, false);
			}
			
			/// <summary>
			/// Stores the map, then calls ObjectImpl.getClass when the map is null.
			/// </summary>
			public SketchRectangleTwoPointFunction(com.renvonix.design.app.EditCommandMap commandMap) : base()
			{
				this.commandMap = commandMap;
				if (commandMap == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(commandMap);
			}
			
			/// <summary>
			/// The returned copy comes from base.MemberwiseClone, after a call to ObjectImpl.clone
			/// whose result is not kept.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// String conversion is left to ObjectImpl.jloToString, as in the other classes.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // acr

		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public partial class SketchRectangleThreepointFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Holds the command map that created this function.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.app.EditCommandMap commandMap;
			/// <summary>
			/// Calls newSketchRectangleThreePoint with the cast editor and a fixed false as the
			/// second argument, mirroring the two-point function. A non-editor argument throws at
			/// the cast.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRectangleThreePoint((com.renvonix.design.app.DesignEditor) @object, false);
			}
		} // acs
	} // EditCommandMap
}
