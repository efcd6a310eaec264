/*
 * Forwards a pair to the router it was built with and swaps the two arguments, so the figure it
 * received first is passed on second.
 */
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		private class ArgumentRouteConnector : IRouteConnector
		{
			private Router argumentRouter;

			public ArgumentRouteConnector(Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}

			public virtual void execute(object @object, object argument)
			{
				argumentRouter.execute(argument, @object);
			}
		}
	}
}
