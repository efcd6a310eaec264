/*
 * A point holder that adds result codes for an associated-point lookup: found and not clipped, not
 * found, or found and clipped.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface IAssociatedPointHolderXYZ : IPointHolderXYZ
	{
		const int ASSOCIATED_POINT_FOUND_NOT_CLIPPED = 0;

		const int ASSOCIATED_POINT_NOT_FOUND = 1;
		
		const int ASSOCIATED_POINT_FOUND_CLIPPED = 2;
	}
}
