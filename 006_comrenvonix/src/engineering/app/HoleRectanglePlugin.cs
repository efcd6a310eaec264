/*
 * A sealed SketchPatternPlugin subclass with only an empty public constructor.
 */
using com.ms.com;

namespace com.renvonix.engineering.app
{
	public sealed class HoleRectanglePlugin : SketchPatternPlugin
	{
		public HoleRectanglePlugin() {

		}
	}
}
