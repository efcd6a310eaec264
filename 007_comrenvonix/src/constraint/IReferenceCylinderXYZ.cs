/*
 * Narrows the 3D reference figure to a cylinder, adding getCylinder, which returns a CylinderXYZ.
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
public interface IReferenceCylinderXYZ : IReferenceFigureXYZ
{
	CylinderXYZ getCylinder();
}
} //end of namespace com.renvonix.constraint
