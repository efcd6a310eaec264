/*
 * Wraps each sheet-metal modelling command in a small function object that turns a DesignEditor
 * into a command. The commands are boss, cut and thin variants of extrude, revolve, sweep and
 * loft, plus boolean unite, subtract and intersect, shell, hole, trim, thicken and rename. Each
 * nested class implements UnaryFunction and holds a field for the SheetMetalEditCommandMap that
 * encloses it. Its execute method casts the single argument to DesignEditor and returns,
 * unchanged, whatever the matching factory method builds for that editor. No state is shared
 * between the classes or between calls. Where a class defines cloning and ToString, both are
 * routed through the ObjectImpl runtime helpers in the same way.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix.design.ui;
using com.fenvovio.jgl;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.app
{
	public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
	{
		/// <summary>
		/// Maps an editor to a rename command. It is the only function in this file that calls
		/// ViewCommandFactory; all the others call FeatureCommandFactory.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class RenameFunction : UnaryFunction
		{
			// Enclosing map, assigned once by the constructor. A copy made by MemberwiseClone
			// points at the same map instance, not at a copy of it.
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			// The argument must be a DesignEditor or null. Any other runtime type makes the
			// explicit cast throw InvalidCastException before the factory is reached. A null
			// reference passes the cast and is handed to newRename as null.
			public virtual Object execute(Object @object)
			{
				return ViewCommandFactory.newRename((DesignEditor)@object);
			}

			public RenameFunction(SheetMetalEditCommandMap _this)
			{
				// The reference is stored before the null test, so a null map has already been
				// assigned to outer when the check below runs.
				outer = _this;
				// This branch runs only when no enclosing map was supplied. The value returned by
				// getClass is discarded, so the call matters only for what ObjectImpl does when
				// given the null argument.
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				// The result of ObjectImpl.clone is discarded. The object actually returned comes
				// from the base shallow copy, so fields such as outer are shared with the original
				// rather than duplicated.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				// Formatting is delegated to the runtime's jloToString helper, which is passed
				// this instance.
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a boss-extrude command from the editor given to execute. This class and the ones
		/// after it have the same shape and differ mainly in which FeatureCommandFactory method
		/// they call.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BossExtrudeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// The same cast rule as rename applies: an argument that is not a DesignEditor
				// throws, and null is passed on to newBossExtrude.
				return FeatureCommandFactory.newBossExtrude((DesignEditor)@object);
			}

			public BossExtrudeFunction(SheetMetalEditCommandMap _this)
			{
				// The assignment comes before the null branch here too, so the order of the two
				// steps matches every other constructor in this file.
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				// The clone shares the enclosing map with this instance because the base copy is
				// shallow.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Revolve counterpart of the boss extrude function. Execute feeds the cast editor to
		/// newBossRevolve and returns its result unaltered.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BossRevolveFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newBossRevolve((DesignEditor)@object);
			}

			public BossRevolveFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Sweep counterpart of the boss functions; execute passes the cast editor to newBossSweep.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BossSweepFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newBossSweep((DesignEditor)@object);
			}

			public BossSweepFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Loft counterpart of the boss functions; execute passes the cast editor to newBossLoft.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BossLoftFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newBossLoft((DesignEditor)@object);
			}

			public BossLoftFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// First of the cut functions. It has the same structure as the boss functions, with the
		/// cast editor passed to newCutExtrude.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class CutExtrudeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// Nothing is stored between calls, so repeated calls with the same editor each
				// make a separate request to newCutExtrude.
				return FeatureCommandFactory.newCutExtrude((DesignEditor)@object);
			}

			public CutExtrudeFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Cut counterpart of the revolve function; execute calls newCutRevolve with the cast
		/// editor.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class CutRevolveFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newCutRevolve((DesignEditor)@object);
			}

			public CutRevolveFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Cut counterpart of the sweep function; execute calls newCutSweep with the cast editor.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class CutSweepFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newCutSweep((DesignEditor)@object);
			}

			public CutSweepFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Cut counterpart of the loft function; execute calls newCutLoft with the cast editor.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class CutLoftFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// If the argument is not a DesignEditor, the cast fails before newCutLoft is
				// reached.
				return FeatureCommandFactory.newCutLoft((DesignEditor)@object);
			}

			public CutLoftFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// First of the thin variants. Execute calls newThinBossExtrude; the class otherwise
		/// matches the plain boss extrude function.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class ThinBossExtrudeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// The result of the factory is returned as an Object, so callers must cast it back
				// to whatever type they expect.
				return FeatureCommandFactory.newThinBossExtrude((DesignEditor)@object);
			}

			public ThinBossExtrudeFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Thin boss revolve; execute passes the cast editor to newThinBossRevolve.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class ThinBossRevolveFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newThinBossRevolve((DesignEditor)@object);
			}

			public ThinBossRevolveFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Thin boss sweep; execute passes the cast editor to newThinBossSweep. No thin loft
		/// function appears alongside it in this file.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class ThinBossSweepFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newThinBossSweep((DesignEditor)@object);
			}

			public ThinBossSweepFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Thin cut extrude; execute passes the cast editor to newThinCutExtrude.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class ThinCutExtrudeFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// A null editor is passed straight through, so how a null is handled depends on
				// newThinCutExtrude.
				return FeatureCommandFactory.newThinCutExtrude((DesignEditor)@object);
			}

			public ThinCutExtrudeFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Thin cut revolve; execute passes the cast editor to newThinCutRevolve.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class ThinCutRevolveFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newThinCutRevolve((DesignEditor)@object);
			}

			public ThinCutRevolveFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Thin cut sweep; execute passes the cast editor to newThinCutSweep.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class ThinCutSweepFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newThinCutSweep((DesignEditor)@object);
			}

			public ThinCutSweepFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Boolean unite. Execute hands the cast editor to newBooleanUnite, and the result is
		/// returned without inspection.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BooleanUniteFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// The single argument is the only input; this function adds no body selection or
				// other data of its own.
				return FeatureCommandFactory.newBooleanUnite((DesignEditor)@object);
			}

			public BooleanUniteFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Boolean subtract; execute hands the cast editor to newBooleanSubtract.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BooleanSubtractFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// The same cast rule applies: an argument that is not a DesignEditor throws before
				// the factory call.
				return FeatureCommandFactory.newBooleanSubtract((DesignEditor)@object);
			}

			public BooleanSubtractFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Boolean intersect; execute hands the cast editor to newBooleanIntersect.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class BooleanIntersectFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newBooleanIntersect((DesignEditor)@object);
			}

			public BooleanIntersectFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Shell command; execute passes the cast editor to newCutShell.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class CutShellFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// The editor is passed as the only argument, so newCutShell receives no other
				// input from this class.
				return FeatureCommandFactory.newCutShell((DesignEditor)@object);
			}

			public CutShellFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Hole command built through newCutHole. SecondCutHoleFunction calls the same factory
		/// method with the same kind of argument.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class CutHoleFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// Each call makes its own request to newCutHole, and no result is kept on this
				// instance.
				return FeatureCommandFactory.newCutHole((DesignEditor)@object);
			}

			public CutHoleFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Calls newCutHole exactly as CutHoleFunction does. In this file the two classes differ
		/// only in their names.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class SecondCutHoleFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// This is the same call, with the same cast, as in CutHoleFunction's execute.
				return FeatureCommandFactory.newCutHole((DesignEditor)@object);
			}

			public SecondCutHoleFunction(SheetMetalEditCommandMap _this)
			{
				// The constructor stores the map and then runs the same null branch as every other
				// function here.
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Trim command; execute passes the cast editor to newTrimModel.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public class TrimModelFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap outer;

			public virtual Object execute(Object @object)
			{
				// The return value comes straight from the factory, with no wrapping or checks
				// added here.
				return FeatureCommandFactory.newTrimModel((DesignEditor)@object);
			}

			public TrimModelFunction(SheetMetalEditCommandMap _this)
			{
				outer = _this;
				if (_this == null)
				{
					ObjectImpl.getClass(_this);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions(1, new String[]
			{
				"java/lang/CloneNotSupportedException"
			})]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32)]
		[InnerAttribute(0)]
		[JavaInterfaces(1, new String[]
		{
			"com/fenvovio/jgl/UnaryFunction"
		})]
		public partial class ThickenSurfaceFunction : UnaryFunction
		{
			// Enclosing map for the thicken function. It has the same attributes and the same role
			// as the outer field in the other classes.
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap outer;

			// Casts the argument to DesignEditor and returns the result of newThickenSurface. An
			// argument of any other type throws, and null is passed through.
			public virtual Object execute(Object @object)
			{
				return FeatureCommandFactory.newThickenSurface((DesignEditor)@object);
			}
		}
	}
}
