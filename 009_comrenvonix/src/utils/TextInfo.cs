/*
 * Mutable holder of text measurements; reset zeroes the four sizes and drops the character widths
 * array.
 */
namespace com.renvonix.utils
{
	public class TextInfo
	{
		public int leading;
		public int width;
		public int trailing;
		public int height;
        public int[] characterWidths;
		public TextInfo()
		{
		}
		public virtual void  reset()
		{
			leading = 0;
			width = 0;
			trailing = 0;
			height = 0;
			characterWidths = null;
		}
	}
}
