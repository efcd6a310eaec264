/*
 * Declares a lofted-flange profile producer that adds an angle parameter, an offset and two center
 * offsets, one along U and one along V.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOffsetAngleProfileProducer : ILoftedFlangeProfileProducer
    {
        com.renvonix.parametrics.IAngleParameter getAngle();
        com.renvonix.parametrics.IDoubleParameter getOffset();
        com.renvonix.parametrics.IDoubleParameter getCenterOffsetU();
        com.renvonix.parametrics.IDoubleParameter getCenterOffsetV();
    }
}
