/*
 * Registers sponsors on an AdapterSelector that wrap sketch objects in TreeAdapter nodes. The
 * objects covered are 3D figure primitives, reference points, dimensions, block primitives, block
 * points and other adapters, and each node's text is a localized label plus a running number.
 * registerAllSponsors builds a fresh set of ID keepers on every call and hands them to the
 * sponsors, so numbering starts at 1 for each registration and is shared only where a keeper is
 * shared. Keepers count per exact runtime class, and every getID call advances a counter, so each
 * wrapping consumes a number. Figure labels come from three static SponsoredFactory instances
 * shared by all registrations. The many small label sponsors each return one fixed localized
 * string, whatever object they receive.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using Class = java.lang.Class;


using com.renvonix.utils;

using com.renvonix.ui;

using com.renvonix.design.client.sketchXYZ;

using com.renvonix.design.sketchXYZ;

using com.renvonix.geometry;

using com.renvonix.constraint;

using com.renvonix.engineering;

using com.renvonix.executive.locale;
namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>
	/// Holds only static state and nested types; the entry point is registerAllSponsors, which
	/// needs no instance.
	/// </summary>
	public class SketchXYZAdapterSponsorFactory : Object
	{
		/// <summary>
		/// Base numbering scheme with one counter for every object, whatever its type. getID
		/// ignores its argument, so calls return 1, 2, 3 in order, and the subclasses use this
		/// counter as the fallback for classes they do not recognise.
		/// </summary>
		[JavaFlags(41)]
		public class IDKeeper : Object
		{
			/// <summary>
			/// Protected (JavaFlags 4) so subclasses can fall back to it; after construction it
			/// holds the value the next fallback call will return.
			/// </summary>
			[JavaFlags(4)]
			public int unknownType_ID;
			public virtual int getID(Object newObject)
			{
				// Post-increment returns the current value and then advances: the first call gives
				// 1 and leaves 2 for the next.
				return unknownType_ID++;
			}

			public IDKeeper()
			{
				unknownType_ID = 1;
			}

			/// <summary>
			/// The copy gets its own int counter holding the same value, so original and copy
			/// continue independently and can hand out the same numbers.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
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
		/// Static, so every registration and every sponsor instance shares these factories; the
		/// figure sponsors cast newPossibleInstance's result to string and treat null as no label.
		/// </summary>
		private static readonly SponsoredFactory figureXYZLabelFactory = new SponsoredFactory();
		/// <summary>
		/// Chosen instead of figureXYZLabelFactory when the listener reports a primitive as a
		/// construction primitive.
		/// </summary>
		private static readonly SponsoredFactory referenceFigureXYZLabelFactory = new SponsoredFactory();
		private static readonly SponsoredFactory figureUVLabelFactory = new SponsoredFactory();


		/// <summary>
		/// Creates new keepers on every call, so two selectors registered separately number their
		/// objects independently, each from 1. The selector is stored in every sponsor for the
		/// TreeAdapters it builds, and the listener only in the sponsors that consult it.
		/// </summary>
		public static void registerAllSponsors(AdapterSelector selector, SketchXYZListener listener)
		{
			// One UV keeper serves both the block primitive and block point sponsors, so a point
			// and a figure of the same class draw from the same counter.
			IDKeeper figureUV = new FigureUVIDKeeper();
			IDKeeper figureXYZ = new FigureXYZIDKeeper();
			// A second FigureXYZIDKeeper, separate from figureXYZ, gives construction figures
			// their own sequence: the first construction line and the first ordinary line are both
			// numbered 1.
			IDKeeper referenceFigureXYZ = new FigureXYZIDKeeper();
			IDKeeper dimension = new IDKeeper();
			// Plain keeper for reference points: one running number across all of them, whatever
			// their class.
			IDKeeper unknown = new IDKeeper();

			selector.registerSponsor(newFigurePrimitiveSponsor(selector, listener, referenceFigureXYZ, figureXYZ));
			selector.registerSponsor(newIReferencePointXYZSponsor(selector, listener, unknown));
			selector.registerSponsor(newDimensionSponsor(selector, listener, dimension));
			selector.registerSponsor(newBlockPrimitiveSponsor(selector, listener, figureUV));
			selector.registerSponsor(newBlockPointSponsor(selector, listener, figureUV));
			// The instance sponsor gets no keeper; its text is taken from another adapter instead
			// of a counter.
			selector.registerSponsor(newInstanceSponsor(selector, listener, null));
		}

		/// <summary>
		/// Each helper binds a sponsor to the interface or class it serves through Class.FromType;
		/// all take the same parameters, and only some sponsors keep the listener.
		/// </summary>
		private static FactorySponsor newIReferencePointXYZSponsor(AdapterSelector selector, SketchXYZListener listener, IDKeeper keeper)
		{
			return new ReferencePointXYZSponsor(Class.FromType(typeof(IReferencePointXYZ)), selector, keeper);
		}

		/// <summary>
		/// The keeper parameter is accepted to match the other helpers and is not passed on.
		/// </summary>
		private static FactorySponsor newInstanceSponsor(AdapterSelector selector, SketchXYZListener listener, IDKeeper keeper)
		{
			return new AdapterSponsor(Class.FromType(typeof(IAdapter)), listener, selector);
		}

		private static FactorySponsor newDimensionSponsor(AdapterSelector selector, SketchXYZListener listener, IDKeeper idKeeper)
		{
			return new DimensionSponsor(Class.FromType(typeof(IDimensionPrimitiveXYZ)), selector, idKeeper);
		}

		/// <summary>
		/// Receives both XYZ keepers; the sponsor picks one per object at newInstance time.
		/// </summary>
		private static FactorySponsor newFigurePrimitiveSponsor(AdapterSelector selector, SketchXYZListener listener, IDKeeper referenceFigureIDKeeper, IDKeeper figureIDKeeper)
		{
			return new FigurePrimitiveSponsor(Class.FromType(typeof(IFigurePrimitiveXYZ)), listener, referenceFigureIDKeeper, figureIDKeeper, selector);
		}

		private static FactorySponsor newBlockPrimitiveSponsor(AdapterSelector selector, SketchXYZListener listener, IDKeeper figureIDKeeper)
		{
			return new BlockPrimitiveSponsor(Class.FromType(typeof(SketchBlockPrimitive)), figureIDKeeper, selector);
		}

		private static FactorySponsor newBlockPointSponsor(AdapterSelector selector, SketchXYZListener listener, IDKeeper figureIDKeeper)
		{
			return new BlockPointSponsor(Class.FromType(typeof(SketchBlockPoint)), figureIDKeeper, selector);
		}

		/// <summary>
		/// The outer class has no instance fields, so the copy carries no state; the label
		/// factories are static and stay shared.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Numbers 3D figures per exact runtime class, with separate counters for circular arcs,
		/// lines, nodes, B-spline curves and composite figures. A subclass of one of these fails
		/// the Equals test and falls through to the inherited shared counter.
		/// </summary>
		[JavaFlags(42)]
		private class FigureXYZIDKeeper : IDKeeper
		{
			/// <summary>
			/// These counters start at 0 and are pre-incremented in getID, so the first object of
			/// each class gets 1.
			/// </summary>
			private int circularArcXYZ_ID;
			private int lineXYZ_ID;
			private int nodeXYZ_ID;
			private int bsplineXYZ_ID;
			private int compositeFigureXYZ_ID;

			public override int getID(Object newObject)
			{
				// The class is taken from the object itself, so the declared type of the caller's
				// reference plays no part.
				Class clazz = ObjectImpl.getClass(newObject);
				if (clazz.Equals(Class.FromType(typeof(CircularArcXYZ))))
				{
					return ++circularArcXYZ_ID;
				}

				if (clazz.Equals(Class.FromType(typeof(LineXYZ))))
				{
					return ++lineXYZ_ID;
				}

				if (clazz.Equals(Class.FromType(typeof(NodeXYZ))))
				{
					return ++nodeXYZ_ID;
				}

				if (clazz.Equals(Class.FromType(typeof(BSplineCurveXYZ))))
				{
					return ++bsplineXYZ_ID;
				}

				if (clazz.Equals(Class.FromType(typeof(CompositeFigureXYZ))))
				{
					return ++compositeFigureXYZ_ID;
				}

				// Any other class uses the inherited counter, which starts at 1 and is
				// post-incremented, so its first number is also 1.
				return unknownType_ID++;
			}

			[JavaFlags(2)]
			public FigureXYZIDKeeper()
			{
				circularArcXYZ_ID = 0;
				lineXYZ_ID = 0;
				nodeXYZ_ID = 0;
				bsplineXYZ_ID = 0;
				compositeFigureXYZ_ID = 0;
			}
		}

		/// <summary>
		/// Same scheme for 2D (UV) figures with thirteen per-class counters. Unlike the XYZ keeper
		/// these start at 1 and are post-incremented, which gives the same sequence: the first
		/// object of a class gets 1, the next 2.
		/// </summary>
		[JavaFlags(42)]
		private class FigureUVIDKeeper : IDKeeper
		{
			private int circleUV_ID;
			private int circularArcUV_ID;
			private int ellipseUV_ID;
			private int ellipticalArcUV_ID;
			private int lineUV_ID;
			private int nodeUV_ID;
			private int splineUV_ID;
			private int bsplineUV_ID;
			private int compositeFigureUV_ID;
			private int centerline_ID;
			private int centermark_ID;
			/// <summary>
			/// Counts TappedFigureUV objects.
			/// </summary>
			private int cosmeticThread_ID;
			private int bendCenter_ID;

			public override int getID(Object newObject)
			{
				Class clazz = ObjectImpl.getClass(newObject);
				// Each test is an exact class Equals and the listed classes are distinct, so at
				// most one branch can match and the order of the chain does not change any result.
				if (clazz.Equals(Class.FromType(typeof(CircleUV))))
				{
					return circleUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(CircularArcUV))))
				{
					return circularArcUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(EllipseUV))))
				{
					return ellipseUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(EllipticalArcUV))))
				{
					return ellipticalArcUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(LineUV))))
				{
					return lineUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(NodeUV))))
				{
					return nodeUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(SplineUV))))
				{
					return splineUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(BSplineCurveUV))))
				{
					return bsplineUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(CompositeFigureUV))))
				{
					return compositeFigureUV_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(CenterLineUV))))
				{
					return centerline_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(CenterMarkUV))))
				{
					return centermark_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(TappedFigureUV))))
				{
					return cosmeticThread_ID++;
				}
				else if (clazz.Equals(Class.FromType(typeof(BendCenterFigureUV))))
				{
					return bendCenter_ID++;
				}
				else
				{
					// Unrecognised classes, subclasses of the listed ones included, share the
					// inherited counter.
					return unknownType_ID++;
				}
			}

			[JavaFlags(2)]
			public FigureUVIDKeeper()
			{
				// Starting at 1 with post-increment yields the same first value as the XYZ
				// keeper's 0 with pre-increment.
				circleUV_ID = 1;
				circularArcUV_ID = 1;
				ellipseUV_ID = 1;
				ellipticalArcUV_ID = 1;
				lineUV_ID = 1;
				nodeUV_ID = 1;
				splineUV_ID = 1;
				bsplineUV_ID = 1;
				compositeFigureUV_ID = 1;
				centerline_ID = 1;
				centermark_ID = 1;
				cosmeticThread_ID = 1;
				bendCenter_ID = 1;
			}
		}

		/// <summary>
		/// Labels a SketchBlockPoint with the sketch name, a colon and a localized point label
		/// carrying a number from the UV keeper.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class BlockPointSponsor : FactorySponsor
		{
			[JavaFlags(16)]
			public readonly IDKeeper figureIDKeeper;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;

			public override Object newInstance(Object instance)
			{
				// The cast requires a SketchBlockPoint; any other non-null object raises
				// InvalidCastException.
				SketchBlockPoint adapter = ((SketchBlockPoint) instance);
				IReferencePointUV point = adapter.blockPoint;
				IDesignSketch sketch = adapter.sketch;
				// The number is drawn for the wrapped point, not the adapter, so it follows the
				// point's runtime class in the UV keeper; wrapping the same point twice gives two
				// different numbers.
				int figureID = figureIDKeeper.getID(point);
				// For a sketch named S1 and figureID 3, the text is "S1:" followed by the
				// localized text for this key formatted with 3.
				System.String pointString = System.String.Concat(new System.String[]{ sketch.getName(), ":", LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_934", new java.lang.Integer(figureID)) });

				return new TreeAdapter(selector, instance, pointString, -1, -1, true);
			}

			public BlockPointSponsor(Class dummy0, SketchXYZAdapterSponsorFactory.IDKeeper figureIDKeeper, AdapterSelector selector) : base(dummy0)
			{
				this.figureIDKeeper = figureIDKeeper;
				this.selector = selector;
			}

			/// <summary>
			/// Shallow copy: the clone refers to the same keeper and selector objects, so it keeps
			/// drawing from the same counters.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Text comes from ObjectImpl.jloToString instead of the .NET default.
			/// </summary>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Labels a SketchBlockPrimitive by the UV figure it holds, using the figure's label from
		/// figureUVLabelFactory prefixed with the sketch name.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class BlockPrimitiveSponsor : FactorySponsor
		{
			[JavaFlags(16)]
			public readonly IDKeeper figureIDKeeper;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;

			public override Object newInstance(Object instance)
			{
				SketchBlockPrimitive adapter = ((SketchBlockPrimitive) instance);
				IBlockPrimitive primitive = adapter.primitive;
				IDesignSketch sketch = adapter.sketch;
				// Both the label and the number are computed from this figure, not from the
				// adapter or the primitive.
				FigureUV figure = primitive.getFigure();
				System.String figureString = System.String.Concat(new System.String[]{ sketch.getName(), ":", (System.String) figureUVLabelFactory.newPossibleInstance(figure) });
				// Taken after the label, from the keeper shared with BlockPointSponsor; every call
				// consumes a number.
				int figureID = figureIDKeeper.getID(figure);

				// SERVER_LABEL receives the label and the number; SERVER_UNKNOWN_0 receives only
				// the number.
				return new TreeAdapter(selector, instance, figureString != null?LString.getLocalizedString("SERVER_LABEL", figureString, new java.lang.Integer(figureID)):LString.getLocalizedString("SERVER_UNKNOWN_0", new java.lang.Integer(figureID)), -1, -1, true);
			}

			public BlockPrimitiveSponsor(Class dummy0, SketchXYZAdapterSponsorFactory.IDKeeper figureIDKeeper, AdapterSelector selector) : base(dummy0)
			{
				this.figureIDKeeper = figureIDKeeper;
				this.selector = selector;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Labels 3D figure primitives, choosing both the label factory and the ID keeper by
		/// whether the listener reports the primitive as construction geometry.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class FigurePrimitiveSponsor : FactorySponsor
		{
			[JavaFlags(16)]
			public readonly IDKeeper referenceFigureIDKeeper;
			[JavaFlags(16)]
			public readonly SketchXYZListener listener;
			[JavaFlags(16)]
			public readonly IDKeeper figureIDKeeper;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;

			public override Object newInstance(Object instance)
			{
				IFigurePrimitiveXYZ adapter = (IFigurePrimitiveXYZ) instance;
				FigureXYZ figure = adapter.getFigure();
				// The listener is asked once here for the factory and again on the next line for
				// the keeper; the label and number come from the matching pair only when both
				// answers agree.
				SponsoredFactory factory = listener.isConstructionPrimitive(adapter)?referenceFigureXYZLabelFactory:figureXYZLabelFactory;
				IDKeeper figureID = listener.isConstructionPrimitive(adapter)?referenceFigureIDKeeper:figureIDKeeper;
				System.String figureString = (System.String) factory.newPossibleInstance(figure);
				// With two ordinary lines and one construction line already wrapped, the next
				// ordinary line gets 3 and the next construction line gets 2.
				int id = figureID.getID(figure);

				// If the chosen factory yields no label for the figure, the unknown key is used
				// with the number alone.
				return new TreeAdapter(selector, instance, figureString != null?LString.getLocalizedString("SERVER_LABEL", figureString, new java.lang.Integer(id)):LString.getLocalizedString("SERVER_UNKNOWN_0", new java.lang.Integer(id)), -1, -1, true);
			}

			public FigurePrimitiveSponsor(Class dummy0, SketchXYZListener listener, IDKeeper referenceFigureIDKeeper, IDKeeper figureIDKeeper, AdapterSelector selector) : base(dummy0)
			{
				this.listener = listener;
				this.figureIDKeeper = figureIDKeeper;
				this.referenceFigureIDKeeper = referenceFigureIDKeeper;
				this.selector = selector;
			}

			/// <summary>
			/// The clone shares the listener, both keepers and the selector with the original.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Numbers reference points from a plain IDKeeper, so they get 1, 2, 3 in wrapping order
		/// whatever their class.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class ReferencePointXYZSponsor : FactorySponsor
		{
			[JavaFlags(16)]
			public readonly IDKeeper keeper;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;

			public override Object newInstance(Object source)
			{
				// Uses the same localized key as BlockPointSponsor but prefixes no sketch name.
				return new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_934", new java.lang.Integer(keeper.getID(source))), -1, -1, true);
			}

			public ReferencePointXYZSponsor(Class dummy0, AdapterSelector selector, SketchXYZAdapterSponsorFactory.IDKeeper keeper) : base(dummy0)
			{
				this.selector = selector;
				this.keeper = keeper;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Returns one fixed localized string and never reads the instance. The result is a string,
		/// the type the figure sponsors expect from the label factories, not a TreeAdapter.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel938Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_938");
			}

			/// <summary>
			/// Keeps no state; the class is passed on to FactorySponsor unchanged.
			/// </summary>
			public UVLabel938Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Same key as XYZLabel939Sponsor, so objects served by either get identical text.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel939Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_939");
			}

			public UVLabel939Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Shares its key with UVLabel939Sponsor; only the sponsor class differs.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class XYZLabel939Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_939");
			}

			public XYZLabel939Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Numbers dimensions from their own keeper, so wrapping a dimension never advances a
		/// figure or point counter.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class DimensionSponsor : FactorySponsor
		{
			[JavaFlags(16)]
			public readonly IDKeeper keeper;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;

			public override Object newInstance(Object source)
			{
				// The third dimension wrapped under one registration gets 3, since the plain
				// keeper starts at 1 and ignores class.
				return new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_935", new java.lang.Integer(keeper.getID(source))), -1, -1, true);
			}

			public DimensionSponsor(Class dummy0, AdapterSelector selector, SketchXYZAdapterSponsorFactory.IDKeeper keeper) : base(dummy0)
			{
				this.selector = selector;
				this.keeper = keeper;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Wraps an IAdapter using the text of the adapter the editor's selector supplies for it.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class AdapterSponsor : FactorySponsor
		{
			[JavaFlags(16)]
			public readonly SketchXYZListener listener;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;

			public override Object newInstance(Object source)
			{
				// The text is fetched through listener.getEditor().getAdapterSelector(), not the
				// stored selector field; each step of this chain must return an object, or a
				// NullReferenceException follows.
				System.String adapterText = listener.getEditor().getAdapterSelector().forceAdapter(source).getText();
				// Passes 0, 0 where every other sponsor in this class passes -1, -1.
				return new TreeAdapter(selector, source, adapterText, 0, 0, true);
			}

			public AdapterSponsor(Class dummy0, SketchXYZListener listener, AdapterSelector selector) : base(dummy0)
			{
				this.listener = listener;
				this.selector = selector;
			}

			/// <summary>
			/// The clone shares the listener and selector with the original.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Same key as XYZLabel944BSponsor.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel944BSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944B");
			}

			public UVLabel944BSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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

		[JavaFlags(32), InnerAttribute]
		public class XYZLabel944BSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944B");
			}

			public XYZLabel944BSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// The only sponsor here that uses the 944A key.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel944ASponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944A");
			}

			public UVLabel944ASponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Like the other label sponsors, it looks the string up on every call.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel941Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_941");
			}

			public UVLabel941Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Uses a general key instead of a dialog key, as do the bend center, cosmetic thread and
		/// center mark sponsors.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVCenterLineLabelSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("CENTERLINE");
			}

			public UVCenterLineLabelSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Same key as UVLabel942Sponsor.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class XYZLabel942Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_942");
			}

			public XYZLabel942Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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

		[JavaFlags(32), InnerAttribute]
		public class UVLabel942Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_942");
			}

			public UVLabel942Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Same key as UVLabel943Sponsor.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class XYZLabel943Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_943");
			}

			public XYZLabel943Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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

		[JavaFlags(32), InnerAttribute]
		public class UVLabel943Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_943");
			}

			public UVLabel943Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// The only sponsor here that uses the 945 key.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel945Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_945");
			}

			public UVLabel945Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Returns its fixed string whatever the instance, including a null instance, since the
		/// argument is never read.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVBendCenterLabelSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("RENVONIX_BEND_CENTER");
			}

			public UVBendCenterLabelSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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

		[JavaFlags(32), InnerAttribute]
		public class UVCosmeticThreadLabelSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("COSMETIC_THREAD");
			}

			public UVCosmeticThreadLabelSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Shares the fixed-string pattern; no counter or sketch name is added by this sponsor
		/// itself.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVCenterMarkLabelSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("CENTERMARK");
			}

			public UVCenterMarkLabelSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// The only sponsor here that uses the 947 key.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class XYZLabel947Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_947");
			}

			public XYZLabel947Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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

		[JavaFlags(32), InnerAttribute]
		public class XYZLabel949Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_949");
			}

			public XYZLabel949Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// The only UV sponsor here that uses the 940 key.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class UVLabel940Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_940");
			}

			public UVLabel940Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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

		[JavaFlags(32), InnerAttribute]
		public class XYZLabel950Sponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_950");
			}

			public XYZLabel950Sponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
		/// Last of the label sponsors, and the only one that uses the 951B key.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class XYZLabel951BSponsor : FactorySponsor
		{
			public override Object newInstance(Object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_951B");
			}

			public XYZLabel951BSponsor(Class dummy0) : base(dummy0)
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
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
	}
}
