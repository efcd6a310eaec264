/*
 * Planar figure holding a base rectangle, a top rectangle and a height, measured from a base plane
 * that is passed to PlanarFigureXYZ; the accessors read and replace these values directly.
 */
namespace com.renvonix.geometry 
{
    public class FrustrumXYZ : PlanarFigureXYZ 
    {
        private RectangleUV topRectangle, baseRectangle;
        private double height;
        public FrustrumXYZ(RectangleUV baseRectangle, RectangleUV topRectangle, double height,
                           PlaneXYZ basePlane)
            : base(basePlane) {
            this.baseRectangle = baseRectangle;
            this.topRectangle = topRectangle;
            this.height = height;
        }
        public override FigureXYZ copy() {
            // Builds a new frustrum from the same rectangle objects and height, taking the plane
            // from basePlaneHolder instead of cloning member-wise.
            return new FrustrumXYZ(baseRectangle, topRectangle, height, basePlaneHolder.getPlane());
        }

        public virtual void setBaseRectangle(RectangleUV baseRectangle) {
            this.baseRectangle = baseRectangle;
        }
        public virtual RectangleUV getBaseRectangle() {
            return baseRectangle;
        }
        public virtual void setTopRectangle(RectangleUV topRectangle) {
            this.topRectangle = topRectangle;
        }
        public virtual RectangleUV getTopRectangle() {
            return topRectangle;
        }
        public virtual void setHeight(double height) {
            this.height = height;
        }
        public virtual double getHeight() {
            return height;
        }
    }
}
