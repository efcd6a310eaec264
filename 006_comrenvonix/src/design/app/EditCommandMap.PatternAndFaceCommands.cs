/*
 * Wraps each of a set of feature-editing commands as a UnaryFunction nested in EditCommandMap, so
 * a command can be stored as a value and run later. Every class follows the same shape. Its
 * constructor records the enclosing map. Its execute method casts its single argument to
 * DesignEditor and returns whatever one static FeatureCommandFactory method builds from it.
 * Copying and text conversion go through ObjectImpl. No state is shared between the classes, and
 * execute depends only on its argument, so instances can be created and called in any order.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	public partial class EditCommandMap : ViewCommandMap
	{
		/// <summary>
		/// Binds the cut-hole factory call to the UnaryFunction interface. Each class below repeats
		/// this shape exactly and differs only in which FeatureCommandFactory method its execute
		/// method calls.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class CutHoleFunction : UnaryFunction
		{
			/// <summary>
			/// Holds the EditCommandMap passed to the constructor. Nothing in this class reassigns
			/// it afterwards.
			/// </summary>
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			/// <summary>
			/// The argument must be a DesignEditor. Any other type makes the cast throw
			/// InvalidCastException before the factory runs. A null argument passes the cast and
			/// reaches newCutHole as null. The factory's result is returned unchanged, typed as
			/// object.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCutHole((DesignEditor)@object);
			}
			
			public CutHoleFunction(EditCommandMap paramEditCommandMap)
			{
				// The field is assigned before the null test, so owner holds the argument even
				// when that argument is null.
				owner = paramEditCommandMap;
				// The getClass call runs only when no map was supplied, and its return value is
				// discarded.
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
			}
			
			/// <summary>
			/// Declared public and virtual under the same name as object.MemberwiseClone, so code
			/// holding a variable of this class can copy the function directly.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				// The value returned by ObjectImpl.clone is not kept. The copy handed back comes
				// from the next line.
				ObjectImpl.clone(this);
				// base.MemberwiseClone makes a shallow copy, so the copy's owner field refers to
				// the same EditCommandMap instance as the original's.
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				// The text form comes from ObjectImpl.jloToString rather than from the default
				// object.ToString.
				return ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Same structure as CutHoleFunction. Only the factory method called in execute sets it
		/// apart.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class MoldCavityFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Example: execute(editor), with editor a DesignEditor, returns
				// FeatureCommandFactory.newMoldCavity(editor). execute("x") throws
				// InvalidCastException and builds nothing.
				return FeatureCommandFactory.newMoldCavity((DesignEditor)@object);
			}
			
			public MoldCavityFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// First of five pattern functions: linear, topology linear, circular, topology circular
		/// and mirror. Each maps to its own factory method, so they are not interchangeable.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class LinearPatternFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Calls newLinearPattern, not newTopologyLinearPattern. The two are separate
				// factory entry points.
				return FeatureCommandFactory.newLinearPattern((DesignEditor)@object);
			}
			
			public LinearPatternFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Mirrors LinearPatternFunction line for line but is bound to the topology variant of the
		/// factory call.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class TopologyLinearPatternFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Swapping this call with the one in LinearPatternFunction would change which
				// command the editor receives, even though the two classes are otherwise
				// identical.
				return FeatureCommandFactory.newTopologyLinearPattern((DesignEditor)@object);
			}
			
			public TopologyLinearPatternFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Circular counterpart of LinearPatternFunction, built the same way.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class CircularPatternFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Returns the newCircularPattern result as is. No null check or wrapping happens
				// at this level.
				return FeatureCommandFactory.newCircularPattern((DesignEditor)@object);
			}
			
			public CircularPatternFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Topology variant of the circular pattern, paired with CircularPatternFunction as the
		/// linear pair is.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class TopologyCircularPatternFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// A non-DesignEditor argument fails at the cast, before newTopologyCircularPattern
				// is reached.
				return FeatureCommandFactory.newTopologyCircularPattern((DesignEditor)@object);
			}
			
			public TopologyCircularPatternFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Last of the five pattern functions.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class MirrorPatternFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Forwards to newMirrorPattern and gives back its result as the function's value.
				return FeatureCommandFactory.newMirrorPattern((DesignEditor)@object);
			}
			
			public MirrorPatternFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// First of four insert functions: another instance, design, new part and new sheet metal
		/// part. Like every class here, it takes no input beyond the single editor argument.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[Inner]
		public class InsertAnotherInstanceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// The editor is the only input. Nothing from owner or any other field is passed to
				// newInsertAnotherInstance.
				return FeatureCommandFactory.newInsertAnotherInstance((DesignEditor)@object);
			}
			
			public InsertAnotherInstanceFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Insert function bound to newInsertDesign.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class InsertDesignFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Same cast rule as the other execute methods: a DesignEditor or null gets
				// through, and any other type throws.
				return FeatureCommandFactory.newInsertDesign((DesignEditor)@object);
			}
			
			public InsertDesignFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Insert function bound to newInsertNewPart.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class InsertNewPartFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Whatever newInsertNewPart returns, including null, is passed straight back to
				// the caller.
				return FeatureCommandFactory.newInsertNewPart((DesignEditor)@object);
			}
			
			public InsertNewPartFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Insert function bound to newInsertNewSheetMetalPart, kept apart from
		/// InsertNewPartFunction by its factory call alone.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class InsertNewSheetMetalPartFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Forwards the cast editor to newInsertNewSheetMetalPart.
				return FeatureCommandFactory.newInsertNewSheetMetalPart((DesignEditor)@object);
			}
			
			public InsertNewSheetMetalPartFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// First of four chamfer functions: edge and vertex, each with a separate popup-menu form.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class ChamferEdgeFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Calls newChamferEdge. The popup-menu form below calls newChamferEdgeForPopupMenu
				// instead, so the two classes produce results from different factory methods.
				return FeatureCommandFactory.newChamferEdge((DesignEditor)@object);
			}
			
			public ChamferEdgeFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Binds newExternalCosmeticThread. Apart from that call, it is built exactly like the
		/// others.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[Inner]
		public class ExternalCosmeticThreadFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Example: given a DesignEditor e, this returns
				// FeatureCommandFactory.newExternalCosmeticThread(e), typed as object.
				return FeatureCommandFactory.newExternalCosmeticThread((DesignEditor)@object);
			}
			
			public ExternalCosmeticThreadFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Popup-menu form of ChamferEdgeFunction, with its own class and factory method.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class ChamferEdgeForPopupMenuFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Uses newChamferEdgeForPopupMenu rather than newChamferEdge.
				return FeatureCommandFactory.newChamferEdgeForPopupMenu((DesignEditor)@object);
			}
			
			public ChamferEdgeForPopupMenuFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Vertex chamfer, parallel to ChamferEdgeFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[Inner]
		public class ChamferVertexFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Forwards to newChamferVertex.
				return FeatureCommandFactory.newChamferVertex((DesignEditor)@object);
			}
			
			public ChamferVertexFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Popup-menu form of ChamferVertexFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		[JavaFlags(32)]
		public class ChamferVertexForPopupMenuFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Uses newChamferVertexForPopupMenu. Replacing it with newChamferVertex would make
				// both vertex classes call the same factory method.
				return FeatureCommandFactory.newChamferVertexForPopupMenu((DesignEditor)@object);
			}
			
			public ChamferVertexForPopupMenuFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// First of four face functions: remove, offset, move and push-pull.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		[JavaFlags(32)]
		public class RemoveFaceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Forwards the editor to newRemoveFace and returns the result.
				return FeatureCommandFactory.newRemoveFace((DesignEditor)@object);
			}
			
			public RemoveFaceFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Face function bound to newOffsetFace.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class OffsetFaceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// The cast is the only check made here before newOffsetFace is called.
				return FeatureCommandFactory.newOffsetFace((DesignEditor)@object);
			}
			
			public OffsetFaceFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Face function bound to newMoveFace.
		/// </summary>
		[JavaFlags(32)]
		[Inner]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class MoveFaceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Forwards to newMoveFace. MovePocketFunction below calls a different factory
				// method.
				return FeatureCommandFactory.newMoveFace((DesignEditor)@object);
			}
			
			public MoveFaceFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Face function bound to newPushPullFace.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class PushPullFaceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Returns the newPushPullFace result unchanged.
				return FeatureCommandFactory.newPushPullFace((DesignEditor)@object);
			}
			
			public PushPullFaceFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Binds newMovePocket, separate from the face functions.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[Inner]
		public class MovePocketFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Example: execute(null) reaches newMovePocket with a null editor, because casting
				// null to DesignEditor does not throw.
				return FeatureCommandFactory.newMovePocket((DesignEditor)@object);
			}
			
			public MovePocketFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		/// Binds newRemoveFeature, separate from RemoveFaceFunction.
		/// </summary>
		[Inner]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class RemoveFeatureFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditCommandMap owner;
			
			public virtual object execute(object @object)
			{
				// Forwards to newRemoveFeature, not newRemoveFace.
				return FeatureCommandFactory.newRemoveFeature((DesignEditor)@object);
			}
			
			public RemoveFeatureFunction(EditCommandMap paramEditCommandMap)
			{
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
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
		
		[Inner]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public partial class OffsetRadiusFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditCommandMap owner;
			
			/// <summary>
			/// Forwards the cast editor to newOffsetRadius and returns its result.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newOffsetRadius((DesignEditor)@object);
			}
			
			public OffsetRadiusFunction(EditCommandMap paramEditCommandMap)
			{
				// As in the other constructors, owner is set before the null test and keeps a null
				// argument.
				owner = paramEditCommandMap;
				if (paramEditCommandMap == null)
					ObjectImpl.getClass(paramEditCommandMap);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				// Produces a shallow copy whose owner is shared with the original.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}
