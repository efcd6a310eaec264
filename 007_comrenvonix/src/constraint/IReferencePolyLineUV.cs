/*
 * A UV reference polyline exposing its direction, base point and PolyLineUV, plus void parametric
 * queries whose results come back through caller-supplied double arrays.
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
public interface IReferencePolyLineUV : IReferenceFigureUV
{
	VectorUV getDirection();

	PointUV getBasePoint();

	void getParametricDirection(double[] u, double[] v);

	/// <summary>
	/// Upper comes before lower.
	/// </summary>
	void getParametricLimits(double[] upper, double[] lower);

	PolyLineUV getPolyLine();

	void getParametricPeriod(double[] period);
}
} //end of namespace com.renvonix.constraint
