/*
 * Nested function objects turn a DesignEditor into a command object for the enclosing
 * SheetMetalEditCommandMap. Each class with an execute method casts its single argument to
 * DesignEditor and passes it to one static factory method on FeatureCommandFactory or
 * DesignCommandFactory, returning that result unchanged. Every constructor takes the enclosing map
 * and stores it in a private field before any other step, so each instance is bound to one map for
 * its lifetime. A caller builds the function with its map, then calls execute with an editor.
 * Besides that map reference the classes hold no fields, so repeated execute calls on one instance
 * see no state from earlier calls.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
	{
		public partial class ThickenSurfaceFunction : UnaryFunction
		{
			/// <summary>
			/// Binds this function to its enclosing map; the assignment to outer comes before the
			/// null test, so outer holds b even when b is null.
			/// </summary>
			public ThickenSurfaceFunction(SheetMetalEditCommandMap b)
			{
				this.outer = b;
				// The getClass call runs only for a null map and only after outer is set; any
				// exception it raises leaves the constructor unfinished.
				if (b == null)
				{
					ObjectImpl.getClass(b);
				}
			}

			
			/// <summary>
			/// Java-style clone entry point whose attribute lists CloneNotSupportedException.
			/// ObjectImpl.clone(this) is called first and its return value is dropped; the object
			/// returned comes from base.MemberwiseClone, a shallow copy, so the copy shares the
			/// same map reference.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			
			/// <summary>
			/// Replaces the .NET default type-name output with whatever ObjectImpl.jloToString
			/// builds for this instance.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Adapter from an editor to the fillet-edge command; the JavaInterfaces attribute names
		/// UnaryFunction, the one-argument function shape this class implements.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class FilletEdgeFunction : UnaryFunction
		{
			/// <summary>
			/// Enclosing map captured by the constructor; this class assigns it only once, in the
			/// constructor.
			/// </summary>
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// The cast makes a non-null argument of another type throw InvalidCastException before
			/// the factory runs, while a null argument reaches newFilletEdge as a null editor.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newFilletEdge((DesignEditor)@object);
			}

			
			/// <summary>
			/// Stores the map before testing it, so a null b still ends up in owner before the
			/// getClass branch runs.
			/// </summary>
			public FilletEdgeFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
				}
			}

			
			/// <summary>
			/// The value from ObjectImpl.clone is discarded; callers get the shallow
			/// base.MemberwiseClone copy, whose owner points at the same map as the original.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			
			/// <summary>
			/// String form comes entirely from ObjectImpl.jloToString; no field of this class is
			/// read here.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Same shape as FilletEdgeFunction; the only difference is that execute calls
		/// newFilletEdgeForPopupMenu instead of newFilletEdge.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class NewFilletEdgeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Whatever newFilletEdgeForPopupMenu returns, including null, is handed straight back
			/// to the caller with no wrapping or checks.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newFilletEdgeForPopupMenu((DesignEditor)@object);
			}

			
			/// <summary>
			/// Constructor contract matches the other functions here: owner is set first, then a
			/// null map triggers the getClass call.
			/// </summary>
			public NewFilletEdgeFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Chamfer-edge counterpart of FilletEdgeFunction, with identical construction, cloning and
		/// string behaviour.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class ChamferEdgeFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// One cast and one factory call; the editor reference is passed on unchanged, so the
			/// factory sees the same instance the caller supplied.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newChamferEdge((DesignEditor)@object);
			}

			
			public ChamferEdgeFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Pairs with ChamferEdgeFunction as the ForPopupMenu variant; keeping the two classes
		/// separate lets the map bind each factory method to its own function object.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class NewChamferEdgeFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// As in the other execute methods, a wrong argument type fails at the cast, before
			/// newChamferEdgeForPopupMenu is reached.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newChamferEdgeForPopupMenu((DesignEditor)@object);
			}

			
			public NewChamferEdgeFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Adapter for the vertex chamfer command; it differs from ChamferEdgeFunction only in
		/// calling newChamferVertex.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ChamferVertexFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Returns the newChamferVertex result as a plain object; callers that need a specific
			/// command type must cast it themselves.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newChamferVertex((DesignEditor)@object);
			}

			
			public ChamferVertexFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// ForPopupMenu variant of ChamferVertexFunction, built and copied the same way.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class NewChamferVertexFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Delegates to newChamferVertexForPopupMenu; the owner field is not consulted, so the
			/// result depends only on the editor argument and the factory.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newChamferVertexForPopupMenu((DesignEditor)@object);
			}

			
			public NewChamferVertexFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// First of four pattern adapters; linear, circular and the two topology variants all share
		/// this layout and differ only in the factory method named in execute.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class PatternLinearFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// The editor goes to newLinearPattern; the same editor passed twice yields two
			/// separate factory calls, since nothing is stored between calls.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newLinearPattern((DesignEditor)@object);
			}

			
			public PatternLinearFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Circular pattern adapter, identical in structure to PatternLinearFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class PatternCircularFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Forwards to newCircularPattern and returns its result as is.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newCircularPattern((DesignEditor)@object);
			}

			
			public PatternCircularFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Topology-based linear pattern adapter; it is distinct from PatternLinearFunction only
		/// through the factory method it calls.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class TopologyPatternLinearFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// The cast to DesignEditor is the only check made before newTopologyLinearPattern
			/// runs.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newTopologyLinearPattern((DesignEditor)@object);
			}

			
			public TopologyPatternLinearFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Topology-based circular pattern adapter, paired with TopologyPatternLinearFunction.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class TopologyPatternCircularFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Delegates to newTopologyCircularPattern; a null editor is not rejected here and
			/// reaches the factory as null.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newTopologyCircularPattern((DesignEditor)@object);
			}

			
			public TopologyPatternCircularFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Mirror pattern adapter, following the same construction and delegation pattern as the
		/// other pattern functions.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class PatternMirrorFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Returns newMirrorPattern's result directly, with no caching, so each call asks the
			/// factory again.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newMirrorPattern((DesignEditor)@object);
			}

			
			public PatternMirrorFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// First of three face adapters bound to FeatureCommandFactory's face commands; this one
		/// calls newRemoveFace.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class LopremoveFaceFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Single cast then delegation; a non-editor argument throws before newRemoveFace is
			/// reached.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newRemoveFace((DesignEditor)@object);
			}

			
			public LopremoveFaceFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Face adapter that differs from LopremoveFaceFunction only by calling newOffsetFace.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class LopoffsetFaceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Passes the editor unchanged to newOffsetFace and returns whatever comes back.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newOffsetFace((DesignEditor)@object);
			}

			
			public LopoffsetFaceFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Face adapter bound to newMoveFace, completing the set of three face functions in this
		/// part of the map.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class LopmoveFaceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// The returned object is the factory's own result; this method does not inspect or
			/// adjust it.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newMoveFace((DesignEditor)@object);
			}

			
			public LopmoveFaceFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Catalog insertion adapter; like the others it keeps only the owning map.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class CatalogFeatureSmFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Delegates to newInsertCatalogFeature with the cast editor.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newInsertCatalogFeature((DesignEditor)@object);
			}

			
			public CatalogFeatureSmFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Catalog export adapter, the counterpart of CatalogFeatureSmFunction.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class ExportCatalogFeatureFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Delegates to newExportCatalogFeature; argument rules match the other execute
			/// methods: the wrong type throws at the cast, and null is passed through.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newExportCatalogFeature((DesignEditor)@object);
			}

			
			public ExportCatalogFeatureFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Taper adapter for faces and edges; its popup-menu twin follows.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class FaceAndEdgeTaperFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Calls newFaceAndEdgeTaper with the editor and returns the result unchanged.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newFaceAndEdgeTaper((DesignEditor)@object);
			}

			
			public FaceAndEdgeTaperFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// ForPopupMenu variant of FaceAndEdgeTaperFunction, identical except for the factory
		/// method used.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class FaceAndEdgeTaperForPopupMenuFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Delegates to newFaceAndEdgeTaperForPopupMenu with the same cast as the non-popup
			/// variant.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newFaceAndEdgeTaperForPopupMenu((DesignEditor)@object);
			}

			
			public FaceAndEdgeTaperForPopupMenuFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Unlike the feature adapters above, this one builds its command through
		/// DesignCommandFactory rather than FeatureCommandFactory.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class LayersFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Forwards the editor to DesignCommandFactory.newEditLayers and returns its result.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newEditLayers((DesignEditor)@object);
			}

			
			public LayersFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Adapter for the auto-regeneration toggle command.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class AutoRegenerateFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Each call asks newToggleAutoRegeneration for a command; this class holds no flag of
			/// its own, so any toggling state is kept elsewhere.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newToggleAutoRegeneration((DesignEditor)@object);
			}

			
			public AutoRegenerateFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		/// Adapter for the update-on-activate-configuration toggle, built the same way as
		/// AutoRegenerateFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class UpdateOnActiveConfigFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Delegates to newToggleUpdateOnActivateConfiguration, passing the editor cast from
			/// the argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return FeatureCommandFactory.newToggleUpdateOnActivateConfiguration((DesignEditor)@object);
			}

			
			public UpdateOnActiveConfigFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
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
		[InnerAttribute]
		public partial class RegenerateSmFunction : UnaryFunction
		{
			/// <summary>
			/// Enclosing map for RegenerateSmFunction, set once by the constructor below.
			/// </summary>
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			/// <summary>
			/// Like LayersFunction, this goes through DesignCommandFactory, here calling
			/// newRegenerate with the cast editor.
			/// </summary>
			public virtual object execute(object @object)
			{
				return DesignCommandFactory.newRegenerate((DesignEditor)@object);
			}

			
			/// <summary>
			/// Stores the map first and then runs the null-map getClass branch, the same order as
			/// every other constructor in this file.
			/// </summary>
			public RegenerateSmFunction(SheetMetalEditCommandMap b)
			{
				this.owner = b;
				if (b == null)
				{
					ObjectImpl.getClass(b);
				}
			}
		}
	}
}
