/*
 * Extends the UV reference figure with an axis's direction, origin and whole AxisUV value, plus a
 * Sequence returned by getDependentAxes.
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
public interface IReferenceAxisUV : IReferenceFigureUV
{
	Sequence getDependentAxes();

	VectorUV getDirection();

	PointUV getOrigin();

	AxisUV getAxis();
}
} //end of namespace com.renvonix.constraint
