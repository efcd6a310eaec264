using System;
namespace com.renvonix.utils
{
	
	public class TextConstants
	{
        public static readonly string DEFAULT_UI_FONT_NAME = "Arial";
        /// <summary>
        /// The size fields are not readonly; the fonts are made from the names and sizes as the
        /// class loads.
        /// </summary>
        public static float DEFAULT_UI_FONTSIZE = 8;
        public static com.ms.wfc.ui.Font STANDARD_UI_FONT = new com.ms.wfc.ui.Font(DEFAULT_UI_FONT_NAME, DEFAULT_UI_FONTSIZE);
        public static readonly string DEFAULT_TEXT_FONT_NAME = "Arial";
        public static float DEFAULT_TEXT_FONTSIZE = 11;
        public static com.ms.wfc.ui.Font STANDARD_TEXT_FONT = new com.ms.wfc.ui.Font(DEFAULT_TEXT_FONT_NAME, DEFAULT_TEXT_FONTSIZE);
		public static readonly System.String RENVONIX_SYMBOLS_FONT_NAME = "RenvonixSymbols";
		public static com.ms.wfc.ui.Font RENVONIX_SYMBOL_FONT = new com.ms.wfc.ui.Font(RENVONIX_SYMBOLS_FONT_NAME, DEFAULT_TEXT_FONTSIZE);
		private TextConstants()
		{
		}
	}
}
