/*
 * Base 3D sketch primitive: a sketch component that owns header properties and produces a planar
 * figure, adding getHeaderProperties and an isDriven flag.
 */
namespace com.renvonix.design.sketchXYZ
{
	using com.renvonix.engineering;
	using com.renvonix.geometry;
    using com.ms.vjsharp.cor;
	
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/sketchXYZ/ISketchXYZComponent;com/renvonix/engineering/IHeaderPropertiesOwner;com/renvonix/engineering/IPlanarFigureProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IPrimitiveXYZ : ISketchXYZComponent, com.renvonix.engineering.IHeaderPropertiesOwner, com.renvonix.engineering.IPlanarFigureProducer
	{
		com.renvonix.engineering.EntityHeaderProperties getHeaderProperties();
		
		bool isDriven();
	}
}
