// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: a font description that keeps what is set on it.
namespace PDFPublishUtilsLib
{
	public class RenvonixToPDFFontStructureClass : IRenvonixToPDFFontStructure
	{
		private double red, green, blue;

		public string FontName { get; set; }
		public int FontSize { get; set; }
		public bool IsBold { get; set; }
		public bool IsItalic { get; set; }
		public bool IsStrikeOut { get; set; }
		public bool IsUnderline { get; set; }

		public virtual void SetFontColor(double red, double green, double blue)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
		}
	}
}
