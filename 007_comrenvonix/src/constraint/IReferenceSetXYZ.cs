/*
 * A 3D reference figure with include overloads for a single figure or a Sequence, remove and
 * removeAll, a Sequence of included figures, and dependent transform holders.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.parametrics;


[JavaInterfaces("1;com/renvonix/constraint/IReferenceFigureXYZ;")]
[JavaInterface()]
public interface IReferenceSetXYZ : IReferenceFigureXYZ
{
	void addDependentTransform(ITransformHolderXYZ dependent);

	Sequence getDependentTransforms();

	Sequence getIncludedFigures();

	void include(IReferenceFigureXYZ figure);

	void include(Sequence geometries);

	void remove(IReferenceFigureXYZ figure);

	void removeAll();
}
} //end of namespace com.renvonix.constraint
