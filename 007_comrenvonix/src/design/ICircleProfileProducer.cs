/*
 * An offset-angle profile producer that adds a diameter parameter and a seam width parameter, the
 * latter with both a getter and a setter.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.parametrics;
using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/design/IOffsetAngleProfileProducer;")]
[JavaInterface()]
public interface ICircleProfileProducer : IOffsetAngleProfileProducer
{
	IDoubleParameter getDiameter();

	IDoubleParameter getSeamWidth();


	void setSeamWidth(IDoubleParameter seamWidth);
}
} //end of namespace com.renvonix.design
