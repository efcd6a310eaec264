using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.BOM;
using com.renvonix.ui;
using java.lang;
using java.util;
namespace com.renvonix.drawing.ui
{

	public partial class DrawingAdapterSponsorFactory
	{
		private static LinearMap iconIndexMap = new LinearMap();
		private static readonly Font NORMAL_FONT;
		private static readonly Font BOLD_FONT;
		private static readonly Font ITALICS_FONT;
		/// <summary>
		/// These factories produce the label for a figure's class. The sponsors below treat a null
		/// result as "no label" and use a fallback text instead.
		/// </summary>
		private static readonly SponsoredFactory labelFactory = new SponsoredFactory();
		private static readonly SponsoredFactory guideLabelFactory = new SponsoredFactory();

		public DrawingAdapterSponsorFactory()
		{
		}

		/// <summary>
		/// Registers all the sponsors that create the tree adapters of the drawing viewer.
		/// </summary>
		/// <param name="selector">The DrawingAdapterSelector keeping track of the adapters within this viewer.</param>
		public static void registerAllSponsors(DrawingAdapterSelector selector)
		{
			// Each keeper is created once per registration and handed only to the sponsors that
			// number its kind of object. Numbering therefore restarts for every selector, and
			// figures counted by one keeper never advance another: a line can be number 1 both as
			// a block primitive and as a decorator.
			IDKeeper dimensionKeeper = new IDKeeper();
			IDKeeper segmentKeeper = new IDKeeper();
			IDKeeper blockPrimitiveKeeper = new IDKeeper();
			IDKeeper decoratorPrimitiveKeeper = new IDKeeper();
			IDKeeper guidePrimitiveKeeper = new IDKeeper();
			selector.registerSponsor(newAnnotationSponsor(selector));
			selector.registerSponsor(newDrawingSponsor(selector));
			selector.registerSponsor(newSheetSponsor(selector));
			selector.registerSponsor(newViewSponsor(selector));
			selector.registerSponsor(newProjectedSegmentSponsor(selector, segmentKeeper));
			selector.registerSponsor(newDimensionSponsor(selector, dimensionKeeper));
			selector.registerSponsor(newPointSponsor(selector));
			selector.registerSponsor(newPartSponsor(selector));
			selector.registerSponsor(newAssemblySponsor(selector));
			selector.registerSponsor(newInclusionSponsor(selector));
			selector.registerSponsor(newBOMViewSponsor(selector));
			// Guide primitives and ordinary block primitives are numbered by separate keepers. The
			// guide keeper comes first, matching the constructor's parameter order; swapping them
			// would swap the two numberings.
			selector.registerSponsor(newBlockPrimitiveSponsor(selector, guidePrimitiveKeeper, blockPrimitiveKeeper));
			selector.registerSponsor(newDecoratorPrimitiveSponsor(selector, decoratorPrimitiveKeeper));
			selector.registerSponsor(newTaggedFieldSponsor(selector));
			selector.registerSponsor(newTaggedFieldInstanceSponsor(selector));
			selector.registerSponsor(newImageViewSponsor(selector));
		}

		/// <summary>
		/// Creates a TreeAdapter that groups the sub sources of a category under one node.
		/// </summary>
		public static TreeAdapter adaptCategory(DrawingAdapterSelector selector, System.String text, int imageIndex, bool isExpanded, Category category)
		{
			return new CategoryTreeAdapter(selector, category, text, imageIndex, isExpanded);
		}

		/// <summary>
		/// Each component first gets a default localized label, replaced by its own name when it
		/// produces one. If getName returns null, the component is skipped: no adapter is forced
		/// and any existing text stays. Otherwise the text is overwritten, even on an adapter that
		/// already existed.
		/// </summary>
		public static void assignComponentNameTextLabels(DrawingAdapterSelector selector, Sequence components)
		{
			ForwardIterator iterator = components.start();
			while (!iterator.atEnd())
			{
				System.String componentName = LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_850"); //$NON-NLS-1$
				object component = iterator.get();
				if (component is INameProducer)
				{
					componentName = ((INameProducer) component).getName();
				}
				if (componentName != null)
				{
					TreeAdapter adapter = (TreeAdapter) selector.forceAdapter(component);
					adapter.setText(componentName);
				}
				iterator.advance();
			}
		}

		/// <summary>
		/// Numbers follow position in the sequence starting at 1, and objects that already have
		/// adapters still take a number. With prefix "Part", the third object becomes
		/// "Part&lt;3&gt;" even if the first two were labelled earlier. Existing adapters keep
		/// their text; only newly created ones are labelled.
		/// </summary>
		public static void assignIndexedTextLabels(DrawingAdapterSelector selector, Sequence objects, System.String textPrefix)
		{
			ForwardIterator iterator = objects.start();
			int index = 1;
			while (!iterator.atEnd())
			{
				object source = iterator.get();
				TreeAdapter adapter = (TreeAdapter) selector.findAdapter(source);
				if (adapter == null)
				{
					adapter = (TreeAdapter) selector.newAdapter(source);
					adapter.setText(textPrefix + "<" + index + ">"); //$NON-NLS-1$ //$NON-NLS-2$
				}
				iterator.advance();
				index++;
			}
		}

		public static int getIconIndexForClass(Class classIdentifier)
		{
			// The lookup is by exact class, and classes missing from the map get the drawing icon.
			// The stored value is the key of a localized integer, not the icon index itself.
			object iconKey = iconIndexMap.get(classIdentifier);
			if (iconKey == null)
			{
				iconKey = "DRAWING_DRAWING_ICON"; //$NON-NLS-1$
			}
			return LInteger.getLocalizedInteger((System.String) iconKey);
		}

		public static System.String getString(System.String identifier)
		{
			return LString.getLocalizedString(identifier);
		}

		private static FactorySponsor newAnnotationSponsor(DrawingAdapterSelector selector)
		{
			return new TreeAdapterSponsor(Class.FromType(typeof(IAnnotationHolder)), selector);
		}

		private static FactorySponsor newAssemblySponsor(DrawingAdapterSelector selector)
		{
			return new AssemblyAdapterSponsor(Class.FromType(typeof(ViewAssemblyInstance)), selector);
		}

		private static FactorySponsor newBOMViewSponsor(DrawingAdapterSelector selector)
		{
			return new BOMViewAdapterSponsor(Class.FromType(typeof(IBOMView)), selector);
		}

		private static FactorySponsor newImageViewSponsor(DrawingAdapterSelector selector)
		{
			return new ImageViewAdapterSponsor(Class.FromType(typeof(IImageView)), selector);
		}

		private static FactorySponsor newDrawingSponsor(DrawingAdapterSelector selector)
		{
			return new DrawingAdapterSponsor(Class.FromType(typeof(IDrawing)), selector);
		}

		private static FactorySponsor newInclusionSponsor(DrawingAdapterSelector selector)
		{
			return new InclusionAdapterSponsor(Class.FromType(typeof(ViewInclusionInstance)), selector);
		}

		private static FactorySponsor newPartSponsor(DrawingAdapterSelector selector)
		{
			return new PartAdapterSponsor(Class.FromType(typeof(ViewPartInstance)), selector);
		}

		private static FactorySponsor newPointSponsor(DrawingAdapterSelector selector)
		{
			return new PointAdapterSponsor(Class.FromType(typeof(PointXYZ)), selector);
		}

