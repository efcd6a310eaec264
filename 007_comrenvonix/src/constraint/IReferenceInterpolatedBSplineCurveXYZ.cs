/*
 * Extends the 3D B-spline reference with interpolated coordinates as a double array, interpolated
 * reference points as a Sequence, and start and end magnitudes.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;


[JavaInterfaces("1;com/renvonix/constraint/IReferenceBSplineCurveXYZ;")]
[JavaInterface()]
public interface IReferenceInterpolatedBSplineCurveXYZ : IReferenceBSplineCurveXYZ
{
	double[] getInterpolatedCoords();

	Sequence getInterpolatedReferencePoints();

	/// <summary>
	/// Returns a boxed java.lang.Double, which admits null unlike a primitive double, so check it
	/// before unboxing; the same holds for getMagnitudeAtEnd.
	/// </summary>
	java.lang.Double getMagnitudeAtStart();

	java.lang.Double getMagnitudeAtEnd();
}
} //end of namespace com.renvonix.constraint
