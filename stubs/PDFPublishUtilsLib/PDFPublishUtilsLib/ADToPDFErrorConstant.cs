// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the result codes of the publishing calls; 0 is success.
namespace PDFPublishUtilsLib
{
	public enum ADToPDFErrorConstant
	{
		NO_ERROR = 0,
		NOMODEL3D_ERROR = 1
	}
}
