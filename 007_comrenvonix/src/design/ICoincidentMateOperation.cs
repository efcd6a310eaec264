/*
 * A mate operation that adds two bool queries, getAligned and getOriented.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/design/IMateOperation;")]
[JavaInterface()]
public interface ICoincidentMateOperation : IMateOperation
{
	bool getAligned();

	bool getOriented();
}
} //end of namespace com.renvonix.design
