/*
 * A 3D reference axis that is both a reference figure and a remote axis producer, with get and set
 * access to its AxisXYZ.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;
using com.renvonix.geometry;
using com.renvonix.parametrics;

[JavaInterfaces("2;com/renvonix/constraint/IReferenceFigureXYZ;com/renvonix/geometry/IRemoteAxisProducerXYZ;")]
[JavaInterface()]
public interface IReferenceAxisXYZ : IReferenceFigureXYZ,IRemoteAxisProducerXYZ
{
	void addDependentAxis(IAxisHolderXYZ dependentHolder);

	IReferenceAxisXYZ copyTransform(TransformXYZ transform);

	VectorXYZ getDirection();

	PointXYZ getOrigin();

	AxisXYZ getAxis();

	/// <summary>
	/// Returns a bool, while addDependentAxis returns nothing.
	/// </summary>
	bool removeDependentAxis(IAxisHolderXYZ dependentHolder);


	void setAxis(AxisXYZ inputAxis);
}
} //end of namespace com.renvonix.constraint
