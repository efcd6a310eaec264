/*
 * Multiple-edge operation that adds one double radius parameter.
 */
namespace com.renvonix.design.SM
{
	using com.renvonix.parametrics;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IMultipleEdgeOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ICornerRoundOperation : IMultipleEdgeOperation
	{
		com.renvonix.parametrics.IDoubleParameter getRadius();
	}
}
