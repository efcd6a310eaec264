/*
 * Builds the sponsors that an AdapterSelector uses to wrap engineering block objects in
 * TreeAdapter nodes with localized display text. registerAllSponsors creates one sponsor per
 * source interface or class and registers each with the selector. When the selector later calls a
 * sponsor's newInstance, the sponsor casts the source, composes its label and returns a
 * TreeAdapter bound to that same selector. Sponsors that number their items share IDKeeper
 * counters created in that call, which count from 1 separately for each figure type. The primitive
 * sponsors also ask the static labelFactory or guideLabelFactory for a type label, while each
 * Label sponsor class returns one fixed localized string.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using Class = java.lang.Class;

namespace com.renvonix.engineering.app
{
	public partial class BlockAdapterSponsorFactory
	{
		/// <summary>
		/// Hands out running numbers per figure type, so the items of each type are numbered from 1
		/// independently of other types; every sponsor holding the same instance draws from the
		/// same counters, which only grow for the keeper's lifetime.
		/// </summary>
		internal class IDKeeper
		{
			/// <summary>
			/// Each counter holds the next number to hand out for its type; the constructor starts
			/// them all at 1.
			/// </summary>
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
			private int cosmeticThread_ID;
			private int bendCenter_ID;
			/// <summary>
			/// Shared by every class that getID does not match, so two different unrecognised types
			/// draw from one common sequence.
			/// </summary>
			private int unknownType_ID;

			/// <summary>
			/// Compares the exact runtime class of newObject against each listed type in turn,
			/// returns that type's counter and then increments it. Example: CircleUV, CircleUV,
			/// LineUV yields 1, 2, 1, after which the circle counter holds 3. Because Equals on the
			/// class object tests the exact class, a subclass of a listed type does not match and
			/// falls through to the unknown counter.
			/// </summary>
			public virtual int getID(object newObject)
			{
				Class classObj = ObjectImpl.getClass(newObject);
				int returnID;
				if (classObj.Equals(Class.FromType(typeof(CircleUV))))
				{
					returnID = circleUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(CircularArcUV))))
				{
					returnID = circularArcUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(EllipseUV))))
				{
					returnID = ellipseUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(EllipticalArcUV))))
				{
					returnID = ellipticalArcUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(LineUV))))
				{
					returnID = lineUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(NodeUV))))
				{
					returnID = nodeUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(SplineUV))))
				{
					returnID = splineUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(BSplineCurveUV))))
				{
					returnID = bsplineUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(CompositeFigureUV))))
				{
					returnID = compositeFigureUV_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(CenterLineUV))))
				{
					returnID = centerline_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(CenterMarkUV))))
				{
					returnID = centermark_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(TappedFigureUV))))
				{
					// TappedFigureUV objects are counted on cosmeticThread_ID.
					returnID = cosmeticThread_ID++;
				}
				else if (classObj.Equals(Class.FromType(typeof(BendCenterFigureUV))))
				{
					returnID = bendCenter_ID++;
				}
				else
				{
					// Any class not listed above lands here, sharing one sequence across all such
					// types.
					returnID = unknownType_ID++;
				}
				return returnID;
			}

			/// <summary>
			/// Starts every counter at 1 so the first item of each type is numbered 1 rather than
			/// 0.
			/// </summary>
			public IDKeeper()
			{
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
				unknownType_ID = 1;
			} //IDKeeper

			/// <summary>
			/// Runs the runtime clone hook, then returns a shallow copy; the copy gets its own int
			/// counters holding the current values, so after cloning, the copy and the original
			/// number independently from the same point.
			/// </summary>
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			/// <summary>
			/// Delegates to the runtime's Java-style object string, so the counters are not shown.
			/// </summary>
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //IDKeeper

		/// <summary>
		/// Static and shared by every BlockPrimitiveSponsor and DecoratorPrimitiveSponsor to turn a
		/// figure into label text; being static, it outlives any single registerAllSponsors call.
		/// </summary>
		private static readonly SponsoredFactory labelFactory = new SponsoredFactory();

		/// <summary>
		/// Used in place of labelFactory when the block listener reports a primitive as a guide
		/// primitive.
		/// </summary>
		private static readonly SponsoredFactory guideLabelFactory = new SponsoredFactory();

		/// <summary>
		/// Creates fresh keepers on every call, so numbering restarts whenever the sponsors are
		/// registered again. Guide and block primitives get separate keepers, so each of those
		/// sequences starts at 1. Sponsors that never number their items receive null. Every
		/// sponsor is built with, and registered on, the same selector it will later create
		/// adapters for.
		/// </summary>
		public static void registerAllSponsors(AdapterSelector selector, BlockListener blockListener)
		{
			IDKeeper blockPrimitiveKeeper = new IDKeeper();
			IDKeeper decoratorPrimitiveKeeper = new IDKeeper();
			IDKeeper guidePrimitiveKeeper = new IDKeeper();
			IDKeeper iReferencePointKeeper = new IDKeeper();
			IDKeeper dimensionKeeper = new IDKeeper();
			// The guide keeper is passed before the block keeper to match the constructor's
			// parameter order; swapping them would swap the two numbering sequences.
			selector.registerSponsor(newBlockPrimitiveSponsor(selector, blockListener, guidePrimitiveKeeper, blockPrimitiveKeeper));
			selector.registerSponsor(newDecoratorPrimitiveSponsor(selector, blockListener, decoratorPrimitiveKeeper));
			selector.registerSponsor(newIReferencePointUVSponsor(selector, blockListener, iReferencePointKeeper));
			selector.registerSponsor(newInstanceSponsor(selector, blockListener, null));
			selector.registerSponsor(newDimensionSponsor(selector, blockListener, dimensionKeeper));
			selector.registerSponsor(newAnnotationSponsor(selector, blockListener, null));
			selector.registerSponsor(newTaggedFieldSponsor(selector, blockListener, null));
			selector.registerSponsor(newTaggedFieldInstanceSponsor(selector, blockListener, null));
		} //registerAllSponsors

		/// <summary>
		/// Annotation holders are wrapped without any label text, so no keeper is needed.
		/// </summary>
		private static FactorySponsor newAnnotationSponsor(AdapterSelector selector, BlockListener listener, IDKeeper keeper)
		{
			return new AnnotationSponsor(Class.FromType(typeof(IAnnotationHolder)), selector);
		} //newAnnotationSponsor

		/// <summary>
		/// Each reference point draws one number from the keeper when its adapter is created.
		/// </summary>
		private static FactorySponsor newIReferencePointUVSponsor(AdapterSelector selector, BlockListener listener, IDKeeper keeper)
		{
			return new ReferencePointSponsor(Class.FromType(typeof(IReferencePointUV)), selector, keeper);
		} //newIReferencePointUVSponsor

		/// <summary>
		/// Covers any IAdapter source, labelling it from the listener's editor at creation time.
		/// </summary>
		private static FactorySponsor newInstanceSponsor(AdapterSelector selector, BlockListener listener, IDKeeper keeper)
		{
			return new InstanceSponsor(Class.FromType(typeof(IAdapter)), listener, selector);
		} //newInstanceSponsor

		/// <summary>
		/// Dimensions are numbered by their own keeper, separate from primitives and reference
		/// points.
		/// </summary>
		private static FactorySponsor newDimensionSponsor(AdapterSelector selector, BlockListener listener, IDKeeper keeper)
		{
			return new DimensionSponsor(Class.FromType(typeof(IBlockDimension)), selector, keeper);
		} //newDimensionSponsor

		private static FactorySponsor newBlockPrimitiveSponsor(AdapterSelector selector, BlockListener listener, IDKeeper guidePrimitiveKeeper, IDKeeper blockPrimitiveKeeper)
		{
			return new BlockPrimitiveSponsor(Class.FromType(typeof(IBlockPrimitive)), listener, guidePrimitiveKeeper, blockPrimitiveKeeper, selector);
		} //newBlockPrimitiveSponsor

		/// <summary>
		/// Decorator primitives have their own keeper, so their numbers do not interleave with
		/// block primitives.
		/// </summary>
		private static FactorySponsor newDecoratorPrimitiveSponsor(AdapterSelector selector, BlockListener listener, IDKeeper decoratorPrimitiveKeeper)
		{
			return new DecoratorPrimitiveSponsor(Class.FromType(typeof(IDecoratorPrimitive)), decoratorPrimitiveKeeper, selector);
		} //newDecoratorPrimitiveSponsor

		/// <summary>
		/// Tagged field definitions are labelled from their rendered text, not numbered.
		/// </summary>
		private static FactorySponsor newTaggedFieldSponsor(AdapterSelector selector, BlockListener listener, IDKeeper keeper)
		{
			return new TaggedFieldSponsor(Class.FromType(typeof(ITaggedFieldDefinition)), selector);
		} //newTaggedFieldSponsor

		/// <summary>
		/// Tagged field instances are labelled from their tag and value, not numbered.
		/// </summary>
		private static FactorySponsor newTaggedFieldInstanceSponsor(AdapterSelector selector, BlockListener listener, IDKeeper keeper)
		{
			return new TaggedFieldInstanceSponsor(Class.FromType(typeof(TaggedFieldInstance)), selector);
		} //newTaggedFieldInstanceSponsor

		/// <summary>
		/// Ignores the instance it is given and looks up its fixed key on every call, so each
		/// figure it answers for gets the same localized text, resolved at call time rather than at
		/// construction.
		/// </summary>
		public class LabelSponsor938 : FactorySponsor
		{
			public LabelSponsor938(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor938

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_938");
			} //newInstance

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor938

		/// <summary>
		/// Fixed-key sponsor returning key 939's localized text whatever instance is passed.
		/// </summary>
		public class LabelSponsor939 : FactorySponsor
		{
			public LabelSponsor939(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor939

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_939");
			} //newInstance

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor939

		/// <summary>
		/// Fixed-key sponsor returning key 940's localized text for any instance.
		/// </summary>
		public class LabelSponsor940 : FactorySponsor
		{
			public LabelSponsor940(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor940

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_940");
			} //newInstance

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor940

		/// <summary>
		/// Fixed-key sponsor returning key 941's localized text for any instance.
		/// </summary>
		public class LabelSponsor941 : FactorySponsor
		{
			public LabelSponsor941(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor941

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_941");
			} //newInstance

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor941

		/// <summary>
		/// Fixed-key sponsor returning key 942's localized text for any instance.
		/// </summary>
		public class LabelSponsor942 : FactorySponsor
		{
			public LabelSponsor942(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor942

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_942");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor942

		/// <summary>
		/// Fixed-key sponsor returning key 943's localized text for any instance.
		/// </summary>
		public class LabelSponsor943 : FactorySponsor
		{
			public LabelSponsor943(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor943

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_943");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor943

		/// <summary>
		/// Fixed-key sponsor for key 944A; 944B is a separate class with a separate key.
		/// </summary>
		public class LabelSponsor944A : FactorySponsor
		{
			public LabelSponsor944A(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor944A

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944A");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor944A

		/// <summary>
		/// Fixed-key sponsor for key 944B, returned regardless of the instance.
		/// </summary>
		public class LabelSponsor944B : FactorySponsor
		{
			public LabelSponsor944B(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor944B

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944B");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor944B

		/// <summary>
		/// Returns the CENTERLINE localized string for any instance.
		/// </summary>
		public class CenterLineLabelSponsor : FactorySponsor
		{
			public CenterLineLabelSponsor(Class sponsoredClass) : base(sponsoredClass)
			{
			} //CenterLineLabelSponsor

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("CENTERLINE");
			} //newInstance

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //CenterLineLabelSponsor

		/// <summary>
		/// Returns the CENTERMARK localized string for any instance.
		/// </summary>
		public class CenterMarkLabelSponsor : FactorySponsor
		{
			public CenterMarkLabelSponsor(Class sponsoredClass) : base(sponsoredClass)
			{
			} //CenterMarkLabelSponsor

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("CENTERMARK");
			} //newInstance

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //CenterMarkLabelSponsor

		/// <summary>
		/// Returns the COSMETIC_THREAD localized string for any instance.
		/// </summary>
		public class CosmeticThreadLabelSponsor : FactorySponsor
		{
			public CosmeticThreadLabelSponsor(Class sponsoredClass) : base(sponsoredClass)
			{
			} //CosmeticThreadLabelSponsor

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("COSMETIC_THREAD");
			} //newInstance

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //CosmeticThreadLabelSponsor

		/// <summary>
		/// Returns the RENVONIX_BEND_CENTER localized string for any instance.
		/// </summary>
		public class BendCenterLabelSponsor : FactorySponsor
		{
			public BendCenterLabelSponsor(Class sponsoredClass) : base(sponsoredClass)
			{
			} //BendCenterLabelSponsor

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("RENVONIX_BEND_CENTER");
			} //newInstance

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //BendCenterLabelSponsor

		/// <summary>
		/// Fixed-key sponsor returning key 945's localized text for any instance.
		/// </summary>
		public class LabelSponsor945 : FactorySponsor
		{
			public LabelSponsor945(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor945

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_945");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor945

		/// <summary>
		/// Fixed-key sponsor returning key 946's localized text for any instance.
		/// </summary>
		public class LabelSponsor946 : FactorySponsor
		{
			public LabelSponsor946(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor946

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_946");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor946

		/// <summary>
		/// Fixed-key sponsor returning key 947's localized text for any instance.
		/// </summary>
		public class LabelSponsor947 : FactorySponsor
		{
			public LabelSponsor947(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor947

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_947");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor947

		/// <summary>
		/// Fixed-key sponsor returning key 948's localized text for any instance.
		/// </summary>
		public class LabelSponsor948 : FactorySponsor
		{
			public LabelSponsor948(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor948

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_948");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor948

		/// <summary>
		/// Looks up the same key as LabelSponsor947, so the two classes produce identical text.
		/// </summary>
		public class RepeatedLabelSponsor947 : FactorySponsor
		{
			public RepeatedLabelSponsor947(Class sponsoredClass) : base(sponsoredClass)
			{
			} //RepeatedLabelSponsor947

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_947");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //RepeatedLabelSponsor947

		/// <summary>
		/// Fixed-key sponsor returning key 949's localized text for any instance.
		/// </summary>
		public class LabelSponsor949 : FactorySponsor
		{
			public LabelSponsor949(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor949

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_949");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor949

		/// <summary>
		/// Fixed-key sponsor returning key 950's localized text for any instance.
		/// </summary>
		public class LabelSponsor950 : FactorySponsor
		{
			public LabelSponsor950(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor950

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_950");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor950

		/// <summary>
		/// Fixed-key sponsor for key 951A; 951B is a separate class with a separate key.
		/// </summary>
		public class LabelSponsor951A : FactorySponsor
		{
			public LabelSponsor951A(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor951A

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_951A");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor951A

		/// <summary>
		/// Fixed-key sponsor for key 951B, returned regardless of the instance.
		/// </summary>
		public class LabelSponsor951B : FactorySponsor
		{
			public LabelSponsor951B(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor951B

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_951B");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor951B

		/// <summary>
		/// Fixed-key sponsor returning key 952's localized text for any instance.
		/// </summary>
		public class LabelSponsor952 : FactorySponsor
		{
			public LabelSponsor952(Class sponsoredClass) : base(sponsoredClass)
			{
			} //LabelSponsor952

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override object newInstance(object instance)
			{
				return LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_952");
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString
		} //LabelSponsor952

		/// <summary>
		/// Wraps annotation holders in a TreeAdapter with null text; it holds no keeper, so nothing
		/// is numbered.
		/// </summary>
		public class AnnotationSponsor : FactorySponsor
		{
			public AnnotationSponsor(Class sponsoredClass, AdapterSelector adapterSelector) : base(sponsoredClass)
			{
				this.selector = adapterSelector;
			} //AnnotationSponsor

			public override object newInstance(object source)
			{
				// Passes null as the text, so any label comes from whatever TreeAdapter does with
				// a null text.
				return new TreeAdapter(selector, source, null, 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			/// <summary>
			/// Set once in the constructor and handed to every TreeAdapter this sponsor creates.
			/// </summary>
			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //AnnotationSponsor

		public partial class ReferencePointSponsor : FactorySponsor
		{
			/// <summary>
			/// The iReferencePointKeeper from registerAllSponsors; each newInstance call advances
			/// it.
			/// </summary>
			private IDKeeper keeper;

			internal ReferencePointSponsor(Class sponsoredClass, AdapterSelector adapterSelector, IDKeeper keeper) : base(sponsoredClass)
			{
				this.selector = adapterSelector;
				this.keeper = keeper;
			} //ReferencePointSponsor

			/// <summary>
			/// Draws the next ID for the source's class and formats it into key 934's localized
			/// text. Every call consumes a number, so creating an adapter for the same source twice
			/// gives it two different IDs; for example, the first two calls for one reference point
			/// yield 1 and then 2.
			/// </summary>
			public override object newInstance(object source)
			{
				return new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_934", new java.lang.Integer(keeper.getID(source))), 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //ReferencePointSponsor

		/// <summary>
		/// Labels an adapter source with the text of the adapter the editor already provides for
		/// it.
		/// </summary>
		public class InstanceSponsor : FactorySponsor
		{
			public InstanceSponsor(Class sponsoredClass, BlockListener listener, AdapterSelector adapterSelector) : base(sponsoredClass)
			{
				this.blockListener = listener;
				this.selector = adapterSelector;
			} //InstanceSponsor

			/// <summary>
			/// Takes the text of whatever adapter the editor's own selector forces for the source,
			/// then wraps the source in a new TreeAdapter on this sponsor's selector. The listener,
			/// its editor, the editor's selector and the forced adapter must all be non-null; a
			/// null at any step throws.
			/// </summary>
			public override object newInstance(object source)
			{
				string adapterText = blockListener.getEditor().getAdapterSelector().forceAdapter(source).getText();
				return new TreeAdapter(selector, source, adapterText, 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			/// <summary>
			/// Kept so each newInstance call can reach the editor's current adapter selector.
			/// </summary>
			[JavaFlags(16)]
			public readonly BlockListener blockListener;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //InstanceSponsor

		public partial class DimensionSponsor : FactorySponsor
		{
			/// <summary>
			/// The dimensionKeeper from registerAllSponsors; advanced on every newInstance call.
			/// </summary>
			private IDKeeper keeper;

			internal DimensionSponsor(Class sponsoredClass, AdapterSelector adapterSelector, IDKeeper keeper) : base(sponsoredClass)
			{
				this.selector = adapterSelector;
				this.keeper = keeper;
			} //DimensionSponsor

			/// <summary>
			/// Same pattern as the reference point sponsor but with key 935 and a separate keeper,
			/// so dimensions are numbered apart from reference points; for example, the first
			/// dimension of a class gets 1 even after several reference points.
			/// </summary>
			public override object newInstance(object source)
			{
				return new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_935", new java.lang.Integer(keeper.getID(source))), 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //DimensionSponsor

		public partial class BlockPrimitiveSponsor : FactorySponsor
		{
			/// <summary>
			/// Two keepers so guide primitives and ordinary primitives are numbered in separate
			/// sequences.
			/// </summary>
			private IDKeeper blockPrimitiveKeeper, guidePrimitiveKeeper;

			internal BlockPrimitiveSponsor(Class sponsoredClass, BlockListener listener, IDKeeper guidePrimitiveKeeper, IDKeeper blockPrimitiveKeeper, AdapterSelector adapterSelector) : base(sponsoredClass)
			{
				this.blockListener = listener;
				this.guidePrimitiveKeeper = guidePrimitiveKeeper;
				this.blockPrimitiveKeeper = blockPrimitiveKeeper;
				this.selector = adapterSelector;
			} //BlockPrimitiveSponsor

			/// <summary>
			/// The guide test picks both the label factory and the keeper, so guide primitives are
			/// labelled and numbered apart from the others. The ID is drawn before the null check,
			/// so even unlabelled primitives use up a number. Example: a non-guide primitive whose
			/// figure yields label text, counted third for its class, gets SERVER_LABEL formatted
			/// with that text and 3; if the factory returns null it gets SERVER_UNKNOWN_0 formatted
			/// with 3.
			/// </summary>
			public override object newInstance(object source)
			{
				// Throws InvalidCastException if the selector hands over a source that is not an
				// IBlockPrimitive.
				IBlockPrimitive blockPrimitive = (IBlockPrimitive) source;
				FigureUV figure = blockPrimitive.getFigure();
				// isGuidePrimitive is asked twice with the same argument; both answers must agree
				// for the factory and keeper to match.
				SponsoredFactory factory = (!blockListener.isGuidePrimitive(blockPrimitive))?BlockAdapterSponsorFactory.labelFactory:BlockAdapterSponsorFactory.guideLabelFactory;
				IDKeeper keeper = (!blockListener.isGuidePrimitive(blockPrimitive))?blockPrimitiveKeeper:guidePrimitiveKeeper;
				// A non-null result that is not a string makes this cast throw.
				string labeltext = (string) factory.newPossibleInstance(figure);
				// Counts by the runtime class of the source object, not of the figure.
				int ID = keeper.getID(source);
				return new TreeAdapter(selector, source, (labeltext != null)?LString.getLocalizedString("SERVER_LABEL", labeltext, new java.lang.Integer(ID)):LString.getLocalizedString("SERVER_UNKNOWN_0", new java.lang.Integer(ID)), 0, 0, true);
			} //newInstance

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			[JavaFlags(16)]
			public readonly BlockListener blockListener;
			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //BlockPrimitiveSponsor

		public partial class DecoratorPrimitiveSponsor : FactorySponsor
		{
			/// <summary>
			/// The decoratorPrimitiveKeeper from registerAllSponsors; advanced on every newInstance
			/// call.
			/// </summary>
			private IDKeeper keeper;

			internal DecoratorPrimitiveSponsor(Class sponsoredClass, IDKeeper keeper, AdapterSelector adapterSelector) : base(sponsoredClass)
			{
				this.keeper = keeper;
				this.selector = adapterSelector;
			} //DecoratorPrimitiveSponsor

			/// <summary>
			/// Always uses labelFactory, never the guide factory. When a label is found it is
			/// formatted with the ID under SERVER_LABEL; otherwise RENVONIX_DECORATOR is formatted
			/// with the ID alone. The ID is taken in both cases.
			/// </summary>
			public override object newInstance(object source)
			{
				IDecoratorPrimitive decoratorPrimitive = (IDecoratorPrimitive) source;
				FigureUV figure = decoratorPrimitive.getFigure();
				string labeltext = (string) BlockAdapterSponsorFactory.labelFactory.newPossibleInstance(figure);
				int ID = keeper.getID(source);
				return new TreeAdapter(selector, source, (labeltext != null)?LString.getLocalizedString("SERVER_LABEL", labeltext, new java.lang.Integer(ID)):LString.getLocalizedString("RENVONIX_DECORATOR", new java.lang.Integer(ID)), 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //DecoratorPrimitiveSponsor

		public class TaggedFieldSponsor : FactorySponsor
		{
			public TaggedFieldSponsor(Class sponsoredClass, AdapterSelector adapterSelector) : base(sponsoredClass)
			{
				this.selector = adapterSelector;
			} //TaggedFieldSponsor

			/// <summary>
			/// Only rendered text that starts with an RTF header is converted to plain text through
			/// a RichEdit control; any other value, plain text included, leaves textValue empty. A
			/// null rendered text or any failure during the conversion is caught and also leaves
			/// textValue empty, so a TreeAdapter is still built.
			/// </summary>
			public override object newInstance(object source)
			{
				String textValue = "";
				String fieldValue = ((ITaggedFieldDefinition) source).getRenderedText();
				try
				{
					// Ordinal comparison keeps the prefix check independent of the current
					// culture.
					if (fieldValue.StartsWith("{\\rtf", StringComparison.Ordinal))
					{
						RichEdit richEdit = new RichEdit();
						richEdit.setRTF(fieldValue);
						textValue = richEdit.getText();
					}
				}
				catch (System.Exception)
				{
				}
				
				return new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_936", textValue), 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //TaggedFieldSponsor

		public class TaggedFieldInstanceSponsor : FactorySponsor
		{
			public TaggedFieldInstanceSponsor(Class sponsoredClass, AdapterSelector adapterSelector) : base(sponsoredClass)
			{
				this.selector = adapterSelector;
			} //TaggedFieldInstanceSponsor

			/// <summary>
			/// Formats key 937 with the tag first and the value second; it uses no keeper, so
			/// identical tags and values give identical labels.
			/// </summary>
			public override object newInstance(object source)
			{
				String tag = ((TaggedFieldInstance) source).getTag();
				String fieldValue = ((TaggedFieldInstance) source).getValue();
				return new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_937", tag, fieldValue), 0, 0, true);
			}

			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //MemberwiseClone

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			} //ToString

			[JavaFlags(16)]
			public readonly AdapterSelector selector;
		} //TaggedFieldInstanceSponsor

		/// <summary>
		/// Does nothing; sponsors are set up through the static registerAllSponsors.
		/// </summary>
		public BlockAdapterSponsorFactory()
		{
		} //BlockAdapterSponsorFactory

		/// <summary>
		/// Runs the runtime clone hook, then returns a shallow copy via the base MemberwiseClone.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone

		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		} //ToString
	} //BlockAdapterSponsorFactory
} //com.renvonix.engineering.app
