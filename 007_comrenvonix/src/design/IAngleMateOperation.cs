/*
 * A mate operation that adds one query, getAngleAxisDirection, which returns a VectorXYZ.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/design/IMateOperation;")]
[JavaInterface()]
public interface IAngleMateOperation : IMateOperation
{
	VectorXYZ getAngleAxisDirection();
}
} //end of namespace com.renvonix.design
