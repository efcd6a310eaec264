/*
 * Two panels that draw a print image of a GeometryCanvas into their own area. PrintPreviewPanel
 * borrows its paint event's graphics as the canvas's offscreen target and sets the canvas's print
 * state and scale. It then draws a white page, then the canvas's sets and overlays, and resets
 * that state before it returns. RasterPrintPanel has the canvas print into a bitmap of the panel's
 * size and copies that bitmap onto the panel. Both panels repaint their whole area on resize.
 */
using System;
using System.Runtime.CompilerServices;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.fenvovio.jgl.predicates;
using com.fenvovio.jgl.adapters;

using com.renvonix.geometry;
using com.renvonix.utils;

using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.core;

namespace com.renvonix.ui.directX
{
    public sealed partial class GeometryCanvas : TraceableUserControl, IDirectXConstants, ILocalizableControl
    {
        public class PrintPreviewPanel : com.ms.wfc.ui.Panel
        {
            private GeometryCanvas canvas;
            private ExtentUV extents;
            /// <summary>
            /// When true, each paint also draws the canvas's FHL print image before the sets and
            /// overlays.
            /// </summary>
            private bool renderDynamic;

            public override void onPaint(com.ms.wfc.ui.PaintEvent @event)
            {
                // The pen and brush are saved here and put back at the end, because the paint sets
                // a white brush on the event's graphics.
                Pen oldPen = @event.graphics.getPen();
                Brush oldBrush = @event.graphics.getBrush();
                // The print state on the shared canvas must be set before any render call below,
                // and it is cleared again at the end of this method. offscreenLevel is raised here
                // and lowered by the same amount later.
                canvas.printExtents = extents;
                canvas.printingPreview = true;
                canvas.offscreenLevel = canvas.offscreenLevel + 1;
                // An existing offscreen target is disposed and its DC released before the paint
                // event's graphics take its place.
                if (canvas.offscreenGraphics != null)
                {
                    canvas.offscreenGraphics.dispose();
                    canvas.dxContext.releaseSurfaceDC(canvas.viewport, canvas.offscreenDC);
                }
                canvas.invalidate();
                canvas.offscreenGraphics = @event.graphics;
                canvas.offscreenDC = @event.graphics.getHandle();
                canvas.offscreenGraphics.getLogicalSizeY(1.0f);
                int width = this.getWidth();
                int height = this.getHeight();
                // This is the largest scale at which the whole extents fits the panel. For
                // example, a 400 by 300 panel and 200 by 100 extents give min(2, 3) = 2, so the
                // page is drawn 400 by 200.
                canvas.printScale = System.Math.Min(width / extents.getWidth(), height / extents.getHeight());
                // calculateScaleFactor runs after printScale and the printing flags are set, and
                // again after they are cleared, so the canvas scale follows each state.
                canvas.calculateScaleFactor();
                // The remedial override is on only while the sets and overlays below render, and
                // it is turned off before the print state is reset.
                MeshAdapter.overrideRemedial(true);
                Brush whiteBrush = new Brush(Color.WHITE);
                @event.graphics.setBrush(whiteBrush);
                // Draws the white page at the extents' size times the print scale, from the
                // panel's top left corner.
                @event.graphics.drawRect(0, 0, (int)(extents.getWidth() * canvas.printScale), (int)(extents.getHeight() * canvas.printScale));
                if (renderDynamic)
                {
                    canvas.renderFHLPrintImage(extents);
                }
                // Drawing order decides what lies on top: the background set, then the cached set,
                // then the figure, text and image overlays.
                canvas.backgroundSet.remedialRender(true, true, true);
                canvas.cachedSet.remedialRender(true, true, true);
                Applying.forEach(canvas.figureOverlays, OverlayAdapter.RENDER_FUNCTION);
                Applying.forEach(canvas.textOverlays, OverlayAdapter.RENDER_FUNCTION);
                Applying.forEach(canvas.imageOverlays, OverlayAdapter.RENDER_FUNCTION);
                MeshAdapter.overrideRemedial(false);
                // Clearing the borrowed graphics and DC stops the canvas from using the event's
                // graphics after this paint.
                canvas.offscreenGraphics = null;
                canvas.offscreenDC = 0;
                canvas.offscreenLevel = canvas.offscreenLevel + -1;
                canvas.printExtents = null;
                canvas.printingPreview = false;
                canvas.calculateScaleFactor();
                @event.graphics.setBrush(oldBrush);
                @event.graphics.setPen(oldPen);
                // whiteBrush is made during this paint and is disposed here, after the old brush
                // is back on the graphics.
                whiteBrush.dispose();
            }

            public override void onResize(com.ms.wfc.core.Event @event)
            {
                // Invalidating the whole client area makes the preview redraw at the scale for the
                // new size.
                this.invalidate(new com.ms.wfc.ui.Rectangle(0, 0, this.getWidth(), this.getHeight()));
                base.onResize(@event);
            }

            public PrintPreviewPanel(GeometryCanvas canvas, ExtentUV extents, bool renderDynamic)
            {
                this.canvas = canvas;
                this.extents = extents;
                this.renderDynamic = renderDynamic;
            }
        };

        public class RasterPrintPanel : com.ms.wfc.ui.Panel
        {
            private GeometryCanvas canvas;
            private bool rasterize;

            /// <summary>
            /// Synchronized locks on the panel instance, so two paints of the same panel do not run
            /// at the same time.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public override void onPaint(com.ms.wfc.ui.PaintEvent @event)
            {
                Point size = this.getSize();
                // The canvas prints into a bitmap of the panel's size. The bitmap graphics get
                // their pen and brush back before they are disposed, and then the bitmap is copied
                // to the panel at 0,0 and disposed.
                Bitmap bitmap = new Bitmap(size.x, size.y);
                Graphics graphics = bitmap.getGraphics();
                Pen oldPen = graphics.getPen();
                Brush oldBrush = graphics.getBrush();
                canvas.print3D(graphics, size.x, size.y, rasterize);
                graphics.setBrush(oldBrush);
                graphics.setPen(oldPen);
                graphics.dispose();
                @event.graphics.drawImage(bitmap, new Point(0, 0));
                bitmap.dispose();
            }

            /// <summary>
            /// Erasing does nothing here, because the bitmap drawn in onPaint covers the whole
            /// panel.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public override void onEraseBackground(com.ms.wfc.ui.PaintEvent @event)
            {
            }

            public override void onResize(com.ms.wfc.core.Event @event)
            {
                this.invalidate(new com.ms.wfc.ui.Rectangle(0, 0, this.getWidth(), this.getHeight()));
                base.onResize(@event);
            }

            /// <summary>
            /// rasterize is passed through to print3D on each paint.
            /// </summary>
            public RasterPrintPanel(GeometryCanvas canvas, bool rasterize)
            {
                this.canvas = canvas;
                this.rasterize = rasterize;
            }
        };
    }
}
