namespace com.renvonix.design
{
	/// <summary>
	/// This interface is used by various resolve action callbacks to
	/// get a state producer for a specific set of inputs described by
	/// a GeometryInfoHolder object.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IGeometryProducerFactory
	{
		/// <summary>
		/// This is the key function of this interface to get a state producer;
		/// given an input structure it will return a state producer.
		/// </summary>
		/// <param name="geometryInfoHolder"></param>
		/// <returns></returns>
		IGeometryProducer getGeometryProducer(GeometryInfoHolder geometryInfoHolder);
	}
}
