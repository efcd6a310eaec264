/*
 * A multiple-edge operation exposing left and right setbacks as double parameters and an angle as
 * an angle parameter.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.net;

using com.renvonix.parametrics;
using com.renvonix.topology;

[JavaInterfaces("1;com/renvonix/design/IMultipleEdgeOperation;")]
[JavaInterface()]
public interface IChamferOperation : IMultipleEdgeOperation
{
	IDoubleParameter getLeftSetback();

	IDoubleParameter getRightSetback();

	IAngleParameter getAngle();
}
} //end of namespace com.renvonix.design
