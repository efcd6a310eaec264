/*
 * Makes the sketch geometry mediator build its info holders with the factory returned by
 * AxisInfoHolderFactory.getSingleton().
 */
using com.renvonix.design.client;
using com.renvonix.engineering.client;
namespace com.renvonix.engineering.client
{
	public class SketchAxisSpecificationMediator : SketchGeometrySpecificationMediator
	{
		public SketchAxisSpecificationMediator(BlockDefinitionContext context)
			: base(context)
		{
		}

		public override GeometryInfoHolderFactory getGeometryInfoHolderFactory()
		{
			return AxisInfoHolderFactory.getSingleton();
		}
	}
}