		private static FactorySponsor newSheetSponsor(DrawingAdapterSelector selector)
		{
			return new SheetAdapterSponsor(Class.FromType(typeof(IDrawingSheet)), selector);
		}

		private static FactorySponsor newViewSponsor(DrawingAdapterSelector selector)
		{
			return new DrawingViewAdapterSponsor(Class.FromType(typeof(IDrawingView)), selector);
		}

		private static FactorySponsor newProjectedSegmentSponsor(DrawingAdapterSelector selector, IDKeeper keeper)
		{
			return new ProjectedAdapterSponsor(Class.FromType(typeof(IProjectedSegment)), selector, keeper);
		}

		private static FactorySponsor newDimensionSponsor(DrawingAdapterSelector selector, IDKeeper keeper)
		{
			return new DimensionSponsor(Class.FromType(typeof(IViewDimension)), selector, keeper);
		}

		private static FactorySponsor newBlockPrimitiveSponsor(DrawingAdapterSelector selector, IDKeeper guidePrimitiveKeeper, IDKeeper blockPrimitiveKeeper)
		{
			return new BlockPrimitiveSponsor(Class.FromType(typeof(IBlockPrimitive)), selector, guidePrimitiveKeeper, blockPrimitiveKeeper);
		}

		private static FactorySponsor newDecoratorPrimitiveSponsor(DrawingAdapterSelector selector, IDKeeper decoratorPrimitiveKeeper)
		{
			return new DecoratorPrimitiveSponsor(Class.FromType(typeof(IDecoratorPrimitive)), selector, decoratorPrimitiveKeeper);
		}

		private static FactorySponsor newTaggedFieldSponsor(DrawingAdapterSelector selector)
		{
			return new TaggedFieldSponsor(Class.FromType(typeof(ITaggedFieldDefinition)), selector);
		}

		private static FactorySponsor newTaggedFieldInstanceSponsor(DrawingAdapterSelector selector)
		{
			return new TaggedFieldInstanceSponsor(Class.FromType(typeof(TaggedFieldInstance)), selector);
		}

