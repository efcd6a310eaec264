/*
 * Exposes a referenced IDrawing, a Map of overrides and a bool test for overrides.
 */
namespace com.renvonix.drawing
{
	public interface IDrawingReference
			: com.renvonix.net.IRemote
	{
		com.fenvovio.jgl.Map getOverrides();

		IDrawing getReferencedDrawing();

		bool hasOverrides();
	}
}
