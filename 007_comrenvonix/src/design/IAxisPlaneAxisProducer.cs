/*
 * A geometry producer exposing a source plane producer and a source axis producer with their
 * members; unlike IAxisAnglePlaneProducer, it is not itself a plane producer.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/design/IGeometryProducer;")]
[JavaInterface()]
public interface IAxisPlaneAxisProducer : IGeometryProducer
{
	IRemotePlaneProducerXYZ getSourcePlane();

	IRemoteAxisProducerXYZ getSourceAxis();

	IMember getPlaneMember();

	IMember getAxisMember();
}
} //end of namespace com.renvonix.design