		/// <summary>
		/// A class that associates an integer ID with a figure as it's added as a sponsor
		/// within the sponsorFactory. 
		/// </summary>
		internal class IDKeeper
		{
			public IDKeeper()
			{
				InitBlock();
			}
			private void  InitBlock()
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
				dimension_ID = 1;
				segment_ID = 1;
				centerline_ID = 1;
				centermark_ID = 1;
				cosmeticThread_ID = 1;
				bendCenter_ID = 1;
				unknownType_ID = 1;
			}
            /// <summary>
            /// Hands out a running number per figure class, starting at 1, so the third LineUV seen
            /// by this keeper gets 3 while the first CircleUV still gets 1. The class must match
            /// exactly. A subclass, or any class not listed, draws from the shared unknown counter.
            /// Numbers are never given back, so building an adapter again for the same figure gives
            /// it the next number.
            /// </summary>
            public virtual int getID(object newObject)
			{
				Class newClass = com.ms.vjsharp.lang.ObjectImpl.getClass(newObject);
				int idToUse;

				if (newClass.Equals(Class.FromType(typeof(CircleUV))))
					idToUse = circleUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(CircularArcUV))))
					idToUse = circularArcUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(EllipseUV))))
					idToUse = ellipseUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(EllipticalArcUV))))
					idToUse = ellipticalArcUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(LineUV))))
					idToUse = lineUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(NodeUV))))
					idToUse = nodeUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(SplineUV))))
					idToUse = splineUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(BSplineCurveUV))))
					idToUse = bsplineUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(CompositeFigureUV))))
					idToUse = compositeFigureUV_ID++;
				else if (newClass.Equals(Class.FromType(typeof(IViewDimension))))
					idToUse = dimension_ID++;
				else if (newClass.Equals(Class.FromType(typeof(IProjectedSegment))))
					idToUse = segment_ID++;
				else if (newClass.Equals(Class.FromType(typeof(CenterLineUV))))
					idToUse = centerline_ID++;
				else if (newClass.Equals(Class.FromType(typeof(CenterMarkUV))))
					idToUse = centermark_ID++;
				else if (newClass.Equals(Class.FromType(typeof(TappedFigureUV))))
					idToUse = cosmeticThread_ID++;
				else if (newClass.Equals(Class.FromType(typeof(BendCenterFigureUV))))
					idToUse = bendCenter_ID++;
				else
					idToUse = unknownType_ID++;

				return idToUse;
			}
            private int circleUV_ID;
            private int circularArcUV_ID;
            private int ellipseUV_ID;
            private int ellipticalArcUV_ID;
            private int lineUV_ID;
            private int nodeUV_ID;
            private int splineUV_ID;
            private int bsplineUV_ID;
            private int compositeFigureUV_ID;
            private int dimension_ID;
            private int segment_ID;
            private int centerline_ID;
            private int centermark_ID;
            private int cosmeticThread_ID;
            private int bendCenter_ID;
            private int unknownType_ID;
		}

		public class AssignableFromPredicate : BinaryPredicate
		{
			public virtual bool execute(object first, object second)
			{
				// True when the first class is the same as, or a supertype of, the second. Both
				// arguments must be Class objects, or the casts throw.
				return ((Class) first).isAssignableFrom((Class) second);
			}
		}

		/// <summary>
		/// A group of sources shown beneath a single node of the tree.
		/// </summary>
		public abstract class Category
		{
			public abstract Container getSubSources();

			public virtual bool hasSubSources()
			{
				// Builds the whole sub source container on every call.
				return getSubSources().size() > 0;
			}

			public virtual bool isVisible()
			{
				return true;
			}

			public virtual bool canSelect()
			{
				return true;
			}
		}

		/// <summary>
		/// The TreeAdapter created for a Category, forcing adapters for all of its sub sources.
		/// </summary>
		public class CategoryTreeAdapter : TreeAdapter
		{
			public readonly Category category;
			public readonly DrawingAdapterSelector selector;

			public CategoryTreeAdapter(DrawingAdapterSelector selector, Category category, System.String text, int imageIndex, bool isExpanded)
				: base(selector, category, text, imageIndex, imageIndex, false, isExpanded)
			{
				this.category = category;
				this.selector = selector;
			}

			public override Container getSubSources()
			{
				Container subSources = category.getSubSources();
				ForwardIterator iterator = subSources.start();

				// Every sub source gets an adapter before the container is returned, so later
				// lookups through the selector find one.
				while (iterator.hasMoreElements())
					selector.forceAdapter(iterator.nextElement());
				return subSources;
			}

			public override bool hasDescendants(AdaptedTreeNode parentNode)
			{
				return category.hasSubSources();
			}

			public override Color getTextColor()
			{
				// Hidden categories are greyed out.
				return !category.isVisible() ? Color.LIGHTGRAY : base.getTextColor();
			}
		}

		/// <summary>
		/// Returns the same localized label for every instance. The label depends only on the class
		/// this sponsor is registered for.
		/// </summary>
		public class LabelSponsor938 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_938"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor938(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor939 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_939"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor939(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor940 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_940"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor940(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor941 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_941"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor941(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor942 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_942"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor942(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor943 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_943"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor943(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor944A : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944A"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor944A(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor944B : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_944B"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor944B(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class CenterLineLabelSponsor : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("CENTERLINE"); //$NON-NLS-1$
				return label;
			}
			public CenterLineLabelSponsor(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class CenterMarkLabelSponsor : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("CENTERMARK"); //$NON-NLS-1$
				return label;
			}
			public CenterMarkLabelSponsor(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class CosmeticThreadLabelSponsor : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("COSMETIC_THREAD"); //$NON-NLS-1$
				return label;
			}
			public CosmeticThreadLabelSponsor(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class BendCenterLabelSponsor : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("RENVONIX_BEND_CENTER"); //$NON-NLS-1$
				return label;
			}
			public BendCenterLabelSponsor(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor945 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_945"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor945(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor946 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_946"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor946(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor947 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_947"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor947(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor948 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_948"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor948(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		/// <summary>
		/// Uses the same string key as LabelSponsor947, so the two classes it is registered for
		/// share one label.
		/// </summary>
		public class LabelSponsor947Alt : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_947"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor947Alt(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor949 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_949"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor949(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor950 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_950"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor950(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor951A : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_951A"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor951A(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor951B : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_951B"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor951B(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		public class LabelSponsor952 : FactorySponsor
		{
			public override object newInstance(object instance)
			{
				object label = LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_952"); //$NON-NLS-1$
				return label;
			}
			public LabelSponsor952(Class sponsorClass) : base(sponsorClass)
			{
			}
		}

		private class DimensionSponsor : FactorySponsor
		{
			public readonly DrawingAdapterSelector selector;
			private readonly IDKeeper keeper;

			public override object newInstance(object source)
			{
				// The number is drawn at adapter creation, so dimensions are numbered in the order
				// their adapters are built.
				object dimensionAdapter = new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_935", new Integer(keeper.getID(source))), 0, 0, true); //$NON-NLS-1$
				return dimensionAdapter;
			}

			public DimensionSponsor(Class sponsorClass, DrawingAdapterSelector selector, IDKeeper keeper) : base(sponsorClass)
			{
				this.selector = selector;
				this.keeper = keeper;
			}
		}

		private class BlockPrimitiveSponsor : FactorySponsor
		{
			public readonly DrawingAdapterSelector selector;
			private readonly IDKeeper guidePrimitiveKeeper;
			private readonly IDKeeper blockPrimitiveKeeper;

			public override object newInstance(object source)
			{
				IBlockPrimitive primitive = (IBlockPrimitive) source;
				// The primitive must also implement IBlockComponent. Its figure, not the
				// primitive, decides both the label and the number.
				FigureUV figure = primitive.getFigure();
				DrawingSceneBuilder sceneBuilder = selector.getViewer().getDrawingSceneBuilder();
				bool isGuide = sceneBuilder.isGuidePrimitive(primitive);
				// A guide primitive takes its label and its number from the guide factory and
				// keeper, so guides and ordinary primitives are counted apart.
				SponsoredFactory factory = !isGuide ? labelFactory : guideLabelFactory;
				IDKeeper keeper = !isGuide ? blockPrimitiveKeeper : guidePrimitiveKeeper;
				System.String label = (System.String) factory.newPossibleInstance(figure);
				// The number is drawn even when no label sponsor matched, so the figure's class
				// counter still advances and the fallback text still shows the number.
				int id = keeper.getID(figure);
				object primitiveAdapter = new TreeAdapter(selector, source, label != null ? LString.getLocalizedString("SERVER_LABEL", label, new Integer(id)) : LString.getLocalizedString("SERVER_UNKNOWN_0", new Integer(id)), 0, 0, true); //$NON-NLS-1$ //$NON-NLS-2$
				return primitiveAdapter;
			}

			public BlockPrimitiveSponsor(Class sponsorClass, DrawingAdapterSelector selector, IDKeeper guidePrimitiveKeeper, IDKeeper blockPrimitiveKeeper) : base(sponsorClass)
			{
				this.selector = selector;
				this.guidePrimitiveKeeper = guidePrimitiveKeeper;
				this.blockPrimitiveKeeper = blockPrimitiveKeeper;
			}
		}

		private class DecoratorPrimitiveSponsor : FactorySponsor
		{
			public readonly DrawingAdapterSelector selector;
			private readonly IDKeeper keeper;

			public override object newInstance(object source)
			{
				IDecoratorPrimitive decorator = (IDecoratorPrimitive) source;
				FigureUV figure = decorator.getFigure();
				// Decorators always use the ordinary label factory, never the guide one, and are
				// numbered by their own keeper.
				System.String label = (System.String) labelFactory.newPossibleInstance(figure);
				int id = keeper.getID(figure);
				object decoratorAdapter = new TreeAdapter(selector, source, label != null ? LString.getLocalizedString("SERVER_LABEL", label, new Integer(id)) : LString.getLocalizedString("RENVONIX_DECORATOR", new Integer(id)), 0, 0, true); //$NON-NLS-1$ //$NON-NLS-2$
				return decoratorAdapter;
			}

			public DecoratorPrimitiveSponsor(Class sponsorClass, DrawingAdapterSelector selector, IDKeeper keeper) : base(sponsorClass)
			{
				this.selector = selector;
				this.keeper = keeper;
			}
		}

		public class TaggedFieldSponsor : FactorySponsor
		{
			public readonly DrawingAdapterSelector selector;

			public override object newInstance(object source)
			{
				System.String renderedText = ((ITaggedFieldDefinition) source).getRenderedText();
				// Rendered text that starts with an RTF header is turned into plain text through a
				// RichEdit control before it goes into the label; any other text is used as it is.
				// The rendered text must not be null, or StartsWith throws.
				if (renderedText.StartsWith("{\\rtf", System.StringComparison.Ordinal)) //$NON-NLS-1$
				{
					RichEdit richEdit = new RichEdit();
					richEdit.setRTF(renderedText);
					renderedText = richEdit.getText();
				}
				object fieldAdapter = new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_936", renderedText), 0, 0, true); //$NON-NLS-1$
				return fieldAdapter;
			}

			public TaggedFieldSponsor(Class sponsorClass, DrawingAdapterSelector selector) : base(sponsorClass)
			{
				this.selector = selector;
			}
		}

		public class TaggedFieldInstanceSponsor : FactorySponsor
		{
			public readonly DrawingAdapterSelector selector;

			public override object newInstance(object source)
			{
				System.String tag = ((TaggedFieldInstance) source).getTag();
				System.String value = ((TaggedFieldInstance) source).getValue();
				// Both the tag and its value appear in the label.
				object fieldAdapter = new TreeAdapter(selector, source, LString.getLocalizedString("DLG_BlockAdapterSponsorFactory_937", tag, value), 0, 0, true); //$NON-NLS-1$
				return fieldAdapter;
			}

			public TaggedFieldInstanceSponsor(Class sponsorClass, DrawingAdapterSelector selector) : base(sponsorClass)
			{
				this.selector = selector;
			}
		}

		/// <summary>
		/// Adapts a sheet inhabitant, naming it after its view and creating a designAdapter
		/// that keeps track of the design inside.
		/// </summary>
		public class ViewTreeAdapter:TreeAdapter
		{
			public class ViewDesignCategory : Category
			{
				public readonly ISheetInhabitant inhabitant;
				public readonly DrawingAdapterSelector selector;

				public ViewDesignCategory(ISheetInhabitant inhabitant, DrawingAdapterSelector selector)
				{
					this.inhabitant = inhabitant;
					this.selector = selector;
				}
				public override Container getSubSources()
				{
					ViewDesignInstance viewDesignInstance;
					Container subSources;
					if (inhabitant is IDrawingView)
					{
						viewDesignInstance = selector.getViewer().getContext().getViewDesignInstance((IDrawingView) inhabitant);
						if (viewDesignInstance != null)
							subSources = new Array(1, viewDesignInstance);
						else
							subSources = new Array();
					}
					else
						subSources = new Array();
					return subSources;
				}
			}

			/// <summary>The adapter that keeps track of the child design being associated with the view within a part or assembly.</summary>
			public readonly TreeAdapter designAdapter;

			/// <summary>The ISheetInhabitant being adapted.</summary>
			private ISheetInhabitant inhabitant;

			///<summary>A boolean indicating whether or not the child design should be displayed.</summary>
			private bool showViewDesign;

			private static readonly int DRAWING_VIEW_INDEX = LInteger.getLocalizedInteger("DRAWING_VIEW_ICON");
			private static readonly int DRAFT_DRAWING_VIEW_INDEX = LInteger.getLocalizedInteger("DRAFT_DRAWING_VIEW_ICON");
			private static readonly int DRAWING_FRONT_VIEW_INDEX = LInteger.getLocalizedInteger("DRAWING_FRONT_VIEW_ICON");
			private static readonly int DRAFT_DRAWING_FRONT_VIEW_INDEX = LInteger.getLocalizedInteger("DRAFT_DRAWING_FRONT_VIEW_ICON");
			private static readonly int DRAWING_VIEW_MARKUP_INDEX = LInteger.getLocalizedInteger("DRAWING_VIEW_MARKUP_ICON");
			private static readonly int DRAFT_DRAWING_VIEW_MARKUP_INDEX = LInteger.getLocalizedInteger("DRAFT_DRAWING_VIEW_MARKUP_ICON");
			private static readonly int DRAWING_FRONT_VIEW_MARKUP_INDEX = LInteger.getLocalizedInteger("DRAWING_FRONT_VIEW_MARKUP_ICON");
			private static readonly int DRAFT_DRAWING_FRONT_VIEW_MARKUP_INDEX = LInteger.getLocalizedInteger("DRAFT_DRAWING_FRONT_VIEW_MARKUP_ICON");
			private static readonly int DRG_VIEW_MARKUP_MISSING_CONFIG_INDEX = LInteger.getLocalizedInteger("DRG_VIEW_MARKUP_MISSING_CONFIG_ICON");
			private static readonly int DRAFT_DRG_VIEW_MARKUP_MISSING_CONFIG_INDEX = LInteger.getLocalizedInteger("DRAFT_DRG_VIEW_MARKUP_MISSING_CONFIG_ICON");
			private static readonly int DRG_FRONT_VIEW_MARKUP_MISSING_CONFIG_INDEX = LInteger.getLocalizedInteger("DRG_FRONT_VIEW_MARKUP_MISSING_CONFIG_ICON");
			private static readonly int DRAFT_DRG_FRONT_VIEW_MARKUP_MISSING_CONFIG_INDEX = LInteger.getLocalizedInteger("DRAFT_DRG_FRONT_VIEW_MARKUP_MISSING_CONFIG_ICON");
			private static readonly int BOM_VIEW_INDEX = LInteger.getLocalizedInteger("DRAWING_BOM_ICON");
			private static readonly int BOM_VIEW_MARKUP_INDEX = LInteger.getLocalizedInteger("DRAWING_BOM_MARKUP_ICON");
			private static readonly int BOM_VIEW_MARKUP_MISSING_CONFIG_INDEX = LInteger.getLocalizedInteger("DRAWING_BOM_MARKUP_MISSING_CONFIG_ICON");

			/// <summary>
			/// This constructor takes an ISheetInhabitant and an int index into an PNG file as it's arguments and then 
			/// is passed to the super constructor below.
			/// </summary>
			/// <param name="selector">The DrawingAdapterSelector keeping track of all the Adapters within this drawing viewer.</param>
			/// <param name="inhabitant">The ISheetInhabitant being adapted.</param>
			/// <param name="iconIndex">The index of the icon that will be used to display this ISheetInhabitant within a TreeControl.</param>
            public ViewTreeAdapter(DrawingAdapterSelector selector, ISheetInhabitant inhabitant, int iconIndex):base(selector, inhabitant, null, iconIndex, iconIndex, false, false)
			{
               this.showViewDesign = true;
				this.inhabitant = inhabitant;
				this.showViewDesign = inhabitant is IDrawingView;
				setExpanded(false);
				// The category adapter is built for every inhabitant. ViewDesignCategory yields an
				// empty list for anything that is not a drawing view, and also when the context
				// holds no design instance for the view.
				designAdapter = DrawingAdapterSponsorFactory.adaptCategory(selector, LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_853"), LInteger.getLocalizedInteger("DRAWING_VIEW_ICON"), false, new ViewDesignCategory(inhabitant, selector)); //$NON-NLS-1$ //$NON-NLS-2$
			}

			public override Container getDescendants()
			{
				// Only drawing views show children. The list returned is the category adapter's
				// descendants, not the category adapter itself.
				return !showViewDesign ? new Array() : (Container) designAdapter.getDescendants().MemberwiseClone();
			}

			public override System.String getText()
			{
				// Every inhabitant must implement INameProducer, or this cast throws. A null or
				// empty name falls back to a localized label.
				System.String localString = inhabitant.getName();
				if (localString == null || localString.Length == 0)
				{
					localString = LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_852_0", localString); //$NON-NLS-1$
				}
				return localString;
			}
			public override int getIconIndex()
			{
				object source = getSource();
				int index;

				if (source is IDrawingView)
				{
					IDrawingView view;

					view = (IDrawingView) source;

					// isAssembly is true only for a principal view flagged as the front view. The
					// icon follows three independent flags: front or not, projected or draft, and
					// markup state. The missing-configuration variant exists only for markup
					// views, which gives twelve drawing-view icons.
					bool isAssembly = (view is IPrincipalView) && ((IPrincipalView) view).getIsFrontView();
					bool isProjected = view.getIsProjected();
					// A view also counts as markup-only when the default update was chosen for it.
					bool isMarkupOnly = (view.isMarkupOnly() || view.wasDefaultUpdateChosen()); 
					bool missingConfig = view.getHasMissingConfiguration();

					if (isAssembly) 
					{
						if (isProjected) 
						{
							if (isMarkupOnly)
                                index = (!missingConfig ? DRAWING_FRONT_VIEW_MARKUP_INDEX : DRG_FRONT_VIEW_MARKUP_MISSING_CONFIG_INDEX);
							else
                                index = DRAWING_FRONT_VIEW_INDEX;
						} 
						else 
						{
							if (isMarkupOnly)
                                index = (!missingConfig ? DRAFT_DRAWING_FRONT_VIEW_MARKUP_INDEX : DRAFT_DRG_FRONT_VIEW_MARKUP_MISSING_CONFIG_INDEX);
							else 
								index = DRAFT_DRAWING_FRONT_VIEW_INDEX;
						}
					} 
					else 
					{
						if (isProjected) 
						{
							if (isMarkupOnly)
                                index = (!missingConfig ? DRAWING_VIEW_MARKUP_INDEX : DRG_VIEW_MARKUP_MISSING_CONFIG_INDEX);
							else
                                index = DRAWING_VIEW_INDEX;
						} 
						else 
						{
							if (isMarkupOnly)
                                index = (!missingConfig ? DRAFT_DRAWING_VIEW_MARKUP_INDEX : DRAFT_DRG_VIEW_MARKUP_MISSING_CONFIG_INDEX);
							else 
                                index = DRAFT_DRAWING_VIEW_INDEX;
						}
					}
				} 
				else if (source is IBOMView) 
				{
					IBOMView bomView;

					bomView = (IBOMView) source;
					// A BOM view has three icons: plain, markup, and markup with a missing
					// configuration. The configuration check matters only in the markup case.
					bool isMarkupOnly = (bomView.isMarkupOnly() || bomView.wasDefaultUpdateChosen()); 
					bool missingConfig = bomView.getHasMissingConfiguration();
					if (isMarkupOnly)
                        index = (!missingConfig ? BOM_VIEW_MARKUP_INDEX : BOM_VIEW_MARKUP_MISSING_CONFIG_INDEX);
					else
						index = BOM_VIEW_INDEX;

				} 
				else 
				{
					// Other inhabitants keep the icon given to the constructor.
					index = base.getIconIndex();
				}
				return index;
			}

            public override Color getTextColor()
            {
                Color color;
                // Hidden inhabitants are drawn in the style sheet's disabled colour.
                if (this.inhabitant.getVisible())
                {
                    color = StyleSheet.getSingleton().getStandardTextColor();
                }
                else
                {
                    color = StyleSheet.getSingleton().getDisabledTextColor();
                }

                return color;
            }
			public override bool hasDescendants(AdaptedTreeNode parentNode)
			{
				return showViewDesign;
			}
			public virtual bool getShowViewDesign()
			{
				return showViewDesign;
			}
			public virtual void  setShowViewDesign(bool viewDesign)
			{
				showViewDesign = viewDesign;
				// The node is collapsed whenever the flag changes, so the tree reopens it against
				// the new hasDescendants answer.
				setExpanded(false);
			}
		}
		/// <summary>
		/// This class is constructed as an instance containing slots for the creation of new adapters.
		/// </summary>
        public abstract class AdapterSponsor : FactorySponsor
		{
			public int imageIndex;
			/// <summary>
			/// The constructor of AdapterSponsor calls it's super instructor and then associates the adaptee
			/// with a specific integer index into an image file used to decorate the Tree Adapter that will contain the 
			/// thing being adapted.
			/// </summary>
			/// <param name="sponsorClass">The class of object to be adapted.</param>
            public AdapterSponsor(Class sponsorClass):base(sponsorClass)
			{
				// The index is resolved once, when the sponsor is created, so iconIndexMap must be
				// filled before any sponsor is built.
				imageIndex = DrawingAdapterSponsorFactory.getIconIndexForClass(sponsorClass);
			}
		}
		/// <summary>
		/// Adapts an assembly shown in a view, with its included parts and assemblies as descendants.
		/// </summary>
		private class AssemblyTreeAdapter:DesignTreeAdapter
		{
			private ViewAssemblyInstance viewAssemblyInstance;

			/// <summary>
			/// This constructor takes an AdapterSelector and an assembly as it's arguments and then 
			/// is passed to the super constructor below.
			/// </summary>
			/// <param name="selector">The DrawingAdapterSelector keeping track of all the Adapters in the drawingViewer.</param>
			/// <param name="assembly">The assembly being adapted.</param>
            public AssemblyTreeAdapter(DrawingAdapterSelector selector, ViewAssemblyInstance assembly): base(selector,assembly,DrawingAdapterSponsorFactory.getIconIndexForClass(Class.FromType(typeof(IDesignAssembly))))
			{
                viewAssemblyInstance = assembly;
			}

            public override Container getDescendants()
			{
				return this.getDescendants(false, false);
			}
			public virtual Container getDescendants(bool inclusionSuppressed, bool inclusionIsBlankPart)
			{
				Sequence partSrcs = new Array();
				Sequence asmSrcs = new Array();

				Sequence partInclusions = new Array();
				Sequence assemblyInclusions = new Array();
				Integer defaultOrFinalConfigId = null;

                Enumeration subInclusions = ((ViewAssemblyInstance)this.getSource()).getSubInclusions().elements();

                // When this assembly is itself included, the view's active configuration is mapped
                // through that inclusion to a configuration of the included design. The root
                // assembly uses the view's configuration as it is.
                Integer currentConfigID = new Integer(viewAssemblyInstance.getView().getActiveConfigurationID());
                if (viewAssemblyInstance.getInclusion() != null)
                    defaultOrFinalConfigId = viewAssemblyInstance.getInclusion().getDesignConfigurationId(currentConfigID);
                else
                    defaultOrFinalConfigId = currentConfigID;

                while (subInclusions.hasMoreElements())
                {
                    ViewInclusionInstance viewInclusionInstance = (ViewInclusionInstance)subInclusions.nextElement();
                    // Suppression is tested against the mapped configuration, not the view's own,
                    // so an inclusion suppressed in the included assembly's configuration is left
                    // out here.
                    if (!viewInclusionInstance.getInclusion().isSuppressed(defaultOrFinalConfigId))
                    {

                        // Assemblies and parts go into separate lists, so each kind is numbered on
                        // its own. An inclusion whose included design is null is listed with the
                        // parts, so a missing design still gets a numbered node. Any other kind of
                        // design is left out.
                        var includedDesign = viewInclusionInstance.getIncludedDesign();
                        if (includedDesign is ViewAssemblyInstance)
                        {
                            assemblyInclusions.add(viewInclusionInstance);
                        }
                        else if (includedDesign == null || includedDesign is ViewPartInstance)
                        {
                            partInclusions.add(viewInclusionInstance);
                        }
                    }
                }


				DrawingAdapterSelector viewerSelector = (DrawingAdapterSelector) getSelector();

				// At the root the prefix is the bare localized part or assembly label. Below the
				// root the assembly's own text and a colon come first, so an assembly shown as
				// "Frame<2>" gives its parts the prefix "Frame<2>:" followed by the part label.
				System.String designHolder = isRoot()?LString.getLocalizedString("PART_LABEL"):getText() + ":" + LString.getLocalizedString("PART_LABEL"); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
				System.String assemHolder = isRoot()?LString.getLocalizedString("ASSEMBLY_LABEL"):getText() + ":" + LString.getLocalizedString("ASSEMBLY_LABEL"); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
			
				// Numbering runs over the inclusions that survived the suppression test, parts and
				// assemblies each counted from their own list, so suppressing one inclusion shifts
				// the numbers of those after it.
				viewerSelector.assignIndexedTextLabels(partInclusions, designHolder);
				viewerSelector.assignIndexedTextLabels(assemblyInclusions, assemHolder);

				Container result = new Array();

				// Parts come before assemblies in the returned list, and null adapters are
				// dropped.
				if (!partInclusions.isEmpty())
				{
					partSrcs = viewerSelector.forceAdapters(partInclusions);
				}
				if (!assemblyInclusions.isEmpty())
				{
					asmSrcs = viewerSelector.forceAdapters(assemblyInclusions);
				}

				Enumeration enum1 = partSrcs.elements();
				while (enum1.hasMoreElements())
				{
					IAdapter adapter = (IAdapter) enum1.nextElement();
					if (adapter != null)
						result.add(adapter);
				}

				enum1 = asmSrcs.elements();
				while (enum1.hasMoreElements())
				{
					IAdapter adapter = (IAdapter) enum1.nextElement();
					if (adapter != null)
						result.add(adapter);
				}

				return result;
			}
            public override System.String getText()
            {
                System.String localString = base.getText();
                // An empty text is replaced by the localized assembly label, which is also stored
                // as the adapter's text.
                if (localString == null || localString.Equals(""))
                {
                    localString = LString.getLocalizedString("ASSEMBLY_LABEL");
                    setText(localString);
                }
                return localString;
            }
            /// <summary>
            /// Always reports children, even when every inclusion is suppressed, so the node shows
            /// an expander until it is opened.
            /// </summary>
            public override bool hasDescendants(AdaptedTreeNode parentNode)
			{
				return true;
			}
		}
        private abstract class DesignTreeAdapter : TreeAdapter
        {
            /// <summary>
            /// The design for which the designAdapter is being created.
            /// </summary>
            private ViewDesignInstance design;

            /// <summary>
            /// The active configuration of the view showing the design.
            /// </summary>
            private Integer viewID;

            /// <summary>
            /// This constructor takes an AdapterSelector, a design and an Icon index as it's arguments and then 
            /// is passed to the super constructor below.
            /// </summary>
            /// <param name="selector">DrawingAdapterSelector keeping track of all the Adapters in this drawingViewer.</param>
            /// <param name="design">Design being adapted.</param>
            /// <param name="iconIndex">Index of Icon used to decorate this TreeAdapter.</param>
            public DesignTreeAdapter(DrawingAdapterSelector selector, ViewDesignInstance design, int iconIndex)
                : base(selector, design, null, iconIndex, iconIndex, false, false)
            {
                this.design = design;
                // The active configuration is captured once here. getText keeps using it even if
                // the view's active configuration changes later.
                viewID = new Integer(design.getView().getActiveConfigurationID());
            }

            /// <summary>
            /// This method calculates the name to use: the name of the design's workspace, followed by the name
            /// of the configuration shown in the view, and by the index of the inclusion when not at the root.
            /// </summary>
            /// <returns></returns>
            public override System.String getText()
            {
                System.String result = design.getDesign().getOwner().getName();
                Integer desiredConfig = null;
                IDesign theDesign = design.getDesign();
                IDesignConfiguration designConfig = null;

                // For an included part the configuration is the first one returned by the member
                // lookup. When the member is null or returns no configuration, no suffix is added.
                // A part shown without an inclusion uses the view's configuration directly.
                if (theDesign is IDesignPart)
                {
                    IDesignPart part = (IDesignPart)design.getDesign();
                    if (design.getInclusion() != null)
                    {
                        // Look up current configuration in Inclusion
                        IDesignMember member = design.getMember();
                        Sequence memberConfigs = new Array();
                        IDesignPart memberPart = null;
                        if (member != null)
                        {
                            memberPart = member.getPart(viewID, memberConfigs, design.getView().getDesign());
                            if (!memberConfigs.isEmpty())
                                desiredConfig = (Integer)memberConfigs.at(0);
                            else
                                desiredConfig = null;
                        }
                    }
                    else
                    {
                        desiredConfig = viewID;
                    }
                    if (desiredConfig != null)
                        designConfig = part.getConfigurationById(desiredConfig);
                }
                else if (theDesign is IDesignAssembly)
                {
                    IDesignAssembly assembly = (IDesignAssembly)design.getDesign();
                    // An included assembly maps the view's configuration through its inclusion; an
                    // assembly without one uses the view's configuration as it is.
                    if (design.getInclusion() != null)
                    {
                        desiredConfig = design.getInclusion().getDesignConfigurationId(viewID);
                    }
                    else
                    {
                        desiredConfig = viewID;
                    }
                    if (desiredConfig != null)
                        designConfig = assembly.getConfigurationById(desiredConfig);
                }


                // A workspace named "Bracket" shown in configuration "Default" gives "Bracket -
                // Default".
                if (designConfig != null)
                {
                    System.String viewConfig = designConfig.getName();
                    result = result + " - " + viewConfig; //$NON-NLS-1$
                }
                System.String localString = null;

                // result is null only when the workspace has no name and no configuration was
                // found. In that case the text already stored on the adapter is used.
                if (result == null)
                    localString = base.getText();
                else if (isRoot())
                    localString = result;
                else
                {
                    ViewInclusionInstance inclusion = design.getOwner();
                    // The included design index starts at 0 and is shown starting at 1, so the
                    // first inclusion reads "Bracket - Default<1>". The root keeps the name
                    // without an index.
                    int index = inclusion.getIncludedDesignIndex() + 1;
                    localString = result + "<" + index + ">";   //$NON-NLS-1$  //$NON-NLS-2$
                }
                return localString;
            }

            /// <summary>
            /// This method is used to find out if the design being adapted is the root of the adapter tree.
            /// </summary>
            /// <returns>True if this TreeAdapter is the root of the tree, false otherwise.</returns>
            public virtual bool isRoot()
            {
                return design.isRoot();
            }

        }

        /// <summary>
        /// Adapts a drawing, with its bill of materials and its sheets as descendants.
        /// </summary>
		private class DrawingTreeAdapter:TreeAdapter
		{
            public class SheetsCategory : Category
            {
                public readonly IDrawing drawing;

                public SheetsCategory(IDrawing drawing)
                {
                    this.drawing = drawing;
                }

                public override Container getSubSources()
                {
                    return drawing.getSheets();
                }
            }

            /// <summary>
            /// TreeAdapter that will keep track of the children of this drawing, namely, the sheets.
            /// </summary>
            private readonly TreeAdapter sheetsAdapter;

            /// <summary>
            /// A boolean indicating whether the drawing has an owner.
            /// </summary>
			private bool hasOwner;

            /// <summary>
            /// The drawing that is being adapted.
            /// </summary>
            private IDrawing drawing;

            /// <summary>
            /// This constructor takes an AdapterSelector, a drawing and an Icon index as it's arguments and then 
            /// is passed to the super constructor below.
            /// </summary>
            /// <param name="selector">DrawingAdapterSelector keeping track of all the Adapters in this drawingViewer.</param>
            /// <param name="drawing">Drawing being adapted.</param>
            /// <param name="iconIndex">Index of the icon to be used to decorate this TreeAdapter.</param>
            public DrawingTreeAdapter(DrawingAdapterSelector selector, IDrawing drawing, int iconIndex)
                : base(selector, drawing, null, iconIndex, iconIndex, false)
            {
                this.drawing = drawing;
                // Records at construction whether the drawing had an owner; isSubAdapter reports
                // this value.
                hasOwner = drawing.getOwner() != null;
                sheetsAdapter = DrawingAdapterSponsorFactory.adaptCategory(selector, LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_854"),LInteger.getLocalizedInteger("DRAWING_SHEET_ICON"), true, new SheetsCategory(drawing)); //$NON-NLS-1$ //$NON-NLS-2$
            }

            /// <summary>
            /// This method finds out the name of the drawing by asking the EngineeringWorkspace owned by this drawing what
            /// it's name is.  If the workspace doesn't have a name it sets a name for the drawing using the
            /// LString file.
            /// </summary>
            /// <returns>Name of this drawing within the Adapter Tree.</returns>
            public override System.String getText()
            {
                // A null or empty workspace name is replaced by a localized default, which is also
                // stored as the adapter's text.
                System.String localString = drawing.getOwner().getName();
                if (localString == null || localString.Equals(""))
                {
                    localString = LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_855");
                    setText(localString);
                }
                return localString;
            }

            /// <summary>
            /// This method tells that the drawing always has descendants.
            /// </summary>
            /// <param name="parentNode">Not used.</param>
            /// <returns>True.</returns>
            public override bool hasDescendants(AdaptedTreeNode parentNode)
            {
                // Always reports children, so the drawing node can always be expanded.
                return true;
            }

            /// <summary>
            /// This method asks for all the descendants from the drawing that is being viewed by the DrawingViewer.
            /// </summary>
            /// <returns>
            /// The adapter of the bill of materials table, when there is one, followed by the adapter of the sheets.
            ///</returns>
            public override Container getDescendants()
            {
                DrawingAdapterSelector viewerSelector = (DrawingAdapterSelector)getSelector();
                Container result = new Array();
                IBOMTableSession tableSession = viewerSelector.getViewer().getContext().getSession().getBOMTableSession();

                // The bill of materials node appears only when the session has a BOM table
                // session. A new adapter is built on every call.
                if (tableSession != null)
                {
                    IBOMTable table = tableSession.getBOMTableWorkspace().getOwnedBOMTable();
                    Sequence views = drawing.getBOMViews();
                    // Only the drawing's first BOM view drives the node's icon, and a drawing
                    // without BOM views gets the plain icon.
                    IBOMView view = views.isEmpty() ? null : (IBOMView)views.front();
                    IDesignSession designSession = (IDesignSession)tableSession.getSubSessionForVersion(table.getDesignVersion());
                    // The design is null when no design session exists for the table's design
                    // version. The node then shows no configuration.
                    IDesign design = designSession == null ? null : designSession.getWorkspace().getOwnedDesign();
                    result.add(new BOMTableTreeAdapter(viewerSelector, table, design, view, LInteger.getLocalizedInteger("DRAWING_BOM_ICON")));
                }

                // The sheets category always comes after the bill of materials.
                result.add(sheetsAdapter);

                return result;
            }

            public virtual bool isSubAdapter()
            {
                return hasOwner;
            }
        }
        /// <summary>
        /// This class decorates a DesignTreeAdapter to keep track of a design that is being included within an assembly that
        /// is being viewed in the drawingViewer.
        /// </summary>
        private class InclusionTreeAdapter : TreeAdapter
        {
            private static readonly int SECTIONED_ASSEMBLY_INDEX = LInteger.getLocalizedInteger("SECTIONED_ASSEMBLY_ICON");
            private static readonly int SECTIONED_PART_INDEX = LInteger.getLocalizedInteger("SECTIONED_PART_ICON");
            private static readonly int SECTIONED_SHEET_METAL_INDEX = LInteger.getLocalizedInteger("SECTIONED_SHEET_METAL_ICON");

            /// <summary>
            /// This constructor takes a selector and a designTreeAdapter and creates a new inclusionTreeAdapter to 
            /// keep track of the inclusion, which is not directly dealt with when a designTreeAdapter.getDescendants()
            /// is called.
            /// </summary>
            /// <param name="selector">DrawingAdapterSelector keeping track of all adaptedTreeNodes being displayed in this drawingViewer.</param>
            /// <param name="inclusion">The inclusion being adapted.</param>
            /// <param name="designAdapter">Designadapter for the design being included in this assembly.</param>
            public InclusionTreeAdapter(DrawingAdapterSelector selector, ViewInclusionInstance inclusion, DesignTreeAdapter designAdapter)
                : this(selector , inclusion , designAdapter ,designAdapter == null ? getIconIndexForClass(Class.FromType(typeof(IDesignPart))) : designAdapter.getIconIndex())
            {
                if (designAdapter != null)
                {
                    // The result is discarded. The call runs for its side effects, which for an
                    // AssemblyTreeAdapter include labelling and forcing adapters for its sub
                    // inclusions.
                    designAdapter.getDescendants();
                }
            }
            /// <summary>
            /// Constructor. 
            /// </summary>
            private InclusionTreeAdapter(DrawingAdapterSelector selector, ViewInclusionInstance inclusion, DesignTreeAdapter designAdapter, int iconIndex)
                : base(selector, inclusion, null, iconIndex, iconIndex, false, false)
            {
                this.inclusion = inclusion;
                this.designAdapter = designAdapter;
            }

            /// <summary>
            /// The inclusion for which this inclusionTreeAdapter is being created.
            /// </summary>
            private ViewInclusionInstance inclusion;

            /// <summary>
            /// The designAdapter which was created when the getDescendants method was called on an assembly.
            /// The desingTreeAdapter already holds the name.
            /// </summary>
            private DesignTreeAdapter designAdapter;

            /// <summary>
            /// Overridden method of AdaptedTreeNode.  Grabs the text from the DesignTreeAdapter 
            /// included in the ViewInclusionInstance that this object is decorating. 
            /// </summary>
            /// <returns>Returns the text associated with the DesignTreeAdapter.</returns>
            public override System.String getText()
            {
                // Without a design adapter a fixed localized text is shown.
                System.String localString = designAdapter == null ? LString.getLocalizedString("DLG_ExceptionDialog_238") : designAdapter.getText(); //$NON-NLS-1$
                return localString;
            }

            /// <summary>
            /// Overridden method of AdaptedTreeNode.  Greys the text out when the included design
            /// is missing or not visible. 
            /// </summary>
            /// <returns>Returns the color of the text.</returns>
            public override Color getTextColor()
            {
                ViewInclusionInstance inclusion = (ViewInclusionInstance)getSource();
                ViewDesignInstance design = inclusion.getIncludedDesign();
                // The text is greyed out when the included design is missing or hidden.
                return (design == null || !design.isVisible()) ? Color.LIGHTGRAY : StyleSheet.getSingleton().getStandardTextColor();
            }

            /// <summary>
            /// Overridden method from AdaptedTreeNode to expose the DesignTreeAdapter's children to 
            /// the inclusionTreeAdapter above it.
            /// </summary>
            /// <returns>The designTreeAdapter's children.</returns>
            public override Container getDescendants()
            {
                Container result;
                if (designAdapter != null)
                    result = designAdapter.getDescendants();
                else
                    result = new Array();

                return result;
            }

            /// <summary>
            /// This method tells you whether there are any children to this particular inclusion.  It queries 
            /// the DesignTreeAdapter on whether it has descendants, this way we reflect new children being added.
            /// </summary>
            /// <param name="parentNode">Not used.  Just passed on to the DesignTreeAdapter.</param>
            /// <returns>Return true if there are children, false otherwise.</returns>
            public override bool hasDescendants(AdaptedTreeNode parentNode)
            {
                // Without a design adapter the inclusion never has children.
                return designAdapter != null && designAdapter.hasDescendants(parentNode);
            }

            public override bool isMultiSelectable()
            {
                return true;
            }
            public override int getIconIndex()
            {
                ViewDesignInstance design = ((ViewInclusionInstance)getSource()).getIncludedDesign();
                int index;
                // Sectioned icons are used only in section views, and only for designs that can be
                // section-cut. A design that is not an assembly is taken to be a ViewPartInstance.
                if (design != null && design.getView() is ISectionView)
                {
                    if (design.canSectionCut())
                    {
                        if (design is ViewAssemblyInstance)
                            index = SECTIONED_ASSEMBLY_INDEX;
                        else if (((ViewPartInstance)design).getPart().isSheetMetalPart())
                            index = SECTIONED_SHEET_METAL_INDEX;
                        else
                            index = SECTIONED_PART_INDEX;
                    }
                    else
                        index = base.getIconIndex();
                }
                else
                    index = base.getIconIndex();
                return index;
            }
        }
        /// <summary>
        /// This class keeps track of the design represented by a part that is being viewed in the drawingViewer.
        /// </summary>
        private class PartTreeAdapter : DesignTreeAdapter
        {
            private static readonly int SECTIONED_PART_INDEX = LInteger.getLocalizedInteger("SECTIONED_PART_ICON");
            private static readonly int SECTIONED_SHEET_METAL_INDEX = LInteger.getLocalizedInteger("SECTIONED_SHEET_METAL_ICON");

            private ViewPartInstance part;

            /// <summary>
            /// This constructor takes an AdapterSelector and a part as it's arguments
            /// and then is passed to the super constructor below.  
            /// </summary>
            /// <param name="selector">The DrawingAdapterSelector keeping track of all the adapted things in this drawing viewer.</param>
            /// <param name="part">The part being adapted.</param>
            public PartTreeAdapter(DrawingAdapterSelector selector, ViewPartInstance part)
				: base(selector, part, !part.getPart().isSheetMetalPart() ? getIconIndexForClass(Class.FromType(typeof (IDesignPart))) : LInteger.getLocalizedInteger("DRAWING_SHEETMETAL_ICON")) //$NON-NLS-1$
			{   
				this.part = part;
			}

			/// <summary>
			/// This method uses the name calculated for the design, or the generic label "Part" when there is none.
			/// </summary>
			/// <returns></returns>
			public override System.String getText()
			{
				System.String localString = base.getText();
				// An empty design text is replaced by the localized part label, which is also
				// stored as the adapter's text.
				if (localString == null || localString.Equals(""))
				{  
					localString = LString.getLocalizedString("PART_LABEL"); //$NON-NLS-1$
					setText(localString);
				}
				return localString;
			}
            public override int getIconIndex()
            {
                ViewDesignInstance design = (ViewDesignInstance)getSource();
                int index;
                if (design.getView() is ISectionView)
                {
                    // In a section view the sectioned icons apply only to a part with no member. A
                    // part with a member keeps the icon chosen at construction.
                    if (design.getMember() == null)
                    {
                        if (((ViewPartInstance)design).getPart().isSheetMetalPart())
                            index = SECTIONED_SHEET_METAL_INDEX;
                        else
                            index = SECTIONED_PART_INDEX;
                    }
                    else
                        index = base.getIconIndex();
                }
                else
                    index = base.getIconIndex();
                return index;
            }
		}
        /// <summary>
        /// Adapts a sheet, with the views within the sheet as descendants.
        /// </summary>
        private class SheetTreeAdapter : TreeAdapter
        {
            public class ViewsCategory : Category
            {
                public readonly IDrawingSheet sheet;

                public ViewsCategory(IDrawingSheet sheet)
                {
                    this.sheet = sheet;
                }

                public override Container getSubSources()
                {
                    return sheet.getInhabitants();
                }
            }

            public readonly TreeAdapter viewsAdapter;
            private IDrawingSheet drawingSheet;

            /// <summary>
            /// Constructor that creates a sheetTreeAdapter as well as a viewsAdapter to contain the views within the sheet.
            /// </summary>
            /// <param name="selector">DrawingAdapterSelector keeping track of all the TreeAdapters within this drawing viewer.</param>
            /// <param name="drawingSheet">The drawingSheet being adapted.</param>
            /// <param name="iconIndex">Index of the icon to be used to decorate this designAdapter in the tree.</param>
            public SheetTreeAdapter(DrawingAdapterSelector selector, IDrawingSheet drawingSheet, int iconIndex)
                : base(selector, drawingSheet, null, iconIndex, iconIndex, false)
            {
                this.drawingSheet = drawingSheet;
                viewsAdapter = DrawingAdapterSponsorFactory.adaptCategory(selector, LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_853"), LInteger.getLocalizedInteger("DRAWING_VIEW_ICON"), true, new ViewsCategory(drawingSheet)); //$NON-NLS-1$ //$NON-NLS-2$

            }
            /// <summary>
            /// This method finds out the name of the sheet.
            /// </summary>
            /// <returns>Sheet name to be displayed within tree.</returns>
            public override System.String getText()
            {
                // The sheet name is shown with no fallback.
                return drawingSheet.getName();
            }

            /// <summary>
            /// This method determines whether this designAdapter has descendants.
            /// </summary>
            /// <param name="parentNode">Not used, just satisfies interface.</param>
            /// <returns>True if there are objects in the sheet.</returns>
            public override bool hasDescendants(AdaptedTreeNode parentNode)
            {
                // The sheet can be expanded only when it has inhabitants.
                return (drawingSheet.getInhabitants().size() > 0) ? true : false;
            }


            public override Container getDescendants()
            {
                // Returns the descendants of the views category, not the category node itself.
                return (Container)viewsAdapter.getDescendants().MemberwiseClone();
            }
            public virtual bool isSubAdapter()
            {
                return true;
            }
        }
        private class BOMTableTreeAdapter : TreeAdapter
        {
            private static readonly int BOM_VIEW_INDEX = LInteger.getLocalizedInteger("DRAWING_BOM_ICON");
            private static readonly int BOM_VIEW_MARKUP_INDEX = LInteger.getLocalizedInteger("DRAWING_BOM_MARKUP_ICON");
            private static readonly int BOM_VIEW_MARKUP_MISSING_CONFIG_INDEX = LInteger.getLocalizedInteger("DRAWING_BOM_MARKUP_MISSING_CONFIG_ICON");

            private IBOMTable table;
            private IDesign design;
            private IBOMView bomView;
            private System.String name;
            public BOMTableTreeAdapter(DrawingAdapterSelector selector, IBOMTable table, IDesign design, IBOMView bomView, int iconIndex)
                : base(selector, table, null, iconIndex, iconIndex, false, false)
            {
                this.name = "";
                this.table = table;
                this.design = design;
                this.bomView = bomView;
            }
            public override System.String getText()
            {
                System.String result = table.getOwner().getName();
                // A configuration suffix is added only when a design is known and has the table's
                // configuration.
                IDesignConfiguration designConfig = this.design == null ? null : this.design.getConfigurationById(new Integer(table.getConfigurationID()));
                if (designConfig != null)
                {
                    System.String viewConfig = designConfig.getName();
                    result = result + " - " + viewConfig; //$NON-NLS-1$
                }
                // An empty name is replaced by a localized default, which is also stored as the
                // adapter's text.
                if (result == null || result.Equals(""))
                {
                    result = LString.getLocalizedString("RENVONIX_NEW_BILL_OF"); //$NON-NLS-1$
                    setText(result);
                }
                return result;
            }

            public override int getIconIndex()
            {
                bool markup = false;
                // Without a BOM view the plain icon is used. The missing-configuration check
                // matters only for markup.
                if (bomView != null)
                {
                    markup = bomView.isMarkupOnly() || bomView.wasDefaultUpdateChosen() ? true : false;
                }
                int index;
                if (markup)
                {
                    bool missingConfig = bomView.getHasMissingConfiguration();
                    index = !missingConfig ? BOM_VIEW_MARKUP_INDEX : BOM_VIEW_MARKUP_MISSING_CONFIG_INDEX;
                }
                else
                    index = BOM_VIEW_INDEX;
                return index;
            }
        }
	
	}
}
