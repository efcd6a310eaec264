/*
 * A 3D reference circle with read access to the CircleXYZ, its axis, center and radius. Its setter
 * takes the broader CircularFigureXYZ type. Add and remove pairs, all returning void, manage
 * dependent plane and radius holders.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.parametrics;


[JavaInterfaces("1;com/renvonix/constraint/IReferenceFigureXYZ;")]
[JavaInterface()]
public interface IReferenceCircleXYZ : IReferenceFigureXYZ
{
	void addDependentPlaneHolder(IPlaneHolderXYZ planeHolder);

	void addDependentRadiusHolder(IDoubleValueHolder radiusHolder);

	CircleXYZ getCircle();

	VectorXYZ getCircleAxis();

	PointXYZ getCircleCenter();

	double getCircleRadius();

	void removeDependentPlaneHolder(IPlaneHolderXYZ planeHolder);

	void removeDependentRadiusHolder(IDoubleValueHolder radiusHolder);

	void setCircle(CircularFigureXYZ circular);
}
} //end of namespace com.renvonix.constraint
