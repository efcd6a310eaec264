namespace com.renvonix.design
{
	/// <summary>
	/// Produces reference geometry from one primitive of a design sketch.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISketchFigureProducer : IGeometryProducer
	{
		string getPrimitiveId();
	}
}
