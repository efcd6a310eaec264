/*
 * A topology operation exposing three setback parameters and an int version; it derives from
 * ITopologyOperation, not from IChamferOperation.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.net;

using com.renvonix.parametrics;
using com.renvonix.topology;

[JavaInterfaces("1;com/renvonix/design/ITopologyOperation;")]
[JavaInterface()]
public interface IChamferVertexOperation : ITopologyOperation
{
	IDoubleParameter getSetback1();

	IDoubleParameter getSetback2();

	IDoubleParameter getSetback3();

	int getVersion();
}
} //end of namespace com.renvonix.design
