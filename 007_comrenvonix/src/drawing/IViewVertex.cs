using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.net;
namespace com.renvonix.drawing
{
	/// <summary>
	/// A vertex of a drawing view, exposed both as a point and as a node, and reachable remotely
	/// since it extends IRemote.
	/// </summary>
	public interface IViewVertex : com.renvonix.net.IRemote
	{
		/// <returns>
		/// The vertex as a point in the view
		/// </returns>
		PointUV getPoint();
		
		/// <returns>
		///  The vertex as a node in the view
		/// </returns>
		NodeUV getNode();
		
		/// <returns>
		///  The DrawingView that owns this vertex
		/// </returns>
		IDrawingView getView();
		
	}
}
