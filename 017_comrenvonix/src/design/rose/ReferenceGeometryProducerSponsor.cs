/*
 * An abstract conversion sponsor that adds no behaviour and only passes its constructor arguments
 * to ConversionSponsor.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.renvonix.rose;
	using java.lang;
	
	public abstract class ReferenceGeometryProducerSponsor : ConversionSponsor
	{
		[JavaFlags(0)]
		public ReferenceGeometryProducerSponsor(STEPConverter converter, Class sponsorClass, string entityName): base(converter, sponsorClass, entityName)
		{
		}
	}
}
