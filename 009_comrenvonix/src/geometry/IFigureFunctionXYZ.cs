/*
 * Callback run on a FigureXYZ that returns any object as its result.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IFigureFunctionXYZ
	{
		object execute(FigureXYZ figure);
	}
}
