/*
 * A UV reference point exposing its PointUV, a Sequence from getDependentPoints, and two distance
 * overloads that take either another reference point or a plain PointUV.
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
public interface IReferencePointUV : IReferenceFigureUV
{
	Sequence getDependentPoints();

	double distance(IReferencePointUV point);

	double distance(PointUV point);

	PointUV getPoint();
}
} //end of namespace com.renvonix.constraint
