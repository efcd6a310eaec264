/*
 * Declares one query for anything that can list its vertices.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.topology
{
	[JavaInterface()]
	public interface IVertexSource
	{
		Sequence getVertices();
	}
}
