/*
 * A geometry operation that also exposes a design point through getPoint, like the plane
 * operation.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
    [com.ms.vjsharp.cor.JavaInterface()]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignGeometryOperation;")]
	public interface IDesignPointOperation : com.renvonix.design.IDesignGeometryOperation
	{
		
		com.renvonix.design.IDesignPoint getPoint();
	}
}
