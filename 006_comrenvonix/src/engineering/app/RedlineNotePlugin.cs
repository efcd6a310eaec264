/*
 * Builds the figure for a redline note while the user drags. A leader line is anchored at the
 * start point and follows the pointer, and once it has length a vertical bar is added at its free
 * end. newFigure must be called before updateFigure, since only newFigure creates the leader that
 * updateFigure moves.
 */
using System;

using com.renvonix.geometry;
using com.renvonix.engineering.app;

namespace com.renvonix.engineering.app
{
	public class RedlineNotePlugin : IRedlinePlugin
	{
		/// <summary>
		/// Half the bar's length in v units; with nextPoint (100, 200) the bar runs from (100, 152)
		/// to (100, 248).
		/// </summary>
		private const int BAR_HALF_HEIGHT = 48;

		private PointUV startPoint;
		private LineUV leader;

		public virtual FigureUV newFigure(PointUV startPoint)
		{
			leader = new LineUV(startPoint, startPoint);
			return leader;
		}

		public virtual bool getRequiresText()
		{
			return true;
		}

		public virtual FigureUV updateFigure(PointUV nextPoint)
		{
			leader.getEndHolder().setPoint(nextPoint);
			// A zero-length leader is returned on its own, so no bar is drawn until the pointer
			// has moved away from the start point.
			if (leader.getLength() > 0.0)
			{
                com.fenvovio.jgl.Array components = new com.fenvovio.jgl.Array(1, leader);
                components.add(new LineUV(new PointUV(nextPoint.u, nextPoint.v - BAR_HALF_HEIGHT), new PointUV(nextPoint.u, nextPoint.v + BAR_HALF_HEIGHT)));
                return new CompositeFigureUV(components);
			}
			else
				return leader;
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
