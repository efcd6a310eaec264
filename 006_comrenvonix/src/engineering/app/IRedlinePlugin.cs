using com.renvonix.geometry;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Summary description for RedlinePlugin.
	/// </summary>
	public interface IRedlinePlugin
	{
		/// <summary>
		/// Starts a new figure at the point; updateFigure reshapes it as input continues.
		/// </summary>
		FigureUV newFigure(PointUV startPoint);
	
		/// <summary>
		/// True when the figure needs text entry from the user.
		/// </summary>
		bool getRequiresText();
	
		FigureUV updateFigure(PointUV startPoint);
	}
}
