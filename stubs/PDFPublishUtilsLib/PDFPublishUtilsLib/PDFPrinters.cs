// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the PDF printer that getPDFPrinterDC reports.
namespace PDFPublishUtilsLib
{
	public enum PDFPrinters
	{
	}
}
