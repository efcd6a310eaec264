namespace com.renvonix.drawing
{
	/// <summary>
	/// Remote context object of a drawing.
	/// </summary>
	public interface IDrawingContext
	        : com.renvonix.net.IRemote
	{
	    /** Name for the drawing properties */
	    public const string DRAWING_PROPERTIES_KEY = "Drawing Workspace";
	}
}
