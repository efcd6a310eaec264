/*
 * A 3D reference point with get and set access to its PointXYZ and a set of dependent point
 * holders; removeDependentPoint returns a bool while addDependentPoint returns nothing.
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
public interface IReferencePointXYZ : IReferenceFigureXYZ
{
	void addDependentPoint(IPointHolderXYZ point);

	PointXYZ getPoint();

	void setPoint(PointXYZ point);

	bool removeDependentPoint(IPointHolderXYZ point);
}
} //end of namespace com.renvonix.constraint
