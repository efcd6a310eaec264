/*
 * ImageOverlayAdapter is the base for overlays that draw a ready-made image at a screen position
 * instead of a figure. At construction it registers with the canvas as an image overlay when
 * cached, or as a volatile overlay otherwise, and remove undoes the same registration. render
 * rebuilds the image while printing and once more after printing ends. It then blits the image
 * when printing, or when its extents meet the screen extents. Hits are tested against those same
 * extents.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.fenvovio.jgl.predicates;
using com.ms.wfc.ui;

namespace com.renvonix.ui.directX
{
    public abstract class ImageOverlayAdapter : OverlayAdapter
    {
        private int penWidth;
        /// <summary>
        /// cached selects which canvas list the adapter joins and leaves, and it is true by
        /// default.
        /// </summary>
        private bool cached;
        private Rectangle rectangle;
        private double creationScale;
        /// <summary>
        /// wasPrinting records whether the last image actually drawn was for printing, so render
        /// rebuilds the image once more on the first draw after printing.
        /// </summary>
        private bool wasPrinting;

        public ImageOverlayAdapter(GeometryCanvas canvas, System.Object source)
            : this(canvas, source, true)
        {
        }

        public ImageOverlayAdapter(GeometryCanvas canvas, System.Object source, bool cached)
            : base(canvas, source)
        {
            penWidth = 1;
            this.cached = true;
            rectangle = new Rectangle();
            // The assignment inside the condition stores cached and then tests it.
            if (this.cached = cached)
            {
                canvas.addImageOverlayAdapter(this);
            }
            else
            {
                canvas.addVolatileOverlayAdapter(this);
            }
        }

        /// <summary>
        /// Deselecting removes the adapter from the volatile list that select adds it to.
        /// </summary>
        public override void deselect(int priority)
        {
            base.deselect(priority);
            getCanvas().removeVolatileOverlayAdapter(this);
        }

        /// <summary>The scale the image is drawn at (1: its own size).</summary>
        public abstract double getScale();

        /// <summary>Makes the image again (for the print's resolution, and back after printing).</summary>
        public abstract void createImage();

        public abstract Image getImage();

        /// <summary>The screen box of the drawn image.</summary>
        public abstract ExtentUV getExtents();

        /// <summary>The screen point of the image's top left corner, at its own size and at a scale.</summary>
        public abstract Point getPosition();

        public abstract Point getPosition(double scale);

        public virtual double getCreationScale()
        {
            double var_loc2;
            {
                var_loc2 = creationScale;
                return var_loc2;
            }
        }

        /// <summary>
        /// Image overlays give no figure; the image itself is drawn in render.
        /// </summary>
        public virtual FigureUV getFigure()
        {
            return null;
        }

        public virtual Image getMesh()
        {
            Image var_loc2;
            {
                var_loc2 = getImage();
                return var_loc2;
            }
        }

        public virtual int getPenWidth()
        {
            int var_loc2;
            {
                var_loc2 = penWidth;
                return var_loc2;
            }
        }

        public override bool isHit(int x, int y, int priority)
        {
            bool var_loc4;
            {
                ExtentUV extents = getExtents();
                PointUV point = new PointUV(x, y);
                int t;
                {
                    // A hit is a point inside the screen extents, and null extents never hit.
                    t = ((null != extents) && extents.includes(point)) ? 1 : 0;
                }

                var_loc4 = 1 == t;
                return var_loc4;
            }
        }

        public override void remove()
        {
            GeometryCanvas canvas = getCanvas();
            if (null == canvas)
            {
                return;
            }

            if (cached)
            {
                canvas.removeImageOverlayAdapter(this);
            }
            else
            {
                canvas.removeVolatileOverlayAdapter(this);
            }

            base.remove();
        }

        public override void render()
        {
            GeometryCanvas canvas = getCanvas();
            double scale = getScale();
            // The image is rebuilt on every printed render and on the first render after printing.
            if (canvas.isPrinting() || wasPrinting)
            {
                createImage();
            }

            Image image = getImage();
            if (!(null == image) && !(null == canvas))
            {
                // Printing draws the image whatever the screen shows; otherwise it is drawn only
                // when its extents intersect the screen extents.
                if (canvas.isPrinting() || canvas.getScreenExtents().intersects(getExtents()))
                {
                    canvas.addOnscreenImageOverlay(this);
                    if (scale != 1.0)
                    {
                        Point position = getPosition(scale);
                        Point size = image.getSize();
                        // A scaled draw uses a destination rectangle: a 100 by 40 image at scale
                        // 1.5 fills 150 by 60, starting at getPosition(1.5).
                        rectangle.setBounds(position.x, position.y, (int)(size.x * scale), (int)(size.y * scale));
                        canvas.bltImage(image, rectangle);
                    }
                    else
                    {
                        canvas.bltImage(image, getPosition());
                    }

                    wasPrinting = canvas.isPrinting();
                }
            }
        }

        public override void select(int priority, int selectionColor)
        {
            base.select(priority, selectionColor);
            getCanvas().addVolatileOverlayAdapter(this);
        }

        public virtual void setPenWidth(int penWidth)
        {
            // Widths below 1 become 1; for example, 0 gives 1.
            this.penWidth = penWidth >= 1 ? penWidth : 1;
        }

        public virtual void setImageCreationScale(double creationScale)
        {
            this.creationScale = creationScale;
        }
    };
}
