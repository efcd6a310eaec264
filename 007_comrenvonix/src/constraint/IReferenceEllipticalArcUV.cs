/*
 * A UV reference elliptical arc exposing its EllipticalArcUV; its parametric queries return void,
 * so results come back only through caller-supplied double arrays.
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
public interface IReferenceEllipticalArcUV : IReferenceFigureUV
{
	EllipticalArcUV getEllipticalArc();

	void getParametricDirection(double[] u, double[] v);

	/// <summary>
	/// The upper array precedes the lower one.
	/// </summary>
	void getParametricLimits(double[] upper, double[] lower);

	void getParametricPeriod(double[] period);
}
} //end of namespace com.renvonix.constraint
