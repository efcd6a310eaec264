/*
 * A geometry producer exposing a source IEdge and an edge IMember, like the along-edge producers
 * but without a ratio.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.topology;


[JavaInterfaces("1;com/renvonix/design/IGeometryProducer;")]
[JavaInterface()]
public interface ICenterPointProducer : IGeometryProducer
{
	IEdge getSourceEdge();

	IMember getEdgeMember();
}
} //end of namespace com.renvonix.design
