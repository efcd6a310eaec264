/*
 * Declares a single int query, getDataMask, with no base interface.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;



[JavaInterface()]
public interface ISplineData
{
	int getDataMask();
}
} //end of namespace com.renvonix.constraint
