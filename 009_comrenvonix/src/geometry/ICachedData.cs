/*
 * Objects whose cached derived values can be discarded on request.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface ICachedData
	{
		void resetCachedData();
	}
}
