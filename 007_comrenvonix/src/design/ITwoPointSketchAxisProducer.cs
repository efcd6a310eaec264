/*
 * Sketch axis producer defined by two UV reference points, where ITwoPointAxisProducer takes
 * remote point producers instead.
 */
namespace com.renvonix.design
{
    using com.renvonix.constraint;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ISketchGeometryProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITwoPointSketchAxisProducer : ISketchGeometryProducer
	{
		com.renvonix.constraint.IReferencePointUV getReferencePoint1();
		
		com.renvonix.constraint.IReferencePointUV getReferencePoint2();
	}
}
