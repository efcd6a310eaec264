/*
 * Abstract base that stores the design session given at construction in a private field and
 * declares nothing else.
 */
namespace com.renvonix.design.server
{
	using Sequence = com.fenvovio.jgl.Sequence;
	using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
	using ExtentUV = com.renvonix.geometry.ExtentUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using PointUV = com.renvonix.geometry.PointUV;
	
	public abstract class LoftedFlangeProfileProducerFactory
	{
		public LoftedFlangeProfileProducerFactory(DesignSession session)
		{
			this.session = session;
		}
		private DesignSession session;
	} //LoftedFlangeProfileProducerFactory

} //com.renvonix.design.server
