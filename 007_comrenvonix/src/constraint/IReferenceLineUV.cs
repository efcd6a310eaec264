/*
 * A UV reference line giving its direction vector, its base point and the whole LineUV value.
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
public interface IReferenceLineUV : IReferenceFigureUV
{
	VectorUV getDirection();

	PointUV getBasePoint();

	LineUV getLine();
}
} //end of namespace com.renvonix.constraint
