/*
 * Declares one getter returning an IBoundaryCondition, with no base interface.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;



[JavaInterface()]
public interface IBoundaryConditionProducer
{
	IBoundaryCondition getBoundaryCondition();
}
} //end of namespace com.renvonix.design
