/*
 * A geometry producer that is itself a remote plane producer. It exposes a source plane producer,
 * a source axis producer, their two members, and a bool align option.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;

[JavaInterfaces("2;com/renvonix/design/IGeometryProducer;com/renvonix/geometry/IRemotePlaneProducerXYZ;")]
[JavaInterface()]
public interface IAxisAnglePlaneProducer : IGeometryProducer,IRemotePlaneProducerXYZ
{
	IRemotePlaneProducerXYZ getSourcePlane();

	IRemoteAxisProducerXYZ getSourceAxis();

	IMember getBasePlaneMember();

	IMember getAxisMember();

	bool getAlignOption();
}
} //end of namespace com.renvonix.design
