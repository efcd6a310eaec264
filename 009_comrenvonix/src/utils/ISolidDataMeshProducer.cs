/*
 * Data mesh producer that adds a second, solid set of face, normal and vertex arrays with their
 * sizes and counts, and a double-sided flag.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface ISolidDataMeshProducer : IDataMeshProducer
	{
		com.fenvovio.jgl.adapters.IntArray getSolidFaceData();

		int getSolidFaceDataSize();

		int getSolidNormalCount();

		com.fenvovio.jgl.adapters.FloatArray getSolidNormalData();

		int getSolidVertexCount();

		com.fenvovio.jgl.adapters.FloatArray getSolidVertexData();

		bool isDoubleSided();
	}
}
