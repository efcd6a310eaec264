/*
 * A 3D reference ellipse whose getter returns an EllipseXYZ, while its setter accepts the broader
 * EllipticalFigureXYZ type.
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
public interface IReferenceEllipseXYZ : IReferenceFigureXYZ
{
	EllipseXYZ getEllipse();

	void setEllipse(EllipticalFigureXYZ elliptical);
}
} //end of namespace com.renvonix.constraint
