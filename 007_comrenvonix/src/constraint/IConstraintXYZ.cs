/*
 * Extends IConstraint with matches overloads that take one or two XYZ reference figures and return
 * a bool, mirroring IConstraintUV in 3D.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;



[JavaInterfaces("1;com/renvonix/constraint/IConstraint;")]
[JavaInterface()]
public interface IConstraintXYZ : IConstraint
{
	bool matches(IReferenceFigureXYZ geometryA);

	bool matches(IReferenceFigureXYZ geometryA, IReferenceFigureXYZ geometryB);
}
} //end of namespace com.renvonix.constraint
