/*
 * A geometry operation that also exposes a design plane through getPlane.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
    [com.ms.vjsharp.cor.JavaInterface()]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignGeometryOperation;")]
	public interface IDesignPlaneOperation : com.renvonix.design.IDesignGeometryOperation
	{
		
		com.renvonix.design.IDesignPlane getPlane();
	}
}
