/*
 * Supplies dimension data, screen mapping and text styling for view dimensions drawn by
 * DrawingViewListener. The adapter reads its dimension from a source object that must implement
 * IViewDimension. It takes the text scale and the fallback color from the owning listener's
 * sceneBuilder, so it relies on that outer listener for its whole lifetime.
 */
using com.ms.wfc.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.drawing.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
    public sealed partial class DrawingViewListener : DrawingListener
    {
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ViewDimensionFrameAdapter : DecalDimensionFrameAdapter
        {
            /// <summary>
            /// The outer listener; getDimensionTextScaleFactor and getDimensionTextColor both reach
            /// its sceneBuilder and context through this field.
            /// </summary>
            private DrawingViewListener listener;

            public ViewDimensionFrameAdapter(DrawingViewListener owner, GeometryCanvas canvas, object source, FrameAdapter parentAdapter) : base(canvas, source, parentAdapter)
            {
                this.listener = owner;
                if (owner == null)
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
            }
            
            override public DimensionUV getDimension()
            {
                DimensionUV dimension;
                dimension = ((IViewDimension) this.getSource()).getDimension();
                return dimension;
            }

            /// <summary>
            /// Drops z before mapping: a point (3, 4, 9) becomes plane point (3, 4), so points that
            /// differ only in z land on the same screen position.
            /// </summary>
            virtual public Point getScreenPoint(PointXYZ point)
            {
                PointUV planePoint;
                Point screenPoint;
                planePoint = new PointUV(point.x, point.y);
                screenPoint = this.planeToScreen(planePoint);
                return screenPoint;
            }

            override public double getDimensionTextScaleFactor()
            {
                double scaleFactor;
                scaleFactor = this.listener.sceneBuilder.getSceneTextScaleFactor();
                return scaleFactor;
            }

            override public int getDimensionTextColor()
            {
                EntityHeaderProperties headerProperties;
                int color;
                headerProperties = this.getDimension().getHeaderProperties();
                // With header properties, the color comes from their line style, resolved through
                // the context's entity layer manager. Without them, the scene builder's dimension
                // color is used.
                if (headerProperties != null)
                    color = headerProperties.getLineStyle(this.listener.getContext().getEntityLayerManager()).getColor();
                else
                    color = this.listener.sceneBuilder.getDimensionColor();
                return color;
            }
        }
    }
}
