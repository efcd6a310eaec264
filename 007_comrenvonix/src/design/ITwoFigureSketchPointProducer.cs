/*
 * Sketch point producer defined by two block primitives, read back through getPrimitive1 and
 * getPrimitive2.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ISketchGeometryProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITwoFigureSketchPointProducer : ISketchGeometryProducer
	{
		com.renvonix.engineering.IBlockPrimitive getPrimitive1();
		
		com.renvonix.engineering.IBlockPrimitive getPrimitive2();
	}
}
