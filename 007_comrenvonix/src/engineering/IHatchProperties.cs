/*
 * Lets callers read and replace a hatch pattern and set the hatching angle, scale, color, weight
 * and start offset; only the pattern can be read back.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IHatchProperties
	{
		com.renvonix.geometry.HatchPattern getHatchPattern();
		void setHatchPattern(com.renvonix.geometry.HatchPattern hatchPattern);
		void setHatchingAngle(double hatchingAngle);
		void setHatchingScale(double hatchingScale);
		void setHatchingColor(int hatchingColor);
		void setHatchingWeight(int hatchingWeight);
		void setHatchingStartOffset(double hatchingStartOffset);
	}
}
