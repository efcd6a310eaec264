// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the page layout handed to getPDFPrinterDC.
namespace PDFPublishUtilsLib
{
	public enum PrintLayouts
	{
	}
}
