/*
 * Draws a hatch frame's pattern from a cached metafile. render rebuilds the metafile with the
 * owning adapter's hatch painter only when none exists or invalidate has flagged it, and otherwise
 * reuses it; either way it blits the metafile with the supplied transform. The figure and screen
 * position both come from the owner's hatch figure, so they follow any change the owner makes to
 * it.
 */
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
    public abstract partial class HatchFrameAdapter : FrameAdapter
    {
        private class HatchMeshAdapter : MeshAdapter
        {
            /// <summary>
            /// The base mesh gets a fixed unit rectangle at the UV origin, so the hatch's real
            /// geometry is taken from the owner through getFigure rather than from this rectangle.
            /// </summary>
            public HatchMeshAdapter(HatchFrameAdapter b, GeometryCanvas canvas, Hatch source) :
                base(canvas, source, new RectangleUV(PointUV.ORIGIN_UV, 1, 1, AngleUV.ZERO), 1)
            {
                owner = b;
                setNeverRender();
                return;
            }

            /// <summary>
            /// Anchors at the figure extents' lower u and upper v corner, converted to screen
            /// coordinates by the owner.
            /// </summary>
            public virtual Point getPosition()
            {
                ExtentUV extentuv = getFigure().getExtents();
                return owner.planeToScreen(new PointUV(extentuv.lower.u, extentuv.upper.v));
            }

            public virtual FigureUV getFigure()
            {
                return owner.hatchFigure;
            }

            /// <summary>
            /// Dropping the metafile here, as well as setting the flag, means the next render
            /// always draws a fresh pattern.
            /// </summary>
            public virtual void invalidate()
            {
                invalid = true;
                if (image != null)
                {
                    image.dispose();
                    image = null;
                }
                return;
            }

            public virtual bool isInvalid()
            {
                if (image == null || invalid)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// On a rebuild, the owner's other visuals are removed before the new pattern is
            /// recorded. The invalid flag is cleared only after the graphics object is disposed and
            /// the metafile is complete.
            /// </summary>
            public virtual void render(TransformXYZ visualTransform)
            {
                GeometryCanvas geometrycanvas = getCanvas();
                if (isInvalid())
                {
                    if (image != null)
                    {
                        image.dispose();
                        image = null;
                    }
                    owner.removeAllVisuals();
                    image = new Metafile();
                    Graphics graphics = image.getGraphics();
                    owner.hatchPainter.drawHatchPattern(graphics);
                    int numofpts = image.getHandle();
                    graphics.dispose();
                    invalid = false;
                }
                getCanvas().bltImage(image, visualTransform, true);
                return;
            }

            /// <summary>
            /// Every styling, pen and update argument is ignored; remedial rendering reuses the
            /// cached-metafile path.
            /// </summary>
            public override void remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale,
                    int penWidth, bool forceUpdate, bool recompute, bool updateScreenData, IBusyBodyContextObject busyBodyContextObj)
            {
                render(visualTransform);
                return;
            }

            private HatchFrameAdapter owner;
            private Metafile image;
            private bool invalid;
        }
    }
}
