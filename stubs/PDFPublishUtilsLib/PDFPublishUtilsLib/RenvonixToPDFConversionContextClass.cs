// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the PDF publishing context; the settings calls succeed (the error code stays as passed in), fonts are real objects, publishing and the page edits write nothing and report failure.
namespace PDFPublishUtilsLib
{
	public class RenvonixToPDFConversionContextClass : IRenvonixToPDFConversionContext
	{
		public IRenvonixToPDFFontStructure NewRenvonixToPDFFont
		{
			get { return new RenvonixToPDFFontStructureClass(); }
		}

		public virtual void getPDFPrinterDC(int hParent, double paperWidth, double paperHeight, PrintLayouts layout, ref PDFPrinters printer_local, ref int __ret_hDC, ref ADToPDFErrorConstant errorCode_local)
		{
			// No publisher here: nothing is written, and the call reports a code that is not success.
			errorCode_local = (ADToPDFErrorConstant)(-1);
		}

		public virtual void initializeLibraries(ref ADToPDFErrorConstant errorCode)
		{
		}

		public virtual void publishToPDF(string u3dFilePath, string pdfFilePath, ref System.Array emConstituentsArray, ref System.Array otherConstituentsArray, string posterImageFileName, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, double cameraPositionX, double cameraPositionY, double cameraPositionZ, double targetPositionX, double targetPositionY, double targetPositionZ, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, string finalPDFFilePath, bool overwrite, ref int currentPageNumber, bool sendForReview, ref ADToPDFErrorConstant errorCode)
		{
			// No publisher here: nothing is written, and the call reports a code that is not success.
			errorCode = (ADToPDFErrorConstant)(-1);
		}

		public virtual void mergePDFs(ref System.Array pdfFilePaths, string outputFilePath, ref ADToPDFErrorConstant errorCode)
		{
			// No publisher here: the file is left as it is, and the call reports a code that is not success.
			errorCode = (ADToPDFErrorConstant)(-1);
		}

		public virtual void addTextField(string pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, string text, string textFieldName, string fieldToolTip, IRenvonixToPDFFontStructure textFont, ref ADToPDFErrorConstant errorCode)
		{
			// No publisher here: the file is left as it is, and the call reports a code that is not success.
			errorCode = (ADToPDFErrorConstant)(-1);
		}

		public virtual void addTitleAndFooter(string pdfFileName, int pageNumber, int pageWidth, int pageHeight, string title, IRenvonixToPDFFontStructure titleFont, int spaceForTitle, string footer, IRenvonixToPDFFontStructure footerFont, ref ADToPDFErrorConstant errorCode)
		{
			// No publisher here: the file is left as it is, and the call reports a code that is not success.
			errorCode = (ADToPDFErrorConstant)(-1);
		}

		public virtual void addNonScrollableText(string pdfFileName, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, string pageTitle, IRenvonixToPDFFontStructure pageTitleFont, string footer, IRenvonixToPDFFontStructure footerFont, int pageNumber, int left, int top, int pageWidth, int pageHeight, string text, IRenvonixToPDFFontStructure textFont, ref ADToPDFErrorConstant errorCode)
		{
			// No publisher here: the file is left as it is, and the call reports a code that is not success.
			errorCode = (ADToPDFErrorConstant)(-1);
		}

		public virtual void publishImage(string imageFilePath, string pdfFilePath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber, ref ADToPDFErrorConstant errorCode)
		{
			// No publisher here: the file is left as it is, and the call reports a code that is not success.
			errorCode = (ADToPDFErrorConstant)(-1);
		}

		public virtual void setPDFLayoutParameters(double model3DLeft, double model3DTop, double model3DRight, double model3DBottom, double pageWidth, double pageHeight, double marginLeft, double marginTop, double marginRight, double marginBottom, int selectedTemplate, ref ADToPDFErrorConstant errorCode)
		{
		}

		public virtual void setPDFPublishingParameters(ref System.Array idsForPhysical, ref System.Array idsForDesign, string explodedViewID, bool addSteps, string modelTitle, IRenvonixToPDFFontStructure modelTitleFontStruct, string footer, IRenvonixToPDFFontStructure footerFontStruct, string text1, IRenvonixToPDFFontStructure text1FontStruct, string text2, IRenvonixToPDFFontStructure text2FontStruct, IRenvonixToPDFFontStructure stepsTextFontStruct, ref System.Array numericValuesArray, ref System.Array textValuesArray, int numValues, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, bool isXpressUser, ref ADToPDFErrorConstant errorCode)
		{
		}

		public virtual void setSavedViewsParameters(ref System.Array theSavedViewsNamesArray, ref System.Array theSavedViewsNamesWithButtonsArray, ref System.Array theOpacitiesArray)
		{
		}

		public virtual void terminateLibraries(ref ADToPDFErrorConstant errorCode)
		{
		}
	}
}
