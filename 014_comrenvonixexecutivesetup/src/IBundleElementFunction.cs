/*
 * Callback contract that runs one action against a single bundle element.
 */
using java;

namespace com.renvonix.executive.setup
{
	public interface IBundleElementFunction
	{
		void  execute(BundleElement bundleElement);
	}
}
