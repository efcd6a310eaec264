/*
 * Gives fixed positions inside the figure arrays for conic sketch primitives. An arc array keeps
 * the layout of its full-curve array and appends start and end slots. A circle uses indices 0–2
 * (length 3), and a circular arc adds indices 3 and 4 (length 5). An ellipse uses indices 0–6
 * (length 7), and an elliptical arc adds 7 and 8 (length 9).
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.design.server.sketchXYZ
{
	[JavaInterface]
	public interface IFigurePrimitiveXYZIndexConstants
	{
		public const int CIRCLE_FIGURES_LENGTH = 3;
		public const int CIRCULAR_ARC_FIGURES_LENGTH = 5;
		public const int CIRCLE_INDEX_CIRCLE = 0;
		public const int CIRCLE_INDEX_CENTER = 1;
		public const int CIRCLE_INDEX_PLANE = 2;
		public const int CIRCULAR_ARC_INDEX_START = 3;
		public const int CIRCULAR_ARC_INDEX_END = 4;
		public const int ELLIPSE_FIGURES_LENGTH = 7;
		public const int ELLIPTICAL_ARC_FIGURES_LENGTH = 9;
		public const int ELLIPSE_INDEX_ELLIPSE = 0;
		public const int ELLIPSE_INDEX_CENTER = 1;
		public const int ELLIPSE_INDEX_PLANE = 2;
		public const int ELLIPSE_INDEX_MAJOR_RADIUS_POINT = 3;
		public const int ELLIPSE_INDEX_MINOR_RADIUS_POINT = 4;
		public const int ELLIPSE_INDEX_MAJOR_RADIUS_AXIS = 5;
		public const int ELLIPSE_INDEX_MINOR_RADIUS_AXIS = 6;
		public const int ELLIPTICAL_ARC_INDEX_START = 7;
		public const int ELLIPTICAL_ARC_INDEX_END = 8;
	}
}
