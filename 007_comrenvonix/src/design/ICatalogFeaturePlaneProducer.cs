/*
 * A geometry producer that is also a remote plane producer. It exposes source plane and axis
 * producers with their members, an angle offset, a settable VectorXYZ origin offset, and two bool
 * face queries.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.parametrics;
using com.renvonix.geometry;

[JavaInterfaces("2;com/renvonix/design/IGeometryProducer;com/renvonix/geometry/IRemotePlaneProducerXYZ;")]
[JavaInterface()]
public interface ICatalogFeaturePlaneProducer : IGeometryProducer,IRemotePlaneProducerXYZ
{
	IRemotePlaneProducerXYZ getSourcePlane();

	IRemoteAxisProducerXYZ getSourceAxis();

	IMember getBasePlaneMember();

	IMember getAxisMember();

	IAngleParameter getAngleOffset();

	VectorXYZ getOriginOffset();

	bool isOnLocalFace();

	bool isOnLayerFace();


	void setOriginOffset(VectorXYZ originOffset);
}
} //end of namespace com.renvonix.design
