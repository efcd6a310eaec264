/*
 * A UV reference circle exposing its center, its radius as a double, the CircleUV itself, and a
 * Sequence from getDependentValues.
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
public interface IReferenceCircleUV : IReferenceFigureUV
{
	Sequence getDependentValues();

	PointUV getCenter();

	CircleUV getCircle();

	double getRadius();
}
} //end of namespace com.renvonix.constraint
