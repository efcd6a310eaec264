/*
 * Lines up the text of each dependent dimension through the base dimension's text point, so all
 * the chained dimension texts share one alignment.
 */
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
namespace com.renvonix.engineering{
	public class ChainDimensionFormatter:DimensionFormatter
	{
		
		public ChainDimensionFormatter() : base()
		{
		}
		//************************************************************
		// public interface
		//************************************************************
		
		public override void  formatDimensions()
		{
			// The base dimension's text point is read once, before the loop, so every dependent
			// dimension is aligned to the same point.
			com.renvonix.geometry.PointUV alignmentPoint = getBaseDimensionProducer().getBaseDimension().getDimension().getTextPoint();
			ForwardIterator p = (getDependentDimensionProducers()).start();
			while (!p.atEnd()) {
				IDimensionProducer p2 = (IDimensionProducer)p.nextElement();
				p2.getBaseDimension().getDimension().alignTextPointThroughPoint(alignmentPoint);
			}
		}
	}
}
