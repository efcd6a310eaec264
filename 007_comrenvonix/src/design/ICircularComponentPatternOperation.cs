/*
 * A component pattern operation with a circular angle, count and reversal flag, plus layers with
 * count, spacing, reversal and twist. The axis is given both as a member and as an untyped Object
 * target.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.parametrics;

[JavaInterfaces("1;com/renvonix/design/IComponentPatternOperation;")]
[JavaInterface()]
public interface ICircularComponentPatternOperation : IComponentPatternOperation
{
	IAngleParameter getCircularAngle();

	bool getAngleDirectionReversed();

	IIntegerParameter getCircularNumber();

	IIntegerParameter getLayerNumber();

	IDoubleParameter getLayerSpacing();

	bool getLayerDirectionReversed();

	IAngleParameter getLayerTwist();

	IMember getAxisMember();

	Object getAxisTarget();
}
} //end of namespace com.renvonix.design
