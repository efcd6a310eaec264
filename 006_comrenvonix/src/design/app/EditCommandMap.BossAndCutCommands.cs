/*
 * Wraps editor commands as small function objects. Each nested class implements UnaryFunction, so
 * a caller holding a DesignEditor can call execute and receive a newly built command.
 * PasteStamperFunction and SelectAllFunction get their commands from RoutedCommandFactory in
 * com.renvonix.ui, and every other class gets its command from FeatureCommandFactory. In each case
 * execute casts the argument to DesignEditor and returns the factory's result unchanged. Each
 * constructor stores the EditCommandMap it was built for, and cloning and string conversion go
 * through ObjectImpl before any .NET base behaviour. No execute method reads a field, so one
 * instance can serve repeated calls.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.fenvovio.jgl;
using com.renvonix.ui;
namespace com.renvonix.design.app
{
	public partial class EditCommandMap : ViewCommandMap
	{
		public partial class PasteStamperFunction : UnaryFunction
		{
			/// <summary>
			/// The cast to DesignEditor runs before the factory. An argument of any other type
			/// throws InvalidCastException and nothing is built, while a null argument passes the
			/// cast and reaches newPasteStamper as null.
			/// </summary>
			public virtual object execute(object @object)
			{
				// Uses the fully qualified ui factory, unlike the feature classes below, which
				// call FeatureCommandFactory without a qualifier.
				return com.renvonix.ui.RoutedCommandFactory.newPasteStamper((DesignEditor)@object);
			}
			
			/// <summary>
			/// owner is assigned before the null test, so a null pThis is still stored. The
			/// ObjectImpl.getClass call runs only on that null path.
			/// </summary>
			public PasteStamperFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			/// <summary>
			/// Declared public virtual, this hides System.Object.MemberwiseClone rather than
			/// overriding it. ObjectImpl.clone runs first, then base.MemberwiseClone makes a
			/// shallow copy, so the clone shares the same owner reference.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// String form comes from ObjectImpl.jloToString rather than from the default
			/// Object.ToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Same shape as PasteStamperFunction, but execute yields the select-all command, and this
		/// class declares its own owner field.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SelectAllFunction : UnaryFunction
		{
			/// <summary>
			/// Only instance state, written once by the constructor. The EditorBrowsable attribute
			/// hides it from editor browsing, and execute works from its argument alone.
			/// </summary>
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return com.renvonix.ui.RoutedCommandFactory.newSelectAll((DesignEditor)@object);
			}
			
			/// <summary>
			/// Order matters for the stored value: owner takes pThis before the null test, exactly
			/// as in every sibling constructor.
			/// </summary>
			public SelectAllFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// First feature binding: execute hands the editor to FeatureCommandFactory.newBossExtrude
		/// and returns whatever that call builds, typed as object.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BossExtrudeFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Return type is object because UnaryFunction is untyped, so callers must cast the
			/// result back to the command type they expect.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBossExtrude((DesignEditor)@object);
			}
			
			public BossExtrudeFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Revolve variant of the boss bindings, and otherwise identical to BossExtrudeFunction.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BossRevolveFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBossRevolve((DesignEditor)@object);
			}
			
			public BossRevolveFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			/// <summary>
			/// The ObjectImpl.clone call comes before the shallow copy, so whatever it does happens
			/// before any new instance exists.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Sweep variant. The editor passes straight to newBossSweep with no check other than the
		/// cast.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BossSweepFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBossSweep((DesignEditor)@object);
			}
			
			/// <summary>
			/// As in the other bindings, owner is never reassigned after construction, and a copy
			/// made by MemberwiseClone keeps the same map.
			/// </summary>
			public BossSweepFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Loft variant of the boss bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BossLoftFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// A wrong argument type fails here at the cast, so newBossLoft is only ever reached
			/// with a DesignEditor or null.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBossLoft((DesignEditor)@object);
			}
			
			public BossLoftFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Helix variant, the last of the boss bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BossHelixFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBossHelix((DesignEditor)@object);
			}
			
			public BossHelixFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			/// <summary>
			/// The shallow copy made here copies the owner reference without copying the
			/// EditCommandMap it points to.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// First cut binding. It mirrors BossExtrudeFunction but asks the factory for
		/// newCutExtrude.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class CutExtrudeFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Builds a fresh command on every call, because execute caches nothing and reads no
			/// field.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutExtrude((DesignEditor)@object);
			}
			
			public CutExtrudeFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Revolve variant of the cut bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class CutRevolveFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutRevolve((DesignEditor)@object);
			}
			
			/// <summary>
			/// Null pThis is stored as owner, and the getClass call runs only after that
			/// assignment.
			/// </summary>
			public CutRevolveFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Sweep variant of the cut bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class CutSweepFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Same cast-then-delegate path as its siblings, with newCutSweep as the target.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutSweep((DesignEditor)@object);
			}
			
			public CutSweepFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Loft variant of the cut bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class CutLoftFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutLoft((DesignEditor)@object);
			}
			
			public CutLoftFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			/// <summary>
			/// Public and virtual, so subclasses can override this clone entry point, unlike the
			/// protected base method it hides.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Helix variant, the last of the plain cut bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class CutHelixFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Passes the editor on unchanged. Any validation of that editor state is left to
			/// newCutHelix.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutHelix((DesignEditor)@object);
			}
			
			public CutHelixFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// First of the thin bindings. It pairs with BossExtrudeFunction but calls
		/// newThinBossExtrude.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ThinBossExtrudeFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Only the factory method differs from BossExtrudeFunction.execute. The cast and
			/// return handling are identical.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newThinBossExtrude((DesignEditor)@object);
			}
			
			public ThinBossExtrudeFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Thin revolve variant of the boss bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ThinBossRevolveFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newThinBossRevolve((DesignEditor)@object);
			}
			
			/// <summary>
			/// Constructor pattern shared by every binding here: store the map, then call getClass
			/// only when the map is null.
			/// </summary>
			public ThinBossRevolveFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Thin sweep variant of the boss bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ThinBossSweepFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Cast failure surfaces as InvalidCastException from this line, before
			/// newThinBossSweep is entered.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newThinBossSweep((DesignEditor)@object);
			}
			
			public ThinBossSweepFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// First thin cut binding, matching CutExtrudeFunction with the thin factory call.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ThinCutExtrudeFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// The result comes straight from newThinCutExtrude, with no wrapping or null check.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newThinCutExtrude((DesignEditor)@object);
			}
			
			public ThinCutExtrudeFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Thin revolve variant of the cut bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ThinCutRevolveFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// A null editor reaches newThinCutRevolve as null, because a cast of null to a class
			/// type succeeds.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newThinCutRevolve((DesignEditor)@object);
			}
			
			public ThinCutRevolveFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Thin sweep variant, the last of the thin bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ThinCutSweepFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newThinCutSweep((DesignEditor)@object);
			}
			
			public ThinCutSweepFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			/// <summary>
			/// The copy returned here is an instance of ThinCutSweepFunction that shares owner, and
			/// no field is deep-copied.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// First of the three boolean bindings. execute requests newBooleanUnite for the given
		/// editor.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BooleanUniteFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Same single-step delegation as the extrude and cut bindings, so any selection or
			/// operand handling happens inside the factory.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBooleanUnite((DesignEditor)@object);
			}
			
			public BooleanUniteFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Subtract variant of the boolean bindings.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BooleanSubtractFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// The editor is the only input, so which bodies take part is left to
			/// newBooleanSubtract to determine from that editor.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBooleanSubtract((DesignEditor)@object);
			}
			
			public BooleanSubtractFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Intersect variant, the last boolean binding.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class BooleanIntersectFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newBooleanIntersect((DesignEditor)@object);
			}
			
			/// <summary>
			/// owner is set before the null branch, so an instance is created whether or not a map
			/// is supplied, unless the getClass call itself throws.
			/// </summary>
			public BooleanIntersectFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Shell binding routed through the cut-named factory method newCutShell.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class CutShellFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// Cast and delegation match every other feature binding, and only the factory target
			/// changes.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutShell((DesignEditor)@object);
			}
			
			public CutShellFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
		/// Last binding in this group, producing the scale command through FeatureCommandFactory.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class ScaleFunction : UnaryFunction
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private EditCommandMap owner;

			/// <summary>
			/// The editor goes to newScale as is, so no scale factor or other parameter comes from
			/// this object.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newScale((DesignEditor)@object);
			}
			
			public ScaleFunction(EditCommandMap pThis)
			{
				owner = pThis;
				if(pThis == null)
				{
					ObjectImpl.getClass(pThis);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Like the other ToString methods here, this defers entirely to
			/// ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
