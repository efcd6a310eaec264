/*
 * Declares a single getter, getAxis, returning an IDesignAxis, with no base interface.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;



[JavaInterface()]
public interface IAxisDirectionProducer
{
	IDesignAxis getAxis();
}
} //end of namespace com.renvonix.design
