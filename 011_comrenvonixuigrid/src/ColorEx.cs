using System;


namespace com.renvonix.ui.grid
{
	public class ColorEx
	{
		public ColorEx() 
		{}
		
		public static int getRed(int color)
		{
			// Only the low byte is taken; e.g. 0x123456 gives 0x56.
			return (color & 0xFF);
		}
		
		public static com.ms.wfc.ui.Color randomColor()
		{
			return new com.ms.wfc.ui.Color((int) (MathEx.random(256)), (int) (MathEx.random(256)), (int) (MathEx.random(256)));
		}
		
		public static com.ms.wfc.ui.Color invertColor(com.ms.wfc.ui.Color color)
		{
			return new com.ms.wfc.ui.Color(255 - color.getRed(), 255 - color.getGreen(), 255 - color.getBlue());
		}
		
		public class Editor:com.ms.wfc.ui.Color.Editor
		{
			public override Object getValueFromText(System.String value)
			{
				// An empty string maps to null, meaning "no colour, inherit", and null shows as
				// empty text.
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
