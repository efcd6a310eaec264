/*
 * Builds an axis-aligned rectangle for a redline drag. newFigure records the anchor and creates a
 * zero-size rectangle, and each updateFigure reshapes that same rectangle object so that nextPoint
 * becomes the opposite corner.
 */
using com.renvonix.geometry;
using com.renvonix.engineering.app;

namespace com.renvonix.engineering.app
{
	public class RedlineRectanglePlugin : IRedlinePlugin
	{
		private PointUV startPoint;
		private RectangleUV rectangle;

		public virtual FigureUV newFigure(PointUV startPoint)
		{
			this.startPoint = startPoint;
			rectangle = new RectangleUV(startPoint, startPoint, startPoint);
			return rectangle;
		}

		public virtual bool getRequiresText()
		{
			return false;
		}

		public virtual FigureUV updateFigure(PointUV nextPoint)
		{
            // The corners passed are the anchor, the point sharing the anchor's v, and the point
            // sharing its u; start (10, 20) and next (50, 80) give (10, 20), (50, 20) and (10,
            // 80).
            rectangle.modifyRectangle(startPoint, new PointUV(nextPoint.u, startPoint.v), new PointUV(startPoint.u, nextPoint.v));
			return rectangle;
		}

        #region codegen - changes here might get lost

        /** @attribute protected */
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/** @attribute public */
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

        #endregion
    }
}
