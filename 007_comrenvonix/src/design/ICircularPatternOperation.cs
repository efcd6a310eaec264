/*
 * A pattern operation exposing an axis producer and its member, an integer parameter from
 * getPatternNo, spacing as both an angle parameter and an AngleUV, and a reverse flag.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.parametrics;

[JavaInterfaces("1;com/renvonix/design/IPatternOperation;")]
[JavaInterface()]
public interface ICircularPatternOperation : IPatternOperation
{
	IRemoteAxisProducerXYZ getAxis();

	IDesignMember getAxisMember();

	IIntegerParameter getPatternNo();

	IAngleParameter getSpacing();

	AngleUV getSpacingAngle();

	bool isReverse();
}
} //end of namespace com.renvonix.design
