/*
 * A chamfer operation that adds only getTangentPropagate, a bool, to the setback and angle
 * parameters it inherits.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.net;

using com.renvonix.parametrics;
using com.renvonix.topology;

[JavaInterfaces("1;com/renvonix/design/IChamferOperation;")]
[JavaInterface()]
public interface IChamferDDOperation : IChamferOperation
{
	bool getTangentPropagate();
}
} //end of namespace com.renvonix.design
