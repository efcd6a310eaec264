/*
 * A UV reference figure whose only addition is getIncludedFigures, which returns a Sequence;
 * nothing declared here changes that content.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.parametrics;


[JavaInterfaces("1;com/renvonix/constraint/IReferenceFigureUV;")]
[JavaInterface()]
public interface IReferenceSetUV : IReferenceFigureUV
{
	Sequence getIncludedFigures();
}
} //end of namespace com.renvonix.constraint
