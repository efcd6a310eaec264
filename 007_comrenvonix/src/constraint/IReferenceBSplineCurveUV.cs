/*
 * Narrows the UV reference figure to a B-spline curve, adding only getBSpline, which returns a
 * BSplineCurveUV.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.parametrics;


[JavaInterfaces("1;com/renvonix/constraint/IReferenceFigureUV;")]
[JavaInterface()]
public interface IReferenceBSplineCurveUV : IReferenceFigureUV
{
	BSplineCurveUV getBSpline();
}
} //end of namespace com.renvonix.constraint
