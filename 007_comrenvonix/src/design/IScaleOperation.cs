/*
 * Declares a topology operation with separate X, Y and Z scale factor parameters, plus uniform and
 * about-centroid flags.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IScaleOperation : ITopologyOperation
    {
        com.renvonix.parametrics.IDoubleParameter getScaleFactorX();
        com.renvonix.parametrics.IDoubleParameter getScaleFactorY();
        com.renvonix.parametrics.IDoubleParameter getScaleFactorZ();
        bool isUniform();
        bool isAboutCentroid();
    }
}
