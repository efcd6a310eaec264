/*
 * Callback run on a FigureUV that returns any object as its result.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IFigureFunctionUV
	{
		object execute(FigureUV figure);
	}
}
