/*
 * Declares a topology operation and boolean producer that exposes one FigureXYZ.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISolidPrimitiveOperation : ITopologyOperation, IBooleanProducer
    {
        com.renvonix.geometry.FigureXYZ getFigure();
    }
}
