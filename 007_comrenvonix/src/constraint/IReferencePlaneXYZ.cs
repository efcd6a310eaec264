/*
 * A 3D reference plane that is also a remote plane producer. It reads and sets its PlaneXYZ and
 * gives its normal and origin. Add and remove pairs, all returning void, keep two kinds of
 * dependents: normal-axis holders and plane holders.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;


using com.renvonix.net;

using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.constraint;

[JavaInterfaces("2;com/renvonix/constraint/IReferenceFigureXYZ;com/renvonix/geometry/IRemotePlaneProducerXYZ;")]
[JavaInterface()]
public interface IReferencePlaneXYZ : IReferenceFigureXYZ,IRemotePlaneProducerXYZ
{
	void addDependentNormalAxisHolder(IAxisHolderXYZ normalHolder);

	void addDependentPlaneHolder(IPlaneHolderXYZ planeHolder);

	VectorXYZ getNormal();

	PointXYZ getOrigin();

	PlaneXYZ getPlane();

	void removeDependentNormalAxisHolder(IAxisHolderXYZ normalHolder);

	void removeDependentPlaneHolder(IPlaneHolderXYZ planeHolder);

	void setPlane(PlaneXYZ plane);
}
} //end of namespace com.renvonix.constraint
