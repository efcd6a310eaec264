/*
 * A 3D reference figure exposing its BSplineCurveXYZ and keeping dependent IBSplineCurve objects
 * through paired add and remove calls; only the remove call returns a bool.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.parametrics;


[JavaInterfaces("1;com/renvonix/constraint/IReferenceFigureXYZ;")]
[JavaInterface()]
public interface IReferenceBSplineCurveXYZ : IReferenceFigureXYZ
{
	BSplineCurveXYZ getBSpline();

	void addDependentBSplineCurveXYZ(IBSplineCurve bSplineCurve);

	bool removeDependentBSplineCurveXYZ(IBSplineCurve bSplineCurve);
}
} //end of namespace com.renvonix.constraint
