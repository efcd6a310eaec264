/*
 * A UV reference arc exposing its CircularArcUV; the void parametric queries can hand results back
 * only through the double arrays the caller passes.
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
public interface IReferenceCircularArcUV : IReferenceFigureUV
{
	CircularArcUV getCircularArc();

	void getParametricDirection(double[] u, double[] v);

	/// <summary>
	/// Mind the argument order: upper comes before lower.
	/// </summary>
	void getParametricLimits(double[] upper, double[] lower);

	void getParametricPeriod(double[] period);
}
} //end of namespace com.renvonix.constraint
