/*
 * A projected item that adds only a figure to the common projected-object members.
 */
using com.renvonix.geometry;
namespace com.renvonix.drawing
{
    public interface IProjectedTrailSegment: IProjectedObject
    {
        FigureUV getFigure();
    }
}
