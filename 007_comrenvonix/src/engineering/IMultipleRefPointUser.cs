/*
 * Extends ICachedData with access to a HashMap of auxiliary points and to the holder of the
 * location point.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using HashMap = com.fenvovio.jgl.HashMap;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/geometry/ICachedData;")]
	public interface IMultipleRefPointUser
		: com.renvonix.geometry.ICachedData
	{
		com.fenvovio.jgl.HashMap getAuxilaryPoints();
		com.renvonix.geometry.IPointHolderUV getLocationPointHolder();
	}
}
