/*
 * Extends IConstraint with two matches overloads that take one or two UV reference figures and
 * return a bool.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;



[JavaInterfaces("1;com/renvonix/constraint/IConstraint;")]
[JavaInterface()]
public interface IConstraintUV : IConstraint
{
	bool matches(IReferenceFigureUV geometryA);

	bool matches(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB);
}
} //end of namespace com.renvonix.constraint
