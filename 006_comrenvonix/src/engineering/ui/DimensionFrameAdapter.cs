/*
 * Abstract base for frame adapters that draw dimensions: subclasses supply the dimension, the
 * scale for its text and arrow heads, and their own updateSource, while construction passes
 * straight to FrameAdapter.
 */
using System;
using com.renvonix.ui.directX;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.ui
{
    public abstract class DimensionFrameAdapter : FrameAdapter
    {
        public DimensionFrameAdapter(GeometryCanvas canvas, Object source, FrameAdapter parent)
            : base(canvas, source, parent)
        { }

        public abstract DimensionUV getDimension();
        public abstract double getDimensionTextScaleFactor();

        public abstract override void updateSource();

        public abstract double getArrowHeadScale();
    }
}
