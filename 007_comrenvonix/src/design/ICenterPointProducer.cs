using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;
using com.ms.vj;

using com.renvonix.topology;
using com.renvonix.presenters;


/// <summary>
/// This yields the center point of an edge.
/// </summary>
[JavaInterfaces("1;com/renvonix/design/IGeometryProducer;")]
[JavaInterface()]
public interface ICenterPointProducer : IGeometryProducer
{
	IEdge getSourceEdge();

	IMember getEdgeMember();
}
} //end of namespace com.renvonix.design
