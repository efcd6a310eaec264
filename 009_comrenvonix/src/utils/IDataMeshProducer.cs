/*
 * Mesh producer that exposes raw face, normal and vertex arrays, with a size for the face data and
 * counts for normals and vertices.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IDataMeshProducer : IMeshProducer
	{
		com.fenvovio.jgl.adapters.IntArray getFaceData();

		int getFaceDataSize();

		int getNormalCount();

		com.fenvovio.jgl.adapters.FloatArray getNormalData();

		int getVertexCount();

		com.fenvovio.jgl.adapters.FloatArray getVertexData();
	}
}
