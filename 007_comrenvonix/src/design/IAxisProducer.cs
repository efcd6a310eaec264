/*
 * A remote object returning an AxisXYZ from calculateAxis, with offset and angle parameters;
 * IAssociatedPlaneProducer has the same shape for planes.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.net;

using com.renvonix.parametrics;
using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/net/IRemote;")]
[JavaInterface()]
public interface IAxisProducer : IRemote
{
	AxisXYZ calculateAxis();

	IDoubleParameter getOffset();

	IAngleParameter getAngle();
}
} //end of namespace com.renvonix.design
