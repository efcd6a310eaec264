/*
 * A UV reference rectangle that adds only three void parametric queries. Unlike the arc and
 * polyline references, it declares no getter for its geometry, so results come only through caller
 * arrays.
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
public interface IReferenceRectangleUV : IReferenceFigureUV
{
	void getParametricDirection(double[] u, double[] v);

	void getParametricLimits(double[] upper, double[] lower);

	void getParametricPeriod(double[] period);
}
} //end of namespace com.renvonix.constraint
