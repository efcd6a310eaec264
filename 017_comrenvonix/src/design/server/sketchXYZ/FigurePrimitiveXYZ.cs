/*
 * Wraps a figure and its header properties as a sketch primitive by passing both to the
 * PrimitiveXYZ constructor, and getTransformedCopy returns null.
 */
using com.ms.vjsharp.cor;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.design.sketchXYZ;

namespace com.renvonix.design.server.sketchXYZ
{
	[JavaInterfaces("1;com/renvonix/design/sketchXYZ/IFigurePrimitiveXYZ;")]
	public class FigurePrimitiveXYZ : PrimitiveXYZ, IFigurePrimitiveXYZ
	{
		public FigurePrimitiveXYZ(FigureXYZ figure, EntityHeaderProperties headerProperties)
			:base(figure, headerProperties)
		{
		}

		public virtual IFigurePrimitiveXYZ getTransformedCopy(TransformXYZ transform)
		{
			return null;
		}
	}
}
