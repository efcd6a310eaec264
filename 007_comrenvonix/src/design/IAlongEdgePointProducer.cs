/*
 * A geometry producer exposing a source IEdge, an edge IMember and a double ratio; its members
 * match IAtEdgeParameterPointProducer exactly.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.topology;

[JavaInterfaces("1;com/renvonix/design/IGeometryProducer;")]
[JavaInterface()]
public interface IAlongEdgePointProducer : IGeometryProducer
{
	IEdge getSourceEdge();

	IMember getEdgeMember();

	double getRatio();
}
} //end of namespace com.renvonix.design
