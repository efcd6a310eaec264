// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the context that publishes a 3D model to PDF and hands out printer DCs.
namespace PDFPublishUtilsLib
{
	public interface IRenvonixToPDFConversionContext
	{
		void getPDFPrinterDC(int hParent, double paperWidth, double paperHeight, PrintLayouts layout, ref PDFPrinters printer_local, ref int __ret_hDC, ref ADToPDFErrorConstant errorCode_local);
		void initializeLibraries(ref ADToPDFErrorConstant errorCode);
		void publishToPDF(string u3dFilePath, string pdfFilePath, ref System.Array emConstituentsArray, ref System.Array otherConstituentsArray, string posterImageFileName, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, double cameraPositionX, double cameraPositionY, double cameraPositionZ, double targetPositionX, double targetPositionY, double targetPositionZ, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, string finalPDFFilePath, bool overwrite, ref int currentPageNumber, bool sendForReview, ref ADToPDFErrorConstant errorCode);
		void setPDFLayoutParameters(double model3DLeft, double model3DTop, double model3DRight, double model3DBottom, double pageWidth, double pageHeight, double marginLeft, double marginTop, double marginRight, double marginBottom, int selectedTemplate, ref ADToPDFErrorConstant errorCode);
		void setPDFPublishingParameters(ref System.Array idsForPhysical, ref System.Array idsForDesign, string explodedViewID, bool addSteps, string modelTitle, IRenvonixToPDFFontStructure modelTitleFontStruct, string footer, IRenvonixToPDFFontStructure footerFontStruct, string text1, IRenvonixToPDFFontStructure text1FontStruct, string text2, IRenvonixToPDFFontStructure text2FontStruct, IRenvonixToPDFFontStructure stepsTextFontStruct, ref System.Array numericValuesArray, ref System.Array textValuesArray, int numValues, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, bool isXpressUser, ref ADToPDFErrorConstant errorCode);
		void setSavedViewsParameters(ref System.Array theSavedViewsNamesArray, ref System.Array theSavedViewsNamesWithButtonsArray, ref System.Array theOpacitiesArray);
		void terminateLibraries(ref ADToPDFErrorConstant errorCode);
		void mergePDFs(ref System.Array pdfFilePaths, string outputFilePath, ref ADToPDFErrorConstant errorCode);
		void addTextField(string pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, string text, string textFieldName, string fieldToolTip, IRenvonixToPDFFontStructure textFont, ref ADToPDFErrorConstant errorCode);
		void addTitleAndFooter(string pdfFileName, int pageNumber, int pageWidth, int pageHeight, string title, IRenvonixToPDFFontStructure titleFont, int spaceForTitle, string footer, IRenvonixToPDFFontStructure footerFont, ref ADToPDFErrorConstant errorCode);
		void addNonScrollableText(string pdfFileName, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, string pageTitle, IRenvonixToPDFFontStructure pageTitleFont, string footer, IRenvonixToPDFFontStructure footerFont, int pageNumber, int left, int top, int pageWidth, int pageHeight, string text, IRenvonixToPDFFontStructure textFont, ref ADToPDFErrorConstant errorCode);
		void publishImage(string imageFilePath, string pdfFilePath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber, ref ADToPDFErrorConstant errorCode);
		IRenvonixToPDFFontStructure NewRenvonixToPDFFont { get; }
	}
}
