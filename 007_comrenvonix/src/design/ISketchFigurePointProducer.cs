/*
 * Declares a geometry producer exposing a sketch member and a double parameter value.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISketchFigurePointProducer : IGeometryProducer
    {
        IMember getSketchMember();
        double getParameterValue();
    }
}
