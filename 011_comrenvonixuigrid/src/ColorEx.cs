/*
 * Static color helpers on packed RGB integers and WFC Color objects, plus a property editor that
 * lets an empty text field mean "no color" (null).
 */
using System;


namespace com.renvonix.ui.grid
{
	public class ColorEx
	{
		public ColorEx() 
		{}
		
		public static int getRed(int color)
		{
			// Takes the low byte of the packed value.
			return (color & 0xFF);
		}
		
		/// <summary>
		/// Mixes two RGB values channel by channel: ratio 0 gives the first, 1 the second.
		/// </summary>
		public static int getBlendedColor(int color1, int color2, float ratio)
		{
			// Each of the three low bytes blends separately; e.g. channel 0 to 200 at ratio 0.25
			// gives 50, truncated toward zero.
			int result = 0;
			for (int shift = 0; shift <= 16; shift += 8)
			{
				int a = (color1 >> shift) & 0xFF;
				int b = (color2 >> shift) & 0xFF;
				result |= ((int) (a + (b - a) * ratio) & 0xFF) << shift;
			}
			return result;
		}
		
		public static com.ms.wfc.ui.Color randomColor()
		{
			return new com.ms.wfc.ui.Color(MathEx.random(256), MathEx.random(256), MathEx.random(256));
		}
		
		public static com.ms.wfc.ui.Color invertColor(com.ms.wfc.ui.Color color)
		{
			return new com.ms.wfc.ui.Color(255 - color.getRed(), 255 - color.getGreen(), 255 - color.getBlue());
		}
		
		/// <summary>
		/// Maps "" to null and null back to "", so an unset color round-trips through the text box.
		/// </summary>
		public class Editor:com.ms.wfc.ui.Color.Editor
		{
			public override Object getValueFromText(System.String value)
			{
				if (value.Equals(""))
				    return null;
				
				return base.getValueFromText(value);
			}
			
			public override System.String getTextFromValue(Object value)
			{
				if (value == null)
				    return "";
				
				return base.getTextFromValue(value);
			}
		}
	}
}
