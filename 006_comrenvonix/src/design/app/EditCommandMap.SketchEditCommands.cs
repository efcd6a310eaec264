/*
 * Defines function objects nested in EditCommandMap that implement com.fenvovio.jgl.UnaryFunction.
 * Most of them turn a DesignEditor, passed in as a plain object, into a sketch command through one
 * static factory call and return that command unchanged. Every constructor stores the
 * EditCommandMap it receives before testing it for null. Most classes call
 * EngineeringCommandFactory, while ProjectFunction, InsertAxisFunction and InsertPointFunction
 * call SketchCommandFactory. The three Mode classes and SketchBsplineModRemKnotFunction share one
 * B-spline factory method and differ only in the integer they pass. Apart from that map reference
 * the instances hold no state, and after construction their calls need no particular order.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.ComponentModel;
using com.renvonix.engineering.app;

namespace com.renvonix.design.app {
public partial class EditCommandMap : ViewCommandMap
{
	public partial class SketchRefBSplineCpFunction : com.fenvovio.jgl.UnaryFunction
	{
		/// <summary>
		/// Stores the owning map before the null test, so owner is already set, possibly to null,
		/// when the test below runs.
		/// </summary>
		public SketchRefBSplineCpFunction(EditCommandMap map)
			:base()
		{
			owner = map;
			if (map == null)
			{
				
					// Only a null map reaches this call, and its return value is discarded; a
					// non-null map skips the branch and the constructor ends with owner set.
					ObjectImpl.getClass(map);
			}
		}

		/// <summary>
		/// The attribute records CloneNotSupportedException as a thrown exception, but C# does not
		/// enforce it, so callers are not required to catch anything.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// ObjectImpl.clone runs first and its result is dropped, so the object returned is
			// always the one produced by base.MemberwiseClone on the next line.
			ObjectImpl.clone(this);
			// Shallow copy: the copy shares the same owner reference as this instance.
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			// The text comes entirely from ObjectImpl.jloToString, and this override adds nothing
			// of its own to it.
			return ObjectImpl.jloToString(this);
		}
	}

	/// <summary>
	/// Builds the interpolation-point B-spline sketch command. It is one of two classes here that
	/// pass a second argument, the constant true, to their factory method.
	/// </summary>
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public class BSplineFromInterpolationPointsFunction : com.fenvovio.jgl.UnaryFunction
	{
		/// <summary>
		/// Set once by the constructor and never reassigned afterwards. A copy made by
		/// MemberwiseClone points at the same EditCommandMap instead of a copy of it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		/// <summary>
		/// The argument must be a DesignEditor or null. Any other runtime type makes the cast throw
		/// InvalidCastException before the factory is called, and null passes through the cast as a
		/// null editor.
		/// </summary>
		public virtual object execute(object @object)
		{
			// The flag is fixed at true and cannot be changed by the caller. Whatever the factory
			// returns becomes the function's result without further handling.
			return EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)@object, true);
		}

		public BSplineFromInterpolationPointsFunction(EditCommandMap map)
			:base()
		{
			// The assignment comes before the null test, the same order that
			// SketchRefBSplineCpFunction's constructor uses for owner.
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The object returned is a shallow copy, so the original and the copy share one
			// commandMap reference.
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
	/// Has the same shape as BSplineFromInterpolationPointsFunction, but the command comes from
	/// newSketchSplineFromReferencePoints.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[Inner]
	[JavaFlags(32)]
	public class SplineFromReferencePointsFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// Like the interpolation-point function, this call also passes the constant true as
			// its second argument.
			return EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)@object, true);
		}

		public SplineFromReferencePointsFunction(EditCommandMap map)
			:base()
		{
			// Stores the map even when it is null; the branch below is the only place that handles
			// that case.
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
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

	/// <summary>
	/// From this class onward, up to the B-spline modification classes, each factory call takes
	/// only the editor and passes no flag or mode.
	/// </summary>
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public class DirectCoordinateEntryFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// The editor is passed straight through after the cast, with no check beyond what the
			// cast itself does.
			return EngineeringCommandFactory.newSketchDirectCoordinateEntry((DesignEditor)@object);
		}

		public DirectCoordinateEntryFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps newSketchTranslation. Apart from the factory method it calls, it is the same as the
	/// neighbouring classes.
	/// </summary>
	[Inner]
	[JavaFlags(32)]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class TranslationFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchTranslation((DesignEditor)@object);
		}

		public TranslationFunction(EditCommandMap map)
			:base()
		{
			// Captures the map passed in; nothing in this class writes to commandMap again later.
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps newSketchRotation, following the same pattern as TranslationFunction just above.
	/// </summary>
	[Inner]
	[JavaFlags(32)]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class RotationFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// With a null argument the cast still succeeds, so the factory receives a null
			// DesignEditor.
			return EngineeringCommandFactory.newSketchRotation((DesignEditor)@object);
		}

		public RotationFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Forms a pair with ConvertConstructionPrimitivesFunction. The two differ only in which
	/// EngineeringCommandFactory method execute calls.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	[Inner]
	public class ConvertRegularPrimitivesFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchConvertRegularPrimitives((DesignEditor)@object);
		}

		public ConvertRegularPrimitivesFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// The counterpart of ConvertRegularPrimitivesFunction; here the command comes from
	/// newSketchConvertConstructionPrimitives.
	/// </summary>
	[Inner]
	[JavaFlags(32)]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class ConvertConstructionPrimitivesFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchConvertConstructionPrimitives((DesignEditor)@object);
		}

		public ConvertConstructionPrimitivesFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// Duplicates this function object, not the command it produces. Each call to execute
			// builds a new command through the factory.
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
	/// Wraps newSketchExtend; it takes only the editor and adds nothing else.
	/// </summary>
	[Inner]
	[JavaFlags(32)]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class ExtendFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchExtend((DesignEditor)@object);
		}

		public ExtendFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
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

	/// <summary>
	/// Wraps newSketchTrim and follows the same single-argument pattern as ExtendFunction.
	/// </summary>
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public class TrimFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchTrim((DesignEditor)@object);
		}

		public TrimFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps newSketchOffset, taking the editor as its only input.
	/// </summary>
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public class OffsetFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchOffset((DesignEditor)@object);
		}

		public OffsetFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps newSketchMirror; execute takes no parameter other than the editor.
	/// </summary>
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public class MirrorFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchMirror((DesignEditor)@object);
		}

		public MirrorFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps newSketchFillet, again as a single factory call with the editor only.
	/// </summary>
	[JavaFlags(32)]
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class FilletFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchFillet((DesignEditor)@object);
		}

		public FilletFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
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

	/// <summary>
	/// Unlike the classes before it, this class and the two insert classes after it build their
	/// commands through SketchCommandFactory instead of EngineeringCommandFactory.
	/// </summary>
	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public class ProjectFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// Calls the SketchCommandFactory method with the same cast-and-return steps as the
			// engineering-factory classes.
			return SketchCommandFactory.newSketchProject((DesignEditor)@object);
		}

		public ProjectFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps SketchCommandFactory.newSketchInsertAxis and otherwise matches ProjectFunction.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	[Inner]
	public class InsertAxisFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return SketchCommandFactory.newSketchInsertAxis((DesignEditor)@object);
		}

		public InsertAxisFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Wraps SketchCommandFactory.newSketchInsertPoint. It is the last of the three classes that
	/// use SketchCommandFactory.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	[Inner]
	public class InsertPointFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return SketchCommandFactory.newSketchInsertPoint((DesignEditor)@object);
		}

		public InsertPointFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// Goes back to EngineeringCommandFactory and wraps newSketchChamfer.
	/// </summary>
	[JavaFlags(32)]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[Inner]
	public class ChamferFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchChamfer((DesignEditor)@object);
		}

		public ChamferFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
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

	/// <summary>
	/// Wraps newSketchLinearPattern and forms a pair with SketchCircularPatternFunction, which
	/// follows.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	[Inner]
	public class SketchLinearPatternFunction : com.fenvovio.jgl.UnaryFunction
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchLinearPattern((DesignEditor)@object);
		}

		public SketchLinearPatternFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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

	/// <summary>
	/// The counterpart of SketchLinearPatternFunction; it calls newSketchCircularPattern with the
	/// same single argument.
	/// </summary>
	[JavaFlags(32)]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[Inner]
	public class SketchCircularPatternFunction : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			return EngineeringCommandFactory.newSketchCircularPattern((DesignEditor)@object);
		}

		public SketchCircularPatternFunction(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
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

	/// <summary>
	/// The first of three Mode classes that call newSketchModifyBSplineCurve. Across them and
	/// SketchBsplineModRemKnotFunction, the integer argument is the only difference.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	[Inner]
	public class ModifyBSplineCurveMode1Function : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// For example, execute(editor) here becomes newSketchModifyBSplineCurve(editor, 1).
			return EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor)@object, 1);
		}

		public ModifyBSplineCurveMode1Function(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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
	[JavaFlags(32)]
	[Inner]
	public class ModifyBSplineCurveMode2Function : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// Same call as in the Mode1 class with 2 in place of 1, so execute(editor) becomes
			// newSketchModifyBSplineCurve(editor, 2).
			return EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor)@object, 2);
		}

		public ModifyBSplineCurveMode2Function(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}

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
	[JavaFlags(32)]
	[Inner]
	public class ModifyBSplineCurveMode3Function : com.fenvovio.jgl.UnaryFunction
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// Passes 3; otherwise the call is identical to those in the Mode1 and Mode2 classes.
			return EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor)@object, 3);
		}

		public ModifyBSplineCurveMode3Function(EditCommandMap map)
			:base()
		{
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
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

	[Inner]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[JavaFlags(32)]
	public partial class SketchBsplineModRemKnotFunction : com.fenvovio.jgl.UnaryFunction
	{
		/// <summary>
		/// Holds the same kind of map reference as the other classes, set by the constructor below.
		/// </summary>
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private EditCommandMap commandMap;

		public virtual object execute(object @object)
		{
			// Passes 4, so together with the three Mode classes this factory method receives the
			// values 1 through 4 from four separate classes.
			return EngineeringCommandFactory.newSketchModifyBSplineCurve((DesignEditor)@object, 4);
		}

		public SketchBsplineModRemKnotFunction(EditCommandMap map)
			:base()
		{
			// Stores the map before the null test, the same order as every other constructor here.
			commandMap = map;
			if (map == null)
			{
				
					ObjectImpl.getClass(map);
			}
		}
	}
}
}
