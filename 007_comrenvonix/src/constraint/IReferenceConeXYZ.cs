/*
 * Narrows the 3D reference figure to a cone, adding getCone, which returns a ConeXYZ.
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
public interface IReferenceConeXYZ : IReferenceFigureXYZ
{
	ConeXYZ getCone();
}
} //end of namespace com.renvonix.constraint
