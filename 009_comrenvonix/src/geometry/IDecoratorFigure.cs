/*
 * A decorator figure that exposes its locator figure and accepts a paper-space scale.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface IDecoratorFigure
	{
		FigureUV getLocator();

		void setPaperSpaceScale( double paperScale );
	}
}
