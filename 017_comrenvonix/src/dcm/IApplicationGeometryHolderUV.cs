/*
 * Declares one method through which an implementer returns its ApplicationGeometryUV object.
 */
namespace com.renvonix.dcm
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IApplicationGeometryHolderUV
	{
		ApplicationGeometryUV getGeometry();
	}
}
