/*
 * Creates the tree-node adapters for drawing content, with one sponsor type per kind of source
 * object. Each sponsor is built with a source class and a DrawingAdapterSelector. Its newInstance
 * casts the incoming source to the type it expects and wraps it in a matching adapter, passing the
 * selector and, for most kinds, the inherited imageIndex. A source of the wrong type makes the
 * cast throw. InclusionAdapterSponsor asks the selector for a second adapter, and
 * ProjectedAdapterSponsor labels its nodes through an IDKeeper.
 */
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.drawing.client;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.ui
{
    public partial class DrawingAdapterSponsorFactory
    {
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class TreeAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            /// <summary>
            /// Selector handed to every adapter this sponsor creates; it is cast to AdapterSelector
            /// for the generic TreeAdapter constructor.
            /// </summary>
            private DrawingAdapterSelector selector;

            public TreeAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// Generic node: null text, the sponsor's imageIndex for both the normal and the
            /// selected image, and a final true flag passed unchanged to TreeAdapter.
            /// </summary>
            override public object newInstance(object source)
            {
                TreeAdapter adapter;
                adapter = new TreeAdapter((AdapterSelector) this.selector, source, (string) null, this.imageIndex, this.imageIndex, true);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class AssemblyAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public AssemblyAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// The source must be a ViewAssemblyInstance. Unlike most sponsors here, no image index
            /// is passed to AssemblyTreeAdapter.
            /// </summary>
            override public object newInstance(object source)
            {
                AssemblyTreeAdapter adapter;
                adapter = new AssemblyTreeAdapter(this.selector, (ViewAssemblyInstance) source);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class BOMViewAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public BOMViewAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// The BOM view, image view and drawing view sponsors all build a ViewTreeAdapter; only
            /// the cast of the source differs, IBOMView here.
            /// </summary>
            override public object newInstance(object source)
            {
                ViewTreeAdapter adapter;
                adapter = new ViewTreeAdapter(this.selector, (IBOMView) source, this.imageIndex);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ImageViewAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public ImageViewAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// Same ViewTreeAdapter as for BOM views, with the source cast to IImageView instead.
            /// </summary>
            override public object newInstance(object source)
            {
                ViewTreeAdapter adapter;
                adapter = new ViewTreeAdapter(this.selector, (IImageView) source, this.imageIndex);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class DrawingAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public DrawingAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// The source must be an IDrawing; the adapter receives the sponsor's image index.
            /// </summary>
            override public object newInstance(object source)
            {
                DrawingTreeAdapter adapter;
                adapter = new DrawingTreeAdapter(this.selector, (IDrawing) source, this.imageIndex);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class InclusionAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public InclusionAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// The design's adapter is obtained before the inclusion's adapter is built, so
            /// InclusionTreeAdapter receives it at construction.
            /// </summary>
            override public object newInstance(object source)
            {
                ViewDesignInstance includedDesign;
                DesignTreeAdapter designAdapter;
                object adapter;
                includedDesign = ((ViewInclusionInstance) source).getIncludedDesign();
                // When a design is present, forceAdapter is asked for its adapter and the result
                // is cast to DesignTreeAdapter. An inclusion with no design skips the selector
                // entirely and passes null.
                designAdapter = (includedDesign != null ? (DesignTreeAdapter) this.selector.forceAdapter(includedDesign) : null);
                adapter = new InclusionTreeAdapter(this.selector, (ViewInclusionInstance) source, designAdapter);
                return adapter;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class PartAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public PartAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// The source must be a ViewPartInstance; as with assemblies, no image index is
            /// forwarded.
            /// </summary>
            override public object newInstance(object source)
            {
                PartTreeAdapter adapter;
                adapter = new PartTreeAdapter(this.selector, (ViewPartInstance) source);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class PointAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public PointAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            override public object newInstance(object source)
            {
                object adapter;
                // Passes this sponsor as owner and null as text; the visible label comes from
                // PointTreeAdapter.getText rather than being fixed here.
                adapter = new DrawingAdapterSponsorFactory.PointAdapterSponsor.PointTreeAdapter(this, this.selector, source, null, this.imageIndex, this.imageIndex, true);
                return adapter;
            }
            
            [com.ms.vjsharp.cor.InnerAttribute]
            [com.ms.vjsharp.cor.JavaFlags(32)]
            public class PointTreeAdapter : TreeAdapter
            {
                private DrawingAdapterSponsorFactory.PointAdapterSponsor sponsor;

                public PointTreeAdapter(DrawingAdapterSponsorFactory.PointAdapterSponsor owner, AdapterSelector selector, object source, string text, int imageIndex, int selectedImageIndex, bool flag) : base(selector, source, text, imageIndex, selectedImageIndex, flag)
                {
                    this.sponsor = owner;
                    if (owner == null)
                        com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                
                /// <summary>
                /// The label is rebuilt on every call from the current source point, so it shows x
                /// and y as they are at display time. Both coordinates go through doubleToInt and
                /// are boxed as java.lang.Integer to fill the localized pattern; z is not shown.
                /// </summary>
                override public string getText()
                {
                    PointXYZ point;
                    string text;
                    point = (PointXYZ) this.getSource();
                    text = LString.getLocalizedString("DLG_DrawingAdapterSponsorFactory_851", new java.lang.Integer(com.ms.vjsharp.util.Utilities.doubleToInt(point.x)), new java.lang.Integer(com.ms.vjsharp.util.Utilities.doubleToInt(point.y)));
                    return text;
                }
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class SheetAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public SheetAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            /// <summary>
            /// The source must be an IDrawingSheet, and the sponsor's image index is passed on.
            /// </summary>
            override public object newInstance(object source)
            {
                SheetTreeAdapter adapter;
                adapter = new SheetTreeAdapter(this.selector, (IDrawingSheet) source, this.imageIndex);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class DrawingViewAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;

            public DrawingViewAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector) : base(sourceClass)
            {
                this.selector = selector;
            }
            
            override public object newInstance(object source)
            {
                ViewTreeAdapter adapter;
                // A third sponsor that produces a ViewTreeAdapter, here for IDrawingView sources.
                adapter = new ViewTreeAdapter(this.selector, (IDrawingView) source, this.imageIndex);
                return adapter;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ProjectedAdapterSponsor : DrawingAdapterSponsorFactory.AdapterSponsor
        {
            private DrawingAdapterSelector selector;
            /// <summary>
            /// Source of the number shown in each projected node's label.
            /// </summary>
            private DrawingAdapterSponsorFactory.IDKeeper idKeeper;

            /// <summary>
            /// Internal constructor, so only the factory creates it and supplies the shared
            /// IDKeeper.
            /// </summary>
            internal ProjectedAdapterSponsor(java.lang.Class sourceClass, DrawingAdapterSelector selector, DrawingAdapterSponsorFactory.IDKeeper idKeeper) : base(sourceClass)
            {
                this.selector = selector;
                this.idKeeper = idKeeper;
            }
            
            override public object newInstance(object source)
            {
                object adapter;
                // Unlike PointTreeAdapter, the text is fixed once at creation.
                // idKeeper.getID(source) supplies the number placed into the localized pattern, so
                // if it returns 3 for this source, the node keeps showing 3.
                adapter = new TreeAdapter((AdapterSelector) this.selector, source, LString.getLocalizedString("RENVONIX_PROJECTEDS", new java.lang.Integer(this.idKeeper.getID(source))), this.imageIndex, this.imageIndex, true);
                return adapter;
            }
        }
    }
}
