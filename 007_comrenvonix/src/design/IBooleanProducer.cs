/*
 * Declares one getter, which returns a BooleanOperator from the topology namespace.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.topology;

[JavaInterface()]
public interface IBooleanProducer
{
	BooleanOperator getOperator();
}
} //end of namespace com.renvonix.design
