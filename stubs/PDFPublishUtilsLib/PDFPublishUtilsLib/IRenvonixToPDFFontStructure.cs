// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the font of a text of the PDF page.
namespace PDFPublishUtilsLib
{
	public interface IRenvonixToPDFFontStructure
	{
		void SetFontColor(double red, double green, double blue);
		string FontName { get; set; }
		int FontSize { get; set; }
		bool IsBold { get; set; }
		bool IsItalic { get; set; }
		bool IsStrikeOut { get; set; }
		bool IsUnderline { get; set; }
	}
}
