/*
 * Declares a topology operation with multi-thick and removed face sequences, one thickness
 * parameter, a DoubleArray of thicknesses and an inside flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IShellOperation : ITopologyOperation
    {
        com.fenvovio.jgl.Sequence getMultiThickFaces();
        com.fenvovio.jgl.Sequence getRemovedFaces();
        com.renvonix.parametrics.IDoubleParameter getThickness();
        com.fenvovio.jgl.adapters.DoubleArray getThicknesses();
        bool shellInside();
    }
}
