/*
 * Declares an offset-angle profile producer that adds rectangle width, height, round radius and
 * seam width, all as double parameters.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IRectangleProfileProducer : IOffsetAngleProfileProducer
    {
        com.renvonix.parametrics.IDoubleParameter getRectangleWidth();
        com.renvonix.parametrics.IDoubleParameter getRectangleHeight();
        com.renvonix.parametrics.IDoubleParameter getRoundRadius();
        com.renvonix.parametrics.IDoubleParameter getSeamWidth();
    }
}
