/*
 * A mate operation whose only addition is getAssociatedGeometry, which returns an
 * IDesignAssociatedGeometry.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;



using com.renvonix.geometry;


[JavaInterfaces("1;com/renvonix/design/IMateOperation;")]
[JavaInterface()]
public interface IAssociateMateOperation : IMateOperation
{
	IDesignAssociatedGeometry getAssociatedGeometry();
}
} //end of namespace com.renvonix.design
