/*
 * Dimension primitive in a 3D sketch. It is a primitive that produces dimensions, owns header
 * properties and is remote, and it gives back its sketch and its XYZ dimension.
 */
namespace com.renvonix.design.sketchXYZ
{
	using com.renvonix.engineering;
	using com.renvonix.net;
	
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/design/sketchXYZ/IPrimitiveXYZ;com/renvonix/engineering/IDimensionProducer;com/renvonix/engineering/IHeaderPropertiesOwner;com/renvonix/net/IRemote;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IDimensionPrimitiveXYZ : IPrimitiveXYZ, com.renvonix.engineering.IDimensionProducer, com.renvonix.engineering.IHeaderPropertiesOwner, com.renvonix.net.IRemote
	{
		ISketchXYZ getSketch();
		
		com.renvonix.engineering.IDimensionXYZ getDimensionXYZ();
	}
}
